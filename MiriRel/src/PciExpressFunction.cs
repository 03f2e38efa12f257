using System;

namespace MiriRel
{
	/// <summary>
	/// A PCI function with a PCI Express capability.
	/// </summary>
	public class PciExpressFunction
	{
		private PciFunction function;
		private CapabilityStructure expressCapability;

		public PciExpressFunction(PciFunction function, CapabilityStructure expressCapability)
		{
			this.function = function;
			this.expressCapability = expressCapability;
		}

		public PciFunction PrimaryPciFunction
		{
			get { return function; }
		}

		/// <summary>
		/// Bits 7:4 of the PCI Express capabilities register, the word at offset 2.
		/// </summary>
		public PciExpressDevicePortType GetDevicePortType()
		{
			return (PciExpressDevicePortType)((expressCapability.GetWordAt(2) >> 4) & 0x0F);
		}
	}
}
