/*
 * A window that lists the physical memory windows reported by MiriRel.HardwareAccess and lets the
 * user add 4096-byte windows or remove the selected one or all of them. After every change,
 * UpdateWindowList throws away the list and rebuilds it by enumerating windows from index 0. Each
 * list item keeps its handle in Tag, and the removal paths read the handle from there. The parent
 * navigation window passed to the constructor supplies a default position on load and is notified
 * on close. The window's bounds are restored from AppRegistry on load and saved there on close.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Tophat
{
	/// <summary>
	/// Physical Memory Manager Window
	/// </summary>
	public class PhysicalMemoryManagerWindow : System.Windows.Forms.Form
	{
		#region Constructors
		public PhysicalMemoryManagerWindow(DeviceNavigationWindow parent)
		{
			InitializeComponent();

			this.parentWindow = parent;
		}
		#endregion


		#region Component Designer Variables
		/// <summary>
		/// Must be non-null: both the closing handler and the default-position path dereference it
		/// without a check.
		/// </summary>
		private DeviceNavigationWindow parentWindow;
		private System.Windows.Forms.MenuItem menuItem3;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.Windows.Forms.MainMenu mainMenu;
		private System.Windows.Forms.ContextMenu contextMenu;
		private System.Windows.Forms.ListView windowList;
		private System.Windows.Forms.MenuItem contextRemoveMenuItem;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem fileCloseMenuItem;
		private System.Windows.Forms.MenuItem actionsAddMenuItem;
		private System.Windows.Forms.MenuItem actionsRemoveMenuItem;
		private System.Windows.Forms.MenuItem actionsRemoveAllMenuItem;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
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
			System.Resources.ResourceManager manager =
				new System.Resources.ResourceManager(typeof(Tophat.PhysicalMemoryManagerWindow));
			this.windowList = new ListView();
			this.columnHeader1 = new ColumnHeader();
			this.columnHeader2 = new ColumnHeader();
			this.columnHeader3 = new ColumnHeader();
			this.contextMenu = new ContextMenu();
			this.contextRemoveMenuItem = new MenuItem();
			this.mainMenu = new MainMenu();
			this.menuItem1 = new MenuItem();
			this.fileCloseMenuItem = new MenuItem();
			this.menuItem3 = new MenuItem();
			this.actionsAddMenuItem = new MenuItem();
			this.actionsRemoveMenuItem = new MenuItem();
			this.actionsRemoveAllMenuItem = new MenuItem();
			this.SuspendLayout();
			// 
			// windowList
			// 
			this.windowList.Columns.AddRange(new ColumnHeader[] {
			this.columnHeader1,
			this.columnHeader2,
			this.columnHeader3});
			this.windowList.ContextMenu = this.contextMenu;
			this.windowList.Dock = System.Windows.Forms.DockStyle.Fill;
			this.windowList.FullRowSelect = true;
			this.windowList.HeaderStyle=ColumnHeaderStyle.Nonclickable;
			this.windowList.HideSelection = false;
			this.windowList.Location = new System.Drawing.Point(0, 0);
			this.windowList.MultiSelect = false;
			this.windowList.Name = "windowList";
			this.windowList.Size = new System.Drawing.Size(272, 173);
			this.windowList.TabIndex = 0;
			this.windowList.View = System.Windows.Forms.View.Details;
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "Index";
			this.columnHeader1.Width = 43;
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "Physical Address";
			this.columnHeader2.Width = 110;
			// 
			// columnHeader3
			// 
			this.columnHeader3.Text = "Size (in bytes)";
			this.columnHeader3.Width = 91;
			// 
			// contextMenu
			// 
			this.contextMenu.MenuItems.AddRange(new MenuItem[] {
			this.contextRemoveMenuItem});
			// 
			// contextRemoveMenuItem
			// 
			this.contextRemoveMenuItem.Index = 0;
			this.contextRemoveMenuItem.Text = "Remove";
			this.contextRemoveMenuItem.Click += new System.EventHandler(this.ContextRemoveMenuItem_Click);
			// 
			// mainMenu
			// 
			this.mainMenu.MenuItems.AddRange(new MenuItem[] {
			this.menuItem1,
			this.menuItem3});
			// 
			// menuItem1
			// 
			this.menuItem1.Index = 0;
			this.menuItem1.MenuItems.AddRange(new MenuItem[] {
			this.fileCloseMenuItem});
			this.menuItem1.Text = "&File";
			// 
			// fileCloseMenuItem
			// 
			this.fileCloseMenuItem.Index = 0;
			this.fileCloseMenuItem.Text = "&Close";
			this.fileCloseMenuItem.Click += new System.EventHandler(this.FileCloseMenuItem_Click);
			// 
			// menuItem3
			// 
			this.menuItem3.Index = 1;
			this.menuItem3.MenuItems.AddRange(new MenuItem[] {
			this.actionsAddMenuItem,
			this.actionsRemoveMenuItem,
			this.actionsRemoveAllMenuItem});
			this.menuItem3.Text = "&Actions";
			// 
			// actionsAddMenuItem
			// 
			this.actionsAddMenuItem.Index = 0;
			this.actionsAddMenuItem.Text = "&Add";
			this.actionsAddMenuItem.Click += new System.EventHandler(this.ActionsAddMenuItem_Click);
			// 
			// actionsRemoveMenuItem
			// 
			this.actionsRemoveMenuItem.Index = 1;
			this.actionsRemoveMenuItem.Text = "&Remove";
			this.actionsRemoveMenuItem.Click += new System.EventHandler(this.ActionsRemoveMenuItem_Click);
			// 
			// actionsRemoveAllMenuItem
			// 
			this.actionsRemoveAllMenuItem.Index = 2;
			this.actionsRemoveAllMenuItem.Text = "Remove A&ll";
			this.actionsRemoveAllMenuItem.Click += new System.EventHandler(this.ActionsRemoveAllMenuItem_Click);
			// 
			// PhysicalMemoryManagerWindow
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(272, 173);
			this.Controls.Add(this.windowList);
			this.Icon = ((System.Drawing.Icon)(manager.GetObject("$this.Icon")));
			this.Menu = this.mainMenu;
			this.MinimumSize = new System.Drawing.Size(280, 200);
			this.Name = "PhysicalMemoryManagerWindow";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Physical Memory Manager";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.PhysicalMemoryManagerWindow_Closing);
			this.Load += new System.EventHandler(this.PhysicalMemoryManagerWindow_Load);
			this.ResumeLayout(false);

		}
		#endregion


		#region Private Methods
		/// <summary>
		/// Because the list disallows multiple selection, the count is 0 or 1 here. The handle
		/// comes from the Tag set by UpdateWindowList. The list is refreshed even when the destroy
		/// call fails, so it shows whatever the enumeration now reports.
		/// </summary>
		private void RemoveWindow()
		{
			if (this.windowList.SelectedItems.Count != 1) {
				// Nothing is selected, no need to continue
				return;
			}

			uint handle = (uint)this.windowList.SelectedItems[0].Tag;
			MiriRel.HardwareAccess hardwareAccess = new MiriRel.HardwareAccess();

			if (!hardwareAccess.DestroyPhysicalMemoryWindow(handle)) {
				MessageBox.Show(this, "Unable to remove the physical memory window.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}

			this.UpdateWindowList();
		}

		private void UpdateWindowList()
		{
			this.windowList.Items.Clear();

			MiriRel.HardwareAccess hardwareAccess = new MiriRel.HardwareAccess();

			uint index = 0;
			MiriRel.MemoryWindowInfo info = new MiriRel.MemoryWindowInfo();

			// Enumeration stops when the call returns false or reports a zero handle. The same
			// info object is refilled by reference on each pass.
			while (hardwareAccess.GetPhysicalMemoryWindow(index, ref info)) {
				if (info.Handle == 0) {
					break;
				}

				ListViewItem item = new ListViewItem();
				// The Index column is the enumeration position, not a stable identifier. If
				// windows 0, 1 and 2 are listed and 1 is removed, the refreshed list shows 0 and
				// 1.
				item.Text = index.ToString();
				item.SubItems.Add(info.BaseAddress.ToString("X8"));
				item.SubItems.Add(info.Size.ToString());
				item.Tag = info.Handle;

				this.windowList.Items.Add(item);

				index++;
			}
		}
        #endregion


		#region Event Handlers
		private void ActionsAddMenuItem_Click(object sender, System.EventArgs e)
		{
			MiriRel.HardwareAccess hardwareAccess = new MiriRel.HardwareAccess();
			MiriRel.MemoryWindowInfo info = new MiriRel.MemoryWindowInfo();

			// The info filled in by the create call is not used here; the new entry appears only
			// through the rebuilt list.
			if (hardwareAccess.CreatePhysicalMemoryWindow(4096, ref info)) {
				this.UpdateWindowList();
			}
			else {
				MessageBox.Show(this, "Unable to create the physical memory window.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void ActionsRemoveAllMenuItem_Click(object sender, System.EventArgs e)
		{
			MiriRel.HardwareAccess hardwareAccess = new MiriRel.HardwareAccess();
			// Failures of individual destroy calls are ignored. The item collection is not
			// modified until the refresh after the loop, so iterating it here is unaffected.
			foreach (ListViewItem item in this.windowList.Items) {
				hardwareAccess.DestroyPhysicalMemoryWindow((uint)item.Tag);
			}

			this.UpdateWindowList();
		}

		private void ActionsRemoveMenuItem_Click(object sender, System.EventArgs e)
		{
			this.RemoveWindow();
		}

		private void ContextRemoveMenuItem_Click(object sender, System.EventArgs e)
		{
			this.RemoveWindow();
		}

		private void FileCloseMenuItem_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void PhysicalMemoryManagerWindow_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			this.parentWindow.CloseMemoryManagerWindow();

			// When the window is minimized or maximized, RestoreBounds is saved so the next load
			// gets the normal-state size and position.
			Rectangle bounds = this.WindowState == FormWindowState.Normal ? new Rectangle(this.Location, this.Size) : this.RestoreBounds;
			AppRegistry.SaveWindowBoundsInRegistry(TophatWindowCode.PhysicalMemoryManager, bounds);
		}

		private void PhysicalMemoryManagerWindow_Load(object sender, System.EventArgs e)
		{
			Rectangle bounds = AppRegistry.GetWindowBoundsFromRegistry(TophatWindowCode.PhysicalMemoryManager);

			// Empty bounds are taken to mean nothing was saved. The parent's suggested location is
			// then pulled back inside the primary screen's working area. For example, with the
			// working area's right edge at 1280, a 280-wide window at left 1100 would end at 1380,
			// so it moves to left 1000.
			if (bounds.IsEmpty) {
				// Set the default location for the window
				this.Location = this.parentWindow.GetNextChildLocation();

				// Adjust the position so the window fits onto the display
				if (this.Bounds.Right > Screen.PrimaryScreen.WorkingArea.Right) {
					this.Left = Screen.PrimaryScreen.WorkingArea.Right - this.Bounds.Width;
				}

				if (this.Bounds.Bottom > Screen.PrimaryScreen.WorkingArea.Bottom) {
					this.Top = Screen.PrimaryScreen.WorkingArea.Bottom - this.Bounds.Height;
				}
			}
			else {
				// Manual start position lets these restored bounds take effect instead of being
				// overridden by Windows placement.
				this.Bounds = bounds;
			}

			this.UpdateWindowList();
		}
        #endregion
    }
}
