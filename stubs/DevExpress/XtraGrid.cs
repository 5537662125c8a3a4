// Stand-in for the DevExpress WinForms grid, built on the DataGridView of System.Windows.Forms:
// only the types and members that the plugin manager dialog uses.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid
{
	public class GridControlNavigator
	{
		public string Name { get; set; }
	}

	/// <summary>
	/// The grid that shows the rows of DataSource (an IList) as its MainView lays them out.
	/// </summary>
	public class GridControl : DataGridView
	{
		private BaseView mainView;

		public BaseView MainView
		{
			get { return mainView; }
			set
			{
				mainView = value;
				value.GridControl = this;
			}
		}

		public List<BaseView> ViewCollection { get; } = new List<BaseView>();

		public GridControlNavigator EmbeddedNavigator { get; } = new GridControlNavigator();

		/// <summary>
		/// Kept apart from the DataGridView's own menu: the view opens it after ShowGridMenu.
		/// </summary>
		public new ContextMenuStrip ContextMenuStrip { get; set; }

		protected internal virtual void OpenContextMenu()
		{
			if (ContextMenuStrip != null && ContextMenuStrip.Items.Count > 0)
				ContextMenuStrip.Show(this, PointToClient(MousePosition));
		}
	}
}

namespace DevExpress.XtraGrid.Columns
{
	public class OptionsColumn
	{
		public bool AllowEdit { get; set; } = true;
		public bool FixedWidth { get; set; }
		public bool ReadOnly { get; set; }
	}

	public class GridColumn : Component
	{
		public string Caption { get; set; }
		public string FieldName { get; set; }
		public string Name { get; set; }
		public bool Visible { get; set; }
		public int VisibleIndex { get; set; } = -1;
		public int Width { get; set; } = 75;
		public OptionsColumn OptionsColumn { get; } = new OptionsColumn();
	}
}

namespace DevExpress.XtraGrid.Views.Base
{
	/// <summary>
	/// Carries no data in this stub, unlike DevExpress, whose arguments give the previous and the
	/// new focused row handles.
	/// </summary>
	public class FocusedRowChangedEventArgs : EventArgs
	{
	}

	public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);

	public class RowCellCustomDrawEventArgs : EventArgs
	{
		public RowCellCustomDrawEventArgs(GridColumn column, int rowHandle, AppearanceObject appearance)
		{
			Column = column;
			RowHandle = rowHandle;
			Appearance = appearance;
		}

		public GridColumn Column { get; private set; }
		public int RowHandle { get; private set; }
		public AppearanceObject Appearance { get; private set; }
	}

	public delegate void RowCellCustomDrawEventHandler(object sender, RowCellCustomDrawEventArgs e);

	public abstract class BaseView : Component, ISupportInitialize
	{
		public GridControl GridControl { get; set; }

		public string Name { get; set; }

		public virtual void BeginInit()
		{
		}

		public virtual void EndInit()
		{
		}
	}
}

namespace DevExpress.XtraGrid.Views.Grid
{
	public class GridMenuEventArgs : EventArgs
	{
	}

	public delegate void GridMenuEventHandler(object sender, GridMenuEventArgs e);

	public class GridViewAppearances
	{
		public AppearanceObject FocusedCell { get; } = new AppearanceObject();
		public AppearanceObject FocusedRow { get; } = new AppearanceObject();
		public AppearanceObject HideSelectionRow { get; } = new AppearanceObject();
		public AppearanceObject HorzLine { get; } = new AppearanceObject();
		public AppearanceObject OddRow { get; } = new AppearanceObject();
		public AppearanceObject SelectedRow { get; } = new AppearanceObject();
	}

	public class GridOptionsBehavior
	{
		public bool Editable { get; set; } = true;
	}

	/// <summary>
	/// AllowFilter and AllowGroup, like the OptionsMenu flags, are kept but never read in this
	/// stub; DevExpress honours them.
	/// </summary>
	public class GridOptionsCustomization
	{
		public bool AllowFilter { get; set; } = true;
		public bool AllowGroup { get; set; } = true;
	}

	public class GridOptionsMenu
	{
		public bool EnableColumnMenu { get; set; } = true;
		public bool EnableFooterMenu { get; set; } = true;
		public bool EnableGroupPanelMenu { get; set; } = true;
	}

	/// <summary>
	/// Of these options the stub's GridView reads only EnableAppearanceOddRow and ShowIndicator;
	/// ShowGroupPanel and RowAutoHeight change nothing here, unlike DevExpress.
	/// </summary>
	public class GridOptionsView
	{
		public bool EnableAppearanceOddRow { get; set; }
		public bool RowAutoHeight { get; set; }
		public bool ShowGroupPanel { get; set; } = true;
		public bool ShowIndicator { get; set; } = true;
	}

	/// <summary>
	/// Lays the GridControl out from its columns and options, when the designer code ends its
	/// initialization, and keeps track of the focused row. A row handle is the row's index in
	/// the data source: the grid neither sorts nor groups.
	/// </summary>
	public class GridView : BaseView
	{
		private int focusedRowHandle = -1;
		private bool refreshing;

