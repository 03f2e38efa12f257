/*
 * Shows a Subsystem ID capability structure: its starting offset and, as subsystem vendor ID and
 * subsystem ID, the words read at offsets 4 and 6. A button opens a register access window on the
 * function's PCI registers. That window is placed at the parent's next child location, kept inside
 * the primary screen, registered with the parent and given a selection at the capability's start.
 * Closing this window unregisters it unless the parent is rescanning.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Tophat
{
	/// <summary>
	/// Shows the contents of a Subsystem ID capability structure.
	/// </summary>
	public class SubsystemIdCapWindow : System.Windows.Forms.Form
	{
		private MiriRel.CapabilityStructure capabilityStructure;
		private DeviceNavigationWindow parentWindow;

		private System.Windows.Forms.TextBox registerOffsetText;
		private System.Windows.Forms.Button openRegisterWindowButton;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox subsystemVendorIdText;
		private System.Windows.Forms.TextBox subsystemIdText;
		private System.Windows.Forms.Label label3;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public SubsystemIdCapWindow(MiriRel.CapabilityStructure capStruct, DeviceNavigationWindow parent)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			capabilityStructure = capStruct;
			parentWindow = parent;

			this.Text = "Subsystem ID CS - " + capabilityStructure.Function.LocationString;

			// Written as three hex digits after "0x"; an offset of 64 gives "0x040".
			registerOffsetText.Text = String.Format("0x{0:X3}", capabilityStructure.StartingOffset);

			// Each word is written as four upper-case hex digits; 0x1A2B gives "1A2B".
			subsystemVendorIdText.Text = String.Format("{0:X4}", capabilityStructure.GetWordAt(4));
			subsystemIdText.Text = String.Format("{0:X4}", capabilityStructure.GetWordAt(6));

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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SubsystemIdCapWindow));
			this.registerOffsetText = new System.Windows.Forms.TextBox();
			this.openRegisterWindowButton = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.subsystemVendorIdText = new System.Windows.Forms.TextBox();
			this.subsystemIdText = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// registerOffsetText
			// 
			this.registerOffsetText.Location = new System.Drawing.Point(120, 8);
			this.registerOffsetText.Name = "registerOffsetText";
			this.registerOffsetText.ReadOnly = true;
			this.registerOffsetText.Size = new System.Drawing.Size(56, 20);
			this.registerOffsetText.TabIndex = 34;
			this.registerOffsetText.Text = "";
			// 
			// openRegisterWindowButton
			// 
			this.openRegisterWindowButton.Location = new System.Drawing.Point(192, 8);
			this.openRegisterWindowButton.Name = "openRegisterWindowButton";
			this.openRegisterWindowButton.Size = new System.Drawing.Size(184, 24);
			this.openRegisterWindowButton.TabIndex = 35;
			this.openRegisterWindowButton.Text = "Open Register Access Window";
			this.openRegisterWindowButton.Click += new System.EventHandler(this.OpenRegisterWindowButton_Click);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(112, 20);
			this.label1.TabIndex = 33;
			this.label1.Text = "PCI Register Offset:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(90, 40);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(120, 20);
			this.label2.TabIndex = 36;
			this.label2.Text = "Subsystem Vendor ID";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// subsystemVendorIdText
			// 
			this.subsystemVendorIdText.Location = new System.Drawing.Point(210, 40);
			this.subsystemVendorIdText.Name = "subsystemVendorIdText";
			this.subsystemVendorIdText.ReadOnly = true;
			this.subsystemVendorIdText.Size = new System.Drawing.Size(84, 20);
			this.subsystemVendorIdText.TabIndex = 37;
			this.subsystemVendorIdText.Text = "textBox1";
			// 
			// subsystemIdText
			// 
			this.subsystemIdText.Location = new System.Drawing.Point(210, 64);
			this.subsystemIdText.Name = "subsystemIdText";
			this.subsystemIdText.ReadOnly = true;
			this.subsystemIdText.Size = new System.Drawing.Size(84, 20);
			this.subsystemIdText.TabIndex = 39;
			this.subsystemIdText.Text = "textBox1";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(90, 64);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(120, 20);
			this.label3.TabIndex = 38;
			this.label3.Text = "Subsystem  ID";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// SubsystemIdCapWindow
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(384, 93);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.subsystemIdText,
																		  this.label3,
																		  this.subsystemVendorIdText,
																		  this.label2,
																		  this.registerOffsetText,
																		  this.openRegisterWindowButton,
																		  this.label1});
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "SubsystemIdCapWindow";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "SubsystemIdCapWindow";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.SubsystemIdCapWindow_Closing);
			this.ResumeLayout(false);

		}
		#endregion

		private void OpenRegisterWindowButton_Click(object sender, System.EventArgs e)
		{
			RegisterAccessWindow ra = new RegisterAccessWindow(capabilityStructure.Function.PciRegisters, parentWindow, false);
			ra.Location = parentWindow.GetNextChildLocation();

			// When the window would extend past the working area, it is moved back so its edge
			// lines up. With a right edge of 1280 and a width of 400, a left of 1000 (right edge
			// 1400) becomes 880. The check below does the same for the bottom.
			if (ra.Bounds.Right > System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Right)
				ra.Left = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Right - ra.Bounds.Width;
			if (ra.Bounds.Bottom > System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Bottom)
				ra.Top = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Bottom - ra.Bounds.Height;

			// The window is registered with the parent before Show, and the selection is set only
			// after Show.
			parentWindow.AddDeviceSpecificWindow(ra);
			ra.Show();

			// Highlight the cap
			ra.SetSelection(capabilityStructure.StartingOffset);
		}

		private void SubsystemIdCapWindow_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Under the same condition as the other device windows, the window is not removed
			// while the parent is rescanning.
			if (parentWindow != null && parentWindow.Rescanning == false)
				parentWindow.RemoveDeviceSpecificWindow(this);
		}
	}
}
