using System.Drawing;
using System.Windows.Forms;

using DevExpress.XtraGrid;

namespace Brarovo.UI.Common.Controls.BrarovoGrid
{
	/// <summary>
	/// The grid of the project's forms. While it has no rows it shows EmptyGridLabel; it opens
	/// its context menu only while ShowContextMenu is set.
	/// </summary>
	public class BrarovoGrid : GridControl
	{
		#region Properties

		public bool ColumnsRemovingAvailable { get; set; }

		public string EmptyGridLabel { get; set; }

		public Font EmptyGridLabelFont { get; set; }

		public bool RestoreLayout { get; set; }

		public bool ShowAddMenuItem { get; set; }

		public bool ShowClipboardMenu { get; set; }

		public bool ShowContextMenu { get; set; }

		public bool ShowDeleteMenuItem { get; set; }

		public bool ShowEditMenuItem { get; set; }

		public bool UseMultyColumnSortHelper { get; set; }

		#endregion

		#region Methods

		protected override void OpenContextMenu()
		{
			if (ShowContextMenu)
				base.OpenContextMenu();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if (RowCount == 0 && !string.IsNullOrEmpty(EmptyGridLabel))
				TextRenderer.DrawText(e.Graphics, EmptyGridLabel, EmptyGridLabelFont ?? Font, ClientRectangle, ForeColor,
					TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak);
		}

		#endregion
	}
}
