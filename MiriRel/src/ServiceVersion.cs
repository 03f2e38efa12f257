/*
 * Holds a version as two sixteen-bit numbers, major and minor.
 */
using System;

namespace MiriRel
{
	public struct ServiceVersion
	{
		public UInt16 Major;
		public UInt16 Minor;
	}
}
