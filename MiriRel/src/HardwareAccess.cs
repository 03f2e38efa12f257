using System;
using StandIn;

namespace MiriRel
{
	/// <summary>
	/// Reads and writes PCI configuration registers, physical memory and I/O ports through the
	/// driver. Configuration accesses use the enhanced (memory-mapped) mechanism when it is not
	/// forced off and a base address is set, and the legacy 0xCF8/0xCFC ports otherwise. The
	/// choice and the base address are shared by every instance.
	/// </summary>
	public class HardwareAccess
	{
		private const UInt16 ConfigAddressPort = 0xCF8;
		private const UInt16 ConfigDataPort = 0xCFC;

		private static bool forceLegacyPciAccess;
		private static uint enhancedConfigBaseAddress;

		public static bool ForceLegacyPciAccess
		{
			get { return forceLegacyPciAccess; }
			set { forceLegacyPciAccess = value; }
		}

		public static uint EnhancedConfigBaseAddress
		{
			get { return enhancedConfigBaseAddress; }
			set { enhancedConfigBaseAddress = value; }
		}

		public static bool EnhancedConfigInUse
		{
			get { return !forceLegacyPciAccess && enhancedConfigBaseAddress != 0; }
		}

		#region PCI Configuration

		public byte ReadPciByte(byte bus, byte device, byte function, UInt16 register)
		{
			return (byte)ReadPci(bus, device, function, register, 1);
		}

		public UInt16 ReadPciWord(byte bus, byte device, byte function, UInt16 register)
		{
			return (UInt16)ReadPci(bus, device, function, register, 2);
		}

		public uint ReadPciDword(byte bus, byte device, byte function, UInt16 register)
		{
			return ReadPci(bus, device, function, register, 4);
		}

		public void WritePciByte(byte bus, byte device, byte function, UInt16 register, byte data)
		{
			WritePci(bus, device, function, register, 1, data);
		}

		public void WritePciWord(byte bus, byte device, byte function, UInt16 register, UInt16 data)
		{
			WritePci(bus, device, function, register, 2, data);
		}

		public void WritePciDword(byte bus, byte device, byte function, UInt16 register, uint data)
		{
			WritePci(bus, device, function, register, 4, data);
		}

		private uint ReadPci(byte bus, byte device, byte function, UInt16 register, int size)
		{
			if (EnhancedConfigInUse)
			{
				return Machine.ReadMemory(EnhancedAddress(bus, device, function, register), size);
			}
			// The legacy mechanism reaches only the first 256 bytes.
			if (register > 0xFF)
			{
				return 0xFFFFFFFF >> (32 - size * 8);
			}
			Machine.WritePort(ConfigAddressPort, 4, LegacyAddress(bus, device, function, register));
			return Machine.ReadPort((UInt16)(ConfigDataPort + (register & 3)), size);
		}

		private void WritePci(byte bus, byte device, byte function, UInt16 register, int size, uint data)
		{
			if (EnhancedConfigInUse)
			{
				Machine.WriteMemory(EnhancedAddress(bus, device, function, register), size, data);
			}
			else if (register <= 0xFF)
			{
				Machine.WritePort(ConfigAddressPort, 4, LegacyAddress(bus, device, function, register));
				Machine.WritePort((UInt16)(ConfigDataPort + (register & 3)), size, data);
			}
		}

		private static uint EnhancedAddress(byte bus, byte device, byte function, UInt16 register)
		{
			return enhancedConfigBaseAddress + (uint)(bus << 20 | device << 15 | function << 12 | register);
		}

		private static uint LegacyAddress(byte bus, byte device, byte function, UInt16 register)
		{
			return 0x80000000 | (uint)(bus << 16 | device << 11 | function << 8 | (register & 0xFC));
		}

		/// <summary>
		/// Reads the root device's (bus 0, device 0, function 0) identity through the legacy
		/// mechanism and looks for it at each 256 MB-aligned address. Returns 0 when none matches.
		/// </summary>
		public uint ScanForEnhancedConfigBaseAddress()
		{
			Machine.WritePort(ConfigAddressPort, 4, LegacyAddress(0, 0, 0, 0));
			uint rootId = Machine.ReadPort(ConfigDataPort, 4);
			if (rootId == 0xFFFFFFFF)
			{
				return 0;
			}
			for (uint candidate = 0x10000000; candidate != 0; candidate += 0x10000000)
			{
				if (Machine.ReadMemory(candidate, 4) == rootId)
				{
					return candidate;
				}
			}
			return 0;
		}

		/// <summary>
		/// Reads a function's count of configuration reads or writes. The read is itself a
		/// configuration read of that function.
		/// </summary>
		public ulong ReadPciStatCounter(byte bus, byte device, byte function, StatAccessType countedType)
		{
			return Machine.ReadCounter(bus, device, function, countedType == StatAccessType.PciConfigWrite);
		}

		#endregion

		#region Memory and I/O

		public byte ReadMemoryByte(uint address)
		{
			return (byte)Machine.ReadMemory(address, 1);
		}

		public UInt16 ReadMemoryWord(uint address)
		{
			return (UInt16)Machine.ReadMemory(address, 2);
		}

		public uint ReadMemoryDword(uint address)
		{
			return Machine.ReadMemory(address, 4);
		}

		public void WriteMemoryByte(uint address, byte data)
		{
			Machine.WriteMemory(address, 1, data);
		}

		public void WriteMemoryWord(uint address, UInt16 data)
		{
			Machine.WriteMemory(address, 2, data);
		}

		public void WriteMemoryDword(uint address, uint data)
		{
			Machine.WriteMemory(address, 4, data);
		}

		public byte ReadIoByte(UInt16 address)
		{
			return (byte)Machine.ReadPort(address, 1);
		}

		public UInt16 ReadIoWord(UInt16 address)
		{
			return (UInt16)Machine.ReadPort(address, 2);
		}

		public uint ReadIoDword(UInt16 address)
		{
			return Machine.ReadPort(address, 4);
		}

		public void WriteIoByte(UInt16 address, byte data)
		{
			Machine.WritePort(address, 1, data);
		}

		public void WriteIoWord(UInt16 address, UInt16 data)
		{
			Machine.WritePort(address, 2, data);
		}

		public void WriteIoDword(UInt16 address, uint data)
		{
			Machine.WritePort(address, 4, data);
		}

		#endregion

		#region Physical Memory Windows

		public bool CreatePhysicalMemoryWindow(uint size, ref MemoryWindowInfo info)
		{
			info.Size = size;
			return Machine.CreateWindow(size, out info.Handle, out info.BaseAddress);
		}

		/// <summary>
		/// Fills info with the window at index; false past the last window.
		/// </summary>
		public bool GetPhysicalMemoryWindow(uint index, ref MemoryWindowInfo info)
		{
			return Machine.GetWindow(index, out info.Handle, out info.BaseAddress, out info.Size);
		}

		public bool DestroyPhysicalMemoryWindow(uint handle)
		{
			return Machine.DestroyWindow(handle);
		}

		#endregion

		public ServiceVersion GetServiceVersion()
		{
			ServiceVersion version;
			Machine.GetServiceVersion(out version.Major, out version.Minor);
			return version;
		}
	}
}
