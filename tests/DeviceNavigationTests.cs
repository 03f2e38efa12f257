/*
 * Checks how the navigation window handles its child windows and settings: cascade placement, a
 * device window list that a rescan empties, single tool windows that save their bounds on close,
 * and options kept in the registry. Private menu handlers and fields are reached through Sample,
 * and modal dialogs are driven through Sample.WithModal.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using MiriRel;
using StandIn;
using Xunit;

namespace Tophat.Tests
{
	public class DeviceNavigationTests
	{
		private DeviceNavigationWindow navigation = Sample.Navigation(true);

		private TreeView Tree
		{
			get { return Sample.Field<TreeView>(navigation, "deviceTree"); }
		}

		private ArrayList DeviceWindows
		{
			get { return Sample.Field<ArrayList>(navigation, "deviceSpecificWindows"); }
		}

		[Fact]
		public void ChildWindowsCascadeFromTheMainWindow()
		{
			Point first = navigation.GetNextChildLocation();
			Point second = navigation.GetNextChildLocation();
			Assert.True(first.X > navigation.Left && first.Y > navigation.Top);
			// Each call moves the next child 24 pixels right and down from the last.
			Assert.Equal(first + new Size(24, 24), second);
		}

		[Fact]
		public void RescanClosesTheDeviceWindowsAndScansAgain()
		{
			Sample.Call(navigation, "OpenNode", Tree.Nodes[0]);
			Form summary = (Form)DeviceWindows[0];
			Assert.IsType<FunctionSummaryWindow>(summary);

			// A rescan disposes every open device window, empties the list and rebuilds the tree
			// with the same ten functions.
			Sample.Click(navigation, "ActionsRescanMenuItem_Click");
			Assert.True(summary.IsDisposed);
			Assert.Empty(DeviceWindows);
			Assert.Equal(10, Tree.Nodes.Count);
		}

		[Fact]
		public void ClosingADeviceWindowUnregistersIt()
		{
			Sample.Call(navigation, "OpenNode", Tree.Nodes[0]);
			((Form)DeviceWindows[0]).Close();
			Assert.Empty(DeviceWindows);
		}

		[Fact]
		public void ToolsOpenOneWindowOfEachAndKeepItsBounds()
		{
			Sample.Click(navigation, "ToolsHardwareDebuggerMenuItem_Click");
			HardwareDebuggerWindow debugger = Sample.Field<HardwareDebuggerWindow>(navigation, "hardwareDebuggerWindow");
			// A second click reuses the open debugger instead of creating another.
			Sample.Click(navigation, "ToolsHardwareDebuggerMenuItem_Click");
			Assert.Same(debugger, Sample.Field<HardwareDebuggerWindow>(navigation, "hardwareDebuggerWindow"));

			debugger.Close();
			// Closing saves the location to the registry and clears the reference, so the next
			// click builds a new window.
			Assert.Equal(debugger.Location, AppRegistry.GetWindowBoundsFromRegistry(TophatWindowCode.HardwareDebugger).Location);
			Sample.Click(navigation, "ToolsHardwareDebuggerMenuItem_Click");
			Assert.NotSame(debugger, Sample.Field<HardwareDebuggerWindow>(navigation, "hardwareDebuggerWindow"));

			Sample.Click(navigation, "ToolsMemoryManagerMenuItem_Click");
			PhysicalMemoryManagerWindow manager = Sample.Field<PhysicalMemoryManagerWindow>(navigation, "memoryManagerWindow");
			manager.Close();
			Assert.Null(Sample.Field<PhysicalMemoryManagerWindow>(navigation, "memoryManagerWindow"));
		}

		[Fact]
		public void OptionsScanIsSavedAppliedAndKeptAfterARestart()
		{
			navigation.Dispose();
			// Navigation(false) leaves enhanced access off, so the scan in the options dialog is
			// what turns it on.
			navigation = Sample.Navigation(false);
			Assert.False(HardwareAccess.EnhancedConfigInUse);

			Sample.WithModal(delegate { Sample.Click(navigation, "ToolsOptionsMenuItem_Click"); },
				delegate(Form options)
				{
					Sample.Click(options, "ScanBaseAddress_Click");
					Sample.Field<Button>(options, "okButton").PerformClick();
				});
			Assert.Equal(Sample.EcamBase, HardwareAccess.EnhancedConfigBaseAddress);
			Assert.True(HardwareAccess.EnhancedConfigInUse);

			// Clearing the static base and building a fresh window shows that the base is read
			// back from the saved setting.
			HardwareAccess.EnhancedConfigBaseAddress = 0;
			new DeviceNavigationWindow().Dispose();
			Assert.Equal(Sample.EcamBase, HardwareAccess.EnhancedConfigBaseAddress);
		}

		[Fact]
		public void RemovingSavedSettingsSaysWhenThereAreNone()
		{
			// The first removal deletes the settings the window saved; the second finds none.
			string[] seen = Sample.WithModal(delegate { Sample.Click(navigation, "ToolsRemoveSettingsMenuItem_Click"); }, Sample.Close);
			Assert.Contains("were removed", seen[0]);
			seen = Sample.WithModal(delegate { Sample.Click(navigation, "ToolsRemoveSettingsMenuItem_Click"); }, Sample.Close);
			Assert.Contains("no saved settings", seen[0]);
		}

		[Fact]
		public void WithoutAMachineDescriptionTheWindowOpensEmptyAndRegistersAreReadOnly()
		{
			navigation.Dispose();
			Sample.Reset(false);
			// A saved base without a machine description puts the window in limited mode with an
			// empty tree, and register windows then disable their update button.
			AppRegistry.SetRegistryKeyValue(AppRegistry.TophatRegistryKey.EnhancedConfigBaseAddress, unchecked((int)Sample.EcamBase));
			Machine.Load("no-such-machine.txt");
			navigation = new DeviceNavigationWindow();
			navigation.Show();

			Assert.True(navigation.LimitedFunctionality);
			Assert.Empty(Tree.Nodes);
			RegisterAccessWindow registers = new RegisterAccessWindow(Sample.Function(0, 0, 0).PciRegisters, navigation, false);
			Assert.False(Sample.Field<Button>(registers, "updateButton").Enabled);
		}
	}
}
