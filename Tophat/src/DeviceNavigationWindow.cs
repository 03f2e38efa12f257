/*
 * Runs the main window. On load it restores saved bounds and scans the PCI buses, then fills a
 * tree in which each function node holds its register sets, capabilities and a statistics node,
 * and each node's Tag holds the object it opens. Double-click or Enter opens a window chosen by
 * the Tag's type. Device windows go through ShowDeviceSpecificWindow so that a rescan can close
 * them all, while the four tool windows are held one at a time in fields that their Close methods
 * clear. Access settings and the TI-only default are read from the registry at construction and
 * written back from the Options dialog, which then triggers a rescan.
 */
using System;
using System.IO;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.Serialization.Formatters.Binary;
using MiriRel;

namespace Tophat
{
	/// <summary>
	/// Main window: a tree of the PCI functions found, their register sets, capabilities and
	/// statistics. It opens the windows for them and keeps track of the ones it opened.
	/// </summary>
	public class DeviceNavigationWindow : System.Windows.Forms.Form
	{
		#region Constructors
		public DeviceNavigationWindow()
		{
			InitializeComponent();

			// The driver service reports version 0.0 when it is not running properly.
			ServiceVersion version = new HardwareAccess().GetServiceVersion();
			// Both parts must be zero; any other version counts as full functionality.
			this.limitedFunctionality = (version.Major == 0 && version.Minor == 0);
			if (this.limitedFunctionality) {
				this.Text += " - Limited Functionality";
			}

			// The registry holds DWORD values; anything else counts as never saved.
			object value = AppRegistry.GetRegistryKeyValue(AppRegistry.TophatRegistryKey.ForceLegacyPciAccess);
			HardwareAccess.ForceLegacyPciAccess = (value is int) && ((int)value != 0);
			value = AppRegistry.GetRegistryKeyValue(AppRegistry.TophatRegistryKey.EnhancedConfigBaseAddress);
			// Registry DWORDs come back as signed ints, and the unchecked cast keeps the bit
			// pattern: 0xE0000000 stored as -536870912 reads back as 0xE0000000.
			HardwareAccess.EnhancedConfigBaseAddress = (value is int) ? unchecked((uint)(int)value) : 0;
			value = AppRegistry.GetRegistryKeyValue(AppRegistry.TophatRegistryKey.DefaultShowOnlyTiDevices);
			// This goes through SetShowOnlyTiDevices so the View menu's radio checks match the
			// flag; the tree itself is filled later, in Load.
			this.SetShowOnlyTiDevices((value is int) && ((int)value != 0));
		}
		#endregion


		#region Component Designer Variables
		private System.Windows.Forms.TreeView deviceTree;
		private System.Windows.Forms.MainMenu mainMenu;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem fileOpenMenuItem;
		private System.Windows.Forms.MenuItem menuItem3;
		private System.Windows.Forms.MenuItem fileExitMenuItem;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.MenuItem viewOnlyTiDevicesMenuItem;
		private System.Windows.Forms.MenuItem viewAllDevicesMenuItem;
		private System.Windows.Forms.MenuItem menuItem4;
		private System.Windows.Forms.MenuItem actionsRescanMenuItem;
		private System.Windows.Forms.MenuItem menuItem5;
		private System.Windows.Forms.MenuItem toolsHardwareDebuggerMenuItem;
		private System.Windows.Forms.MenuItem toolsMemoryManagerMenuItem;
		private System.Windows.Forms.MenuItem toolsRegisterWatchMenuItem;
		private System.Windows.Forms.MenuItem toolsPciExpressTopologyMenuItem;
		private System.Windows.Forms.MenuItem menuItem6;
		private System.Windows.Forms.MenuItem toolsOptionsMenuItem;
		private System.Windows.Forms.MenuItem toolsRemoveSettingsMenuItem;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		#endregion


