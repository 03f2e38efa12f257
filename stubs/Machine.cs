// Stand-in for the machine below MiriRel: its kernel driver, I/O ports, physical memory and PCI
// configuration spaces. It is not a driver; it does the work of a plain PC described by a text
// file, so that MiriRel and the program run where no such hardware is.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace StandIn
{
	/// <summary>
	/// The machine, loaded from a machine description: by default machine.txt beside the program,
	/// or the file named by the TOPHAT_MACHINE environment variable.
	/// </summary>
	public static class Machine
	{
		private class PciFunction
		{
			public byte[] Config = new byte[0x1000];
			public byte[] WriteMask = new byte[0x1000];
			public byte[] ClearMask = new byte[0x1000];
			public ulong Reads;
			public ulong Writes;
		}

		private class MemoryWindow
		{
			public uint Handle;
			public uint Address;
			public uint Size;
		}

		private const uint EcamSize = 0x10000000;

		private static Dictionary<int, PciFunction> functions;
		private static Dictionary<uint, byte[]> ram;
		private static Dictionary<ushort, byte> ports;
		private static List<MemoryWindow> windows;
		private static uint ecamBase;
		private static uint configAddress;
		private static uint nextHandle;
		private static uint nextWindowAddress;
		private static bool loaded;

		static Machine()
		{
			string path = Environment.GetEnvironmentVariable("TOPHAT_MACHINE");
			if (String.IsNullOrEmpty(path))
			{
				path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "machine.txt");
			}
			Load(path);
		}

		/// <summary>
		/// Resets the machine to the given description. When it cannot be read the machine is
		/// empty and the service reports version 0.0.
		/// </summary>
		public static void Load(string path)
		{
			functions = new Dictionary<int, PciFunction>();
			ram = new Dictionary<uint, byte[]>();
			ports = new Dictionary<ushort, byte>();
			windows = new List<MemoryWindow>();
			ecamBase = 0;
			configAddress = 0;
			nextHandle = 1;
			nextWindowAddress = 0x00100000;
			loaded = false;

			string[] lines;
			try
			{
				lines = File.ReadAllLines(path);
			}
			catch (Exception)
			{
				return;
			}

			PciFunction current = null;
			foreach (string rawLine in lines)
			{
				string line = rawLine;
				int comment = line.IndexOf('#');
				if (comment >= 0)
				{
					line = line.Substring(0, comment);
				}
				string[] words = line.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
				if (words.Length == 0)
				{
					continue;
				}

				if (words[0] == "ecam")
				{
					ecamBase = Hex(words[1]);
				}
				else if (words[0] == "function")
				{
					// bus:device.function, all hex
					string[] parts = words[1].Split(':', '.');
					current = new PciFunction();
					for (int i = 0; i < current.WriteMask.Length; i++)
					{
						current.WriteMask[i] = 0xFF;
					}
					functions[Key(Hex(parts[0]), Hex(parts[1]), Hex(parts[2]))] = current;
				}
				else
				{
					// offset value [w=mask] [c=mask]: a listed dword is read-only unless a write
					// mask says otherwise; c= bits are cleared by writing 1.
					int offset = (int)Hex(words[0]) & 0xFFC;
					uint value = Hex(words[1]);
					uint writeMask = 0;
					uint clearMask = 0;
					for (int i = 2; i < words.Length; i++)
					{
						if (words[i].StartsWith("w="))
						{
							writeMask = Hex(words[i].Substring(2));
						}
						else if (words[i].StartsWith("c="))
						{
							clearMask = Hex(words[i].Substring(2));
						}
					}
					for (int i = 0; i < 4; i++)
					{
						current.Config[offset + i] = (byte)(value >> (i * 8));
						current.WriteMask[offset + i] = (byte)(writeMask >> (i * 8));
						current.ClearMask[offset + i] = (byte)(clearMask >> (i * 8));
					}
				}
			}
			loaded = true;
		}

		/// <summary>
		/// The driver service's version: 1.0 with a machine description, 0.0 without.
		/// </summary>
		public static void GetServiceVersion(out ushort major, out ushort minor)
		{
			major = (ushort)(loaded ? 1 : 0);
			minor = 0;
		}

		public static uint ReadPort(ushort port, int size)
		{
			// Without a machine description there is no driver to answer: reads float high.
			if (!loaded)
			{
				return 0xFFFFFFFF >> (32 - size * 8);
			}
			if (port == 0xCF8 && size == 4)
			{
				return configAddress;
			}
			if (port >= 0xCFC && port <= 0xCFF)
			{
				return ConfigData(port, size, false, 0);
			}
			uint value = 0;
			for (int i = size - 1; i >= 0; i--)
			{
				byte data;
				if (!ports.TryGetValue((ushort)(port + i), out data))
				{
					data = 0xFF;
				}
				value = (value << 8) | data;
			}
			return value;
		}

		public static void WritePort(ushort port, int size, uint value)
		{
			if (port == 0xCF8 && size == 4)
			{
				configAddress = value;
				return;
			}
			if (port >= 0xCFC && port <= 0xCFF)
			{
				ConfigData(port, size, true, value);
				return;
			}
			for (int i = 0; i < size; i++)
			{
				ports[(ushort)(port + i)] = (byte)(value >> (i * 8));
			}
		}

		public static uint ReadMemory(uint address, int size)
		{
			if (!loaded)
			{
				return 0xFFFFFFFF >> (32 - size * 8);
			}
			CountEcamAccess(address, false);
			uint value = 0;
			for (int i = size - 1; i >= 0; i--)
			{
				value = (value << 8) | MemoryByte(unchecked(address + (uint)i), false, 0);
			}
			return value;
		}

		public static void WriteMemory(uint address, int size, uint value)
		{
			CountEcamAccess(address, true);
			for (int i = 0; i < size; i++)
			{
				MemoryByte(unchecked(address + (uint)i), true, (byte)(value >> (i * 8)));
			}
		}

		/// <summary>
		/// Makes a physical memory window of the given size in free RAM.
		/// </summary>
		public static bool CreateWindow(uint size, out uint handle, out uint address)
		{
			handle = 0;
			address = 0;
			if (!loaded || size == 0)
			{
				return false;
			}
			MemoryWindow window = new MemoryWindow();
			window.Handle = nextHandle++;
			window.Address = nextWindowAddress;
			window.Size = size;
			nextWindowAddress += (size + 0xFFF) & ~0xFFFu;
			windows.Add(window);
			handle = window.Handle;
			address = window.Address;
			return true;
		}

		public static bool GetWindow(uint index, out uint handle, out uint address, out uint size)
		{
			handle = address = size = 0;
			if (index >= windows.Count)
			{
				return false;
			}
			MemoryWindow window = windows[(int)index];
			handle = window.Handle;
			address = window.Address;
			size = window.Size;
			return true;
		}

		public static bool DestroyWindow(uint handle)
		{
			return windows.RemoveAll(delegate(MemoryWindow w) { return w.Handle == handle; }) > 0;
		}

		/// <summary>
		/// Reads a function's count of configuration reads or writes. Reading it is itself a
		/// configuration read of that function, and is counted before the value is returned.
		/// </summary>
		public static ulong ReadCounter(byte bus, byte device, byte function, bool writes)
		{
			PciFunction target;
			if (!functions.TryGetValue(Key(bus, device, function), out target))
			{
				return 0;
			}
			target.Reads++;
			return writes ? target.Writes : target.Reads;
		}

		private static uint ConfigData(ushort port, int size, bool write, uint value)
		{
			if ((configAddress & 0x80000000) == 0)
			{
				return write ? 0 : 0xFFFFFFFF >> (32 - size * 8);
			}
			uint bus = (configAddress >> 16) & 0xFF;
			uint device = (configAddress >> 11) & 0x1F;
			uint function = (configAddress >> 8) & 0x07;
			int register = (int)(configAddress & 0xFC) + (port - 0xCFC);
			PciFunction target;
			functions.TryGetValue(Key(bus, device, function), out target);
			Count(target, write);
			uint result = 0;
			for (int i = size - 1; i >= 0; i--)
			{
				int offset = (register + i) & 0xFF;
				if (write)
				{
					ConfigByte(target, offset, true, (byte)(value >> (i * 8)));
				}
				else
				{
					result = (result << 8) | ConfigByte(target, offset, false, 0);
				}
			}
			return result;
		}

		private static void CountEcamAccess(uint address, bool write)
		{
			if (ecamBase != 0 && address >= ecamBase && address - ecamBase < EcamSize)
			{
				PciFunction target;
				functions.TryGetValue((int)((address - ecamBase) >> 12), out target);
				Count(target, write);
			}
		}

		private static void Count(PciFunction target, bool write)
		{
			if (target == null)
			{
				return;
			}
			if (write)
			{
				target.Writes++;
			}
			else
			{
				target.Reads++;
			}
		}

		private static byte MemoryByte(uint address, bool write, byte value)
		{
			if (ecamBase != 0 && address >= ecamBase && address - ecamBase < EcamSize)
			{
				// bus 27:20, device 19:15, function 14:12, register 11:0
				uint offset = address - ecamBase;
				PciFunction target;
				functions.TryGetValue((int)(offset >> 12), out target);
				return ConfigByte(target, (int)(offset & 0xFFF), write, value);
			}
			byte[] page;
			if (!ram.TryGetValue(address >> 12, out page))
			{
				if (!write)
				{
					return 0;
				}
				page = new byte[0x1000];
				ram[address >> 12] = page;
			}
			if (write)
			{
				page[address & 0xFFF] = value;
			}
			return page[address & 0xFFF];
		}

		private static byte ConfigByte(PciFunction target, int offset, bool write, byte value)
		{
			if (target == null)
			{
				return 0xFF;
			}
			if (write)
			{
				byte mask = target.WriteMask[offset];
				byte kept = (byte)((target.Config[offset] & ~mask) | (value & mask));
				target.Config[offset] = (byte)(kept & ~(value & target.ClearMask[offset]));
			}
			return target.Config[offset];
		}

		private static int Key(uint bus, uint device, uint function)
		{
			return (int)((bus << 8) | (device << 3) | function);
		}

		private static uint Hex(string text)
		{
			return UInt32.Parse(text, NumberStyles.HexNumber, CultureInfo.InvariantCulture);
		}
	}
}
