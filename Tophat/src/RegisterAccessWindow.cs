using System;
using System.IO;
using System.Drawing;
using System.Drawing.Text;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using MiriRel;

namespace Tophat
{
	/// <summary>
	/// Window for one register set. Formatted sets list rows of 1, 2 or 4 bytes with 32 bit
	/// toggles. Sets over 0x8000 bytes are read one offset at a time instead.
	/// </summary>
	public class RegisterAccessWindow : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ListView registerList;
		private System.Windows.Forms.GroupBox bitButtonsGroup;
		private System.Windows.Forms.Panel bitButtonsArea;
		private System.Windows.Forms.TextBox currentValueText;
		private System.Windows.Forms.TextBox newValueText;
		private System.Windows.Forms.Button updateButton;
		private System.Windows.Forms.MainMenu registerAccessMenu;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem fileSaveMenuItem;
		private System.Windows.Forms.MenuItem fileSaveTextMenuItem;
		private System.Windows.Forms.MenuItem fileCloseMenuItem;
		private System.Windows.Forms.MenuItem menuItem5;
		private System.Windows.Forms.MenuItem viewBytesMenuItem;
		private System.Windows.Forms.MenuItem viewWordsMenuItem;
		private System.Windows.Forms.MenuItem viewDwordsMenuItem;
		private System.Windows.Forms.MenuItem menuItem9;
		private System.Windows.Forms.MenuItem actionsFindMenuItem;
		private System.Windows.Forms.MenuItem actionsGotoMenuItem;
		private System.Windows.Forms.MenuItem actionsWatchRegisterMenuItem;
		/// <summary>
		/// Index x is value bit x. All 32 buttons always exist, and the format only changes which
		/// are visible.
		/// </summary>
		private System.Windows.Forms.CheckBox[] bitButtons=new CheckBox[32];
		private System.Windows.Forms.ToolTip bitText=new ToolTip();
		private System.Windows.Forms.ContextMenu contextMenu;
		private System.Windows.Forms.MenuItem watchRegisterContextMenuItem;
		private MiriRel.RegisterSet regSet;
		private MiriRel.RegisterFormat currentFormat;
		private String[] registerNames;
		/// <summary>
		/// Indexed [byte offset, bit 0 to 7] and used for the bit button tooltips.
		/// </summary>
		private String[,] bitNames;
		private bool stored;
		private bool unformatted;
		private DeviceNavigationWindow parent;
		private String previousSearchText="";
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.MenuItem actionsSaveWindowSizeMenuItem;
		private System.Windows.Forms.Label offsetLabel;
		private System.Windows.Forms.Button readButton;
		private System.Windows.Forms.NumericUpDown unformattedOffset;
		private System.Windows.Forms.Label sizeLabel;

		private System.ComponentModel.Container components = null;

