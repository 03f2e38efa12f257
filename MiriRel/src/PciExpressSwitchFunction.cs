/*
 * Models a PCI Express switch upstream port, found through capability ID 0x10. At construction it
 * builds a downstream-port object for each switch-downstream-port function that the environment
 * lists on this function's secondary bus.
 */
using System;
using System.Collections;

namespace MiriRel
{
	/// <summary>
	/// A switch's upstream port function. Its downstream ports are the downstream-port functions
	/// on its secondary bus.
	/// </summary>
	public class PciExpressSwitchFunction : PciExpressFunction
	{
		private PciExpressDownstreamPort[] downstreamPorts;

		public PciExpressSwitchFunction(PciExpressEnvironment environment, PciFunction function)
			: base(function, function.GetCapabilityStructure(0x10))
		{
			ArrayList ports = new ArrayList();
			// Configuration byte 0x19 holds the secondary bus number of a bridge header.
			int secondaryBus = function.ReadPciByte(0x19);
			// A secondary bus not above this function's own bus is treated as unassigned, which
			// leaves the port list empty rather than null.
			if (secondaryBus > function.BusNumber)
			{
				foreach (PciExpressFunction port in environment.GetFunctions(secondaryBus, PciExpressDevicePortType.SwitchDownstreamPort, false))
				{
					ports.Add(new PciExpressDownstreamPort(environment, port.PrimaryPciFunction));
				}
			}
			downstreamPorts = (PciExpressDownstreamPort[])ports.ToArray(typeof(PciExpressDownstreamPort));
		}

		public PciExpressDownstreamPort[] DownstreamPorts
		{
			get { return downstreamPorts; }
		}
	}
}
