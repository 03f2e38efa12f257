using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using MiriRel;
using Xunit;

namespace Tophat.Tests
{
	public class TopologyTests
	{
		[Fact]
		public void TopologyFollowsTheSampleMachine()
		{
			Sample.Reset(false);
			PciExpressRootComplex root = new PciExpressEnvironment(new PciEnvironment()).RootComplex;

			Assert.Equal(2, root.RootPorts.Length);
			Assert.Equal(1, root.RootPorts[0].PciFunction.DeviceNumber);
			PciExpressDevice switchDevice = root.RootPorts[0].ConnectedDevice;
			Assert.Equal(1, switchDevice.UpstreamPort.PciFunction.BusNumber);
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
			Sample.Click(navigation, "ToolsPciExpressTopologyMenuItem_Click");
			PciExpressTopologyWindow topology = Sample.Field<PciExpressTopologyWindow>(navigation, "pciExpressTopologyWindow");
			ArrayList nodes = Sample.Field<ArrayList>(topology, "visualNodes");

			// The root complex, the switch, the endpoint behind it and the bridge.
			Assert.Equal(4, nodes.Count);
			PciExpressTopologyWindow.VisualObject switchNode = (PciExpressTopologyWindow.VisualObject)nodes[1];
			Rectangle bounds = (Rectangle)switchNode.GetType().GetProperty("Bounds").GetValue(switchNode, null);
			PciExpressTopologyWindow.VisualObject function = switchNode.HitTest(new Point(bounds.Left + 5, bounds.Bottom - 5));
			Assert.Equal("Switch", Sample.Field<string>(function, "label"));
			Assert.Equal(new string[] { "Show PCI Registers" }, function.GetCommands());

			function.ProcessCommand(0);
			ArrayList windows = Sample.Field<ArrayList>(navigation, "deviceSpecificWindows");
			Assert.Equal("PCI Bus 1, Device 0, Function 0 - Configuration Registers", ((Form)windows[0]).Text);

			topology.Close();
			Assert.Null(Sample.Field<PciExpressTopologyWindow>(navigation, "pciExpressTopologyWindow"));
		}
	}
}
