/*
 * Presents a PCI function's configuration space as a register set whose byte, word and dword
 * accessors pass the offset straight to the function's configuration reads and writes. The size
 * comes from the static HardwareAccess.EnhancedConfigInUse flag when the object is constructed,
 * and the register type follows the function's header type.
 */
using System;

namespace MiriRel
{
	/// <summary>
	/// A function's configuration space: 0x1000 bytes when the enhanced mechanism is in use,
	/// else 0x100.
	/// </summary>
	public class PciRegisterSet : RegisterSet
	{
		private PciFunction function;
		private int size;
		private RegisterType type;

		public PciRegisterSet(PciFunction function)
		{
			this.function = function;
			// This is read once at construction, so a later change of access mode leaves the size
			// of an existing set as it was.
			size = HardwareAccess.EnhancedConfigInUse ? 0x1000 : 0x100;
			// Header types 1 and 2 map to Type1 and Type2; any other value, 0 included, becomes
			// Type0.
			switch (function.HeaderType)
			{
				case 1:
					type = RegisterType.Type1;
					break;
				case 2:
					type = RegisterType.Type2;
					break;
				default:
					type = RegisterType.Type0;
					break;
			}
		}

		public override string Name
		{
			get { return "Configuration Registers"; }
		}

		public override string Label
		{
			get { return function.LocationString + " - " + Name; }
		}

		public override int Size
		{
			get { return size; }
		}

		public override RegisterType Type
		{
			get { return type; }
		}

		public override uint DeviceVendorId
		{
			get { return function.ReadPciDword(0); }
		}

		public override byte GetByteAt(int offset)
		{
			return function.ReadPciByte(offset);
		}

		public override UInt16 GetWordAt(int offset)
		{
			return function.ReadPciWord(offset);
		}

		public override uint GetDwordAt(int offset)
		{
			return function.ReadPciDword(offset);
		}

		public override void SetByteAt(int offset, byte data)
		{
			function.WritePciByte(offset, data);
		}

		public override void SetWordAt(int offset, UInt16 data)
		{
			function.WritePciWord(offset, data);
		}

		public override void SetDwordAt(int offset, uint data)
		{
			function.WritePciDword(offset, data);
		}
	}
}
