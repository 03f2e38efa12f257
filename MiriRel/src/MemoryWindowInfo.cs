using System;

namespace MiriRel
{
	/// <summary>
	/// A physical memory window kept by the driver. A default instance has handle 0, which names
	/// no window.
	/// </summary>
	public struct MemoryWindowInfo
	{
		public uint Handle;
		public uint BaseAddress;
		public uint Size;
	}
}
