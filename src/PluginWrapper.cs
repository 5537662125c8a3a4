using System;

namespace Brarovo.Integration
{
	/// <summary>
	/// A row of the plugin grid. It subscribes to the remote plugin's events itself, so it is a
	/// MarshalByRefObject whose lease never ends and its handlers are public: the plugin host
	/// calls them back in this process.
	/// </summary>
	public class PluginWrapper : MarshalByRefObject
	{
		#region Constructors

		public PluginWrapper(IPlugin plugin)
		{
			Plugin = plugin;
			ID = plugin.ID;
			DisplayName = plugin.DisplayName;
			plugin.OnError += Plugin_OnError;
			plugin.OnRefresh += Plugin_OnRefresh;
		}

		#endregion

		#region Properties

		public IPlugin Plugin { get; private set; }

		public int ID { get; private set; }

		public string DisplayName { get; private set; }

		public PluginState State
		{
			get
			{
				try
				{
					return Plugin.State;
				}
				catch (Exception)
				{
					return PluginState.Stopped;
				}
			}
		}

		public bool FatalErrorOccured
		{
			get
			{
				try
				{
					return Plugin.FatalErrorOccured;
				}
				catch (Exception)
				{
					return false;
				}
			}
		}

		#endregion

		#region Events

		public event PluginErrorDelegate OnError;

		public event PluginRefreshDelegate OnRefresh;

		#endregion

		#region Methods

		/// <summary>
		/// True while the remote plugin still answers.
		/// </summary>
		public bool IsAlive()
		{
			try
			{
				return Plugin.ID == ID;
			}
			catch (Exception)
			{
				return false;
			}
		}

		public void Plugin_OnError(int pluginId, Exception ex)
		{
			OnError?.Invoke(pluginId, ex);
		}

		public void Plugin_OnRefresh()
		{
			OnRefresh?.Invoke();
		}

		public override object InitializeLifetimeService()
		{
			return null;
		}

		#endregion
	}
}
