// Stand-in for the DevExpress WinForms editors, built on System.Windows.Forms: only the types and
// members that the plugin manager dialog uses.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.XtraEditors.Controls;

namespace DevExpress.Utils
{
	public class AppearanceOptions
	{
		public bool UseBackColor { get; set; }
		public bool UseForeColor { get; set; }
	}

	public class AppearanceObject
	{
		public Color BackColor { get; set; }
		public Color ForeColor { get; set; }
		public AppearanceOptions Options { get; } = new AppearanceOptions();
	}
}

namespace DevExpress.XtraEditors.Controls
{
	public enum BorderStyles
	{
		Default,
		NoBorder
	}
}

namespace DevExpress.XtraEditors
{
	public class XtraForm : Form
	{
	}

	public class SimpleButton : Button
	{
	}

	public class GroupControl : GroupBox, ISupportInitialize
	{
		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}
	}

	public class ListBoxControl : ListBox, ISupportInitialize
	{
		private BorderStyles borderStyle;

		public DevExpress.Utils.AppearanceObject Appearance { get; } = new DevExpress.Utils.AppearanceObject();

		public new BorderStyles BorderStyle
		{
			get { return borderStyle; }
			set
			{
				borderStyle = value;
				base.BorderStyle = value == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.Fixed3D;
			}
		}

		public void BeginInit()
		{
		}

		public void EndInit()
		{
			// Only the fore color is taken from Appearance, and only when initialization ends;
			// Appearance.BackColor is never applied in this stub, whereas DevExpress draws the
			// list with an appearance's back color whenever UseBackColor is set.
			if (Appearance.Options.UseForeColor)
				ForeColor = Appearance.ForeColor;
		}
	}

	public enum SplitPanelVisibility
	{
		Both,
		Panel1,
		Panel2
	}

	public class SplitGroupPanel : Panel
	{
		public new BorderStyles BorderStyle { get; set; }
	}

	/// <summary>
	/// Two panels with a splitter between them: side by side when Horizontal, else one above the
	/// other. SplitterPosition is the size of Panel1.
	/// </summary>
	public class SplitContainerControl : Panel, ISupportInitialize
	{
		private readonly Splitter splitter = new Splitter();
		private bool horizontal = true;
		private SplitPanelVisibility panelVisibility;

		public SplitContainerControl()
		{
			// Docking takes the controls from the last added to the first.
			Controls.Add(Panel2);
			Controls.Add(splitter);
			Controls.Add(Panel1);
			Arrange();
		}

		public SplitGroupPanel Panel1 { get; } = new SplitGroupPanel();

		public SplitGroupPanel Panel2 { get; } = new SplitGroupPanel { Dock = DockStyle.Fill };

		public bool Horizontal
		{
			get { return horizontal; }
			set
			{
				horizontal = value;
				Arrange();
			}
		}

		public SplitPanelVisibility PanelVisibility
		{
			get { return panelVisibility; }
			set
			{
				panelVisibility = value;
				Arrange();
			}
		}

		public int SplitterPosition
		{
			get { return horizontal ? Panel1.Width : Panel1.Height; }
			set { Panel1.Size = new Size(value, value); }
		}

		private void Arrange()
		{
			splitter.Dock = horizontal ? DockStyle.Left : DockStyle.Top;
			splitter.Visible = panelVisibility == SplitPanelVisibility.Both;
			Panel1.Dock = panelVisibility == SplitPanelVisibility.Panel1 ? DockStyle.Fill : splitter.Dock;
			Panel1.Visible = panelVisibility != SplitPanelVisibility.Panel2;
			Panel2.Visible = panelVisibility != SplitPanelVisibility.Panel1;
		}

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}
	}
}
