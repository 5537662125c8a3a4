/*
 * Checks the notification settings against a one-letter SMTP server on the loopback address,
 * checks that a letter with no address comes back as a failure text rather than an exception, and
 * checks that the serialized settings read back to the same values.
 */
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using System.Xml.Serialization;

using Brarovo.Integration;
using Xunit;

namespace Brarovo.Integration.Tests
{
	public class BasePluginSettingsTests
	{
		/// <summary>
		/// A mail server on 127.0.0.1 that takes one letter and gives back what it was told.
		/// </summary>
		private static async Task<string> ReceiveLetter(TcpListener listener)
		{
			using (var client = await listener.AcceptTcpClientAsync())
			using (var reader = new StreamReader(client.GetStream()))
			using (var writer = new StreamWriter(client.GetStream()) { AutoFlush = true, NewLine = "\r\n" })
			{
				var dialog = "";
				var inData = false;
				await writer.WriteLineAsync("220 test");
				string line;
				while ((line = await reader.ReadLineAsync()) != null && line != "QUIT")
				{
					dialog += line + "\n";
					// Lines inside DATA get no reply until the lone "." that ends the body: DATA
					// gets 354, the body lines nothing, then "." gets 250.
					if (inData && line != ".")
						continue;
					inData = line == "DATA";
					await writer.WriteLineAsync(inData ? "354 go on" : "250 ok");
				}
				await writer.WriteLineAsync("221 bye");
				return dialog;
			}
		}

		[Fact]
		public async Task TestLetterReachesTheAddressThroughTheServer()
		{
			// Port 0 lets the system pick a free port, which is read back from LocalEndpoint for
			// the settings.
			var listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			var received = ReceiveLetter(listener);
			var settings = new BasePluginSettings { MailServer = "127.0.0.1", MailServerPort = ((IPEndPoint)listener.LocalEndpoint).Port, NotificationAddress = "ops@localhost" };

			var result = await Task.Run(() => settings.SendTestNotification());

			Assert.Equal("Тестовое письмо отправлено на адрес ops@localhost", result);
			Assert.Contains("RCPT TO:<ops@localhost>", await received);
			listener.Stop();
		}

		[Fact]
		public void LetterWithoutAddressGivesItsReason()
		{
			// With no address the MailMessage constructor throws before any connection is tried,
			// so only the prefix of the returned reason is checked.
			var result = new BasePluginSettings { MailServer = "127.0.0.1" }.SendTestNotification();

			Assert.StartsWith("Не удалось отправить тестовое письмо: ", result);
		}

		[Fact]
		public void SettingsTextReadsBack()
		{
			var settings = new BasePluginSettings { MailServer = "mail.local", MailServerPort = 2525, NotificationAddress = "ops@localhost" };

			var copy = (BasePluginSettings)new XmlSerializer(typeof(BasePluginSettings)).Deserialize(new StringReader(settings.GetSettingsAsString()));

			Assert.Equal(settings.MailServer, copy.MailServer);
			Assert.Equal(settings.MailServerPort, copy.MailServerPort);
			Assert.Equal(settings.NotificationAddress, copy.NotificationAddress);
		}
	}
}
