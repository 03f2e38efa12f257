/*
 * A modal options form that edits three settings through its public properties: the PCI access
 * mechanism, the enhanced configuration base address and the default device filter. Each boolean
 * is backed by a pair of radio buttons in one group box, so the setter only checks the button for
 * the requested state and the group unchecks its partner. The base address lives in a private
 * field, is shown as eight hex digits, is edited through a hex-only text box and goes back into
 * the field only when OK is clicked. The scan button asks ParentWindow for an address and writes
 * it into the text box.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Tophat {
	/// <summary>
	/// Options Dialog
	/// </summary>
	public class OptionsDialog : System.Windows.Forms.Form {
		#region Constructors
		public OptionsDialog() {
			InitializeComponent();
		}
		#endregion


		#region Public Properties
		/// <summary>
		/// Reading returns true only when the legacy button is checked; assigning false checks the
		/// enhanced button instead.
		/// </summary>
		public bool ForceLegacyPciAccess {
			get { return this.forceLegacyAccesses.Checked; }
			set {
				if (value) {
					this.forceLegacyAccesses.Checked = true;
				}
				else {
					this.useEnhancedAccesses.Checked = true;
				}
			}
		}

		/// <summary>
		/// The getter returns the stored field, not the text box, so typed or scanned text counts
		/// only after OK has parsed it.
		/// </summary>
		public uint NewConfigBaseAddress {
			get { return this.newConfigBaseAddress; }
			set {
				this.newConfigBaseAddress = value;
				// Zero-padded uppercase hex, for example 0x1000 becomes "00001000", which fills
				// the box's eight-character limit.
				this.newBaseAddressText.Text = this.newConfigBaseAddress.ToString("X8");
			}
		}

		public bool ShowOnlyTiDevices {
			get { return this.showOnlyTiDevices.Checked; }
			set {
				if (value) {
					this.showOnlyTiDevices.Checked = true;
				}
				else {
					this.showAllDevices.Checked = true;
				}
			}
		}
		#endregion


		#region Public Variables
		/// <summary>
		/// Must be assigned before the scan button can do anything; while it is null the scan
		/// handler returns without action.
		/// </summary>
		public DeviceNavigationWindow ParentWindow;
		#endregion


		#region Component Designer Variables
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.RadioButton forceLegacyAccesses;
		private System.Windows.Forms.RadioButton useEnhancedAccesses;
		private System.Windows.Forms.TextBox newBaseAddressText;
		private System.Windows.Forms.Button cancelButton;
		private System.Windows.Forms.Button okButton;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.RadioButton showOnlyTiDevices;
		private System.Windows.Forms.RadioButton showAllDevices;
		private System.Windows.Forms.Button scanBaseAddress;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		#endregion


		#region Private Variables
		/// <summary>
		/// Holds the last value set by the property or parsed by OK; it is untouched when parsing
		/// fails.
		/// </summary>
		private uint newConfigBaseAddress;
		#endregion


		#region Dispose
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}

			base.Dispose(disposing);
		}
		#endregion


		#region InitializeComponent
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.forceLegacyAccesses = new System.Windows.Forms.RadioButton();
			this.useEnhancedAccesses = new System.Windows.Forms.RadioButton();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.newBaseAddressText = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.cancelButton = new System.Windows.Forms.Button();
			this.okButton = new System.Windows.Forms.Button();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.showOnlyTiDevices = new System.Windows.Forms.RadioButton();
			this.showAllDevices = new System.Windows.Forms.RadioButton();
			this.scanBaseAddress = new System.Windows.Forms.Button();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.forceLegacyAccesses);
			this.groupBox1.Controls.Add(this.useEnhancedAccesses);
			this.groupBox1.Location = new System.Drawing.Point(8, 8);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(320, 80);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Preferred PCI Access Mechanism";
			// 
			// forceLegacyAccesses
			// 
			this.forceLegacyAccesses.Location = new System.Drawing.Point(16, 48);
			this.forceLegacyAccesses.Name = "forceLegacyAccesses";
			this.forceLegacyAccesses.Size = new System.Drawing.Size(296, 24);
			this.forceLegacyAccesses.TabIndex = 1;
			this.forceLegacyAccesses.Text = "Force Legacy PCI Accesses";
			// 
			// useEnhancedAccesses
			// 
			this.useEnhancedAccesses.Location = new System.Drawing.Point(16, 24);
			this.useEnhancedAccesses.Name = "useEnhancedAccesses";
			this.useEnhancedAccesses.Size = new System.Drawing.Size(296, 24);
			this.useEnhancedAccesses.TabIndex = 0;
			this.useEnhancedAccesses.Text = "Use PCI Express Enhanced Configuration if available";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.scanBaseAddress);
			this.groupBox2.Controls.Add(this.newBaseAddressText);
			this.groupBox2.Controls.Add(this.label1);
			this.groupBox2.Location = new System.Drawing.Point(8, 96);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(320, 88);
			this.groupBox2.TabIndex = 1;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "PCI Express Enhanced Configuration Access";
			// 
			// newBaseAddressText
			// 
			this.newBaseAddressText.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.newBaseAddressText.Location = new System.Drawing.Point(144, 24);
			this.newBaseAddressText.MaxLength = 8;
			this.newBaseAddressText.Name = "newBaseAddressText";
			this.newBaseAddressText.Size = new System.Drawing.Size(160, 20);
			this.newBaseAddressText.TabIndex = 2;
			this.newBaseAddressText.Text = "TEXTBOX1";
			this.newBaseAddressText.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.NewBaseAddressText_KeyPress);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 24);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(120, 20);
			this.label1.TabIndex = 1;
			this.label1.Text = "Current Base Address:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// cancelButton
			// 
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Location = new System.Drawing.Point(248, 280);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.TabIndex = 2;
			this.cancelButton.Text = "Cancel";
			// 
			// okButton
			// 
			this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.okButton.Location = new System.Drawing.Point(168, 280);
			this.okButton.Name = "okButton";
			this.okButton.TabIndex = 3;
			this.okButton.Text = "OK";
			this.okButton.Click += new System.EventHandler(this.OkButton_Click);
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.showOnlyTiDevices);
			this.groupBox3.Controls.Add(this.showAllDevices);
			this.groupBox3.Location = new System.Drawing.Point(8, 192);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(320, 80);
			this.groupBox3.TabIndex = 4;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "Default Device Navigation Window View";
			// 
			// showOnlyTiDevices
			// 
			this.showOnlyTiDevices.Location = new System.Drawing.Point(16, 48);
			this.showOnlyTiDevices.Name = "showOnlyTiDevices";
			this.showOnlyTiDevices.Size = new System.Drawing.Size(296, 24);
			this.showOnlyTiDevices.TabIndex = 1;
			this.showOnlyTiDevices.Text = "Show Only TI Devices";
			// 
			// showAllDevices
			// 
			this.showAllDevices.Location = new System.Drawing.Point(16, 24);
			this.showAllDevices.Name = "showAllDevices";
			this.showAllDevices.Size = new System.Drawing.Size(296, 24);
			this.showAllDevices.TabIndex = 0;
			this.showAllDevices.Text = "Show All Devices";
			// 
			// scanBaseAddress
			// 
			this.scanBaseAddress.Location = new System.Drawing.Point(64, 56);
			this.scanBaseAddress.Name = "scanBaseAddress";
			this.scanBaseAddress.Size = new System.Drawing.Size(184, 23);
			this.scanBaseAddress.TabIndex = 3;
			this.scanBaseAddress.Text = "Scan for Enhanced Base Address";
			this.scanBaseAddress.Click += new System.EventHandler(this.ScanBaseAddress_Click);
			// 
			// OptionsDialog
			// 
			this.AcceptButton = this.okButton;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.cancelButton;
			this.ClientSize = new System.Drawing.Size(338, 311);
			this.ControlBox = false;
			this.Controls.Add(this.groupBox3);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "OptionsDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Options";
			this.groupBox1.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.groupBox3.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion


		#region Event Handlers
		/// <summary>
		/// Suppresses every key except hex digits, Backspace and the cut, copy and paste control
		/// characters. Upper-casing first lets 'a'–'f' through, and the box's upper character
		/// casing displays them as 'A'–'F'.
		/// </summary>
		private void NewBaseAddressText_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e) {
			char pressedKey = char.ToUpper(e.KeyChar);

			if (pressedKey == '\x0016') {		// Ctrl+V
				// Allow the control key and paste to be entered
			}
			else if (pressedKey == '\x0003') {	// Ctrl+C
				// Allow the control key and copy to be entered
			}
			else if (pressedKey == '\x0008') {	// Backspace
				// Allow the backspace to be entered
			}
			else if (pressedKey == '\x0018') {	// Ctrl+X
				// Allow the control key and cut to be entered
			}
			else if ((pressedKey >= 'A') && (pressedKey <= 'F')) {
				// Allow 'A' – 'F'
			}
			else if ((pressedKey >= '0') && (pressedKey <= '9')) {
				// Allow 0 – 9
			}
			else {
				// Marking the event handled stops the character from reaching the text box.
				e.Handled = true;
			}
		}

		/// <summary>
		/// Runs before the dialog closes with OK. Hex parsing turns "00E0" into 224. Text that
		/// fails to parse, such as an empty box, leaves the previous address in place.
		/// </summary>
		private void OkButton_Click(object sender, System.EventArgs e) {
			uint parsedAddress;
			if (uint.TryParse(this.newBaseAddressText.Text, System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.CurrentCulture, out parsedAddress)) {
				this.newConfigBaseAddress = parsedAddress;
			}
		}

		private void ScanBaseAddress_Click(object sender, System.EventArgs e) {
			if (this.ParentWindow == null) {
				// No parent device navigation window is associated with this dialog.
				// This means we can't retrieve the root device or process the scanning
				// of the enhanced configuration base address.
				return;
			}

			// Retrieve the enhanced configuration base address
			uint baseAddress = this.ParentWindow.ScanForEnhancedConfigBaseAddress();

			// Zero is treated as "not found". The warning is shown, but "00000000" is still
			// written to the box and is stored if OK is then clicked.
			if (baseAddress == 0) {
				// No enhanced configuration could be found
				MessageBox.Show("Unable to find the Enhanced Configuration Base Address, will use the legacy access mechanism.", Application.ProductName);
			}

			// Update the text box with the new value
			this.newBaseAddressText.Text = String.Format("{0:X08}", baseAddress);
		}
        #endregion
    }
}
