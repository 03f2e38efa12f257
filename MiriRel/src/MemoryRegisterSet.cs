/*
 * Exposes a memory BAR's decoded range as a register set. Every read or write at an offset goes to
 * physical memory at the BAR's base address plus that offset, through a HardwareAccess instance
 * the object creates for itself. The name, label and vendor/device dword come from the owning
 * function and from the BAR's configuration offset.
 */
using System;

namespace MiriRel
{
	/// <summary>
	/// The memory range decoded by one of a function's memory BARs.
	/// </summary>
	public class MemoryRegisterSet : RegisterSet
	{
		private HardwareAccess hardwareAccess = new HardwareAccess();
		private PciFunction function;
		private PciBarInfo bar;

		public MemoryRegisterSet(PciFunction function, PciBarInfo bar)
		{
			this.function = function;
			this.bar = bar;
		}

		public override string Name
		{
			// BAR registers start at configuration offset 0x10 and sit four bytes apart, so a BAR
			// at offset 0x18 is named Memory BAR 2.
			get { return String.Format("Memory BAR {0}", (bar.Offset - 0x10) / 4); }
		}

		public override string Label
		{
			get { return String.Format("{0} - {1} ({2:X8})", function.LocationString, Name, bar.BaseAddress); }
		}

		public override int Size
		{
			get { return (int)bar.Size; }
		}

		public override RegisterType Type
		{
			get { return RegisterType.MemoryRange; }
		}

		public override uint DeviceVendorId
		{
			get { return function.ReadPciDword(0); }
		}

		public override byte GetByteAt(int offset)
		{
			// The offset is cast to uint before it is added, so the address is the base plus the
			// offset in 32-bit arithmetic; the same holds for every accessor below.
			return hardwareAccess.ReadMemoryByte(bar.BaseAddress + (uint)offset);
		}

		public override UInt16 GetWordAt(int offset)
		{
			return hardwareAccess.ReadMemoryWord(bar.BaseAddress + (uint)offset);
		}

		public override uint GetDwordAt(int offset)
		{
			return hardwareAccess.ReadMemoryDword(bar.BaseAddress + (uint)offset);
		}

		public override void SetByteAt(int offset, byte data)
		{
			hardwareAccess.WriteMemoryByte(bar.BaseAddress + (uint)offset, data);
		}

		public override void SetWordAt(int offset, UInt16 data)
		{
			hardwareAccess.WriteMemoryWord(bar.BaseAddress + (uint)offset, data);
		}

		public override void SetDwordAt(int offset, uint data)
		{
			hardwareAccess.WriteMemoryDword(bar.BaseAddress + (uint)offset, data);
		}
	}
}