		/// <summary>
		/// The parent is dereferenced in the constructor, so it must be non-null. A stored set
		/// opens with writing and binary save turned off.
		/// </summary>
		public RegisterAccessWindow(MiriRel.RegisterSet regSet,DeviceNavigationWindow parent,bool stored)
		{
			InitializeComponent();

			this.regSet=regSet;
			// Set window title
			this.Text=regSet.Label;
			currentFormat=regSet.InitialFormat;
			this.stored=stored;
			this.parent=parent;
			// Check supported formats
			viewBytesMenuItem.Enabled=regSet.ByteFormatSupported;
			viewWordsMenuItem.Enabled=regSet.WordFormatSupported;
			viewDwordsMenuItem.Enabled=regSet.DwordFormatSupported;
			// Check if it is a stored register set.
			if(stored==true)
			{
				newValueText.ReadOnly=true;
				updateButton.Enabled=false;
				fileSaveMenuItem.Enabled=false;
				// Change the title appropriately.
				this.Text="(Saved) "+this.Text;
			}
			// Check the size of the register set. Some register sets are so big that they're unformatted.
			unformatted=(regSet.Size>0x8000);
			// Sets larger than 0x8000 bytes get no list and no name arrays. registerNames and
			// bitNames stay null, so every use of them is reached only when unformatted is false.
			if(unformatted==true)
			{
				registerList.Visible=false;
				actionsGotoMenuItem.Visible=false;
				actionsSaveWindowSizeMenuItem.Visible=false;
				actionsFindMenuItem.Visible=false;
				offsetLabel.Visible=true;
				unformattedOffset.Visible=true;								
				readButton.Visible=true;
				sizeLabel.Visible=true;
				sizeLabel.Text=String.Format("Register Set Size: 0x{0:X8}",regSet.Size);
			}
			// Check the limited functionality flag in parent. Can't write registers if it's set.
			if(parent.LimitedFunctionality==true)
			{
				newValueText.ReadOnly=true;
				updateButton.Enabled=false;
				actionsWatchRegisterMenuItem.Enabled=false;
			}
			// Create the bit buttons
			CreateBitButtons();
			// Load the register name array
			if(unformatted==false)
				CreateRegisterNameArray();
			// Initialize everything
			OnFormatChange();
			// The bit buttons and the name array are built before OnFormatChange runs, because it
			// reads both. Value is set to 0 before Maximum so the current value fits the new
			// range.
			if(unformatted==true)
			{
				unformattedOffset.Value=0;
				// The up/down holds a byte offset from 0 to Size-1. OnFormatChange aligns it down
				// to the format's width.
				unformattedOffset.Maximum=regSet.Size-1;
			}
		}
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
		#region Windows Form Designer generated code
		private void InitializeComponent() {
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(RegisterAccessWindow));
			this.registerList = new System.Windows.Forms.ListView();
			this.contextMenu = new System.Windows.Forms.ContextMenu();
			this.watchRegisterContextMenuItem = new System.Windows.Forms.MenuItem();
			this.bitButtonsGroup = new System.Windows.Forms.GroupBox();
			this.bitButtonsArea = new System.Windows.Forms.Panel();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.currentValueText = new System.Windows.Forms.TextBox();
			this.newValueText = new System.Windows.Forms.TextBox();
			this.readButton = new System.Windows.Forms.Button();
			this.updateButton = new System.Windows.Forms.Button();
			this.registerAccessMenu = new System.Windows.Forms.MainMenu();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.fileSaveMenuItem = new System.Windows.Forms.MenuItem();
			this.fileSaveTextMenuItem = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.fileCloseMenuItem = new System.Windows.Forms.MenuItem();
			this.menuItem5 = new System.Windows.Forms.MenuItem();
			this.viewBytesMenuItem = new System.Windows.Forms.MenuItem();
			this.viewWordsMenuItem = new System.Windows.Forms.MenuItem();
			this.viewDwordsMenuItem = new System.Windows.Forms.MenuItem();
			this.menuItem9 = new System.Windows.Forms.MenuItem();
			this.actionsFindMenuItem = new System.Windows.Forms.MenuItem();
			this.actionsGotoMenuItem = new System.Windows.Forms.MenuItem();
			this.actionsWatchRegisterMenuItem = new System.Windows.Forms.MenuItem();
			this.actionsSaveWindowSizeMenuItem = new System.Windows.Forms.MenuItem();
			this.offsetLabel = new System.Windows.Forms.Label();
			this.unformattedOffset = new System.Windows.Forms.NumericUpDown();
			this.sizeLabel = new System.Windows.Forms.Label();
			this.bitButtonsGroup.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.unformattedOffset)).BeginInit();
			this.SuspendLayout();
			// 
			// registerList
			// 
			this.registerList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.registerList.ContextMenu = this.contextMenu;
			this.registerList.FullRowSelect = true;
			this.registerList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.registerList.HideSelection = false;
			this.registerList.Location = new System.Drawing.Point(8, 8);
			this.registerList.MultiSelect = false;
			this.registerList.Name = "registerList";
			this.registerList.Size = new System.Drawing.Size(440, 168);
			this.registerList.TabIndex = 0;
			this.registerList.View = System.Windows.Forms.View.Details;
			this.registerList.Click += new System.EventHandler(this.RegisterList_Click);
			this.registerList.SelectedIndexChanged += new System.EventHandler(this.RegisterList_SelectedIndexChanged);
			// 
			// contextMenu
			// 
			this.contextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																																							 this.watchRegisterContextMenuItem});
			// 
			// watchRegisterContextMenuItem
			// 
			this.watchRegisterContextMenuItem.Index = 0;
			this.watchRegisterContextMenuItem.Text = "Watch Register";
			this.watchRegisterContextMenuItem.Click += new System.EventHandler(this.WatchRegisterContextMenuItem_Click);
			// 
			// bitButtonsGroup
			// 
			this.bitButtonsGroup.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.bitButtonsGroup.Controls.Add(this.bitButtonsArea);
			this.bitButtonsGroup.Location = new System.Drawing.Point(8, 248);
			this.bitButtonsGroup.Name = "bitButtonsGroup";
			this.bitButtonsGroup.Size = new System.Drawing.Size(440, 72);
			this.bitButtonsGroup.TabIndex = 1;
			this.bitButtonsGroup.TabStop = false;
			this.bitButtonsGroup.Text = "Bit Values";
			// 
			// bitButtonsArea
			// 
			this.bitButtonsArea.Location = new System.Drawing.Point(8, 16);
			this.bitButtonsArea.Name = "bitButtonsArea";
			this.bitButtonsArea.Size = new System.Drawing.Size(424, 48);
			this.bitButtonsArea.TabIndex = 0;
			// 
			// label1
			// 
			this.label1.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.label1.Location = new System.Drawing.Point(24, 192);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(80, 20);
			this.label1.TabIndex = 2;
			this.label1.Text = "Current Value:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label2
			// 
			this.label2.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.label2.Location = new System.Drawing.Point(24, 216);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(80, 20);
			this.label2.TabIndex = 3;
			this.label2.Text = "New Value:";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// currentValueText
			// 
			this.currentValueText.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.currentValueText.Location = new System.Drawing.Point(104, 192);
			this.currentValueText.Name = "currentValueText";
			this.currentValueText.ReadOnly = true;
			this.currentValueText.Size = new System.Drawing.Size(240, 20);
			this.currentValueText.TabIndex = 4;
			this.currentValueText.Text = "";
			// 
			// newValueText
			// 
			this.newValueText.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.newValueText.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.newValueText.Location = new System.Drawing.Point(104, 216);
			this.newValueText.MaxLength = 8;
			this.newValueText.Name = "newValueText";
			this.newValueText.Size = new System.Drawing.Size(240, 20);
			this.newValueText.TabIndex = 5;
			this.newValueText.Text = "";
			this.newValueText.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.NewValue_KeyPress);
			// 
			// readButton
			// 
			this.readButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.readButton.Location = new System.Drawing.Point(360, 192);
			this.readButton.Name = "readButton";
			this.readButton.TabIndex = 6;
			this.readButton.Text = "Read";
			this.readButton.Visible = false;
			this.readButton.Click += new System.EventHandler(this.ReadButton_Click);
			// 
			// updateButton
			// 
			this.updateButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.updateButton.Location = new System.Drawing.Point(360, 216);
			this.updateButton.Name = "updateButton";
			this.updateButton.TabIndex = 7;
			this.updateButton.Text = "Write";
			this.updateButton.Click += new System.EventHandler(this.UpdateButton_Click);
			// 
			// registerAccessMenu
			// 
			this.registerAccessMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																																												this.menuItem1,
																																												this.menuItem5,
																																												this.menuItem9});
			// 
			// menuItem1
			// 
			this.menuItem1.Index = 0;
			this.menuItem1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																																							 this.fileSaveMenuItem,
																																							 this.fileSaveTextMenuItem,
																																							 this.menuItem2,
																																							 this.fileCloseMenuItem});
			this.menuItem1.Text = "&File";
			// 
			// fileSaveMenuItem
			// 
			this.fileSaveMenuItem.Index = 0;
			this.fileSaveMenuItem.Text = "&Save";
			this.fileSaveMenuItem.Click += new System.EventHandler(this.FileSaveMenuItem_Click);
			// 
			// fileSaveTextMenuItem
			// 
			this.fileSaveTextMenuItem.Index = 1;
			this.fileSaveTextMenuItem.Text = "Save As &Text";
			this.fileSaveTextMenuItem.Click += new System.EventHandler(this.FileSaveTextMenuItem_Click);
			// 
			// menuItem2
			// 
			this.menuItem2.Index = 2;
			this.menuItem2.Text = "-";
			// 
			// fileCloseMenuItem
			// 
			this.fileCloseMenuItem.Index = 3;
			this.fileCloseMenuItem.Text = "&Close";
			this.fileCloseMenuItem.Click += new System.EventHandler(this.FileCloseMenuItem_Click);
			// 
			// menuItem5
			// 
			this.menuItem5.Index = 1;
			this.menuItem5.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																																							 this.viewBytesMenuItem,
																																							 this.viewWordsMenuItem,
																																							 this.viewDwordsMenuItem});
			this.menuItem5.Text = "&View";
			// 
			// viewBytesMenuItem
			// 
			this.viewBytesMenuItem.Index = 0;
			this.viewBytesMenuItem.Shortcut = System.Windows.Forms.Shortcut.CtrlB;
			this.viewBytesMenuItem.Text = "&Bytes";
			this.viewBytesMenuItem.Click += new System.EventHandler(this.ViewBytesMenuItem_Click);
			// 
			// viewWordsMenuItem
			// 
			this.viewWordsMenuItem.Index = 1;
			this.viewWordsMenuItem.Shortcut = System.Windows.Forms.Shortcut.CtrlW;
			this.viewWordsMenuItem.Text = "&Words";
			this.viewWordsMenuItem.Click += new System.EventHandler(this.ViewWordsMenuItem_Click);
			// 
			// viewDwordsMenuItem
			// 
			this.viewDwordsMenuItem.Index = 2;
			this.viewDwordsMenuItem.Shortcut = System.Windows.Forms.Shortcut.CtrlD;
			this.viewDwordsMenuItem.Text = "&Dwords";
			this.viewDwordsMenuItem.Click += new System.EventHandler(this.ViewDwordsMenuItem_Click);
			// 
			// menuItem9
			// 
			this.menuItem9.Index = 2;
			this.menuItem9.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																																							 this.actionsFindMenuItem,
																																							 this.actionsGotoMenuItem,
																																							 this.actionsWatchRegisterMenuItem,
																																							 this.actionsSaveWindowSizeMenuItem});
			this.menuItem9.Text = "&Actions";
			// 
			// actionsFindMenuItem
			// 
			this.actionsFindMenuItem.Index = 0;
			this.actionsFindMenuItem.Shortcut = System.Windows.Forms.Shortcut.CtrlF;
			this.actionsFindMenuItem.Text = "&Find";
			this.actionsFindMenuItem.Click += new System.EventHandler(this.ActionsFindMenuItem_Click);
			// 
			// actionsGotoMenuItem
			// 
			this.actionsGotoMenuItem.Index = 1;
			this.actionsGotoMenuItem.Shortcut = System.Windows.Forms.Shortcut.CtrlG;
			this.actionsGotoMenuItem.Text = "&Go To";
			this.actionsGotoMenuItem.Click += new System.EventHandler(this.ActionsGotoMenuItem_Click);
			// 
			// actionsWatchRegisterMenuItem
			// 
			this.actionsWatchRegisterMenuItem.Index = 2;
			this.actionsWatchRegisterMenuItem.Text = "&Watch Register";
			this.actionsWatchRegisterMenuItem.Click += new System.EventHandler(this.ActionsWatchRegisterMenuItem_Click);
			// 
			// actionsSaveWindowSizeMenuItem
			// 
			this.actionsSaveWindowSizeMenuItem.Index = 3;
			this.actionsSaveWindowSizeMenuItem.Text = "&Save Window Size";
			this.actionsSaveWindowSizeMenuItem.Click += new System.EventHandler(this.ActionsSaveWindowSizeMenuItem_Click);
			// 
			// offsetLabel
			// 
			this.offsetLabel.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.offsetLabel.Location = new System.Drawing.Point(128, 32);
			this.offsetLabel.Name = "offsetLabel";
			this.offsetLabel.Size = new System.Drawing.Size(72, 20);
			this.offsetLabel.TabIndex = 11;
			this.offsetLabel.Text = "Offset (Hex):";
			this.offsetLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.offsetLabel.Visible = false;
			// 
			// unformattedOffset
			// 
			this.unformattedOffset.Hexadecimal = true;
			this.unformattedOffset.Location = new System.Drawing.Point(208, 32);
			this.unformattedOffset.Maximum = new System.Decimal(new int[] {
																																			System.Int32.MaxValue,
																																			0,
																																			0,
																																			0});
			this.unformattedOffset.Name = "unformattedOffset";
			this.unformattedOffset.TabIndex = 12;
			this.unformattedOffset.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.unformattedOffset.Visible = false;
			// 
			// sizeLabel
			// 
			this.sizeLabel.Location = new System.Drawing.Point(128, 8);
			this.sizeLabel.Name = "sizeLabel";
			this.sizeLabel.Size = new System.Drawing.Size(200, 16);
			this.sizeLabel.TabIndex = 13;
			this.sizeLabel.Text = "label3";
			this.sizeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.sizeLabel.Visible = false;
			// 
			// RegisterAccessWindow
			// 
			this.AcceptButton = this.updateButton;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(456, 329);
			this.Controls.Add(this.sizeLabel);
			this.Controls.Add(this.unformattedOffset);
			this.Controls.Add(this.offsetLabel);
			this.Controls.Add(this.updateButton);
			this.Controls.Add(this.readButton);
			this.Controls.Add(this.newValueText);
			this.Controls.Add(this.currentValueText);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.bitButtonsGroup);
			this.Controls.Add(this.registerList);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Menu = this.registerAccessMenu;
			this.MinimumSize = new System.Drawing.Size(448, 250);
			this.Name = "RegisterAccessWindow";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "RegisterAccessWindow";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.RegisterAccessWindow_Closing);
			this.Load += new System.EventHandler(this.RegisterAccessWindow_Load);
			this.SizeChanged += new System.EventHandler(this.RegisterAccessWindow_SizeChanged);
			this.bitButtonsGroup.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.unformattedOffset)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
		///////////////////////////////////////////////////////////////////
		//
		//	Method:	AddRegisterToWatch
		//	
		//	Desc:	This method works in conjunction with the Register
		//			Watch Window to allow the user to add the currently
		//			selected register to the watch window.
		//
		///////////////////////////////////////////////////////////////////
		private void AddRegisterToWatch()
		{
			int offset;
			RegisterWatchWindow rww;
			String names;

			names="";

			offset=GetCurrentRegisterOffset();
			// Nothing was selected.
			if(offset ==-1)
				return;
			// Open the window
			rww=parent.ShowRegisterWatchWindow();
			// Check if the call was successful
			if(rww!=null)
			{
				// Make sure we have enough information to get a proper label.
				if(unformatted==true)
				{
					// The only way to find the register's name is to ask
					// the user. We don't have any canned names for unformatted registers.
					UnformattedRegisterNameDialog urnd=new UnformattedRegisterNameDialog();
					// The name is taken however the dialog was closed.
					urnd.ShowDialog();
					names=urnd.RegisterName;
				}
				else
				{
					// Get names from the register table
					switch(currentFormat)
					{
						case MiriRel.RegisterFormat.Byte:
							names=String.Format("{0}",registerNames[offset]);
							break;
						case MiriRel.RegisterFormat.Word:
							// The label lists names highest byte first. For example, a Dword at
							// 0x10 shows the names of 0x13, 0x12, 0x11 and then 0x10.
							names=String.Format("{0} / {1}",registerNames[offset+1],registerNames[offset]);
							break;
						case MiriRel.RegisterFormat.Dword:
							names=String.Format("{0} / {1} / {2} / {3}",registerNames[offset+3],registerNames[offset+2],registerNames[offset+1],registerNames[offset]);
							break;
					}
				}
				// Add the selected register
				rww.AddRegisterToWatch(regSet,offset,currentFormat,names);
			}
		}
		///////////////////////////////////////////////////////////////////
		//
		//	Method:	CreateBitButtons
		//	
		//	Desc:	This method dynamically creates the 32 check boxes
		//			used with the Bit Values section of the UI.
		//
		///////////////////////////////////////////////////////////////////
		private void CreateBitButtons()
		{
			FontFamily ff=new FontFamily(GenericFontFamilies.SansSerif);
			Size bitButtonSize;
			Point bitButtonLocation;
			int x;

			// Determine the width and height for each button.
			// 16 buttons/row, 14 pixels of margin in the bitButtonsArea, 24 high for each row
			// plus 4 pixels of padding in between rows.
			bitButtonSize=new Size((bitButtonsArea.ClientSize.Width-14)/16,(bitButtonsArea.ClientSize.Height-4)/2);
			// Located in the upper left corner of the bitButtonsArea
			bitButtonLocation=new Point(0,0);

			// Dynamically create 32 check boxes
			for(x=31;x>=0;x--)
			{
				// Buttons are created from bit 31 down, so the top row runs from bit 31 to bit 16
				// and the bottom row from bit 15 to bit 0, with bit 0 at the far right. Array
				// index x is always value bit x.
				bitButtons[x]=new System.Windows.Forms.CheckBox();
				bitButtons[x].Text=x.ToString();
				bitButtons[x].TextAlign=ContentAlignment.MiddleCenter;
				bitButtons[x].Appearance=Appearance.Button;
				bitButtons[x].Size=bitButtonSize;
				bitButtons[x].Location=bitButtonLocation;
				bitButtons[x].Font=new Font(ff,8);
				bitButtons[x].BackColor=Color.LightGray;
				bitButtons[x].CheckedChanged+=new EventHandler(this.BitButton_CheckedChanged);
				bitButtonsArea.Controls.Add(bitButtons[x]);
				// Spacing is added after the buttons whose number is a multiple of 4, 8 and 16.
				// This sets off nibbles, bytes and the two halves, and the wrap after x=0 moves
				// nothing that is later used.
				bitButtonLocation.X+=bitButtonSize.Width;
				// Add space after every 4 buttons
				if((x%4)==0)
					bitButtonLocation.X+=4;
				// Add space after every 8 buttons
				if((x%8)==0)
					bitButtonLocation.X+=2;
				// Add space after 16 columns and move to the next row
				if((x%16)==0)
				{
					bitButtonLocation.X=0;
					bitButtonLocation.Y+=(bitButtonSize.Height+4);
				}
			}
			bitButtons[0].Visible=true;
		}
		///////////////////////////////////////////////////////////////////
		//
		//	Method:	CreateColumns
		//	
		//	Desc:	The list viewer's columns vary depending on the display
		//			format (8, 16, or 32 bit) and the endianness. This
		//			method creates the appropriate set of columns.
		//
		///////////////////////////////////////////////////////////////////
		private void CreateColumns()
		{
			// A fixed 40-pixel offset column is followed by one column per byte sharing the rest.
			// Integer division can leave a few pixels unused.
			int remainingWidth=registerList.ClientSize.Width;

			registerList.Columns.Clear();
			registerList.Columns.Add("Offset",40,HorizontalAlignment.Center);
			remainingWidth-=40; // Take out the offset column
			if(regSet.Endianness==RegisterEndianness.Little)
			{
				switch(currentFormat)
				{
					case MiriRel.RegisterFormat.Byte:
						registerList.Columns.Add("Byte 0",remainingWidth,HorizontalAlignment.Left);
						break;
					case MiriRel.RegisterFormat.Word:
						registerList.Columns.Add("Byte 1",remainingWidth/2,HorizontalAlignment.Left);
						registerList.Columns.Add("Byte 0",remainingWidth/2,HorizontalAlignment.Left);
						break;
					case MiriRel.RegisterFormat.Dword:
						registerList.Columns.Add("Byte 3",remainingWidth/4,HorizontalAlignment.Left);
						registerList.Columns.Add("Byte 2",remainingWidth/4,HorizontalAlignment.Left);
						registerList.Columns.Add("Byte 1",remainingWidth/4,HorizontalAlignment.Left);
						registerList.Columns.Add("Byte 0",remainingWidth/4,HorizontalAlignment.Left);
						break;
				}
			}
			else
			{
				switch(currentFormat)
				{
					case MiriRel.RegisterFormat.Byte:
						registerList.Columns.Add("Byte 0",remainingWidth,HorizontalAlignment.Left);
						break;
					case MiriRel.RegisterFormat.Word:
						registerList.Columns.Add("Byte 0",remainingWidth/2,HorizontalAlignment.Left);
						registerList.Columns.Add("Byte 1",remainingWidth/2,HorizontalAlignment.Left);
						break;
					case MiriRel.RegisterFormat.Dword:
						registerList.Columns.Add("Byte 0",remainingWidth/4,HorizontalAlignment.Left);
						registerList.Columns.Add("Byte 1",remainingWidth/4,HorizontalAlignment.Left);
						registerList.Columns.Add("Byte 2",remainingWidth/4,HorizontalAlignment.Left);
						registerList.Columns.Add("Byte 3",remainingWidth/4,HorizontalAlignment.Left);
						break;
				}
			}
		}
		///////////////////////////////////////////////////////////////////
		//
		//	Method:	CreateRegisterNameArray
		//	
		//	Desc:	This method attempts to load a register name file that matches
		//			this register set. It first tries to load a specific
		//			device file. If not, then it tries to load a generic
		//			device file. If that fails, then there's no names for
		//			this register set.
		//
		///////////////////////////////////////////////////////////////////
		private void CreateRegisterNameArray()
		{
			StreamReader sw;
			String[] parsedLine;

			// Initialize the register set's length.
			registerNames=new String[regSet.Size];
			bitNames=new String[regSet.Size,8];
			// Set everything to "Undefined". Makes sure that a partial file
			// isn't loaded and the rest of the registers are a mess.
			for(int x=0;x<regSet.Size;x++)
			{
				// Every entry is filled so that nothing is ever null. Find calls ToLower on each
				// name, and LoadRegisterList and the text dump index these arrays directly.
				registerNames[x]="Undefined";
				// Do the 8 bits at this offset as well
				for(int y=0;y<8;y++)
					bitNames[x,y]="Undefined";
			}
			
			try
			{
				String fileName;

				fileName=GetRegisterFileName();

				if(fileName=="")
					return;
				// Open the file
				using(sw=new StreamReader(fileName))
				{
					String line;
	
					// Each line holds a hex offset, the register name, then up to eight bit names
					// starting at bit 0. For example, "1A,Status,Ready,,Busy" names bit 0 Ready,
					// bit 2 Busy, and bits 1 and 3 to 7 Status.
					while((line=sw.ReadLine())!=null)
					{
						parsedLine=GetRegisterStrings(line);
						// An empty line throws at parsedLine[0][0], and a line holding only an
						// offset throws at parsedLine[1] before anything is stored. Either way the
						// catch below just moves on to the next line.
						try
						{
							// Ignore comments
							if(parsedLine[0][0]=='#')
								continue;
							// HexNumber allows surrounding white space but no "0x" prefix. A line
							// such as "0x10,..." throws here and is skipped. Offsets at or beyond
							// Size are ignored, and a later line for the same offset overwrites an
							// earlier one.
							uint offset=uint.Parse(parsedLine[0],System.Globalization.NumberStyles.HexNumber);
							if(offset<regSet.Size)
							{
								registerNames[offset]=parsedLine[1];
								for(int x=0;x<8;x++)
								{
									// We're out of bit names to apply.
									// Apply the register name to the remaining bits.
									if((x+2)>=parsedLine.Length)
									{
										bitNames[offset,x]=parsedLine[1];
									}
									else
									{
										if(parsedLine[x+2]!="")
											bitNames[offset,x]=parsedLine[x+2];
										else
											bitNames[offset,x]=parsedLine[1];
									}
								}
							}
						}
						catch(Exception)
						{
							// Ignore any lines that didn't contain valid data.
							// Skip to the next line.
						}
					}
				}
			}
			catch(Exception)
			{
				// An exception was thrown trying to open the file.
				// Simply exit. The register names are no big deal.
			}

		}
		///////////////////////////////////////////////////////////////////
		//
		//	Method:	DisplayBitButtons
		//	
		//	Desc:	Depending on what format is currently in use, this
		//			method makes visible and invisible the appropriate
		//			bit buttons that deal with the register's bits.
		//
		///////////////////////////////////////////////////////////////////
		private void DisplayBitButtons()
		{
			int x;

			switch(currentFormat)
			{
				case MiriRel.RegisterFormat.Byte:
					for(x=8;x<32;x++)
						bitButtons[x].Visible=false;
					break;
				case MiriRel.RegisterFormat.Word:
					for(x=8;x<16;x++)
						bitButtons[x].Visible=true;
					for(x=16;x<32;x++)
						bitButtons[x].Visible=false;
					break;
				case MiriRel.RegisterFormat.Dword:
					for(x=8;x<32;x++)
						bitButtons[x].Visible=true;
					break;
			}

			// If the endianness is big, then renumber some of the bits.
			// This way the bit labels match the endianness.
			if(regSet.Endianness==MiriRel.RegisterEndianness.Big)
			{
				// Only the Text labels are renumbered. bitButtons[x] still maps to value bit x in
				// UpdateBitButtons and BitButton_CheckedChanged. For example, in Word format
				// button 0 shows "15" and button 15 shows "0".
				int maxBits=0;
				switch(currentFormat)
				{
					case MiriRel.RegisterFormat.Byte:
						maxBits=8;
						break;
					case MiriRel.RegisterFormat.Word:
						maxBits=16;
						break;
					case MiriRel.RegisterFormat.Dword:
						maxBits=32;
						break;
				}
				// Only do the bits that are currently applicable
				for(x=0;x<maxBits;x++)
				{
					int y;
					y=maxBits-x-1;
					bitButtons[x].Text=y.ToString();
				}
			}
		}
		///////////////////////////////////////////////////////////////////
		//
		//	Method:	GetCurrentRegisterOffset
		//	
		//	Desc:	Returns the currently selected register's offset.
		//			This is dependent on what format is currently in use
		//			and if the list is set to show the entry.
		//
		///////////////////////////////////////////////////////////////////
		private int GetCurrentRegisterOffset()
		{
			// Unformatted registers just get offset from the specific offset numeric up/down.
			if(unformatted==true)
				return (int)unformattedOffset.Value;
			// If the user didn't select anything then return -1.
			if(registerList.SelectedItems.Count!=1)
				return -1;
			// Otherwise get the Tag from the selected item - this has the offset.
			System.Windows.Forms.ListViewItem lvi=registerList.SelectedItems[0];
			// Tag is the row's first byte offset, boxed as an int by LoadRegisterList.
			return (int)lvi.Tag;
		}
		///////////////////////////////////////////////////////////////////
		//
		//	Method:	GetCurrentValue
		//	
		//	Desc:	This method gets the current register's value based
		//			on the currently selected format and updates all
		//			of the appropriate UI that refers to the current.
		//
		///////////////////////////////////////////////////////////////////
		private void GetCurrentValue(int offset)
		{
			switch(currentFormat)
			{
				case MiriRel.RegisterFormat.Byte:
					byte data1;
					data1=regSet.GetByteAt(offset);
					UpdateBitButtons(data1);
					currentValueText.Text=data1.ToString("X2");
					break;
				case MiriRel.RegisterFormat.Word:
					ushort data2;
					data2=regSet.GetWordAt(offset);
					UpdateBitButtons(data2);
					currentValueText.Text=data2.ToString("X4");
					break;
				case MiriRel.RegisterFormat.Dword:
					uint data3;
					data3=regSet.GetDwordAt(offset);
					UpdateBitButtons(data3);
					currentValueText.Text=data3.ToString("X8");
					break;
			}
			// Any edit in progress is discarded, so after a selection, format change or write the
			// new value always starts equal to the current value.
			newValueText.Text=currentValueText.Text;
		}
		///////////////////////////////////////////////////////////////////
		//
		//	Method:	GetRegisterFileName
		//	
		//	Desc:	This method returns the name of the register file
		//			to use to load the register names. First it tries to return
		//			the specific name. If that's not found, then it tries
		//			the generic name for this register set type. If that's
		//			not found, then it returns an empty string.
		//
		///////////////////////////////////////////////////////////////////
		private String GetRegisterFileName()
		{
			String fileName="";
			// This is a relative path, so File.Exists and StreamReader resolve it against the
			// process's current directory.
			String subDirName="RegisterNameFiles"+Path.DirectorySeparatorChar;

			// Format our specific device register file name.
			switch(regSet.Type)
			{
				case RegisterType.Type0:
				case RegisterType.Type1:
				case RegisterType.Type2:
					// The three Type0 to Type2 sets share one device file with the _Pci suffix.
					// Other types use the enum name, padded to 8 hex digits; for example, id
					// 0x1234 with Ohci gives Device_00001234_Ohci.csv.
					fileName=String.Format("Device_{0:X8}_Pci.csv",regSet.DeviceVendorId);
					break;
				default:
					fileName=String.Format("Device_{0:X8}_{1}.csv",regSet.DeviceVendorId,regSet.Type.ToString());
					break;
			}
			fileName=subDirName+fileName;
			if(File.Exists(fileName))
				return fileName;
			// The device-specific register name file wasn't found.
			// Try the generic type.
			switch(regSet.Type)
			{
				case RegisterType.Type0:
					fileName=String.Format("DefaultPciType0.csv",new object[0]);
					break;
				case RegisterType.Type1:
					fileName=String.Format("DefaultPciType1.csv",new object[0]);
					break;
				case RegisterType.Type2:
					fileName=String.Format("DefaultPciType2.csv",new object[0]);
					break;
				case RegisterType.Ohci:
					fileName=String.Format("DefaultOhci.csv",new object[0]);
					break;
				case RegisterType.Cardbus:
					fileName=String.Format("DefaultCardbus.csv",new object[0]);
					break;
				case RegisterType.Exca:
					fileName=String.Format("DefaultExca.csv",new object[0]);
					break;
				case RegisterType.PhyBlockA:
					fileName=String.Format("DefaultPhyA.csv",new object[0]);
					break;
				case RegisterType.PhyBlockB:
					fileName=String.Format("DefaultPhyB.csv",new object[0]);
					break;
				// With an empty name, the File.Exists check below tests the directory path itself.
				// It returns false, so this type gets "" and no names.
				default:
					// This device doesn't support default device files.
					fileName="";
					break;
			}
			fileName=subDirName+fileName;
			if(File.Exists(fileName))
			{
				return fileName;
			}
			else
			{
				// Out of options - generic file not found either.
				return "";
			}
		}
		///////////////////////////////////////////////////////////////////
		//
		//	Method:	GetRegisterStrings
		//	
		//	Desc:	Register names files use comma-separated values.
		//			This method parses those values and returns a string
		//			array containing each value.
		//
		///////////////////////////////////////////////////////////////////
		private static string[] GetRegisterStrings(String input)
		{
			ArrayList results=new ArrayList();
			bool inQuotes=false;
			String currentString="";

			for(int x=0;x<input.Length;x++)
			{
				// Quote characters are dropped and only toggle whether commas split fields. For
				// example, 10,"Ctrl, low",En gives "10", "Ctrl, low" and "En".
				if(input[x]==',' && (inQuotes==false))
				{
					results.Add(currentString);
					currentString="";
				}
				else if(input[x]=='"')
				{
					// Check if we're opening quotes or closing.
					if(inQuotes==true)
						inQuotes=false;
					else
						inQuotes=true;
				}
				else
					currentString=currentString+input[x];
			}
			// The last field is always added. An empty line therefore yields one empty string, and
			// a trailing comma yields a trailing empty field.
			results.Add(currentString);
			return (String[])results.ToArray(typeof(String));
		}
		///////////////////////////////////////////////////////////////////
		//
		//	Method:	LoadRegisterList
		//	
		//	Desc:	Clears the register listview control and fills
		//			it with the contents of the register set in the
		//			currently selected format.
		//
		///////////////////////////////////////////////////////////////////
		private void LoadRegisterList()
		{
			System.Windows.Forms.ListViewItem[] lvi;
			int incrementNumber=4;
			int x,currentOffset;

			// Clear out prior contents.
			registerList.Items.Clear();
			// The register set's data is going to be stored in the following format:
			//	Little Endianness	Byte:   B3 B2 B1 B0
			//						Word:	W1 W0
			//						Dword:  DW0
			//	Big Endiannes		Byte:   B0 B1 B2 B3
			//						Word:   W0 W1
			//						Dword:  DW0
			switch(currentFormat)
			{
				case MiriRel.RegisterFormat.Byte:
					incrementNumber=1;
					break;
				case MiriRel.RegisterFormat.Word:
					incrementNumber=2;
					break;
				case MiriRel.RegisterFormat.Dword:
					incrementNumber=4;
					break;
			}
			// Create an array of listviewitems
			lvi=new ListViewItem[regSet.Size/incrementNumber];
			currentOffset=0;
			for(x=0;x<lvi.Length;x++)
			{
				// Create a new listview item.
				lvi[x]=new ListViewItem();
				// Set the offset column to the current register's offset.
				lvi[x].Text=String.Format("0x{0:X3}",currentOffset);
				// Store the offset in the tag so that it can be easily retrieved later.
				lvi[x].Tag=currentOffset;
				// Add as many bytes as determined by the incrementNumber
				switch(currentFormat)
				{
					case MiriRel.RegisterFormat.Byte:
						// Little-endian names go in highest byte first, matching the
						// AddRegisterToWatch label and the text dump.
						lvi[x].SubItems.Add(registerNames[currentOffset]);
						break;
					case MiriRel.RegisterFormat.Word:
						lvi[x].SubItems.Add(registerNames[currentOffset+1]);
						lvi[x].SubItems.Add(registerNames[currentOffset]);
						break;
					case MiriRel.RegisterFormat.Dword:
						lvi[x].SubItems.Add(registerNames[currentOffset+3]);
						lvi[x].SubItems.Add(registerNames[currentOffset+2]);
						lvi[x].SubItems.Add(registerNames[currentOffset+1]);
						lvi[x].SubItems.Add(registerNames[currentOffset]);
						break;
				}
				// Big-endian columns are headed Byte 0 first (see CreateColumns), so their
				// names run from the lowest byte up.
				if(regSet.Endianness==MiriRel.RegisterEndianness.Big)
					for(int y=0;y<incrementNumber;y++)
						lvi[x].SubItems[y+1].Text=registerNames[currentOffset+y];
				// Move to the next address.
				currentOffset+=incrementNumber;
			}
			// Which an array of every item, load them, in one call, into the list.
			registerList.Items.AddRange(lvi);
		}
		///////////////////////////////////////////////////////////////////
		//
		//	Method:	OnFormatChange
		//	
		//	Desc:	Performs the necessary work to update the UI when
		//			a change in display format occurs.
		//
		///////////////////////////////////////////////////////////////////
		private void OnFormatChange()
		{
			int newOffset=0;
			bool prevValid=false;

			// Read the selection before LoadRegisterList below clears the list, because clearing
			// drops the selected item. The old byte offset is what lets the same register be
			// selected again in the new format.
			int offset=GetCurrentRegisterOffset();
			// This is only used for trying to reselect the same item.
			if(offset==-1)
			{
				offset=0;
				prevValid=false;
			}
			else
				prevValid=true;

			// Update register list columns and contents.
			if(unformatted==false)
			{
				// Columns are created before items so each row's sub-items have columns to fill.
				CreateColumns();
				LoadRegisterList();
			}

			// Bit buttons
			DisplayBitButtons();
			// Format the offset for the new format, if needed.
			if(unformatted==true)
			{
				switch(currentFormat)
				{
					case RegisterFormat.Byte:
						unformattedOffset.Increment=1;
						break;
					case RegisterFormat.Word:
						// Aligns down to the word or dword start. For example, 0x107 becomes 0x106
						// for Words and 0x104 for Dwords.
						unformattedOffset.Value-=(unformattedOffset.Value%2);
						unformattedOffset.Increment=2;
						break;
					case RegisterFormat.Dword:
						unformattedOffset.Value-=(unformattedOffset.Value%4);
						unformattedOffset.Increment=4;
						break;
				}
			}
			else
			{
				switch(currentFormat)
				{
					case MiriRel.RegisterFormat.Byte:
						newOffset=offset;
						newValueText.MaxLength=2;
						viewBytesMenuItem.Checked=true;
						viewWordsMenuItem.Checked=false;
						viewDwordsMenuItem.Checked=false;
						break;
					case MiriRel.RegisterFormat.Word:
						// If the offset is odd, make it even.
						offset=offset-(offset%2);
						// The row index is the aligned byte offset divided by the row width. For
						// example, byte offset 0x0B becomes 0x0A and row 5 in Words, or 0x08 and
						// row 2 in Dwords.
						newOffset=(offset/2);
						newValueText.MaxLength=4;
						viewBytesMenuItem.Checked=false;
						viewWordsMenuItem.Checked=true;
						viewDwordsMenuItem.Checked=false;
						break;
					case MiriRel.RegisterFormat.Dword:
						// Make sure its evenly divisible by 4.
						offset=offset-(offset%4);
						newOffset=(offset/4);
						newValueText.MaxLength=8;
						viewBytesMenuItem.Checked=false;
						viewWordsMenuItem.Checked=false;
						viewDwordsMenuItem.Checked=true;
						break;
				}
				// Select the new row in the register list.
				if((prevValid==true)&&(unformatted==false))
				{
					// Setting Selected raises SelectedIndexChanged, which runs
					// ProcessNewRegisterSelection and sets the tooltips. In the constructor
					// nothing is selected yet, so prevValid is false and no row is picked.
					registerList.Items[newOffset].Selected=true;
					registerList.Items[newOffset].EnsureVisible();
					// Retrieve the currently selected register's value.
					GetCurrentValue(offset);
				}
			}
		}
		///////////////////////////////////////////////////////////////////
		//
		//	Method:	ProcessNewRegisterSelection
		//	
		//	Desc:	When the user selects a new register's offset, this
		//			method is called. It grabs the new register's
		//			value and updates everything.
		//
		///////////////////////////////////////////////////////////////////
		private void ProcessNewRegisterSelection()
		{
			// Get the currently offset using a method that works across formats
			int offset=GetCurrentRegisterOffset();
			if(offset==-1)
				return;
			// Get the value of the current register
			GetCurrentValue(offset);
			// Put the bit names in as tooltips.
			if(unformatted==false)
			{
				switch(currentFormat)
				{
					// The Dword case falls through Word into Byte. Buttons 8k to 8k+7 take their
					// tooltips from byte offset+k, so buttons 24 to 31 use offset+3.
					case MiriRel.RegisterFormat.Dword:
						for(int x=0;x<8;x++)
							bitText.SetToolTip(bitButtons[x+24],bitNames[offset+3,x]);
						for(int x=0;x<8;x++)
							bitText.SetToolTip(bitButtons[x+16],bitNames[offset+2,x]);
						goto case MiriRel.RegisterFormat.Word;
					case MiriRel.RegisterFormat.Word:
						for(int x=0;x<8;x++)
							bitText.SetToolTip(bitButtons[x+8],bitNames[offset+1,x]);
						goto case MiriRel.RegisterFormat.Byte;
					case MiriRel.RegisterFormat.Byte:
						for(int x=0;x<8;x++)
							bitText.SetToolTip(bitButtons[x],bitNames[offset,x]);
						break;
				}
			}
		}
		///////////////////////////////////////////////////////////////////
		//
		//	Method:	SetSelection
		//	
		//	Desc:	When the user double-clicks on an entry in the Register
		//			Watch Window this method is called to make the selected
		//			register the selected offset.
		//
		///////////////////////////////////////////////////////////////////
		public void SetSelection(int offset)
		{
			// Get the index into the register list that matches this offset.
			int	selectedIndex=0;
			// The offset must be below regSet.Size and the list must be built, because the row is
			// indexed directly.
			switch(currentFormat)
			{
				case MiriRel.RegisterFormat.Byte:
					selectedIndex=offset;
					break;
				case MiriRel.RegisterFormat.Word:
					// If the offset is odd, make it even.
					offset=offset-(offset%2);
					selectedIndex=(offset/2);
					break;
				case MiriRel.RegisterFormat.Dword:
					// Make sure its evenly divisible by 4.
					offset=offset-(offset%4);
					selectedIndex=(offset/4);
					break;
			}
			registerList.Items[selectedIndex].Selected=true;
			registerList.Items[selectedIndex].EnsureVisible();
			GetCurrentValue(offset);
		}
		///////////////////////////////////////////////////////////////////
		//
		//	Method:	UpdateBitButtons
		//	
		//	Desc:	Based on the passed in data, this method configures
		//			all of the 32 bit buttons to show the state of the
		//			passed in data's bits.
		//
		///////////////////////////////////////////////////////////////////
		private void UpdateBitButtons(uint data)
		{
			for(int x=0;x<32;x++)
			{
				if((data&0x1)==1)
				{
					// Each change to Checked raises BitButton_CheckedChanged, which rebuilds
					// newValueText from all 32 buttons partway through this loop. GetCurrentValue
					// then overwrites that text once the loop is done.
					bitButtons[x].Checked=true;
					bitButtons[x].BackColor=Color.DarkGray;
				}
				else
				{
					bitButtons[x].Checked=false;
					bitButtons[x].BackColor=Color.LightGray;
				}
				data>>=1;
			}
		}
		///////////////////////////////////////////////////////////////////
		//
		//	Method:	ActionsFindMenuItem_Click
		//	
		//	Desc:	When the user clicks the find menu item, this method
		//			is called.
		//
		///////////////////////////////////////////////////////////////////
		private void ActionsFindMenuItem_Click(object sender, System.EventArgs e)
		{
			FindDialog findDlg;
			int start;
			int offset=0;
			int selectedIndex=0;

			// Bring up the dialog.
			findDlg=new FindDialog();
			// Update it with the previously entered search text.
			findDlg.SearchText=previousSearchText;
			// Was the user serious about searching?
			if(findDlg.ShowDialog(this)==DialogResult.OK)
			{
				previousSearchText=findDlg.SearchText;
				// Both sides are lowercased, so the match ignores case.
				String searchText=findDlg.SearchText.ToLower();
				// Get the current selection offset, if requested.
				if(findDlg.StartTop==true)
					start=0;
				else
				{
					// The search begins at the row after the selected one. For example, a Dword
					// row at 0x10 starts the search at 0x14. It does not wrap, so earlier matches
					// are found only with StartTop.
					start=GetCurrentRegisterOffset();
					if(start==-1)
					{
						start=0;
					}
					else
					{
						// Start the search at the next offset.
						switch(currentFormat)
						{
							case RegisterFormat.Byte:
								start+=1;
								break;
							case RegisterFormat.Word:
								start+=2;
								break;
							case RegisterFormat.Dword:
								start+=4;
								break;
						}
					}
				}
				// For every offset
				for(offset=start;offset<registerNames.Length;offset++)
				{
					// Check if the search string exists in this entry.
					if(registerNames[offset].ToLower().IndexOf(searchText)!=-1)
					{
						// Found it. Select it and exit.
						switch(currentFormat)
						{
							case MiriRel.RegisterFormat.Byte:
								selectedIndex=offset;
								break;
							case MiriRel.RegisterFormat.Word:
								// If the offset is odd, make it even.
								offset=offset-(offset%2);
								selectedIndex=(offset/2);
								break;
							case MiriRel.RegisterFormat.Dword:
								// Make sure its evenly divisible by 4.
								offset=offset-(offset%4);
								selectedIndex=(offset/4);
								break;
						}
						registerList.Items[selectedIndex].Selected=true;
						registerList.Items[selectedIndex].EnsureVisible();
						GetCurrentValue(offset);
						return;
					}
				}
				// Didn't find it. Give the user the bad news.
				MessageBox.Show(String.Format("Unable to find the string \"{0}\".",findDlg.SearchText),Application.ProductName,MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
			}
		}
		///////////////////////////////////////////////////////////////////
		//
		//	Method:	ActionsGotoMenuItem_Click
		//	
		//	Desc:	When the user clicks the goto menu item, this method
		//			is called.
		//
		///////////////////////////////////////////////////////////////////
		private void ActionsGotoMenuItem_Click(object sender, System.EventArgs e)
		{
			GotoDialog gotoDlg;
			int offset;
			int selectedIndex=0;

			// Bring up the goto dialog.
			gotoDlg=new GotoDialog();
			// Update it with the currently offset
			offset=GetCurrentRegisterOffset();
			if(offset==-1)
				offset=0;
			gotoDlg.RegisterOffset=offset;
			// Did the user hit the goto button?
			if(gotoDlg.ShowDialog(this)==DialogResult.OK)
			{
				// See if the requested offset exists.
				offset=gotoDlg.RegisterOffset;
				// Only the upper bound is checked here. Valid offsets are then aligned down to the
				// row start in the same way as in Find.
				if(offset>=regSet.Size)
				{
					MessageBox.Show("The requested offset does not exist in this register set.",Application.ProductName,MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
				}
				else
				{
					switch(currentFormat)
					{
						case MiriRel.RegisterFormat.Byte:
							selectedIndex=offset;
							break;
						case MiriRel.RegisterFormat.Word:
							// If the offset is odd, make it even.
							offset=offset-(offset%2);
							selectedIndex=(offset/2);
							break;
						case MiriRel.RegisterFormat.Dword:
							// Make sure its evenly divisible by 4.
							offset=offset-(offset%4);
							selectedIndex=(offset/4);
							break;
					}
					registerList.Items[selectedIndex].Selected=true;
					registerList.Items[selectedIndex].EnsureVisible();
					GetCurrentValue(offset);
				}
			}
		}
		///////////////////////////////////////////////////////////////////
		//
		//	Method:	ActionsWatchRegisterMenuItem_Click
		//	
		//	Desc:	When the user clicks the actions/watch register menu item,
		//			this method is called. It calls AddRegisterToWatch.
		//
		///////////////////////////////////////////////////////////////////
		private void ActionsWatchRegisterMenuItem_Click(object sender, System.EventArgs e)
		{
			AddRegisterToWatch();
		}
		///////////////////////////////////////////////////////////////////
		//
		//	Method:	BitButton_CheckedChanged
		//	
		//	Desc:	Whenever the user flips one of the 32 bit buttons, this
		//			method is called. It gets a new value based on the
		//			combination of the bit buttons and changes the Dark/Light
		//			gray of the buttons based on their value. It also updates
		//			the new value text box.
		//
		///////////////////////////////////////////////////////////////////
		private void BitButton_CheckedChanged(object sender, System.EventArgs e)
		{
			// When I actually started using this dialog, I realized that
			// having the pattern of 1s and 0s means very little. I found
			// that it is far easier to tell what a register is at mouse-over,
			// which is why a tooltip is used. For those people that find,
			// like me, that glancing at the bit value is important, having
			// the bit button checked and DarkGray is the easiest way to
			// quickly look at.
			uint data=0;

			// Walking from bit 31 down and shifting left leaves button x at bit x of data. Hidden
			// buttons are still counted, so any that stay checked add high bits to the value.
			for(int x=31;x>=0;x--)
			{
				data<<=1;
				if(bitButtons[x].Checked==true)
				{
					bitButtons[x].BackColor=Color.DarkGray;
					data|=0x1;
				}
				else
				{
					bitButtons[x].BackColor=Color.LightGray;
				}
			}
			switch(currentFormat)
			{
				case MiriRel.RegisterFormat.Byte:
					newValueText.Text=data.ToString("X2");
					break;
				case MiriRel.RegisterFormat.Word:
					newValueText.Text=data.ToString("X4");
					break;
				case MiriRel.RegisterFormat.Dword:
					newValueText.Text=data.ToString("X8");
					break;
			}
		}
		///////////////////////////////////////////////////////////////////
		//
		//	Method:	FileCloseMenuItem_Click
		//	
		//	Desc:	Simulates Windows close button. Close the window.
		//
		///////////////////////////////////////////////////////////////////
		private void FileCloseMenuItem_Click(object sender, System.EventArgs e)
		{
			Close();
		}
		///////////////////////////////////////////////////////////////////
		//
		//	Method:	FileSaveMenuItem_Click
		//	
		//	Desc:	When the user clicks the file/save menu item on the
		//			register access window, this method is called.
		//			It saves the register set to a user selectable file.
		//
		///////////////////////////////////////////////////////////////////
		private void FileSaveMenuItem_Click(object sender, System.EventArgs e)
		{
			SaveFileDialog saveDlg;
			saveDlg=new SaveFileDialog();
			saveDlg.DefaultExt="rgs";
			saveDlg.Filter="Register files (*.rgs)|*.rgs|All files (*.*)|*.*";
			saveDlg.FilterIndex=0;
			saveDlg.RestoreDirectory=true;
			saveDlg.Title="Save Registers";
			saveDlg.FileName=regSet.Name+".rgs";
			if(saveDlg.ShowDialog()==DialogResult.OK)
			{
				Cursor.Current=Cursors.WaitCursor;
				// Lets the window repaint before the serialization below blocks the UI thread.
				Application.DoEvents();
				// Copy the register set to a file.
				// Save the current register set to a file
				MiriRel.StoredRegisterSet saveSet=new StoredRegisterSet(regSet);
				IFormatter formatter = new BinaryFormatter();
				// FileMode.Create replaces any existing file of that name.
				Stream stream = new FileStream(saveDlg.FileName, FileMode.Create, FileAccess.Write, FileShare.None);
				formatter.Serialize(stream, saveSet);
				stream.Close();
				Cursor.Current=Cursors.Default;
			}
		}
		///////////////////////////////////////////////////////////////////
		//
		//	Method:	FileSaveTextMenuItem_Click
		//	
		//	Desc:	When the user clicks on file/save as text menu item,
		//			this method is called. It dumps the current register
		//			set to a comma-separated values file, exactly like
		//			the register name files.
		//
		///////////////////////////////////////////////////////////////////
		private void FileSaveTextMenuItem_Click(object sender, System.EventArgs e)
		{
			SaveFileDialog saveDlg;
			saveDlg=new SaveFileDialog();
			saveDlg.DefaultExt="txt";
			saveDlg.Filter="Text files (*.txt)|*.txt|All files (*.*)|*.*";
			saveDlg.FilterIndex=0;
			saveDlg.RestoreDirectory=true;
			saveDlg.Title="Save Register Set As Text";
			saveDlg.FileName=regSet.Name+".txt";
			if(saveDlg.ShowDialog()==DialogResult.OK)
			{
				Cursor.Current=Cursors.WaitCursor;
				// Copy the register set to a file.
				// Save the current register set to a file.
				using(StreamWriter fw=new StreamWriter(saveDlg.FileName))
				{
					int x;
					fw.WriteLine("TopHAT Register Dump");
					fw.WriteLine(regSet.Label);
					fw.WriteLine();
					if(unformatted==true)
					{
						fw.WriteLine("Offset  Data");
						fw.WriteLine("--------------------");
					}
					else
					{
						fw.WriteLine("Offset  Data        Register Byte Labels");
						fw.WriteLine("----------------------------------------");
					}
					// The dump uses whichever format is currently shown. Unformatted sets have no
					// names, so only offset and data are written.
					switch(currentFormat)
					{
						case MiriRel.RegisterFormat.Dword:
							for(x=0;x<regSet.Size;x+=4)
							{
								if(unformatted==true)
									fw.WriteLine("  {0:X3}   {1:X8}",x,regSet.GetDwordAt(x));
								else						
									fw.WriteLine("  {0:X3}   {1:X8}    {2,-20} {3,-20} {4,-20} {5,-20}",x,regSet.GetDwordAt(x),registerNames[x+3],registerNames[x+2],registerNames[x+1],registerNames[x]);
							}
							break;
						case MiriRel.RegisterFormat.Word:
							for(x=0;x<regSet.Size;x+=2)
							{
								if(unformatted==true)
									fw.WriteLine("  {0:X3}   {1:X4}",x,regSet.GetWordAt(x));
								else						
									fw.WriteLine("  {0:X3}   {1,-8:X4}    {2,-20} {3,-20}",x,regSet.GetWordAt(x),registerNames[x+1],registerNames[x]);
							}
							break;
						case MiriRel.RegisterFormat.Byte:
							for(x=0;x<regSet.Size;x++)
							{
								if(unformatted==true)
									fw.WriteLine("  {0:X3}   {1:X2}",x,regSet.GetByteAt(x));
								else						
									fw.WriteLine("  {0:X3}   {1,-8:X2}    {2,-20}",x,regSet.GetByteAt(x),registerNames[x]);
							}
							break;
					}
					
				}
				Cursor.Current=Cursors.Default;
			}
		}
		///////////////////////////////////////////////////////////////////
		//
		//	Method:	NewValue_KeyPress
		//	
		//	Desc:	The new value text box can only be numeric and hex.
		//			This method blocks all but the 1234567890abcdefABCDEF keys.
		//			As a bonus, it eats all types of copy/paste letters (c,x,v),
		//			so that an emailed register set isn't accidently changed.
		//
		///////////////////////////////////////////////////////////////////
		private void NewValue_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			char c;
			// Uppercasing here lets lowercase hex through; CharacterCasing.Upper then stores it
			// uppercase.
			c=Char.ToUpper(e.KeyChar);
			// These control characters return before Handled is set, so the TextBox still
			// processes copy, cut, paste and backspace. Pasted text never passes through this
			// filter, so UpdateButton_Click's uint.Parse is what rejects it.
			switch(c)
			{
				case (char)3:	// Control-C
				case (char)8:	// backspace
				case (char)22:	// Control-V
				case (char)24:	// Control-X
					return;
			}
			if((c<'A' || c>'F') && ((c<'0')||(c>'9')))
				e.Handled=true;
		}
		///////////////////////////////////////////////////////////////////
		//
		//	Method:	RegisterAccessWindow_Closing
		//	
		//	Desc:	When this window is closing, this method is called.
		//			It removes itself from the parent's acitve child
		//			registers list - assuming the parent is rescanning
		//			everything.
		//
		///////////////////////////////////////////////////////////////////
		private void RegisterAccessWindow_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Nothing is removed here while parent.Rescanning is set.
			if((parent!=null)&&(!parent.Rescanning))
				parent.RemoveDeviceSpecificWindow(this);
		}
		///////////////////////////////////////////////////////////////////
		//
		//	Method:	RegisterAccessWindow_SizeChanged
		//	
		//	Desc:	Whenever the main window gets resized, this method is
		//			called. It recreates the register list's columns to
		//			fit within the new window size.
		//
		///////////////////////////////////////////////////////////////////
		private void RegisterAccessWindow_SizeChanged(object sender, System.EventArgs e)
		{
			// This runs on every resize, including while the list is hidden for unformatted sets.
			CreateColumns();
		}
		///////////////////////////////////////////////////////////////////
		//
		//	Method:	RegisterList_Click
		//	
		//	Desc:	Whenever the user clicks within the register list, this
		//			method is called. It calls ProcessNewRegisterSelection.
		//
		///////////////////////////////////////////////////////////////////
		private void RegisterList_Click(object sender, System.EventArgs e)
		{
			ProcessNewRegisterSelection();
		}
		///////////////////////////////////////////////////////////////////
		//
		//	Method:	RegisterList_SelectedIndexChanged
		//	
		//	Desc:	Whenever the user changes the selected entry in the list,
		//			this method is called. It calls ProcessNewRegisterSelection.
		//
		///////////////////////////////////////////////////////////////////
		private void RegisterList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// A click together with a selection change can run this twice, and each run reads the
			// register value again.
			ProcessNewRegisterSelection();
		}
		///////////////////////////////////////////////////////////////////
		//
		//	Method:	UpdateButton_Click
		//	
		//	Desc:	When the user clicks on the update button, this method
		//			is called. It takes the new value and writes it to
		//			the register set.
		//
		///////////////////////////////////////////////////////////////////
		private void UpdateButton_Click(object sender, System.EventArgs e)
		{
			int offset;
			uint newData=0;

			offset=GetCurrentRegisterOffset();
			if(offset==-1)
				return;
			// Get the new data
			try
			{
				// Empty or unparsable text ends the click with no write and no message.
				newData=uint.Parse(newValueText.Text,System.Globalization.NumberStyles.HexNumber);
			}
			catch(Exception)
			{
				// New value is not in bounds. User really should have seen this in advance.
				return;
			}
			// Save the value at that offset
			switch(currentFormat)
			{
				case RegisterFormat.Byte:
					// The casts keep only the low bits. For example, 1FF typed in Byte format
					// writes FF.
					regSet.SetByteAt(offset,(byte)newData);
					break;
				case RegisterFormat.Word:
					regSet.SetWordAt(offset,(ushort)newData);
					break;
				case RegisterFormat.Dword:
					regSet.SetDwordAt(offset,newData);
					break;
			}
			// Refresh everything
			GetCurrentValue(offset);
		}
		///////////////////////////////////////////////////////////////////
		//
		//	Method:	ViewBytesMenuItem_Click
		//	
		//	Desc:	When the user clicks on the view bytes menu item,
		//			this method is called. It switches the current view
		//			to bytes.
		//
		///////////////////////////////////////////////////////////////////
		private void ViewBytesMenuItem_Click(object sender, System.EventArgs e)
		{
			// OnFormatChange sets these same check marks again for formatted sets.
			currentFormat=RegisterFormat.Byte;
			viewBytesMenuItem.Checked=true;
			viewWordsMenuItem.Checked=false;
			viewDwordsMenuItem.Checked=false;
			OnFormatChange();
		}
		///////////////////////////////////////////////////////////////////
		//
		//	Method:	ViewDwordsMenuItem_Click
		//	
		//	Desc:	When the user clicks on the view dwords menu item,
		//			this method is called. It switches the current view
		//			to dwords.
		//
		///////////////////////////////////////////////////////////////////
		private void ViewDwordsMenuItem_Click(object sender, System.EventArgs e)
		{
			currentFormat=RegisterFormat.Dword;
			viewBytesMenuItem.Checked=false;
			viewWordsMenuItem.Checked=false;
			viewDwordsMenuItem.Checked=true;
			OnFormatChange();
		}
		///////////////////////////////////////////////////////////////////
		//
		//	Method:	ViewWordsMenuItem_Click
		//	
		//	Desc:	When the user clicks on the view words menu item,
		//			this method is called. It switches the current view
		//			to words.
		//
		///////////////////////////////////////////////////////////////////
		private void ViewWordsMenuItem_Click(object sender, System.EventArgs e)
		{
			currentFormat=RegisterFormat.Word;
			viewBytesMenuItem.Checked=false;
			viewWordsMenuItem.Checked=true;
			viewDwordsMenuItem.Checked=false;
			OnFormatChange();
		}
		///////////////////////////////////////////////////////////////////
		//
		//	Method:	WatchRegisterContextMenuItem_Click
		//	
		//	Desc:	When the user clicks on the watch register context
		//			menu item, this menu is called. It calls AddRegisterToWatch.
		//
		///////////////////////////////////////////////////////////////////
		private void WatchRegisterContextMenuItem_Click(object sender, System.EventArgs e)
		{
			AddRegisterToWatch();
		}

		/// <summary>
		/// Saves the window bounds as the default for later register windows, after a yes/no
		/// prompt.
		/// </summary>
		private void ActionsSaveWindowSizeMenuItem_Click(object sender, System.EventArgs e)
		{
			DialogResult result;

			// Make sure the user really wants to do this.
			result=MessageBox.Show("Do you want to use the current Register Access Window size \nas the default size for all future Register Access Windows?",
									Application.ProductName,MessageBoxButtons.YesNo,MessageBoxIcon.Question);
			if(result==DialogResult.Yes)
			{
				// Both location and size are stored, but RegisterAccessWindow_Load applies only
				// the size.
				AppRegistry.SaveWindowBoundsInRegistry(TophatWindowCode.RegisterAccess,new Rectangle(this.Location,this.Size));
			}
		}

		/// <summary>
		/// Applies the saved default size when one exists; Rectangle.IsEmpty is true only when
		/// every field is zero.
		/// </summary>
		private void RegisterAccessWindow_Load(object sender, System.EventArgs e)
		{
			Rectangle savedSize;

			// Load the default window size
			if(unformatted==true)
			{
				// Unformatted windows always open at the minimum size and ignore the saved bounds.
				this.Size=this.MinimumSize;
				return;
			}
			savedSize=AppRegistry.GetWindowBoundsFromRegistry(TophatWindowCode.RegisterAccess);
			// Validate that the size was read from the Registry
			if(savedSize.IsEmpty==false)
				this.Size=savedSize.Size;
		}

		/// <summary>
		/// In unformatted mode this re-reads the value at the offset in the up/down. Changing the
		/// offset alone does not read.
		/// </summary>
		private void ReadButton_Click(object sender, System.EventArgs e)
		{
			ProcessNewRegisterSelection();
		}
	}
}
