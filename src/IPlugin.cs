using System;

namespace Brarovo.Integration
{
	public delegate void PluginErrorDelegate(int pluginId, Exception ex);

	public delegate void PluginRefreshDelegate();

	public enum PluginState
	{
		Stopped,
		Started
	}

	/// <summary>
	/// A plugin that runs in the plugin host's process and is reached through .NET Remoting.
	/// </summary>
	public interface IPlugin
	{
		int ID { get; }
		string DisplayName { get; }
		PluginState State { get; }

		/// <summary>
		/// The plugin stopped on an error; cleared when it starts again.
		/// </summary>
		bool FatalErrorOccured { get; }

		/// <summary>
		/// A copy of the current settings, or null when the plugin has none.
		/// </summary>
		BasePluginSettings Settings { get; }

		void Start();
		void Stop();

		/// <summary>
		/// Stops the plugin, takes the settings saved last and starts it again.
		/// </summary>
		void RestartPlugin();

		/// <summary>
		/// Keeps the text of BasePluginSettings.GetSettingsAsString; it is in force from the next restart.
		/// </summary>
		void SavePluginSettings(string settings);

		/// <summary>
		/// A Control type for the details panel, or null.
		/// </summary>
		Type GetControlPanelType();

		event PluginErrorDelegate OnError;
		event PluginRefreshDelegate OnRefresh;
	}

	/// <summary>
	/// A plugin's control panel that implements it is handed its plugin.
	/// </summary>
	public interface IPluginControl
	{
		IPlugin Plugin { get; set; }
	}
}
