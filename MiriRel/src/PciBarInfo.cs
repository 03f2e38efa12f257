using System;

namespace MiriRel
{
	/// <summary>
	/// One base address register of a PCI function, sized the standard way.
	/// </summary>
	public struct PciBarInfo
	{
		/// <summary>
		/// Offset of the register in configuration space.
		/// </summary>
		public int Offset;
		public bool Implemented;
		public PciBarType Type;
		public uint BaseAddress;
		public uint Size;
	}
}