		public GridViewAppearances Appearance { get; } = new GridViewAppearances();
		public List<GridColumn> Columns { get; } = new List<GridColumn>();
		public GridOptionsBehavior OptionsBehavior { get; } = new GridOptionsBehavior();
		public GridOptionsCustomization OptionsCustomization { get; } = new GridOptionsCustomization();
		public GridOptionsMenu OptionsMenu { get; } = new GridOptionsMenu();
		public GridOptionsView OptionsView { get; } = new GridOptionsView();

		public event FocusedRowChangedEventHandler FocusedRowChanged;
		public event RowCellCustomDrawEventHandler CustomDrawCell;
		public event GridMenuEventHandler ShowGridMenu;

		/// <summary>
		/// The focused row's handle, negative when no row is focused.
		/// </summary>
		public int FocusedRowHandle
		{
			get { return GridControl.CurrentCell?.RowIndex ?? -1; }
		}

		public override void EndInit()
		{
			var grid = GridControl;
			grid.AutoGenerateColumns = false;
			grid.ReadOnly = !OptionsBehavior.Editable;
			grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			grid.MultiSelect = false;
			grid.AllowUserToAddRows = false;
			grid.AllowUserToDeleteRows = false;
			grid.RowHeadersVisible = OptionsView.ShowIndicator;
			// The focused row colors are copied without checking their Options flags, whereas
			// DevExpress applies an appearance color only when its matching Use flag is set.
			grid.DefaultCellStyle.SelectionBackColor = Appearance.FocusedRow.BackColor;
			grid.DefaultCellStyle.SelectionForeColor = Appearance.FocusedRow.ForeColor;
			if (OptionsView.EnableAppearanceOddRow)
				grid.AlternatingRowsDefaultCellStyle.BackColor = Appearance.OddRow.BackColor;
			foreach (var column in Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex))
				grid.Columns.Add(new DataGridViewTextBoxColumn
				{
					Name = column.Name,
					HeaderText = column.Caption,
					DataPropertyName = column.FieldName,
					Width = column.Width,
					ReadOnly = column.OptionsColumn.ReadOnly,
					Resizable = column.OptionsColumn.FixedWidth ? DataGridViewTriState.False : DataGridViewTriState.True,
					SortMode = DataGridViewColumnSortMode.NotSortable,
					Tag = column
				});
			grid.CurrentCellChanged += Grid_CurrentCellChanged;
			grid.CellFormatting += Grid_CellFormatting;
			grid.CellMouseDown += Grid_CellMouseDown;
		}

		public int GetDataSourceRowIndex(int rowHandle)
		{
			// The handle is returned unchanged here; in DevExpress a handle differs from the data
			// source index once rows are sorted, and group rows have negative handles.
			return rowHandle;
		}

		public object GetRow(int rowHandle)
		{
			return rowHandle >= 0 && rowHandle < GridControl.RowCount ? GridControl.Rows[rowHandle].DataBoundItem : null;
		}

		/// <summary>
		/// Rereads the list, which raises no change notices. The focused row stays where it still
		/// exists; when rows first appear the first one gets the focus.
		/// </summary>
		public void RefreshData()
		{
			var grid = GridControl;
			if (grid.DataSource == null || grid.BindingContext == null)
				return;
			refreshing = true;
			try
			{
				((CurrencyManager)grid.BindingContext[grid.DataSource]).Refresh();
			}
			finally
			{
				refreshing = false;
			}
			if (grid.CurrentCell == null && grid.RowCount > 0)
				grid.CurrentCell = grid[0, 0];
			RaiseFocusedRowChanged();
		}

		public void UpdateCurrentRow()
		{
			if (FocusedRowHandle >= 0)
				GridControl.InvalidateRow(FocusedRowHandle);
		}

		private void RaiseFocusedRowChanged()
		{
			if (focusedRowHandle == FocusedRowHandle)
				return;
			focusedRowHandle = FocusedRowHandle;
			FocusedRowChanged?.Invoke(this, new FocusedRowChangedEventArgs());
		}

		private void Grid_CurrentCellChanged(object sender, EventArgs e)
		{
			// A refresh passes through "no current row" on its way back to the kept one.
			if (!refreshing)
				RaiseFocusedRowChanged();
		}

		private void Grid_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
		{
			if (e.RowIndex < 0 || CustomDrawCell == null)
				return;
			var appearance = new AppearanceObject { ForeColor = e.CellStyle.ForeColor };
			CustomDrawCell(this, new RowCellCustomDrawEventArgs((GridColumn)GridControl.Columns[e.ColumnIndex].Tag, e.RowIndex, appearance));
			// Only a changed fore color reaches the cell, for the selected state as well;
			// DevExpress raises CustomDrawCell while painting and lets the handler draw the cell
			// itself.
			if (appearance.ForeColor != e.CellStyle.ForeColor)
				e.CellStyle.ForeColor = e.CellStyle.SelectionForeColor = appearance.ForeColor;
		}

		private void Grid_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
		{
			if (e.Button != MouseButtons.Right || e.RowIndex < 0)
				return;
			GridControl.CurrentCell = GridControl[Math.Max(e.ColumnIndex, 0), e.RowIndex];
			ShowGridMenu?.Invoke(this, new GridMenuEventArgs());
			GridControl.OpenContextMenu();
		}
	}
}
