using System;

namespace MiriRel
{
	/// <summary>
	/// One end of a PCI Express link, owned by a PCI function.
	/// </summary>
	public class PciExpressPort
	{
		private PciFunction function;

		public PciExpressPort(PciFunction function)
		{
			this.function = function;
		}

		public PciFunction PciFunction
		{
			get { return function; }
		}
	}
}
