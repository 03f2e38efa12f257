using System;

namespace MiriRel
{
	/// <summary>
	/// A root port or a switch downstream port, and the device on its link.
	/// </summary>
	public class PciExpressDownstreamPort : PciExpressPort
	{
		private PciExpressDevice connectedDevice;

		public PciExpressDownstreamPort(PciExpressEnvironment environment, PciFunction function)
			: base(function)
		{
			connectedDevice = environment.GetConnectedDevice(function);
		}

		/// <summary>
		/// Null when nothing is connected.
		/// </summary>
		public PciExpressDevice ConnectedDevice
		{
			get { return connectedDevice; }
		}
	}
}
