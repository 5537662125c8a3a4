// Stand-in for the program that hosts the plugins: it serves two plugins through .NET Remoting
// on the channel of its App.config until it is stopped.
using System;
using System.Runtime.Remoting;
using System.Threading;

using Brarovo.Integration;

namespace PluginHost
{
	internal static class Program
	{
		private static void Main()
		{
			RemotingConfiguration.Configure(AppDomain.CurrentDomain.SetupInformation.ConfigurationFile, false);
			var settings = new BasePluginSettings { MailServer = "127.0.0.1", MailServerPort = 2525, NotificationAddress = "admin@localhost" };
			RemotingServices.Marshal(new Plugin(1, "Уведомления о заказах", settings, typeof(PluginControlPanel)), "Plugin1");
			RemotingServices.Marshal(new Plugin(2, "Выгрузка отчётов", new BasePluginSettings(), null), "Plugin2");
			Console.WriteLine("Хост плагинов запущен.");
			Thread.Sleep(Timeout.Infinite);
		}
	}
}
