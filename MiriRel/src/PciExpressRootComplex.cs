using System;
using System.Collections;

namespace MiriRel
{
	/// <summary>
	/// The root complex: its root ports are the bus 0 functions of type root port.
	/// </summary>
	public class PciExpressRootComplex
	{
		private PciExpressDownstreamPort[] rootPorts;

		public PciExpressRootComplex(PciExpressEnvironment environment)
		{
			ArrayList ports = new ArrayList();
			foreach (PciExpressFunction function in environment.GetFunctions(0, PciExpressDevicePortType.RootPort, false))
			{
				ports.Add(new PciExpressDownstreamPort(environment, function.PrimaryPciFunction));
			}
			rootPorts = (PciExpressDownstreamPort[])ports.ToArray(typeof(PciExpressDownstreamPort));
		}

		public PciExpressDownstreamPort[] RootPorts
		{
			get { return rootPorts; }
		}
	}
}
