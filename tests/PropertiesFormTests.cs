/*
 * Drives the plugin dialog against two plugins served in the test process itself: each test
 * marshals fresh plugins, shows a new form and pumps messages until its grid has rows, then acts
 * through the grid's row menu or on the plugins directly and reads the grid cells or the error
 * list. Disposal disconnects the plugins so that the next test can marshal new ones under the same
 * URIs.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Linq;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Runtime.Serialization.Formatters;
using System.Threading;
using System.Windows.Forms;

using PluginHost;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Brarovo.Integration.Tests
{
	/// <summary>
	/// The dialog, shown under Xvfb, with two plugins marshalled in this process on the channel
	/// that the test project's App.config names.
	/// </summary>
	public class PropertiesFormTests : IDisposable
	{
		private readonly Plugin plugin1 = new Plugin(1, "Первый", new BasePluginSettings { MailServer = "127.0.0.1", NotificationAddress = "ops@localhost" }, null);
		private readonly Plugin plugin2 = new Plugin(2, "Второй", new BasePluginSettings(), null);
		private readonly PropertiesForm form;

		static PropertiesFormTests()
		{
			// Registered once per process, since a second channel on the same port would fail;
			// Full filtering lets the server accept the delegates that event subscriptions send to
			// it.
			var properties = new Hashtable { ["port"] = 18091, ["bindTo"] = "127.0.0.1" };
			var provider = new BinaryServerFormatterSinkProvider { TypeFilterLevel = TypeFilterLevel.Full };
			ChannelServices.RegisterChannel(new TcpChannel(properties, null, provider), false);
		}

		public PropertiesFormTests()
		{
			RemotingServices.Marshal(plugin1, "TestPlugin1");
			RemotingServices.Marshal(plugin2, "TestPlugin2");
			form = (PropertiesForm)Activator.CreateInstance(typeof(PropertiesForm), true);
			form.Show();
			Pump(() => form.gridPlugins.RowCount > 0);
		}

		public void Dispose()
		{
			form.Dispose();
			RemotingServices.Disconnect(plugin1);
			RemotingServices.Disconnect(plugin2);
		}

		private static void Pump(Func<bool> until, int milliseconds = 2000)
		{
			// Waits in 20 ms steps, pumping messages, until the condition holds or the time is
			// spent; it never fails on its own, leaving that to the asserts that follow.
			for (var waited = 0; waited < milliseconds && !until(); waited += 20)
			{
				Application.DoEvents();
				Thread.Sleep(20);
			}
			Application.DoEvents();
		}

		private string[] Cells(int column)
		{
			return form.gridPlugins.Rows.Cast<DataGridViewRow>().Select(row => row.Cells[column].FormattedValue.ToString()).ToArray();
		}

		private void ChooseFromRowMenu(int row, string item)
		{
			// The right click that the grid gets from the mouse.
			typeof(DataGridView).GetMethod("OnCellMouseDown", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
				.Invoke(form.gridPlugins, new object[] { new DataGridViewCellMouseEventArgs(1, row, 5, 5, new MouseEventArgs(MouseButtons.Right, 1, 5, 5, 0)) });
			// The view's right-click handler has already focused that row and opened the menu, so
			// the item is clicked with that row focused.
			form.gridPlugins.ContextMenuStrip.Items.Cast<ToolStripItem>().Single(menuItem => menuItem.Text == item).PerformClick();
			form.gridPlugins.ContextMenuStrip.Close();
			Pump(() => false, 100);
		}

		[Fact]
		public void ListFillsAndDropsPluginThatWentAway()
		{
			Assert.Equal(new[] { "Первый", "Второй" }, Cells(1));

			RemotingServices.Disconnect(plugin2);
			Pump(() => form.gridPlugins.RowCount == 1, 7000);

			Assert.Equal(new[] { "Первый" }, Cells(1));
		}

		[Fact]
		public void StartAndStopChangeTheStateShown()
		{
			ChooseFromRowMenu(0, "Запустить работу плагина");
			Assert.Equal(new[] { "Started", "Stopped" }, Cells(2));

			ChooseFromRowMenu(0, "Остановить работу плагина");
			Assert.Equal(new[] { "Stopped", "Stopped" }, Cells(2));
		}

		[Fact]
		public void ReportedErrorLandsInTheListAndTheStateTurnsRed()
		{
			var errors = (ListBox)form.Controls.Find("listBoxErrors", true).Single();
			var stateColor = Color.Empty;
			// Subscribed after the view's own CellFormatting handler, so it sees the fore color
			// that handler left on the cell of row 1, column 2.
			form.gridPlugins.CellFormatting += (sender, e) =>
			{
				if (e.RowIndex == 1 && e.ColumnIndex == 2)
					stateColor = e.CellStyle.ForeColor;
			};

			// 101 failing starts are made against 100 expected entries, so the error list is
			// checked to stop at 100.
			for (var i = 0; i <= 100; i++)
				Assert.Throws<InvalidOperationException>(() => plugin2.Start());
			// Repainting raises CellFormatting again, so stateColor picks up the new state.
			form.gridPlugins.Invalidate();
			Pump(() => errors.Items.Count == 100 && stateColor == Color.Red);

			Assert.Equal(100, errors.Items.Count);
			Assert.StartsWith("Id=2, ", errors.Items[0].ToString());
			Assert.EndsWith(": Не заданы почтовый сервер или адрес для уведомлений.", errors.Items[0].ToString());
			Assert.Equal(Color.Red, stateColor);
		}
	}
}
