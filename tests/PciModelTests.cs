/*
 * Checks the PCI model: capability walks, BAR sizing, register set size and header type, and
 * stored register sets. Each test calls Sample.Reset with a flag that decides whether the enhanced
 * base starts in use, and some tests then set HardwareAccess.EnhancedConfigBaseAddress to switch
 * mechanism partway through.
 */
using System;
using MiriRel;
using Xunit;

namespace Tophat.Tests
{
	public class PciModelTests
	{
		/// <summary>
		/// Lists each capability as hex ID@offset in walk order, separated by spaces; gives an
		/// empty string when there are none.
		/// </summary>
		private static string Walk(PciFunction function)
		{
			string walk = "";
			foreach (CapabilityStructure capability in function.Capabilities)
			{
				walk += String.Format("{0:X}@{1:X} ", capability.CapabilityId, capability.StartingOffset);
			}
			return walk.Trim();
		}

		[Fact]
		public void CapabilityWalkFollowsTheClassicListThenTheExtendedOne()
		{
			Sample.Reset(true);
			PciFunction endpoint = Sample.Function(3, 0, 0);
			Assert.Equal("5@40 D@50 10@60 1@100 2@140 3@180", Walk(endpoint));
			Assert.Equal(0x60, endpoint.GetCapabilityStructure(0x10).StartingOffset);
			Assert.Null(endpoint.GetCapabilityStructure(0x11));
			// Function 0,0,0 has no capabilities.
			Assert.Equal("", Walk(Sample.Function(0, 0, 0)));

			// With no enhanced base the extended list from 0x100 is not walked, which leaves the
			// three classic entries.
			HardwareAccess.EnhancedConfigBaseAddress = 0;
			Assert.Equal("5@40 D@50 10@60", Walk(endpoint));
		}

		[Fact]
		public void BarsAreSizedFromTheBitsThatStickAndPutBack()
		{
			Sample.Reset(false);
			PciFunction endpoint = Sample.Function(3, 0, 0);
			// Sizing writes all ones and reads back the bits that stick; the last two asserts show
			// the original values were put back.
			PciBarInfo[] bars = endpoint.PciBars;

			Assert.Equal(6, bars.Length);
			Assert.Equal(PciBarType.PciBarMemory, bars[0].Type);
			Assert.Equal(0xD0000000u, bars[0].BaseAddress);
			Assert.Equal(0x10000u, bars[0].Size);
			Assert.Equal(PciBarType.PciBarIo, bars[1].Type);
			// For 0x2001, bit 0 marks an IO BAR and is dropped from the base.
			Assert.Equal(0x2000u, bars[1].BaseAddress);
			Assert.Equal(0x100u, bars[1].Size);
			Assert.False(bars[2].Implemented);
			Assert.Equal(0xD0000000u, endpoint.ReadPciDword(0x10));
			Assert.Equal(0x00002001u, endpoint.ReadPciDword(0x14));
		}

		[Fact]
		public void ConfigurationSetSizeAndTypeFollowTheMechanismAndHeader()
		{
			Sample.Reset(false);
			// Without enhanced access the set covers 256 bytes; with it, 4096.
			Assert.Equal(0x100, Sample.Function(3, 0, 0).PciRegisters.Size);
			Assert.Equal(RegisterType.Type1, Sample.Function(0, 1, 0).PciRegisters.Type);
			HardwareAccess.EnhancedConfigBaseAddress = Sample.EcamBase;
			Assert.Equal(0x1000, Sample.Function(3, 0, 0).PciRegisters.Size);
			Assert.Equal(RegisterType.Type0, Sample.Function(3, 0, 0).PciRegisters.Type);
		}

		[Fact]
		public void StoredSetKeepsTheValuesItWasTakenWith()
		{
			Sample.Reset(false);
			PciFunction endpoint = Sample.Function(3, 0, 0);
			StoredRegisterSet stored = new StoredRegisterSet(endpoint.PciRegisters);
			// Written after the snapshot, so the stored set keeps the old 0x0B in byte 0x3C.
			endpoint.WritePciByte(0x3C, 0x99);

			Assert.Equal(0x0000010Bu, stored.GetDwordAt(0x3C));
			Assert.Equal((UInt16)0x104C, stored.GetWordAt(0));
			Assert.Equal(0x8400104Cu, stored.DeviceVendorId);
			Assert.Equal("PCI Bus 3, Device 0, Function 0 - Configuration Registers", stored.Label);
			Assert.Equal(0x100, stored.Size);
		}
	}
}