		#region Private Variables
		/// <summary>
		/// Null until the first Rescan runs in Load, and replaced on every rescan, so the objects
		/// in the tree's Tags belong to the latest scan.
		/// </summary>
		private PciEnvironment pciEnv;
		/// <summary>
		/// Windows opened for a device; closed on a rescan, since they refer to what was found.
		/// </summary>
		private ArrayList deviceSpecificWindows = new ArrayList();
		/// <summary>
		/// The four tool windows are single instances; a null field means none is open, and the
		/// menu handlers create one on the next click.
		/// </summary>
		private HardwareDebuggerWindow hardwareDebuggerWindow;
		private PhysicalMemoryManagerWindow memoryManagerWindow;
		private RegisterWatchWindow registerWatchWindow;
		private PciExpressTopologyWindow pciExpressTopologyWindow;
		/// <summary>
		/// Set only while Rescan closes the device windows.
		/// </summary>
		private bool rescanning;
		private bool limitedFunctionality;
		private bool showOnlyTiDevices;
		/// <summary>
		/// Cycles from 1 to 10 and drives GetNextChildLocation's cascade.
		/// </summary>
		private int childWindowCount;
		#endregion


		#region Public Properties
		/// <summary>
		/// True while a rescan closes the device windows, so they need not remove themselves.
		/// </summary>
		public bool Rescanning
		{
			get { return this.rescanning; }
		}

		/// <summary>
		/// True when the driver service is not available; registers can then not be written.
		/// </summary>
		public bool LimitedFunctionality
		{
			get { return this.limitedFunctionality; }
		}
		#endregion


		#region Dispose
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion


