/*
 * Shows a modal window that lists plugins obtained through RemotingHelper and lets the user start,
 * stop or restart the focused one, edit and save its settings in a property grid, and host the
 * plugin's own control panel. A System.Timers timer fires on a pool thread and posts a rebuild of
 * the cached list to the UI thread with BeginInvoke, while isTimerBlocked keeps further ticks from
 * queueing rebuilds until that one finishes. Error and refresh events from plugin wrappers are
 * marshalled to the UI thread the same way. The timer starts on Shown and stops on FormClosing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

using DevExpress.XtraEditors;

using Brarovo.Framework.Common;
using Brarovo.UI.Common.Helpers;

namespace Brarovo.Integration
{
	public class PropertiesForm : XtraForm
	{
		#region Fields

		/// <summary>
		/// Timer interval in milliseconds, so the plugin list is rebuilt every 5 seconds while the
		/// form is open.
		/// </summary>
		private const int RefreshingPeriod = 5000;
		private const string MessageBoxHeader = "Мастер управления плагинами braratro";
		/// <summary>
		/// Cap on lines kept in the error list; ProcessPluginError drops the oldest line once this
		/// many are present.
		/// </summary>
		private const uint MaxErrorCount = 100;
		private readonly System.Timers.Timer updateTimer;
		/// <summary>
		/// Set when a rebuild has been posted and cleared in InitializePluginList's finally block,
		/// so ticks arriving in between are skipped instead of piling up UI calls.
		/// </summary>
		private bool isTimerBlocked;
		/// <summary>
		/// Cached wrappers bound directly as the grid's data source; GetCurrentPluginWrp indexes
		/// this list by data-source row, so the grid and this list must stay the same object.
		/// </summary>
		private readonly List<PluginWrapper> pluginsWrp = new List<PluginWrapper>();

		private System.ComponentModel.IContainer components;
		private SplitContainerControl splitContainer;
		internal Brarovo.UI.Common.Controls.BrarovoGrid.BrarovoGrid gridPlugins;
		private DevExpress.XtraGrid.Views.Grid.GridView gridViewPlugins;
		private DevExpress.XtraGrid.Columns.GridColumn columnName;
		private SimpleButton buttonOK;
		private DevExpress.XtraGrid.Columns.GridColumn columnID;
		private SplitContainerControl splitControlDetails;
		private ContextMenuStrip contextMenuStrip;
		private DevExpress.XtraGrid.Columns.GridColumn columnState;
		private ToolStrip toolStripSettings;
		private ToolStripButton tsbSaveSettings;
		private ToolStripSeparator toolStripSeparator1;
		private ListBoxControl listBoxErrors;
		private SplitContainerControl splitContainerControl1;
		private GroupControl groupControl1;
		private PropertyGrid propertyGrid;
		private ToolStripButton tsbTestNotification;

		#endregion

		#region Constructors

		private PropertiesForm()
		{
			InitializeComponent();
			// Elapsed is raised on a pool thread, not the UI thread, which is why the callback
			// uses BeginInvoke; the timer is only started in PropertiesForm_Shown.
			updateTimer = new System.Timers.Timer { Interval = RefreshingPeriod };
			updateTimer.Elapsed += UpdateTimerCallback;

			// The grid is bound to a plain list, so additions and removals appear only after
			// gridViewPlugins.RefreshData.
			gridPlugins.DataSource = pluginsWrp;
		}

		#endregion

		#region Singleton

		/// <summary>
		/// Created on first ShowProperties and kept afterwards, so later calls show the same form
		/// again with its cached plugin list and error log.
		/// </summary>
		private static PropertiesForm mainForm;

		public static void ShowProperties(IWin32Window parentWnd)
		{
			if (mainForm == null)
				mainForm = new PropertiesForm();
			mainForm.ShowDialog(parentWnd);
		}

		#endregion

		#region Methods interacting with remoting plugin

		private static IList<IPlugin> GetAllPlugins()
		{
			return RemotingHelper.GetAllRegisteredObjects<IPlugin>();
		}

		#endregion

		#region Methods

		/// <summary>
		/// Runs on a pool thread: the flag is set under the lock before the rebuild is posted to
		/// the UI thread, and the rebuild clears it when done.
		/// </summary>
		private void UpdateTimerCallback(object sender, System.Timers.ElapsedEventArgs args)
		{
			if (!isTimerBlocked)
				lock (this)
				{
					isTimerBlocked = true;
					BeginInvoke(new EventHandler(InitializePluginList), sender, new EventArgs());
				}
		}

		/// <summary>
		/// Reconciles pluginsWrp with the registered plugins in two passes. Example: cached {1
		/// live, 2 dead}, reported {2, 3}: the first pass adds new wrappers for 2 and 3, and the
		/// second removes cached 1 (not reported) and the dead 2, keeping the new 2 and 3 if they
		/// report alive.
		/// </summary>
		private void InitializePluginList(object sender, EventArgs args)
		{
			try
			{
				var plugins = GetAllPlugins();
				foreach (var currentPlugin in plugins)
				{
					if (pluginsWrp.Any(storedPlugin => storedPlugin.IsAlive() && currentPlugin.ID == storedPlugin.ID))
						continue; // Кэшированный список плагинов соответствует полученному от плагина списку

					var pluginWrp = new PluginWrapper(currentPlugin);
					pluginsWrp.Add(pluginWrp);
					pluginWrp.OnError += Plugin_OnError;
					pluginWrp.OnRefresh += Plugin_OnRefresh;
				}

				// Removals are collected first because removing from pluginsWrp while enumerating
				// it would throw.
				var disposedPlugins = new List<PluginWrapper>();
				foreach (var storedPlugin in pluginsWrp)
				{
					var disposePlugin = true;
					if (storedPlugin.IsAlive())
					{
						if (plugins.Any(currentPlugin => currentPlugin.ID == storedPlugin.ID))
							disposePlugin = false; // Кэшированный список плагинов соответствует полученному от плагина списку
						if (disposePlugin)
							disposedPlugins.Add(storedPlugin);
					}
					else
						disposedPlugins.Add(storedPlugin);
				}

				// На случай если плагин был закрыт "не честно" и был удалён так, что связь с ним потерялась 
				foreach (var pluginWrp in disposedPlugins)
					pluginsWrp.Remove(pluginWrp);

				gridViewPlugins.RefreshData();
			}
			finally
			{
				// In finally and under the same lock as the callback, so an exception from
				// remoting still lets later ticks run.
				lock (this)
					isTimerBlocked = false;
			}
		}

		/// <summary>
		/// Returns null when no row is focused (negative handle, e.g. an empty grid);
		/// GetDataSourceRowIndex maps the view's row handle, which sorting can reorder, to the list
		/// index.
		/// </summary>
		private PluginWrapper GetCurrentPluginWrp()
		{
			var dataHandle = gridViewPlugins.FocusedRowHandle;

			if (dataHandle >= 0)
				return pluginsWrp[gridViewPlugins.GetDataSourceRowIndex(dataHandle)];
			return null;
		}

		private void StartPlugin(object sender, EventArgs args)
		{
			var pluginWrp = GetCurrentPluginWrp();
			if (pluginWrp != null && pluginWrp.IsAlive())
			{
				try
				{
					pluginWrp.Plugin.Start();
					splitControlDetails.Panel1.Enabled = true;
				}
				catch (Exception exc)
				{
					GuiUtil.ShowErrorMessage(this, "В процессе запуска плагина произошла ошибка:\n" + exc.Message, MessageBoxHeader);
				}
				// Rebuilt even when Start throws, so the control panel reflects whatever state the
				// plugin is in; UpdateCurrentRow redraws its state cell.
				InitializePluginControl(pluginWrp);
				gridViewPlugins.UpdateCurrentRow();
			}
		}

		private void StopPlugin(object sender, EventArgs args)
		{
			var pluginWrp = GetCurrentPluginWrp();
			if (pluginWrp != null && pluginWrp.IsAlive())
			{
				try
				{
					pluginWrp.Plugin.Stop();
					splitControlDetails.Panel1.Enabled = false;
				}
				catch (Exception exc)
				{
					GuiUtil.ShowErrorMessage(this, "В процессе остановки плагина произошла ошибка:\n" + exc.Message, MessageBoxHeader);
				}
				InitializePluginControl(pluginWrp);
				gridViewPlugins.UpdateCurrentRow();
			}
		}

		private void RestartPlugin(object sender, EventArgs args)
		{
			var pluginWrp = GetCurrentPluginWrp();
			if (pluginWrp != null && pluginWrp.IsAlive())
			{
				// Menu and settings toolbar are disabled before the blocking restart;
				// RefreshCurrentPluginInfo at the end re-enables the toolbar only if the plugin
				// returns a settings object.
				contextMenuStrip.Items.Clear();
				// Здесь не обязательно делать что-либо требующее взаимодействия с плагином пока не дождемся его перезапуска
				toolStripSettings.Enabled = false;
				try
				{
					pluginWrp.Plugin.RestartPlugin();
					GuiUtil.ShowMessageBox(this, "Плагин был успешно перезапущен.", MessageBoxHeader);
				}
				catch (Exception exc)
				{
					GuiUtil.ShowErrorMessage(this, "В процессе перезапуска плагина произошла ошибка:\n" + exc.Message, MessageBoxHeader);
				}
				gridViewPlugins.UpdateCurrentRow();
				RefreshCurrentPluginInfo();
			}
		}

		/// <summary>
		/// Clears the property grid and toolbar first so a dead or missing plugin leaves nothing
		/// editable; with no focused row only the settings panel is shown.
		/// </summary>
		private void RefreshCurrentPluginInfo()
		{
			propertyGrid.SelectedObject = null;
			toolStripSettings.Enabled = false;
			var pluginWrp = GetCurrentPluginWrp();
			if (pluginWrp == null)
			{
				splitControlDetails.PanelVisibility = SplitPanelVisibility.Panel2;
				return;
			}
			if (pluginWrp.IsAlive())
			{
				propertyGrid.SelectedObject = pluginWrp.Plugin.Settings;
				if(propertyGrid.SelectedObject != null)
					toolStripSettings.Enabled = true;

				InitializePluginControl(pluginWrp);				
			}
		}

		private void gridViewPlugins_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
		{
			RefreshCurrentPluginInfo();
		}

		private void InitializePluginControl(PluginWrapper pluginWrp)
		{
			// The old panel is disposed as well as removed, so its window handles and its plugin are let go.
			var oldControls = splitControlDetails.Panel1.Controls.Cast<Control>().ToArray();
			splitControlDetails.Panel1.Controls.Clear();
			foreach (var oldControl in oldControls)
				oldControl.Dispose();
			// The panel type is built with its parameterless constructor and is enabled only while
			// the plugin is Started; without a type, only the settings panel is shown.
			if (pluginWrp.Plugin.GetControlPanelType() != null)
			{
				var uc = (Control)Activator.CreateInstance(pluginWrp.Plugin.GetControlPanelType());
				if (uc is IPluginControl)
					((IPluginControl)uc).Plugin = pluginWrp.Plugin;
				splitControlDetails.Panel1.Enabled = pluginWrp.Plugin.State == PluginState.Started;
				uc.Dock = DockStyle.Fill;
				splitControlDetails.Panel1.Controls.Add(uc);
				splitControlDetails.PanelVisibility = SplitPanelVisibility.Both;
			}
			else
				splitControlDetails.PanelVisibility = SplitPanelVisibility.Panel2;
		}

		/// <summary>
		/// Sends the edited settings to the plugin as a string and, since they take effect only
		/// after a restart, offers to call RestartPlugin; the save button is disabled during the
		/// call and re-enabled in finally.
		/// </summary>
		private void tsbSaveSettings_Click(object sender, EventArgs e)
		{
			if (GuiUtil.ShowYesNoMessageBox(this, "Сохранить текущие настройки плагина?", MessageBoxHeader) != DialogResult.Yes)
				return;

			var pluginWrp = GetCurrentPluginWrp();
			if (pluginWrp != null && pluginWrp.IsAlive())
			{
				try
				{
					tsbSaveSettings.Enabled = false;
					if (propertyGrid.SelectedObject != null)
						pluginWrp.Plugin.SavePluginSettings((propertyGrid.SelectedObject as BasePluginSettings).GetSettingsAsString());

					if (GuiUtil.ShowYesNoMessageBox(this, "Настройки плагина были успешно сохранены.\nДля того чтобы настройки вступили в силу необходимо перезапустить плагин! Перезапустить плагин сейчас?", MessageBoxHeader) == DialogResult.Yes)
						RestartPlugin(this, null);
				}
				catch (Exception exc)
				{
					GuiUtil.ShowErrorMessage(this, "В процессе сохранения настроек плагина произошла ошибка:\n" + exc.Message, MessageBoxHeader);
				}
				finally
				{
					tsbSaveSettings.Enabled = true;
				}
			}
		}

		/// <summary>
		/// Rebuilt on every opening: Start or Stop is offered by current state, Restart for any
		/// live plugin, and nothing when no live plugin is focused.
		/// </summary>
		private void gridViewPlugins_ShowGridMenu(object sender, DevExpress.XtraGrid.Views.Grid.GridMenuEventArgs e)
		{
			contextMenuStrip.Items.Clear();
			var pluginWrp = GetCurrentPluginWrp();
			if (pluginWrp != null && pluginWrp.IsAlive())
			{
				if (pluginWrp.Plugin.State == PluginState.Stopped)
				{
					contextMenuStrip.Items.Add("Запустить работу плагина", null, StartPlugin);
				}
				else if (pluginWrp.Plugin.State == PluginState.Started)
				{
					contextMenuStrip.Items.Add("Остановить работу плагина", null, StopPlugin);
				}
				contextMenuStrip.Items.Add(new ToolStripSeparator());
				contextMenuStrip.Items.Add("Перезапустить плагин", null, RestartPlugin);
			}
		}

		private void PropertiesForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			updateTimer.Stop();
		}

		/// <summary>
		/// The list is loaded before the timer starts so the grid has rows, and details are filled
		/// last for the row that becomes focused.
		/// </summary>
		private void PropertiesForm_Shown(object sender, EventArgs e)
		{
			InitializePluginList(sender, null);
			updateTimer.Start();
			RefreshCurrentPluginInfo();
		}

		/// <summary>
		/// Wrapper events may arrive off the UI thread; they are forwarded only while the form is
		/// undisposed and has a handle, since BeginInvoke needs a window handle.
		/// </summary>
		private void Plugin_OnError(int pluginId, Exception ex)
		{
			if (!IsDisposed && IsHandleCreated)
				BeginInvoke(new PluginErrorDelegate(ProcessPluginError), pluginId, ex);
		}

		private void Plugin_OnRefresh()
		{
			if (!IsDisposed && IsHandleCreated)
				BeginInvoke(new PluginRefreshDelegate(RefreshCurrentPluginInfo));
		}

		/// <summary>
		/// Keeps a rolling log: at 100 entries the entry at index 0 is removed before appending, so
		/// the count never exceeds MaxErrorCount.
		/// </summary>
		private void ProcessPluginError(int pluginId, Exception ex)
		{
			if (listBoxErrors.Items.Count >= MaxErrorCount)
				listBoxErrors.Items.RemoveAt(0);
			listBoxErrors.Items.Add(string.Format("Id={0}, {1}: {2}", pluginId, DateTime.Now, ex.Message));
		}

		/// <summary>
		/// Paints the state text red for wrappers flagged with a fatal error, and in the default
		/// text color otherwise.
		/// </summary>
		private void gridViewPlugins_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
		{
			if (e.Column == columnState)
			{
				var pluginWrp = (PluginWrapper)gridViewPlugins.GetRow(e.RowHandle);
				if (pluginWrp != null)
					e.Appearance.ForeColor = pluginWrp.FatalErrorOccured ? System.Drawing.Color.Red : System.Drawing.SystemColors.ControlText;
			}
		}

		private void listBoxErrors_KeyDown(object sender, KeyEventArgs e)
		{
			// Delete removes the selected error line; nothing happens when the list is empty or no
			// line is selected.
			if (e.KeyCode == Keys.Delete && listBoxErrors.Items.Count > 0 && listBoxErrors.SelectedIndex >= 0)
				listBoxErrors.Items.RemoveAt(listBoxErrors.SelectedIndex);
		}

		private void tsbTestNotification_Click(object sender, EventArgs e)
		{
			// Asks the current settings object to send a test notification and shows any non-empty
			// text it returns.
			var result = (propertyGrid.SelectedObject as BasePluginSettings).SendTestNotification();
			if (!string.IsNullOrEmpty(result))
				MessageBox.Show(result);
		}

		#endregion

		#region Windows Form Designer generated code

		protected override void Dispose(bool disposing)
		{
			// components holds contextMenuStrip, so it is released together with the form.
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PropertiesForm));
			this.splitContainer = new DevExpress.XtraEditors.SplitContainerControl();
			this.splitContainerControl1 = new DevExpress.XtraEditors.SplitContainerControl();
			this.gridPlugins = new Brarovo.UI.Common.Controls.BrarovoGrid.BrarovoGrid();
			this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.gridViewPlugins = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.columnID = new DevExpress.XtraGrid.Columns.GridColumn();
			this.columnName = new DevExpress.XtraGrid.Columns.GridColumn();
			this.columnState = new DevExpress.XtraGrid.Columns.GridColumn();
			this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
			this.listBoxErrors = new DevExpress.XtraEditors.ListBoxControl();
			this.splitControlDetails = new DevExpress.XtraEditors.SplitContainerControl();
			this.propertyGrid = new System.Windows.Forms.PropertyGrid();
			this.toolStripSettings = new System.Windows.Forms.ToolStrip();
			this.tsbSaveSettings = new System.Windows.Forms.ToolStripButton();
			this.tsbTestNotification = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.buttonOK = new DevExpress.XtraEditors.SimpleButton();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer)).BeginInit();
			this.splitContainer.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).BeginInit();
			this.splitContainerControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gridPlugins)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridViewPlugins)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
			this.groupControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.listBoxErrors)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.splitControlDetails)).BeginInit();
			this.splitControlDetails.SuspendLayout();
			this.toolStripSettings.SuspendLayout();
			this.SuspendLayout();
			// 
			// splitContainer
			// 
			this.splitContainer.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
				| System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.splitContainer.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowOnly;
			this.splitContainer.Location = new System.Drawing.Point(12, 12);
			this.splitContainer.Name = "splitContainer";
			this.splitContainer.Panel1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.splitContainer.Panel1.Controls.Add(this.splitContainerControl1);
			this.splitContainer.Panel1.Text = "Panel1";
			this.splitContainer.Panel2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.splitContainer.Panel2.Controls.Add(this.splitControlDetails);
			this.splitContainer.Panel2.Text = "Panel2";
			this.splitContainer.Size = new System.Drawing.Size(768, 582);
			this.splitContainer.SplitterPosition = 355;
			this.splitContainer.TabIndex = 3;
			this.splitContainer.Text = "splitContainerControl1";
			// 
			// splitContainerControl1
			// 
			this.splitContainerControl1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowOnly;
			this.splitContainerControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainerControl1.Horizontal = false;
			this.splitContainerControl1.Location = new System.Drawing.Point(0, 0);
			this.splitContainerControl1.Name = "splitContainerControl1";
			this.splitContainerControl1.Panel1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.splitContainerControl1.Panel1.Controls.Add(this.gridPlugins);
			this.splitContainerControl1.Panel1.Text = "Panel1";
			this.splitContainerControl1.Panel2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.splitContainerControl1.Panel2.Controls.Add(this.groupControl1);
			this.splitContainerControl1.Panel2.Text = "Panel2";
			this.splitContainerControl1.Size = new System.Drawing.Size(355, 582);
			this.splitContainerControl1.SplitterPosition = 376;
			this.splitContainerControl1.TabIndex = 5;
			this.splitContainerControl1.Text = "splitContainerControl1";
			// 
			// gridPlugins
			// 
			this.gridPlugins.ColumnsRemovingAvailable = false;
			this.gridPlugins.ContextMenuStrip = this.contextMenuStrip;
			this.gridPlugins.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gridPlugins.EmbeddedNavigator.Name = "";
			this.gridPlugins.EmptyGridLabel = "Список пуст";
			this.gridPlugins.EmptyGridLabelFont = new System.Drawing.Font("Verdana", 30F);
			this.gridPlugins.Location = new System.Drawing.Point(0, 0);
			this.gridPlugins.MainView = this.gridViewPlugins;
			this.gridPlugins.Name = "gridPlugins";
			this.gridPlugins.RestoreLayout = true;
			this.gridPlugins.ShowAddMenuItem = false;
			this.gridPlugins.ShowClipboardMenu = false;
			this.gridPlugins.ShowContextMenu = true;
			this.gridPlugins.ShowDeleteMenuItem = false;
			this.gridPlugins.ShowEditMenuItem = false;
			this.gridPlugins.Size = new System.Drawing.Size(355, 376);
			this.gridPlugins.TabIndex = 3;
			this.gridPlugins.TabStop = false;
			this.gridPlugins.UseMultyColumnSortHelper = false;
			this.gridPlugins.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
			this.gridViewPlugins});
			// 
			// contextMenuStrip
			// 
			this.contextMenuStrip.Name = "contextMenuStrip";
			this.contextMenuStrip.Size = new System.Drawing.Size(61, 4);
			// 
			// gridViewPlugins
			// 
			this.gridViewPlugins.Appearance.FocusedCell.BackColor = System.Drawing.Color.LightSteelBlue;
			this.gridViewPlugins.Appearance.FocusedCell.ForeColor = System.Drawing.Color.Black;
			this.gridViewPlugins.Appearance.FocusedCell.Options.UseBackColor = true;
			this.gridViewPlugins.Appearance.FocusedCell.Options.UseForeColor = true;
			this.gridViewPlugins.Appearance.FocusedRow.BackColor = System.Drawing.Color.LightSteelBlue;
			this.gridViewPlugins.Appearance.FocusedRow.ForeColor = System.Drawing.Color.Black;
			this.gridViewPlugins.Appearance.FocusedRow.Options.UseBackColor = true;
			this.gridViewPlugins.Appearance.FocusedRow.Options.UseForeColor = true;
			this.gridViewPlugins.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.LightSteelBlue;
			this.gridViewPlugins.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.Black;
			this.gridViewPlugins.Appearance.HideSelectionRow.Options.UseBackColor = true;
			this.gridViewPlugins.Appearance.HideSelectionRow.Options.UseForeColor = true;
			this.gridViewPlugins.Appearance.HorzLine.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
			this.gridViewPlugins.Appearance.HorzLine.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
			this.gridViewPlugins.Appearance.HorzLine.Options.UseBackColor = true;
			this.gridViewPlugins.Appearance.HorzLine.Options.UseForeColor = true;
			this.gridViewPlugins.Appearance.OddRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
			this.gridViewPlugins.Appearance.OddRow.Options.UseBackColor = true;
			this.gridViewPlugins.Appearance.SelectedRow.BackColor = System.Drawing.Color.LightSteelBlue;
			this.gridViewPlugins.Appearance.SelectedRow.ForeColor = System.Drawing.Color.Black;
			this.gridViewPlugins.Appearance.SelectedRow.Options.UseBackColor = true;
			this.gridViewPlugins.Appearance.SelectedRow.Options.UseForeColor = true;
			this.gridViewPlugins.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
			this.columnID,
			this.columnName,
			this.columnState});
			this.gridViewPlugins.GridControl = this.gridPlugins;
			this.gridViewPlugins.Name = "gridViewPlugins";
			this.gridViewPlugins.OptionsBehavior.Editable = false;
			this.gridViewPlugins.OptionsCustomization.AllowFilter = false;
			this.gridViewPlugins.OptionsCustomization.AllowGroup = false;
			this.gridViewPlugins.OptionsMenu.EnableColumnMenu = false;
			this.gridViewPlugins.OptionsMenu.EnableFooterMenu = false;
			this.gridViewPlugins.OptionsMenu.EnableGroupPanelMenu = false;
			this.gridViewPlugins.OptionsView.EnableAppearanceOddRow = true;
			this.gridViewPlugins.OptionsView.RowAutoHeight = true;
			this.gridViewPlugins.OptionsView.ShowGroupPanel = false;
			this.gridViewPlugins.OptionsView.ShowIndicator = false;
			this.gridViewPlugins.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridViewPlugins_FocusedRowChanged);
			this.gridViewPlugins.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.gridViewPlugins_CustomDrawCell);
			this.gridViewPlugins.ShowGridMenu += new DevExpress.XtraGrid.Views.Grid.GridMenuEventHandler(this.gridViewPlugins_ShowGridMenu);
			// 
			// columnID
			// 
			this.columnID.Caption = "ID";
			this.columnID.FieldName = "ID";
			this.columnID.Name = "columnID";
			this.columnID.OptionsColumn.AllowEdit = false;
			this.columnID.OptionsColumn.FixedWidth = true;
			this.columnID.OptionsColumn.ReadOnly = true;
			this.columnID.Visible = true;
			this.columnID.VisibleIndex = 0;
			this.columnID.Width = 39;
			// 
			// columnName
			// 
			this.columnName.Caption = "Название";
			this.columnName.FieldName = "DisplayName";
			this.columnName.Name = "columnName";
			this.columnName.OptionsColumn.AllowEdit = false;
			this.columnName.OptionsColumn.ReadOnly = true;
			this.columnName.Visible = true;
			this.columnName.VisibleIndex = 1;
			this.columnName.Width = 204;
			// 
			// columnState
			// 
			this.columnState.Caption = "Состояние";
			this.columnState.FieldName = "State";
			this.columnState.Name = "columnState";
			this.columnState.OptionsColumn.AllowEdit = false;
			this.columnState.OptionsColumn.ReadOnly = true;
			this.columnState.Visible = true;
			this.columnState.VisibleIndex = 2;
			this.columnState.Width = 110;
			// 
			// groupControl1
			// 
			this.groupControl1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowOnly;
			this.groupControl1.Controls.Add(this.listBoxErrors);
			this.groupControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupControl1.Location = new System.Drawing.Point(0, 0);
			this.groupControl1.Name = "groupControl1";
			this.groupControl1.Size = new System.Drawing.Size(355, 200);
			this.groupControl1.TabIndex = 5;
			this.groupControl1.Text = "Ошибки";
			// 
			// listBoxErrors
			// 
			this.listBoxErrors.Appearance.ForeColor = System.Drawing.Color.Red;
			this.listBoxErrors.Appearance.Options.UseForeColor = true;
			this.listBoxErrors.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.listBoxErrors.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listBoxErrors.HorizontalScrollbar = true;
			this.listBoxErrors.Location = new System.Drawing.Point(2, 20);
			this.listBoxErrors.Name = "listBoxErrors";
			this.listBoxErrors.Size = new System.Drawing.Size(351, 178);
			this.listBoxErrors.TabIndex = 4;
			this.listBoxErrors.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listBoxErrors_KeyDown);
			// 
			// splitControlDetails
			// 
			this.splitControlDetails.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowOnly;
			this.splitControlDetails.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitControlDetails.Horizontal = false;
			this.splitControlDetails.Location = new System.Drawing.Point(0, 0);
			this.splitControlDetails.Name = "splitControlDetails";
			this.splitControlDetails.Panel1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.splitControlDetails.Panel1.Text = "Panel1";
			this.splitControlDetails.Panel2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.splitControlDetails.Panel2.Controls.Add(this.propertyGrid);
			this.splitControlDetails.Panel2.Controls.Add(this.toolStripSettings);
			this.splitControlDetails.Panel2.Text = "Panel2";
			this.splitControlDetails.Size = new System.Drawing.Size(407, 582);
			this.splitControlDetails.SplitterPosition = 268;
			this.splitControlDetails.TabIndex = 2;
			this.splitControlDetails.Text = "splitControlDetails";
			// 
			// propertyGrid
			// 
			this.propertyGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.propertyGrid.Location = new System.Drawing.Point(0, 25);
			this.propertyGrid.Name = "propertyGrid";
			this.propertyGrid.PropertySort = System.Windows.Forms.PropertySort.Categorized;
			this.propertyGrid.Size = new System.Drawing.Size(407, 283);
			this.propertyGrid.TabIndex = 4;
			this.propertyGrid.ToolbarVisible = false;
			// 
			// toolStripSettings
			// 
			this.toolStripSettings.Enabled = false;
			this.toolStripSettings.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.tsbSaveSettings,
			this.toolStripSeparator1,
			this.tsbTestNotification});
			this.toolStripSettings.Location = new System.Drawing.Point(0, 0);
			this.toolStripSettings.Name = "toolStripSettings";
			this.toolStripSettings.Size = new System.Drawing.Size(407, 25);
			this.toolStripSettings.TabIndex = 3;
			this.toolStripSettings.Text = "toolStripSettings";
			// 
			// tsbSaveSettings
			// 
			this.tsbSaveSettings.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.tsbSaveSettings.Image = ((System.Drawing.Image)(resources.GetObject("tsbSaveSettings.Image")));
			this.tsbSaveSettings.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbSaveSettings.Name = "tsbSaveSettings";
			this.tsbSaveSettings.Size = new System.Drawing.Size(66, 22);
			this.tsbSaveSettings.Text = "Сохранить";
			this.tsbSaveSettings.Click += new System.EventHandler(this.tsbSaveSettings_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
			// 
			// tsbTestNotification
			// 
			this.tsbTestNotification.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.tsbTestNotification.Image = ((System.Drawing.Image)(resources.GetObject("tsbTestNotification.Image")));
			this.tsbTestNotification.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbTestNotification.Name = "tsbTestNotification";
			this.tsbTestNotification.Size = new System.Drawing.Size(79, 22);
			this.tsbTestNotification.Text = "Отправить тестовое письмо";
			this.tsbTestNotification.Click += new System.EventHandler(this.tsbTestNotification_Click);
			// 
			// buttonOK
			// 
			this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Location = new System.Drawing.Point(705, 612);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(75, 23);
			this.buttonOK.TabIndex = 5;
			this.buttonOK.Text = "Закрыть";
			// 
			// PropertiesForm
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(792, 647);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.splitContainer);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MinimumSize = new System.Drawing.Size(800, 600);
			this.Name = "PropertiesForm";
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = MessageBoxHeader;
			this.Shown += new System.EventHandler(this.PropertiesForm_Shown);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.PropertiesForm_FormClosing);
			((System.ComponentModel.ISupportInitialize)(this.splitContainer)).EndInit();
			this.splitContainer.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).EndInit();
			this.splitContainerControl1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gridPlugins)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridViewPlugins)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
			this.groupControl1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.listBoxErrors)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.splitControlDetails)).EndInit();
			this.splitControlDetails.ResumeLayout(false);
			this.toolStripSettings.ResumeLayout(false);
			this.toolStripSettings.PerformLayout();
			this.ResumeLayout(false);
		}

		#endregion
	}
}
