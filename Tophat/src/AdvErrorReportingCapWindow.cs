/*
 * Shows one PCI Express Advanced Error Reporting capability of a function in a tabbed Windows
 * Forms window, and lets the user edit it. The constructor reads the function's PCI Express
 * capability (ID 0x10) to decide whether the device is a root port, a bridge or neither. It
 * removes the tab pages that do not apply, then calls UpdateCurrentData to fill every control.
 * Each check box handler does one of two things before calling UpdateCurrentData again: it writes
 * a lone set bit to a status register, or it reads a mask, severity or enable register, flips one
 * bit and writes it back. Every check box has AutoCheck off, so its state is always what the
 * latest read put there. On closing the window unregisters itself from its DeviceNavigationWindow,
 * and a button opens a RegisterAccessWindow on the function's registers.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.Win32;
using MiriRel;

namespace Tophat
{
	/// <summary>
	/// Window for one Advanced Error Reporting capability. Every value shown is read from the
	/// device through capabilityStructure, and every click writes straight back to it. Nothing is
	/// cached between refreshes, so the boxes always show the last read.
	/// </summary>
	public class AdvErrorReportingCapWindow : System.Windows.Forms.Form
	{
		/// <summary>
		/// The AER capability being shown. All offsets used in this class, 0x04 through 0x48, are
		/// relative to its start.
		/// </summary>
		private MiriRel.CapabilityStructure capabilityStructure;
		/// <summary>
		/// Owner that tracks child windows. Closing checks it for null before unregistering.
		/// </summary>
		private DeviceNavigationWindow parentWindow;
		//Variable to determine if the device is a root port
		private Boolean isRootPort;
		//Variable to determine if the device is a bridge
		private Boolean isBridge;

		/// <summary>
		/// Wired to RefreshButton_Click, which does nothing but rerun UpdateCurrentData.
		/// </summary>
		private System.Windows.Forms.Button refreshButton;
		/// <summary>
		/// Wired to OpenRegisterWindowButton_Click, which uses parentWindow directly, so that
		/// window needs a non-null parent.
		/// </summary>
		private System.Windows.Forms.Button openRegisterWindowButton;
		/// <summary>
		/// Read-only. The constructor fills it once from StartingOffset, and UpdateCurrentData
		/// never touches it again.
		/// </summary>
		private System.Windows.Forms.TextBox registerOffsetText;
		private System.Windows.Forms.Label label1;
		/// <summary>
		/// Holds all eight pages at design time. The constructor removes the ones that do not match
		/// the device type, so page indexes differ from one device to the next.
		/// </summary>
		private System.Windows.Forms.TabControl tabControl;
		/// <summary>
		/// Uncorrectable Error Status, Mask and Severity at offsets 0x04, 0x08 and 0x0C. This page
		/// is never removed.
		/// </summary>
		private System.Windows.Forms.TabPage uncorrectableErrorPage;
		/// <summary>
		/// Correctable Error Status and Mask at 0x10 and 0x14. This page is never removed.
		/// </summary>
		private System.Windows.Forms.TabPage correctableErrorPage;
		/// <summary>
		/// Offset 0x18: the First Error Pointer and the four ECRC boxes. This page is never
		/// removed.
		/// </summary>
		private System.Windows.Forms.TabPage capabilitiesPage;
		/// <summary>
		/// Primary header log dwords 0x1C to 0x28. This page is never removed.
		/// </summary>
		private System.Windows.Forms.TabPage headerLogPage;
		/// <summary>
		/// Root Error registers 0x2C to 0x36. Kept only when isRootPort is true.
		/// </summary>
		private System.Windows.Forms.TabPage rootErrorPage;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.GroupBox groupBox5;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.GroupBox groupBox6;
		private System.Windows.Forms.GroupBox groupBox7;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		/// <summary>
		/// First of the status boxes for offset 0x04. This one shows bit 5; the names below follow
		/// the bits from 4 to 21 in the order they are read.
		/// </summary>
		private System.Windows.Forms.CheckBox SurpriseDownErrorStatus;
		private System.Windows.Forms.CheckBox dataLinkProtocolErrorStatus;
		private System.Windows.Forms.CheckBox poisonedTlpStatus;
		private System.Windows.Forms.CheckBox flowControlProtocolErrorStatus;
		private System.Windows.Forms.CheckBox completionTimeoutStatus;
		private System.Windows.Forms.CheckBox completerAbortStatus;
		private System.Windows.Forms.CheckBox unexpectedCompletionStatus;
		private System.Windows.Forms.CheckBox receiverOverflowStatus;
		private System.Windows.Forms.CheckBox malformedTlpStatus;
		private System.Windows.Forms.CheckBox ecrcErrorStatus;
		private System.Windows.Forms.CheckBox unsupportedRequestErrorStatus;
		/// <summary>
		/// Mask boxes for offset 0x08, checked when the bit is set. The capitalised Surprise Down
		/// and ACS boxes are declared further down.
		/// </summary>
		private System.Windows.Forms.CheckBox unsupportedRequestErrorMask;
		private System.Windows.Forms.CheckBox ecrcErrorMask;
		private System.Windows.Forms.CheckBox malformedTlpMask;
		private System.Windows.Forms.CheckBox receiverOverflowMask;
		private System.Windows.Forms.CheckBox unexpectedCompletionMask;
		private System.Windows.Forms.CheckBox completerAbortMask;
		private System.Windows.Forms.CheckBox completionTimeoutMask;
		private System.Windows.Forms.CheckBox flowControlProtocolErrorMask;
		private System.Windows.Forms.CheckBox poisonedTlpMask;
		private System.Windows.Forms.CheckBox dataLinkProtocolErrorMask;
		/// <summary>
		/// Severity boxes for offset 0x0C, using the same bit positions as the status and mask
		/// boxes.
		/// </summary>
		private System.Windows.Forms.CheckBox unsupportedRequestErrorSev;
		private System.Windows.Forms.CheckBox ecrcErrorSev;
		private System.Windows.Forms.CheckBox malformedTlpSev;
		private System.Windows.Forms.CheckBox receiverOverflowSev;
		private System.Windows.Forms.CheckBox unexpectedCompletionSev;
		private System.Windows.Forms.CheckBox completerAbortSev;
		private System.Windows.Forms.CheckBox completionTimeoutSev;
		private System.Windows.Forms.CheckBox flowControlProtocolErrorSev;
		private System.Windows.Forms.CheckBox poisonedTlpSev;
		private System.Windows.Forms.CheckBox dataLinkProtocolErrorSev;
		/// <summary>
		/// Filled once in the constructor from byte 2 of the capability and not refreshed
		/// afterwards.
		/// </summary>
		private System.Windows.Forms.TextBox versionText;
		/// <summary>
		/// Correctable Error Status boxes for offset 0x10: bits 0, 6, 7, 8 and 12, plus the
		/// advisory box for bit 13 declared later.
		/// </summary>
		private System.Windows.Forms.CheckBox replayTimerTimeoutStatus;
		private System.Windows.Forms.CheckBox replayNumRolloverStatus;
		private System.Windows.Forms.CheckBox badDllpStatus;
		private System.Windows.Forms.CheckBox badTlpStatus;
		private System.Windows.Forms.CheckBox receiverErrorStatus;
		/// <summary>
		/// Correctable Error Mask boxes for offset 0x14, at the same bit positions as the status
		/// boxes.
		/// </summary>
		private System.Windows.Forms.CheckBox replayTimerTimeoutMask;
		private System.Windows.Forms.CheckBox replayNumRolloverMask;
		private System.Windows.Forms.CheckBox badDllpMask;
		private System.Windows.Forms.CheckBox badTlpMask;
		private System.Windows.Forms.CheckBox receiverErrorMask;
		/// <summary>
		/// Bit 8 of 0x18. This box and ecrcGenerationEnable (bit 6) are the only boxes on their
		/// page with click handlers.
		/// </summary>
		private System.Windows.Forms.CheckBox ecrcCheckEnable;
		/// <summary>
		/// Display only. Bits 7 and 5 of 0x18 have no click handler, and AutoCheck is off, so
		/// clicking these boxes changes nothing.
		/// </summary>
		private System.Windows.Forms.CheckBox ecrcCheckCapable;
		private System.Windows.Forms.CheckBox ecrcGenerationEnable;
		private System.Windows.Forms.CheckBox ecrcGenerationCapable;
		/// <summary>
		/// Shows bits 4:0 of 0x18 in decimal, refreshed on every update.
		/// </summary>
		private System.Windows.Forms.TextBox firstErrorPointerText;
		/// <summary>
		/// Has four designer rows. Each update overwrites column 1 of every row with a dword;
		/// column 0 keeps its DW number.
		/// </summary>
		private System.Windows.Forms.ListView headerLogList;
		/// <summary>
		/// Root Error Command boxes for bits 0 to 2 of 0x2C, filled only when isRootPort is true.
		/// </summary>
		private System.Windows.Forms.CheckBox fatalErrorReportingEnable;
		private System.Windows.Forms.CheckBox nonFatalErrorReportingEnable;
		private System.Windows.Forms.CheckBox correctableErrorReportingEnable;
		/// <summary>
		/// Root Error Status boxes for bits 0 to 6 of 0x30, filled only on a root port.
		/// </summary>
		private System.Windows.Forms.CheckBox fatalErrorMessagesReceived;
		private System.Windows.Forms.CheckBox nonFatalErrorMessagesReceived;
		private System.Windows.Forms.CheckBox firstUncorrectableFatal;
		private System.Windows.Forms.CheckBox multipleErrFatalReceived;
		private System.Windows.Forms.CheckBox errFatalReceived;
		private System.Windows.Forms.CheckBox multipleErrCorReceived;
		private System.Windows.Forms.CheckBox errCorReceived;
		/// <summary>
		/// Shows bits 31:27 of 0x30 in decimal.
		/// </summary>
		private System.Windows.Forms.TextBox advancedErrorMessageNumber;
		private System.Windows.Forms.GroupBox groupBox8;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		/// <summary>
		/// Shows the word at 0x34 in hex. On a device that is not a root port it keeps its designer
		/// text, but its page has been removed.
		/// </summary>
		private System.Windows.Forms.TextBox errCorSourceText;
		/// <summary>
		/// Shows the word at 0x36, which is the upper half of the dword at 0x34.
		/// </summary>
		private System.Windows.Forms.TextBox errFatalSourceText;
		/// <summary>
		/// Kept only when isBridge is true. The same holds for the other two secondary pages.
		/// </summary>
		private System.Windows.Forms.TabPage secondaryUncorrectableErrorPage;
		private System.Windows.Forms.GroupBox groupBox11;
		/// <summary>
		/// Secondary status boxes for 0x2C, filled only on a bridge. They cover bits 0 to 3 and 5
		/// to 13.
		/// </summary>
		private System.Windows.Forms.CheckBox targetAbortSplitCompletionStatus;
		private System.Windows.Forms.GroupBox groupBox9;
		/// <summary>
		/// Secondary mask boxes for 0x30, at the same bit positions as the secondary status boxes.
		/// </summary>
		private System.Windows.Forms.CheckBox targetAbortSplitCompletionMask;
		private System.Windows.Forms.GroupBox groupBox10;
		/// <summary>
		/// Secondary severity boxes for 0x34, at the same bit positions again.
		/// </summary>
		private System.Windows.Forms.CheckBox masterAbortSplitCompletionSev;
		private System.Windows.Forms.CheckBox targetAbortSplitCompletionSev;
		private System.Windows.Forms.CheckBox perrAssertionStatus;
		private System.Windows.Forms.CheckBox delayedTransactionTimerStatus;
		private System.Windows.Forms.CheckBox uncorrectableAddressStatus;
		private System.Windows.Forms.CheckBox uncorrectableAttributeStatus;
		private System.Windows.Forms.CheckBox uncorrectableDataStatus;
		private System.Windows.Forms.CheckBox uncorrectableSplitCompletionMessageDataStatus;
		private System.Windows.Forms.CheckBox unexpectedSplitCompletionStatus;
		private System.Windows.Forms.CheckBox receivedMasterAbortStatus;
		private System.Windows.Forms.CheckBox receivedTargetAbortStatus;
		private System.Windows.Forms.CheckBox masterAbortSplitCompletionStatus;
		private System.Windows.Forms.CheckBox serrAssertionStatus;
		private System.Windows.Forms.CheckBox internalBridgeErrorStatus;
		private System.Windows.Forms.CheckBox internalBridgeErrorMask;
		private System.Windows.Forms.CheckBox serrAssertionMask;
		private System.Windows.Forms.CheckBox perrAssertionMask;
		private System.Windows.Forms.CheckBox delayedTransactionTimerMask;
		private System.Windows.Forms.CheckBox uncorrectableAddressMask;
		private System.Windows.Forms.CheckBox uncorrectableAttributeMask;
		private System.Windows.Forms.CheckBox uncorrectableDataMask;
		private System.Windows.Forms.CheckBox uncorrectableSplitCompletionMessageDataMask;
		private System.Windows.Forms.CheckBox unexpectedSplitCompletionMask;
		private System.Windows.Forms.CheckBox receivedMasterAbortMask;
		private System.Windows.Forms.CheckBox receivedTargetAbortMask;
		private System.Windows.Forms.CheckBox masterAbortSplitCompletionMask;
		private System.Windows.Forms.CheckBox internalBridgeErrorSev;
		private System.Windows.Forms.CheckBox serrAssertionSev;
		private System.Windows.Forms.CheckBox perrAssertionSev;
		private System.Windows.Forms.CheckBox delayedTransactionTimerSev;
		private System.Windows.Forms.CheckBox uncorrectableAddressSev;
		private System.Windows.Forms.CheckBox uncorrectableAttributeSev;
		private System.Windows.Forms.CheckBox uncorrectableDataSev;
		private System.Windows.Forms.CheckBox uncorrectableSplitCompletionMessageDataSev;
		private System.Windows.Forms.CheckBox unexpectedSplitCompletionSev;
		private System.Windows.Forms.CheckBox receivedMasterAbortSev;
		private System.Windows.Forms.CheckBox receivedTargetAbortSev;
		/// <summary>
		/// Holds the secondary First Error Pointer text, filled from bits 4:0 of 0x38.
		/// </summary>
		private System.Windows.Forms.TabPage secondaryCapabilitiesPage;
		private System.Windows.Forms.TextBox secondaryFirstErrorPointerText;
		private System.Windows.Forms.Label label7;
		/// <summary>
		/// Secondary header log page, showing dwords 0x3C to 0x48.
		/// </summary>
		private System.Windows.Forms.TabPage secondaryHeaderLogPage;
		/// <summary>
		/// Like headerLogList, this list must keep its four designer rows, because they are written
		/// by index.
		/// </summary>
		private System.Windows.Forms.ListView secondaryHeaderLogList;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.Windows.Forms.ColumnHeader columnHeader4;
		/// <summary>
		/// Bit 5 of 0x08. Its severity partner below is bit 5 of 0x0C.
		/// </summary>
		private System.Windows.Forms.CheckBox SurpriseDownErrorMask;
		private System.Windows.Forms.CheckBox SurpriseDownErrorSev;
		/// <summary>
		/// Bit 13 of 0x10. The matching mask box is bit 13 of 0x14.
		/// </summary>
		private System.Windows.Forms.CheckBox AdvisoryNonFatalErrorStatus;
		private System.Windows.Forms.CheckBox AdvisoryNonFatalErrorMask;
		/// <summary>
		/// Bit 21 of 0x04. The severity and mask boxes below use bit 21 of 0x0C and 0x08.
		/// </summary>
		private System.Windows.Forms.CheckBox ACSViolationStatus;
		private System.Windows.Forms.CheckBox ACSViolationSev;
		private System.Windows.Forms.CheckBox ACSViolationMask;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// capStruct is used straight away for its Function, StartingOffset and GetByteAt, so it
		/// must not be null. parent is only stored here.
		/// </summary>
		public AdvErrorReportingCapWindow(MiriRel.CapabilityStructure capStruct, DeviceNavigationWindow parent)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Must be set first, because the title, the version, the type check and
			// UpdateCurrentData all read through this field.
			this.capabilityStructure = capStruct;
			// Kept so the window can unregister itself on close and can place and register any
			// register windows it opens.
			parentWindow = parent;

			//
			// Update the textbox to reflect properties of the currently selected item
			//
			this.Text = "Advanced Error Reporting CS - " + capabilityStructure.Function.LocationString;
			// Three hex digits at least, e.g. StartingOffset 0x100 gives "0x100" and 0x48 gives
			// "0x048".
			registerOffsetText.Text = String.Format("0x{0:X3}", capabilityStructure.StartingOffset);
			// The low nibble of byte 2 is shown as the version, e.g. byte 0x12 gives "0x2".
			versionText.Text = String.Format("0x{0:X}", capabilityStructure.GetByteAt(2)&0xF);
			// Receives the PCI Express capability of the same function, or null when the function
			// has none.
			MiriRel.CapabilityStructure s;
			// 0x10 is the PCI Express capability ID, and its word at offset 2 holds the
			// device/port type in bits 7:4. If the function has no such capability, both flags
			// stay false and only the four common tabs remain.
			s = capabilityStructure.Function.GetCapabilityStructure(0x10);
			// When this is null, both flags keep their default of false. Only the four common
			// pages then remain, and no offset past 0x28 is ever read.
			if(s != null)
			{
				// The mask keeps bits 7:4 in place, so 0x40 is type 4 and 0x70 is type 7. Any
				// other type leaves both flags false.
				byte deviceType = (byte)(s.GetWordAt(2) & 0xF0);
				// For example, a word of 0x0142 masks to 0x40 and takes the root-port case. A word
				// of 0x0052 masks to 0x50, matches neither case, and leaves the device treated as
				// a plain endpoint.
				switch(deviceType)
				{
					case 0x40:
						// From now on UpdateCurrentData reads 0x2C to 0x36 as the Root Error
						// registers.
						isRootPort = true;
						break;
					case 0x70:
						// From now on UpdateCurrentData reads 0x2C to 0x48 as the secondary
						// registers.
						isBridge = true;
						break;
				}
			}
			// At most one flag is ever true. Offsets 0x2C and up mean different registers for a
			// root port and a bridge, so only the pages for the detected type may stay reachable.
			// Their click handlers write those offsets without checking the flags.
			if(isRootPort == false)
			{
				// Remove only detaches the page. Its controls still exist and their fields stay
				// valid, but the user can no longer reach them.
				tabControl.TabPages.Remove(rootErrorPage);
			}
			// The three secondary pages are removed together, because all three only apply to a
			// bridge.
			if(isBridge == false)
			{
				tabControl.TabPages.Remove(secondaryUncorrectableErrorPage);
				tabControl.TabPages.Remove(secondaryCapabilitiesPage);
				tabControl.TabPages.Remove(secondaryHeaderLogPage);
			}
			// Start on the first page that is left after the removals.
			tabControl.SelectedIndex = 0;
			// Fill every control from the device before the window is shown. Until then the
			// designer placeholder texts are visible.
			UpdateCurrentData();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// True for an explicit Dispose call. Only in that case are other managed objects
			// touched.
			if (disposing)
			{
				// components starts as null and InitializeComponent never assigns it, so this
				// check guards the call.
				if (components != null) 
				{
					components.Dispose();
				}
			}
			// Always runs, whatever disposing is, so the base Form can release its own resources
			// and its child controls.
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Windows.Forms.ListViewItem listViewItem1 = new System.Windows.Forms.ListViewItem(new string[] {
            "1",
            "00000000"}, -1);
			System.Windows.Forms.ListViewItem listViewItem2 = new System.Windows.Forms.ListViewItem(new string[] {
            "2",
            "00000000"}, -1);
			System.Windows.Forms.ListViewItem listViewItem3 = new System.Windows.Forms.ListViewItem(new string[] {
            "3",
            "00000000"}, -1);
			System.Windows.Forms.ListViewItem listViewItem4 = new System.Windows.Forms.ListViewItem(new string[] {
            "4",
            "00000000"}, -1);
			System.Windows.Forms.ListViewItem listViewItem5 = new System.Windows.Forms.ListViewItem(new string[] {
            "1",
            "00000000"}, -1);
			System.Windows.Forms.ListViewItem listViewItem6 = new System.Windows.Forms.ListViewItem(new string[] {
            "2",
            "00000000"}, -1);
			System.Windows.Forms.ListViewItem listViewItem7 = new System.Windows.Forms.ListViewItem(new string[] {
            "3",
            "00000000"}, -1);
			System.Windows.Forms.ListViewItem listViewItem8 = new System.Windows.Forms.ListViewItem(new string[] {
            "4",
            "00000000"}, -1);
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AdvErrorReportingCapWindow));
			this.refreshButton = new System.Windows.Forms.Button();
			this.openRegisterWindowButton = new System.Windows.Forms.Button();
			this.registerOffsetText = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.tabControl = new System.Windows.Forms.TabControl();
			this.uncorrectableErrorPage = new System.Windows.Forms.TabPage();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.ACSViolationSev = new System.Windows.Forms.CheckBox();
			this.SurpriseDownErrorSev = new System.Windows.Forms.CheckBox();
			this.unsupportedRequestErrorSev = new System.Windows.Forms.CheckBox();
			this.ecrcErrorSev = new System.Windows.Forms.CheckBox();
			this.malformedTlpSev = new System.Windows.Forms.CheckBox();
			this.receiverOverflowSev = new System.Windows.Forms.CheckBox();
			this.unexpectedCompletionSev = new System.Windows.Forms.CheckBox();
			this.completerAbortSev = new System.Windows.Forms.CheckBox();
			this.completionTimeoutSev = new System.Windows.Forms.CheckBox();
			this.flowControlProtocolErrorSev = new System.Windows.Forms.CheckBox();
			this.poisonedTlpSev = new System.Windows.Forms.CheckBox();
			this.dataLinkProtocolErrorSev = new System.Windows.Forms.CheckBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.ACSViolationMask = new System.Windows.Forms.CheckBox();
			this.SurpriseDownErrorMask = new System.Windows.Forms.CheckBox();
			this.unsupportedRequestErrorMask = new System.Windows.Forms.CheckBox();
			this.ecrcErrorMask = new System.Windows.Forms.CheckBox();
			this.malformedTlpMask = new System.Windows.Forms.CheckBox();
			this.receiverOverflowMask = new System.Windows.Forms.CheckBox();
			this.unexpectedCompletionMask = new System.Windows.Forms.CheckBox();
			this.completerAbortMask = new System.Windows.Forms.CheckBox();
			this.completionTimeoutMask = new System.Windows.Forms.CheckBox();
			this.flowControlProtocolErrorMask = new System.Windows.Forms.CheckBox();
			this.poisonedTlpMask = new System.Windows.Forms.CheckBox();
			this.dataLinkProtocolErrorMask = new System.Windows.Forms.CheckBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.ACSViolationStatus = new System.Windows.Forms.CheckBox();
			this.unsupportedRequestErrorStatus = new System.Windows.Forms.CheckBox();
			this.ecrcErrorStatus = new System.Windows.Forms.CheckBox();
			this.malformedTlpStatus = new System.Windows.Forms.CheckBox();
			this.SurpriseDownErrorStatus = new System.Windows.Forms.CheckBox();
			this.receiverOverflowStatus = new System.Windows.Forms.CheckBox();
			this.unexpectedCompletionStatus = new System.Windows.Forms.CheckBox();
			this.completerAbortStatus = new System.Windows.Forms.CheckBox();
			this.completionTimeoutStatus = new System.Windows.Forms.CheckBox();
			this.flowControlProtocolErrorStatus = new System.Windows.Forms.CheckBox();
			this.poisonedTlpStatus = new System.Windows.Forms.CheckBox();
			this.dataLinkProtocolErrorStatus = new System.Windows.Forms.CheckBox();
			this.correctableErrorPage = new System.Windows.Forms.TabPage();
			this.groupBox5 = new System.Windows.Forms.GroupBox();
			this.AdvisoryNonFatalErrorMask = new System.Windows.Forms.CheckBox();
			this.replayTimerTimeoutMask = new System.Windows.Forms.CheckBox();
			this.replayNumRolloverMask = new System.Windows.Forms.CheckBox();
			this.badDllpMask = new System.Windows.Forms.CheckBox();
			this.badTlpMask = new System.Windows.Forms.CheckBox();
			this.receiverErrorMask = new System.Windows.Forms.CheckBox();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.AdvisoryNonFatalErrorStatus = new System.Windows.Forms.CheckBox();
			this.replayTimerTimeoutStatus = new System.Windows.Forms.CheckBox();
			this.replayNumRolloverStatus = new System.Windows.Forms.CheckBox();
			this.badDllpStatus = new System.Windows.Forms.CheckBox();
			this.badTlpStatus = new System.Windows.Forms.CheckBox();
			this.receiverErrorStatus = new System.Windows.Forms.CheckBox();
			this.capabilitiesPage = new System.Windows.Forms.TabPage();
			this.firstErrorPointerText = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.ecrcGenerationCapable = new System.Windows.Forms.CheckBox();
			this.ecrcGenerationEnable = new System.Windows.Forms.CheckBox();
			this.ecrcCheckCapable = new System.Windows.Forms.CheckBox();
			this.ecrcCheckEnable = new System.Windows.Forms.CheckBox();
			this.headerLogPage = new System.Windows.Forms.TabPage();
			this.headerLogList = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.rootErrorPage = new System.Windows.Forms.TabPage();
			this.groupBox8 = new System.Windows.Forms.GroupBox();
			this.errFatalSourceText = new System.Windows.Forms.TextBox();
			this.errCorSourceText = new System.Windows.Forms.TextBox();
			this.label6 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.groupBox7 = new System.Windows.Forms.GroupBox();
			this.advancedErrorMessageNumber = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.fatalErrorMessagesReceived = new System.Windows.Forms.CheckBox();
			this.nonFatalErrorMessagesReceived = new System.Windows.Forms.CheckBox();
			this.firstUncorrectableFatal = new System.Windows.Forms.CheckBox();
			this.multipleErrFatalReceived = new System.Windows.Forms.CheckBox();
			this.errFatalReceived = new System.Windows.Forms.CheckBox();
			this.multipleErrCorReceived = new System.Windows.Forms.CheckBox();
			this.errCorReceived = new System.Windows.Forms.CheckBox();
			this.groupBox6 = new System.Windows.Forms.GroupBox();
			this.fatalErrorReportingEnable = new System.Windows.Forms.CheckBox();
			this.nonFatalErrorReportingEnable = new System.Windows.Forms.CheckBox();
			this.correctableErrorReportingEnable = new System.Windows.Forms.CheckBox();
			this.secondaryUncorrectableErrorPage = new System.Windows.Forms.TabPage();
			this.groupBox10 = new System.Windows.Forms.GroupBox();
			this.internalBridgeErrorSev = new System.Windows.Forms.CheckBox();
			this.serrAssertionSev = new System.Windows.Forms.CheckBox();
			this.perrAssertionSev = new System.Windows.Forms.CheckBox();
			this.delayedTransactionTimerSev = new System.Windows.Forms.CheckBox();
			this.uncorrectableAddressSev = new System.Windows.Forms.CheckBox();
			this.uncorrectableAttributeSev = new System.Windows.Forms.CheckBox();
			this.uncorrectableDataSev = new System.Windows.Forms.CheckBox();
			this.uncorrectableSplitCompletionMessageDataSev = new System.Windows.Forms.CheckBox();
			this.unexpectedSplitCompletionSev = new System.Windows.Forms.CheckBox();
			this.receivedMasterAbortSev = new System.Windows.Forms.CheckBox();
			this.receivedTargetAbortSev = new System.Windows.Forms.CheckBox();
			this.masterAbortSplitCompletionSev = new System.Windows.Forms.CheckBox();
			this.targetAbortSplitCompletionSev = new System.Windows.Forms.CheckBox();
			this.groupBox9 = new System.Windows.Forms.GroupBox();
			this.internalBridgeErrorMask = new System.Windows.Forms.CheckBox();
			this.serrAssertionMask = new System.Windows.Forms.CheckBox();
			this.perrAssertionMask = new System.Windows.Forms.CheckBox();
			this.delayedTransactionTimerMask = new System.Windows.Forms.CheckBox();
			this.uncorrectableAddressMask = new System.Windows.Forms.CheckBox();
			this.uncorrectableAttributeMask = new System.Windows.Forms.CheckBox();
			this.uncorrectableDataMask = new System.Windows.Forms.CheckBox();
			this.uncorrectableSplitCompletionMessageDataMask = new System.Windows.Forms.CheckBox();
			this.unexpectedSplitCompletionMask = new System.Windows.Forms.CheckBox();
			this.receivedMasterAbortMask = new System.Windows.Forms.CheckBox();
			this.receivedTargetAbortMask = new System.Windows.Forms.CheckBox();
			this.masterAbortSplitCompletionMask = new System.Windows.Forms.CheckBox();
			this.targetAbortSplitCompletionMask = new System.Windows.Forms.CheckBox();
			this.groupBox11 = new System.Windows.Forms.GroupBox();
			this.internalBridgeErrorStatus = new System.Windows.Forms.CheckBox();
			this.serrAssertionStatus = new System.Windows.Forms.CheckBox();
			this.perrAssertionStatus = new System.Windows.Forms.CheckBox();
			this.delayedTransactionTimerStatus = new System.Windows.Forms.CheckBox();
			this.uncorrectableAddressStatus = new System.Windows.Forms.CheckBox();
			this.uncorrectableAttributeStatus = new System.Windows.Forms.CheckBox();
			this.uncorrectableDataStatus = new System.Windows.Forms.CheckBox();
			this.uncorrectableSplitCompletionMessageDataStatus = new System.Windows.Forms.CheckBox();
			this.unexpectedSplitCompletionStatus = new System.Windows.Forms.CheckBox();
			this.receivedMasterAbortStatus = new System.Windows.Forms.CheckBox();
			this.receivedTargetAbortStatus = new System.Windows.Forms.CheckBox();
			this.masterAbortSplitCompletionStatus = new System.Windows.Forms.CheckBox();
			this.targetAbortSplitCompletionStatus = new System.Windows.Forms.CheckBox();
			this.secondaryCapabilitiesPage = new System.Windows.Forms.TabPage();
			this.secondaryFirstErrorPointerText = new System.Windows.Forms.TextBox();
			this.label7 = new System.Windows.Forms.Label();
			this.secondaryHeaderLogPage = new System.Windows.Forms.TabPage();
			this.secondaryHeaderLogList = new System.Windows.Forms.ListView();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
			this.label4 = new System.Windows.Forms.Label();
			this.versionText = new System.Windows.Forms.TextBox();
			this.tabControl.SuspendLayout();
			this.uncorrectableErrorPage.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.correctableErrorPage.SuspendLayout();
			this.groupBox5.SuspendLayout();
			this.groupBox4.SuspendLayout();
			this.capabilitiesPage.SuspendLayout();
			this.headerLogPage.SuspendLayout();
			this.rootErrorPage.SuspendLayout();
			this.groupBox8.SuspendLayout();
			this.groupBox7.SuspendLayout();
			this.groupBox6.SuspendLayout();
			this.secondaryUncorrectableErrorPage.SuspendLayout();
			this.groupBox10.SuspendLayout();
			this.groupBox9.SuspendLayout();
			this.groupBox11.SuspendLayout();
			this.secondaryCapabilitiesPage.SuspendLayout();
			this.secondaryHeaderLogPage.SuspendLayout();
			this.SuspendLayout();
			// 
			// refreshButton
			// 
			this.refreshButton.Location = new System.Drawing.Point(504, 8);
			this.refreshButton.Name = "refreshButton";
			this.refreshButton.Size = new System.Drawing.Size(80, 23);
			this.refreshButton.TabIndex = 24;
			this.refreshButton.Text = "Refresh";
			this.refreshButton.Click += new System.EventHandler(this.RefreshButton_Click);
			// 
			// openRegisterWindowButton
			// 
			this.openRegisterWindowButton.Location = new System.Drawing.Point(304, 8);
			this.openRegisterWindowButton.Name = "openRegisterWindowButton";
			this.openRegisterWindowButton.Size = new System.Drawing.Size(184, 24);
			this.openRegisterWindowButton.TabIndex = 23;
			this.openRegisterWindowButton.Text = "Open Register Access Window";
			this.openRegisterWindowButton.Click += new System.EventHandler(this.OpenRegisterWindowButton_Click);
			// 
			// registerOffsetText
			// 
			this.registerOffsetText.Location = new System.Drawing.Point(120, 8);
			this.registerOffsetText.Name = "registerOffsetText";
			this.registerOffsetText.ReadOnly = true;
			this.registerOffsetText.Size = new System.Drawing.Size(56, 20);
			this.registerOffsetText.TabIndex = 22;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(112, 20);
			this.label1.TabIndex = 21;
			this.label1.Text = "PCI Register Offset:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// tabControl
			// 
			this.tabControl.Controls.Add(this.uncorrectableErrorPage);
			this.tabControl.Controls.Add(this.correctableErrorPage);
			this.tabControl.Controls.Add(this.capabilitiesPage);
			this.tabControl.Controls.Add(this.headerLogPage);
			this.tabControl.Controls.Add(this.rootErrorPage);
			this.tabControl.Controls.Add(this.secondaryUncorrectableErrorPage);
			this.tabControl.Controls.Add(this.secondaryCapabilitiesPage);
			this.tabControl.Controls.Add(this.secondaryHeaderLogPage);
			this.tabControl.Location = new System.Drawing.Point(8, 40);
			this.tabControl.Name = "tabControl";
			this.tabControl.SelectedIndex = 0;
			this.tabControl.Size = new System.Drawing.Size(592, 376);
			this.tabControl.TabIndex = 25;
			// 
			// uncorrectableErrorPage
			// 
			this.uncorrectableErrorPage.Controls.Add(this.groupBox3);
			this.uncorrectableErrorPage.Controls.Add(this.groupBox2);
			this.uncorrectableErrorPage.Controls.Add(this.groupBox1);
			this.uncorrectableErrorPage.Location = new System.Drawing.Point(4, 22);
			this.uncorrectableErrorPage.Name = "uncorrectableErrorPage";
			this.uncorrectableErrorPage.Size = new System.Drawing.Size(584, 350);
			this.uncorrectableErrorPage.TabIndex = 0;
			this.uncorrectableErrorPage.Text = "Uncorrectable Error";
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.ACSViolationSev);
			this.groupBox3.Controls.Add(this.SurpriseDownErrorSev);
			this.groupBox3.Controls.Add(this.unsupportedRequestErrorSev);
			this.groupBox3.Controls.Add(this.ecrcErrorSev);
			this.groupBox3.Controls.Add(this.malformedTlpSev);
			this.groupBox3.Controls.Add(this.receiverOverflowSev);
			this.groupBox3.Controls.Add(this.unexpectedCompletionSev);
			this.groupBox3.Controls.Add(this.completerAbortSev);
			this.groupBox3.Controls.Add(this.completionTimeoutSev);
			this.groupBox3.Controls.Add(this.flowControlProtocolErrorSev);
			this.groupBox3.Controls.Add(this.poisonedTlpSev);
			this.groupBox3.Controls.Add(this.dataLinkProtocolErrorSev);
			this.groupBox3.Location = new System.Drawing.Point(392, 8);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(184, 318);
			this.groupBox3.TabIndex = 2;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "Severity (Checked equals Fatal)";
			// 
			// ACSViolationSev
			// 
			this.ACSViolationSev.AutoCheck = false;
			this.ACSViolationSev.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.ACSViolationSev.Location = new System.Drawing.Point(8, 281);
			this.ACSViolationSev.Name = "ACSViolationSev";
			this.ACSViolationSev.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.ACSViolationSev.Size = new System.Drawing.Size(168, 24);
			this.ACSViolationSev.TabIndex = 13;
			this.ACSViolationSev.Text = "ACS Violation";
			this.ACSViolationSev.Click += new System.EventHandler(this.ACSViolationSev_Click);
			// 
			// SurpriseDownErrorSev
			// 
			this.SurpriseDownErrorSev.AutoCheck = false;
			this.SurpriseDownErrorSev.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.SurpriseDownErrorSev.Location = new System.Drawing.Point(8, 40);
			this.SurpriseDownErrorSev.Name = "SurpriseDownErrorSev";
			this.SurpriseDownErrorSev.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.SurpriseDownErrorSev.Size = new System.Drawing.Size(168, 24);
			this.SurpriseDownErrorSev.TabIndex = 12;
			this.SurpriseDownErrorSev.Text = "Surprise Down Error";
			this.SurpriseDownErrorSev.Click += new System.EventHandler(this.SurpriseDownErrorSev_Click);
			// 
			// unsupportedRequestErrorSev
			// 
			this.unsupportedRequestErrorSev.AutoCheck = false;
			this.unsupportedRequestErrorSev.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.unsupportedRequestErrorSev.Location = new System.Drawing.Point(8, 256);
			this.unsupportedRequestErrorSev.Name = "unsupportedRequestErrorSev";
			this.unsupportedRequestErrorSev.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.unsupportedRequestErrorSev.Size = new System.Drawing.Size(168, 24);
			this.unsupportedRequestErrorSev.TabIndex = 10;
			this.unsupportedRequestErrorSev.Text = "Unsupported Request Error";
			this.unsupportedRequestErrorSev.Click += new System.EventHandler(this.UnsupportedRequestErrorSev_Click);
			// 
			// ecrcErrorSev
			// 
			this.ecrcErrorSev.AutoCheck = false;
			this.ecrcErrorSev.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.ecrcErrorSev.Location = new System.Drawing.Point(8, 232);
			this.ecrcErrorSev.Name = "ecrcErrorSev";
			this.ecrcErrorSev.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.ecrcErrorSev.Size = new System.Drawing.Size(168, 24);
			this.ecrcErrorSev.TabIndex = 9;
			this.ecrcErrorSev.Text = "ECRC Error";
			this.ecrcErrorSev.Click += new System.EventHandler(this.EcrcErrorSev_Click);
			// 
			// malformedTlpSev
			// 
			this.malformedTlpSev.AutoCheck = false;
			this.malformedTlpSev.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.malformedTlpSev.Location = new System.Drawing.Point(8, 208);
			this.malformedTlpSev.Name = "malformedTlpSev";
			this.malformedTlpSev.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.malformedTlpSev.Size = new System.Drawing.Size(168, 24);
			this.malformedTlpSev.TabIndex = 8;
			this.malformedTlpSev.Text = "Malformed TLP";
			this.malformedTlpSev.Click += new System.EventHandler(this.MalformedTlpSev_Click);
			// 
			// receiverOverflowSev
			// 
			this.receiverOverflowSev.AutoCheck = false;
			this.receiverOverflowSev.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.receiverOverflowSev.Location = new System.Drawing.Point(8, 184);
			this.receiverOverflowSev.Name = "receiverOverflowSev";
			this.receiverOverflowSev.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.receiverOverflowSev.Size = new System.Drawing.Size(168, 24);
			this.receiverOverflowSev.TabIndex = 7;
			this.receiverOverflowSev.Text = "Receiver Overflow";
			this.receiverOverflowSev.Click += new System.EventHandler(this.ReceiverOverflowSev_Click);
			// 
			// unexpectedCompletionSev
			// 
			this.unexpectedCompletionSev.AutoCheck = false;
			this.unexpectedCompletionSev.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.unexpectedCompletionSev.Location = new System.Drawing.Point(8, 160);
			this.unexpectedCompletionSev.Name = "unexpectedCompletionSev";
			this.unexpectedCompletionSev.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.unexpectedCompletionSev.Size = new System.Drawing.Size(168, 24);
			this.unexpectedCompletionSev.TabIndex = 6;
			this.unexpectedCompletionSev.Text = "Unexpected Completion";
			this.unexpectedCompletionSev.Click += new System.EventHandler(this.UnexpectedCompletionSev_Click);
			// 
			// completerAbortSev
			// 
			this.completerAbortSev.AutoCheck = false;
			this.completerAbortSev.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.completerAbortSev.Location = new System.Drawing.Point(8, 136);
			this.completerAbortSev.Name = "completerAbortSev";
			this.completerAbortSev.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.completerAbortSev.Size = new System.Drawing.Size(168, 24);
			this.completerAbortSev.TabIndex = 5;
			this.completerAbortSev.Text = "Completer Abort";
			this.completerAbortSev.Click += new System.EventHandler(this.CompleterAbortSev_Click);
			// 
			// completionTimeoutSev
			// 
			this.completionTimeoutSev.AutoCheck = false;
			this.completionTimeoutSev.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.completionTimeoutSev.Location = new System.Drawing.Point(8, 112);
			this.completionTimeoutSev.Name = "completionTimeoutSev";
			this.completionTimeoutSev.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.completionTimeoutSev.Size = new System.Drawing.Size(168, 24);
			this.completionTimeoutSev.TabIndex = 4;
			this.completionTimeoutSev.Text = "Completion Timeout";
			this.completionTimeoutSev.Click += new System.EventHandler(this.CompletionTimeoutSev_Click);
			// 
			// flowControlProtocolErrorSev
			// 
			this.flowControlProtocolErrorSev.AutoCheck = false;
			this.flowControlProtocolErrorSev.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.flowControlProtocolErrorSev.Location = new System.Drawing.Point(8, 88);
			this.flowControlProtocolErrorSev.Name = "flowControlProtocolErrorSev";
			this.flowControlProtocolErrorSev.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.flowControlProtocolErrorSev.Size = new System.Drawing.Size(168, 24);
			this.flowControlProtocolErrorSev.TabIndex = 3;
			this.flowControlProtocolErrorSev.Text = "Flow Control Protocol Error";
			this.flowControlProtocolErrorSev.Click += new System.EventHandler(this.FlowControlProtocolErrorSev_Click);
			// 
			// poisonedTlpSev
			// 
			this.poisonedTlpSev.AutoCheck = false;
			this.poisonedTlpSev.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.poisonedTlpSev.Location = new System.Drawing.Point(8, 64);
			this.poisonedTlpSev.Name = "poisonedTlpSev";
			this.poisonedTlpSev.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.poisonedTlpSev.Size = new System.Drawing.Size(168, 24);
			this.poisonedTlpSev.TabIndex = 2;
			this.poisonedTlpSev.Text = "Poisoned TLP";
			this.poisonedTlpSev.Click += new System.EventHandler(this.PoisonedTlpSev_Click);
			// 
			// dataLinkProtocolErrorSev
			// 
			this.dataLinkProtocolErrorSev.AutoCheck = false;
			this.dataLinkProtocolErrorSev.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.dataLinkProtocolErrorSev.Location = new System.Drawing.Point(8, 16);
			this.dataLinkProtocolErrorSev.Name = "dataLinkProtocolErrorSev";
			this.dataLinkProtocolErrorSev.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.dataLinkProtocolErrorSev.Size = new System.Drawing.Size(168, 24);
			this.dataLinkProtocolErrorSev.TabIndex = 1;
			this.dataLinkProtocolErrorSev.Text = "Data Link Protocol Error";
			this.dataLinkProtocolErrorSev.Click += new System.EventHandler(this.DataLinkProtocolErrorSev_Click);
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.ACSViolationMask);
			this.groupBox2.Controls.Add(this.SurpriseDownErrorMask);
			this.groupBox2.Controls.Add(this.unsupportedRequestErrorMask);
			this.groupBox2.Controls.Add(this.ecrcErrorMask);
			this.groupBox2.Controls.Add(this.malformedTlpMask);
			this.groupBox2.Controls.Add(this.receiverOverflowMask);
			this.groupBox2.Controls.Add(this.unexpectedCompletionMask);
			this.groupBox2.Controls.Add(this.completerAbortMask);
			this.groupBox2.Controls.Add(this.completionTimeoutMask);
			this.groupBox2.Controls.Add(this.flowControlProtocolErrorMask);
			this.groupBox2.Controls.Add(this.poisonedTlpMask);
			this.groupBox2.Controls.Add(this.dataLinkProtocolErrorMask);
			this.groupBox2.Location = new System.Drawing.Point(200, 8);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(184, 318);
			this.groupBox2.TabIndex = 1;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Mask";
			// 
			// ACSViolationMask
			// 
			this.ACSViolationMask.AutoCheck = false;
			this.ACSViolationMask.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.ACSViolationMask.Location = new System.Drawing.Point(8, 281);
			this.ACSViolationMask.Name = "ACSViolationMask";
			this.ACSViolationMask.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.ACSViolationMask.Size = new System.Drawing.Size(168, 24);
			this.ACSViolationMask.TabIndex = 12;
			this.ACSViolationMask.Text = "ACS Violation";
			this.ACSViolationMask.Click += new System.EventHandler(this.ACSViolationMask_Click);
			// 
			// SurpriseDownErrorMask
			// 
			this.SurpriseDownErrorMask.AutoCheck = false;
			this.SurpriseDownErrorMask.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.SurpriseDownErrorMask.Location = new System.Drawing.Point(8, 40);
			this.SurpriseDownErrorMask.Name = "SurpriseDownErrorMask";
			this.SurpriseDownErrorMask.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.SurpriseDownErrorMask.Size = new System.Drawing.Size(168, 24);
			this.SurpriseDownErrorMask.TabIndex = 11;
			this.SurpriseDownErrorMask.Text = "Surprise Down Error";
			this.SurpriseDownErrorMask.Click += new System.EventHandler(this.SurpriseDownErrorMask_Click);
			// 
			// unsupportedRequestErrorMask
			// 
			this.unsupportedRequestErrorMask.AutoCheck = false;
			this.unsupportedRequestErrorMask.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.unsupportedRequestErrorMask.Location = new System.Drawing.Point(8, 256);
			this.unsupportedRequestErrorMask.Name = "unsupportedRequestErrorMask";
			this.unsupportedRequestErrorMask.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.unsupportedRequestErrorMask.Size = new System.Drawing.Size(168, 24);
			this.unsupportedRequestErrorMask.TabIndex = 10;
			this.unsupportedRequestErrorMask.Text = "Unsupported Request Error";
			this.unsupportedRequestErrorMask.Click += new System.EventHandler(this.UnsupportedRequestErrorMask_Click);
			// 
			// ecrcErrorMask
			// 
			this.ecrcErrorMask.AutoCheck = false;
			this.ecrcErrorMask.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.ecrcErrorMask.Location = new System.Drawing.Point(8, 232);
			this.ecrcErrorMask.Name = "ecrcErrorMask";
			this.ecrcErrorMask.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.ecrcErrorMask.Size = new System.Drawing.Size(168, 24);
			this.ecrcErrorMask.TabIndex = 9;
			this.ecrcErrorMask.Text = "ECRC Error";
			this.ecrcErrorMask.Click += new System.EventHandler(this.EcrcErrorMask_Click);
			// 
			// malformedTlpMask
			// 
			this.malformedTlpMask.AutoCheck = false;
			this.malformedTlpMask.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.malformedTlpMask.Location = new System.Drawing.Point(8, 208);
			this.malformedTlpMask.Name = "malformedTlpMask";
			this.malformedTlpMask.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.malformedTlpMask.Size = new System.Drawing.Size(168, 24);
			this.malformedTlpMask.TabIndex = 8;
			this.malformedTlpMask.Text = "Malformed TLP";
			this.malformedTlpMask.Click += new System.EventHandler(this.MalformedTlpMask_Click);
			// 
			// receiverOverflowMask
			// 
			this.receiverOverflowMask.AutoCheck = false;
			this.receiverOverflowMask.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.receiverOverflowMask.Location = new System.Drawing.Point(8, 184);
			this.receiverOverflowMask.Name = "receiverOverflowMask";
			this.receiverOverflowMask.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.receiverOverflowMask.Size = new System.Drawing.Size(168, 24);
			this.receiverOverflowMask.TabIndex = 7;
			this.receiverOverflowMask.Text = "Receiver Overflow";
			this.receiverOverflowMask.Click += new System.EventHandler(this.ReceiverOverflowMask_Click);
			// 
			// unexpectedCompletionMask
			// 
			this.unexpectedCompletionMask.AutoCheck = false;
			this.unexpectedCompletionMask.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.unexpectedCompletionMask.Location = new System.Drawing.Point(8, 160);
			this.unexpectedCompletionMask.Name = "unexpectedCompletionMask";
			this.unexpectedCompletionMask.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.unexpectedCompletionMask.Size = new System.Drawing.Size(168, 24);
			this.unexpectedCompletionMask.TabIndex = 6;
			this.unexpectedCompletionMask.Text = "Unexpected Completion";
			this.unexpectedCompletionMask.Click += new System.EventHandler(this.UnexpectedCompletionMask_Click);
			// 
			// completerAbortMask
			// 
			this.completerAbortMask.AutoCheck = false;
			this.completerAbortMask.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.completerAbortMask.Location = new System.Drawing.Point(8, 136);
			this.completerAbortMask.Name = "completerAbortMask";
			this.completerAbortMask.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.completerAbortMask.Size = new System.Drawing.Size(168, 24);
			this.completerAbortMask.TabIndex = 5;
			this.completerAbortMask.Text = "Completer Abort";
			this.completerAbortMask.Click += new System.EventHandler(this.CompleterAbortMask_Click);
			// 
			// completionTimeoutMask
			// 
			this.completionTimeoutMask.AutoCheck = false;
			this.completionTimeoutMask.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.completionTimeoutMask.Location = new System.Drawing.Point(8, 112);
			this.completionTimeoutMask.Name = "completionTimeoutMask";
			this.completionTimeoutMask.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.completionTimeoutMask.Size = new System.Drawing.Size(168, 24);
			this.completionTimeoutMask.TabIndex = 4;
			this.completionTimeoutMask.Text = "Completion Timeout";
			this.completionTimeoutMask.Click += new System.EventHandler(this.CompletionTimeoutMask_Click);
			// 
			// flowControlProtocolErrorMask
			// 
			this.flowControlProtocolErrorMask.AutoCheck = false;
			this.flowControlProtocolErrorMask.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.flowControlProtocolErrorMask.Location = new System.Drawing.Point(8, 88);
			this.flowControlProtocolErrorMask.Name = "flowControlProtocolErrorMask";
			this.flowControlProtocolErrorMask.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.flowControlProtocolErrorMask.Size = new System.Drawing.Size(168, 24);
			this.flowControlProtocolErrorMask.TabIndex = 3;
			this.flowControlProtocolErrorMask.Text = "Flow Control Protocol Error";
			this.flowControlProtocolErrorMask.Click += new System.EventHandler(this.FlowControlProtocolErrorMask_Click);
			// 
			// poisonedTlpMask
			// 
			this.poisonedTlpMask.AutoCheck = false;
			this.poisonedTlpMask.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.poisonedTlpMask.Location = new System.Drawing.Point(8, 64);
			this.poisonedTlpMask.Name = "poisonedTlpMask";
			this.poisonedTlpMask.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.poisonedTlpMask.Size = new System.Drawing.Size(168, 24);
			this.poisonedTlpMask.TabIndex = 2;
			this.poisonedTlpMask.Text = "Poisoned TLP";
			this.poisonedTlpMask.Click += new System.EventHandler(this.PoisonedTlpMask_Click);
			// 
			// dataLinkProtocolErrorMask
			// 
			this.dataLinkProtocolErrorMask.AutoCheck = false;
			this.dataLinkProtocolErrorMask.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.dataLinkProtocolErrorMask.Location = new System.Drawing.Point(8, 16);
			this.dataLinkProtocolErrorMask.Name = "dataLinkProtocolErrorMask";
			this.dataLinkProtocolErrorMask.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.dataLinkProtocolErrorMask.Size = new System.Drawing.Size(168, 24);
			this.dataLinkProtocolErrorMask.TabIndex = 1;
			this.dataLinkProtocolErrorMask.Text = "Data Link Protocol Error";
			this.dataLinkProtocolErrorMask.Click += new System.EventHandler(this.DataLinkProtocolErrorMask_Click);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.ACSViolationStatus);
			this.groupBox1.Controls.Add(this.unsupportedRequestErrorStatus);
			this.groupBox1.Controls.Add(this.ecrcErrorStatus);
			this.groupBox1.Controls.Add(this.malformedTlpStatus);
			this.groupBox1.Controls.Add(this.SurpriseDownErrorStatus);
			this.groupBox1.Controls.Add(this.receiverOverflowStatus);
			this.groupBox1.Controls.Add(this.unexpectedCompletionStatus);
			this.groupBox1.Controls.Add(this.completerAbortStatus);
			this.groupBox1.Controls.Add(this.completionTimeoutStatus);
			this.groupBox1.Controls.Add(this.flowControlProtocolErrorStatus);
			this.groupBox1.Controls.Add(this.poisonedTlpStatus);
			this.groupBox1.Controls.Add(this.dataLinkProtocolErrorStatus);
			this.groupBox1.Location = new System.Drawing.Point(8, 8);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(184, 318);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Status";
			// 
			// ACSViolationStatus
			// 
			this.ACSViolationStatus.AutoCheck = false;
			this.ACSViolationStatus.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.ACSViolationStatus.Location = new System.Drawing.Point(8, 281);
			this.ACSViolationStatus.Name = "ACSViolationStatus";
			this.ACSViolationStatus.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.ACSViolationStatus.Size = new System.Drawing.Size(168, 24);
			this.ACSViolationStatus.TabIndex = 11;
			this.ACSViolationStatus.Text = "ACS Violation";
			this.ACSViolationStatus.Click += new System.EventHandler(this.ACSViolationStatus_Click);
			// 
			// unsupportedRequestErrorStatus
			// 
			this.unsupportedRequestErrorStatus.AutoCheck = false;
			this.unsupportedRequestErrorStatus.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.unsupportedRequestErrorStatus.Location = new System.Drawing.Point(8, 256);
			this.unsupportedRequestErrorStatus.Name = "unsupportedRequestErrorStatus";
			this.unsupportedRequestErrorStatus.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.unsupportedRequestErrorStatus.Size = new System.Drawing.Size(168, 24);
			this.unsupportedRequestErrorStatus.TabIndex = 10;
			this.unsupportedRequestErrorStatus.Text = "Unsupported Request Error";
			this.unsupportedRequestErrorStatus.Click += new System.EventHandler(this.UnsupportedRequestErrorStatus_Click);
			// 
			// ecrcErrorStatus
			// 
			this.ecrcErrorStatus.AutoCheck = false;
			this.ecrcErrorStatus.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.ecrcErrorStatus.Location = new System.Drawing.Point(8, 232);
			this.ecrcErrorStatus.Name = "ecrcErrorStatus";
			this.ecrcErrorStatus.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.ecrcErrorStatus.Size = new System.Drawing.Size(168, 24);
			this.ecrcErrorStatus.TabIndex = 9;
			this.ecrcErrorStatus.Text = "ECRC Error";
			this.ecrcErrorStatus.Click += new System.EventHandler(this.EcrcErrorStatus_Click);
			// 
			// malformedTlpStatus
			// 
			this.malformedTlpStatus.AutoCheck = false;
			this.malformedTlpStatus.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.malformedTlpStatus.Location = new System.Drawing.Point(8, 208);
			this.malformedTlpStatus.Name = "malformedTlpStatus";
			this.malformedTlpStatus.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.malformedTlpStatus.Size = new System.Drawing.Size(168, 24);
			this.malformedTlpStatus.TabIndex = 8;
			this.malformedTlpStatus.Text = "Malformed TLP";
			this.malformedTlpStatus.Click += new System.EventHandler(this.MalformedTlpStatus_Click);
			// 
			// SurpriseDownErrorStatus
			// 
			this.SurpriseDownErrorStatus.AutoCheck = false;
			this.SurpriseDownErrorStatus.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.SurpriseDownErrorStatus.Location = new System.Drawing.Point(8, 40);
			this.SurpriseDownErrorStatus.Name = "SurpriseDownErrorStatus";
			this.SurpriseDownErrorStatus.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.SurpriseDownErrorStatus.Size = new System.Drawing.Size(168, 24);
			this.SurpriseDownErrorStatus.TabIndex = 0;
			this.SurpriseDownErrorStatus.Text = "Surprise Down Error";
			this.SurpriseDownErrorStatus.Click += new System.EventHandler(this.SurpriseDownErrorStatus_Click);
			// 
			// receiverOverflowStatus
			// 
			this.receiverOverflowStatus.AutoCheck = false;
			this.receiverOverflowStatus.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.receiverOverflowStatus.Location = new System.Drawing.Point(8, 184);
			this.receiverOverflowStatus.Name = "receiverOverflowStatus";
			this.receiverOverflowStatus.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.receiverOverflowStatus.Size = new System.Drawing.Size(168, 24);
			this.receiverOverflowStatus.TabIndex = 7;
			this.receiverOverflowStatus.Text = "Receiver Overflow";
			this.receiverOverflowStatus.Click += new System.EventHandler(this.ReceiverOverflowStatus_Click);
			// 
			// unexpectedCompletionStatus
			// 
			this.unexpectedCompletionStatus.AutoCheck = false;
			this.unexpectedCompletionStatus.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.unexpectedCompletionStatus.Location = new System.Drawing.Point(8, 160);
			this.unexpectedCompletionStatus.Name = "unexpectedCompletionStatus";
			this.unexpectedCompletionStatus.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.unexpectedCompletionStatus.Size = new System.Drawing.Size(168, 24);
			this.unexpectedCompletionStatus.TabIndex = 6;
			this.unexpectedCompletionStatus.Text = "Unexpected Completion";
			this.unexpectedCompletionStatus.Click += new System.EventHandler(this.UnexpectedCompletionStatus_Click);
			// 
			// completerAbortStatus
			// 
			this.completerAbortStatus.AutoCheck = false;
			this.completerAbortStatus.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.completerAbortStatus.Location = new System.Drawing.Point(8, 136);
			this.completerAbortStatus.Name = "completerAbortStatus";
			this.completerAbortStatus.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.completerAbortStatus.Size = new System.Drawing.Size(168, 24);
			this.completerAbortStatus.TabIndex = 5;
			this.completerAbortStatus.Text = "Completer Abort";
			this.completerAbortStatus.Click += new System.EventHandler(this.CompleterAbortStatus_Click);
			// 
			// completionTimeoutStatus
			// 
			this.completionTimeoutStatus.AutoCheck = false;
			this.completionTimeoutStatus.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.completionTimeoutStatus.Location = new System.Drawing.Point(8, 112);
			this.completionTimeoutStatus.Name = "completionTimeoutStatus";
			this.completionTimeoutStatus.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.completionTimeoutStatus.Size = new System.Drawing.Size(168, 24);
			this.completionTimeoutStatus.TabIndex = 4;
			this.completionTimeoutStatus.Text = "Completion Timeout";
			this.completionTimeoutStatus.Click += new System.EventHandler(this.CompletionTimeoutStatus_Click);
			// 
			// flowControlProtocolErrorStatus
			// 
			this.flowControlProtocolErrorStatus.AutoCheck = false;
			this.flowControlProtocolErrorStatus.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.flowControlProtocolErrorStatus.Location = new System.Drawing.Point(8, 88);
			this.flowControlProtocolErrorStatus.Name = "flowControlProtocolErrorStatus";
			this.flowControlProtocolErrorStatus.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.flowControlProtocolErrorStatus.Size = new System.Drawing.Size(168, 24);
			this.flowControlProtocolErrorStatus.TabIndex = 3;
			this.flowControlProtocolErrorStatus.Text = "Flow Control Protocol Error";
			this.flowControlProtocolErrorStatus.Click += new System.EventHandler(this.FlowControlProtocolErrorStatus_Click);
			// 
			// poisonedTlpStatus
			// 
			this.poisonedTlpStatus.AutoCheck = false;
			this.poisonedTlpStatus.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.poisonedTlpStatus.Location = new System.Drawing.Point(8, 64);
			this.poisonedTlpStatus.Name = "poisonedTlpStatus";
			this.poisonedTlpStatus.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.poisonedTlpStatus.Size = new System.Drawing.Size(168, 24);
			this.poisonedTlpStatus.TabIndex = 2;
			this.poisonedTlpStatus.Text = "Poisoned TLP";
			this.poisonedTlpStatus.Click += new System.EventHandler(this.PoisonedTlpStatus_Click);
			// 
			// dataLinkProtocolErrorStatus
			// 
			this.dataLinkProtocolErrorStatus.AutoCheck = false;
			this.dataLinkProtocolErrorStatus.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.dataLinkProtocolErrorStatus.Location = new System.Drawing.Point(8, 16);
			this.dataLinkProtocolErrorStatus.Name = "dataLinkProtocolErrorStatus";
			this.dataLinkProtocolErrorStatus.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.dataLinkProtocolErrorStatus.Size = new System.Drawing.Size(168, 24);
			this.dataLinkProtocolErrorStatus.TabIndex = 1;
			this.dataLinkProtocolErrorStatus.Text = "Data Link Protocol Error";
			this.dataLinkProtocolErrorStatus.Click += new System.EventHandler(this.DataLinkProtocolErrorStatus_Click);
			// 
			// correctableErrorPage
			// 
			this.correctableErrorPage.Controls.Add(this.groupBox5);
			this.correctableErrorPage.Controls.Add(this.groupBox4);
			this.correctableErrorPage.Location = new System.Drawing.Point(4, 22);
			this.correctableErrorPage.Name = "correctableErrorPage";
			this.correctableErrorPage.Size = new System.Drawing.Size(584, 350);
			this.correctableErrorPage.TabIndex = 1;
			this.correctableErrorPage.Text = "Correctable Error";
			// 
			// groupBox5
			// 
			this.groupBox5.Controls.Add(this.AdvisoryNonFatalErrorMask);
			this.groupBox5.Controls.Add(this.replayTimerTimeoutMask);
			this.groupBox5.Controls.Add(this.replayNumRolloverMask);
			this.groupBox5.Controls.Add(this.badDllpMask);
			this.groupBox5.Controls.Add(this.badTlpMask);
			this.groupBox5.Controls.Add(this.receiverErrorMask);
			this.groupBox5.Location = new System.Drawing.Point(200, 8);
			this.groupBox5.Name = "groupBox5";
			this.groupBox5.Size = new System.Drawing.Size(184, 172);
			this.groupBox5.TabIndex = 2;
			this.groupBox5.TabStop = false;
			this.groupBox5.Text = "Mask";
			// 
			// AdvisoryNonFatalErrorMask
			// 
			this.AdvisoryNonFatalErrorMask.AutoCheck = false;
			this.AdvisoryNonFatalErrorMask.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.AdvisoryNonFatalErrorMask.Location = new System.Drawing.Point(8, 137);
			this.AdvisoryNonFatalErrorMask.Name = "AdvisoryNonFatalErrorMask";
			this.AdvisoryNonFatalErrorMask.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.AdvisoryNonFatalErrorMask.Size = new System.Drawing.Size(168, 24);
			this.AdvisoryNonFatalErrorMask.TabIndex = 6;
			this.AdvisoryNonFatalErrorMask.Text = "Advisory Non-Fatal Error";
			this.AdvisoryNonFatalErrorMask.Click += new System.EventHandler(this.AdvisoryNonFatalErrorMask_Click);
			// 
			// replayTimerTimeoutMask
			// 
			this.replayTimerTimeoutMask.AutoCheck = false;
			this.replayTimerTimeoutMask.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.replayTimerTimeoutMask.Location = new System.Drawing.Point(8, 112);
			this.replayTimerTimeoutMask.Name = "replayTimerTimeoutMask";
			this.replayTimerTimeoutMask.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.replayTimerTimeoutMask.Size = new System.Drawing.Size(168, 24);
			this.replayTimerTimeoutMask.TabIndex = 4;
			this.replayTimerTimeoutMask.Text = "Replay Timer Timeout";
			this.replayTimerTimeoutMask.Click += new System.EventHandler(this.ReplayTimerTimeoutMask_Click);
			// 
			// replayNumRolloverMask
			// 
			this.replayNumRolloverMask.AutoCheck = false;
			this.replayNumRolloverMask.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.replayNumRolloverMask.Location = new System.Drawing.Point(8, 88);
			this.replayNumRolloverMask.Name = "replayNumRolloverMask";
			this.replayNumRolloverMask.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.replayNumRolloverMask.Size = new System.Drawing.Size(168, 24);
			this.replayNumRolloverMask.TabIndex = 3;
			this.replayNumRolloverMask.Text = "REPLAY_NUM_Rollover";
			this.replayNumRolloverMask.Click += new System.EventHandler(this.ReplayNumRolloverMask_Click);
			// 
			// badDllpMask
			// 
			this.badDllpMask.AutoCheck = false;
			this.badDllpMask.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.badDllpMask.Location = new System.Drawing.Point(8, 64);
			this.badDllpMask.Name = "badDllpMask";
			this.badDllpMask.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.badDllpMask.Size = new System.Drawing.Size(168, 24);
			this.badDllpMask.TabIndex = 2;
			this.badDllpMask.Text = "Bad DLLP";
			this.badDllpMask.Click += new System.EventHandler(this.BadDllpMask_Click);
			// 
			// badTlpMask
			// 
			this.badTlpMask.AutoCheck = false;
			this.badTlpMask.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.badTlpMask.Location = new System.Drawing.Point(8, 40);
			this.badTlpMask.Name = "badTlpMask";
			this.badTlpMask.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.badTlpMask.Size = new System.Drawing.Size(168, 24);
			this.badTlpMask.TabIndex = 1;
			this.badTlpMask.Text = "Bad TLP";
			this.badTlpMask.Click += new System.EventHandler(this.BadTlpMask_Click);
			// 
			// receiverErrorMask
			// 
			this.receiverErrorMask.AutoCheck = false;
			this.receiverErrorMask.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.receiverErrorMask.Location = new System.Drawing.Point(8, 16);
			this.receiverErrorMask.Name = "receiverErrorMask";
			this.receiverErrorMask.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.receiverErrorMask.Size = new System.Drawing.Size(168, 24);
			this.receiverErrorMask.TabIndex = 0;
			this.receiverErrorMask.Text = "Receiver Error";
			this.receiverErrorMask.Click += new System.EventHandler(this.ReceiverErrorMask_Click);
			// 
			// groupBox4
			// 
			this.groupBox4.Controls.Add(this.AdvisoryNonFatalErrorStatus);
			this.groupBox4.Controls.Add(this.replayTimerTimeoutStatus);
			this.groupBox4.Controls.Add(this.replayNumRolloverStatus);
			this.groupBox4.Controls.Add(this.badDllpStatus);
			this.groupBox4.Controls.Add(this.badTlpStatus);
			this.groupBox4.Controls.Add(this.receiverErrorStatus);
			this.groupBox4.Location = new System.Drawing.Point(8, 8);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.Size = new System.Drawing.Size(184, 172);
			this.groupBox4.TabIndex = 1;
			this.groupBox4.TabStop = false;
			this.groupBox4.Text = "Status";
			// 
			// AdvisoryNonFatalErrorStatus
			// 
			this.AdvisoryNonFatalErrorStatus.AutoCheck = false;
			this.AdvisoryNonFatalErrorStatus.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.AdvisoryNonFatalErrorStatus.Location = new System.Drawing.Point(8, 137);
			this.AdvisoryNonFatalErrorStatus.Name = "AdvisoryNonFatalErrorStatus";
			this.AdvisoryNonFatalErrorStatus.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.AdvisoryNonFatalErrorStatus.Size = new System.Drawing.Size(168, 24);
			this.AdvisoryNonFatalErrorStatus.TabIndex = 5;
			this.AdvisoryNonFatalErrorStatus.Text = "Advisory Non-Fatal Error";
			this.AdvisoryNonFatalErrorStatus.Click += new System.EventHandler(this.AdvisoryNonFatalErrorStatus_Click);
			// 
			// replayTimerTimeoutStatus
			// 
			this.replayTimerTimeoutStatus.AutoCheck = false;
			this.replayTimerTimeoutStatus.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.replayTimerTimeoutStatus.Location = new System.Drawing.Point(8, 112);
			this.replayTimerTimeoutStatus.Name = "replayTimerTimeoutStatus";
			this.replayTimerTimeoutStatus.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.replayTimerTimeoutStatus.Size = new System.Drawing.Size(168, 24);
			this.replayTimerTimeoutStatus.TabIndex = 4;
			this.replayTimerTimeoutStatus.Text = "Replay Timer Timeout";
			this.replayTimerTimeoutStatus.Click += new System.EventHandler(this.ReplayTimerTimeoutStatus_Click);
			// 
			// replayNumRolloverStatus
			// 
			this.replayNumRolloverStatus.AutoCheck = false;
			this.replayNumRolloverStatus.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.replayNumRolloverStatus.Location = new System.Drawing.Point(8, 88);
			this.replayNumRolloverStatus.Name = "replayNumRolloverStatus";
			this.replayNumRolloverStatus.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.replayNumRolloverStatus.Size = new System.Drawing.Size(168, 24);
			this.replayNumRolloverStatus.TabIndex = 3;
			this.replayNumRolloverStatus.Text = "REPLAY_NUM_Rollover";
			this.replayNumRolloverStatus.Click += new System.EventHandler(this.ReplayNumRolloverStatus_Click);
			// 
			// badDllpStatus
			// 
			this.badDllpStatus.AutoCheck = false;
			this.badDllpStatus.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.badDllpStatus.Location = new System.Drawing.Point(8, 64);
			this.badDllpStatus.Name = "badDllpStatus";
			this.badDllpStatus.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.badDllpStatus.Size = new System.Drawing.Size(168, 24);
			this.badDllpStatus.TabIndex = 2;
			this.badDllpStatus.Text = "Bad DLLP";
			this.badDllpStatus.Click += new System.EventHandler(this.BadDllpStatus_Click);
			// 
			// badTlpStatus
			// 
			this.badTlpStatus.AutoCheck = false;
			this.badTlpStatus.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.badTlpStatus.Location = new System.Drawing.Point(8, 40);
			this.badTlpStatus.Name = "badTlpStatus";
			this.badTlpStatus.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.badTlpStatus.Size = new System.Drawing.Size(168, 24);
			this.badTlpStatus.TabIndex = 1;
			this.badTlpStatus.Text = "Bad TLP";
			this.badTlpStatus.Click += new System.EventHandler(this.BadTlpStatus_Click);
			// 
			// receiverErrorStatus
			// 
			this.receiverErrorStatus.AutoCheck = false;
			this.receiverErrorStatus.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.receiverErrorStatus.Location = new System.Drawing.Point(8, 16);
			this.receiverErrorStatus.Name = "receiverErrorStatus";
			this.receiverErrorStatus.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.receiverErrorStatus.Size = new System.Drawing.Size(168, 24);
			this.receiverErrorStatus.TabIndex = 0;
			this.receiverErrorStatus.Text = "Receiver Error";
			this.receiverErrorStatus.Click += new System.EventHandler(this.ReceiverErrorStatus_Click);
			// 
			// capabilitiesPage
			// 
			this.capabilitiesPage.Controls.Add(this.firstErrorPointerText);
			this.capabilitiesPage.Controls.Add(this.label2);
			this.capabilitiesPage.Controls.Add(this.ecrcGenerationCapable);
			this.capabilitiesPage.Controls.Add(this.ecrcGenerationEnable);
			this.capabilitiesPage.Controls.Add(this.ecrcCheckCapable);
			this.capabilitiesPage.Controls.Add(this.ecrcCheckEnable);
			this.capabilitiesPage.Location = new System.Drawing.Point(4, 22);
			this.capabilitiesPage.Name = "capabilitiesPage";
			this.capabilitiesPage.Size = new System.Drawing.Size(584, 350);
			this.capabilitiesPage.TabIndex = 2;
			this.capabilitiesPage.Text = "Capabilities and Control";
			// 
			// firstErrorPointerText
			// 
			this.firstErrorPointerText.Location = new System.Drawing.Point(120, 8);
			this.firstErrorPointerText.Name = "firstErrorPointerText";
			this.firstErrorPointerText.ReadOnly = true;
			this.firstErrorPointerText.Size = new System.Drawing.Size(48, 20);
			this.firstErrorPointerText.TabIndex = 5;
			this.firstErrorPointerText.Text = "firstErrorPointerText";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 8);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(100, 20);
			this.label2.TabIndex = 4;
			this.label2.Text = "First Error Pointer";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// ecrcGenerationCapable
			// 
			this.ecrcGenerationCapable.AutoCheck = false;
			this.ecrcGenerationCapable.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.ecrcGenerationCapable.Location = new System.Drawing.Point(8, 32);
			this.ecrcGenerationCapable.Name = "ecrcGenerationCapable";
			this.ecrcGenerationCapable.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.ecrcGenerationCapable.Size = new System.Drawing.Size(168, 24);
			this.ecrcGenerationCapable.TabIndex = 0;
			this.ecrcGenerationCapable.Text = "ECRC Generation Capable";
			// 
			// ecrcGenerationEnable
			// 
			this.ecrcGenerationEnable.AutoCheck = false;
			this.ecrcGenerationEnable.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.ecrcGenerationEnable.Location = new System.Drawing.Point(8, 56);
			this.ecrcGenerationEnable.Name = "ecrcGenerationEnable";
			this.ecrcGenerationEnable.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.ecrcGenerationEnable.Size = new System.Drawing.Size(168, 24);
			this.ecrcGenerationEnable.TabIndex = 1;
			this.ecrcGenerationEnable.Text = "ECRC Generation Enable";
			this.ecrcGenerationEnable.Click += new System.EventHandler(this.EcrcGenerationEnable_Click);
			// 
			// ecrcCheckCapable
			// 
			this.ecrcCheckCapable.AutoCheck = false;
			this.ecrcCheckCapable.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.ecrcCheckCapable.Location = new System.Drawing.Point(8, 80);
			this.ecrcCheckCapable.Name = "ecrcCheckCapable";
			this.ecrcCheckCapable.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.ecrcCheckCapable.Size = new System.Drawing.Size(168, 24);
			this.ecrcCheckCapable.TabIndex = 2;
			this.ecrcCheckCapable.Text = "ECRC Check Capable";
			// 
			// ecrcCheckEnable
			// 
			this.ecrcCheckEnable.AutoCheck = false;
			this.ecrcCheckEnable.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.ecrcCheckEnable.Location = new System.Drawing.Point(8, 104);
			this.ecrcCheckEnable.Name = "ecrcCheckEnable";
			this.ecrcCheckEnable.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.ecrcCheckEnable.Size = new System.Drawing.Size(168, 24);
			this.ecrcCheckEnable.TabIndex = 3;
			this.ecrcCheckEnable.Text = "ECRC Check Enable";
			this.ecrcCheckEnable.Click += new System.EventHandler(this.EcrcCheckEnable_Click);
			// 
			// headerLogPage
			// 
			this.headerLogPage.Controls.Add(this.headerLogList);
			this.headerLogPage.Location = new System.Drawing.Point(4, 22);
			this.headerLogPage.Name = "headerLogPage";
			this.headerLogPage.Size = new System.Drawing.Size(584, 350);
			this.headerLogPage.TabIndex = 3;
			this.headerLogPage.Text = "Header Log";
			// 
			// headerLogList
			// 
			this.headerLogList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
			this.headerLogList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.headerLogList.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            listViewItem1,
            listViewItem2,
            listViewItem3,
            listViewItem4});
			this.headerLogList.Location = new System.Drawing.Point(8, 8);
			this.headerLogList.Name = "headerLogList";
			this.headerLogList.Size = new System.Drawing.Size(160, 120);
			this.headerLogList.TabIndex = 0;
			this.headerLogList.UseCompatibleStateImageBehavior = false;
			this.headerLogList.View = System.Windows.Forms.View.Details;
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "DW #";
			this.columnHeader1.Width = 43;
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "Data";
			this.columnHeader2.Width = 93;
			// 
			// rootErrorPage
			// 
			this.rootErrorPage.Controls.Add(this.groupBox8);
			this.rootErrorPage.Controls.Add(this.groupBox7);
			this.rootErrorPage.Controls.Add(this.groupBox6);
			this.rootErrorPage.Location = new System.Drawing.Point(4, 22);
			this.rootErrorPage.Name = "rootErrorPage";
			this.rootErrorPage.Size = new System.Drawing.Size(584, 350);
			this.rootErrorPage.TabIndex = 4;
			this.rootErrorPage.Text = "Root Error";
			// 
			// groupBox8
			// 
			this.groupBox8.Controls.Add(this.errFatalSourceText);
			this.groupBox8.Controls.Add(this.errCorSourceText);
			this.groupBox8.Controls.Add(this.label6);
			this.groupBox8.Controls.Add(this.label5);
			this.groupBox8.Location = new System.Drawing.Point(8, 128);
			this.groupBox8.Name = "groupBox8";
			this.groupBox8.Size = new System.Drawing.Size(216, 96);
			this.groupBox8.TabIndex = 4;
			this.groupBox8.TabStop = false;
			this.groupBox8.Text = "Source Identification";
			// 
			// errFatalSourceText
			// 
			this.errFatalSourceText.Location = new System.Drawing.Point(144, 48);
			this.errFatalSourceText.Name = "errFatalSourceText";
			this.errFatalSourceText.ReadOnly = true;
			this.errFatalSourceText.Size = new System.Drawing.Size(64, 20);
			this.errFatalSourceText.TabIndex = 3;
			this.errFatalSourceText.Text = "textBox2";
			// 
			// errCorSourceText
			// 
			this.errCorSourceText.Location = new System.Drawing.Point(144, 24);
			this.errCorSourceText.Name = "errCorSourceText";
			this.errCorSourceText.ReadOnly = true;
			this.errCorSourceText.Size = new System.Drawing.Size(64, 20);
			this.errCorSourceText.TabIndex = 2;
			this.errCorSourceText.Text = "textBox1";
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(8, 48);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(136, 20);
			this.label6.TabIndex = 1;
			this.label6.Text = "ERR_FATAL/NONFATAL";
			this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(8, 24);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(100, 20);
			this.label5.TabIndex = 0;
			this.label5.Text = "ERR_COR";
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// groupBox7
			// 
			this.groupBox7.Controls.Add(this.advancedErrorMessageNumber);
			this.groupBox7.Controls.Add(this.label3);
			this.groupBox7.Controls.Add(this.fatalErrorMessagesReceived);
			this.groupBox7.Controls.Add(this.nonFatalErrorMessagesReceived);
			this.groupBox7.Controls.Add(this.firstUncorrectableFatal);
			this.groupBox7.Controls.Add(this.multipleErrFatalReceived);
			this.groupBox7.Controls.Add(this.errFatalReceived);
			this.groupBox7.Controls.Add(this.multipleErrCorReceived);
			this.groupBox7.Controls.Add(this.errCorReceived);
			this.groupBox7.Location = new System.Drawing.Point(232, 8);
			this.groupBox7.Name = "groupBox7";
			this.groupBox7.Size = new System.Drawing.Size(272, 216);
			this.groupBox7.TabIndex = 3;
			this.groupBox7.TabStop = false;
			this.groupBox7.Text = "Status";
			// 
			// advancedErrorMessageNumber
			// 
			this.advancedErrorMessageNumber.Location = new System.Drawing.Point(224, 184);
			this.advancedErrorMessageNumber.Name = "advancedErrorMessageNumber";
			this.advancedErrorMessageNumber.ReadOnly = true;
			this.advancedErrorMessageNumber.Size = new System.Drawing.Size(40, 20);
			this.advancedErrorMessageNumber.TabIndex = 8;
			this.advancedErrorMessageNumber.Text = "textBox2";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(8, 184);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(224, 20);
			this.label3.TabIndex = 7;
			this.label3.Text = "Advanced Error Interrupt Message Number";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// fatalErrorMessagesReceived
			// 
			this.fatalErrorMessagesReceived.AutoCheck = false;
			this.fatalErrorMessagesReceived.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.fatalErrorMessagesReceived.Location = new System.Drawing.Point(8, 160);
			this.fatalErrorMessagesReceived.Name = "fatalErrorMessagesReceived";
			this.fatalErrorMessagesReceived.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.fatalErrorMessagesReceived.Size = new System.Drawing.Size(256, 24);
			this.fatalErrorMessagesReceived.TabIndex = 6;
			this.fatalErrorMessagesReceived.Text = "Fatal Error Messages Received";
			this.fatalErrorMessagesReceived.Click += new System.EventHandler(this.FatalErrorMessagesReceived_Click);
			// 
			// nonFatalErrorMessagesReceived
			// 
			this.nonFatalErrorMessagesReceived.AutoCheck = false;
			this.nonFatalErrorMessagesReceived.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.nonFatalErrorMessagesReceived.Location = new System.Drawing.Point(8, 136);
			this.nonFatalErrorMessagesReceived.Name = "nonFatalErrorMessagesReceived";
			this.nonFatalErrorMessagesReceived.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.nonFatalErrorMessagesReceived.Size = new System.Drawing.Size(256, 24);
			this.nonFatalErrorMessagesReceived.TabIndex = 5;
			this.nonFatalErrorMessagesReceived.Text = "Non-Fatal Error Messages Received";
			this.nonFatalErrorMessagesReceived.Click += new System.EventHandler(this.NonFatalErrorMessagesReceived_Click);
			// 
			// firstUncorrectableFatal
			// 
			this.firstUncorrectableFatal.AutoCheck = false;
			this.firstUncorrectableFatal.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.firstUncorrectableFatal.Location = new System.Drawing.Point(8, 112);
			this.firstUncorrectableFatal.Name = "firstUncorrectableFatal";
			this.firstUncorrectableFatal.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.firstUncorrectableFatal.Size = new System.Drawing.Size(256, 24);
			this.firstUncorrectableFatal.TabIndex = 4;
			this.firstUncorrectableFatal.Text = "First Uncorrectable Fatal";
			this.firstUncorrectableFatal.Click += new System.EventHandler(this.FirstUncorrectableFatal_Click);
			// 
			// multipleErrFatalReceived
			// 
			this.multipleErrFatalReceived.AutoCheck = false;
			this.multipleErrFatalReceived.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.multipleErrFatalReceived.Location = new System.Drawing.Point(8, 88);
			this.multipleErrFatalReceived.Name = "multipleErrFatalReceived";
			this.multipleErrFatalReceived.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.multipleErrFatalReceived.Size = new System.Drawing.Size(256, 24);
			this.multipleErrFatalReceived.TabIndex = 3;
			this.multipleErrFatalReceived.Text = "Multiple ERR_FATAL/NONFATAL Received";
			this.multipleErrFatalReceived.Click += new System.EventHandler(this.MultipleErrFatalReceived_Click);
			// 
			// errFatalReceived
			// 
			this.errFatalReceived.AutoCheck = false;
			this.errFatalReceived.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.errFatalReceived.Location = new System.Drawing.Point(8, 64);
			this.errFatalReceived.Name = "errFatalReceived";
			this.errFatalReceived.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.errFatalReceived.Size = new System.Drawing.Size(256, 24);
			this.errFatalReceived.TabIndex = 2;
			this.errFatalReceived.Text = "ERR_FATAL/NONFATAL Received";
			this.errFatalReceived.Click += new System.EventHandler(this.ErrFatalReceived_Click);
			// 
			// multipleErrCorReceived
			// 
			this.multipleErrCorReceived.AutoCheck = false;
			this.multipleErrCorReceived.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.multipleErrCorReceived.Location = new System.Drawing.Point(8, 40);
			this.multipleErrCorReceived.Name = "multipleErrCorReceived";
			this.multipleErrCorReceived.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.multipleErrCorReceived.Size = new System.Drawing.Size(256, 24);
			this.multipleErrCorReceived.TabIndex = 1;
			this.multipleErrCorReceived.Text = "Multiple ERR_COR Received";
			this.multipleErrCorReceived.Click += new System.EventHandler(this.MultipleErrCorReceived_Click);
			// 
			// errCorReceived
			// 
			this.errCorReceived.AutoCheck = false;
			this.errCorReceived.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.errCorReceived.Location = new System.Drawing.Point(8, 16);
			this.errCorReceived.Name = "errCorReceived";
			this.errCorReceived.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.errCorReceived.Size = new System.Drawing.Size(256, 24);
			this.errCorReceived.TabIndex = 0;
			this.errCorReceived.Text = "ERR_COR Received";
			this.errCorReceived.Click += new System.EventHandler(this.ErrCorReceived_Click);
			// 
			// groupBox6
			// 
			this.groupBox6.Controls.Add(this.fatalErrorReportingEnable);
			this.groupBox6.Controls.Add(this.nonFatalErrorReportingEnable);
			this.groupBox6.Controls.Add(this.correctableErrorReportingEnable);
			this.groupBox6.Location = new System.Drawing.Point(8, 8);
			this.groupBox6.Name = "groupBox6";
			this.groupBox6.Size = new System.Drawing.Size(216, 112);
			this.groupBox6.TabIndex = 2;
			this.groupBox6.TabStop = false;
			this.groupBox6.Text = "Command";
			// 
			// fatalErrorReportingEnable
			// 
			this.fatalErrorReportingEnable.AutoCheck = false;
			this.fatalErrorReportingEnable.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.fatalErrorReportingEnable.Location = new System.Drawing.Point(8, 64);
			this.fatalErrorReportingEnable.Name = "fatalErrorReportingEnable";
			this.fatalErrorReportingEnable.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.fatalErrorReportingEnable.Size = new System.Drawing.Size(200, 24);
			this.fatalErrorReportingEnable.TabIndex = 2;
			this.fatalErrorReportingEnable.Text = "Fatal Error Reporting Enable";
			this.fatalErrorReportingEnable.Click += new System.EventHandler(this.FatalErrorReportingEnable_Click);
			// 
			// nonFatalErrorReportingEnable
			// 
			this.nonFatalErrorReportingEnable.AutoCheck = false;
			this.nonFatalErrorReportingEnable.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.nonFatalErrorReportingEnable.Location = new System.Drawing.Point(8, 40);
			this.nonFatalErrorReportingEnable.Name = "nonFatalErrorReportingEnable";
			this.nonFatalErrorReportingEnable.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.nonFatalErrorReportingEnable.Size = new System.Drawing.Size(200, 24);
			this.nonFatalErrorReportingEnable.TabIndex = 1;
			this.nonFatalErrorReportingEnable.Text = "Non-Fatal Error Reporting Enable";
			this.nonFatalErrorReportingEnable.Click += new System.EventHandler(this.NonFatalErrorReportingEnable_Click);
			// 
			// correctableErrorReportingEnable
			// 
			this.correctableErrorReportingEnable.AutoCheck = false;
			this.correctableErrorReportingEnable.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.correctableErrorReportingEnable.Location = new System.Drawing.Point(8, 16);
			this.correctableErrorReportingEnable.Name = "correctableErrorReportingEnable";
			this.correctableErrorReportingEnable.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.correctableErrorReportingEnable.Size = new System.Drawing.Size(200, 24);
			this.correctableErrorReportingEnable.TabIndex = 0;
			this.correctableErrorReportingEnable.Text = "Correctable Error Reporting Enable";
			this.correctableErrorReportingEnable.Click += new System.EventHandler(this.CorrectableErrorReportingEnable_Click);
			// 
			// secondaryUncorrectableErrorPage
			// 
			this.secondaryUncorrectableErrorPage.Controls.Add(this.groupBox10);
			this.secondaryUncorrectableErrorPage.Controls.Add(this.groupBox9);
			this.secondaryUncorrectableErrorPage.Controls.Add(this.groupBox11);
			this.secondaryUncorrectableErrorPage.Location = new System.Drawing.Point(4, 22);
			this.secondaryUncorrectableErrorPage.Name = "secondaryUncorrectableErrorPage";
			this.secondaryUncorrectableErrorPage.Size = new System.Drawing.Size(584, 350);
			this.secondaryUncorrectableErrorPage.TabIndex = 5;
			this.secondaryUncorrectableErrorPage.Text = "Sec. Uncorrectable Error";
			// 
			// groupBox10
			// 
			this.groupBox10.Controls.Add(this.internalBridgeErrorSev);
			this.groupBox10.Controls.Add(this.serrAssertionSev);
			this.groupBox10.Controls.Add(this.perrAssertionSev);
			this.groupBox10.Controls.Add(this.delayedTransactionTimerSev);
			this.groupBox10.Controls.Add(this.uncorrectableAddressSev);
			this.groupBox10.Controls.Add(this.uncorrectableAttributeSev);
			this.groupBox10.Controls.Add(this.uncorrectableDataSev);
			this.groupBox10.Controls.Add(this.uncorrectableSplitCompletionMessageDataSev);
			this.groupBox10.Controls.Add(this.unexpectedSplitCompletionSev);
			this.groupBox10.Controls.Add(this.receivedMasterAbortSev);
			this.groupBox10.Controls.Add(this.receivedTargetAbortSev);
			this.groupBox10.Controls.Add(this.masterAbortSplitCompletionSev);
			this.groupBox10.Controls.Add(this.targetAbortSplitCompletionSev);
			this.groupBox10.Location = new System.Drawing.Point(392, 8);
			this.groupBox10.Name = "groupBox10";
			this.groupBox10.Size = new System.Drawing.Size(184, 333);
			this.groupBox10.TabIndex = 5;
			this.groupBox10.TabStop = false;
			this.groupBox10.Text = "Severity (Checked equals Fatal)";
			// 
			// internalBridgeErrorSev
			// 
			this.internalBridgeErrorSev.AutoCheck = false;
			this.internalBridgeErrorSev.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.internalBridgeErrorSev.Location = new System.Drawing.Point(8, 304);
			this.internalBridgeErrorSev.Name = "internalBridgeErrorSev";
			this.internalBridgeErrorSev.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.internalBridgeErrorSev.Size = new System.Drawing.Size(168, 24);
			this.internalBridgeErrorSev.TabIndex = 12;
			this.internalBridgeErrorSev.Text = "Internal Bridge Error";
			this.internalBridgeErrorSev.Click += new System.EventHandler(this.InternalBridgeErrorSev_Click);
			// 
			// serrAssertionSev
			// 
			this.serrAssertionSev.AutoCheck = false;
			this.serrAssertionSev.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.serrAssertionSev.Location = new System.Drawing.Point(8, 280);
			this.serrAssertionSev.Name = "serrAssertionSev";
			this.serrAssertionSev.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.serrAssertionSev.Size = new System.Drawing.Size(168, 24);
			this.serrAssertionSev.TabIndex = 11;
			this.serrAssertionSev.Text = "SERR# Assertion Det.";
			this.serrAssertionSev.Click += new System.EventHandler(this.SerrAssertionSev_Click);
			// 
			// perrAssertionSev
			// 
			this.perrAssertionSev.AutoCheck = false;
			this.perrAssertionSev.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.perrAssertionSev.Location = new System.Drawing.Point(8, 256);
			this.perrAssertionSev.Name = "perrAssertionSev";
			this.perrAssertionSev.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.perrAssertionSev.Size = new System.Drawing.Size(168, 24);
			this.perrAssertionSev.TabIndex = 10;
			this.perrAssertionSev.Text = "PERR# Assertion Det.";
			this.perrAssertionSev.Click += new System.EventHandler(this.PerrAssertionSev_Click);
			// 
			// delayedTransactionTimerSev
			// 
			this.delayedTransactionTimerSev.AutoCheck = false;
			this.delayedTransactionTimerSev.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.delayedTransactionTimerSev.Location = new System.Drawing.Point(8, 232);
			this.delayedTransactionTimerSev.Name = "delayedTransactionTimerSev";
			this.delayedTransactionTimerSev.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.delayedTransactionTimerSev.Size = new System.Drawing.Size(168, 24);
			this.delayedTransactionTimerSev.TabIndex = 9;
			this.delayedTransactionTimerSev.Text = "Delayed Trans. Timer Exp.";
			this.delayedTransactionTimerSev.Click += new System.EventHandler(this.DelayedTransactionTimerSev_Click);
			// 
			// uncorrectableAddressSev
			// 
			this.uncorrectableAddressSev.AutoCheck = false;
			this.uncorrectableAddressSev.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.uncorrectableAddressSev.Location = new System.Drawing.Point(8, 208);
			this.uncorrectableAddressSev.Name = "uncorrectableAddressSev";
			this.uncorrectableAddressSev.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.uncorrectableAddressSev.Size = new System.Drawing.Size(168, 24);
			this.uncorrectableAddressSev.TabIndex = 8;
			this.uncorrectableAddressSev.Text = "Uncor. Address Error";
			this.uncorrectableAddressSev.Click += new System.EventHandler(this.UncorrectableAddressSev_Click);
			// 
			// uncorrectableAttributeSev
			// 
			this.uncorrectableAttributeSev.AutoCheck = false;
			this.uncorrectableAttributeSev.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.uncorrectableAttributeSev.Location = new System.Drawing.Point(8, 184);
			this.uncorrectableAttributeSev.Name = "uncorrectableAttributeSev";
			this.uncorrectableAttributeSev.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.uncorrectableAttributeSev.Size = new System.Drawing.Size(168, 24);
			this.uncorrectableAttributeSev.TabIndex = 7;
			this.uncorrectableAttributeSev.Text = "Uncor. Attribute Error";
			this.uncorrectableAttributeSev.Click += new System.EventHandler(this.UncorrectableAttributeSev_Click);
			// 
			// uncorrectableDataSev
			// 
			this.uncorrectableDataSev.AutoCheck = false;
			this.uncorrectableDataSev.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.uncorrectableDataSev.Location = new System.Drawing.Point(8, 160);
			this.uncorrectableDataSev.Name = "uncorrectableDataSev";
			this.uncorrectableDataSev.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.uncorrectableDataSev.Size = new System.Drawing.Size(168, 24);
			this.uncorrectableDataSev.TabIndex = 6;
			this.uncorrectableDataSev.Text = "Uncor. Data Error";
			this.uncorrectableDataSev.Click += new System.EventHandler(this.UncorrectableDataSev_Click);
			// 
			// uncorrectableSplitCompletionMessageDataSev
			// 
			this.uncorrectableSplitCompletionMessageDataSev.AutoCheck = false;
			this.uncorrectableSplitCompletionMessageDataSev.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.uncorrectableSplitCompletionMessageDataSev.Location = new System.Drawing.Point(8, 136);
			this.uncorrectableSplitCompletionMessageDataSev.Name = "uncorrectableSplitCompletionMessageDataSev";
			this.uncorrectableSplitCompletionMessageDataSev.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.uncorrectableSplitCompletionMessageDataSev.Size = new System.Drawing.Size(168, 24);
			this.uncorrectableSplitCompletionMessageDataSev.TabIndex = 5;
			this.uncorrectableSplitCompletionMessageDataSev.Text = "Uncor. Split Comp. Message";
			this.uncorrectableSplitCompletionMessageDataSev.Click += new System.EventHandler(this.UncorrectableSplitCompletionMessageDataSev_Click);
			// 
			// unexpectedSplitCompletionSev
			// 
			this.unexpectedSplitCompletionSev.AutoCheck = false;
			this.unexpectedSplitCompletionSev.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.unexpectedSplitCompletionSev.Location = new System.Drawing.Point(8, 112);
			this.unexpectedSplitCompletionSev.Name = "unexpectedSplitCompletionSev";
			this.unexpectedSplitCompletionSev.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.unexpectedSplitCompletionSev.Size = new System.Drawing.Size(168, 24);
			this.unexpectedSplitCompletionSev.TabIndex = 4;
			this.unexpectedSplitCompletionSev.Text = "Unexp. Split Comp. Error";
			this.unexpectedSplitCompletionSev.Click += new System.EventHandler(this.UnexpectedSplitCompletionSev_Click);
			// 
			// receivedMasterAbortSev
			// 
			this.receivedMasterAbortSev.AutoCheck = false;
			this.receivedMasterAbortSev.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.receivedMasterAbortSev.Location = new System.Drawing.Point(8, 88);
			this.receivedMasterAbortSev.Name = "receivedMasterAbortSev";
			this.receivedMasterAbortSev.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.receivedMasterAbortSev.Size = new System.Drawing.Size(168, 24);
			this.receivedMasterAbortSev.TabIndex = 3;
			this.receivedMasterAbortSev.Text = "Received Master Abort";
			this.receivedMasterAbortSev.Click += new System.EventHandler(this.ReceivedMasterAbortSev_Click);
			// 
			// receivedTargetAbortSev
			// 
			this.receivedTargetAbortSev.AutoCheck = false;
			this.receivedTargetAbortSev.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.receivedTargetAbortSev.Location = new System.Drawing.Point(8, 64);
			this.receivedTargetAbortSev.Name = "receivedTargetAbortSev";
			this.receivedTargetAbortSev.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.receivedTargetAbortSev.Size = new System.Drawing.Size(168, 24);
			this.receivedTargetAbortSev.TabIndex = 2;
			this.receivedTargetAbortSev.Text = "Received Target Abort";
			this.receivedTargetAbortSev.Click += new System.EventHandler(this.ReceivedTargetAbortSev_Click);
			// 
			// masterAbortSplitCompletionSev
			// 
			this.masterAbortSplitCompletionSev.AutoCheck = false;
			this.masterAbortSplitCompletionSev.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.masterAbortSplitCompletionSev.Location = new System.Drawing.Point(8, 40);
			this.masterAbortSplitCompletionSev.Name = "masterAbortSplitCompletionSev";
			this.masterAbortSplitCompletionSev.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.masterAbortSplitCompletionSev.Size = new System.Drawing.Size(168, 24);
			this.masterAbortSplitCompletionSev.TabIndex = 1;
			this.masterAbortSplitCompletionSev.Text = "Master Abort on Split Comp.";
			this.masterAbortSplitCompletionSev.Click += new System.EventHandler(this.MasterAbortSplitCompletionSev_Click);
			// 
			// targetAbortSplitCompletionSev
			// 
			this.targetAbortSplitCompletionSev.AutoCheck = false;
			this.targetAbortSplitCompletionSev.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.targetAbortSplitCompletionSev.Location = new System.Drawing.Point(8, 16);
			this.targetAbortSplitCompletionSev.Name = "targetAbortSplitCompletionSev";
			this.targetAbortSplitCompletionSev.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.targetAbortSplitCompletionSev.Size = new System.Drawing.Size(168, 24);
			this.targetAbortSplitCompletionSev.TabIndex = 0;
			this.targetAbortSplitCompletionSev.Text = "Target Abort on Split Comp.";
			this.targetAbortSplitCompletionSev.Click += new System.EventHandler(this.TargetAbortSplitCompletionSev_Click);
			// 
			// groupBox9
			// 
			this.groupBox9.Controls.Add(this.internalBridgeErrorMask);
			this.groupBox9.Controls.Add(this.serrAssertionMask);
			this.groupBox9.Controls.Add(this.perrAssertionMask);
			this.groupBox9.Controls.Add(this.delayedTransactionTimerMask);
			this.groupBox9.Controls.Add(this.uncorrectableAddressMask);
			this.groupBox9.Controls.Add(this.uncorrectableAttributeMask);
			this.groupBox9.Controls.Add(this.uncorrectableDataMask);
			this.groupBox9.Controls.Add(this.uncorrectableSplitCompletionMessageDataMask);
			this.groupBox9.Controls.Add(this.unexpectedSplitCompletionMask);
			this.groupBox9.Controls.Add(this.receivedMasterAbortMask);
			this.groupBox9.Controls.Add(this.receivedTargetAbortMask);
			this.groupBox9.Controls.Add(this.masterAbortSplitCompletionMask);
			this.groupBox9.Controls.Add(this.targetAbortSplitCompletionMask);
			this.groupBox9.Location = new System.Drawing.Point(200, 8);
			this.groupBox9.Name = "groupBox9";
			this.groupBox9.Size = new System.Drawing.Size(184, 333);
			this.groupBox9.TabIndex = 4;
			this.groupBox9.TabStop = false;
			this.groupBox9.Text = "Mask";
			// 
			// internalBridgeErrorMask
			// 
			this.internalBridgeErrorMask.AutoCheck = false;
			this.internalBridgeErrorMask.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.internalBridgeErrorMask.Location = new System.Drawing.Point(8, 304);
			this.internalBridgeErrorMask.Name = "internalBridgeErrorMask";
			this.internalBridgeErrorMask.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.internalBridgeErrorMask.Size = new System.Drawing.Size(168, 24);
			this.internalBridgeErrorMask.TabIndex = 12;
			this.internalBridgeErrorMask.Text = "Internal Bridge Error";
			this.internalBridgeErrorMask.Click += new System.EventHandler(this.InternalBridgeErrorMask_Click);
			// 
			// serrAssertionMask
			// 
			this.serrAssertionMask.AutoCheck = false;
			this.serrAssertionMask.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.serrAssertionMask.Location = new System.Drawing.Point(8, 280);
			this.serrAssertionMask.Name = "serrAssertionMask";
			this.serrAssertionMask.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.serrAssertionMask.Size = new System.Drawing.Size(168, 24);
			this.serrAssertionMask.TabIndex = 11;
			this.serrAssertionMask.Text = "SERR# Assertion Det.";
			this.serrAssertionMask.Click += new System.EventHandler(this.SerrAssertionMask_Click);
			// 
			// perrAssertionMask
			// 
			this.perrAssertionMask.AutoCheck = false;
			this.perrAssertionMask.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.perrAssertionMask.Location = new System.Drawing.Point(8, 256);
			this.perrAssertionMask.Name = "perrAssertionMask";
			this.perrAssertionMask.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.perrAssertionMask.Size = new System.Drawing.Size(168, 24);
			this.perrAssertionMask.TabIndex = 10;
			this.perrAssertionMask.Text = "PERR# Assertion Det.";
			this.perrAssertionMask.Click += new System.EventHandler(this.PerrAssertionMask_Click);
			// 
			// delayedTransactionTimerMask
			// 
			this.delayedTransactionTimerMask.AutoCheck = false;
			this.delayedTransactionTimerMask.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.delayedTransactionTimerMask.Location = new System.Drawing.Point(8, 232);
			this.delayedTransactionTimerMask.Name = "delayedTransactionTimerMask";
			this.delayedTransactionTimerMask.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.delayedTransactionTimerMask.Size = new System.Drawing.Size(168, 24);
			this.delayedTransactionTimerMask.TabIndex = 9;
			this.delayedTransactionTimerMask.Text = "Delayed Trans. Timer Exp.";
			this.delayedTransactionTimerMask.Click += new System.EventHandler(this.DelayedTransactionTimerMask_Click);
			// 
			// uncorrectableAddressMask
			// 
			this.uncorrectableAddressMask.AutoCheck = false;
			this.uncorrectableAddressMask.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.uncorrectableAddressMask.Location = new System.Drawing.Point(8, 208);
			this.uncorrectableAddressMask.Name = "uncorrectableAddressMask";
			this.uncorrectableAddressMask.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.uncorrectableAddressMask.Size = new System.Drawing.Size(168, 24);
			this.uncorrectableAddressMask.TabIndex = 8;
			this.uncorrectableAddressMask.Text = "Uncor. Address Error";
			this.uncorrectableAddressMask.Click += new System.EventHandler(this.UncorrectableAddressMask_Click);
			// 
			// uncorrectableAttributeMask
			// 
			this.uncorrectableAttributeMask.AutoCheck = false;
			this.uncorrectableAttributeMask.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.uncorrectableAttributeMask.Location = new System.Drawing.Point(8, 184);
			this.uncorrectableAttributeMask.Name = "uncorrectableAttributeMask";
			this.uncorrectableAttributeMask.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.uncorrectableAttributeMask.Size = new System.Drawing.Size(168, 24);
			this.uncorrectableAttributeMask.TabIndex = 7;
			this.uncorrectableAttributeMask.Text = "Uncor. Attribute Error";
			this.uncorrectableAttributeMask.Click += new System.EventHandler(this.UncorrectableAttributeMask_Click);
			// 
			// uncorrectableDataMask
			// 
			this.uncorrectableDataMask.AutoCheck = false;
			this.uncorrectableDataMask.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.uncorrectableDataMask.Location = new System.Drawing.Point(8, 160);
			this.uncorrectableDataMask.Name = "uncorrectableDataMask";
			this.uncorrectableDataMask.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.uncorrectableDataMask.Size = new System.Drawing.Size(168, 24);
			this.uncorrectableDataMask.TabIndex = 6;
			this.uncorrectableDataMask.Text = "Uncor. Data Error";
			this.uncorrectableDataMask.Click += new System.EventHandler(this.UncorrectableDataMask_Click);
			// 
			// uncorrectableSplitCompletionMessageDataMask
			// 
			this.uncorrectableSplitCompletionMessageDataMask.AutoCheck = false;
			this.uncorrectableSplitCompletionMessageDataMask.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.uncorrectableSplitCompletionMessageDataMask.Location = new System.Drawing.Point(8, 136);
			this.uncorrectableSplitCompletionMessageDataMask.Name = "uncorrectableSplitCompletionMessageDataMask";
			this.uncorrectableSplitCompletionMessageDataMask.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.uncorrectableSplitCompletionMessageDataMask.Size = new System.Drawing.Size(168, 24);
			this.uncorrectableSplitCompletionMessageDataMask.TabIndex = 5;
			this.uncorrectableSplitCompletionMessageDataMask.Text = "Uncor. Split Comp. Message";
			this.uncorrectableSplitCompletionMessageDataMask.Click += new System.EventHandler(this.UncorrectableSplitCompletionMessageDataMask_Click);
			// 
			// unexpectedSplitCompletionMask
			// 
			this.unexpectedSplitCompletionMask.AutoCheck = false;
			this.unexpectedSplitCompletionMask.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.unexpectedSplitCompletionMask.Location = new System.Drawing.Point(8, 112);
			this.unexpectedSplitCompletionMask.Name = "unexpectedSplitCompletionMask";
			this.unexpectedSplitCompletionMask.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.unexpectedSplitCompletionMask.Size = new System.Drawing.Size(168, 24);
			this.unexpectedSplitCompletionMask.TabIndex = 4;
			this.unexpectedSplitCompletionMask.Text = "Unexp. Split Comp. Error";
			this.unexpectedSplitCompletionMask.Click += new System.EventHandler(this.UnexpectedSplitCompletionMask_Click);
			// 
			// receivedMasterAbortMask
			// 
			this.receivedMasterAbortMask.AutoCheck = false;
			this.receivedMasterAbortMask.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.receivedMasterAbortMask.Location = new System.Drawing.Point(8, 88);
			this.receivedMasterAbortMask.Name = "receivedMasterAbortMask";
			this.receivedMasterAbortMask.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.receivedMasterAbortMask.Size = new System.Drawing.Size(168, 24);
			this.receivedMasterAbortMask.TabIndex = 3;
			this.receivedMasterAbortMask.Text = "Received Master Abort";
			this.receivedMasterAbortMask.Click += new System.EventHandler(this.ReceivedMasterAbortMask_Click);
			// 
			// receivedTargetAbortMask
			// 
			this.receivedTargetAbortMask.AutoCheck = false;
			this.receivedTargetAbortMask.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.receivedTargetAbortMask.Location = new System.Drawing.Point(8, 64);
			this.receivedTargetAbortMask.Name = "receivedTargetAbortMask";
			this.receivedTargetAbortMask.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.receivedTargetAbortMask.Size = new System.Drawing.Size(168, 24);
			this.receivedTargetAbortMask.TabIndex = 2;
			this.receivedTargetAbortMask.Text = "Received Target Abort";
			this.receivedTargetAbortMask.Click += new System.EventHandler(this.ReceivedTargetAbortMask_Click);
			// 
			// masterAbortSplitCompletionMask
			// 
			this.masterAbortSplitCompletionMask.AutoCheck = false;
			this.masterAbortSplitCompletionMask.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.masterAbortSplitCompletionMask.Location = new System.Drawing.Point(8, 40);
			this.masterAbortSplitCompletionMask.Name = "masterAbortSplitCompletionMask";
			this.masterAbortSplitCompletionMask.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.masterAbortSplitCompletionMask.Size = new System.Drawing.Size(168, 24);
			this.masterAbortSplitCompletionMask.TabIndex = 1;
			this.masterAbortSplitCompletionMask.Text = "Master Abort on Split Comp.";
			this.masterAbortSplitCompletionMask.Click += new System.EventHandler(this.MasterAbortSplitCompletionMask_Click);
			// 
			// targetAbortSplitCompletionMask
			// 
			this.targetAbortSplitCompletionMask.AutoCheck = false;
			this.targetAbortSplitCompletionMask.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.targetAbortSplitCompletionMask.Location = new System.Drawing.Point(8, 16);
			this.targetAbortSplitCompletionMask.Name = "targetAbortSplitCompletionMask";
			this.targetAbortSplitCompletionMask.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.targetAbortSplitCompletionMask.Size = new System.Drawing.Size(168, 24);
			this.targetAbortSplitCompletionMask.TabIndex = 0;
			this.targetAbortSplitCompletionMask.Text = "Target Abort on Split Comp.";
			this.targetAbortSplitCompletionMask.Click += new System.EventHandler(this.TargetAbortSplitCompletionMask_Click);
			// 
			// groupBox11
			// 
			this.groupBox11.Controls.Add(this.internalBridgeErrorStatus);
			this.groupBox11.Controls.Add(this.serrAssertionStatus);
			this.groupBox11.Controls.Add(this.perrAssertionStatus);
			this.groupBox11.Controls.Add(this.delayedTransactionTimerStatus);
			this.groupBox11.Controls.Add(this.uncorrectableAddressStatus);
			this.groupBox11.Controls.Add(this.uncorrectableAttributeStatus);
			this.groupBox11.Controls.Add(this.uncorrectableDataStatus);
			this.groupBox11.Controls.Add(this.uncorrectableSplitCompletionMessageDataStatus);
			this.groupBox11.Controls.Add(this.unexpectedSplitCompletionStatus);
			this.groupBox11.Controls.Add(this.receivedMasterAbortStatus);
			this.groupBox11.Controls.Add(this.receivedTargetAbortStatus);
			this.groupBox11.Controls.Add(this.masterAbortSplitCompletionStatus);
			this.groupBox11.Controls.Add(this.targetAbortSplitCompletionStatus);
			this.groupBox11.Location = new System.Drawing.Point(8, 8);
			this.groupBox11.Name = "groupBox11";
			this.groupBox11.Size = new System.Drawing.Size(184, 333);
			this.groupBox11.TabIndex = 3;
			this.groupBox11.TabStop = false;
			this.groupBox11.Text = "Status";
			// 
			// internalBridgeErrorStatus
			// 
			this.internalBridgeErrorStatus.AutoCheck = false;
			this.internalBridgeErrorStatus.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.internalBridgeErrorStatus.Location = new System.Drawing.Point(8, 304);
			this.internalBridgeErrorStatus.Name = "internalBridgeErrorStatus";
			this.internalBridgeErrorStatus.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.internalBridgeErrorStatus.Size = new System.Drawing.Size(168, 24);
			this.internalBridgeErrorStatus.TabIndex = 12;
			this.internalBridgeErrorStatus.Text = "Internal Bridge Error";
			this.internalBridgeErrorStatus.Click += new System.EventHandler(this.InternalBridgeErrorStatus_Click);
			// 
			// serrAssertionStatus
			// 
			this.serrAssertionStatus.AutoCheck = false;
			this.serrAssertionStatus.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.serrAssertionStatus.Location = new System.Drawing.Point(8, 280);
			this.serrAssertionStatus.Name = "serrAssertionStatus";
			this.serrAssertionStatus.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.serrAssertionStatus.Size = new System.Drawing.Size(168, 24);
			this.serrAssertionStatus.TabIndex = 11;
			this.serrAssertionStatus.Text = "SERR# Assertion Det.";
			this.serrAssertionStatus.Click += new System.EventHandler(this.SerrAssertionStatus_Click);
			// 
			// perrAssertionStatus
			// 
			this.perrAssertionStatus.AutoCheck = false;
			this.perrAssertionStatus.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.perrAssertionStatus.Location = new System.Drawing.Point(8, 256);
			this.perrAssertionStatus.Name = "perrAssertionStatus";
			this.perrAssertionStatus.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.perrAssertionStatus.Size = new System.Drawing.Size(168, 24);
			this.perrAssertionStatus.TabIndex = 10;
			this.perrAssertionStatus.Text = "PERR# Assertion Det.";
			this.perrAssertionStatus.Click += new System.EventHandler(this.PerrAssertionStatus_Click);
			// 
			// delayedTransactionTimerStatus
			// 
			this.delayedTransactionTimerStatus.AutoCheck = false;
			this.delayedTransactionTimerStatus.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.delayedTransactionTimerStatus.Location = new System.Drawing.Point(8, 232);
			this.delayedTransactionTimerStatus.Name = "delayedTransactionTimerStatus";
			this.delayedTransactionTimerStatus.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.delayedTransactionTimerStatus.Size = new System.Drawing.Size(168, 24);
			this.delayedTransactionTimerStatus.TabIndex = 9;
			this.delayedTransactionTimerStatus.Text = "Delayed Trans. Timer Exp.";
			this.delayedTransactionTimerStatus.Click += new System.EventHandler(this.DelayedTransactionTimerStatus_Click);
			// 
			// uncorrectableAddressStatus
			// 
			this.uncorrectableAddressStatus.AutoCheck = false;
			this.uncorrectableAddressStatus.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.uncorrectableAddressStatus.Location = new System.Drawing.Point(8, 208);
			this.uncorrectableAddressStatus.Name = "uncorrectableAddressStatus";
			this.uncorrectableAddressStatus.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.uncorrectableAddressStatus.Size = new System.Drawing.Size(168, 24);
			this.uncorrectableAddressStatus.TabIndex = 8;
			this.uncorrectableAddressStatus.Text = "Uncor. Address Error";
			this.uncorrectableAddressStatus.Click += new System.EventHandler(this.UncorrectableAddressStatus_Click);
			// 
			// uncorrectableAttributeStatus
			// 
			this.uncorrectableAttributeStatus.AutoCheck = false;
			this.uncorrectableAttributeStatus.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.uncorrectableAttributeStatus.Location = new System.Drawing.Point(8, 184);
			this.uncorrectableAttributeStatus.Name = "uncorrectableAttributeStatus";
			this.uncorrectableAttributeStatus.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.uncorrectableAttributeStatus.Size = new System.Drawing.Size(168, 24);
			this.uncorrectableAttributeStatus.TabIndex = 7;
			this.uncorrectableAttributeStatus.Text = "Uncor. Attribute Error";
			this.uncorrectableAttributeStatus.Click += new System.EventHandler(this.UncorrectableAttributeStatus_Click);
			// 
			// uncorrectableDataStatus
			// 
			this.uncorrectableDataStatus.AutoCheck = false;
			this.uncorrectableDataStatus.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.uncorrectableDataStatus.Location = new System.Drawing.Point(8, 160);
			this.uncorrectableDataStatus.Name = "uncorrectableDataStatus";
			this.uncorrectableDataStatus.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.uncorrectableDataStatus.Size = new System.Drawing.Size(168, 24);
			this.uncorrectableDataStatus.TabIndex = 6;
			this.uncorrectableDataStatus.Text = "Uncor. Data Error";
			this.uncorrectableDataStatus.Click += new System.EventHandler(this.UncorrectableDataStatus_Click);
			// 
			// uncorrectableSplitCompletionMessageDataStatus
			// 
			this.uncorrectableSplitCompletionMessageDataStatus.AutoCheck = false;
			this.uncorrectableSplitCompletionMessageDataStatus.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.uncorrectableSplitCompletionMessageDataStatus.Location = new System.Drawing.Point(8, 136);
			this.uncorrectableSplitCompletionMessageDataStatus.Name = "uncorrectableSplitCompletionMessageDataStatus";
			this.uncorrectableSplitCompletionMessageDataStatus.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.uncorrectableSplitCompletionMessageDataStatus.Size = new System.Drawing.Size(168, 24);
			this.uncorrectableSplitCompletionMessageDataStatus.TabIndex = 5;
			this.uncorrectableSplitCompletionMessageDataStatus.Text = "Uncor. Split Comp. Message";
			this.uncorrectableSplitCompletionMessageDataStatus.Click += new System.EventHandler(this.UncorrectableSplitCompletionMessageDataStatus_Click);
			// 
			// unexpectedSplitCompletionStatus
			// 
			this.unexpectedSplitCompletionStatus.AutoCheck = false;
			this.unexpectedSplitCompletionStatus.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.unexpectedSplitCompletionStatus.Location = new System.Drawing.Point(8, 112);
			this.unexpectedSplitCompletionStatus.Name = "unexpectedSplitCompletionStatus";
			this.unexpectedSplitCompletionStatus.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.unexpectedSplitCompletionStatus.Size = new System.Drawing.Size(168, 24);
			this.unexpectedSplitCompletionStatus.TabIndex = 4;
			this.unexpectedSplitCompletionStatus.Text = "Unexp. Split Comp. Error";
			this.unexpectedSplitCompletionStatus.Click += new System.EventHandler(this.UnexpectedSplitCompletionStatus_Click);
			// 
			// receivedMasterAbortStatus
			// 
			this.receivedMasterAbortStatus.AutoCheck = false;
			this.receivedMasterAbortStatus.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.receivedMasterAbortStatus.Location = new System.Drawing.Point(8, 88);
			this.receivedMasterAbortStatus.Name = "receivedMasterAbortStatus";
			this.receivedMasterAbortStatus.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.receivedMasterAbortStatus.Size = new System.Drawing.Size(168, 24);
			this.receivedMasterAbortStatus.TabIndex = 3;
			this.receivedMasterAbortStatus.Text = "Received Master Abort";
			this.receivedMasterAbortStatus.Click += new System.EventHandler(this.ReceivedMasterAbortStatus_Click);
			// 
			// receivedTargetAbortStatus
			// 
			this.receivedTargetAbortStatus.AutoCheck = false;
			this.receivedTargetAbortStatus.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.receivedTargetAbortStatus.Location = new System.Drawing.Point(8, 64);
			this.receivedTargetAbortStatus.Name = "receivedTargetAbortStatus";
			this.receivedTargetAbortStatus.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.receivedTargetAbortStatus.Size = new System.Drawing.Size(168, 24);
			this.receivedTargetAbortStatus.TabIndex = 2;
			this.receivedTargetAbortStatus.Text = "Received Target Abort";
			this.receivedTargetAbortStatus.Click += new System.EventHandler(this.ReceivedTargetAbortStatus_Click);
			// 
			// masterAbortSplitCompletionStatus
			// 
			this.masterAbortSplitCompletionStatus.AutoCheck = false;
			this.masterAbortSplitCompletionStatus.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.masterAbortSplitCompletionStatus.Location = new System.Drawing.Point(8, 40);
			this.masterAbortSplitCompletionStatus.Name = "masterAbortSplitCompletionStatus";
			this.masterAbortSplitCompletionStatus.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.masterAbortSplitCompletionStatus.Size = new System.Drawing.Size(168, 24);
			this.masterAbortSplitCompletionStatus.TabIndex = 1;
			this.masterAbortSplitCompletionStatus.Text = "Master Abort on Split Comp.";
			this.masterAbortSplitCompletionStatus.Click += new System.EventHandler(this.MasterAbortSplitCompletionStatus_Click);
			// 
			// targetAbortSplitCompletionStatus
			// 
			this.targetAbortSplitCompletionStatus.AutoCheck = false;
			this.targetAbortSplitCompletionStatus.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.targetAbortSplitCompletionStatus.Location = new System.Drawing.Point(8, 16);
			this.targetAbortSplitCompletionStatus.Name = "targetAbortSplitCompletionStatus";
			this.targetAbortSplitCompletionStatus.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.targetAbortSplitCompletionStatus.Size = new System.Drawing.Size(168, 24);
			this.targetAbortSplitCompletionStatus.TabIndex = 0;
			this.targetAbortSplitCompletionStatus.Text = "Target Abort on Split Comp.";
			this.targetAbortSplitCompletionStatus.Click += new System.EventHandler(this.TargetAbortSplitCompletionStatus_Click);
			// 
			// secondaryCapabilitiesPage
			// 
			this.secondaryCapabilitiesPage.Controls.Add(this.secondaryFirstErrorPointerText);
			this.secondaryCapabilitiesPage.Controls.Add(this.label7);
			this.secondaryCapabilitiesPage.Location = new System.Drawing.Point(4, 22);
			this.secondaryCapabilitiesPage.Name = "secondaryCapabilitiesPage";
			this.secondaryCapabilitiesPage.Size = new System.Drawing.Size(584, 350);
			this.secondaryCapabilitiesPage.TabIndex = 6;
			this.secondaryCapabilitiesPage.Text = "Sec. Capabilities and Control";
			// 
			// secondaryFirstErrorPointerText
			// 
			this.secondaryFirstErrorPointerText.Location = new System.Drawing.Point(120, 8);
			this.secondaryFirstErrorPointerText.Name = "secondaryFirstErrorPointerText";
			this.secondaryFirstErrorPointerText.ReadOnly = true;
			this.secondaryFirstErrorPointerText.Size = new System.Drawing.Size(48, 20);
			this.secondaryFirstErrorPointerText.TabIndex = 7;
			this.secondaryFirstErrorPointerText.Text = "textBox1";
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(8, 8);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(100, 20);
			this.label7.TabIndex = 6;
			this.label7.Text = "First Error Pointer";
			this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// secondaryHeaderLogPage
			// 
			this.secondaryHeaderLogPage.Controls.Add(this.secondaryHeaderLogList);
			this.secondaryHeaderLogPage.Location = new System.Drawing.Point(4, 22);
			this.secondaryHeaderLogPage.Name = "secondaryHeaderLogPage";
			this.secondaryHeaderLogPage.Size = new System.Drawing.Size(584, 350);
			this.secondaryHeaderLogPage.TabIndex = 7;
			this.secondaryHeaderLogPage.Text = "Sec. Header Log";
			// 
			// secondaryHeaderLogList
			// 
			this.secondaryHeaderLogList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader3,
            this.columnHeader4});
			this.secondaryHeaderLogList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.secondaryHeaderLogList.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            listViewItem5,
            listViewItem6,
            listViewItem7,
            listViewItem8});
			this.secondaryHeaderLogList.Location = new System.Drawing.Point(8, 8);
			this.secondaryHeaderLogList.Name = "secondaryHeaderLogList";
			this.secondaryHeaderLogList.Size = new System.Drawing.Size(160, 120);
			this.secondaryHeaderLogList.TabIndex = 1;
			this.secondaryHeaderLogList.UseCompatibleStateImageBehavior = false;
			this.secondaryHeaderLogList.View = System.Windows.Forms.View.Details;
			// 
			// columnHeader3
			// 
			this.columnHeader3.Text = "DW #";
			this.columnHeader3.Width = 43;
			// 
			// columnHeader4
			// 
			this.columnHeader4.Text = "Data";
			this.columnHeader4.Width = 93;
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(192, 8);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(48, 20);
			this.label4.TabIndex = 26;
			this.label4.Text = "Version:";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// versionText
			// 
			this.versionText.Location = new System.Drawing.Point(240, 8);
			this.versionText.Name = "versionText";
			this.versionText.ReadOnly = true;
			this.versionText.Size = new System.Drawing.Size(48, 20);
			this.versionText.TabIndex = 27;
			this.versionText.Text = "textBox3";
			// 
			// AdvErrorReportingCapWindow
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(610, 423);
			this.Controls.Add(this.versionText);
			this.Controls.Add(this.registerOffsetText);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.tabControl);
			this.Controls.Add(this.refreshButton);
			this.Controls.Add(this.openRegisterWindowButton);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "AdvErrorReportingCapWindow";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Advanced Error Reporting CS";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.AdvErrorReportingCapWindow_Closing);
			this.tabControl.ResumeLayout(false);
			this.uncorrectableErrorPage.ResumeLayout(false);
			this.groupBox3.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.correctableErrorPage.ResumeLayout(false);
			this.groupBox5.ResumeLayout(false);
			this.groupBox4.ResumeLayout(false);
			this.capabilitiesPage.ResumeLayout(false);
			this.capabilitiesPage.PerformLayout();
			this.headerLogPage.ResumeLayout(false);
			this.rootErrorPage.ResumeLayout(false);
			this.groupBox8.ResumeLayout(false);
			this.groupBox8.PerformLayout();
			this.groupBox7.ResumeLayout(false);
			this.groupBox7.PerformLayout();
			this.groupBox6.ResumeLayout(false);
			this.secondaryUncorrectableErrorPage.ResumeLayout(false);
			this.groupBox10.ResumeLayout(false);
			this.groupBox9.ResumeLayout(false);
			this.groupBox11.ResumeLayout(false);
			this.secondaryCapabilitiesPage.ResumeLayout(false);
			this.secondaryCapabilitiesPage.PerformLayout();
			this.secondaryHeaderLogPage.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// Re-reads every register shown and sets each box and text from it. It runs after every
		/// write, so the display shows what the device kept. That can differ from what was written
		/// when a bit is read-only or hardwired.
		/// </summary>
		private void UpdateCurrentData()
		{
			//Read values from the Advanced Error Capabilities and Control registers to determine current values
			uint registerValue;

			// Uncorrectable Error Status. Status, Mask (0x08) and Severity (0x0C) share one
			// layout: bits 4, 5 and 12 through 21, with the click handlers using the same
			// positions as masks 0x10 through 0x200000. Other bits are not shown.
			registerValue = capabilityStructure.GetDwordAt(0x04);
			// Shift, then mask with 1. For example, a register of 0x00000030 shifted right by 4 is
			// 0x3, and 0x3 & 1 is 1, so this box is checked. Shifting by 5 also gives 1, so the
			// next box is checked too.
			dataLinkProtocolErrorStatus.Checked = ((registerValue>>4) & 1) == 1;
			SurpriseDownErrorStatus.Checked =		((registerValue>>5) & 1) == 1;
			// Bits 6 to 11 are skipped, so no box on this page shows them.
			poisonedTlpStatus.Checked =				((registerValue>>12) & 1) == 1;
			flowControlProtocolErrorStatus.Checked =((registerValue>>13) & 1) == 1;
			completionTimeoutStatus.Checked =		((registerValue>>14) & 1) == 1;
			completerAbortStatus.Checked =			((registerValue>>15) & 1) == 1;
			unexpectedCompletionStatus.Checked =		((registerValue>>16) & 1) == 1;
			receiverOverflowStatus.Checked =			((registerValue>>17) & 1) == 1;
			malformedTlpStatus.Checked =				((registerValue>>18) & 1) == 1;
			ecrcErrorStatus.Checked =				((registerValue>>19) & 1) == 1;
			unsupportedRequestErrorStatus.Checked =	((registerValue>>20) & 1) == 1;
			// Bit 21 is the highest bit shown. Its clear handler writes 0x00200000.
			ACSViolationStatus.Checked	=			((registerValue>>21) & 1) == 1;

			// Uncorrectable Error Mask. A checked box means the bit is set.
			registerValue = capabilityStructure.GetDwordAt(0x08);
			// Uses the same shift positions as the status read, so one example value maps to the
			// same boxes in all three registers.
			dataLinkProtocolErrorMask.Checked =		((registerValue>>4) & 1) == 1;
			SurpriseDownErrorMask.Checked =			((registerValue>>5) & 1) == 1;
			poisonedTlpMask.Checked =				((registerValue>>12) & 1) == 1;
			flowControlProtocolErrorMask.Checked =	((registerValue>>13) & 1) == 1;
			completionTimeoutMask.Checked =			((registerValue>>14) & 1) == 1;
			completerAbortMask.Checked =			((registerValue>>15) & 1) == 1;
			unexpectedCompletionMask.Checked =		((registerValue>>16) & 1) == 1;
			receiverOverflowMask.Checked =			((registerValue>>17) & 1) == 1;
			malformedTlpMask.Checked =				((registerValue>>18) & 1) == 1;
			ecrcErrorMask.Checked =					((registerValue>>19) & 1) == 1;
			unsupportedRequestErrorMask.Checked =	((registerValue>>20) & 1) == 1;
			// Bits above 21 are never shown. The mask handlers still write them back unchanged.
			ACSViolationMask.Checked	=			((registerValue>>21) & 1) == 1;

			// Uncorrectable Error Severity. A set bit is shown checked, which the group box labels
			// as fatal.
			registerValue = capabilityStructure.GetDwordAt(0x0C);
			// These assignments are the only way a box changes, since AutoCheck is off.
			dataLinkProtocolErrorSev.Checked =		((registerValue>>4) & 1) == 1;
			SurpriseDownErrorSev.Checked =			((registerValue>>5) & 1) == 1;
			poisonedTlpSev.Checked =				((registerValue>>12) & 1) == 1;
			flowControlProtocolErrorSev.Checked =	((registerValue>>13) & 1) == 1;
			completionTimeoutSev.Checked =			((registerValue>>14) & 1) == 1;
			completerAbortSev.Checked =				((registerValue>>15) & 1) == 1;
			unexpectedCompletionSev.Checked =			((registerValue>>16) & 1) == 1;
			receiverOverflowSev.Checked =				((registerValue>>17) & 1) == 1;
			malformedTlpSev.Checked =					((registerValue>>18) & 1) == 1;
			ecrcErrorSev.Checked =					((registerValue>>19) & 1) == 1;
			unsupportedRequestErrorSev.Checked =	((registerValue>>20) & 1) == 1;
			// For example, a severity of 0x00062030 has bits 4, 5, 13, 17 and 18 set. Data Link,
			// Surprise Down, Flow Control, Receiver Overflow and Malformed TLP then show checked,
			// which means fatal.
			ACSViolationSev.Checked =				((registerValue>>21) & 1) == 1;

			// Correctable Error Status. The Mask at 0x14 uses the same bits 0, 6, 7, 8, 12 and 13.
			registerValue = capabilityStructure.GetDwordAt(0x10);
			// Tested with a mask here rather than a shift. For example, 0x000000C1 checks Receiver
			// Error, Bad TLP and Bad DLLP.
			receiverErrorStatus.Checked = ((registerValue & 0x00000001) == 0x1);
			badTlpStatus.Checked =			((registerValue & 0x00000040) == 0x40);
			badDllpStatus.Checked =			((registerValue & 0x00000080) == 0x80);
			replayNumRolloverStatus.Checked =	((registerValue & 0x00000100) == 0x100);
			replayTimerTimeoutStatus.Checked =	((registerValue & 0x00001000) == 0x1000);
			// Bit 13, tested in shift form. It is the same bit that its handler writes as 0x2000.
			AdvisoryNonFatalErrorStatus.Checked = ((registerValue>>13) & 1) == 1;

			// Read separately from 0x10. The two dwords are never combined.
			registerValue = capabilityStructure.GetDwordAt(0x14);
			receiverErrorMask.Checked = ((registerValue & 0x00000001) == 0x1);
			badTlpMask.Checked =			((registerValue & 0x00000040) == 0x40);
			badDllpMask.Checked =			((registerValue & 0x00000080) == 0x80);
			replayNumRolloverMask.Checked =	((registerValue & 0x00000100) == 0x100);
			replayTimerTimeoutMask.Checked =	((registerValue & 0x00001000) == 0x1000);
			AdvisoryNonFatalErrorMask.Checked = ((registerValue>>13) & 1) == 1;

			// Capabilities and Control. Bits 4:0 are the First Error Pointer, shown in decimal,
			// e.g. 0x000001F2 & 0x1F = 0x12 gives "18". The two Capable boxes have no click
			// handler, so only the Enable bits 6 and 8 can be changed here.
			registerValue = capabilityStructure.GetDwordAt(0x18);
			firstErrorPointerText.Text = String.Format("{0}",(registerValue & 0x1F));
			// Bits 5 and 7 are shown here, but with no handlers they cannot be changed from this
			// page.
			ecrcGenerationCapable.Checked =	((registerValue & 0x00000020) == 0x20);
			// Bits 6 and 8 are the ones the two Enable handlers flip.
			ecrcGenerationEnable.Checked =	((registerValue & 0x00000040) == 0x40);
			ecrcCheckCapable.Checked =		((registerValue & 0x00000080) == 0x80);
			ecrcCheckEnable.Checked =		((registerValue & 0x00000100) == 0x100);

			// The four header log dwords at 0x1C to 0x28 fill the four rows the designer created.
			// The list must keep at least those four rows or the index fails. Shown as eight hex
			// digits with no prefix.
			headerLogList.Items[0].SubItems[1].Text = capabilityStructure.GetDwordAt(0x1C).ToString("X8");
			// Row i holds the dword at 0x1C + 4 × i, so row 1 is 0x20. A dword of 0x4A00 is shown
			// as 00004A00.
			headerLogList.Items[1].SubItems[1].Text = capabilityStructure.GetDwordAt(0x20).ToString("X8");
			headerLogList.Items[2].SubItems[1].Text = capabilityStructure.GetDwordAt(0x24).ToString("X8");
			headerLogList.Items[3].SubItems[1].Text = capabilityStructure.GetDwordAt(0x28).ToString("X8");

			//If device is a Root Port, read the Root Error registers
			if(isRootPort)
			{
				// Root Error Command. Bits 0, 1 and 2 enable correctable, non-fatal and fatal
				// reporting.
				registerValue = capabilityStructure.GetDwordAt(0x2C);
				// Only reached on a root port, where the page holding these boxes is still
				// present.
				correctableErrorReportingEnable.Checked =	((registerValue & 0x00000001) == 0x1);
				nonFatalErrorReportingEnable.Checked =		((registerValue & 0x00000002) == 0x2);
				fatalErrorReportingEnable.Checked =		((registerValue & 0x00000004) == 0x4);

				// Root Error Status. Bits 0 to 6 are the flags. Bits 31:27 are the interrupt
				// message number, 0 to 31, e.g. 0x48000001 >> 27 gives 9.
				registerValue = capabilityStructure.GetDwordAt(0x30);
				// Each of bits 0 to 6 maps to one box. For example, 0x00000005 checks ERR_COR
				// Received and ERR_FATAL/NONFATAL Received.
				errCorReceived.Checked =						((registerValue & 0x00000001) == 0x1);
				multipleErrCorReceived.Checked =				((registerValue & 0x00000002) == 0x2);
				errFatalReceived.Checked =					((registerValue & 0x00000004) == 0x4);
				multipleErrFatalReceived.Checked =			((registerValue & 0x00000008) == 0x8);
				firstUncorrectableFatal.Checked =			((registerValue & 0x00000010) == 0x10);
				nonFatalErrorMessagesReceived.Checked =		((registerValue & 0x00000020) == 0x20);
				fatalErrorMessagesReceived.Checked =			((registerValue & 0x00000040) == 0x40);
				// Shifting a uint brings no sign bits in. For example, 0xF8000000 shifted right by
				// 27 gives 31, the largest possible value.
				advancedErrorMessageNumber.Text = String.Format("{0}", (registerValue>>27) & 0x1F);


				// Two 16-bit source IDs: ERR_COR at 0x34 and ERR_FATAL/NONFATAL at 0x36, each
				// shown as four hex digits.
				errCorSourceText.Text = String.Format("0x{0:X4}",capabilityStructure.GetWordAt(0x34));
				// Reads the upper 16 bits of the dword at 0x34. On a bridge those bytes belong to
				// the secondary severity register, but this branch does not run there.
				errFatalSourceText.Text = String.Format("0x{0:X4}",capabilityStructure.GetWordAt(0x36));

			}

			//If the device is a bridge, read the Secondary PCI Express registers
			if(isBridge)
			{
				// Secondary Uncorrectable Error Status for a bridge. These offsets overlap the
				// root-port reads above, and the two branches never both run because the
				// constructor sets at most one flag. Status, Mask (0x30) and Severity (0x34) share
				// bits 0 to 3 and 5 to 13. Bit 4 is not shown.
				registerValue = capabilityStructure.GetDwordAt(0x2C);
				// Bit 0, mask 0x1. Each following mask is the next power of two, except that 0x10
				// is skipped.
				targetAbortSplitCompletionStatus.Checked = ((registerValue & 0x00000001) == 0x1);
				masterAbortSplitCompletionStatus.Checked = ((registerValue & 0x00000002) == 0x2);
				receivedTargetAbortStatus.Checked =		((registerValue & 0x00000004) == 0x4);
				receivedMasterAbortStatus.Checked =		((registerValue & 0x00000008) == 0x8);
				// 0x10 is skipped, so bit 4 has no box in any of the three secondary groups.
				unexpectedSplitCompletionStatus.Checked =((registerValue & 0x00000020) == 0x20);
				uncorrectableSplitCompletionMessageDataStatus.Checked = ((registerValue & 0x00000040) == 0x40);
				uncorrectableDataStatus.Checked =		((registerValue & 0x00000080) == 0x80);
				uncorrectableAttributeStatus.Checked =	((registerValue & 0x00000100) == 0x100);
				uncorrectableAddressStatus.Checked =		((registerValue & 0x00000200) == 0x200);
				delayedTransactionTimerStatus.Checked =	((registerValue & 0x00000400) == 0x400);
				perrAssertionStatus.Checked =				((registerValue & 0x00000800) == 0x800);
				serrAssertionStatus.Checked =				((registerValue & 0x00001000) == 0x1000);
				// Bit 13, mask 0x2000, the highest secondary bit shown.
				internalBridgeErrorStatus.Checked =		((registerValue & 0x00002000) == 0x2000);

				// Secondary mask. A checked box means the bit is set.
				registerValue = capabilityStructure.GetDwordAt(0x30);
				// Same positions as the secondary status read just above.
				targetAbortSplitCompletionMask.Checked = ((registerValue & 0x00000001) == 0x1);
				masterAbortSplitCompletionMask.Checked = ((registerValue & 0x00000002) == 0x2);
				receivedTargetAbortMask.Checked =			((registerValue & 0x00000004) == 0x4);
				receivedMasterAbortMask.Checked =			((registerValue & 0x00000008) == 0x8);
				unexpectedSplitCompletionMask.Checked =	((registerValue & 0x00000020) == 0x20);
				uncorrectableSplitCompletionMessageDataMask.Checked = ((registerValue & 0x00000040) == 0x40);
				uncorrectableDataMask.Checked =			((registerValue & 0x00000080) == 0x80);
				uncorrectableAttributeMask.Checked =		((registerValue & 0x00000100) == 0x100);
				uncorrectableAddressMask.Checked =		((registerValue & 0x00000200) == 0x200);
				delayedTransactionTimerMask.Checked =		((registerValue & 0x00000400) == 0x400);
				perrAssertionMask.Checked =				((registerValue & 0x00000800) == 0x800);
				serrAssertionMask.Checked =				((registerValue & 0x00001000) == 0x1000);
				internalBridgeErrorMask.Checked =			((registerValue & 0x00002000) == 0x2000);

				// Secondary severity. A set bit is shown checked, labelled fatal.
				registerValue = capabilityStructure.GetDwordAt(0x34);
				// For example, 0x00000021 checks Target Abort on Split Comp. and Unexp. Split
				// Comp. Error as fatal.
				targetAbortSplitCompletionSev.Checked = ((registerValue & 0x00000001) == 0x1);
				masterAbortSplitCompletionSev.Checked = ((registerValue & 0x00000002) == 0x2);
				receivedTargetAbortSev.Checked =			((registerValue & 0x00000004) == 0x4);
				receivedMasterAbortSev.Checked =			((registerValue & 0x00000008) == 0x8);
				unexpectedSplitCompletionSev.Checked =	((registerValue & 0x00000020) == 0x20);
				uncorrectableSplitCompletionMessageDataSev.Checked = ((registerValue & 0x00000040) == 0x40);
				uncorrectableDataSev.Checked =			((registerValue & 0x00000080) == 0x80);
				uncorrectableAttributeSev.Checked =		((registerValue & 0x00000100) == 0x100);
				uncorrectableAddressSev.Checked =			((registerValue & 0x00000200) == 0x200);
				delayedTransactionTimerSev.Checked =		((registerValue & 0x00000400) == 0x400);
				perrAssertionSev.Checked =				((registerValue & 0x00000800) == 0x800);
				serrAssertionSev.Checked =				((registerValue & 0x00001000) == 0x1000);
				internalBridgeErrorSev.Checked =			((registerValue & 0x00002000) == 0x2000);

				// Secondary Capabilities and Control. Bits 4:0 are the secondary First Error
				// Pointer, in decimal. The header log at 0x3C to 0x48 fills the four designer
				// rows, so those rows must stay as well.
				registerValue = capabilityStructure.GetDwordAt(0x38);
				// For example, 0x0000000D gives "13".
				secondaryFirstErrorPointerText.Text = String.Format("{0}",(registerValue & 0x1F));
				// Same row mapping as the primary log, but starting at 0x3C, so row i is 0x3C + 4
				// × i.
				secondaryHeaderLogList.Items[0].SubItems[1].Text = capabilityStructure.GetDwordAt(0x3C).ToString("X8");
				secondaryHeaderLogList.Items[1].SubItems[1].Text = capabilityStructure.GetDwordAt(0x40).ToString("X8");
				secondaryHeaderLogList.Items[2].SubItems[1].Text = capabilityStructure.GetDwordAt(0x44).ToString("X8");
				secondaryHeaderLogList.Items[3].SubItems[1].Text = capabilityStructure.GetDwordAt(0x48).ToString("X8");
			}
			
		}

		/// <summary>
		/// Removes this window from the parent's list. This is skipped when there is no parent or
		/// while the parent reports Rescanning.
		/// </summary>
		private void AdvErrorReportingCapWindow_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			//Unregister the window from the parent window
			if(parentWindow != null)
			{
				// Skipped while Rescanning is true, so during that state this window leaves the
				// parent's list untouched.
				if(!parentWindow.Rescanning)
				{
					// Passes this instance, which is the object the parent was given to track.
					parentWindow.RemoveDeviceSpecificWindow(this);
				}
			}
		}

		/// <summary>
		/// Status bits are write-1-to-clear. Writing a dword with only this bit set clears just
		/// this flag, and the zeros leave every other flag as it is. Writing 1 to a flag that is
		/// already clear leaves it clear. The reread afterwards shows whether the flag actually
		/// went. Every Status handler below follows the same pattern, each with its own offset and
		/// bit.
		/// </summary>
		private void DataLinkProtocolErrorStatus_Click(object sender, System.EventArgs e)
		{
			// Bit 4, the same bit UpdateCurrentData shows in dataLinkProtocolErrorStatus.
			capabilityStructure.SetDwordAt(0x04, 0x00000010);
			// Without this reread the box would keep its old state, since AutoCheck is off.
			UpdateCurrentData();

		}

		/// <summary>
		/// Clears bit 5 of 0x04 only, as described above.
		/// </summary>
		private void SurpriseDownErrorStatus_Click(object sender, System.EventArgs e)
		{
			capabilityStructure.SetDwordAt(0x04, 0x00000020);
			UpdateCurrentData();

		}

		private void PoisonedTlpStatus_Click(object sender, System.EventArgs e)
		{
			// 0x1000 is 1 << 12, the bit that UpdateCurrentData reads at shift 12 for Poisoned
			// TLP.
			capabilityStructure.SetDwordAt(0x04, 0x00001000);
			UpdateCurrentData();

		}

		private void FlowControlProtocolErrorStatus_Click(object sender, System.EventArgs e)
		{
			// 0x2000 is 1 << 13, the Flow Control Protocol Error bit.
			capabilityStructure.SetDwordAt(0x04, 0x00002000);
			UpdateCurrentData();

		}

		private void CompletionTimeoutStatus_Click(object sender, System.EventArgs e)
		{
			// 0x4000 is 1 << 14, the Completion Timeout bit.
			capabilityStructure.SetDwordAt(0x04, 0x00004000);
			UpdateCurrentData();

		}

		private void CompleterAbortStatus_Click(object sender, System.EventArgs e)
		{
			// 0x8000 is 1 << 15, the Completer Abort bit.
			capabilityStructure.SetDwordAt(0x04, 0x00008000);
			UpdateCurrentData();

		}

		private void UnexpectedCompletionStatus_Click(object sender, System.EventArgs e)
		{
			// 0x10000 is 1 << 16, the Unexpected Completion bit.
			capabilityStructure.SetDwordAt(0x04, 0x00010000);
			UpdateCurrentData();
		}

		private void ReceiverOverflowStatus_Click(object sender, System.EventArgs e)
		{
			// 0x20000 is 1 << 17, the Receiver Overflow bit.
			capabilityStructure.SetDwordAt(0x04, 0x00020000);
			UpdateCurrentData();

		}

		private void MalformedTlpStatus_Click(object sender, System.EventArgs e)
		{
			// 0x40000 is 1 << 18, the Malformed TLP bit.
			capabilityStructure.SetDwordAt(0x04, 0x00040000);
			UpdateCurrentData();

		}

		private void EcrcErrorStatus_Click(object sender, System.EventArgs e)
		{
			// 0x80000 is 1 << 19, the ECRC Error bit.
			capabilityStructure.SetDwordAt(0x04, 0x00080000);
			UpdateCurrentData();

		}

		private void UnsupportedRequestErrorStatus_Click(object sender, System.EventArgs e)
		{
			// 0x100000 is 1 << 20, the Unsupported Request Error bit.
			capabilityStructure.SetDwordAt(0x04, 0x00100000);
			UpdateCurrentData();

		}

		private void ACSViolationStatus_Click(object sender, System.EventArgs e)
		{
			// 0x200000 is 1 << 21, the highest status bit shown on this page.
			capabilityStructure.SetDwordAt(0x04, 0x00200000);
			UpdateCurrentData();

		}

		/// <summary>
		/// Mask, Severity and Enable bits are read-modify-written, so every other bit in the
		/// register goes back with its current value. Every handler of this shape below differs
		/// only in offset, bit and check box.
		/// </summary>
		private void DataLinkProtocolErrorMask_Click(object sender, System.EventArgs e)
		{
			// Read fresh from the device rather than rebuilt from the boxes, so bits not shown
			// here, or changed since the last refresh, are kept.
			uint currentValue = capabilityStructure.GetDwordAt(0x08);
			// For example, a register of 0x00000000 with the box unchecked becomes 0x00000010. A
			// register of 0x00000030 with the box checked becomes 0x00000020.
			uint bitMask = 0x00000010;
			// AutoCheck is false, so the click has not flipped Checked. It still holds the bit as
			// last read. Checked clears the bit and unchecked sets it, so each click toggles it.
			if(dataLinkProtocolErrorMask.Checked)
			{
				// If the device changed since the last read, Checked can disagree with
				// currentValue. A checked box then writes the bit clear even if it is already
				// clear, and the refresh simply shows that.
				currentValue &= ~(bitMask);
			}
			else
			{
				// The OR sets only this bit and keeps every other bit as read.
				currentValue |= bitMask;
			}
			// Written back as a full dword. Only bitMask differs from what was just read.
			capabilityStructure.SetDwordAt(0x08, currentValue);
			// The reread shows whether the device accepted the change. A bit it cannot hold will
			// show unchanged.
			UpdateCurrentData();

		}

		private void SurpriseDownErrorMask_Click(object sender, System.EventArgs e)
		{
			uint currentValue = capabilityStructure.GetDwordAt(0x08);
			// 0x20 is bit 5. For example, 0x00000010 with the box unchecked becomes 0x00000030.
			uint bitMask = 0x00000020;
			if(SurpriseDownErrorMask.Checked)
			{
				currentValue &= ~(bitMask);
			}
			else
			{
				currentValue |= bitMask;
			}
			capabilityStructure.SetDwordAt(0x08, currentValue);
			UpdateCurrentData();

		}

		private void PoisonedTlpMask_Click(object sender, System.EventArgs e)
		{
			uint currentValue = capabilityStructure.GetDwordAt(0x08);
			// 0x1000 is bit 12. For example, 0x00001010 with the box checked becomes 0x00000010.
			uint bitMask = 0x00001000;
			if(poisonedTlpMask.Checked)
			{
				currentValue &= ~(bitMask);
			}
			else
			{
				currentValue |= bitMask;
			}
			capabilityStructure.SetDwordAt(0x08, currentValue);
			UpdateCurrentData();

		}

		private void FlowControlProtocolErrorMask_Click(object sender, System.EventArgs e)
		{
			uint currentValue = capabilityStructure.GetDwordAt(0x08);
			// 0x2000 is bit 13. For example, 0x00000000 with the box unchecked becomes 0x00002000.
			uint bitMask = 0x00002000;
			if(flowControlProtocolErrorMask.Checked)
			{
				currentValue &= ~(bitMask);
			}
			else
			{
				currentValue |= bitMask;
			}
			capabilityStructure.SetDwordAt(0x08, currentValue);
			UpdateCurrentData();

		}

		private void CompletionTimeoutMask_Click(object sender, System.EventArgs e)
		{
			uint currentValue = capabilityStructure.GetDwordAt(0x08);
			// 0x4000 is bit 14, the Completion Timeout mask.
			uint bitMask = 0x00004000;
			if(completionTimeoutMask.Checked)
			{
				currentValue &= ~(bitMask);
			}
			else
			{
				currentValue |= bitMask;
			}
			capabilityStructure.SetDwordAt(0x08, currentValue);
			UpdateCurrentData();

		}

		private void CompleterAbortMask_Click(object sender, System.EventArgs e)
		{
			uint currentValue = capabilityStructure.GetDwordAt(0x08);
			// 0x8000 is bit 15, the Completer Abort mask.
			uint bitMask = 0x00008000;
			if(completerAbortMask.Checked)
			{
				currentValue &= ~(bitMask);
			}
			else
			{
				currentValue |= bitMask;
			}
			capabilityStructure.SetDwordAt(0x08, currentValue);
			UpdateCurrentData();
		}

		private void UnexpectedCompletionMask_Click(object sender, System.EventArgs e)
		{
			uint currentValue = capabilityStructure.GetDwordAt(0x08);
			// 0x10000 is bit 16, the Unexpected Completion mask.
			uint bitMask = 0x00010000;
			if(unexpectedCompletionMask.Checked)
			{
				currentValue &= ~(bitMask);
			}
			else
			{
				currentValue |= bitMask;
			}
			capabilityStructure.SetDwordAt(0x08, currentValue);
			UpdateCurrentData();

		}

		private void ReceiverOverflowMask_Click(object sender, System.EventArgs e)
		{
			uint currentValue = capabilityStructure.GetDwordAt(0x08);
			// 0x20000 is bit 17, the Receiver Overflow mask.
			uint bitMask = 0x00020000;
			if(receiverOverflowMask.Checked)
			{
				currentValue &= ~(bitMask);
			}
			else
			{
				currentValue |= bitMask;
			}
			capabilityStructure.SetDwordAt(0x08, currentValue);
			UpdateCurrentData();

		}

		private void MalformedTlpMask_Click(object sender, System.EventArgs e)
		{
			uint currentValue = capabilityStructure.GetDwordAt(0x08);
			// 0x40000 is bit 18, the Malformed TLP mask.
			uint bitMask = 0x00040000;
			if(malformedTlpMask.Checked)
			{
				currentValue &= ~(bitMask);
			}
			else
			{
				currentValue |= bitMask;
			}
			capabilityStructure.SetDwordAt(0x08, currentValue);
			UpdateCurrentData();

		}

		private void EcrcErrorMask_Click(object sender, System.EventArgs e)
		{
			uint currentValue = capabilityStructure.GetDwordAt(0x08);
			// 0x80000 is bit 19, the ECRC Error mask.
			uint bitMask = 0x00080000;
			if(ecrcErrorMask.Checked)
			{
				currentValue &= ~(bitMask);
			}
			else
			{
				currentValue |= bitMask;
			}
			capabilityStructure.SetDwordAt(0x08, currentValue);
			UpdateCurrentData();

		}

		private void UnsupportedRequestErrorMask_Click(object sender, System.EventArgs e)
		{
			uint currentValue = capabilityStructure.GetDwordAt(0x08);
			// 0x100000 is bit 20. For example, 0x00100000 with the box checked becomes 0x00000000.
			uint bitMask = 0x00100000;
			if(unsupportedRequestErrorMask.Checked)
			{
				currentValue &= ~(bitMask);
			}
			else
			{
				currentValue |= bitMask;
			}
			capabilityStructure.SetDwordAt(0x08, currentValue);
			UpdateCurrentData();

		}

		private void ACSViolationMask_Click(object sender, System.EventArgs e)
		{
			uint currentValue = capabilityStructure.GetDwordAt(0x08);
			// 0x200000 is bit 21, the highest mask bit shown.
			uint bitMask = 0x00200000;
			if(ACSViolationMask.Checked)
			{
				currentValue &= ~(bitMask);
			}
			else
			{
				currentValue |= bitMask;
			}
			capabilityStructure.SetDwordAt(0x08, currentValue);
			UpdateCurrentData();

		}

		/// <summary>
		/// Uncorrectable Error Severity at 0x0C. A set bit is fatal, so a click on a checked box
		/// makes the error non-fatal and a click on an unchecked box makes it fatal.
		/// </summary>
		private void DataLinkProtocolErrorSev_Click(object sender, System.EventArgs e)
		{
			uint currentValue = capabilityStructure.GetDwordAt(0x0C);
			// 0x10 is bit 4. For example, a severity of 0x00062030 with the box checked becomes
			// 0x00062020, making Data Link Protocol Error non-fatal.
			uint bitMask = 0x00000010;
			if(dataLinkProtocolErrorSev.Checked)
			{
				currentValue &= ~(bitMask);
			}
			else
			{
				currentValue |= bitMask;
			}
			capabilityStructure.SetDwordAt(0x0C, currentValue);
			UpdateCurrentData();

		}

		private void SurpriseDownErrorSev_Click(object sender, System.EventArgs e)
		{
			uint currentValue = capabilityStructure.GetDwordAt(0x0C);
			// 0x20 is bit 5. For example, 0x00000010 with the box unchecked becomes 0x00000030,
			// making Surprise Down fatal.
			uint bitMask = 0x00000020;
			if(SurpriseDownErrorSev.Checked)
			{
				currentValue &= ~(bitMask);
			}
			else
			{
				currentValue |= bitMask;
			}
			capabilityStructure.SetDwordAt(0x0C, currentValue);
			UpdateCurrentData();

		}

		private void PoisonedTlpSev_Click(object sender, System.EventArgs e)
		{
			uint currentValue = capabilityStructure.GetDwordAt(0x0C);
			// 0x1000 is bit 12, the Poisoned TLP severity.
			uint bitMask = 0x00001000;
			if(poisonedTlpSev.Checked)
			{
				currentValue &= ~(bitMask);
			}
			else
			{
				currentValue |= bitMask;
			}
			capabilityStructure.SetDwordAt(0x0C, currentValue);
			UpdateCurrentData();

		}

		private void FlowControlProtocolErrorSev_Click(object sender, System.EventArgs e)
		{
			uint currentValue = capabilityStructure.GetDwordAt(0x0C);
			// 0x2000 is bit 13, the Flow Control Protocol Error severity.
			uint bitMask = 0x00002000;
			if(flowControlProtocolErrorSev.Checked)
			{
				currentValue &= ~(bitMask);
			}
			else
			{
				currentValue |= bitMask;
			}
			capabilityStructure.SetDwordAt(0x0C, currentValue);
			UpdateCurrentData();

		}

		private void CompletionTimeoutSev_Click(object sender, System.EventArgs e)
		{
			uint currentValue = capabilityStructure.GetDwordAt(0x0C);
			// 0x4000 is bit 14, the Completion Timeout severity.
			uint bitMask = 0x00004000;
			if(completionTimeoutSev.Checked)
			{
				currentValue &= ~(bitMask);
			}
			else
			{
				currentValue |= bitMask;
			}
			capabilityStructure.SetDwordAt(0x0C, currentValue);
			UpdateCurrentData();

		}

		private void CompleterAbortSev_Click(object sender, System.EventArgs e)
		{
			uint currentValue = capabilityStructure.GetDwordAt(0x0C);
			// 0x8000 is bit 15, the Completer Abort severity.
			uint bitMask = 0x00008000;
			if(completerAbortSev.Checked)
			{
				currentValue &= ~(bitMask);
			}
			else
			{
				currentValue |= bitMask;
			}
			capabilityStructure.SetDwordAt(0x0C, currentValue);
			UpdateCurrentData();

		}

		private void UnexpectedCompletionSev_Click(object sender, System.EventArgs e)
		{
			uint currentValue = capabilityStructure.GetDwordAt(0x0C);
			// 0x10000 is bit 16, the Unexpected Completion severity.
			uint bitMask = 0x00010000;
			if(unexpectedCompletionSev.Checked)
			{
				currentValue &= ~(bitMask);
			}
			else
			{
				currentValue |= bitMask;
			}
			capabilityStructure.SetDwordAt(0x0C, currentValue);
			UpdateCurrentData();

		}

		private void ReceiverOverflowSev_Click(object sender, System.EventArgs e)
		{
			uint currentValue = capabilityStructure.GetDwordAt(0x0C);
			// 0x20000 is bit 17, the Receiver Overflow severity.
			uint bitMask = 0x00020000;
			if(receiverOverflowSev.Checked)
			{
				currentValue &= ~(bitMask);
			}
			else
			{
				currentValue |= bitMask;
			}
			capabilityStructure.SetDwordAt(0x0C, currentValue);
			UpdateCurrentData();

		}

		private void MalformedTlpSev_Click(object sender, System.EventArgs e)
		{
			uint currentValue = capabilityStructure.GetDwordAt(0x0C);
			// 0x40000 is bit 18, the Malformed TLP severity.
			uint bitMask = 0x00040000;
			if(malformedTlpSev.Checked)
			{
				currentValue &= ~(bitMask);
			}
			else
			{
				currentValue |= bitMask;
			}
			capabilityStructure.SetDwordAt(0x0C, currentValue);
			UpdateCurrentData();

		}

		private void EcrcErrorSev_Click(object sender, System.EventArgs e)
		{
			uint currentValue = capabilityStructure.GetDwordAt(0x0C);
			// 0x80000 is bit 19, the ECRC Error severity.
			uint bitMask = 0x00080000;
			if(ecrcErrorSev.Checked)
			{
				currentValue &= ~(bitMask);
			}
			else
			{
				currentValue |= bitMask;
			}
			capabilityStructure.SetDwordAt(0x0C, currentValue);
			UpdateCurrentData();

		}

		private void UnsupportedRequestErrorSev_Click(object sender, System.EventArgs e)
		{
			uint currentValue = capabilityStructure.GetDwordAt(0x0C);
			// 0x100000 is bit 20, the Unsupported Request Error severity.
			uint bitMask = 0x00100000;
			if(unsupportedRequestErrorSev.Checked)
			{
				currentValue &= ~(bitMask);
			}
			else
			{
				currentValue |= bitMask;
			}
			capabilityStructure.SetDwordAt(0x0C, currentValue);
			UpdateCurrentData();

		}

		private void ACSViolationSev_Click(object sender, System.EventArgs e)
		{
			uint currentValue = capabilityStructure.GetDwordAt(0x0C);
			// 0x200000 is bit 21, the ACS Violation severity.
			uint bitMask = 0x00200000;
			if(ACSViolationSev.Checked)
			{
				currentValue &= ~(bitMask);
			}
			else
			{
				currentValue |= bitMask;
			}
			capabilityStructure.SetDwordAt(0x0C, currentValue);
			UpdateCurrentData();

		}

		/// <summary>
		/// Correctable Error Status at 0x10, also write-1-to-clear, one bit per handler.
		/// </summary>
		private void ReceiverErrorStatus_Click(object sender, System.EventArgs e)
		{
			// Bit 0 of 0x10. It is the same mask, 0x1, that UpdateCurrentData tests for
			// receiverErrorStatus.
			capabilityStructure.SetDwordAt(0x10, 0x00000001);
			UpdateCurrentData();

		}

		private void BadTlpStatus_Click(object sender, System.EventArgs e)
		{
			// Bit 6, 0x40. Writing it leaves the Receiver Error and Bad DLLP flags as they are.
			capabilityStructure.SetDwordAt(0x10, 0x00000040);
			UpdateCurrentData();

		}

		private void BadDllpStatus_Click(object sender, System.EventArgs e)
		{
			// Bit 7, 0x80, the Bad DLLP flag.
			capabilityStructure.SetDwordAt(0x10, 0x00000080);
			UpdateCurrentData();

		}

		private void ReplayNumRolloverStatus_Click(object sender, System.EventArgs e)
		{
			// Bit 8, 0x100, the REPLAY_NUM rollover flag.
			capabilityStructure.SetDwordAt(0x10, 0x00000100);
			UpdateCurrentData();

		}

		private void ReplayTimerTimeoutStatus_Click(object sender, System.EventArgs e)
		{
			// Bit 12, 0x1000, the Replay Timer Timeout flag.
			capabilityStructure.SetDwordAt(0x10, 0x00001000);
			UpdateCurrentData();

		}

		private void AdvisoryNonFatalErrorStatus_Click(object sender, System.EventArgs e)
		{
			// Bit 13, 0x2000, the same bit UpdateCurrentData reads by shifting right by 13.
			capabilityStructure.SetDwordAt(0x10, 0x00002000);
			UpdateCurrentData();

		}

		/// <summary>
		/// Correctable Error Mask at 0x14, toggled like the uncorrectable mask.
		/// </summary>
		private void ReceiverErrorMask_Click(object sender, System.EventArgs e)
		{
			uint currentValue = capabilityStructure.GetDwordAt(0x14);
			// Bit 0 of 0x14. For example, 0x000000C0 with the box unchecked becomes 0x000000C1.
			uint bitMask = 0x00000001;
			if(receiverErrorMask.Checked)
			{
				currentValue &= ~(bitMask);
			}
			else
			{
				currentValue |= bitMask;
			}
			capabilityStructure.SetDwordAt(0x14, currentValue);
			UpdateCurrentData();
		}

		private void BadTlpMask_Click(object sender, System.EventArgs e)
		{
			uint currentValue = capabilityStructure.GetDwordAt(0x14);
			// Bit 6. For example, 0x000000C1 with the box checked becomes 0x00000081.
			uint bitMask = 0x00000040;
			if(badTlpMask.Checked)
			{
				currentValue &= ~(bitMask);
			}
			else
			{
				currentValue |= bitMask;
			}
			capabilityStructure.SetDwordAt(0x14, currentValue);
			UpdateCurrentData();
		}

		private void BadDllpMask_Click(object sender, System.EventArgs e)
		{
			uint currentValue = capabilityStructure.GetDwordAt(0x14);
			// Bit 7, the Bad DLLP mask.
			uint bitMask = 0x00000080;
			if(badDllpMask.Checked)
			{
				currentValue &= ~(bitMask);
			}
			else
			{
				currentValue |= bitMask;
			}
			capabilityStructure.SetDwordAt(0x14, currentValue);
			UpdateCurrentData();
		}

		private void ReplayNumRolloverMask_Click(object sender, System.EventArgs e)
		{
			uint currentValue = capabilityStructure.GetDwordAt(0x14);
			// Bit 8, the REPLAY_NUM rollover mask.
			uint bitMask = 0x00000100;
			if(replayNumRolloverMask.Checked)
			{
				currentValue &= ~(bitMask);
			}
			else
			{
				currentValue |= bitMask;
			}
			capabilityStructure.SetDwordAt(0x14, currentValue);
			UpdateCurrentData();
		}

		private void ReplayTimerTimeoutMask_Click(object sender, System.EventArgs e)
		{
			uint currentValue = capabilityStructure.GetDwordAt(0x14);
			// Bit 12, the Replay Timer Timeout mask.
			uint bitMask = 0x00001000;
			if(replayTimerTimeoutMask.Checked)
			{
				currentValue &= ~(bitMask);
			}
			else
			{
				currentValue |= bitMask;
			}
			capabilityStructure.SetDwordAt(0x14, currentValue);
			UpdateCurrentData();
		}

		private void AdvisoryNonFatalErrorMask_Click(object sender, System.EventArgs e)
		{
			uint currentValue = capabilityStructure.GetDwordAt(0x14);
			// Bit 13, the Advisory Non-Fatal Error mask.
			uint bitMask = 0x00002000;
			if(AdvisoryNonFatalErrorMask.Checked)
			{
				currentValue &= ~(bitMask);
			}
			else
			{
				currentValue |= bitMask;
			}
			capabilityStructure.SetDwordAt(0x14, currentValue);
			UpdateCurrentData();
		}

		/// <summary>
		/// Toggles only bit 6 of 0x18. The First Error Pointer and Capable bits are written back
		/// with the values just read.
		/// </summary>
		private void EcrcGenerationEnable_Click(object sender, System.EventArgs e)
		{
			uint currentValue = capabilityStructure.GetDwordAt(0x18);
			// For example, 0x000000A0 (both Capable bits set, both Enables clear) with the box
			// unchecked becomes 0x000000E0.
			uint bitMask = 0x00000040;
			if(ecrcGenerationEnable.Checked)
			{
				currentValue &= ~(bitMask);
			}
			else
			{
				currentValue |= bitMask;
			}
			capabilityStructure.SetDwordAt(0x18, currentValue);
			UpdateCurrentData();

		}

		/// <summary>
		/// Same as above for ECRC Check Enable, bit 8.
		/// </summary>
		private void EcrcCheckEnable_Click(object sender, System.EventArgs e)
		{
			uint currentValue = capabilityStructure.GetDwordAt(0x18);
			// For example, 0x000001E0 with the box checked becomes 0x000000E0. The First Error
			// Pointer bits go back exactly as read.
			uint bitMask = 0x00000100;
			if(ecrcCheckEnable.Checked)
			{
				currentValue &= ~(bitMask);
			}
			else
			{
				currentValue |= bitMask;
			}
			capabilityStructure.SetDwordAt(0x18, currentValue);
			UpdateCurrentData();

		}

		/// <summary>
		/// Root Error Command at 0x2C. These boxes sit on the Root Error page, which stays only
		/// when isRootPort is true. On a bridge the same offset holds the secondary status instead.
		/// </summary>
		private void CorrectableErrorReportingEnable_Click(object sender, System.EventArgs e)
		{
			uint currentValue = capabilityStructure.GetDwordAt(0x2C);
			// Bit 0. For example, 0x00000000 with the box unchecked becomes 0x00000001.
			uint bitMask = 0x00000001;
			if(correctableErrorReportingEnable.Checked)
			{
				currentValue &= ~(bitMask);
			}
			else
			{
				currentValue |= bitMask;
			}
			capabilityStructure.SetDwordAt(0x2C, currentValue);
			UpdateCurrentData();

		}

		private void NonFatalErrorReportingEnable_Click(object sender, System.EventArgs e)
		{
			uint currentValue = capabilityStructure.GetDwordAt(0x2C);
			// Bit 1. For example, 0x00000001 with the box unchecked becomes 0x00000003.
			uint bitMask = 0x00000002;
			if(nonFatalErrorReportingEnable.Checked)
			{
				currentValue &= ~(bitMask);
			}
			else
			{
				currentValue |= bitMask;
			}
			capabilityStructure.SetDwordAt(0x2C, currentValue);
			UpdateCurrentData();

		}

		private void FatalErrorReportingEnable_Click(object sender, System.EventArgs e)
		{
			uint currentValue = capabilityStructure.GetDwordAt(0x2C);
			// Bit 2. For example, 0x00000003 with the box unchecked becomes 0x00000007, enabling
			// all three kinds of reporting.
			uint bitMask = 0x00000004;
			if(fatalErrorReportingEnable.Checked)
			{
				currentValue &= ~(bitMask);
			}
			else
			{
				currentValue |= bitMask;
			}
			capabilityStructure.SetDwordAt(0x2C, currentValue);
			UpdateCurrentData();

		}

		/// <summary>
		/// Root Error Status at 0x30, write-1-to-clear per flag. Bits 31:27, the message number,
		/// are written as zero.
		/// </summary>
		private void ErrCorReceived_Click(object sender, System.EventArgs e)
		{
			// Bit 0, the same 0x1 mask UpdateCurrentData uses for errCorReceived.
			capabilityStructure.SetDwordAt(0x30, 0x00000001);
			UpdateCurrentData();

		}

		private void MultipleErrCorReceived_Click(object sender, System.EventArgs e)
		{
			// Bit 1, the Multiple ERR_COR flag.
			capabilityStructure.SetDwordAt(0x30, 0x00000002);
			UpdateCurrentData();

		}

		private void ErrFatalReceived_Click(object sender, System.EventArgs e)
		{
			// Bit 2, the ERR_FATAL/NONFATAL Received flag.
			capabilityStructure.SetDwordAt(0x30, 0x00000004);
			UpdateCurrentData();

		}

		private void MultipleErrFatalReceived_Click(object sender, System.EventArgs e)
		{
			// Bit 3, the Multiple ERR_FATAL/NONFATAL flag.
			capabilityStructure.SetDwordAt(0x30, 0x00000008);
			UpdateCurrentData();

		}

		private void FirstUncorrectableFatal_Click(object sender, System.EventArgs e)
		{
			// Bit 4, the First Uncorrectable Fatal flag.
			capabilityStructure.SetDwordAt(0x30, 0x00000010);
			UpdateCurrentData();

		}

		private void NonFatalErrorMessagesReceived_Click(object sender, System.EventArgs e)
		{
			// Bit 5, the Non-Fatal Error Messages Received flag.
			capabilityStructure.SetDwordAt(0x30, 0x00000020);
			UpdateCurrentData();

		}

		private void FatalErrorMessagesReceived_Click(object sender, System.EventArgs e)
		{
			// Bit 6, the Fatal Error Messages Received flag, the highest flag shown.
			capabilityStructure.SetDwordAt(0x30, 0x00000040);
			UpdateCurrentData();

		}

		/// <summary>
		/// Opens a register window on the whole configuration space of this function. The parent
		/// picks its position, then the window is pulled back onto the primary screen's working
		/// area.
		/// </summary>
		private void OpenRegisterWindowButton_Click(object sender, System.EventArgs e)
		{

			// The register window gets the function's whole PciRegisters, not just this
			// capability. The third argument is passed as false.
			RegisterAccessWindow registerWindow = new RegisterAccessWindow(capabilityStructure.Function.PciRegisters, parentWindow, false);
			// parentWindow is dereferenced directly here, so it must be non-null whenever this
			// button is used.
			registerWindow.Location = parentWindow.GetNextChildLocation();
			// Only the right and bottom edges are checked. Rectangle is a value copy, so Bounds is
			// re-read after Left has been moved.
			Rectangle rect = registerWindow.Bounds;
			// For example, with a working-area right edge of 1280, a window at Left 1000 with
			// width 400 ends at 1400, which is past 1280, so Left becomes 880.
			if(rect.Right > Screen.PrimaryScreen.WorkingArea.Right)
			{
				registerWindow.Left =  Screen.PrimaryScreen.WorkingArea.Right - registerWindow.Bounds.Width;
			}
			rect = registerWindow.Bounds;
			// The same check for the bottom edge. For example, with a bottom of 1024, Top 800 and
			// height 300, the bottom is 1100, so Top becomes 724.
			if(rect.Bottom > Screen.PrimaryScreen.WorkingArea.Bottom)
			{
				registerWindow.Top =  Screen.PrimaryScreen.WorkingArea.Bottom - registerWindow.Bounds.Height;
			}
			// Registered before Show, so the parent tracks the window from the start.
			parentWindow.AddDeviceSpecificWindow(registerWindow);
			// Shown non-modal. This window does not reread when the register window writes, so
			// Refresh is needed to see those changes here.
			registerWindow.Show();
			// Selects the capability's starting offset so the view opens on this structure.
			registerWindow.SetSelection(capabilityStructure.StartingOffset);
		}

		/// <summary>
		/// Secondary Uncorrectable Error Status at 0x2C, write-1-to-clear, one bit each. Reachable
		/// only for a bridge, where 0x2C is this register and not Root Error Command.
		/// </summary>
		private void TargetAbortSplitCompletionStatus_Click(object sender, System.EventArgs e)
		{
			// Bit 0 of 0x2C on a bridge, the Target Abort on Split Comp. flag.
			capabilityStructure.SetDwordAt(0x2C, 0x00000001);
			UpdateCurrentData();

		}

		private void MasterAbortSplitCompletionStatus_Click(object sender, System.EventArgs e)
		{
			// Bit 1, the Master Abort on Split Comp. flag.
			capabilityStructure.SetDwordAt(0x2C, 0x00000002);
			UpdateCurrentData();

		}

		private void ReceivedTargetAbortStatus_Click(object sender, System.EventArgs e)
		{
			// Bit 2, the Received Target Abort flag.
			capabilityStructure.SetDwordAt(0x2C, 0x00000004);
			UpdateCurrentData();

		}

		private void ReceivedMasterAbortStatus_Click(object sender, System.EventArgs e)
		{
			// Bit 3, the Received Master Abort flag.
			capabilityStructure.SetDwordAt(0x2C, 0x00000008);
			UpdateCurrentData();

		}

		private void UnexpectedSplitCompletionStatus_Click(object sender, System.EventArgs e)
		{
			// Bit 5, 0x20. Bit 4 has no box and no handler.
			capabilityStructure.SetDwordAt(0x2C, 0x00000020);
			UpdateCurrentData();

		}

		private void UncorrectableSplitCompletionMessageDataStatus_Click(object sender, System.EventArgs e)
		{
			// Bit 6, the uncorrectable split completion message flag.
			capabilityStructure.SetDwordAt(0x2C, 0x00000040);
			UpdateCurrentData();

		}

		private void UncorrectableDataStatus_Click(object sender, System.EventArgs e)
		{
			// Bit 7, the Uncorrectable Data flag.
			capabilityStructure.SetDwordAt(0x2C, 0x00000080);
			UpdateCurrentData();

		}

		private void UncorrectableAttributeStatus_Click(object sender, System.EventArgs e)
		{
			// Bit 8, the Uncorrectable Attribute flag.
			capabilityStructure.SetDwordAt(0x2C, 0x00000100);
			UpdateCurrentData();

		}

		private void UncorrectableAddressStatus_Click(object sender, System.EventArgs e)
		{
			// Bit 9, the Uncorrectable Address flag.
			capabilityStructure.SetDwordAt(0x2C, 0x00000200);
			UpdateCurrentData();

		}

		private void DelayedTransactionTimerStatus_Click(object sender, System.EventArgs e)
		{
			// Bit 10, the Delayed Transaction Timer flag.
			capabilityStructure.SetDwordAt(0x2C, 0x00000400);
			UpdateCurrentData();

		}

		private void PerrAssertionStatus_Click(object sender, System.EventArgs e)
		{
			// Bit 11, the PERR# assertion flag.
			capabilityStructure.SetDwordAt(0x2C, 0x00000800);
			UpdateCurrentData();

		}

		private void SerrAssertionStatus_Click(object sender, System.EventArgs e)
		{
			// Bit 12, the SERR# assertion flag.
			capabilityStructure.SetDwordAt(0x2C, 0x00001000);
			UpdateCurrentData();

		}

		private void InternalBridgeErrorStatus_Click(object sender, System.EventArgs e)
		{
			// Bit 13, the Internal Bridge Error flag, the highest one shown.
			capabilityStructure.SetDwordAt(0x2C, 0x00002000);
			UpdateCurrentData();

		}

		/// <summary>
		/// Secondary mask at 0x30, read-modify-written and toggled like the other masks. On a root
		/// port this offset is Root Error Status, but the page holding these boxes is removed
		/// there.
		/// </summary>
		private void TargetAbortSplitCompletionMask_Click(object sender, System.EventArgs e)
		{
			uint currentValue = capabilityStructure.GetDwordAt(0x30);
			// Bit 0. For example, 0x00000000 with the box unchecked becomes 0x00000001.
			uint bitMask = 0x00000001;
			if(targetAbortSplitCompletionMask.Checked)
			{
				currentValue &= ~(bitMask);
			}
			else
			{
				currentValue |= bitMask;
			}
			capabilityStructure.SetDwordAt(0x30, currentValue);
			UpdateCurrentData();

		}

		private void MasterAbortSplitCompletionMask_Click(object sender, System.EventArgs e)
		{
			uint currentValue = capabilityStructure.GetDwordAt(0x30);
			// Bit 1. For example, 0x00000003 with the box checked becomes 0x00000001.
			uint bitMask = 0x00000002;
			if(masterAbortSplitCompletionMask.Checked)
			{
				currentValue &= ~(bitMask);
			}
			else
			{
				currentValue |= bitMask;
			}
			capabilityStructure.SetDwordAt(0x30, currentValue);
			UpdateCurrentData();

		}

		private void ReceivedTargetAbortMask_Click(object sender, System.EventArgs e)
		{
			uint currentValue = capabilityStructure.GetDwordAt(0x30);
			// Bit 2, the Received Target Abort mask.
			uint bitMask = 0x00000004;
			if(receivedTargetAbortMask.Checked)
			{
				currentValue &= ~(bitMask);
			}
			else
			{
				currentValue |= bitMask;
			}
			capabilityStructure.SetDwordAt(0x30, currentValue);
			UpdateCurrentData();

		}

		private void ReceivedMasterAbortMask_Click(object sender, System.EventArgs e)
		{
			uint currentValue = capabilityStructure.GetDwordAt(0x30);
			// Bit 3, the Received Master Abort mask.
			uint bitMask = 0x00000008;
			if(receivedMasterAbortMask.Checked)
			{
				currentValue &= ~(bitMask);
			}
			else
			{
				currentValue |= bitMask;
			}
			capabilityStructure.SetDwordAt(0x30, currentValue);
			UpdateCurrentData();

		}

		private void UnexpectedSplitCompletionMask_Click(object sender, System.EventArgs e)
		{
			uint currentValue = capabilityStructure.GetDwordAt(0x30);
			// Bit 5. Bit 4 is read and written back unchanged.
			uint bitMask = 0x00000020;
			if(unexpectedSplitCompletionMask.Checked)
			{
				currentValue &= ~(bitMask);
			}
			else
			{
				currentValue |= bitMask;
			}
			capabilityStructure.SetDwordAt(0x30, currentValue);
			UpdateCurrentData();

		}

		private void UncorrectableSplitCompletionMessageDataMask_Click(object sender, System.EventArgs e)
		{
			uint currentValue = capabilityStructure.GetDwordAt(0x30);
			// Bit 6, the uncorrectable split completion message mask.
			uint bitMask = 0x00000040;
			if(uncorrectableSplitCompletionMessageDataMask.Checked)
			{
				currentValue &= ~(bitMask);
			}
			else
			{
				currentValue |= bitMask;
			}
			capabilityStructure.SetDwordAt(0x30, currentValue);
			UpdateCurrentData();

		}

		private void UncorrectableDataMask_Click(object sender, System.EventArgs e)
		{
			uint currentValue = capabilityStructure.GetDwordAt(0x30);
			// Bit 7, the Uncorrectable Data mask.
			uint bitMask = 0x00000080;
			if(uncorrectableDataMask.Checked)
			{
				currentValue &= ~(bitMask);
			}
			else
			{
				currentValue |= bitMask;
			}
			capabilityStructure.SetDwordAt(0x30, currentValue);
			UpdateCurrentData();

		}

		private void UncorrectableAttributeMask_Click(object sender, System.EventArgs e)
		{
			uint currentValue = capabilityStructure.GetDwordAt(0x30);
			// Bit 8, the Uncorrectable Attribute mask.
			uint bitMask = 0x00000100;
			if(uncorrectableAttributeMask.Checked)
			{
				currentValue &= ~(bitMask);
			}
			else
			{
				currentValue |= bitMask;
			}
			capabilityStructure.SetDwordAt(0x30, currentValue);
			UpdateCurrentData();

		}

		private void UncorrectableAddressMask_Click(object sender, System.EventArgs e)
		{
			uint currentValue = capabilityStructure.GetDwordAt(0x30);
			// Bit 9, the Uncorrectable Address mask.
			uint bitMask = 0x00000200;
			if(uncorrectableAddressMask.Checked)
			{
				currentValue &= ~(bitMask);
			}
			else
			{
				currentValue |= bitMask;
			}
			capabilityStructure.SetDwordAt(0x30, currentValue);
			UpdateCurrentData();

		}

		private void DelayedTransactionTimerMask_Click(object sender, System.EventArgs e)
		{
			uint currentValue = capabilityStructure.GetDwordAt(0x30);
			// Bit 10, the Delayed Transaction Timer mask.
			uint bitMask = 0x00000400;
			if(delayedTransactionTimerMask.Checked)
			{
				currentValue &= ~(bitMask);
			}
			else
			{
				currentValue |= bitMask;
			}
			capabilityStructure.SetDwordAt(0x30, currentValue);
			UpdateCurrentData();

		}

		private void PerrAssertionMask_Click(object sender, System.EventArgs e)
		{
			uint currentValue = capabilityStructure.GetDwordAt(0x30);
			// Bit 11, the PERR# assertion mask.
			uint bitMask = 0x00000800;
			if(perrAssertionMask.Checked)
			{
				currentValue &= ~(bitMask);
			}
			else
			{
				currentValue |= bitMask;
			}
			capabilityStructure.SetDwordAt(0x30, currentValue);
			UpdateCurrentData();

		}

		private void SerrAssertionMask_Click(object sender, System.EventArgs e)
		{
			uint currentValue = capabilityStructure.GetDwordAt(0x30);
			// Bit 12, the SERR# assertion mask.
			uint bitMask = 0x00001000;
			if(serrAssertionMask.Checked)
			{
				currentValue &= ~(bitMask);
			}
			else
			{
				currentValue |= bitMask;
			}
			capabilityStructure.SetDwordAt(0x30, currentValue);
			UpdateCurrentData();

		}

		private void InternalBridgeErrorMask_Click(object sender, System.EventArgs e)
		{
			uint currentValue = capabilityStructure.GetDwordAt(0x30);
			// Bit 13, the Internal Bridge Error mask.
			uint bitMask = 0x00002000;
			if(internalBridgeErrorMask.Checked)
			{
				currentValue &= ~(bitMask);
			}
			else
			{
				currentValue |= bitMask;
			}
			capabilityStructure.SetDwordAt(0x30, currentValue);
			UpdateCurrentData();

		}

		/// <summary>
		/// Secondary severity at 0x34. A set bit is fatal, so each click toggles between fatal and
		/// non-fatal.
		/// </summary>
		private void TargetAbortSplitCompletionSev_Click(object sender, System.EventArgs e)
		{
			uint currentValue = capabilityStructure.GetDwordAt(0x34);
			// Bit 0. For example, 0x00000021 with the box checked becomes 0x00000020, making
			// Target Abort on Split Comp. non-fatal.
			uint bitMask = 0x00000001;
			if(targetAbortSplitCompletionSev.Checked)
			{
				currentValue &= ~(bitMask);
			}
			else
			{
				currentValue |= bitMask;
			}
			capabilityStructure.SetDwordAt(0x34, currentValue);
			UpdateCurrentData();

		}

		private void MasterAbortSplitCompletionSev_Click(object sender, System.EventArgs e)
		{
			uint currentValue = capabilityStructure.GetDwordAt(0x34);
			// Bit 1. For example, 0x00000000 with the box unchecked becomes 0x00000002, making it
			// fatal.
			uint bitMask = 0x00000002;
			if(masterAbortSplitCompletionSev.Checked)
			{
				currentValue &= ~(bitMask);
			}
			else
			{
				currentValue |= bitMask;
			}
			capabilityStructure.SetDwordAt(0x34, currentValue);
			UpdateCurrentData();

		}

		private void ReceivedTargetAbortSev_Click(object sender, System.EventArgs e)
		{
			uint currentValue = capabilityStructure.GetDwordAt(0x34);
			// Bit 2, the Received Target Abort severity.
			uint bitMask = 0x00000004;
			if(receivedTargetAbortSev.Checked)
			{
				currentValue &= ~(bitMask);
			}
			else
			{
				currentValue |= bitMask;
			}
			capabilityStructure.SetDwordAt(0x34, currentValue);
			UpdateCurrentData();

		}

		private void ReceivedMasterAbortSev_Click(object sender, System.EventArgs e)
		{
			uint currentValue = capabilityStructure.GetDwordAt(0x34);
			// Bit 3, the Received Master Abort severity.
			uint bitMask = 0x00000008;
			if(receivedMasterAbortSev.Checked)
			{
				currentValue &= ~(bitMask);
			}
			else
			{
				currentValue |= bitMask;
			}
			capabilityStructure.SetDwordAt(0x34, currentValue);
			UpdateCurrentData();

		}

		private void UnexpectedSplitCompletionSev_Click(object sender, System.EventArgs e)
		{
			uint currentValue = capabilityStructure.GetDwordAt(0x34);
			// Bit 5, the Unexpected Split Completion severity.
			uint bitMask = 0x00000020;
			if(unexpectedSplitCompletionSev.Checked)
			{
				currentValue &= ~(bitMask);
			}
			else
			{
				currentValue |= bitMask;
			}
			capabilityStructure.SetDwordAt(0x34, currentValue);
			UpdateCurrentData();

		}

		private void UncorrectableSplitCompletionMessageDataSev_Click(object sender, System.EventArgs e)
		{
			uint currentValue = capabilityStructure.GetDwordAt(0x34);
			// Bit 6, the uncorrectable split completion message severity.
			uint bitMask = 0x00000040;
			if(uncorrectableSplitCompletionMessageDataSev.Checked)
			{
				currentValue &= ~(bitMask);
			}
			else
			{
				currentValue |= bitMask;
			}
			capabilityStructure.SetDwordAt(0x34, currentValue);
			UpdateCurrentData();

		}

		private void UncorrectableDataSev_Click(object sender, System.EventArgs e)
		{
			uint currentValue = capabilityStructure.GetDwordAt(0x34);
			// Bit 7, the Uncorrectable Data severity.
			uint bitMask = 0x00000080;
			if(uncorrectableDataSev.Checked)
			{
				currentValue &= ~(bitMask);
			}
			else
			{
				currentValue |= bitMask;
			}
			capabilityStructure.SetDwordAt(0x34, currentValue);
			UpdateCurrentData();

		}

		private void UncorrectableAttributeSev_Click(object sender, System.EventArgs e)
		{
			uint currentValue = capabilityStructure.GetDwordAt(0x34);
			// Bit 8, the Uncorrectable Attribute severity.
			uint bitMask = 0x00000100;
			if(uncorrectableAttributeSev.Checked)
			{
				currentValue &= ~(bitMask);
			}
			else
			{
				currentValue |= bitMask;
			}
			capabilityStructure.SetDwordAt(0x34, currentValue);
			UpdateCurrentData();

		}

		private void UncorrectableAddressSev_Click(object sender, System.EventArgs e)
		{
			uint currentValue = capabilityStructure.GetDwordAt(0x34);
			// Bit 9, the Uncorrectable Address severity.
			uint bitMask = 0x00000200;
			if(uncorrectableAddressSev.Checked)
			{
				currentValue &= ~(bitMask);
			}
			else
			{
				currentValue |= bitMask;
			}
			capabilityStructure.SetDwordAt(0x34, currentValue);
			UpdateCurrentData();

		}

		private void DelayedTransactionTimerSev_Click(object sender, System.EventArgs e)
		{
			uint currentValue = capabilityStructure.GetDwordAt(0x34);
			// Bit 10, the Delayed Transaction Timer severity.
			uint bitMask = 0x00000400;
			if(delayedTransactionTimerSev.Checked)
			{
				currentValue &= ~(bitMask);
			}
			else
			{
				currentValue |= bitMask;
			}
			capabilityStructure.SetDwordAt(0x34, currentValue);
			UpdateCurrentData();

		}

		private void PerrAssertionSev_Click(object sender, System.EventArgs e)
		{
			uint currentValue = capabilityStructure.GetDwordAt(0x34);
			// Bit 11, the PERR# assertion severity.
			uint bitMask = 0x00000800;
			if(perrAssertionSev.Checked)
			{
				currentValue &= ~(bitMask);
			}
			else
			{
				currentValue |= bitMask;
			}
			capabilityStructure.SetDwordAt(0x34, currentValue);
			UpdateCurrentData();

		}

		private void SerrAssertionSev_Click(object sender, System.EventArgs e)
		{
			uint currentValue = capabilityStructure.GetDwordAt(0x34);
			// Bit 12, the SERR# assertion severity.
			uint bitMask = 0x00001000;
			if(serrAssertionSev.Checked)
			{
				currentValue &= ~(bitMask);
			}
			else
			{
				currentValue |= bitMask;
			}
			capabilityStructure.SetDwordAt(0x34, currentValue);
			UpdateCurrentData();

		}

		private void InternalBridgeErrorSev_Click(object sender, System.EventArgs e)
		{
			uint currentValue = capabilityStructure.GetDwordAt(0x34);
			// Bit 13, the Internal Bridge Error severity.
			uint bitMask = 0x00002000;
			if(internalBridgeErrorSev.Checked)
			{
				currentValue &= ~(bitMask);
			}
			else
			{
				currentValue |= bitMask;
			}
			capabilityStructure.SetDwordAt(0x34, currentValue);
			UpdateCurrentData();

		}

		/// <summary>
		/// Re-reads everything from the device. This picks up changes made elsewhere, such as in
		/// the register window, or errors logged since the last read.
		/// </summary>
		private void RefreshButton_Click(object sender, System.EventArgs e)
		{
			// The same call every handler makes after a write, but here with no write first, so
			// nothing on the device changes.
			UpdateCurrentData();
		}
	}
}
