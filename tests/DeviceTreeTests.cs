/*
 * Checks the device tree the navigation window builds from the sample machine: one top-level node
 * per function, children for register sets, BARs, capabilities and statistics, a vendor filter,
 * and the window each node opens. Node finds nodes by text prefix, and Open calls the private
 * OpenNode and then returns the last window in the device window list.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using MiriRel;
using Xunit;

namespace Tophat.Tests
{
	public class DeviceTreeTests
	{
		private DeviceNavigationWindow navigation = Sample.Navigation(true);

		private TreeView Tree
		{
			get { return Sample.Field<TreeView>(navigation, "deviceTree"); }
		}

		/// <summary>
		/// Returns the first function whose text starts with functionText, or its first child
		/// starting with childText; a function with no matching child is passed over, and null
		/// means nothing matched.
		/// </summary>
		private TreeNode Node(string functionText, string childText)
		{
			foreach (TreeNode function in Tree.Nodes)
			{
				if (function.Text.StartsWith(functionText))
				{
					if (childText == null)
					{
						return function;
					}
					foreach (TreeNode child in function.Nodes)
					{
						if (child.Text.StartsWith(childText))
						{
							return child;
						}
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Relies on OpenNode appending the window it opens to the end of the list.
		/// </summary>
		private Form Open(TreeNode node)
		{
			Sample.Call(navigation, "OpenNode", node);
			ArrayList windows = Sample.Field<ArrayList>(navigation, "deviceSpecificWindows");
			return (Form)windows[windows.Count - 1];
		}

		[Fact]
		public void ListsEachFunctionWithItsNamesRegisterSetsAndCapabilities()
		{
			Assert.Equal(10, Tree.Nodes.Count);
			TreeNode endpoint = Node("PCI Bus 3, Device 0, Function 0", null);
			Assert.Equal("PCI Bus 3, Device 0, Function 0 - CalteZa 1394 OHCI Controller PCI Express Endpoint", endpoint.Text);
			Assert.Equal("PCI Bus 6, Device 1, Function 0 - Example Systems EX-200 Ethernet Controller", Tree.Nodes[9].Text);

			string[] children = new string[endpoint.Nodes.Count];
			for (int x = 0; x < children.Length; x++)
			{
				children[x] = endpoint.Nodes[x].Text;
			}
			// Capabilities follow the walk order, with three-digit hex offsets, between the BAR
			// node and the Statistics node.
			Assert.Equal(new string[] { "Configuration Registers", "Memory BAR 0", "MSI (0x040)", "Subsystem ID (0x050)",
				"PCI Express (0x060)", "Advanced Error Reporting (0x100)", "Virtual Channel (0x140)",
				"Device Serial Number (0x180)", "Statistics" }, children);
		}

		[Fact]
		public void TiOnlyViewStartsFromTheOptionAndHidesOtherVendors()
		{
			// With the option saved as 1, a new window starts filtered to the sample vendor's six
			// functions; the menu item brings back all ten.
			AppRegistry.SetRegistryKeyValue(AppRegistry.TophatRegistryKey.DefaultShowOnlyTiDevices, 1);
			navigation = new DeviceNavigationWindow();
			navigation.Show();
			Assert.Equal(6, Tree.Nodes.Count);
			foreach (TreeNode node in Tree.Nodes)
			{
				Assert.Contains("CalteZa", node.Text);
			}

			Sample.Click(navigation, "ViewAllDevicesMenuItem_Click");
			Assert.Equal(10, Tree.Nodes.Count);
		}

		[Fact]
		public void NodesOpenTheirWindows()
		{
			Assert.IsType<FunctionSummaryWindow>(Open(Node("PCI Bus 3, Device 0, Function 0", null)));
			Assert.IsType<StatManagerWindow>(Open(Node("PCI Bus 3, Device 0, Function 0", "Statistics")));
			// A memory BAR window's title joins the function label, the BAR name and its base
			// address.
			Assert.Equal("PCI Bus 3, Device 0, Function 0 - Memory BAR 0 (D0000000)",
				Open(Node("PCI Bus 3, Device 0, Function 0", "Memory BAR 0")).Text);

			// A capability without a window of its own selects it among the configuration registers.
			Form registers = Open(Node("PCI Bus 3, Device 0, Function 0", "PCI Express"));
			ListView list = Sample.Field<ListView>(registers, "registerList");
			// Each row's tag holds its offset, 0x60 for the PCI Express capability.
			Assert.Equal(0x60, (int)list.SelectedItems[0].Tag);
		}

		[Fact]
		public void CapabilityNodesOpenTheirWindows()
		{
			Assert.IsType<MsiCapWindow>(Open(Node("PCI Bus 3, Device 0, Function 0", "MSI")));
			Assert.IsType<SubsystemIdCapWindow>(Open(Node("PCI Bus 3, Device 0, Function 0", "Subsystem ID")));
			Assert.IsType<AdvErrorReportingCapWindow>(Open(Node("PCI Bus 3, Device 0, Function 0", "Advanced Error Reporting")));
			Assert.IsType<VirtualChannelCapWindow>(Open(Node("PCI Bus 3, Device 0, Function 0", "Virtual Channel")));
			Assert.IsType<DeviceSerialNumCapWindow>(Open(Node("PCI Bus 3, Device 0, Function 0", "Device Serial Number")));
		}
	}
}
