using System;
using System.Runtime.Remoting;
using System.Windows.Forms;

using Brarovo.Integration;

namespace Example
{
	/// <summary>
	/// Does the host program's part: sets up the client side of .NET Remoting and opens the dialog.
	/// </summary>
	internal static class Program
	{
		[STAThread]
		private static void Main()
		{
			RemotingConfiguration.Configure(AppDomain.CurrentDomain.SetupInformation.ConfigurationFile, false);
			Application.EnableVisualStyles();
			PropertiesForm.ShowProperties(null);
		}
	}
}
