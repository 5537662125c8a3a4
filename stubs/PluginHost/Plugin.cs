// Stand-in for the program that hosts the plugins: a plugin that lets the dialog's code run.
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;

using Brarovo.Integration;

namespace PluginHost
{
	public class Plugin : MarshalByRefObject, IPlugin
	{
		#region Fields

		private readonly Type controlPanelType;
		private string savedSettings;

		#endregion

		#region Constructors

		public Plugin(int id, string displayName, BasePluginSettings settings, Type controlPanelType)
		{
			ID = id;
			DisplayName = displayName;
			Settings = settings;
			this.controlPanelType = controlPanelType;
		}

		#endregion

		#region IPlugin

		public int ID { get; private set; }

		public string DisplayName { get; private set; }

		public PluginState State { get; private set; }

		public bool FatalErrorOccured { get; private set; }

		public BasePluginSettings Settings { get; private set; }

		public event PluginErrorDelegate OnError;

		public event PluginRefreshDelegate OnRefresh;

		/// <summary>
		/// The plugin runs only with a mail server and an address to notify.
		/// </summary>
		public void Start()
		{
			if (string.IsNullOrEmpty(Settings.MailServer) || string.IsNullOrEmpty(Settings.NotificationAddress))
			{
				var error = new InvalidOperationException("Не заданы почтовый сервер или адрес для уведомлений.");
				FatalErrorOccured = true;
				Raise(OnError, ID, error);
				throw error;
			}
			FatalErrorOccured = false;
			State = PluginState.Started;
			Raise(OnRefresh);
		}

		public void Stop()
		{
			State = PluginState.Stopped;
			Raise(OnRefresh);
		}

		public void RestartPlugin()
		{
			Stop();
			if (savedSettings != null)
				Settings = (BasePluginSettings)new XmlSerializer(typeof(BasePluginSettings)).Deserialize(new StringReader(savedSettings));
			Start();
		}

		public void SavePluginSettings(string settings)
		{
			savedSettings = settings;
		}

		public Type GetControlPanelType()
		{
			return controlPanelType;
		}

		#endregion

		#region Methods

		/// <summary>
		/// A subscriber that fails (a dialog that was closed) is skipped.
		/// </summary>
		private static void Raise(Delegate handlers, params object[] args)
		{
			if (handlers == null)
				return;
			foreach (var handler in handlers.GetInvocationList())
				try
				{
					handler.DynamicInvoke(args);
				}
				catch (Exception)
				{
				}
		}

		public override object InitializeLifetimeService()
		{
			return null;
		}

		#endregion
	}

	/// <summary>
	/// The control panel of plugin 1: its name and state, read through the plugin it was handed.
	/// </summary>
	public class PluginControlPanel : UserControl, IPluginControl
	{
		private readonly Label label = new Label { Dock = DockStyle.Fill };
		private IPlugin plugin;

		public PluginControlPanel()
		{
			Controls.Add(label);
		}

		public IPlugin Plugin
		{
			get { return plugin; }
			set
			{
				plugin = value;
				label.Text = string.Format("Плагин «{0}», состояние: {1}", value.DisplayName, value.State);
			}
		}
	}
}
