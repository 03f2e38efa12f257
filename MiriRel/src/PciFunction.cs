using System;
using System.Collections;

namespace MiriRel
{
	/// <summary>
	/// One PCI function, addressed by bus, device and function number. Offsets are relative to
	/// the start of its configuration space.
	/// </summary>
	public class PciFunction
	{
		private static readonly string[] classNames = new string[] {
			"Unclassified Device", "Mass Storage Controller", "Network Controller",
			"Display Controller", "Multimedia Device", "Memory Controller", "Bridge Device",
			"Simple Communication Controller", "Base System Peripheral", "Input Device",
			"Docking Station", "Processor", "Serial Bus Controller", "Wireless Controller",
			"Intelligent I/O Controller", "Satellite Communication Controller",
			"Encryption/Decryption Controller", "Data Acquisition Controller" };

		private static readonly string[] bridgeNames = new string[] {
			"Host Bridge", "ISA Bridge", "EISA Bridge", "MCA Bridge", "PCI-to-PCI Bridge",
			"PCMCIA Bridge", "NuBus Bridge", "CardBus Bridge", "RACEway Bridge" };

		private static readonly string[] serialBusNames = new string[] {
			"IEEE 1394 Controller", "ACCESS.bus Controller", "SSA Controller", "USB Controller",
			"Fibre Channel Controller", "SMBus Controller" };

		private HardwareAccess hardwareAccess = new HardwareAccess();
		private byte bus;
		private byte device;
		private byte function;
		private StatisticsManager statManager;

		public PciFunction(byte bus, byte device, byte function)
		{
			this.bus = bus;
			this.device = device;
			this.function = function;
		}

		public byte BusNumber
		{
			get { return bus; }
		}

		public byte DeviceNumber
		{
			get { return device; }
		}

		public byte FunctionNumber
		{
			get { return function; }
		}

		public string LocationString
		{
			get { return String.Format("PCI Bus {0}, Device {1}, Function {2}", bus, device, function); }
		}

		public UInt16 VendorId
		{
			get { return ReadPciWord(0); }
		}

		public UInt16 DeviceId
		{
			get { return ReadPciWord(2); }
		}

		/// <summary>
		/// The header layout: 0 for a device, 1 for a PCI-to-PCI bridge, 2 for a CardBus bridge.
		/// </summary>
		public byte HeaderType
		{
			get { return (byte)(ReadPciByte(0x0E) & 0x7F); }
		}

		public byte ReadPciByte(int offset)
		{
			return hardwareAccess.ReadPciByte(bus, device, function, (UInt16)offset);
		}

		public UInt16 ReadPciWord(int offset)
		{
			return hardwareAccess.ReadPciWord(bus, device, function, (UInt16)offset);
		}

		public uint ReadPciDword(int offset)
		{
			return hardwareAccess.ReadPciDword(bus, device, function, (UInt16)offset);
		}

		public void WritePciByte(int offset, byte data)
		{
			hardwareAccess.WritePciByte(bus, device, function, (UInt16)offset, data);
		}

		public void WritePciWord(int offset, UInt16 data)
		{
			hardwareAccess.WritePciWord(bus, device, function, (UInt16)offset, data);
		}

		public void WritePciDword(int offset, uint data)
		{
			hardwareAccess.WritePciDword(bus, device, function, (UInt16)offset, data);
		}

		public byte GetInterruptLine()
		{
			return ReadPciByte(0x3C);
		}

		public byte GetInterruptPin()
		{
			return ReadPciByte(0x3D);
		}

