using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Globalization;
using MiriRel;

namespace Tophat
{
	/// <summary>
	/// The Main PCI register window for the MSI-X Capability Structure
	/// </summary>
	public class MsiCapWindow : System.Windows.Forms.Form
	{
		/// <summary>
		/// All register access for this window goes through this structure at offsets 2 (control),
		/// 4 (address lower), 8 (upper or data) and 12 (data).
		/// </summary>
		private MiriRel.CapabilityStructure capabilityStructure;
		private DeviceNavigationWindow parentWindow;

		private System.Windows.Forms.Button openRegisterWindowButton;
		private System.Windows.Forms.TextBox registerOffsetText;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.CheckBox msiEnableCheckbox;
		private System.Windows.Forms.CheckBox sixtyFourBitCapableCheckbox;

		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.TextBox multMsgCapableText;
		private System.Windows.Forms.ComboBox multMsgEnableList;
		private System.Windows.Forms.TextBox addressLowerText;
		private System.Windows.Forms.TextBox addressUpperText;
		private System.Windows.Forms.TextBox messageDataText;

		/// <summary>
		/// The only constructor.
		/// </summary>
		/// <param name="capStruct">The Capability Structure to represent</param>
		/// <param name="parent">The parent Device Navigation Window</param>
		public MsiCapWindow(MiriRel.CapabilityStructure capStruct, DeviceNavigationWindow parent)
		{
			InitializeComponent();
			capabilityStructure = capStruct;
			parentWindow = parent;
			//Set the title bar of this window to include the pci location
			this.Text = "MSI/MSI-X - " + capabilityStructure.Function.LocationString;
			// Three hex digits cover every config-space offset up to 0xFFF, e.g. 0x40 shows as
			// "0x040".
			registerOffsetText.Text = string.Format("0x{0:X3}",capabilityStructure.StartingOffset);

			//init the controls to the proper values
			ushort controlMsb = capabilityStructure.GetWordAt(2);
			// Control bits: bit 0 is MSI enable, bit 7 is 64-bit capable, bits 1-3 hold Multiple
			// Message Capable as a power of two. For example, a field value of 3 shows "8".
			msiEnableCheckbox.Checked = ((controlMsb & 0x01) == 0x01);
			sixtyFourBitCapableCheckbox.Checked = ((controlMsb & 0x80) == 0x80);
			multMsgCapableText.Text = string.Format("{0}",0x01 << ((controlMsb >> 1) & 0x07));
			// The list order must stay 1,2,4,...,32 so that an item's index equals the encoded
			// field (count = 1 << index).
			multMsgEnableList.Items.Add("1");
			multMsgEnableList.Items.Add("2");
			multMsgEnableList.Items.Add("4");
			multMsgEnableList.Items.Add("8");
			multMsgEnableList.Items.Add("16");
			multMsgEnableList.Items.Add("32");
			// Bits 4-6 hold Multiple Message Enable. Setting SelectedIndex here fires
			// MultMsgEnableList_SelectedIndexChanged, which writes byte 2 back with this same
			// field.
			multMsgEnableList.SelectedIndex = (controlMsb >> 4) & 0x07;
			addressLowerText.Text = string.Format("{0:X8}",capabilityStructure.GetDwordAt(4));
			//if 64 bit addressing then there are three 
			addressUpperText.Enabled = sixtyFourBitCapableCheckbox.Checked;
			// The layout depends on bit 7: address upper at 8 and data at 12, or no upper and data
			// at 8. MessageDataText_Validated picks its offset from addressUpperText.Enabled, so
			// Enabled must keep matching bit 7.
			if(addressUpperText.Enabled)
			{
				addressUpperText.Text = string.Format("{0:X8}",capabilityStructure.GetDwordAt(8));
				messageDataText.Text = string.Format("{0:X4}",capabilityStructure.GetWordAt(12));
			}
			else
			{
				addressUpperText.Text = "";
				messageDataText.Text = string.Format("{0:X4}",capabilityStructure.GetWordAt(8));
			}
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(MsiCapWindow));
			this.openRegisterWindowButton = new System.Windows.Forms.Button();
			this.registerOffsetText = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.multMsgEnableList = new System.Windows.Forms.ComboBox();
			this.multMsgCapableText = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.sixtyFourBitCapableCheckbox = new System.Windows.Forms.CheckBox();
			this.msiEnableCheckbox = new System.Windows.Forms.CheckBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.messageDataText = new System.Windows.Forms.TextBox();
			this.addressUpperText = new System.Windows.Forms.TextBox();
			this.addressLowerText = new System.Windows.Forms.TextBox();
			this.label6 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.SuspendLayout();
			// 
			// openRegisterWindowButton
			// 
			this.openRegisterWindowButton.Location = new System.Drawing.Point(232, 8);
			this.openRegisterWindowButton.Name = "openRegisterWindowButton";
			this.openRegisterWindowButton.Size = new System.Drawing.Size(184, 24);
			this.openRegisterWindowButton.TabIndex = 6;
			this.openRegisterWindowButton.Text = "Open Register Access Window";
			this.openRegisterWindowButton.Click += new System.EventHandler(this.OpenRegisterWindowButton_Click);
			// 
			// registerOffsetText
			// 
			this.registerOffsetText.Location = new System.Drawing.Point(120, 8);
			this.registerOffsetText.Name = "registerOffsetText";
			this.registerOffsetText.ReadOnly = true;
			this.registerOffsetText.Size = new System.Drawing.Size(88, 20);
			this.registerOffsetText.TabIndex = 5;
			this.registerOffsetText.Text = "";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(112, 20);
			this.label1.TabIndex = 4;
			this.label1.Text = "PCI Register Offset:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.multMsgEnableList);
			this.groupBox1.Controls.Add(this.multMsgCapableText);
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.sixtyFourBitCapableCheckbox);
			this.groupBox1.Controls.Add(this.msiEnableCheckbox);
			this.groupBox1.Location = new System.Drawing.Point(8, 40);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(208, 96);
			this.groupBox1.TabIndex = 7;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "MSI Control";
			// 
			// multMsgEnableList
			// 
			this.multMsgEnableList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.multMsgEnableList.Location = new System.Drawing.Point(112, 64);
			this.multMsgEnableList.Name = "multMsgEnableList";
			this.multMsgEnableList.Size = new System.Drawing.Size(88, 21);
			this.multMsgEnableList.TabIndex = 5;
			this.multMsgEnableList.SelectedIndexChanged += new System.EventHandler(this.MultMsgEnableList_SelectedIndexChanged);
			// 
			// multMsgCapableText
			// 
			this.multMsgCapableText.Location = new System.Drawing.Point(112, 40);
			this.multMsgCapableText.Name = "multMsgCapableText";
			this.multMsgCapableText.ReadOnly = true;
			this.multMsgCapableText.Size = new System.Drawing.Size(88, 20);
			this.multMsgCapableText.TabIndex = 4;
			this.multMsgCapableText.Text = "textBox1";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(8, 64);
			this.label3.Name = "label3";
			this.label3.TabIndex = 3;
			this.label3.Text = "Mult Msg Enable:";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 40);
			this.label2.Name = "label2";
			this.label2.TabIndex = 2;
			this.label2.Text = "Mult Msg Capable:";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// sixtyFourBitCapableCheckbox
			// 
			this.sixtyFourBitCapableCheckbox.AutoCheck = false;
			this.sixtyFourBitCapableCheckbox.Location = new System.Drawing.Point(96, 16);
			this.sixtyFourBitCapableCheckbox.Name = "sixtyFourBitCapableCheckbox";
			this.sixtyFourBitCapableCheckbox.TabIndex = 1;
			this.sixtyFourBitCapableCheckbox.Text = "64 Bit Capable";
			// 
			// msiEnableCheckbox
			// 
			this.msiEnableCheckbox.AutoCheck = false;
			this.msiEnableCheckbox.Location = new System.Drawing.Point(8, 16);
			this.msiEnableCheckbox.Name = "msiEnableCheckbox";
			this.msiEnableCheckbox.Size = new System.Drawing.Size(88, 24);
			this.msiEnableCheckbox.TabIndex = 0;
			this.msiEnableCheckbox.Text = "MSI Enable";
			this.msiEnableCheckbox.Click += new System.EventHandler(this.MsiEnableCheckbox_Click);
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.messageDataText);
			this.groupBox2.Controls.Add(this.addressUpperText);
			this.groupBox2.Controls.Add(this.addressLowerText);
			this.groupBox2.Controls.Add(this.label6);
			this.groupBox2.Controls.Add(this.label5);
			this.groupBox2.Controls.Add(this.label4);
			this.groupBox2.Location = new System.Drawing.Point(224, 40);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(200, 96);
			this.groupBox2.TabIndex = 8;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "MSI Information";
			// 
			// messageDataText
			// 
			this.messageDataText.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.messageDataText.Location = new System.Drawing.Point(80, 64);
			this.messageDataText.MaxLength = 8;
			this.messageDataText.Name = "messageDataText";
			this.messageDataText.Size = new System.Drawing.Size(104, 20);
			this.messageDataText.TabIndex = 5;
			this.messageDataText.Text = "TEXTBOX4";
			this.messageDataText.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.MessageDataText_KeyPress);
			this.messageDataText.Validated += new System.EventHandler(this.MessageDataText_Validated);
			// 
			// addressUpperText
			// 
			this.addressUpperText.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.addressUpperText.Location = new System.Drawing.Point(80, 40);
			this.addressUpperText.MaxLength = 8;
			this.addressUpperText.Name = "addressUpperText";
			this.addressUpperText.Size = new System.Drawing.Size(104, 20);
			this.addressUpperText.TabIndex = 4;
			this.addressUpperText.Text = "ADDRESSUPPERTEXT";
			this.addressUpperText.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.AddressUpperText_KeyPress);
			this.addressUpperText.Validated += new System.EventHandler(this.AddressUpperText_Validated);
			// 
			// addressLowerText
			// 
			this.addressLowerText.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.addressLowerText.Location = new System.Drawing.Point(80, 16);
			this.addressLowerText.MaxLength = 8;
			this.addressLowerText.Name = "addressLowerText";
			this.addressLowerText.Size = new System.Drawing.Size(104, 20);
			this.addressLowerText.TabIndex = 3;
			this.addressLowerText.Text = "ADDRLOWERTEXT";
			this.addressLowerText.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.AddressLowerText_KeyPress);
			this.addressLowerText.Validated += new System.EventHandler(this.AddressLowerText_Validated);
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(8, 64);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(72, 23);
			this.label6.TabIndex = 2;
			this.label6.Text = "Data:";
			this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(8, 40);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(72, 23);
			this.label5.TabIndex = 1;
			this.label5.Text = "Addr Upper:";
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(8, 16);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(72, 23);
			this.label4.TabIndex = 0;
			this.label4.Text = "Addr Lower:";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// MsiCapWindow
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(434, 143);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.openRegisterWindowButton);
			this.Controls.Add(this.registerOffsetText);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.Name = "MsiCapWindow";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "MsiCapWindow";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.MsiCapWindow_Closing);
			this.groupBox1.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void MsiCapWindow_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			//don't bother if the parent is rescanning
			if((parentWindow != null)&&(!parentWindow.Rescanning))
			{
				// Unregister so the parent stops tracking this window once it closes.
				parentWindow.RemoveDeviceSpecificWindow(this);
			}
		}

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
				// Only the right and bottom edges are clamped. For example, a working-area right
				// of 1920 and a width of 600 give Left = 1320.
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

		private void MsiEnableCheckbox_Click(object sender, System.EventArgs e)
		{
			//get the current byte
			byte controlMsb = capabilityStructure.GetByteAt(2);
			//check if its enabled or disabled
			if(msiEnableCheckbox.Checked)
			{
				// AutoCheck is off, so Checked still holds the state from before the click. If it
				// was checked, clear bit 0 to disable; otherwise set bit 0.
				controlMsb &= 0x000000FE;
			}
			else
			{
				controlMsb |= 0x00000001;
			}
			//save it
			capabilityStructure.SetByteAt(2,controlMsb);
			//update the display
			msiEnableCheckbox.Checked = ((capabilityStructure.GetByteAt(2) & 0x01) == 0x01);
		}

		/// <summary>
		/// Clears bits 4-6 (mask 0x8F keeps bits 0-3 and 7) and ORs in index &lt;&lt; 4. For
		/// example, index 3 (8 messages) gives 0x30.
		/// </summary>
		private void MultMsgEnableList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			//get the current byte
			byte controlMsb = capabilityStructure.GetByteAt(2);
			//mask out the multi message enable bits;
			controlMsb &= 0x8F;
			//masking will limit the selected index to be 0x07 at most
			controlMsb |= (byte)((multMsgEnableList.SelectedIndex) << 4); 
			//save it
			capabilityStructure.SetByteAt(2,controlMsb);
		}
		/// <summary>
		/// Handle validating that the user is typing a hexadecimal character in the field the user is typing in.
		/// </summary>
		/// <param name="sender">The Text Box calling this event.</param>
		/// <param name="e">the KeyPress event to handle.</param>
		private void AddressLowerText_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Ctrl+C (3), Backspace (8), Ctrl+V (22) and Ctrl+X (24) pass through. Pasted text is
			// not filtered here, so the Validated handler must cope with non-hex text.
			char hexNumber = char.ToUpper(e.KeyChar);
			switch(hexNumber)
			{
					//Handle the various special keys.
				case (char)3:
				case (char)8:
				case (char)22:
				case (char)24:
					return;
			}
			//check for [A-F][0-9]
			if((hexNumber >= 'A' && hexNumber <= 'F') || (hexNumber >= '0' && hexNumber <= '9'))
			{
				return;
			}
			// Marking the key handled keeps the character out of the box.
			e.Handled = true;
		}
		/// <summary>
		/// Handle validating that the user is typing a hexadecimal character in the field the user is typing in.
		/// </summary>
		/// <param name="sender">The Text Box calling this event.</param>
		/// <param name="e">the KeyPress event to handle.</param>
		private void AddressUpperText_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			char hexNumber = char.ToUpper(e.KeyChar);
			switch(hexNumber)
			{
					//Handle the various special keys.
				case (char)3:
				case (char)8:
				case (char)22:
				case (char)24:
					return;
			}
			//check for [A-F][0-9]
			if((hexNumber >= 'A' && hexNumber <= 'F') || (hexNumber >= '0' && hexNumber <= '9'))
			{
				return;
			}
			e.Handled = true;
		}
		/// <summary>
		/// Handle validating that the user is typing a hexadecimal character in the field the user is typing in.
		/// </summary>
		/// <param name="sender">The Text Box calling this event.</param>
		/// <param name="e">the KeyPress event to handle.</param>
		private void MessageDataText_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			char hexNumber = char.ToUpper(e.KeyChar);
			switch(hexNumber)
			{
					//Handle the various special keys.
				case (char)3:
				case (char)8:
				case (char)22:
				case (char)24:
					return;
			}
			//check for [A-F][0-9]
			if((hexNumber >= 'A' && hexNumber <= 'F') || (hexNumber >= '0' && hexNumber <= '9'))
			{
				return;
			}
			e.Handled = true;
		}
		/// <summary>
		/// Handle updating the Address Lower register when the user finishes typing in the value.
		/// </summary>
		/// <param name="sender">The Text Box calling this event.</param>
		/// <param name="e">the Validated event to handle.</param>
		private void AddressLowerText_Validated(object sender, System.EventArgs e)
		{
			uint pciVal;
			try
			{
				// HexNumber accepts no "0x" prefix. Empty or non-hex text throws, shows the
				// warning and writes nothing. MaxLength 8 keeps a valid entry within uint.
				pciVal = UInt32.Parse(addressLowerText.Text,System.Globalization.NumberStyles.HexNumber);
			}
			catch(Exception)
			{
				MessageBox.Show("Error updating the Address Lower value.", Application.ProductName,MessageBoxButtons.OK,MessageBoxIcon.Warning);
				return;
			}
			//save the new value
			capabilityStructure.SetDwordAt(4,pciVal);
		}
		/// <summary>
		/// Handle updating the Address Upper register when the user finishes typing in the value.
		/// </summary>
		/// <param name="sender">The Text Box calling this event.</param>
		/// <param name="e">the Validated event to handle.</param>
		private void AddressUpperText_Validated(object sender, System.EventArgs e)
		{
			uint pciVal;
			try
			{
				pciVal = UInt32.Parse(addressUpperText.Text,System.Globalization.NumberStyles.HexNumber);
			}
			catch(Exception)
			{
				MessageBox.Show("Error updating the Address Upper value.", Application.ProductName,MessageBoxButtons.OK,MessageBoxIcon.Warning);
				return;
			}
			//save the new value
			capabilityStructure.SetDwordAt(8,pciVal);
		}

		private void MessageDataText_Validated(object sender, System.EventArgs e)
		{
			ushort pciVal;
			try
			{
				// The box allows 8 digits, but only up to FFFF fits a ushort. Larger entries throw
				// OverflowException and nothing is written.
				pciVal = UInt16.Parse(messageDataText.Text,System.Globalization.NumberStyles.HexNumber);
			}
			catch(Exception)
			{
				MessageBox.Show("Error updating the Message Data value.", Application.ProductName,MessageBoxButtons.OK,MessageBoxIcon.Warning);
				return;
			}
			//save the new value
			capabilityStructure.SetWordAt(addressUpperText.Enabled ? 12 : 8,pciVal);
			
		}
	}
}
