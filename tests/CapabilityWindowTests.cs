/*
 * Drives each capability window of the sample endpoint at bus 3, device 0, function 0 through its
 * private controls and handlers, checking what it shows and which register bits each edit leaves
 * in the capability structure. Capability finds a structure by ID and by which list it sits in.
 * Every window shares one navigation window, so windows opened from them can be found in its
 * device window list. The last test builds the AER window for functions on three buses and counts
 * its tab pages.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using MiriRel;
using Xunit;

namespace Tophat.Tests
{
	public class CapabilityWindowTests
	{
		/// <summary>
		/// xUnit builds a new instance for each test, so every test gets its own navigation window
		/// and windows opened in one test do not carry over.
		/// </summary>
		private DeviceNavigationWindow navigation = Sample.Navigation(true);

		/// <summary>
		/// Returns the first capability of function 0 at the given bus and device whose ID and list
		/// kind both match, or null; the extended flag is needed because classic and extended IDs
		/// are separate number spaces.
		/// </summary>
		private static CapabilityStructure Capability(byte bus, byte device, int id, bool extended)
		{
			foreach (CapabilityStructure capability in Sample.Function(bus, device, 0).Capabilities)
			{
				if (capability.CapabilityId == id && capability.Extended == extended)
				{
					return capability;
				}
			}
			return null;
		}

		/// <summary>
		/// Reads Text from any control field, so text boxes and other controls are checked alike.
		/// </summary>
		private static string Text(Form window, string field)
		{
			return Sample.Field<Control>(window, field).Text;
		}

		[Fact]
		public void MsiWindowShowsTheCapabilityAndEachEditChangesIt()
		{
			// The classic MSI capability, found at 0x40 in the sample walk.
			CapabilityStructure msi = Capability(3, 0, 0x05, false);
			MsiCapWindow window = new MsiCapWindow(msi, navigation);

			Assert.False(Sample.Field<CheckBox>(window, "msiEnableCheckbox").Checked);
			Assert.True(Sample.Field<CheckBox>(window, "sixtyFourBitCapableCheckbox").Checked);
			Assert.Equal("8", Text(window, "multMsgCapableText"));
			Assert.Equal("FEE00000", Text(window, "addressLowerText"));
			Assert.Equal("4021", Text(window, "messageDataText"));

			// The click toggles bit 0 of the byte at offset 2, the low byte of message control.
			Sample.Click(window, "MsiEnableCheckbox_Click");
			Assert.Equal(0x01, msi.GetByteAt(2) & 0x01);
			// Index 2 lands in bits 6:4 as 2 << 4 = 0x20; no handler is called, so the window must
			// write on the index change itself.
			Sample.Field<ComboBox>(window, "multMsgEnableList").SelectedIndex = 2;
			Assert.Equal(0x20, msi.GetByteAt(2) & 0x70);
			// Text edits reach the structure only once the Validated handler runs; the address is
			// at offset 4 and, with 64-bit support reported, message data sits at offset 12 rather
			// than 8.
			Sample.Field<TextBox>(window, "addressLowerText").Text = "FEE01000";
			Sample.Click(window, "AddressLowerText_Validated");
			Assert.Equal(0xFEE01000u, msi.GetDwordAt(4));
			Sample.Field<TextBox>(window, "messageDataText").Text = "4055";
			Sample.Click(window, "MessageDataText_Validated");
			Assert.Equal((UInt16)0x4055, msi.GetWordAt(12));
		}

		[Fact]
		public void SubsystemIdWindowShowsBothIdsAndSelectsTheCapabilityInTheRegisters()
		{
			SubsystemIdCapWindow window = new SubsystemIdCapWindow(Capability(3, 0, 0x0D, false), navigation);
			Assert.Equal("104C", Text(window, "subsystemVendorIdText"));
			Assert.Equal("8400", Text(window, "subsystemIdText"));

			// The button opens a register window on the whole configuration space with the
			// capability's offset, 0x50, selected; it is the last entry in the navigation window's
			// list.
			Sample.Click(window, "OpenRegisterWindowButton_Click");
			ArrayList windows = Sample.Field<ArrayList>(navigation, "deviceSpecificWindows");
			RegisterAccessWindow registers = (RegisterAccessWindow)windows[windows.Count - 1];
			Assert.Equal(0x50, (int)Sample.Field<ListView>(registers, "registerList").SelectedItems[0].Tag);
		}

		[Fact]
		public void DeviceSerialNumberWindowShowsVersionAndSerial()
		{
			DeviceSerialNumCapWindow window = new DeviceSerialNumCapWindow(Capability(3, 0, 0x0003, true), navigation);
			// The version has no leading zeros, and the serial is two 8-digit hex halves joined by
			// a colon.
			Assert.Equal("0x1", Text(window, "versionText"));
			Assert.Equal("01234567:89ABCDEF", Text(window, "serialNumberText"));
		}

		[Fact]
		public void VirtualChannelWindowChangesTheResourceControlRegister()
		{
			CapabilityStructure vc = Capability(3, 0, 0x0002, true);
			VirtualChannelCapWindow window = new VirtualChannelCapWindow(vc, navigation);
			// Only the channels the capability reports can be chosen; here VC1 is usable and VC2
			// is not.
			Assert.True(Sample.Field<RadioButton>(window, "vc1").Enabled);
			Assert.False(Sample.Field<RadioButton>(window, "vc2").Enabled);

			// Each step writes the VC1 resource control register at 0x20: TC3 sets bit 3, enable
			// sets bit 31, VC ID 1 goes to bits 26:24 and arbitration select 2 to bits 19:17, so
			// 0x80000000 + 0x01000000 + 0x00040000 + 0x8 = 0x81040008.
			Sample.Click(window, "Vc1_Click");
			Sample.Click(window, "Tc3_Click");
			Sample.Click(window, "VcEnable_Click");
			Sample.Field<ComboBox>(window, "vcId").SelectedIndex = 1;
			Sample.Click(window, "VcId_SelectionChangeCommitted");
			Sample.Field<ComboBox>(window, "portArbSelect").SelectedIndex = 2;
			Sample.Click(window, "PortArbSelect_SelectionChangeCommitted");
			Assert.Equal(0x81040008u, vc.GetDwordAt(0x20));
			Assert.True(Sample.Field<CheckBox>(window, "tc3").Checked);
			Assert.True(Sample.Field<CheckBox>(window, "vcEnable").Checked);
		}

		[Fact]
		public void AerStatusClickClearsThatBitAloneAndMasksAndSeveritiesToggle()
		{
			CapabilityStructure aer = Capability(3, 0, 0x0001, true);
			AdvErrorReportingCapWindow window = new AdvErrorReportingCapWindow(aer, navigation);
			Assert.True(Sample.Field<CheckBox>(window, "poisonedTlpStatus").Checked);
			Assert.True(Sample.Field<CheckBox>(window, "dataLinkProtocolErrorStatus").Checked);

			// Both status bits start set; the click writes 1 to bit 12 alone, so bit 4 stays and
			// the register reads 0x10.
			Sample.Click(window, "PoisonedTlpStatus_Click");
			Assert.Equal(0x00000010u, aer.GetDwordAt(0x04));
			Assert.False(Sample.Field<CheckBox>(window, "poisonedTlpStatus").Checked);

			// Each click toggles bit 12 of the mask at 0x08, so two clicks bring it back to 0.
			Sample.Click(window, "PoisonedTlpMask_Click");
			Assert.Equal(0x00001000u, aer.GetDwordAt(0x08));
			Sample.Click(window, "PoisonedTlpMask_Click");
			Assert.Equal(0u, aer.GetDwordAt(0x08));
			// Severity at 0x0C gains bit 12 on top of the bits it already held, 0x00062030 |
			// 0x1000 = 0x00063030.
			Sample.Click(window, "PoisonedTlpSev_Click");
			Assert.Equal(0x00063030u, aer.GetDwordAt(0x0C));
		}

		[Fact]
		public void AerPagesFollowThePortType()
		{
			// Page count follows the port type: five for the root port at 0,1 with its message
			// number field, seven for the bridge at bus 5 with bits such as received master abort,
			// and four for the endpoint.
			AdvErrorReportingCapWindow rootPort = new AdvErrorReportingCapWindow(Capability(0, 1, 0x0001, true), navigation);
			Assert.Equal(5, Sample.Field<TabControl>(rootPort, "tabControl").TabPages.Count);
			Assert.Equal("1", Text(rootPort, "advancedErrorMessageNumber"));

			AdvErrorReportingCapWindow bridge = new AdvErrorReportingCapWindow(Capability(5, 0, 0x0001, true), navigation);
			Assert.Equal(7, Sample.Field<TabControl>(bridge, "tabControl").TabPages.Count);
			Assert.True(Sample.Field<CheckBox>(bridge, "receivedMasterAbortStatus").Checked);

			Assert.Equal(4, Sample.Field<TabControl>(new AdvErrorReportingCapWindow(Capability(3, 0, 0x0001, true), navigation), "tabControl").TabPages.Count);
		}
	}
}
