using System;

namespace MiriRel
{
	public class NativeTypes
	{
		/// <summary>
		/// Handle of a PID table kept by the driver.
		/// </summary>
		public struct PidTableHandle
		{
			public IntPtr Handle;
		}
	}
}
