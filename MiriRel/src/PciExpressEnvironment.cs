using System;
using System.Collections;

namespace MiriRel
{
	/// <summary>
	/// The PCI Express hierarchy of a PCI environment, built from each function's PCI Express
	/// capability and the bridges' secondary bus numbers.
	/// </summary>
	public class PciExpressEnvironment
	{
		private PciExpressFunction[] functions;
		private PciExpressRootComplex rootComplex;

		public PciExpressEnvironment(PciEnvironment pciEnvironment)
		{
			ArrayList found = new ArrayList();
			foreach (PciFunction function in pciEnvironment.PciFunctions)
			{
				CapabilityStructure capability = function.GetCapabilityStructure(0x10);
				if (capability != null)
				{
					found.Add(new PciExpressFunction(function, capability));
				}
			}
			functions = (PciExpressFunction[])found.ToArray(typeof(PciExpressFunction));
			rootComplex = new PciExpressRootComplex(this);
		}

		public PciExpressRootComplex RootComplex
		{
			get { return rootComplex; }
		}

		/// <summary>
		/// The PCI Express functions on a bus, optionally of one type only.
		/// </summary>
		internal ArrayList GetFunctions(int bus, PciExpressDevicePortType type, bool anyType)
		{
			ArrayList result = new ArrayList();
			foreach (PciExpressFunction function in functions)
			{
				if (function.PrimaryPciFunction.BusNumber == bus && (anyType || function.GetDevicePortType() == type))
				{
					result.Add(function);
				}
			}
			return result;
		}

		/// <summary>
		/// The device on a port's secondary bus, its functions grouped by device number; null
		/// when the bus holds no PCI Express function.
		/// </summary>
		internal PciExpressDevice GetConnectedDevice(PciFunction port)
		{
			int secondaryBus = port.ReadPciByte(0x19);
			// A secondary bus at or below the port's own would lead back up the hierarchy.
			if (secondaryBus <= port.BusNumber)
			{
				return null;
			}
			ArrayList onBus = GetFunctions(secondaryBus, PciExpressDevicePortType.Endpoint, true);
			if (onBus.Count == 0)
			{
				return null;
			}
			int deviceNumber = ((PciExpressFunction)onBus[0]).PrimaryPciFunction.DeviceNumber;
			ArrayList deviceFunctions = new ArrayList();
			foreach (PciExpressFunction function in onBus)
			{
				if (function.PrimaryPciFunction.DeviceNumber == deviceNumber)
				{
					if (function.GetDevicePortType() == PciExpressDevicePortType.SwitchUpstreamPort)
					{
						deviceFunctions.Add(new PciExpressSwitchFunction(this, function.PrimaryPciFunction));
					}
					else
					{
						deviceFunctions.Add(function);
					}
				}
			}
			return new PciExpressDevice((PciExpressFunction[])deviceFunctions.ToArray(typeof(PciExpressFunction)));
		}
	}
}
