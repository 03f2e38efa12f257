/*
 * Exercises the hardware access layer against the sample machine, reading through enhanced memory
 * addresses and through the legacy port mechanism and checking that both reach the same register
 * store. The constructor resets the sample with the enhanced base in use. ForceLegacyPciAccess is
 * static and shared by every access, so once a test sets it, every later read goes through the
 * legacy ports until it is cleared.
 */
using System;
using MiriRel;
using StandIn;
using Xunit;

namespace Tophat.Tests
{
	public class ConfigurationMechanismTests
	{
		private HardwareAccess hardwareAccess = new HardwareAccess();

		public ConfigurationMechanismTests()
		{
			Sample.Reset(true);
		}

		[Fact]
		public void EnhancedAddressesDecodeBusDeviceFunctionAndRegister()
		{
			// Bus 27:20, device 19:15, function 14:12, register 11:0.
			Assert.Equal(0x8401104Cu, hardwareAccess.ReadMemoryDword(Sample.EcamBase + (3u << 20) + (1u << 12)));
			// Device 1 on bus 6 sits 1 << 15 = 0x8000 above the bus base; offset 2 is its device
			// ID.
			Assert.Equal((UInt16)0x0010, hardwareAccess.ReadMemoryWord(Sample.EcamBase + (6u << 20) + (1u << 15) + 2));
			// Offset 0x100 is beyond the 256 bytes the legacy ports reach, so this read depends on
			// the enhanced region.
			Assert.Equal(0x14010001u, hardwareAccess.ReadPciDword(3, 0, 0, 0x100));
		}

		[Fact]
		public void BothMechanismsReachTheSameRegisters()
		{
			hardwareAccess.WritePciByte(3, 0, 0, 0x3C, 0x42);
			HardwareAccess.ForceLegacyPciAccess = true;
			Assert.Equal(0x42, hardwareAccess.ReadPciByte(3, 0, 0, 0x3C));
			// The legacy data port for offset 4A is 0xCFE.
			hardwareAccess.WritePciWord(3, 0, 0, 0x4A, 0xBEEF);
			// The word landed in the upper half of the dword at 0x48.
			Assert.Equal(0xBEEF0000u, hardwareAccess.ReadPciDword(3, 0, 0, 0x48));
			// Through the legacy ports, anything above offset 0xFF reads as all ones.
			Assert.Equal(0xFFFFFFFFu, hardwareAccess.ReadPciDword(3, 0, 0, 0x100));
			HardwareAccess.ForceLegacyPciAccess = false;
			Assert.Equal(0xBEEF0000u, hardwareAccess.ReadPciDword(3, 0, 0, 0x48));
		}

		[Fact]
		public void AbsentFunctionsReadAllOnes()
		{
			// Bus 7 holds no function, so the write is lost and the read returns all ones.
			hardwareAccess.WritePciDword(7, 0, 0, 0x3C, 0);
			Assert.Equal(0xFFFFFFFFu, hardwareAccess.ReadPciDword(7, 0, 0, 0x3C));
			HardwareAccess.ForceLegacyPciAccess = true;
			Assert.Equal((UInt16)0xFFFF, hardwareAccess.ReadPciWord(0, 5, 0, 0));
		}

		[Fact]
		public void WritesKeepTheBitsTheMaskRefusesAndClearWriteOneBits()
		{
			hardwareAccess.WritePciDword(3, 0, 0, 0x10, 0xFFFFFFFF);
			// The low 16 bits of this BAR refuse writes and keep their zeros, which is how its 64
			// KB size is found.
			Assert.Equal(0xFFFF0000u, hardwareAccess.ReadPciDword(3, 0, 0, 0x10));
			// A dword that is not listed is plain storage.
			hardwareAccess.WritePciDword(3, 0, 0, 0x200, 0x13572468);
			Assert.Equal(0x13572468u, hardwareAccess.ReadPciDword(3, 0, 0, 0x200));
			// AER status: writing 1 clears that bit alone.
			hardwareAccess.WritePciDword(3, 0, 0, 0x104, 0x00000010);
			Assert.Equal(0x00001000u, hardwareAccess.ReadPciDword(3, 0, 0, 0x104));
		}

		[Fact]
		public void ScanFindsTheEnhancedBaseAddressOnlyWhereTheRootDeviceIs()
		{
			Assert.Equal(Sample.EcamBase, hardwareAccess.ScanForEnhancedConfigBaseAddress());
			// Without a machine description no root device is found, so the scan returns 0.
			Machine.Load("no-such-machine.txt");
			Assert.Equal(0u, hardwareAccess.ScanForEnhancedConfigBaseAddress());
		}
	}
}
