/*
 * Shows watched registers and keeps them current. AddRegisterToWatch adds a row and reads it once,
 * and a 500 ms timer re-reads every row. Remove and double-click act only when exactly one row is
 * selected; double-click opens the row's set in a RegisterAccessWindow shown through the parent
 * navigation window. On load the window takes its saved bounds from the registry, or the parent's
 * next child position kept on the primary screen. On closing it tells the parent and saves its
 * bounds.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Tophat
{
	/// <summary>
	/// Register Watch Window: a list of watched registers, read again on every timer tick.
	/// </summary>
	public class RegisterWatchWindow : System.Windows.Forms.Form
	{
		#region Constructors
		/// <summary>
		/// parent must not be null: the Load, Closing and double-click handlers call into it.
		/// </summary>
		public RegisterWatchWindow(DeviceNavigationWindow parent)
		{
			InitializeComponent();

			this.parentWindow = parent;
		}
		#endregion


		#region Component Designer Variables
		/// <summary>
		/// Owner that shows register windows, supplies the first position and is told when this
		/// window closes.
		/// </summary>
		private DeviceNavigationWindow parentWindow;
		private System.Windows.Forms.ListView watchList;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.Windows.Forms.ColumnHeader columnHeader4;
		private System.Windows.Forms.ColumnHeader columnHeader5;
		private System.Windows.Forms.ContextMenu contextMenu;
		private System.Windows.Forms.MenuItem contextRemoveMenuItem;
		private System.Windows.Forms.MainMenu mainMenu;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem fileCloseMenuItem;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.MenuItem actionsRemoveMenuItem;
		/// <summary>
		/// Enabled with a 500 ms interval in InitializeComponent, so rows refresh from the moment
		/// the form exists.
		/// </summary>
		private System.Windows.Forms.Timer updateTimer;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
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
			this.components = new System.ComponentModel.Container();
			this.watchList = new ListView();
			this.columnHeader1 = new ColumnHeader();
			this.columnHeader2 = new ColumnHeader();
			this.columnHeader3 = new ColumnHeader();
			this.columnHeader4 = new ColumnHeader();
			this.columnHeader5 = new ColumnHeader();
			this.contextMenu = new ContextMenu();
			this.contextRemoveMenuItem = new MenuItem();
			this.mainMenu = new MainMenu();
			this.menuItem1 = new MenuItem();
			this.fileCloseMenuItem = new MenuItem();
			this.menuItem2 = new MenuItem();
			this.actionsRemoveMenuItem = new MenuItem();
			this.updateTimer = new System.Windows.Forms.Timer(this.components);
			this.SuspendLayout();
			// 
			// watchList
			// 
			this.watchList.CheckBoxes = true;
			this.watchList.Columns.AddRange(new ColumnHeader[] {
			this.columnHeader1,
			this.columnHeader2,
			this.columnHeader3,
			this.columnHeader4,
			this.columnHeader5});
			this.watchList.ContextMenu = this.contextMenu;
			this.watchList.Dock = System.Windows.Forms.DockStyle.Fill;
			this.watchList.FullRowSelect = true;
			this.watchList.HeaderStyle = ColumnHeaderStyle.Nonclickable;
			this.watchList.HideSelection = false;
			this.watchList.Location = new System.Drawing.Point(0, 0);
			this.watchList.MultiSelect = false;
			this.watchList.Name = "watchList";
			this.watchList.Size = new System.Drawing.Size(552, 173);
			this.watchList.TabIndex = 0;
			this.watchList.View = System.Windows.Forms.View.Details;
			this.watchList.DoubleClick += new System.EventHandler(this.WatchList_DoubleClick);
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "Alert";
			this.columnHeader1.Width = 40;
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "Register Set";
			this.columnHeader2.Width = 200;
			// 
			// columnHeader3
			// 
			this.columnHeader3.Text = "Offset";
			this.columnHeader3.Width = 50;
			// 
			// columnHeader4
			// 
			this.columnHeader4.Text = "Name";
			this.columnHeader4.Width = 160;
			// 
			// columnHeader5
			// 
			this.columnHeader5.Text = "Value";
			this.columnHeader5.Width = 80;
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
			this.contextRemoveMenuItem.Click += new System.EventHandler(this.RemoveMenuItem_Click);
			// 
			// mainMenu
			// 
			this.mainMenu.MenuItems.AddRange(new MenuItem[] {
			this.menuItem1,
			this.menuItem2});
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
			// menuItem2
			// 
			this.menuItem2.Index = 1;
			this.menuItem2.MenuItems.AddRange(new MenuItem[] {
			this.actionsRemoveMenuItem});
			this.menuItem2.Text = "&Actions";
			// 
			// actionsRemoveMenuItem
			// 
			this.actionsRemoveMenuItem.Index = 0;
			this.actionsRemoveMenuItem.Text = "&Remove";
			this.actionsRemoveMenuItem.Click += new System.EventHandler(this.RemoveMenuItem_Click);
			// 
			// updateTimer
			// 
			this.updateTimer.Enabled = true;
			this.updateTimer.Interval = 500;
			this.updateTimer.Tick += new System.EventHandler(this.UpdateTimer_Tick);
			// 
			// RegisterWatchWindow
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(552, 173);
			this.Controls.Add(this.watchList);
			this.Menu = this.mainMenu;
			this.MinimumSize = new System.Drawing.Size(280, 200);
			this.Name = "RegisterWatchWindow";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Register Watch";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.RegisterWatchWindow_Closing);
			this.Load += new System.EventHandler(this.RegisterWatchWindow_Load);
			this.ResumeLayout(false);

		}
		#endregion


		#region Public Methods
		/// <summary>
		/// Adds a row for the register and reads it once, which sets the value it is compared
		/// against.
		/// </summary>
		public void AddRegisterToWatch(MiriRel.RegisterSet regSet, int offset, MiriRel.RegisterFormat format, string name)
		{
			RegisterWatchListItem item = new RegisterWatchListItem(regSet, offset, format, name);
			item.Update();
			this.watchList.Items.Add(item);
		}
		#endregion


		#region Event Handlers
		private void UpdateTimer_Tick(object sender, System.EventArgs e)
		{
			// The cast holds because AddRegisterToWatch is the only code here that adds rows.
			foreach (RegisterWatchListItem item in this.watchList.Items) {
				item.Update();
			}
		}

		private void RemoveMenuItem_Click(object sender, System.EventArgs e)
		{
			// Both the context menu and the Actions menu land here; MultiSelect is off, so with no
			// selection nothing is removed.
			if (this.watchList.SelectedItems.Count == 1) {
				this.watchList.Items.Remove(this.watchList.SelectedItems[0]);
			}
		}

		/// <summary>
		/// Opens the row's register set with the register selected.
		/// </summary>
		private void WatchList_DoubleClick(object sender, System.EventArgs e)
		{
			if (this.watchList.SelectedItems.Count != 1) {
				return;
			}

			RegisterWatchListItem item = (RegisterWatchListItem)this.watchList.SelectedItems[0];
			// A StoredRegisterSet opens as stored, so a watch on a saved set reopens read-only
			// rather than live.
			RegisterAccessWindow window = new RegisterAccessWindow(item.RegisterSet, this.parentWindow, item.RegisterSet is MiriRel.StoredRegisterSet);
			this.parentWindow.ShowDeviceSpecificWindow(window);

			// Sets over 0x8000 bytes have no register list to select in.
			if (item.RegisterSet.Size <= 0x8000) {
				// Runs after the window is shown: a 0x1000-byte set selects the offset, while a
				// 0x10000-byte set skips it.
				window.SetSelection(item.RegisterOffset);
			}
		}

		private void FileCloseMenuItem_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void RegisterWatchWindow_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			this.parentWindow.CloseRegisterWatchWindow();

			// When minimized or maximized, Location and Size do not hold the normal bounds, so
			// RestoreBounds is saved instead.
			Rectangle bounds = this.WindowState == FormWindowState.Normal ? new Rectangle(this.Location, this.Size) : this.RestoreBounds;
			AppRegistry.SaveWindowBoundsInRegistry(TophatWindowCode.RegisterWatch, bounds);
		}

		private void RegisterWatchWindow_Load(object sender, System.EventArgs e)
		{
			Rectangle bounds = AppRegistry.GetWindowBoundsFromRegistry(TophatWindowCode.RegisterWatch);

			// An empty rectangle is taken as no saved bounds.
			if (bounds.IsEmpty) {
				this.Location = this.parentWindow.GetNextChildLocation();

				// Adjust the position so the window fits onto the display
				if (this.Bounds.Right > Screen.PrimaryScreen.WorkingArea.Right) {
					// A 560-wide window at Left 1500 on a working area ending at 1920 has Right
					// 2060, so Left becomes 1920 - 560 = 1360.
					this.Left = Screen.PrimaryScreen.WorkingArea.Right - this.Bounds.Width;
				}

				if (this.Bounds.Bottom > Screen.PrimaryScreen.WorkingArea.Bottom) {
					this.Top = Screen.PrimaryScreen.WorkingArea.Bottom - this.Bounds.Height;
				}
			}
			else {
				// Saved bounds are applied as they are, without the screen clamp used above.
				this.Bounds = bounds;
			}
		}
		#endregion
	}
}
