using System;

namespace MiriRel
{
	/// <summary>
	/// A block of registers that a register window shows and changes, addressed by byte offset.
	/// </summary>
	[Serializable]
	public abstract class RegisterSet
	{
		/// <summary>
		/// Short name, also used for file names.
		/// </summary>
		public abstract string Name { get; }

		/// <summary>
		/// Full name, used for window titles.
		/// </summary>
		public abstract string Label { get; }

		/// <summary>
		/// Size in bytes.
		/// </summary>
		public abstract int Size { get; }

		public abstract RegisterType Type { get; }

		/// <summary>
		/// Device ID in the upper word, vendor ID in the lower.
		/// </summary>
		public abstract uint DeviceVendorId { get; }

		public virtual RegisterFormat InitialFormat
		{
			get { return RegisterFormat.Dword; }
		}

		public virtual RegisterEndianness Endianness
		{
			get { return RegisterEndianness.Little; }
		}

		public virtual bool ByteFormatSupported
		{
			get { return true; }
		}

		public virtual bool WordFormatSupported
		{
			get { return true; }
		}

		public virtual bool DwordFormatSupported
		{
			get { return true; }
		}

		public abstract byte GetByteAt(int offset);
		public abstract UInt16 GetWordAt(int offset);
		public abstract uint GetDwordAt(int offset);
		public abstract void SetByteAt(int offset, byte data);
		public abstract void SetWordAt(int offset, UInt16 data);
		public abstract void SetDwordAt(int offset, uint data);
	}
}