		/// <summary>
		/// Sizes each base address register by writing all ones and reading back which bits
		/// stick, then puts the original value back. A 64-bit memory register takes the next
		/// register as its upper half.
		/// </summary>
		public PciBarInfo[] PciBars
		{
			get
			{
				ArrayList bars = new ArrayList();
				int count = (HeaderType == 0) ? 6 : (HeaderType == 1) ? 2 : 0;

				for (int x = 0; x < count; x++)
				{
					int offset = 0x10 + x * 4;
					uint original = ReadPciDword(offset);
					WritePciDword(offset, 0xFFFFFFFF);
					uint sized = ReadPciDword(offset);
					WritePciDword(offset, original);

					PciBarInfo bar = new PciBarInfo();
					bar.Offset = offset;
					bar.Implemented = (sized != 0);
					if ((sized & 0x1) == 0x1)
					{
						uint mask = sized & 0xFFFFFFFC;
						if ((mask & 0xFFFF0000) == 0)
						{
							mask |= 0xFFFF0000;
						}
						bar.Type = PciBarType.PciBarIo;
						bar.BaseAddress = original & 0xFFFFFFFC;
						bar.Size = ~mask + 1;
					}
					else
					{
						bar.Type = PciBarType.PciBarMemory;
						bar.BaseAddress = original & 0xFFFFFFF0;
						bar.Size = ~(sized & 0xFFFFFFF0) + 1;
						if ((sized & 0x6) == 0x4)
						{
							x++;
						}
					}
					bars.Add(bar);
				}
				return (PciBarInfo[])bars.ToArray(typeof(PciBarInfo));
			}
		}

		/// <summary>
		/// The configuration registers, followed by one register set per implemented memory BAR.
		/// </summary>
		public RegisterSet[] RegisterSets
		{
			get
			{
				ArrayList sets = new ArrayList();
				sets.Add(PciRegisters);
				foreach (PciBarInfo bar in PciBars)
				{
					if (bar.Implemented && bar.Type == PciBarType.PciBarMemory && bar.BaseAddress != 0)
					{
						sets.Add(new MemoryRegisterSet(this, bar));
					}
				}
				return (RegisterSet[])sets.ToArray(typeof(RegisterSet));
			}
		}

		public RegisterSet PciRegisters
		{
			get { return new PciRegisterSet(this); }
		}

		/// <summary>
		/// The classic capability list from the pointer at 0x34 (0x14 for a CardBus bridge),
		/// then, while the enhanced mechanism is in use, the extended list from 0x100.
		/// </summary>
		public CapabilityStructure[] Capabilities
		{
			get
			{
				ArrayList capabilities = new ArrayList();

				// Status bit 4 says the classic list exists.
				if ((ReadPciWord(0x06) & 0x0010) != 0)
				{
					int pointer = ReadPciByte(HeaderType == 2 ? 0x14 : 0x34) & 0xFC;
					// 48 entries fill the space after the header, so a longer walk is a loop.
					for (int x = 0; x < 48 && pointer >= 0x40; x++)
					{
						capabilities.Add(new CapabilityStructure(this, pointer, ReadPciByte(pointer), false));
						pointer = ReadPciByte(pointer + 1) & 0xFC;
					}
				}

				if (HardwareAccess.EnhancedConfigInUse)
				{
					int offset = 0x100;
					for (int x = 0; x < 960 && offset >= 0x100; x++)
					{
						uint header = ReadPciDword(offset);
						if (header == 0 || header == 0xFFFFFFFF)
						{
							break;
						}
						capabilities.Add(new CapabilityStructure(this, offset, (UInt16)header, true));
						offset = (int)(header >> 20) & 0xFFC;
					}
				}
				return (CapabilityStructure[])capabilities.ToArray(typeof(CapabilityStructure));
			}
		}

		/// <summary>
		/// The first classic capability with the given ID, or null.
		/// </summary>
		public CapabilityStructure GetCapabilityStructure(byte capabilityId)
		{
			foreach (CapabilityStructure capability in Capabilities)
			{
				if (!capability.Extended && capability.CapabilityId == capabilityId)
				{
					return capability;
				}
			}
			return null;
		}

		/// <summary>
		/// Names the function's class from the class code at 0x0B and the subclass at 0x0A.
		/// </summary>
		public string GetClassCodeString()
		{
			byte baseClass = ReadPciByte(0x0B);
			byte subClass = ReadPciByte(0x0A);

			if (baseClass == 0x06 && subClass < bridgeNames.Length)
			{
				return bridgeNames[subClass];
			}
			if (baseClass == 0x0C && subClass < serialBusNames.Length)
			{
				return serialBusNames[subClass];
			}
			if (baseClass < classNames.Length)
			{
				return classNames[baseClass];
			}
			return String.Format("Class 0x{0:X2}", baseClass);
		}

		public StatisticsManager StatManager
		{
			get
			{
				if (statManager == null)
				{
					statManager = new StatisticsManager(this);
				}
				return statManager;
			}
		}
	}
}
