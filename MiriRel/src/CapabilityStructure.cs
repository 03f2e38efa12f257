using System;

namespace MiriRel
{
	/// <summary>
	/// A capability structure in a function's configuration space. Offsets given to the get and
	/// set methods are relative to its start.
	/// </summary>
	public class CapabilityStructure
	{
		private PciFunction function;
		private int startingOffset;
		private UInt16 capabilityId;
		private bool extended;

		public CapabilityStructure(PciFunction function, int startingOffset, UInt16 capabilityId, bool extended)
		{
			this.function = function;
			this.startingOffset = startingOffset;
			this.capabilityId = capabilityId;
			this.extended = extended;
		}

		public PciFunction Function
		{
			get { return function; }
		}

		public int StartingOffset
		{
			get { return startingOffset; }
		}

		public UInt16 CapabilityId
		{
			get { return capabilityId; }
		}

		/// <summary>
		/// True for a PCI Express extended capability (at 0x100 and above).
		/// </summary>
		public bool Extended
		{
			get { return extended; }
		}

		public byte GetByteAt(int offset)
		{
			return function.ReadPciByte(startingOffset + offset);
		}

		public UInt16 GetWordAt(int offset)
		{
			return function.ReadPciWord(startingOffset + offset);
		}

		public uint GetDwordAt(int offset)
		{
			return function.ReadPciDword(startingOffset + offset);
		}

		public void SetByteAt(int offset, byte data)
		{
			function.WritePciByte(startingOffset + offset, data);
		}

		public void SetWordAt(int offset, UInt16 data)
		{
			function.WritePciWord(startingOffset + offset, data);
		}

		public void SetDwordAt(int offset, uint data)
		{
			function.WritePciDword(startingOffset + offset, data);
		}
	}
}
