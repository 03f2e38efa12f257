/*
 * Watches the dword at 0x3C of the sample endpoint and checks how the watch window refreshes,
 * alerts and opens registers. The constructor opens a register window, selects 0x3C and adds it to
 * the watch list before opening the watch window; nothing refreshes until UpdateTimer_Tick is
 * called by hand.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace Tophat.Tests
{
	public class RegisterWatchTests
	{
		private DeviceNavigationWindow navigation = Sample.Navigation(true);
		private RegisterWatchWindow watch;
		private ListView list;

		public RegisterWatchTests()
		{
			RegisterAccessWindow registers = new RegisterAccessWindow(Sample.Function(3, 0, 0).PciRegisters, navigation, false);
			navigation.ShowDeviceSpecificWindow(registers);
			registers.SetSelection(0x3C);
			Sample.Click(registers, "ActionsWatchRegisterMenuItem_Click");
			watch = navigation.ShowRegisterWatchWindow();
			list = Sample.Field<ListView>(watch, "watchList");
		}

		[Fact]
		public void WatchedRegisterTurnsRedWhenTheDebuggerChangesItAndAlertsWhenChecked()
		{
			Assert.Equal("Max_Lat / Min_Gnt / Interrupt Pin / Interrupt Line", list.Items[0].SubItems[3].Text);
			Assert.Equal("0x0000010B", list.Items[0].SubItems[4].Text);

			HardwareDebuggerWindow debugger = new HardwareDebuggerWindow(navigation);
			// Writes byte 0x77 to offset 0x3C; the pin byte 0x01 above it stays, so the dword
			// becomes 0x00000177.
			Sample.Field<ComboBox>(debugger, "commandBox").Text = "PW.B 3 0 0 3C 77";
			Sample.Click(debugger, "ExecuteButton_Click");
			Sample.Click(watch, "UpdateTimer_Tick");
			Assert.Equal("0x00000177", list.Items[0].SubItems[4].Text);
			// A value that changed since the last refresh is drawn in red.
			Assert.Equal(Color.Red, list.Items[0].SubItems[4].ForeColor);

			// A checked row raises a message on change, and that message carries the new value.
			list.Items[0].Checked = true;
			Sample.Function(3, 0, 0).WritePciByte(0x3C, 0x78);
			string[] seen = Sample.WithModal(delegate { Sample.Click(watch, "UpdateTimer_Tick"); }, Sample.Close);
			Assert.Contains("New value: 0x00000178", seen[0]);
		}

		[Fact]
		public void DoubleClickOpensTheRegisterAndRemoveTakesTheRowAway()
		{
			list.Items[0].Selected = true;
			// A double-click opens a register window with the watched offset selected.
			Sample.Click(watch, "WatchList_DoubleClick");
			ArrayList windows = Sample.Field<ArrayList>(navigation, "deviceSpecificWindows");
			RegisterAccessWindow opened = (RegisterAccessWindow)windows[windows.Count - 1];
			Assert.Equal(0x3C, (int)Sample.Field<ListView>(opened, "registerList").SelectedItems[0].Tag);

			Sample.Click(watch, "RemoveMenuItem_Click");
			Assert.Empty(list.Items);
		}

		[Fact]
		public void OnlyOneWatchWindowOpensAndItKeepsItsBounds()
		{
			Assert.Same(watch, navigation.ShowRegisterWatchWindow());
			// Closing saves the location to the registry and lets the next call build a new
			// window.
			watch.Close();
			Assert.Equal(watch.Location, AppRegistry.GetWindowBoundsFromRegistry(TophatWindowCode.RegisterWatch).Location);
			Assert.NotSame(watch, navigation.ShowRegisterWatchWindow());
		}
	}
}
