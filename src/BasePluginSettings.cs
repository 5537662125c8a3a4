using System;
using System.ComponentModel;
using System.IO;
using System.Net.Mail;
using System.Xml.Serialization;

namespace Brarovo.Integration
{
	/// <summary>
	/// The base of each plugin's settings: the notification settings that every plugin has.
	/// </summary>
	[Serializable]
	public class BasePluginSettings
	{
		#region Properties

		[Category("Уведомления"), DisplayName("Почтовый сервер")]
		public string MailServer { get; set; }

		[Category("Уведомления"), DisplayName("Порт почтового сервера"), DefaultValue(25)]
		public int MailServerPort { get; set; } = 25;

		[Category("Уведомления"), DisplayName("Адрес для уведомлений")]
		public string NotificationAddress { get; set; }

		#endregion

		#region Methods

		public string GetSettingsAsString()
		{
			using (var writer = new StringWriter())
			{
				new XmlSerializer(GetType()).Serialize(writer, this);
				return writer.ToString();
			}
		}

		/// <summary>
		/// Sends a test letter to the address to notify and tells how it went; it does not throw.
		/// </summary>
		public string SendTestNotification()
		{
			try
			{
				using (var client = new SmtpClient(MailServer, MailServerPort))
				using (var message = new MailMessage(NotificationAddress, NotificationAddress, "Тестовое письмо", "Проверка настроек уведомлений плагина."))
					client.Send(message);
				return "Тестовое письмо отправлено на адрес " + NotificationAddress;
			}
			catch (Exception exc)
			{
				return "Не удалось отправить тестовое письмо: " + exc.Message;
			}
		}

		#endregion
	}
}
