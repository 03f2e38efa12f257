/*
 * Shows a read-only summary of one PCI function, filled once in the constructor from configuration
 * space. It lists vendor and device names from the ID words at offsets 0 and 2, the revision byte
 * at offset 8, the interrupt line and pin, and one row per implemented BAR with a nonzero base.
 * The values are not refreshed while the window stays open. On closing, the window removes itself
 * from the navigation window's list of device windows, except during a rescan, when that list is
 * cleared by the navigation window itself.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace Tophat
{
	public class FunctionSummaryWindow : Form
	{
		private MiriRel.PciFunction function;
		private DeviceNavigationWindow parent;
		private Label label1;
		private Label label2;
		private Label label3;
		private GroupBox groupBox2;
		private Label label4;
		private Label label5;
		private GroupBox ResourcesBox;
		private ColumnHeader TypeColumn;
		private ColumnHeader RangeColumn;
		private TextBox revisionText;
		private TextBox deviceText;
		private TextBox vendorText;
		private ListView resourceList;
		private TextBox intPinText;
		private TextBox intLineText;
		private GroupBox groupBox1;

		#region initialization stuff

		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FunctionSummaryWindow));
			this.label1 = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.revisionText = new System.Windows.Forms.TextBox();
			this.deviceText = new System.Windows.Forms.TextBox();
			this.vendorText = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.ResourcesBox = new System.Windows.Forms.GroupBox();
			this.resourceList = new System.Windows.Forms.ListView();
			this.TypeColumn = new System.Windows.Forms.ColumnHeader();
			this.RangeColumn = new System.Windows.Forms.ColumnHeader();
			this.intPinText = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.intLineText = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.groupBox1.SuspendLayout();
			this.ResourcesBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(12, 24);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(52, 20);
			this.label1.TabIndex = 0;
			this.label1.Text = "Vendor:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.revisionText,
																					this.deviceText,
																					this.vendorText,
																					this.label3,
																					this.label2,
																					this.label1});
			this.groupBox1.Location = new System.Drawing.Point(8, 8);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(256, 128);
			this.groupBox1.TabIndex = 1;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Identification";
			// 
			// revisionText
			// 
			this.revisionText.Location = new System.Drawing.Point(64, 96);
			this.revisionText.Name = "revisionText";
			this.revisionText.ReadOnly = true;
			this.revisionText.Size = new System.Drawing.Size(176, 20);
			this.revisionText.TabIndex = 5;
			this.revisionText.TabStop = false;
			this.revisionText.Text = "textBox3";
			// 
			// deviceText
			// 
			this.deviceText.Location = new System.Drawing.Point(64, 54);
			this.deviceText.Multiline = true;
			this.deviceText.Name = "deviceText";
			this.deviceText.ReadOnly = true;
			this.deviceText.Size = new System.Drawing.Size(176, 32);
			this.deviceText.TabIndex = 4;
			this.deviceText.TabStop = false;
			this.deviceText.Text = "textBox2";
			// 
			// vendorText
			// 
			this.vendorText.Location = new System.Drawing.Point(64, 24);
			this.vendorText.Name = "vendorText";
			this.vendorText.ReadOnly = true;
			this.vendorText.Size = new System.Drawing.Size(176, 20);
			this.vendorText.TabIndex = 3;
			this.vendorText.TabStop = false;
			this.vendorText.Text = "textBox1";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(12, 96);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(52, 20);
			this.label3.TabIndex = 2;
			this.label3.Text = "Revision:";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(12, 54);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(52, 20);
			this.label2.TabIndex = 1;
			this.label2.Text = "Device: ";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// ResourcesBox
			// 
			this.ResourcesBox.Controls.AddRange(new System.Windows.Forms.Control[] {
																					   this.resourceList,
																					   this.intPinText,
																					   this.label5,
																					   this.intLineText,
																					   this.label4});
			this.ResourcesBox.Location = new System.Drawing.Point(8, 144);
			this.ResourcesBox.Name = "ResourcesBox";
			this.ResourcesBox.Size = new System.Drawing.Size(256, 144);
			this.ResourcesBox.TabIndex = 2;
			this.ResourcesBox.TabStop = false;
			this.ResourcesBox.Text = "Resources";
			// 
			// resourceList
			// 
			this.resourceList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																						   this.TypeColumn,
																						   this.RangeColumn});
			this.resourceList.FullRowSelect = true;
			this.resourceList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.resourceList.Location = new System.Drawing.Point(16, 48);
			this.resourceList.Name = "resourceList";
			this.resourceList.Size = new System.Drawing.Size(224, 80);
			this.resourceList.TabIndex = 4;
			this.resourceList.TabStop = false;
			this.resourceList.View = System.Windows.Forms.View.Details;
			// 
			// TypeColumn
			// 
			this.TypeColumn.Text = "Type";
			this.TypeColumn.Width = 52;
			// 
			// RangeColumn
			// 
			this.RangeColumn.Text = "Range";
			this.RangeColumn.Width = 145;
			// 
			// intPinText
			// 
			this.intPinText.Location = new System.Drawing.Point(184, 16);
			this.intPinText.Name = "intPinText";
			this.intPinText.ReadOnly = true;
			this.intPinText.Size = new System.Drawing.Size(56, 20);
			this.intPinText.TabIndex = 3;
			this.intPinText.TabStop = false;
			this.intPinText.Text = "textBox2";
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(138, 16);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(46, 20);
			this.label5.TabIndex = 2;
			this.label5.Text = "Int Pin:";
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// intLineText
			// 
			this.intLineText.Location = new System.Drawing.Point(64, 16);
			this.intLineText.Name = "intLineText";
			this.intLineText.ReadOnly = true;
			this.intLineText.Size = new System.Drawing.Size(56, 20);
			this.intLineText.TabIndex = 1;
			this.intLineText.TabStop = false;
			this.intLineText.Text = "textBox1";
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(12, 16);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(48, 20);
			this.label4.TabIndex = 0;
			this.label4.Text = "Int Line:";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// groupBox2
			// 
			this.groupBox2.Location = new System.Drawing.Point(8, 120);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.TabIndex = 0;
			this.groupBox2.TabStop = false;
			// 
			// FunctionSummaryWindow
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(274, 295);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.ResourcesBox,
																		  this.groupBox1});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.Name = "FunctionSummaryWindow";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "PCI bus 0, Device 30, Function 7";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.FunctionSummaryWindow_Closing);
			this.groupBox1.ResumeLayout(false);
			this.ResourcesBox.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region standard functions

		public FunctionSummaryWindow(MiriRel.PciFunction function,
			DeviceNavigationWindow parent)
		{
			// The fields are set before InitializeComponent, and every text box is filled after
			// it, because that call creates the controls.
			this.function = function;
			this.parent = parent;

			// 
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Get the location string
			Text = function.LocationString;

			// Get the vendor/device info 
			string vendorText, deviceText;
			VendorIdReader.GetVendorDeviceIdStrings(function.ReadPciWord(0),
				function.ReadPciWord(2), out vendorText, out deviceText);
			this.vendorText.Text = vendorText;
			this.deviceText.Text = deviceText;
			
			// Get the revision
			revisionText.Text = String.Format("0x{0:X2}",
				function.ReadPciByte(8));

			// Register interrupt line
			intLineText.Text = String.Format("0x{0:X2}",
				function.GetInterruptLine());

			// Register interrupt pin
			int intPin = function.GetInterruptPin();
			// Example: a pin value of 2 shows INTB#, while 5 or more shows Unknown.
			switch (intPin)
			{
				case 0:
					intPinText.Text = "None";
					break;
				case 1:
					intPinText.Text = "INTA#";
					break;
				case 2:
					intPinText.Text = "INTB#";
					break;
				case 3:
					intPinText.Text = "INTC#";
					break;
				case 4:
					intPinText.Text = "INTD#";
					break;
				default:
					intPinText.Text = "Unknown";
					break;
			}

			// Go through base addresses, displaying implemented ones
			foreach (MiriRel.PciBarInfo bar in function.PciBars)
			{
				// An implemented BAR whose base is still 0 is left out.
				if (bar.Implemented && bar.BaseAddress != 0)
				{
					if (bar.Type == MiriRel.PciBarType.PciBarIo)
					{
						ListViewItem newItem =
							new ListViewItem("IO");
						ListViewItem.ListViewSubItem rangeItem =
							new ListViewItem.ListViewSubItem();
						// The end address is base plus size minus 1, so base 0xE000 with size 0x20
						// shows E000 - E01F; IO ranges use four hex digits and memory ranges use
						// eight.
						rangeItem.Text = String.Format("{0:X4} - {1:X4}",
							bar.BaseAddress, bar.BaseAddress +
							bar.Size - 1);
						newItem.SubItems.Add(rangeItem);
						resourceList.Items.Add(newItem);
					}
					else
					{
						ListViewItem newItem =
							new ListViewItem("Memory");
						ListViewItem.ListViewSubItem rangeItem =
							new ListViewItem.ListViewSubItem();
						rangeItem.Text = String.Format("{0:X8} - {1:X8}",
							bar.BaseAddress, bar.BaseAddress +
							bar.Size - 1);
						newItem.SubItems.Add(rangeItem);
						resourceList.Items.Add(newItem);
					}
				}
			}
		}
		#endregion

		private void FunctionSummaryWindow_Closing(object sender,
			System.ComponentModel.CancelEventArgs e)
		{
			// During a rescan the navigation window clears its list itself, so this window does
			// not remove itself; a null parent also skips the removal.
			if (parent != null && ! parent.Rescanning)
			{
				parent.RemoveDeviceSpecificWindow(this);
			}
		}
	}
}