		#region InitializeComponent
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.deviceTree = new System.Windows.Forms.TreeView();
			this.mainMenu = new System.Windows.Forms.MainMenu();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.fileOpenMenuItem = new System.Windows.Forms.MenuItem();
			this.menuItem3 = new System.Windows.Forms.MenuItem();
			this.fileExitMenuItem = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.viewOnlyTiDevicesMenuItem = new System.Windows.Forms.MenuItem();
			this.viewAllDevicesMenuItem = new System.Windows.Forms.MenuItem();
			this.menuItem4 = new System.Windows.Forms.MenuItem();
			this.actionsRescanMenuItem = new System.Windows.Forms.MenuItem();
			this.menuItem5 = new System.Windows.Forms.MenuItem();
			this.toolsHardwareDebuggerMenuItem = new System.Windows.Forms.MenuItem();
			this.toolsMemoryManagerMenuItem = new System.Windows.Forms.MenuItem();
			this.toolsRegisterWatchMenuItem = new System.Windows.Forms.MenuItem();
			this.toolsPciExpressTopologyMenuItem = new System.Windows.Forms.MenuItem();
			this.menuItem6 = new System.Windows.Forms.MenuItem();
			this.toolsOptionsMenuItem = new System.Windows.Forms.MenuItem();
			this.toolsRemoveSettingsMenuItem = new System.Windows.Forms.MenuItem();
			this.SuspendLayout();
			// 
			// deviceTree
			// 
			this.deviceTree.Dock = System.Windows.Forms.DockStyle.Fill;
			this.deviceTree.HideSelection = false;
			this.deviceTree.Location = new System.Drawing.Point(0, 0);
			this.deviceTree.Name = "deviceTree";
			this.deviceTree.Size = new System.Drawing.Size(520, 400);
			this.deviceTree.TabIndex = 0;
			this.deviceTree.DoubleClick += new System.EventHandler(this.DeviceTree_DoubleClick);
			this.deviceTree.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.DeviceTree_KeyPress);
			// 
			// mainMenu
			// 
			this.mainMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					 this.menuItem1,
																					 this.menuItem2,
																					 this.menuItem4,
																					 this.menuItem5});
			// 
			// menuItem1
			// 
			this.menuItem1.Index = 0;
			this.menuItem1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.fileOpenMenuItem,
																					  this.menuItem3,
																					  this.fileExitMenuItem});
			this.menuItem1.Text = "&File";
			// 
			// fileOpenMenuItem
			// 
			this.fileOpenMenuItem.Index = 0;
			this.fileOpenMenuItem.Shortcut = System.Windows.Forms.Shortcut.CtrlO;
			this.fileOpenMenuItem.Text = "&Open...";
			this.fileOpenMenuItem.Click += new System.EventHandler(this.FileOpenMenuItem_Click);
			// 
			// menuItem3
			// 
			this.menuItem3.Index = 1;
			this.menuItem3.Text = "-";
			// 
			// fileExitMenuItem
			// 
			this.fileExitMenuItem.Index = 2;
			this.fileExitMenuItem.Text = "E&xit";
			this.fileExitMenuItem.Click += new System.EventHandler(this.FileExitMenuItem_Click);
			// 
			// menuItem2
			// 
			this.menuItem2.Index = 1;
			this.menuItem2.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.viewOnlyTiDevicesMenuItem,
																					  this.viewAllDevicesMenuItem});
			this.menuItem2.Text = "&View";
			// 
			// viewOnlyTiDevicesMenuItem
			// 
			this.viewOnlyTiDevicesMenuItem.Index = 0;
			this.viewOnlyTiDevicesMenuItem.RadioCheck = true;
			this.viewOnlyTiDevicesMenuItem.Text = "Show Only &TI Devices";
			this.viewOnlyTiDevicesMenuItem.Click += new System.EventHandler(this.ViewOnlyTiDevicesMenuItem_Click);
			// 
			// viewAllDevicesMenuItem
			// 
			this.viewAllDevicesMenuItem.Index = 1;
			this.viewAllDevicesMenuItem.RadioCheck = true;
			this.viewAllDevicesMenuItem.Text = "Show &All Devices";
			this.viewAllDevicesMenuItem.Click += new System.EventHandler(this.ViewAllDevicesMenuItem_Click);
			// 
			// menuItem4
			// 
			this.menuItem4.Index = 2;
			this.menuItem4.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.actionsRescanMenuItem});
			this.menuItem4.Text = "&Actions";
			// 
			// actionsRescanMenuItem
			// 
			this.actionsRescanMenuItem.Index = 0;
			this.actionsRescanMenuItem.Shortcut = System.Windows.Forms.Shortcut.F5;
			this.actionsRescanMenuItem.Text = "&Rescan";
			this.actionsRescanMenuItem.Click += new System.EventHandler(this.ActionsRescanMenuItem_Click);
			// 
			// menuItem5
			// 
			this.menuItem5.Index = 3;
			this.menuItem5.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.toolsHardwareDebuggerMenuItem,
																					  this.toolsMemoryManagerMenuItem,
																					  this.toolsRegisterWatchMenuItem,
																					  this.toolsPciExpressTopologyMenuItem,
																					  this.menuItem6,
																					  this.toolsOptionsMenuItem,
																					  this.toolsRemoveSettingsMenuItem});
			this.menuItem5.Text = "&Tools";
			// 
			// toolsHardwareDebuggerMenuItem
			// 
			this.toolsHardwareDebuggerMenuItem.Index = 0;
			this.toolsHardwareDebuggerMenuItem.Text = "&Hardware Debugger";
			this.toolsHardwareDebuggerMenuItem.Click += new System.EventHandler(this.ToolsHardwareDebuggerMenuItem_Click);
			// 
			// toolsMemoryManagerMenuItem
			// 
			this.toolsMemoryManagerMenuItem.Index = 1;
			this.toolsMemoryManagerMenuItem.Text = "Physical &Memory Manager";
			this.toolsMemoryManagerMenuItem.Click += new System.EventHandler(this.ToolsMemoryManagerMenuItem_Click);
			// 
			// toolsRegisterWatchMenuItem
			// 
			this.toolsRegisterWatchMenuItem.Index = 2;
			this.toolsRegisterWatchMenuItem.Text = "Register &Watch";
			this.toolsRegisterWatchMenuItem.Click += new System.EventHandler(this.ToolsRegisterWatchMenuItem_Click);
			// 
			// toolsPciExpressTopologyMenuItem
			// 
			this.toolsPciExpressTopologyMenuItem.Index = 3;
			this.toolsPciExpressTopologyMenuItem.Text = "PCI &Express Topology";
			this.toolsPciExpressTopologyMenuItem.Click += new System.EventHandler(this.ToolsPciExpressTopologyMenuItem_Click);
			// 
			// menuItem6
			// 
			this.menuItem6.Index = 4;
			this.menuItem6.Text = "-";
			// 
			// toolsOptionsMenuItem
			// 
			this.toolsOptionsMenuItem.Index = 5;
			this.toolsOptionsMenuItem.Text = "&Options...";
			this.toolsOptionsMenuItem.Click += new System.EventHandler(this.ToolsOptionsMenuItem_Click);
			// 
			// toolsRemoveSettingsMenuItem
			// 
			this.toolsRemoveSettingsMenuItem.Index = 6;
			this.toolsRemoveSettingsMenuItem.Text = "&Remove Saved Settings";
			this.toolsRemoveSettingsMenuItem.Click += new System.EventHandler(this.ToolsRemoveSettingsMenuItem_Click);
			// 
			// DeviceNavigationWindow
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(520, 400);
			this.Controls.Add(this.deviceTree);
			this.Menu = this.mainMenu;
			this.MinimumSize = new System.Drawing.Size(280, 200);
			this.Name = "DeviceNavigationWindow";
			this.Text = "TopHAT";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.DeviceNavigationWindow_Closing);
			this.Load += new System.EventHandler(this.DeviceNavigationWindow_Load);
			this.ResumeLayout(false);

		}
		#endregion


		#region Public Methods
		/// <summary>
		/// Each new window is placed a step further down and right of this window, starting over
		/// after ten steps.
		/// </summary>
		public Point GetNextChildLocation()
		{
			// Example: starting from 0, the count runs 1, 2, ... 10 and then back to 1, so the
			// offset from this window runs from 24 to 240 pixels and repeats.
			this.childWindowCount = (this.childWindowCount % 10) + 1;
			return new Point(this.Left + this.childWindowCount * 24, this.Top + this.childWindowCount * 24);
		}

		/// <summary>
		/// Only windows in this list are closed by Rescan, so any window that refers to scanned
		/// objects must be added here.
		/// </summary>
		public void AddDeviceSpecificWindow(Form window)
		{
			this.deviceSpecificWindows.Add(window);
		}

		/// <summary>
		/// Device windows call this from their Closing handler; removing a window that is not in
		/// the list does nothing.
		/// </summary>
		public void RemoveDeviceSpecificWindow(Form window)
		{
			this.deviceSpecificWindows.Remove(window);
		}

		/// <summary>
		/// Places a window opened for a device, pulls it onto the screen, registers and shows it.
		/// </summary>
		public void ShowDeviceSpecificWindow(Form window)
		{
			// Location must be set first, because the checks below read Bounds at the cascaded
			// position.
			window.Location = this.GetNextChildLocation();

			if (window.Bounds.Right > Screen.PrimaryScreen.WorkingArea.Right) {
				window.Left = Screen.PrimaryScreen.WorkingArea.Right - window.Bounds.Width;
			}
			if (window.Bounds.Bottom > Screen.PrimaryScreen.WorkingArea.Bottom) {
				window.Top = Screen.PrimaryScreen.WorkingArea.Bottom - window.Bounds.Height;
			}

			// The window is registered before it is shown, so any later Rescan closes it.
			this.AddDeviceSpecificWindow(window);
			window.Show();
		}

		/// <summary>
		/// Opens the Register Watch Window, or brings the open one forward.
		/// </summary>
		public RegisterWatchWindow ShowRegisterWatchWindow()
		{
			// Single instance: the same window is returned whether it was just created or already
			// open.
			if (this.registerWatchWindow == null) {
				this.registerWatchWindow = new RegisterWatchWindow(this);
				this.registerWatchWindow.Show();
			}
			else {
				this.registerWatchWindow.Activate();
			}
			return this.registerWatchWindow;
		}

		public uint ScanForEnhancedConfigBaseAddress()
		{
			// A fresh HardwareAccess is made for each call, and the result is only returned, not
			// stored or applied.
			return new HardwareAccess().ScanForEnhancedConfigBaseAddress();
		}

		public void CloseHardwareDebuggerWindow()
		{
			// This only clears the reference, so that the next menu click opens a new window.
			this.hardwareDebuggerWindow = null;
		}

		public void CloseMemoryManagerWindow()
		{
			this.memoryManagerWindow = null;
		}

		public void CloseRegisterWatchWindow()
		{
			this.registerWatchWindow = null;
		}

		public void ClosePciExpressTopologyWindow()
		{
			this.pciExpressTopologyWindow = null;
		}
		#endregion


		#region Private Methods
		/// <summary>
		/// Closes every device window, then finds the PCI functions again and rebuilds the tree.
		/// </summary>
		private void Rescan()
		{
			this.rescanning = true;
			// Iterates over a copy so the list is not changed mid-enumeration if a closing window
			// removes itself; with rescanning set, FunctionSummaryWindow skips that removal.
			foreach (Form window in (ArrayList)this.deviceSpecificWindows.Clone()) {
				window.Close();
			}
			// Clearing afterwards drops any windows that did not remove themselves.
			this.deviceSpecificWindows.Clear();
			this.rescanning = false;

			// The new scan runs only after the old windows are closed, since they refer to the
			// previous scan's functions.
			this.pciEnv = new PciEnvironment();
			this.FillDeviceTree();
		}

		private void FillDeviceTree()
		{
			// BeginUpdate and EndUpdate keep the tree from redrawing once per added node.
			this.deviceTree.BeginUpdate();
			this.deviceTree.Nodes.Clear();

			foreach (PciFunction function in this.pciEnv.PciFunctions) {
				// With the TI-only filter on, functions whose vendor ID is not 0x104C are skipped;
				// the filter only hides nodes, and pciEnv still holds every function.
				if (this.showOnlyTiDevices && function.VendorId != 0x104C) {
					continue;
				}

				string vendorText, deviceText;
				VendorIdReader.GetVendorDeviceIdStrings(function.VendorId, function.DeviceId, out vendorText, out deviceText);

				TreeNode functionNode = new TreeNode(function.LocationString + " - " + vendorText + " " + deviceText);
				functionNode.Tag = function;

				foreach (RegisterSet regSet in function.RegisterSets) {
					TreeNode node = new TreeNode(regSet.Name);
					node.Tag = regSet;
					functionNode.Nodes.Add(node);
				}

				foreach (CapabilityStructure capability in function.Capabilities) {
					TreeNode node = new TreeNode(GetCapabilityName(capability));
					node.Tag = capability;
					functionNode.Nodes.Add(node);
				}

				TreeNode statNode = new TreeNode("Statistics");
				// The Tag is the StatisticsManager, but OpenNode builds its window from the parent
				// node's PciFunction.
				statNode.Tag = function.StatManager;
				functionNode.Nodes.Add(statNode);

				this.deviceTree.Nodes.Add(functionNode);
			}

			this.deviceTree.EndUpdate();
		}

		private static string GetCapabilityName(CapabilityStructure capability)
		{
			string name = null;

			// Standard and extended capabilities reuse the same ID numbers, so the Extended flag
			// picks which table applies; 0x01 names different capabilities in each.
			if (capability.Extended) {
				switch (capability.CapabilityId) {
					case 0x0001: name = "Advanced Error Reporting"; break;
					case 0x0002: name = "Virtual Channel"; break;
					case 0x0003: name = "Device Serial Number"; break;
					default: name = String.Format("Extended Capability 0x{0:X4}", capability.CapabilityId); break;
				}
			}
			else {
				switch (capability.CapabilityId) {
					case 0x01: name = "Power Management"; break;
					case 0x05: name = "MSI"; break;
					case 0x0D: name = "Subsystem ID"; break;
					case 0x10: name = "PCI Express"; break;
					case 0x11: name = "MSI-X"; break;
					default: name = String.Format("Capability 0x{0:X2}", capability.CapabilityId); break;
				}
			}
			// Example: a PCI Express capability at offset 0x40 is shown as "PCI Express (0x040)";
			// the offset always takes at least three hex digits.
			return String.Format("{0} (0x{1:X3})", name, capability.StartingOffset);
		}

		/// <summary>
		/// Opens the window for what a tree node holds.
		/// </summary>
		private void OpenNode(TreeNode node)
		{
			// Enter or a double-click with no selected node passes null.
			if (node == null) {
				return;
			}

			// Each Tag holds exactly one of these types; a Tag of any other type opens nothing.
			if (node.Tag is PciFunction) {
				this.ShowDeviceSpecificWindow(new FunctionSummaryWindow((PciFunction)node.Tag, this));
			}
			else if (node.Tag is RegisterSet) {
				this.ShowDeviceSpecificWindow(new RegisterAccessWindow((RegisterSet)node.Tag, this, false));
			}
			else if (node.Tag is StatisticsManager) {
				// StatManagerWindow takes the function from the parent node, not the
				// StatisticsManager held in this Tag.
				this.ShowDeviceSpecificWindow(new StatManagerWindow((PciFunction)node.Parent.Tag, this));
			}
			else if (node.Tag is CapabilityStructure) {
				this.OpenCapability((CapabilityStructure)node.Tag);
			}
		}

		/// <summary>
		/// A capability with no window of its own shows the configuration registers, selected at
		/// its start.
		/// </summary>
		private void OpenCapability(CapabilityStructure capability)
		{
			Form window = null;

			// Only extended IDs 1 to 3 and standard IDs 0x05 and 0x0D have windows of their own;
			// Power Management, PCI Express and MSI-X fall through to the register view.
			if (capability.Extended) {
				switch (capability.CapabilityId) {
					case 0x0001: window = new AdvErrorReportingCapWindow(capability, this); break;
					case 0x0002: window = new VirtualChannelCapWindow(capability, this); break;
					case 0x0003: window = new DeviceSerialNumCapWindow(capability, this); break;
				}
			}
			else {
				switch (capability.CapabilityId) {
					case 0x05: window = new MsiCapWindow(capability, this); break;
					case 0x0D: window = new SubsystemIdCapWindow(capability, this); break;
				}
			}

			if (window != null) {
				this.ShowDeviceSpecificWindow(window);
			}
			else {
				// The final false matches register-set nodes; only the window for an opened file
				// passes true.
				RegisterAccessWindow registerWindow = new RegisterAccessWindow(capability.Function.PciRegisters, this, false);
				this.ShowDeviceSpecificWindow(registerWindow);
				// Selection is set after the window is placed and shown, at the capability's first
				// configuration byte.
				registerWindow.SetSelection(capability.StartingOffset);
			}
		}

		private void SetShowOnlyTiDevices(bool onlyTi)
		{
			this.showOnlyTiDevices = onlyTi;
			this.viewOnlyTiDevicesMenuItem.Checked = onlyTi;
			this.viewAllDevicesMenuItem.Checked = !onlyTi;
		}
		#endregion


		#region Event Handlers
		private void DeviceNavigationWindow_Load(object sender, System.EventArgs e)
		{
			// An empty rectangle means no bounds were saved, so the designer size and position are
			// kept.
			Rectangle bounds = AppRegistry.GetWindowBoundsFromRegistry(TophatWindowCode.DeviceNavigation);
			if (!bounds.IsEmpty) {
				this.Bounds = bounds;
			}

			// The first scan runs here, so pciEnv stays null until the form has loaded.
			this.Rescan();
		}

		private void DeviceNavigationWindow_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// When minimized or maximized, RestoreBounds is saved instead, so the next start opens
			// at the normal size and place.
			AppRegistry.SaveWindowBoundsInRegistry(TophatWindowCode.DeviceNavigation, this.WindowState == FormWindowState.Normal ? new Rectangle(this.Location, this.Size) : this.RestoreBounds);
		}

		private void DeviceTree_DoubleClick(object sender, System.EventArgs e)
		{
			this.OpenNode(this.deviceTree.SelectedNode);
		}

		private void DeviceTree_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// '\r' is the Enter key; setting Handled stops further processing of that key.
			if (e.KeyChar == '\r') {
				this.OpenNode(this.deviceTree.SelectedNode);
				e.Handled = true;
			}
		}

		/// <summary>
		/// Opens a register set saved with File > Save of a register window, read-only.
		/// </summary>
		private void FileOpenMenuItem_Click(object sender, System.EventArgs e)
		{
			OpenFileDialog openDlg = new OpenFileDialog();
			openDlg.DefaultExt = "rgs";
			openDlg.Filter = "Register files (*.rgs)|*.rgs|All files (*.*)|*.*";
			openDlg.FilterIndex = 0;
			openDlg.RestoreDirectory = true;
			openDlg.Title = "Open Registers";

			if (openDlg.ShowDialog() != DialogResult.OK) {
				return;
			}

			StoredRegisterSet regSet;
			try {
				using (Stream stream = new FileStream(openDlg.FileName, FileMode.Open, FileAccess.Read, FileShare.Read)) {
					// The file must hold a serialized StoredRegisterSet; any failure, a cast to
					// the wrong type included, produces the same single message.
					regSet = (StoredRegisterSet)new BinaryFormatter().Deserialize(stream);
				}
			}
			catch (Exception) {
				MessageBox.Show(this, "Unable to open the register file.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			// The stored set is not tied to any scan, yet it is still registered, so a Rescan
			// closes this window too.
			this.ShowDeviceSpecificWindow(new RegisterAccessWindow(regSet, this, true));
		}

		private void FileExitMenuItem_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void ViewOnlyTiDevicesMenuItem_Click(object sender, System.EventArgs e)
		{
			this.SetShowOnlyTiDevices(true);
			// The tree is refilled from the current scan without rescanning, and open windows stay
			// open.
			this.FillDeviceTree();
		}

		private void ViewAllDevicesMenuItem_Click(object sender, System.EventArgs e)
		{
			this.SetShowOnlyTiDevices(false);
			this.FillDeviceTree();
		}

		private void ActionsRescanMenuItem_Click(object sender, System.EventArgs e)
		{
			this.Rescan();
		}

		private void ToolsHardwareDebuggerMenuItem_Click(object sender, System.EventArgs e)
		{
			// Only one Hardware Debugger exists at a time: further clicks activate it until
			// CloseHardwareDebuggerWindow clears the field.
			if (this.hardwareDebuggerWindow == null) {
				this.hardwareDebuggerWindow = new HardwareDebuggerWindow(this);
				this.hardwareDebuggerWindow.Show();
			}
			else {
				this.hardwareDebuggerWindow.Activate();
			}
		}

		private void ToolsMemoryManagerMenuItem_Click(object sender, System.EventArgs e)
		{
			if (this.memoryManagerWindow == null) {
				this.memoryManagerWindow = new PhysicalMemoryManagerWindow(this);
				this.memoryManagerWindow.Show();
			}
			else {
				this.memoryManagerWindow.Activate();
			}
		}

		private void ToolsRegisterWatchMenuItem_Click(object sender, System.EventArgs e)
		{
			this.ShowRegisterWatchWindow();
		}

		private void ToolsPciExpressTopologyMenuItem_Click(object sender, System.EventArgs e)
		{
			if (this.pciExpressTopologyWindow == null) {
				// The topology window gets the current scan's pciEnv and keeps that object even if
				// a rescan later replaces the field.
				this.pciExpressTopologyWindow = new PciExpressTopologyWindow(this, this.pciEnv);
				this.pciExpressTopologyWindow.Show();
			}
			else {
				this.pciExpressTopologyWindow.Activate();
			}
		}

		/// <summary>
		/// Fills the Options dialog from the registry and, on OK, saves and applies its choices
		/// and scans again.
		/// </summary>
		private void ToolsOptionsMenuItem_Click(object sender, System.EventArgs e)
		{
			// The dialog's TI-only box shows the saved default, not the current View menu choice.
			object value = AppRegistry.GetRegistryKeyValue(AppRegistry.TophatRegistryKey.DefaultShowOnlyTiDevices);

			OptionsDialog optionsDlg = new OptionsDialog();
			optionsDlg.ParentWindow = this;
			optionsDlg.ForceLegacyPciAccess = HardwareAccess.ForceLegacyPciAccess;
			optionsDlg.NewConfigBaseAddress = HardwareAccess.EnhancedConfigBaseAddress;
			optionsDlg.ShowOnlyTiDevices = (value is int) && ((int)value != 0);

			// Cancel leaves both the registry and the live settings untouched.
			if (optionsDlg.ShowDialog(this) != DialogResult.OK) {
				return;
			}

			AppRegistry.SetRegistryKeyValue(AppRegistry.TophatRegistryKey.ForceLegacyPciAccess, optionsDlg.ForceLegacyPciAccess ? 1 : 0);
			// Stored through an unchecked int cast, the reverse of the read in the constructor.
			AppRegistry.SetRegistryKeyValue(AppRegistry.TophatRegistryKey.EnhancedConfigBaseAddress, unchecked((int)optionsDlg.NewConfigBaseAddress));
			AppRegistry.SetRegistryKeyValue(AppRegistry.TophatRegistryKey.DefaultShowOnlyTiDevices, optionsDlg.ShowOnlyTiDevices ? 1 : 0);

			// The TI-only choice is saved only as the startup default; the current filter stays as
			// the View menu set it.
			HardwareAccess.ForceLegacyPciAccess = optionsDlg.ForceLegacyPciAccess;
			HardwareAccess.EnhancedConfigBaseAddress = optionsDlg.NewConfigBaseAddress;

			// Rescan applies the new access settings to a fresh scan and closes every device
			// window.
			this.Rescan();
		}

		private void ToolsRemoveSettingsMenuItem_Click(object sender, System.EventArgs e)
		{
			try {
				AppRegistry.RemoveAllEntries();
				MessageBox.Show(this, "All saved settings were removed.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
			catch (ArgumentException) {
				// Nothing was ever saved.
				MessageBox.Show(this, "There are no saved settings to remove.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}
		#endregion
	}
}
