/*
 * Checks that the PCI Express topology built from the sample machine matches its buses, and that
 * the topology window lays out and acts on its nodes. Each test resets shared state through
 * Sample, either directly or by opening the main window. It then reaches private fields and
 * handlers by reflection to read node lists, hit-test boxes and fire commands. Commands run from
 * the topology add register windows to the navigation window's list, which the tests read back by
 * title.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using MiriRel;
using StandIn;
using Xunit;

namespace Tophat.Tests
{
	public class TopologyTests
	{
		[Fact]
		public void TopologyFollowsTheSampleMachine()
		{
			Sample.Reset(false);
			// Reset has just loaded machine.txt, so the environment built here reads that file's
			// functions.
			PciExpressRootComplex root = new PciExpressEnvironment(new PciEnvironment()).RootComplex;

			Assert.Equal(2, root.RootPorts.Length);
			Assert.Equal(1, root.RootPorts[0].PciFunction.DeviceNumber);
			PciExpressDevice switchDevice = root.RootPorts[0].ConnectedDevice;
			Assert.Equal(1, switchDevice.UpstreamPort.PciFunction.BusNumber);
			// Assert.Single fails unless the switch device has exactly one function, and IsType
			// then requires that function to be a switch function.
			PciExpressSwitchFunction switchFunction = Assert.IsType<PciExpressSwitchFunction>(Assert.Single(switchDevice.Functions));
			Assert.Equal(2, switchFunction.DownstreamPorts.Length);

			PciExpressDevice endpoint = switchFunction.DownstreamPorts[0].ConnectedDevice;
			Assert.Equal(2, endpoint.Functions.Length);
			Assert.Equal(PciExpressDevicePortType.Endpoint, endpoint.Functions[1].GetDevicePortType());
			Assert.Equal(1, endpoint.Functions[1].PrimaryPciFunction.FunctionNumber);
			Assert.Null(switchFunction.DownstreamPorts[1].ConnectedDevice);

			PciExpressFunction bridge = Assert.Single(root.RootPorts[1].ConnectedDevice.Functions);
			Assert.Equal(PciExpressDevicePortType.PciExpressToPciBridge, bridge.GetDevicePortType());
		}

		[Fact]
		public void ShowPciRegistersOpensThatFunctionsRegisters()
		{
			DeviceNavigationWindow navigation = Sample.Navigation(false);
			// The menu handler stores the topology window it opens in the field read next.
			Sample.Click(navigation, "ToolsPciExpressTopologyMenuItem_Click");
			PciExpressTopologyWindow topology = Sample.Field<PciExpressTopologyWindow>(navigation, "pciExpressTopologyWindow");
			ArrayList nodes = Sample.Field<ArrayList>(topology, "visualNodes");

			// The root complex, the switch, the endpoint behind it and the bridge.
			Assert.Equal(4, nodes.Count);
			PciExpressTopologyWindow.VisualObject switchNode = (PciExpressTopologyWindow.VisualObject)nodes[1];
			Rectangle bounds = (Rectangle)switchNode.GetType().GetProperty("Bounds").GetValue(switchNode, null);
			// A point 5 inside the bottom-left of the switch node's box hits its function box
			// rather than a port.
			PciExpressTopologyWindow.VisualObject function = switchNode.HitTest(new Point(bounds.Left + 5, bounds.Bottom - 5));
			Assert.Equal("Switch", Sample.Field<string>(function, "label"));
			Assert.Equal(new string[] { "Show PCI Registers" }, function.GetCommands());

			// Command 0 is the only command, so it opens that function's registers in the
			// navigation window's list.
			function.ProcessCommand(0);
			ArrayList windows = Sample.Field<ArrayList>(navigation, "deviceSpecificWindows");
			Assert.Equal("PCI Bus 1, Device 0, Function 0 - Configuration Registers", ((Form)windows[0]).Text);

			topology.Close();
			// Closing the topology window clears the navigation window's reference to it.
			Assert.Null(Sample.Field<PciExpressTopologyWindow>(navigation, "pciExpressTopologyWindow"));
		}

		[Fact]
		public void SwitchPortsStandApartAndRightClicksFollowTheScroll()
		{
			DeviceNavigationWindow navigation = Sample.Navigation(false);
			Sample.Click(navigation, "ToolsPciExpressTopologyMenuItem_Click");
			PciExpressTopologyWindow topology = Sample.Field<PciExpressTopologyWindow>(navigation, "pciExpressTopologyWindow");
			PciExpressTopologyWindow.VisualObject switchNode = (PciExpressTopologyWindow.VisualObject)Sample.Field<ArrayList>(topology, "visualNodes")[1];
			Rectangle switchBox = Box(switchNode.HitTest(Box(switchNode).Location + new Size(5, 30)));
			// A 150 by 150 client area is smaller than the layout, so the window can scroll to the
			// switch box.
			topology.ClientSize = new Size(150, 150);
			topology.AutoScrollPosition = new Point(switchBox.Left, switchBox.Top);
			Point scroll = topology.AutoScrollPosition;
			// AutoScrollPosition reads back as negative offsets, so a value other than Empty shows
			// that scrolling took effect.
			Assert.NotEqual(Point.Empty, scroll);

			for (int port = 0; port < 2; port++)
			{
				// Ports are spread along the switch box's bottom edge, 50 apart.
				Point centre = new Point(switchBox.Left + 50 * (port + 1), switchBox.Bottom - 10);
				// Adding the negative scroll turns a layout point into a client point; with
				// switchBox.Left 100 and scroll X -100, port 0's centre at 150 becomes client X
				// 50.
				Point client = centre + new Size(scroll);
				RightClick(topology, client);
				// The right-click selects the port under the point, and its portNumber must match
				// the loop index.
				Assert.Equal(port, Sample.Field<int>(Sample.Field<object>(topology, "selectedObject"), "portNumber"));
				Sample.Click(topology, "Command1_Click");
				ArrayList windows = Sample.Field<ArrayList>(navigation, "deviceSpecificWindows");
				// Port n's window is the last one added, for bus 2 device n.
				Assert.Equal("PCI Bus 2, Device " + port + ", Function 0 - Configuration Registers", ((Form)windows[windows.Count - 1]).Text);
			}
		}

		[Fact]
		public void DevicesInARowStandEvenlyApart()
		{
			DeviceNavigationWindow navigation = Sample.Navigation(false);
			// A third root port, with an endpoint on bus 7.
			string path = Sample.TempFile("machine.txt");
			File.WriteAllText(path, File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "machine.txt"))
				+ "function 00:03.0\n000 00021A2B\n004 00100000\n00C 00010000\n018 00070700\n034 00000040\n040 00420010\n"
				+ "function 07:00.0\n000 8400104C\n004 00100000\n034 00000040\n040 00020010\n");
			Machine.Load(path);
			// The window is built directly on an environment read from the extended file, not
			// opened through the menu.
			ArrayList nodes = Sample.Field<ArrayList>(new PciExpressTopologyWindow(navigation, new PciEnvironment()), "visualNodes");

			// The root complex's children are the switch, the bridge and the new endpoint; each
			// leaf device's region is its box with 10 on either side.
			Assert.Equal(5, nodes.Count);
			// With 10 on either side of each leaf box, adjacent boxes are 20 apart; a Right of 200
			// puts the next Left at 220.
			Assert.Equal(Box(nodes[3]).Right + 20, Box(nodes[4]).Left);
		}

		/// <summary>
		/// Right-clicks the window at a client point, and closes the menu it shows.
		/// </summary>
		private static void RightClick(PciExpressTopologyWindow topology, Point client)
		{
			// The menu's own loop runs no timers, but it does run what is invoked on the window;
			// a window already gone had no menu to close.
			new Thread(delegate()
				{
					// The wait gives the menu time to open before the hide is queued.
					Thread.Sleep(200);
					try
					{
						// BeginInvoke queues the hide on the window's thread, where the menu's
						// loop picks it up.
						topology.BeginInvoke((MethodInvoker)delegate { Sample.Call(Sample.Field<ContextMenu>(topology, "contextMenu"), "Hide"); });
					}
					catch (InvalidOperationException)
					{
					}
				}).Start();
			// The handler does not return until the menu is hidden, which the thread started above
			// arranges.
			Sample.Call(topology, "PciExpressTopologyWindow_MouseDown", null, new MouseEventArgs(MouseButtons.Right, 1, client.X, client.Y, 0));
		}

		private static Rectangle Box(object node)
		{
			return (Rectangle)node.GetType().GetProperty("Bounds").GetValue(node, null);
		}
	}
}
