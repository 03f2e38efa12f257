using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using MiriRel;

namespace Tophat
{
	/// <summary>
	/// MainForm for the Device Serial Number Capability.
	/// </summary>
	public class DeviceSerialNumCapWindow : System.Windows.Forms.Form
	{
		/// <summary>
		/// Only reads are made through this structure: byte 2 for the version, dwords at 4 and 8
		/// for the serial number.
		/// </summary>
		private MiriRel.CapabilityStructure capabilityStructure;
		private DeviceNavigationWindow parentWindow;
		private System.Windows.Forms.TextBox versionText;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Button openRegisterWindowButton;
		private System.Windows.Forms.TextBox registerOffsetText;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox serialNumberText;

		private System.ComponentModel.Container components = null;
		/// <summary>
		/// The only constructor for this class.
		/// </summary>
		/// <param name="capStruct">The Capability Structure to represent</param>
		/// <param name="parent">The parent Device Navigation Window</param>
		public DeviceSerialNumCapWindow(MiriRel.CapabilityStructure capStruct, DeviceNavigationWindow parent)
		{
			InitializeComponent();
			capabilityStructure = capStruct;
			// Version is the low nibble of byte 2, e.g. 0x21 shows "0x1". The serial shows the
			// dword at 8 first, then the one at 4. For example, 0x00112233 at 8 and 0x44556677 at
			// 4 give "00112233:44556677".
			parentWindow = parent;
			//Set the title bar of this window to include the pci location
			this.Text = "Device Serial Number CS - " + capabilityStructure.Function.LocationString;
			//Fill the text box with the location of the capability structure in PCI config space.
			registerOffsetText.Text = string.Format("0x{0:X3}",capabilityStructure.StartingOffset);
			//Fill the text box with the version of the Device Serial Number capability.
			versionText.Text = string.Format("0x{0:X}",(capabilityStructure.GetByteAt(2) & 0x0F));
			//Create and fill the Serial number text box.
			serialNumberText.Text = string.Format("{0:X8}:{1:X8}",capabilityStructure.GetDwordAt(8),capabilityStructure.GetDwordAt(4));
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DeviceSerialNumCapWindow));
			this.versionText = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.openRegisterWindowButton = new System.Windows.Forms.Button();
			this.registerOffsetText = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.serialNumberText = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// versionText
			// 
			this.versionText.Location = new System.Drawing.Point(240, 8);
			this.versionText.Name = "versionText";
			this.versionText.ReadOnly = true;
			this.versionText.Size = new System.Drawing.Size(48, 20);
			this.versionText.TabIndex = 32;
			this.versionText.Text = "textBox3";
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(192, 8);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(48, 20);
			this.label4.TabIndex = 31;
			this.label4.Text = "Version:";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// openRegisterWindowButton
			// 
			this.openRegisterWindowButton.Location = new System.Drawing.Point(304, 8);
			this.openRegisterWindowButton.Name = "openRegisterWindowButton";
			this.openRegisterWindowButton.Size = new System.Drawing.Size(184, 24);
			this.openRegisterWindowButton.TabIndex = 30;
			this.openRegisterWindowButton.Text = "Open Register Access Window";
			this.openRegisterWindowButton.Click += new System.EventHandler(this.OpenRegisterWindowButton_Click);
			// 
			// registerOffsetText
			// 
			this.registerOffsetText.Location = new System.Drawing.Point(120, 8);
			this.registerOffsetText.Name = "registerOffsetText";
			this.registerOffsetText.ReadOnly = true;
			this.registerOffsetText.Size = new System.Drawing.Size(56, 20);
			this.registerOffsetText.TabIndex = 29;
			this.registerOffsetText.Text = "";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(112, 20);
			this.label1.TabIndex = 28;
			this.label1.Text = "PCI Register Offset:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(112, 48);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(80, 20);
			this.label2.TabIndex = 33;
			this.label2.Text = "Serial Number";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// serialNumberText
			// 
			this.serialNumberText.Location = new System.Drawing.Point(192, 48);
			this.serialNumberText.Name = "serialNumberText";
			this.serialNumberText.ReadOnly = true;
			this.serialNumberText.Size = new System.Drawing.Size(168, 20);
			this.serialNumberText.TabIndex = 34;
			this.serialNumberText.Text = "DEADBEEF:DEADBEEF";
			// 
			// DeviceSerialNumCapWindow
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(496, 77);
			this.Controls.Add(this.serialNumberText);
			this.Controls.Add(this.versionText);
			this.Controls.Add(this.registerOffsetText);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.openRegisterWindowButton);
			this.Controls.Add(this.label1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "DeviceSerialNumCapWindow";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "DeviceSerialNumCapWindow";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.DeviceSerialNumCapWindow_Closing);
			this.ResumeLayout(false);

		}
		#endregion

		private void OpenRegisterWindowButton_Click(object sender, System.EventArgs e)
		{
			//need to create the main register access window
			RegisterAccessWindow raw = new RegisterAccessWindow(capabilityStructure.Function.PciRegisters,parentWindow,false);
			// The window is placed before Show so it first appears at its final position.
			raw.Location = parentWindow.GetNextChildLocation();
			//make sure it will display on the screen
			//see if its off to the right side
			if(raw.Bounds.Right > Screen.PrimaryScreen.WorkingArea.Right)
			{
				// Only the right and bottom edges are clamped to the primary screen's working
				// area.
				raw.Left = Screen.PrimaryScreen.WorkingArea.Right - raw.Bounds.Width;
			}
			//see if its off the bottom
			if(raw.Bounds.Bottom > Screen.PrimaryScreen.WorkingArea.Bottom)
			{
				raw.Top = Screen.PrimaryScreen.WorkingArea.Bottom - raw.Bounds.Height;
			}
			//open the window
			parentWindow.AddDeviceSpecificWindow(raw);
			raw.Show();
			//jump to the location of this capability
			raw.SetSelection(capabilityStructure.StartingOffset);
		}

		private void DeviceSerialNumCapWindow_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			//don't bother if the parent is rescanning
			if((parentWindow != null)&&(!parentWindow.Rescanning))
			{
				// Unregister so the parent stops tracking this window once it closes.
				parentWindow.RemoveDeviceSpecificWindow(this);
			}		
		}
	}
}
