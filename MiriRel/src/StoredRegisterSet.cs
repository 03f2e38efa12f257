/*
 * Copies a live register set into memory. The constructor copies the descriptive properties and
 * reads every byte from offset 0 to Size through GetByteAt, after which nothing touches hardware.
 * The class is marked Serializable so the binary formatter can save and restore it. Word and dword
 * values are assembled from bytes low byte first, and writes change only the in-memory copy.
 */
using System;

namespace MiriRel
{
	/// <summary>
	/// A snapshot of a register set, taken byte by byte, that can be written to a file and read
	/// back.
	/// </summary>
	[Serializable]
	public class StoredRegisterSet : RegisterSet
	{
		private string name;
		private string label;
		private RegisterType type;
		private uint deviceVendorId;
		private RegisterFormat initialFormat;
		private RegisterEndianness endianness;
		private bool byteFormatSupported;
		private bool wordFormatSupported;
		private bool dwordFormatSupported;
		private byte[] data;

		public StoredRegisterSet(RegisterSet source)
		{
			name = source.Name;
			label = source.Label;
			type = source.Type;
			deviceVendorId = source.DeviceVendorId;
			initialFormat = source.InitialFormat;
			endianness = source.Endianness;
			byteFormatSupported = source.ByteFormatSupported;
			wordFormatSupported = source.WordFormatSupported;
			dwordFormatSupported = source.DwordFormatSupported;
			// The snapshot uses only the source's GetByteAt, so a live set is copied one
			// single-byte access at a time; Size fixes the array length for good.
			data = new byte[source.Size];
			for (int x = 0; x < data.Length; x++)
			{
				data[x] = source.GetByteAt(x);
			}
		}

		public override string Name
		{
			get { return name; }
		}

		public override string Label
		{
			get { return label; }
		}

		public override int Size
		{
			get { return data.Length; }
		}

		public override RegisterType Type
		{
			get { return type; }
		}

		public override uint DeviceVendorId
		{
			get { return deviceVendorId; }
		}

		public override RegisterFormat InitialFormat
		{
			get { return initialFormat; }
		}

		public override RegisterEndianness Endianness
		{
			get { return endianness; }
		}

		public override bool ByteFormatSupported
		{
			get { return byteFormatSupported; }
		}

		public override bool WordFormatSupported
		{
			get { return wordFormatSupported; }
		}

		public override bool DwordFormatSupported
		{
			get { return dwordFormatSupported; }
		}

		/// <summary>
		/// Bytes past the end of the snapshot were never saved and read as FF.
		/// </summary>
		public override byte GetByteAt(int offset)
		{
			return offset < data.Length ? data[offset] : (byte)0xFF;
		}

		public override UInt16 GetWordAt(int offset)
		{
			// Example: 0x34 at offset and 0x12 at offset+1 give 0x1234. A word starting at the
			// last byte gets FF as its high byte.
			return (UInt16)(GetByteAt(offset) | GetByteAt(offset + 1) << 8);
		}

		public override uint GetDwordAt(int offset)
		{
			// Two words combine the same way, so the bytes 78 56 34 12 read as 0x12345678.
			return (uint)(GetWordAt(offset) | GetWordAt(offset + 2) << 16);
		}

		public override void SetByteAt(int offset, byte value)
		{
			// Writes have no past-the-end fallback, so an offset at or beyond Size throws
			// IndexOutOfRangeException.
			data[offset] = value;
		}

		public override void SetWordAt(int offset, UInt16 value)
		{
			data[offset] = (byte)value;
			data[offset + 1] = (byte)(value >> 8);
		}

		public override void SetDwordAt(int offset, uint value)
		{
			// The low word goes to offset and the high word to offset+2, the same layout
			// GetDwordAt reads.
			SetWordAt(offset, (UInt16)value);
			SetWordAt(offset + 2, (UInt16)(value >> 16));
		}
	}
}
