/*
 * Shows a device's virtual channel capability in a Windows Forms dialog and changes its control
 * fields by writing back through capabilityStructure. The constructor fills the static text,
 * disables the resource radio buttons above the extended VC count, fills the combo boxes and then
 * calls UpdateCurrentData. UpdateCurrentData rereads the port-level registers and the registers of
 * the resource held in currentVcResource. Each edit handler reads a register, changes some bits,
 * writes it back and calls UpdateCurrentData, so the controls show what the device reports. The
 * View and register buttons open RegisterAccessWindow instances that parentWindow places and
 * tracks, and closing this window removes it from parentWindow unless parentWindow is rescanning.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Resources;
using MiriRel;

namespace Tophat
{
	/// <summary>
	/// Shows and edits one device's virtual channel capability through reads and writes on
	/// capabilityStructure at offsets relative to its start.
	/// </summary>
	public class VirtualChannelCapWindow : System.Windows.Forms.Form
	{
		/// <summary>
		/// Every register read and write in this window goes through this object. Offsets passed to
		/// its Get and Set methods are relative to the start of the capability. StartingOffset is
		/// added only when a register window is pointed at a location.
		/// </summary>
		private MiriRel.CapabilityStructure capabilityStructure;
		/// <summary>
		/// Supplies positions for child windows and keeps track of them. Its Rescanning flag
		/// decides whether this window removes itself on close.
		/// </summary>
		private DeviceNavigationWindow parentWindow;
		/// <summary>
		/// Index 0-7 of the VC resource being shown. Every per-resource register offset in this
		/// window is derived from it.
		/// </summary>
		int currentVcResource;
		private System.Windows.Forms.TextBox versionText;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Button refreshButton;
		private System.Windows.Forms.Button openRegisterWindowButton;
		private System.Windows.Forms.TextBox registerOffsetText;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.Windows.Forms.ColumnHeader columnHeader4;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.CheckBox vcArbTableStatus;
		private System.Windows.Forms.ComboBox vcArbSelect;
		private System.Windows.Forms.Button loadVcArbTable;
		private System.Windows.Forms.ListView portVcCapabilitiesList;
		private System.Windows.Forms.CheckBox tc0;
		private System.Windows.Forms.CheckBox tc1;
		private System.Windows.Forms.CheckBox tc3;
		private System.Windows.Forms.CheckBox tc2;
		private System.Windows.Forms.CheckBox tc5;
		private System.Windows.Forms.CheckBox tc4;
		private System.Windows.Forms.CheckBox tc7;
		private System.Windows.Forms.CheckBox tc6;
		private System.Windows.Forms.RadioButton vc0;
		private System.Windows.Forms.RadioButton vc1;
		private System.Windows.Forms.RadioButton vc2;
		private System.Windows.Forms.RadioButton vc3;
		private System.Windows.Forms.RadioButton vc4;
		private System.Windows.Forms.RadioButton vc5;
		private System.Windows.Forms.RadioButton vc6;
		private System.Windows.Forms.RadioButton vc7;
		private System.Windows.Forms.Button viewVcArbTable;
		private System.Windows.Forms.Button loadPortArbTable;
		private System.Windows.Forms.ComboBox portArbSelect;
		private System.Windows.Forms.ComboBox vcId;
		private System.Windows.Forms.CheckBox vcEnable;
		private System.Windows.Forms.CheckBox portArbTableStatus;
		private System.Windows.Forms.CheckBox vcNegotiationPending;
		private System.Windows.Forms.Button viewPortArbTable;
		private System.Windows.Forms.ListView vcResourceCapabilitiesList;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// capStruct and parent are stored before the title, offset and version text are built,
		/// because each of those reads through capabilityStructure.
		/// </summary>
		public VirtualChannelCapWindow(MiriRel.CapabilityStructure capStruct, DeviceNavigationWindow parent)
		{
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

			capabilityStructure = capStruct;
			parentWindow = parent;

			// The title includes the function's location string, which tells apart windows opened
			// for different functions.
			this.Text = "Virtual Channel CS - " + capabilityStructure.Function.LocationString;
			// X3 pads to at least three hex digits, so a starting offset of 0x40 shows as "0x040".
			registerOffsetText.Text = String.Format("0x{0:X3}", capabilityStructure.StartingOffset);
			// The version is the low nibble of byte 2 of the capability header.
			versionText.Text = String.Format("0x{0:X}", (capabilityStructure.GetByteAt(0x02) & 0x0F));
			// Setting Checked in code does not raise Click. This relies on currentVcResource
			// already being 0 by default.
			vc0.Checked = true;

			// Port capability register 1. UpdateCurrentData decodes the same dword again to fill
			// the list.
			UInt32 portCapReg = capabilityStructure.GetDwordAt(0x04);
			// Bits 0-2 give the extended VC count. Radio buttons above that count are disabled, so
			// a count of 2 leaves vc0 to vc2 usable, and a count of 7 falls through to default
			// with all enabled.
			switch(portCapReg & 0x07)
			{
				case 0:
					vc1.Enabled = false;
					vc2.Enabled = false;
					vc3.Enabled = false;
					vc4.Enabled = false;
					vc5.Enabled = false;
					vc6.Enabled = false;
					vc7.Enabled = false;
					break;
				case 1:
					vc2.Enabled = false;
					vc3.Enabled = false;
					vc4.Enabled = false;
					vc5.Enabled = false;
					vc6.Enabled = false;
					vc7.Enabled = false;
					break;
				case 2:
					vc3.Enabled = false;
					vc4.Enabled = false;
					vc5.Enabled = false;
					vc6.Enabled = false;
					vc7.Enabled = false;
					break;
				case 3:
					vc4.Enabled = false;
					vc5.Enabled = false;
					vc6.Enabled = false;
					vc7.Enabled = false;
					break;
				case 4:
					vc5.Enabled = false;
					vc6.Enabled = false;
					vc7.Enabled = false;
					break;
				case 5:
					vc6.Enabled = false;
					vc7.Enabled = false;
					break;
				case 6:
					vc7.Enabled = false;
					break;
				// The mask produces 0-7, so 7 is the only value that reaches this branch, and it
				// leaves all eight resources selectable.
				default:
					break;
			}

			// Setup VC Arb Select
			vcArbSelect.Items.Add("Hardware Fixed");
			// The item order is the field encoding: index i is written as field value i, so
			// Hardware Fixed is 0 and these follow as 1-3. UpdateCurrentData assigns the 3-bit
			// field read from the device straight to SelectedIndex, so it depends on the register
			// holding a value that has an item here.
			vcArbSelect.Items.Add("WRR with 32 phases");
			vcArbSelect.Items.Add("WRR with 64 phases");
			vcArbSelect.Items.Add("WRR with 128 phases");
 
			// Setup Port Arb Select
			portArbSelect.Items.Add("Hardware Fixed");
			// Six items cover indexes 0-5. The 3-bit Port Arb Select field read back is used as
			// the index in the same way.
			portArbSelect.Items.Add("WRR with 32 phases");
			portArbSelect.Items.Add("WRR with 64 phases");
			portArbSelect.Items.Add("WRR with 128 phases");
			portArbSelect.Items.Add("Time-based WRR with 128 phases");
			portArbSelect.Items.Add("WRR with 256 phases");

			// Setup VC ID
			vcId.Items.Add("0");
			// Eight items cover every 3-bit value, so any VC ID read from the device has a
			// matching index.
			vcId.Items.Add("1");
			vcId.Items.Add("2");
			vcId.Items.Add("3");
			vcId.Items.Add("4");
			vcId.Items.Add("5");
			vcId.Items.Add("6");
			vcId.Items.Add("7");


			// Must run after the combo boxes are filled, because it assigns SelectedIndex on each
			// of them.
			UpdateCurrentData();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// components is created only by the designer when it needs one, so it can be null
			// here.
			if(disposing && (components != null) )
			{
				components.Dispose();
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
			ResourceManager resources = new ResourceManager(typeof(VirtualChannelCapWindow));
			this.versionText = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.refreshButton = new System.Windows.Forms.Button();
			this.openRegisterWindowButton = new System.Windows.Forms.Button();
			this.registerOffsetText = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.viewVcArbTable = new System.Windows.Forms.Button();
			this.vcArbTableStatus = new System.Windows.Forms.CheckBox();
			this.vcArbSelect = new System.Windows.Forms.ComboBox();
			this.label3 = new System.Windows.Forms.Label();
			this.loadVcArbTable = new System.Windows.Forms.Button();
			this.portVcCapabilitiesList = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.vcResourceCapabilitiesList = new System.Windows.Forms.ListView();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.tc7 = new System.Windows.Forms.CheckBox();
			this.tc6 = new System.Windows.Forms.CheckBox();
			this.tc5 = new System.Windows.Forms.CheckBox();
			this.tc4 = new System.Windows.Forms.CheckBox();
			this.tc3 = new System.Windows.Forms.CheckBox();
			this.tc2 = new System.Windows.Forms.CheckBox();
			this.tc1 = new System.Windows.Forms.CheckBox();
			this.tc0 = new System.Windows.Forms.CheckBox();
			this.loadPortArbTable = new System.Windows.Forms.Button();
			this.portArbSelect = new System.Windows.Forms.ComboBox();
			this.label2 = new System.Windows.Forms.Label();
			this.vcId = new System.Windows.Forms.ComboBox();
			this.label5 = new System.Windows.Forms.Label();
			this.vcEnable = new System.Windows.Forms.CheckBox();
			this.portArbTableStatus = new System.Windows.Forms.CheckBox();
			this.vcNegotiationPending = new System.Windows.Forms.CheckBox();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.viewPortArbTable = new System.Windows.Forms.Button();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.vc7 = new System.Windows.Forms.RadioButton();
			this.vc6 = new System.Windows.Forms.RadioButton();
			this.vc4 = new System.Windows.Forms.RadioButton();
			this.vc3 = new System.Windows.Forms.RadioButton();
			this.vc2 = new System.Windows.Forms.RadioButton();
			this.vc1 = new System.Windows.Forms.RadioButton();
			this.vc0 = new System.Windows.Forms.RadioButton();
			this.vc5 = new System.Windows.Forms.RadioButton();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.groupBox4.SuspendLayout();
			this.SuspendLayout();
			// 
			// versionText
			// 
			this.versionText.Location = new System.Drawing.Point(240, 8);
			this.versionText.Name = "versionText";
			this.versionText.ReadOnly = true;
			this.versionText.Size = new System.Drawing.Size(48, 20);
			this.versionText.TabIndex = 33;
			this.versionText.Text = "textBox3";
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(192, 8);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(48, 20);
			this.label4.TabIndex = 32;
			this.label4.Text = "Version:";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// refreshButton
			// 
			this.refreshButton.Location = new System.Drawing.Point(504, 8);
			this.refreshButton.Name = "refreshButton";
			this.refreshButton.Size = new System.Drawing.Size(80, 23);
			this.refreshButton.TabIndex = 31;
			this.refreshButton.Text = "Refresh";
			this.refreshButton.Click += new System.EventHandler(this.RefreshButton_Click);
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
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.viewVcArbTable);
			this.groupBox1.Controls.Add(this.vcArbTableStatus);
			this.groupBox1.Controls.Add(this.vcArbSelect);
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Controls.Add(this.loadVcArbTable);
			this.groupBox1.Controls.Add(this.portVcCapabilitiesList);
			this.groupBox1.Location = new System.Drawing.Point(8, 40);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(208, 296);
			this.groupBox1.TabIndex = 34;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Port VC";
			// 
			// viewVcArbTable
			// 
			this.viewVcArbTable.Location = new System.Drawing.Point(136, 208);
			this.viewVcArbTable.Name = "viewVcArbTable";
			this.viewVcArbTable.Size = new System.Drawing.Size(64, 23);
			this.viewVcArbTable.TabIndex = 6;
			this.viewVcArbTable.Text = "View";
			this.viewVcArbTable.Click += new System.EventHandler(this.ViewVcArbTable_Click);
			// 
			// vcArbTableStatus
			// 
			this.vcArbTableStatus.AutoCheck = false;
			this.vcArbTableStatus.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.vcArbTableStatus.Location = new System.Drawing.Point(8, 264);
			this.vcArbTableStatus.Name = "vcArbTableStatus";
			this.vcArbTableStatus.Size = new System.Drawing.Size(192, 24);
			this.vcArbTableStatus.TabIndex = 5;
			this.vcArbTableStatus.Text = "VC Arb Table Status";
			// 
			// vcArbSelect
			// 
			this.vcArbSelect.Location = new System.Drawing.Point(88, 240);
			this.vcArbSelect.Name = "vcArbSelect";
			this.vcArbSelect.Size = new System.Drawing.Size(112, 21);
			this.vcArbSelect.TabIndex = 4;
			this.vcArbSelect.Text = "comboBox1";
			this.vcArbSelect.SelectionChangeCommitted += new System.EventHandler(this.VcArbSelect_SelectionChangeCommitted);
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(8, 240);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(80, 21);
			this.label3.TabIndex = 3;
			this.label3.Text = "VC Arb Select";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// loadVcArbTable
			// 
			this.loadVcArbTable.Location = new System.Drawing.Point(8, 208);
			this.loadVcArbTable.Name = "loadVcArbTable";
			this.loadVcArbTable.Size = new System.Drawing.Size(120, 23);
			this.loadVcArbTable.TabIndex = 2;
			this.loadVcArbTable.Text = "Load VC Arb Table";
			this.loadVcArbTable.Click += new System.EventHandler(this.LoadVcArbTable_Click);
			// 
			// portVcCapabilitiesList
			// 
			this.portVcCapabilitiesList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																									 this.columnHeader1,
																									 this.columnHeader2});
			this.portVcCapabilitiesList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.portVcCapabilitiesList.Location = new System.Drawing.Point(8, 16);
			this.portVcCapabilitiesList.Name = "portVcCapabilitiesList";
			this.portVcCapabilitiesList.Size = new System.Drawing.Size(192, 184);
			this.portVcCapabilitiesList.TabIndex = 0;
			this.portVcCapabilitiesList.View = System.Windows.Forms.View.Details;
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "Entry";
			this.columnHeader1.Width = 102;
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "Value";
			this.columnHeader2.Width = 74;
			// 
			// vcResourceCapabilitiesList
			// 
			this.vcResourceCapabilitiesList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																										 this.columnHeader3,
																										 this.columnHeader4});
			this.vcResourceCapabilitiesList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.vcResourceCapabilitiesList.Location = new System.Drawing.Point(8, 80);
			this.vcResourceCapabilitiesList.Name = "vcResourceCapabilitiesList";
			this.vcResourceCapabilitiesList.Size = new System.Drawing.Size(224, 120);
			this.vcResourceCapabilitiesList.TabIndex = 1;
			this.vcResourceCapabilitiesList.View = System.Windows.Forms.View.Details;
			// 
			// columnHeader3
			// 
			this.columnHeader3.Text = "Entry";
			this.columnHeader3.Width = 110;
			// 
			// columnHeader4
			// 
			this.columnHeader4.Text = "Value";
			this.columnHeader4.Width = 74;
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.tc7);
			this.groupBox2.Controls.Add(this.tc6);
			this.groupBox2.Controls.Add(this.tc5);
			this.groupBox2.Controls.Add(this.tc4);
			this.groupBox2.Controls.Add(this.tc3);
			this.groupBox2.Controls.Add(this.tc2);
			this.groupBox2.Controls.Add(this.tc1);
			this.groupBox2.Controls.Add(this.tc0);
			this.groupBox2.Location = new System.Drawing.Point(240, 80);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(112, 120);
			this.groupBox2.TabIndex = 2;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "TC/VC Map";
			// 
			// tc7
			// 
			this.tc7.AutoCheck = false;
			this.tc7.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.tc7.Location = new System.Drawing.Point(56, 88);
			this.tc7.Name = "tc7";
			this.tc7.Size = new System.Drawing.Size(48, 24);
			this.tc7.TabIndex = 7;
			this.tc7.Text = "TC7";
			this.tc7.Click += new System.EventHandler(this.Tc7_Click);
			// 
			// tc6
			// 
			this.tc6.AutoCheck = false;
			this.tc6.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.tc6.Location = new System.Drawing.Point(56, 64);
			this.tc6.Name = "tc6";
			this.tc6.Size = new System.Drawing.Size(48, 24);
			this.tc6.TabIndex = 6;
			this.tc6.Text = "TC6";
			this.tc6.Click += new System.EventHandler(this.Tc6_Click);
			// 
			// tc5
			// 
			this.tc5.AutoCheck = false;
			this.tc5.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.tc5.Location = new System.Drawing.Point(56, 40);
			this.tc5.Name = "tc5";
			this.tc5.Size = new System.Drawing.Size(48, 24);
			this.tc5.TabIndex = 5;
			this.tc5.Text = "TC5";
			this.tc5.Click += new System.EventHandler(this.Tc5_Click);
			// 
			// tc4
			// 
			this.tc4.AutoCheck = false;
			this.tc4.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.tc4.Location = new System.Drawing.Point(56, 16);
			this.tc4.Name = "tc4";
			this.tc4.Size = new System.Drawing.Size(48, 24);
			this.tc4.TabIndex = 4;
			this.tc4.Text = "TC4";
			this.tc4.Click += new System.EventHandler(this.Tc4_Click);
			// 
			// tc3
			// 
			this.tc3.AutoCheck = false;
			this.tc3.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.tc3.Location = new System.Drawing.Point(8, 88);
			this.tc3.Name = "tc3";
			this.tc3.Size = new System.Drawing.Size(48, 24);
			this.tc3.TabIndex = 3;
			this.tc3.Text = "TC3";
			this.tc3.Click += new System.EventHandler(this.Tc3_Click);
			// 
			// tc2
			// 
			this.tc2.AutoCheck = false;
			this.tc2.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.tc2.Location = new System.Drawing.Point(8, 64);
			this.tc2.Name = "tc2";
			this.tc2.Size = new System.Drawing.Size(48, 24);
			this.tc2.TabIndex = 2;
			this.tc2.Text = "TC2";
			this.tc2.Click += new System.EventHandler(this.Tc2_Click);
			// 
			// tc1
			// 
			this.tc1.AutoCheck = false;
			this.tc1.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.tc1.Location = new System.Drawing.Point(8, 40);
			this.tc1.Name = "tc1";
			this.tc1.Size = new System.Drawing.Size(48, 24);
			this.tc1.TabIndex = 1;
			this.tc1.Text = "TC1";
			this.tc1.Click += new System.EventHandler(this.Tc1_Click);
			// 
			// tc0
			// 
			this.tc0.AutoCheck = false;
			this.tc0.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.tc0.Location = new System.Drawing.Point(8, 16);
			this.tc0.Name = "tc0";
			this.tc0.Size = new System.Drawing.Size(48, 24);
			this.tc0.TabIndex = 0;
			this.tc0.Text = "TC0";
			this.tc0.Click += new System.EventHandler(this.Tc0_Click);
			// 
			// loadPortArbTable
			// 
			this.loadPortArbTable.Location = new System.Drawing.Point(8, 208);
			this.loadPortArbTable.Name = "loadPortArbTable";
			this.loadPortArbTable.Size = new System.Drawing.Size(120, 23);
			this.loadPortArbTable.TabIndex = 3;
			this.loadPortArbTable.Text = "Load Port Arb Table";
			this.loadPortArbTable.Click += new System.EventHandler(this.LoadPortArbTable_Click);
			// 
			// portArbSelect
			// 
			this.portArbSelect.Location = new System.Drawing.Point(88, 240);
			this.portArbSelect.Name = "portArbSelect";
			this.portArbSelect.Size = new System.Drawing.Size(112, 21);
			this.portArbSelect.TabIndex = 6;
			this.portArbSelect.Text = "portArbSelect";
			this.portArbSelect.SelectionChangeCommitted += new System.EventHandler(this.PortArbSelect_SelectionChangeCommitted);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 240);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(80, 21);
			this.label2.TabIndex = 5;
			this.label2.Text = "Port Arb Select";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// vcId
			// 
			this.vcId.Location = new System.Drawing.Point(88, 264);
			this.vcId.Name = "vcId";
			this.vcId.Size = new System.Drawing.Size(112, 21);
			this.vcId.TabIndex = 8;
			this.vcId.Text = "vcId";
			this.vcId.SelectionChangeCommitted += new System.EventHandler(this.VcId_SelectionChangeCommitted);
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(8, 264);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(80, 21);
			this.label5.TabIndex = 7;
			this.label5.Text = "VC ID";
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// vcEnable
			// 
			this.vcEnable.AutoCheck = false;
			this.vcEnable.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.vcEnable.Location = new System.Drawing.Point(208, 216);
			this.vcEnable.Name = "vcEnable";
			this.vcEnable.Size = new System.Drawing.Size(144, 24);
			this.vcEnable.TabIndex = 9;
			this.vcEnable.Text = "VC Enable";
			this.vcEnable.Click += new System.EventHandler(this.VcEnable_Click);
			// 
			// portArbTableStatus
			// 
			this.portArbTableStatus.AutoCheck = false;
			this.portArbTableStatus.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.portArbTableStatus.Location = new System.Drawing.Point(208, 240);
			this.portArbTableStatus.Name = "portArbTableStatus";
			this.portArbTableStatus.Size = new System.Drawing.Size(144, 24);
			this.portArbTableStatus.TabIndex = 10;
			this.portArbTableStatus.Text = "Port Arb Table Status";
			// 
			// vcNegotiationPending
			// 
			this.vcNegotiationPending.AutoCheck = false;
			this.vcNegotiationPending.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.vcNegotiationPending.Location = new System.Drawing.Point(208, 264);
			this.vcNegotiationPending.Name = "vcNegotiationPending";
			this.vcNegotiationPending.Size = new System.Drawing.Size(144, 24);
			this.vcNegotiationPending.TabIndex = 11;
			this.vcNegotiationPending.Text = "VC Negotiation Pending";
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.viewPortArbTable);
			this.groupBox3.Controls.Add(this.groupBox4);
			this.groupBox3.Controls.Add(this.loadPortArbTable);
			this.groupBox3.Controls.Add(this.portArbTableStatus);
			this.groupBox3.Controls.Add(this.vcNegotiationPending);
			this.groupBox3.Controls.Add(this.label2);
			this.groupBox3.Controls.Add(this.portArbSelect);
			this.groupBox3.Controls.Add(this.vcResourceCapabilitiesList);
			this.groupBox3.Controls.Add(this.vcEnable);
			this.groupBox3.Controls.Add(this.vcId);
			this.groupBox3.Controls.Add(this.label5);
			this.groupBox3.Controls.Add(this.groupBox2);
			this.groupBox3.Location = new System.Drawing.Point(224, 40);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(360, 296);
			this.groupBox3.TabIndex = 35;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "VC Resource Control";
			// 
			// viewPortArbTable
			// 
			this.viewPortArbTable.Location = new System.Drawing.Point(136, 208);
			this.viewPortArbTable.Name = "viewPortArbTable";
			this.viewPortArbTable.Size = new System.Drawing.Size(64, 23);
			this.viewPortArbTable.TabIndex = 12;
			this.viewPortArbTable.Text = "View";
			this.viewPortArbTable.Click += new System.EventHandler(this.ViewPortArbTable_Click);
			// 
			// groupBox4
			// 
			this.groupBox4.Controls.Add(this.vc7);
			this.groupBox4.Controls.Add(this.vc6);
			this.groupBox4.Controls.Add(this.vc4);
			this.groupBox4.Controls.Add(this.vc3);
			this.groupBox4.Controls.Add(this.vc2);
			this.groupBox4.Controls.Add(this.vc1);
			this.groupBox4.Controls.Add(this.vc0);
			this.groupBox4.Controls.Add(this.vc5);
			this.groupBox4.Location = new System.Drawing.Point(8, 16);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.Size = new System.Drawing.Size(344, 56);
			this.groupBox4.TabIndex = 0;
			this.groupBox4.TabStop = false;
			this.groupBox4.Text = "Current VC Resource";
			// 
			// vc7
			// 
			this.vc7.Location = new System.Drawing.Point(296, 24);
			this.vc7.Name = "vc7";
			this.vc7.Size = new System.Drawing.Size(32, 24);
			this.vc7.TabIndex = 6;
			this.vc7.Text = "7";
			this.vc7.Click += new System.EventHandler(this.Vc7_Click);
			// 
			// vc6
			// 
			this.vc6.Location = new System.Drawing.Point(256, 24);
			this.vc6.Name = "vc6";
			this.vc6.Size = new System.Drawing.Size(32, 24);
			this.vc6.TabIndex = 5;
			this.vc6.Text = "6";
			this.vc6.Click += new System.EventHandler(this.Vc6_Click);
			// 
			// vc4
			// 
			this.vc4.Location = new System.Drawing.Point(176, 24);
			this.vc4.Name = "vc4";
			this.vc4.Size = new System.Drawing.Size(32, 24);
			this.vc4.TabIndex = 4;
			this.vc4.Text = "4";
			this.vc4.Click += new System.EventHandler(this.Vc4_Click);
			// 
			// vc3
			// 
			this.vc3.Location = new System.Drawing.Point(136, 24);
			this.vc3.Name = "vc3";
			this.vc3.Size = new System.Drawing.Size(32, 24);
			this.vc3.TabIndex = 3;
			this.vc3.Text = "3";
			this.vc3.Click += new System.EventHandler(this.Vc3_Click);
			// 
			// vc2
			// 
			this.vc2.Location = new System.Drawing.Point(96, 24);
			this.vc2.Name = "vc2";
			this.vc2.Size = new System.Drawing.Size(32, 24);
			this.vc2.TabIndex = 2;
			this.vc2.Text = "2";
			this.vc2.Click += new System.EventHandler(this.Vc2_Click);
			// 
			// vc1
			// 
			this.vc1.Location = new System.Drawing.Point(56, 24);
			this.vc1.Name = "vc1";
			this.vc1.Size = new System.Drawing.Size(32, 24);
			this.vc1.TabIndex = 1;
			this.vc1.Text = "1";
			this.vc1.Click += new System.EventHandler(this.Vc1_Click);
			// 
			// vc0
			// 
			this.vc0.Location = new System.Drawing.Point(16, 24);
			this.vc0.Name = "vc0";
			this.vc0.Size = new System.Drawing.Size(32, 24);
			this.vc0.TabIndex = 0;
			this.vc0.Text = "0";
			this.vc0.Click += new System.EventHandler(this.Vc0_Click);
			// 
			// vc5
			// 
			this.vc5.Location = new System.Drawing.Point(216, 24);
			this.vc5.Name = "vc5";
			this.vc5.Size = new System.Drawing.Size(32, 24);
			this.vc5.TabIndex = 1;
			this.vc5.Text = "5";
			this.vc5.Click += new System.EventHandler(this.Vc5_Click);
			// 
			// VirtualChannelCapWindow
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(594, 343);
			this.Controls.Add(this.groupBox3);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.versionText);
			this.Controls.Add(this.registerOffsetText);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.refreshButton);
			this.Controls.Add(this.openRegisterWindowButton);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "VirtualChannelCapWindow";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "VirtualChannelCapWindow";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.VirtualChannelCapWindow_Closing);
			this.groupBox1.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.groupBox3.ResumeLayout(false);
			this.groupBox4.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		
		/// <summary>
		/// Rereads every register for the port and for the resource in currentVcResource. It runs
		/// after each write so the controls show what the device actually holds rather than what
		/// was requested.
		/// </summary>
		private void UpdateCurrentData()
		{
			// Both lists are cleared first, so repeated refreshes do not stack duplicate rows.
			portVcCapabilitiesList.Items.Clear();
			vcResourceCapabilitiesList.Items.Clear();

			// One variable is reused, but each row gets a new ListViewItem before it is added.
			ListViewItem lvi;

			// Parse the Port VC Capabilities portion of the data structure
			UInt32 portCapReg = capabilityStructure.GetDwordAt(0x04);

			lvi = new ListViewItem("Ext VC Count");
			lvi.SubItems.Add(String.Format("{0}", portCapReg & 0x07));
			portVcCapabilitiesList.Items.Add(lvi);

			lvi = new ListViewItem("Low Priority Ext VC Count");
			// Bits 4-6. For portCapReg = 0x00000031, Ext VC Count shows 1 and Low Priority Ext VC
			// Count shows 3.
			lvi.SubItems.Add(String.Format("{0}", (portCapReg >> 4) & 0x07));
			portVcCapabilitiesList.Items.Add(lvi);

			lvi = new ListViewItem("Reference Clock");
			// Only encoding 0 has a name here. Other values are shown raw.
			switch((portCapReg >> 8) & 0x03)
			{
				case 0:  
					lvi.SubItems.Add("100 ns");
					break;
				default: 
					// An encoding of 1, for example, shows as "Unknown: 0x1".
					lvi.SubItems.Add(String.Format("Unknown: 0x{0:X}",((portCapReg >> 8) & 0x03)));
					break;
			}
			portVcCapabilitiesList.Items.Add(lvi);

			lvi = new ListViewItem("Port Arb Table Entry Size");
			// The field is n in 0-3 and the entry size is 2^n bits. All four values are covered,
			// so the row always gets a value column.
			switch((portCapReg >> 10) & 0x03)
			{
				case 0:  lvi.SubItems.Add("1 bit"); break;
				case 1:  lvi.SubItems.Add("2 bits"); break;
				case 2:  lvi.SubItems.Add("4 bits"); break;
				case 3:  lvi.SubItems.Add("8 bits"); break;
			}
			portVcCapabilitiesList.Items.Add(lvi);

			// Port capability register 2. Bits 0-3 flag which VC arbitration schemes are
			// supported, and bits 24-31 hold the VC arbitration table offset.
			UInt32 vcCapReg = capabilityStructure.GetDwordAt(0x08);

			lvi = new ListViewItem("Hardware Fixed Arb");
			// Each flag row tests one bit. For vcCapReg = 0x03000005, Hardware Fixed and 64 phases
			// show Supported, 32 and 128 phases show Not Supported, and the table offset is 3.
			if((vcCapReg & 0x01) == 0)
				lvi.SubItems.Add("Not Supported");
			else
				lvi.SubItems.Add("Supported");
			portVcCapabilitiesList.Items.Add(lvi);

			lvi = new ListViewItem("WRR Arb with 32 phases");
			if(((vcCapReg >> 1) & 0x01) == 0)
				lvi.SubItems.Add("Not Supported");
			else
				lvi.SubItems.Add("Supported");
			portVcCapabilitiesList.Items.Add(lvi);

			lvi = new ListViewItem("WRR Arb with 64 phases");
			if(((vcCapReg >> 2) & 0x01) == 0)
				lvi.SubItems.Add("Not Supported");
			else
				lvi.SubItems.Add("Supported");
			portVcCapabilitiesList.Items.Add(lvi);

			lvi = new ListViewItem("WRR Arb with 128 phases");
			if(((vcCapReg >> 3) & 0x01) == 0)
				lvi.SubItems.Add("Not Supported");
			else
				lvi.SubItems.Add("Supported");
			portVcCapabilitiesList.Items.Add(lvi);

			lvi = new ListViewItem("VC Arb Table Offset");
			// Shown as the raw decimal field in 16-byte units. ViewVcArbTable converts it to a
			// byte position by multiplying by 16.
			lvi.SubItems.Add(String.Format("{0}", (vcCapReg >> 24) & 0xFF));
			portVcCapabilitiesList.Items.Add(lvi);

			// Port control word. Bit 0 is the load bit that LoadVcArbTable sets, and bits 1-3 are
			// the field that VcArbSelect_SelectionChangeCommitted rewrites.
			UInt16 controlReg = capabilityStructure.GetWordAt(0x0C);
			// Bits 1-3 of the port control word select the VC arbitration scheme and index the
			// vcArbSelect entries.
			vcArbSelect.SelectedIndex = (controlReg >> 1) & 0x7;

			UInt16 statusReg = capabilityStructure.GetWordAt(0x0E);
			// Bit 0 of the port status word is the bit that LoadVcArbTable polls until it clears.
			vcArbTableStatus.Checked = (statusReg & 0x01) == 0x01;

			// Parse the VC Resource Capabilities portion of the data structure
			UInt32 resourceCapReg;

			// Each VC resource takes 0x0C bytes after resource 0, with capability at 0x10, control
			// at 0x14 and status at 0x1A. For n = 2 the capability register is at 0x28 and control
			// is at 0x2C.
			resourceCapReg = capabilityStructure.GetDwordAt(0x10 + (currentVcResource * 0x0C));

			// Bits 0-5 of the resource capability register use the same encoding order as the
			// portArbSelect items, so capability row k matches combo index k.
			lvi = new ListViewItem("Hardware Fixed Arb");
			if((resourceCapReg & 0x01) == 0)
				lvi.SubItems.Add("Not Supported");
			else
				lvi.SubItems.Add("Supported");
			vcResourceCapabilitiesList.Items.Add(lvi);

			lvi = new ListViewItem("WRR Arb with 32 phases");
			if(((resourceCapReg >> 1) & 0x01) == 0)
				lvi.SubItems.Add("Not Supported");
			else
				lvi.SubItems.Add("Supported");
			vcResourceCapabilitiesList.Items.Add(lvi);
						
			lvi = new ListViewItem("WRR Arb with 64 phases");
			if(((resourceCapReg >> 2) & 0x01) == 0)
				lvi.SubItems.Add("Not Supported");
			else
				lvi.SubItems.Add("Supported");
			vcResourceCapabilitiesList.Items.Add(lvi);

			lvi = new ListViewItem("WRR Arb with 128 phases");
			if(((resourceCapReg >> 3) & 0x01) == 0)
				lvi.SubItems.Add("Not Supported");
			else
				lvi.SubItems.Add("Supported");
			vcResourceCapabilitiesList.Items.Add(lvi);

			lvi = new ListViewItem("Time-based WRR Arb with 128 phases");
			if(((resourceCapReg >> 4) & 0x01) == 0)
				lvi.SubItems.Add("Not Supported");
			else
				lvi.SubItems.Add("Supported");
			vcResourceCapabilitiesList.Items.Add(lvi);

			lvi = new ListViewItem("WRR Arb with 256 phases");
			if(((resourceCapReg >> 5) & 0x01) == 0)
				lvi.SubItems.Add("Not Supported");
			else
				lvi.SubItems.Add("Supported");
			vcResourceCapabilitiesList.Items.Add(lvi);

			lvi = new ListViewItem("Reject Snoop Transactions");
			// Bit 15 is shown as Yes or No rather than Supported.
			if(((resourceCapReg >> 15) & 0x01) == 0)
				lvi.SubItems.Add("No");
			else
				lvi.SubItems.Add("Yes");
			vcResourceCapabilitiesList.Items.Add(lvi);

			lvi = new ListViewItem("Maximum Time Slots");
			// The field stores slots minus one. A raw 0x7F shows as 128.
			lvi.SubItems.Add(String.Format("{0}", ((resourceCapReg >> 16) & 0x7F) + 1));
			vcResourceCapabilitiesList.Items.Add(lvi);

			lvi = new ListViewItem("Port Arb Table Offset");
			// The same byte that ViewPortArbTable reads directly with GetByteAt before multiplying
			// it by 16.
			lvi.SubItems.Add(String.Format("{0}", (resourceCapReg >> 24) & 0xFF));
			vcResourceCapabilitiesList.Items.Add(lvi);

			// Resource control dword. Bits 0-7 are the TC map shown on tc0 to tc7, bit 16 is the
			// load bit used by LoadPortArbTable, and the higher fields follow below.
			UInt32 resourceControlReg = capabilityStructure.GetDwordAt((0x14 + (currentVcResource * 0x0C)));

			// Assigning Checked in code raises CheckedChanged, not Click, so these updates do not
			// reach the Tc handlers that write to the device.
			tc0.Checked = (resourceControlReg & 0x01) == 0x01;
			tc1.Checked = ((resourceControlReg >> 1) & 0x01) == 0x01;
			tc2.Checked = ((resourceControlReg >> 2) & 0x01) == 0x01;
			tc3.Checked = ((resourceControlReg >> 3) & 0x01) == 0x01;
			tc4.Checked = ((resourceControlReg >> 4) & 0x01) == 0x01;
			tc5.Checked = ((resourceControlReg >> 5) & 0x01) == 0x01;
			tc6.Checked = ((resourceControlReg >> 6) & 0x01) == 0x01;
			tc7.Checked = ((resourceControlReg >> 7) & 0x01) == 0x01;

			// Bits 17-19 select the port arbitration scheme, bits 24-26 hold the VC ID, and bit 31
			// is the enable.
			portArbSelect.SelectedIndex = (int)(resourceControlReg >> 17) & 0x7;
			// Assigning SelectedIndex in code does not raise SelectionChangeCommitted, so a
			// refresh never writes back through the combo handlers.
			vcId.SelectedIndex = (int)(resourceControlReg >> 24) & 0x7;
			// Shifting right by 31 leaves only the top bit, which is 0 or 1.
			vcEnable.Checked = ((resourceControlReg >> 31) & 0x01) == 0x01;

			// Resource status for resource n is read at 0x1A + n*0x0C. For n = 2 that is 0x32,
			// which is 6 bytes past that resource's control register at 0x2C.
			UInt32 resourceStatusReg = capabilityStructure.GetDwordAt((0x1A + (currentVcResource * 0x0C)));

			// Bit 0 is the status that LoadPortArbTable polls for the current resource, and bit 1
			// drives the negotiation pending box.
			portArbTableStatus.Checked = (resourceStatusReg & 0x01) == 0x01;
			vcNegotiationPending.Checked = ((resourceStatusReg >> 1) & 0x01) == 0x01;
		}


		// Button Events
		private void OpenRegisterWindowButton_Click(object sender, System.EventArgs e)
		{
			// The window is given the function's whole PCI register set, not only this capability.
			RegisterAccessWindow newWindow = new RegisterAccessWindow(capabilityStructure.Function.PciRegisters, parentWindow, false);
		
			// For example, with a working area right edge of 1280 and a 500-pixel-wide window
			// placed so its right edge is at 1400, Left becomes 780.
			newWindow.Location = parentWindow.GetNextChildLocation();
    	    // Keeps the new window inside the primary screen's working area, moving it left or up
    	    // by the overflow.
    	    if((newWindow.Bounds.Right) > Screen.PrimaryScreen.WorkingArea.Right)
			     newWindow.Left = Screen.PrimaryScreen.WorkingArea.Right - newWindow.Bounds.Width;
			if((newWindow.Bounds.Bottom) > Screen.PrimaryScreen.WorkingArea.Bottom)
			     newWindow.Top = Screen.PrimaryScreen.WorkingArea.Bottom - newWindow.Bounds.Height;
 
			// The parent registers the new window first, and after Show it is pointed at the start
			// of this capability.
			parentWindow.AddDeviceSpecificWindow(newWindow);
			newWindow.Show();
			newWindow.SetSelection(capabilityStructure.StartingOffset);
		}

		private void VirtualChannelCapWindow_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// The window removes itself from the parent's list only when the parent is not
			// rescanning.
			if((parentWindow != null) && (parentWindow.Rescanning != true))
				parentWindow.RemoveDeviceSpecificWindow(this);
		}

		/// <summary>
		/// Rereads everything without writing, which picks up changes the device or other windows
		/// have made since the last read.
		/// </summary>
		private void RefreshButton_Click(object sender, System.EventArgs e)
		{
	    	UpdateCurrentData();
		}

		// VC Arb Button Events
		private void LoadVcArbTable_Click(object sender, System.EventArgs e)
		{
			UInt16 controlReg = capabilityStructure.GetWordAt(0x0C);
			// Only bit 0 is added. The VC Arb Select bits are written back as they were read.
			controlReg |= 0x0001;
			capabilityStructure.SetWordAt(0x0C, controlReg);
			// Polls the status bit after setting the load bit, sleeping 200 ms between reads on
			// the UI thread. The form therefore stops responding for at most five sleeps, about
			// one second, before the warning appears.
			int retries = 0;
			// The status is tested before each sleep. If the bit is already clear after the write,
			// "Load Complete" appears with no wait. Otherwise there are at most six reads before
			// the warning.
			while(((capabilityStructure.GetWordAt(0x0E)) & 0x01) == 0x01)
			{
				if(retries == 5)
				{
					MessageBox.Show("The VC Arbitration Table Status bit never cleared.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
	    			// The controls are reread before the early return, so they show the state of
	    			// the device even when the load times out.
	    			UpdateCurrentData();
					return;
				}
				System.Threading.Thread.Sleep(200);
				retries++;
			}
			MessageBox.Show("Load Complete.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
    		UpdateCurrentData();
		}

		/// <summary>
		/// The resource handlers only change the index and reread. Buttons that the constructor
		/// disabled cannot be clicked. For index 3, the reads use capability 0x34, control 0x38 and
		/// status 0x3E.
		/// </summary>
		private void Vc0_Click(object sender, System.EventArgs e)
		{
			currentVcResource = 0;
    		UpdateCurrentData();
		}

		private void Vc1_Click(object sender, System.EventArgs e)
		{
			currentVcResource = 1;
    		UpdateCurrentData();
		}

		private void Vc2_Click(object sender, System.EventArgs e)
		{
			currentVcResource = 2;
    		UpdateCurrentData();
		}

		private void Vc3_Click(object sender, System.EventArgs e)
		{
			currentVcResource = 3;
    		UpdateCurrentData();
		}

		private void Vc4_Click(object sender, System.EventArgs e)
		{
			currentVcResource = 4;
    		UpdateCurrentData();
		}

		private void Vc5_Click(object sender, System.EventArgs e)
		{
			currentVcResource = 5;
    		UpdateCurrentData();
		}

		private void Vc6_Click(object sender, System.EventArgs e)
		{
			currentVcResource = 6;
			UpdateCurrentData();
		}

		private void Vc7_Click(object sender, System.EventArgs e)
		{
			currentVcResource = 7;
    		UpdateCurrentData();
		}

		// Port VC Button Events
		private void LoadPortArbTable_Click(object sender, System.EventArgs e)
		{
			// The control register of the resource selected now. Switching resources between loads
			// targets a different dword.
			UInt32 resourceCtrlReg = capabilityStructure.GetDwordAt(0x14 + (currentVcResource * 0x0C));
 			// Bit 16 is written as a read-modify-write of the whole dword, so the TC map, arb
 			// select, VC ID and enable bits are written back with their current values.
 			resourceCtrlReg |= 0x00010000; // Load Port Arbitration Table
			capabilityStructure.SetDwordAt(0x14 + (currentVcResource * 0x0C), resourceCtrlReg);
			// Same polling as the VC table: up to five 200 ms waits on the current resource's
			// status bit. It then rereads everything whether the load finished or not.
			int retries = 0;
			// Status is polled as a word here and read as a dword in UpdateCurrentData. Bit 0 is
			// the same bit in both reads.
			while(((capabilityStructure.GetWordAt(0x1A + (currentVcResource * 0x0C))) & 0x01) == 0x01)
			{
				if(retries == 5)
				{
					MessageBox.Show("The Port Arbitration Table Status bit never cleared.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					UpdateCurrentData();
					return;
				}
				System.Threading.Thread.Sleep(200);
				retries++;	
			}
			MessageBox.Show("Load Complete.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
    		UpdateCurrentData();
		}

		private void ViewVcArbTable_Click(object sender, System.EventArgs e)
		{
			RegisterAccessWindow newWindow = new RegisterAccessWindow(capabilityStructure.Function.PciRegisters, parentWindow, false);
		
			newWindow.Location = parentWindow.GetNextChildLocation();
 
			parentWindow.AddDeviceSpecificWindow(newWindow);
			
			// Byte 0x0B is the top byte of the dword at 0x08, the VC Arb Table Offset shown in the
			// list as bits 24-31.
			Byte offset = capabilityStructure.GetByteAt(0x0B);
			// Offset is read before Show, and the selection is set afterwards.
			newWindow.Show();
			// The table offset counts 16-byte units from the start of the capability. An offset of
			// 3 selects StartingOffset + 48.
			newWindow.SetSelection(capabilityStructure.StartingOffset + (offset * 16));
		}

	
		/// <summary>
		/// Only bits 1-3 of the port control word change. The load bit and the other bits are
		/// written back as they were read.
		/// </summary>
		private void VcArbSelect_SelectionChangeCommitted(object sender, System.EventArgs e)
		{
			UInt16 controlReg = capabilityStructure.GetWordAt(0x0C);
			// 0xFFF1 clears bits 1-3, the VC Arb Select field, and keeps bit 0 and the rest. Index
			// 2 writes 2 << 1 = 0x0004.
			controlReg &= 0xFFF1;
			controlReg |= (UInt16)((vcArbSelect.SelectedIndex & 0x0007) << 1);
			capabilityStructure.SetWordAt(0x0C, controlReg);
	    	UpdateCurrentData();
		}

		private void ViewPortArbTable_Click(object sender, System.EventArgs e)
		{
			RegisterAccessWindow newWindow = new RegisterAccessWindow(capabilityStructure.Function.PciRegisters, parentWindow, false);
		
			newWindow.Location = parentWindow.GetNextChildLocation();
 
			parentWindow.AddDeviceSpecificWindow(newWindow);
			
			// Byte 0x13 + n*0x0C is the top byte of resource n's capability register. That is the
			// same Port Arb Table Offset shown in the list as bits 24-31.
			Byte offset = capabilityStructure.GetByteAt(0x13 + (currentVcResource * 0x0C));
			newWindow.Show();
			// For resource 1 with a table offset byte of 2, the byte is read at 0x1F and the
			// selection becomes StartingOffset + 32.
			newWindow.SetSelection(capabilityStructure.StartingOffset + (offset * 16));
		}

		private void PortArbSelect_SelectionChangeCommitted(object sender, System.EventArgs e)
		{
			// The selected resource's control dword. All fields except Port Arb Select are written
			// back unchanged.
			UInt32 controlReg = capabilityStructure.GetDwordAt(0x14 + (currentVcResource * 0x0C));
			// 0xFFF1FFFF clears bits 17-19, the Port Arb Select field. Index 5 writes 5 << 17 =
			// 0x000A0000.
			controlReg &= 0xFFF1FFFF;
			// The index is masked before the shift, so the value can only land in bits 17-19.
			controlReg |= (UInt32)((portArbSelect.SelectedIndex & 0x0007) << 17);
			capabilityStructure.SetDwordAt(0x14 + (currentVcResource * 0x0C), controlReg);
	    	UpdateCurrentData();
		}

		private void VcId_SelectionChangeCommitted(object sender, System.EventArgs e)
		{
			// A read-modify-write of the same control dword that the TC and enable handlers use.
			UInt32 controlReg = capabilityStructure.GetDwordAt(0x14 + (currentVcResource * 0x0C));
			// 0xF8FFFFFF clears bits 24-26, the VC ID field. Index 3 writes 3 << 24 = 0x03000000.
			controlReg &= 0xF8FFFFFF;
			// The index is masked to three bits before the shift, so the value stays inside bits
			// 24-26.
			controlReg |= (UInt32)((vcId.SelectedIndex & 0x0007) << 24);
			capabilityStructure.SetDwordAt(0x14 + (currentVcResource * 0x0C), controlReg);
	    	UpdateCurrentData();
		}

		private void VcEnable_Click(object sender, System.EventArgs e)
		{
			// Toggles the top bit of the current resource's control dword. The TC map and the
			// other fields are written back as they were read.
			UInt32 controlReg = capabilityStructure.GetDwordAt(0x14 + (currentVcResource * 0x0C));
			// Bit 31 of the resource control register. A checked box clears it and an unchecked
			// one sets it, since Checked still shows the state before the click.
			UInt32 bitMask = (UInt32)0x01 << 31;

			if(vcEnable.Checked)
				controlReg &= ~bitMask;
			else
				controlReg |= bitMask;

			capabilityStructure.SetDwordAt(0x14 + (currentVcResource * 0x0C), controlReg);
	    	UpdateCurrentData();
		}

		/// <summary>
		/// For resource 0 with control 0x80000000, clicking an unchecked TC0 writes 0x80000001.
		/// Clicking it again while it shows checked writes 0x80000000.
		/// </summary>
		private void Tc0_Click(object sender, System.EventArgs e)
		{
			UInt32 controlReg = capabilityStructure.GetDwordAt((0x14 + (currentVcResource * 0x0C)));
			UInt32 bitMask = (UInt32)0x01 << 0;

			// The box has AutoCheck off, so at Click time Checked still holds the old state. The
			// handler writes the opposite into bit 0 of the resource control register, and
			// UpdateCurrentData then redraws the box from what the device reports. The other TC
			// handlers and VcEnable_Click follow the same rule.
			if(tc0.Checked)
				controlReg &= ~bitMask;
			else
				controlReg |= bitMask;

			capabilityStructure.SetDwordAt(0x14 + (currentVcResource * 0x0C), controlReg);
	    	UpdateCurrentData();
		}

		private void Tc1_Click(object sender, System.EventArgs e)
		{
			UInt32 controlReg = capabilityStructure.GetDwordAt((0x14 + (currentVcResource * 0x0C)));
			// Bit 1 of the current resource's control dword. With control 0x80000001, clicking an
			// unchecked TC1 writes 0x80000003.
			UInt32 bitMask = (UInt32)0x01 << 1;

			if(tc1.Checked)
				controlReg &= ~bitMask;
			else
				controlReg |= bitMask;

			capabilityStructure.SetDwordAt(0x14 + (currentVcResource * 0x0C), controlReg);
	    	UpdateCurrentData();
		}

		private void Tc2_Click(object sender, System.EventArgs e)
		{
			UInt32 controlReg = capabilityStructure.GetDwordAt((0x14 + (currentVcResource * 0x0C)));
			// Bit 2. This handler and the ones below differ from Tc0_Click only in the bit and the
			// checkbox they test.
			UInt32 bitMask = (UInt32)0x01 << 2;

			if(tc2.Checked)
				controlReg &= ~bitMask;
			else
				controlReg |= bitMask;

			capabilityStructure.SetDwordAt(0x14 + (currentVcResource * 0x0C), controlReg);
	    	UpdateCurrentData();
		}

		private void Tc3_Click(object sender, System.EventArgs e)
		{
			UInt32 controlReg = capabilityStructure.GetDwordAt((0x14 + (currentVcResource * 0x0C)));
			UInt32 bitMask = (UInt32)0x01 << 3;

			if(tc3.Checked)
				controlReg &= ~bitMask;
			else
				controlReg |= bitMask;

			capabilityStructure.SetDwordAt(0x14 + (currentVcResource * 0x0C), controlReg);
	    	UpdateCurrentData();
		}

		private void Tc4_Click(object sender, System.EventArgs e)
		{
			UInt32 controlReg = capabilityStructure.GetDwordAt((0x14 + (currentVcResource * 0x0C)));
			UInt32 bitMask = (UInt32)0x01 << 4;

			if(tc4.Checked)
				controlReg &= ~bitMask;
			else
				controlReg |= bitMask;

			capabilityStructure.SetDwordAt(0x14 + (currentVcResource * 0x0C), controlReg);
	    	UpdateCurrentData();
		}

		private void Tc5_Click(object sender, System.EventArgs e)
		{
			UInt32 controlReg = capabilityStructure.GetDwordAt((0x14 + (currentVcResource * 0x0C)));
			UInt32 bitMask = (UInt32)0x01 << 5;

			if(tc5.Checked)
				controlReg &= ~bitMask;
			else
				controlReg |= bitMask;

			capabilityStructure.SetDwordAt(0x14 + (currentVcResource * 0x0C), controlReg);
	    	UpdateCurrentData();
		}

		private void Tc6_Click(object sender, System.EventArgs e)
		{
			UInt32 controlReg = capabilityStructure.GetDwordAt((0x14 + (currentVcResource * 0x0C)));
			UInt32 bitMask = (UInt32)0x01 << 6;

			if(tc6.Checked)
				controlReg &= ~bitMask;
			else
				controlReg |= bitMask;

			capabilityStructure.SetDwordAt(0x14 + (currentVcResource * 0x0C), controlReg);
	    	UpdateCurrentData();
		}

		private void Tc7_Click(object sender, System.EventArgs e)
		{
			UInt32 controlReg = capabilityStructure.GetDwordAt((0x14 + (currentVcResource * 0x0C)));
			// Bit 7 is the highest bit of the TC map. Clicking a checked TC7 on control 0x800000FF
			// writes 0x8000007F.
			UInt32 bitMask = (UInt32)0x01 << 7;

			if(tc7.Checked)
				controlReg &= ~bitMask;
			else
				controlReg |= bitMask;

			capabilityStructure.SetDwordAt(0x14 + (currentVcResource * 0x0C), controlReg);
	    	UpdateCurrentData();
		}
	}
}
