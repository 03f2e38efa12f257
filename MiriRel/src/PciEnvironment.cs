/*
 * Scans every bus, device and function number once, at construction, and keeps a PciFunction for
 * each one whose vendor ID word reads other than FFFF. The list never changes afterwards, so a
 * fresh scan needs a new instance.
 */
using System;
using System.Collections;

namespace MiriRel
{
	/// <summary>
	/// Every PCI function found on buses 0 to 255.
	/// </summary>
	public class PciEnvironment
	{
		private PciFunction[] functions;

		public PciEnvironment()
		{
			HardwareAccess hardwareAccess = new HardwareAccess();
			ArrayList found = new ArrayList();

			// bus is an int because a byte counter could never reach 256, and the loop would never
			// end.
			for (int bus = 0; bus < 256; bus++)
			{
				for (byte device = 0; device < 32; device++)
				{
					for (byte function = 0; function < 8; function++)
					{
						// An absent function reads all ones.
						if (hardwareAccess.ReadPciWord((byte)bus, device, function, 0) != 0xFFFF)
						{
							found.Add(new PciFunction((byte)bus, device, function));
						}
					}
				}
			}
			functions = (PciFunction[])found.ToArray(typeof(PciFunction));
		}

		public PciFunction[] PciFunctions
		{
			get { return functions; }
		}
	}
}
