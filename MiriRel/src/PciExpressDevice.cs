using System;

namespace MiriRel
{
	/// <summary>
	/// A PCI Express device: its functions share one upstream port, which belongs to the first of
	/// them (function 0).
	/// </summary>
	public class PciExpressDevice
	{
		private PciExpressFunction[] functions;
		private PciExpressPort upstreamPort;

		public PciExpressDevice(PciExpressFunction[] functions)
		{
			this.functions = functions;
			upstreamPort = new PciExpressPort(functions[0].PrimaryPciFunction);
		}

		public PciExpressPort UpstreamPort
		{
			get { return upstreamPort; }
		}

		public PciExpressFunction[] Functions
		{
			get { return functions; }
		}
	}
}
