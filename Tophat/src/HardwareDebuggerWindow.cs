/*
 * Provides a Windows Forms command window that reads and writes PCI configuration registers,
 * memory and I/O ports from typed hexadecimal commands, and keeps a running text log of each
 * command and its result. The Execute button, which is also the form's AcceptButton so Enter
 * triggers it, runs ExecuteButton_Click. That handler normalises the typed text, splits it into
 * tokens and dispatches on the first token. Each case calls one Get*Parameters helper, which
 * checks the token count and passes each token through ParseParameter with a per-field maximum;
 * the case then aligns the address for word or dword access, calls the shared hardwareAccess
 * object and appends a formatted result or error to the output box. The owning navigation window
 * is consulted on Load for a cascade position and notified on Closing, when the window bounds are
 * also stored through AppRegistry.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;

namespace Tophat
{
    /// <summary>
    /// Command window for reading and writing PCI configuration, memory and I/O registers.
    /// </summary>
    public class HardwareDebuggerWindow : System.Windows.Forms.Form
    {
        #region Private Data Members

        /// <summary>
        /// The owning navigation window. Load asks it for a cascade position when no bounds were
        /// stored, and Closing notifies it. It is assigned in the constructor, before the form can
        /// be shown, so Load always sees it set.
        /// </summary>
        private DeviceNavigationWindow parentWindow;
        /// <summary>
        /// One hardware access object per window. Every read and write command in
        /// ExecuteButton_Click goes through it, always with arguments that the parameter helpers
        /// have already range-checked.
        /// </summary>
        private MiriRel.HardwareAccess hardwareAccess = new MiriRel.HardwareAccess();

        #endregion

        #region Controls

        //
		// Output Window
		//
        private System.Windows.Forms.TextBox outputText;

        //
		// Command Window
		//
		private System.Windows.Forms.ComboBox commandBox;

        //
		// Enter Button
		//
        private System.Windows.Forms.Button executeButton;

        //
		// Main Menu
		//
		private System.Windows.Forms.MainMenu mainMenu;

        //
		// File Menu
		//
		private System.Windows.Forms.MenuItem menuItem1;
		/// <summary>
		/// Save (Ctrl+S) writes the whole output log to a text file. menuItem3 is the "-" separator
		/// between Save and Close in the File menu.
		/// </summary>
		private System.Windows.Forms.MenuItem saveMenuItem;
		private System.Windows.Forms.MenuItem menuItem3;
		private System.Windows.Forms.MenuItem closeMenuItem;
        
        //
		// Actions Menu
		//
		private System.Windows.Forms.MenuItem menuItem2;
		/// <summary>
		/// Clear Output empties the log like the CLS command, but it adds nothing to the command
		/// history in the combo box.
		/// </summary>
		private System.Windows.Forms.MenuItem clearMenuItem;


        //
		// Help Menu
		//
		private System.Windows.Forms.MenuItem menuItem5;
		/// <summary>
		/// Appends the same command table that the "?" command produces.
		/// </summary>
		private System.Windows.Forms.MenuItem displayHelpMenuItem;

        //
        // Required designer variable
        //
        private System.ComponentModel.Container components = null;

        #endregion

        #region Public Methods

        /// <summary>
        /// The parent must not be null: Closing calls into it unconditionally, and Load calls into
        /// it whenever no window bounds were stored.
        /// </summary>
        public HardwareDebuggerWindow(DeviceNavigationWindow parent)
        {
            //
            // Required for Windows form Designer support
            //
            InitializeComponent();

            //
            // Set the parent window member variable.
            //
            this.parentWindow = parent;

            //
            // Display text in the output window.
            //
		    this.outputText.Text = "TopHAT Hardware Debugger" + Environment.NewLine + Environment.NewLine;
            // The window opens with the title, a blank line and the full command table already in
            // the log, so the syntax is visible before any command is typed.
            this.outputText.Text += BuildHelpString() + Environment.NewLine + Environment.NewLine;
        }

        #endregion

        #region Message Handlers

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Managed components are released only on the Dispose() path and not from a finalizer,
            // where they may already have been collected.
            if( disposing )
            {
	            // The null check keeps this step harmless when no component container was created;
	            // InitializeComponent never assigns one.
	            if (components != null) 
                {
					components.Dispose();
				}
            }
            // Base disposal releases the form itself along with its child controls and menu.
            base.Dispose( disposing );
        }

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(HardwareDebuggerWindow));
			this.outputText = new System.Windows.Forms.TextBox();
			this.commandBox = new System.Windows.Forms.ComboBox();
			this.executeButton = new System.Windows.Forms.Button();
			this.mainMenu = new System.Windows.Forms.MainMenu();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.saveMenuItem = new System.Windows.Forms.MenuItem();
			this.menuItem3 = new System.Windows.Forms.MenuItem();
			this.closeMenuItem = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.clearMenuItem = new System.Windows.Forms.MenuItem();
			this.menuItem5 = new System.Windows.Forms.MenuItem();
			this.displayHelpMenuItem = new System.Windows.Forms.MenuItem();
			this.SuspendLayout();
			// 
			// outputText
			// 
			this.outputText.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right;
			this.outputText.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.outputText.Location = new System.Drawing.Point(8, 8);
			this.outputText.Multiline = true;
			this.outputText.Name = "outputText";
			this.outputText.ReadOnly = true;
			this.outputText.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.outputText.Size = new System.Drawing.Size(408, 240);
			this.outputText.TabIndex = 2;
			this.outputText.Text = "";
			this.outputText.WordWrap = false;
			// 
			// commandBox
			// 
			this.commandBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.commandBox.Location = new System.Drawing.Point(8, 256);
			this.commandBox.Name = "commandBox";
			this.commandBox.Size = new System.Drawing.Size(320, 21);
			this.commandBox.TabIndex = 0;
			// 
			// executeButton
			// 
			this.executeButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.executeButton.Location = new System.Drawing.Point(336, 256);
			this.executeButton.Name = "executeButton";
			this.executeButton.TabIndex = 1;
			this.executeButton.Text = "Execute";
			this.executeButton.Click += new System.EventHandler(this.ExecuteButton_Click);
			// 
			// mainMenu
			// 
			this.mainMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					 this.menuItem1,
																					 this.menuItem2,
																					 this.menuItem5});
			// 
			// menuItem1
			// 
			this.menuItem1.Index = 0;
			this.menuItem1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.saveMenuItem,
																					  this.menuItem3,
																					  this.closeMenuItem});
			this.menuItem1.Text = "&File";
			// 
			// saveMenuItem
			// 
			this.saveMenuItem.Index = 0;
			this.saveMenuItem.Shortcut = System.Windows.Forms.Shortcut.CtrlS;
			this.saveMenuItem.Text = "&Save";
			this.saveMenuItem.Click += new System.EventHandler(this.SaveMenuItem_Click);
			// 
			// menuItem3
			// 
			this.menuItem3.Index = 1;
			this.menuItem3.Text = "-";
			// 
			// closeMenuItem
			// 
			this.closeMenuItem.Index = 2;
			this.closeMenuItem.Text = "&Close";
			this.closeMenuItem.Click += new System.EventHandler(this.CloseMenuItem_Click);
			// 
			// menuItem2
			// 
			this.menuItem2.Index = 1;
			this.menuItem2.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.clearMenuItem});
			this.menuItem2.Text = "&Actions";
			// 
			// clearMenuItem
			// 
			this.clearMenuItem.Index = 0;
			this.clearMenuItem.Text = "&Clear Output";
			this.clearMenuItem.Click += new System.EventHandler(this.ClearMenuItem_Click);
			// 
			// menuItem5
			// 
			this.menuItem5.Index = 2;
			this.menuItem5.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.displayHelpMenuItem});
			this.menuItem5.Text = "&Help";
			// 
			// displayHelpMenuItem
			// 
			this.displayHelpMenuItem.Index = 0;
			this.displayHelpMenuItem.Text = "&Display Command Information";
			this.displayHelpMenuItem.Click += new System.EventHandler(this.DisplayHelpMenuItem_Click);
			// 
			// HardwareDebuggerWindow
			// 
			this.AcceptButton = this.executeButton;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(424, 285);
			this.Controls.Add(this.executeButton);
			this.Controls.Add(this.commandBox);
			this.Controls.Add(this.outputText);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Menu = this.mainMenu;
			this.MinimumSize = new System.Drawing.Size(432, 200);
			this.Name = "HardwareDebuggerWindow";
			this.Text = "Hardware Debugger";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.HardwareDebuggerWindow_Closing);
			this.Load += new System.EventHandler(this.HardwareDebuggerWindow_Load);
			this.ResumeLayout(false);

		}

        #endregion

        #region Private Helper Methods

        /// <summary>
        /// Builds the command table shown at startup, by "?" and by the Help menu. Each row pads
        /// the syntax to a fixed column, and the columns line up because the output box uses the
        /// fixed-width Courier New font. The bracketed names list the tokens in the same order the
        /// parameter helpers parse them.
        /// </summary>
        private string BuildHelpString()
        {
            string helpString;

            helpString  =  "Command                            Description" + Environment.NewLine;
            helpString +=  "-----------------------------------------------------------------------------" + Environment.NewLine;
            helpString +=  "?                                  Displays a list of all supported commands." + Environment.NewLine;
            helpString +=  "CLS                                Clear the output window." + Environment.NewLine;
            helpString +=  "PR.X [bus][dev][func][reg]         Read a PCI configuration register." + Environment.NewLine;
            helpString +=  "PW.X [bus][dev][func][reg][data]   Write a PCI configuration register." + Environment.NewLine;
            helpString +=  "PD.X [bus][dev][func][reg][count]  Dump PCI configuration registers." + Environment.NewLine;
            helpString +=  "MR.X [address]                     Read a memory register." + Environment.NewLine;
            helpString +=  "MW.X [address][data]               Write a memory register." + Environment.NewLine;
            helpString +=  "MD.X [address][count]              Dump memory registers." + Environment.NewLine;
            helpString +=  "IR.X [address]                     Read an I/O register." + Environment.NewLine;
            helpString +=  "IW.X [address][data]               Write an I/O register." + Environment.NewLine;
            helpString +=  "-----------------------------------------------------------------------------" + Environment.NewLine;
            helpString +=  "Where X = B - Bytes, W - Words, or D - Dwords." + Environment.NewLine;
            // This matches ParseParameter, which uses NumberStyles.HexNumber. That style accepts
            // no "0x" prefix, so "0x10" raises a FormatException and is reported as an invalid
            // value.
            helpString +=  "All values are in HEX without any leading '0x'." + Environment.NewLine;

            return helpString;
        }

        /// <summary>
        /// Validates an I/O read: exactly one token must follow the command name. It returns false
        /// with error set on the first problem. On success, address lies between 0 and FFFF, so the
        /// UInt16 casts in the IR cases lose nothing.
        /// </summary>
        private bool GetIoReadParameters(string[] command,
                                         out uint address,
                                         out string error)
        {
            // Out parameters must be assigned on every path. Failure paths therefore return zeros,
            // and error stays empty unless a real message replaces it.
            address = 0;
            error = "";

            // command[0] always exists because String.Split returns at least one element, so it
            // can name the command in the message. Tokens are split on single spaces, so "IR.B
            // 60" with two spaces gives three tokens and fails this count.
            if (command.Length != 2)
            {
                error = command[0] + 
                        " expects 1 parameter." + 
                        Environment.NewLine;

                return false;
            }

            uint parsedData;

            // 65535 is FFFF, the largest 16-bit port number. "10000" parses to 65536 and is
            // rejected with a message saying the address must be below 10000 hex.
            if (ParseParameter(command[1], 65535, "Address", out parsedData, out error))
            {
                address = parsedData;
            }
            else
            {
                // On failure, error already holds ParseParameter's message, and it is passed back
                // unchanged.
                return false;
            }

            return true;
        }

        /// <summary>
        /// Validates an I/O write: an address token, then a data token. The address is limited to
        /// 16 bits and the data to 32 bits; the IW cases narrow the data to the access width
        /// afterwards.
        /// </summary>
        private bool GetIoWriteParameters(string[] command,
                                          out uint address,
                                          out uint writeData,
                                          out string error)
        {
            address = 0;
            writeData = 0;
            error = "";

            if (command.Length != 3)
            {
                error = command[0] + 
                        " expects 2 parameters." + 
                        Environment.NewLine;

                return false;
            }

            uint parsedData;

            if (ParseParameter(command[1], 65535, "Address", out parsedData, out error))
            {
                address = parsedData;
            }
            else
            {
                return false;
            }

            // With a limit of 0xFFFFFFFF, any value that parsed is accepted. The only data errors
            // are therefore non-hex text and numbers wider than 32 bits.
            if (ParseParameter(command[2], 0xFFFFFFFF, "Data", out parsedData, out error))
            {
                writeData = parsedData;
            }
            else
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Validates a memory read: a single address token, allowed across the full 32-bit range.
        /// </summary>
        private bool GetMemoryReadParameters(string[] command,
                                             out uint address,
                                             out string error)
        {
            address = 0;
            error = "";

            if (command.Length != 2)
            {
                error = command[0] + 
                        " expects 1 parameter." + 
                        Environment.NewLine;

                return false;
            }

            uint parsedData;

            if (ParseParameter(command[1], 0xFFFFFFFF, "Address", out parsedData, out error))
            {
                address = parsedData;
            }
            else
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Two-token parser shared by the memory write and memory dump commands. For MW the second
        /// token is the data to write. For MD the caller passes its count variable as the writeData
        /// argument, so a bad count is reported under the "Data" label and may be as large as
        /// FFFFFFFF.
        /// </summary>
        private bool GetMemoryWriteDumpParameters(string[] command,
                                                  out uint address,
                                                  out uint writeData,
                                                  out string error)
        {
            address = 0;
            writeData = 0;
            error = "";

            if (command.Length != 3)
            {
                error = command[0] + 
                        " expects 2 parameters." + 
                        Environment.NewLine;

                return false;
            }

            uint parsedData;

            if (ParseParameter(command[1], 0xFFFFFFFF, "Address", out parsedData, out error))
            {
                address = parsedData;
            }
            else
            {
                return false;
            }

            if (ParseParameter(command[2], 0xFFFFFFFF, "Data", out parsedData, out error))
            {
                writeData = parsedData;
            }
            else
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Validates a PCI dump: bus, device, function, starting register and count, so five tokens
        /// after the name and six in all. The limits are bus 0-FF, device 0-1F, function 0-7,
        /// register 0-FFF and count 0-FFF.
        /// </summary>
        private bool GetPciDumpParameters(string[] command, 
                                          out byte busNumber,
                                          out byte deviceNumber,
                                          out byte functionNumber,
                                          out UInt16 registerOffset,
                                          out uint count,
                                          out string error)
        {
            busNumber = 0;
            deviceNumber = 0;
            functionNumber = 0;
            registerOffset = 0;
            count = 0;
            error = "";

            if (command.Length != 6)
            {
                error = command[0] + 
                        " expects 5 parameters." + 
                        Environment.NewLine;

                return false;
            }

            uint parsedData;

            // Each narrowing cast is lossless because the value was checked against its maximum
            // first: 0xFF fits a byte.
            if (ParseParameter(command[1], 0xFF, "Bus Number", out parsedData, out error))
            {
                busNumber = (byte)parsedData;
            }
            else
            {
                return false;
            }

            // 1F allows device numbers 0 through 31, and the function check below allows 0 through
            // 7.
            if (ParseParameter(command[2], 0x1F, "Device Number", out parsedData, out error))
            {
                deviceNumber = (byte)parsedData;
            }
            else
            {
                return false;
            }

            if (ParseParameter(command[3], 0x7, "Function Number", out parsedData, out error))
            {
                functionNumber = (byte)parsedData;
            }
            else
            {
                return false;
            }

            // FFF allows offsets up to 4095. The dump loops also stop at this offset.
            if (ParseParameter(command[4], 0xFFF, "Register Offset", out parsedData, out error))
            {
                registerOffset = (UInt16)parsedData;
            }
            else
            {
                return false;
            }

            // Capping count at FFF keeps registerOffset + count at most 1FFE, so the dump loop
            // bound cannot overflow.
            if (ParseParameter(command[5], 0xFFF, "Count", out parsedData, out error))
            {
                count = parsedData;
            }
            else
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Validates a PCI read: four tokens after the name, checked in the same order and with the
        /// same limits as the dump, minus the count. The first failing token decides the message
        /// and later tokens are not examined. For example, "PR.B 0 20 0 0" fails on the device,
        /// since 20 hex is 32, above 1F.
        /// </summary>
        private bool GetPciReadParameters(string[] command, 
                                          out byte busNumber,
                                          out byte deviceNumber,
                                          out byte functionNumber,
                                          out UInt16 registerOffset,
                                          out string error)
        {
            busNumber = 0;
            deviceNumber = 0;
            functionNumber = 0;
            registerOffset = 0;
            error = "";

            if (command.Length != 5)
            {
                error = command[0] + 
                        " expects 4 parameters." + 
                        Environment.NewLine;

                return false;
            }

            uint parsedData;

            if (ParseParameter(command[1], 0xFF, "Bus Number", out parsedData, out error))
            {
                busNumber = (byte)parsedData;
            }
            else
            {
                return false;
            }

            if (ParseParameter(command[2], 0x1F, "Device Number", out parsedData, out error))
            {
                deviceNumber = (byte)parsedData;
            }
            else
            {
                return false;
            }

            if (ParseParameter(command[3], 0x7, "Function Number", out parsedData, out error))
            {
                functionNumber = (byte)parsedData;
            }
            else
            {
                return false;
            }

            if (ParseParameter(command[4], 0xFFF, "Register Offset", out parsedData, out error))
            {
                registerOffset = (UInt16)parsedData;
            }
            else
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Validates a PCI write: the same four location tokens plus a data token. Any 32-bit value
        /// passes here, and each PW case narrows the data to its own width.
        /// </summary>
        private bool GetPciWriteParameters(string[] command, 
                                           out byte busNumber,
                                           out byte deviceNumber,
                                           out byte functionNumber,
                                           out UInt16 registerOffset,
                                           out uint writeData,
                                           out string error)
        {
            busNumber = 0;
            deviceNumber = 0;
            functionNumber = 0;
            registerOffset = 0;
            writeData = 0;
            error = "";

            if (command.Length != 6)
            {
                error = command[0] + 
                        " expects 5 parameters." + 
                        Environment.NewLine;

                return false;
            }

            uint parsedData;

            if (ParseParameter(command[1], 0xFF, "Bus Number", out parsedData, out error))
            {
                busNumber = (byte)parsedData;
            }
            else
            {
                return false;
            }

            if (ParseParameter(command[2], 0x1F, "Device Number", out parsedData, out error))
            {
                deviceNumber = (byte)parsedData;
            }
            else
            {
                return false;
            }

            if (ParseParameter(command[3], 0x7, "Function Number", out parsedData, out error))
            {
                functionNumber = (byte)parsedData;
            }
            else
            {
                return false;
            }

            if (ParseParameter(command[4], 0xFFF, "Register Offset", out parsedData, out error))
            {
                registerOffset = (UInt16)parsedData;
            }
            else
            {
                return false;
            }

            if (ParseParameter(command[5], 0xFFFFFFFF, "Data", out parsedData, out error))
            {
                writeData = parsedData;
            }
            else
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Central parser for every numeric token. The token is parsed as hex and then compared
        /// with maxValue. Traced: "1F" with max FF gives 31 and true; "G1" raises a FormatException
        /// and reports "G1 is not a valid Bus Number."; "100000000" overflows; "100" with max FF
        /// gives 256, above 255, so the range message names 100 hex.
        /// </summary>
        private bool ParseParameter(string param, uint maxValue, string dataLabel, out uint data, out string error)
        {
            error = "";
            data = 0;

            try
            {
                // HexNumber allows surrounding white space and hex digits of either case, with no
                // sign or prefix. An empty token, which the single-space split produces between
                // consecutive spaces, raises a FormatException.
                data = UInt32.Parse(param, NumberStyles.HexNumber);
            }
            catch (FormatException)
            {
                error =  param + " is not a valid " + dataLabel + "." + Environment.NewLine;
                return false;
            }
            catch (OverflowException)
            {
                // More than eight significant hex digits overflow a UInt32. This message does not
                // use dataLabel.
                error =  param + " is not a valid 32-bit number." + Environment.NewLine;
                return false;
            }

            if (data > maxValue)
            {
                // maxValue + 1 is computed in uint, so for the 32-bit limit it would wrap to 0.
                // That branch cannot run, though, because no parsed UInt32 exceeds 0xFFFFFFFF. For
                // a max of 0x1F the message prints "20".
                error =  dataLabel + " must be less that " + 
                         (maxValue + 1).ToString("X") + " hex." + Environment.NewLine;
                return false;
            }

            return true;
        }       

        #endregion         

        #region Menu Message Handlers

        /// <summary>
        /// Clears the contents of the output window.
        /// </summary>
        private void ClearMenuItem_Click(object sender, System.EventArgs e)
        {
            // Only the log is reset; the command history in the combo box is kept.
            this.outputText.Text = "";
            // Focus goes back to the command box so typing can continue without a click.
            this.commandBox.Focus();
        }

        private void CloseMenuItem_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        private void DisplayHelpMenuItem_Click(object sender, System.EventArgs e)
        {
            // The help is appended rather than replacing the text, so earlier output stays above
            // the table.
            this.outputText.Text += Environment.NewLine;
            this.outputText.Text += BuildHelpString();
            // A zero-length selection at the end of the text moves the caret there, and
            // ScrollToCaret then brings the newest lines into view.
            this.outputText.Select(outputText.Text.Length, 0);
            this.outputText.ScrollToCaret();
            commandBox.Focus();
        }

        #endregion                   

        #region Button Message Handlers

        /// <summary>
        /// Attempts to execute the contents of the command text box.
        /// </summary>
        private void ExecuteButton_Click(object sender, System.EventArgs e)
        {
            // Runs the typed command. The steps are: normalise the text, echo it, record it in the
            // history, dispatch on the first token, append the result or error, and scroll to the
            // end.
            string resultString;
            string formattedCommand;
            string[] command;

            // Splitting on a single space character means runs of spaces produce empty tokens.
            // These change the token count and make the helpers reject the command.
            char[] charSeparators = new char[] {' '};

            //
            // Get the contents of the command text box.
            //
            formattedCommand = commandBox.Text.ToUpper();
            // Upper-casing first makes command names case-insensitive, so "pr.b" matches "PR.B".
            // Trimming removes outer spaces so they add no empty tokens at either end.
            formattedCommand = formattedCommand.Trim();
            command = formattedCommand.Split(charSeparators);

            // Blank or all-space input only refocuses the box. Nothing is echoed and nothing is
            // added to the history.
            if (formattedCommand != "")
            {
                //
                // Echo the command to the output window.
                //
                this.outputText.Text += Environment.NewLine;
                // The echo block is a blank line, a "Command:" label, then the text exactly as
                // typed.
                this.outputText.Text += "Command:" + Environment.NewLine;
                // The echo uses the original text, not the upper-cased copy. The next step inserts
                // it at index 0, which keeps the history newest first and adds repeated commands
                // again.
                this.outputText.Text += commandBox.Text + Environment.NewLine + Environment.NewLine;
               
                //
                // Add the command to the combo box.
                //
                commandBox.Items.Insert(0, commandBox.Text);

                //
                // Attempt to execute the command.  If the command is successful
                // then resultString will contain the result.  If not, then 
                // resultString will contain the error message from errorString.
                //
                uint readData;
                // Locals shared by all cases. Each case assigns the ones it uses through out
                // parameters before reading them.
                uint writeData;
                byte busNumber;
                byte deviceNumber;
                byte functionNumber;
                UInt16 registerOffset;
                uint address;
                uint count;
                uint index;
                // Receives a helper's message; each failing branch copies it into resultString.
                string errorString = "";

                // Every case sets resultString, so the append after the switch always has a value.
                // A name without its size suffix, such as "PR", falls to the default case.
                switch (command[0])
                {
                    case "?":
                        resultString = BuildHelpString();
                        break;

                    // CLS also wipes the echo appended just above, and its empty result keeps the
                    // log empty. The command is still added to the history.
                    case "CLS":
                        resultString = "";
                        this.outputText.Text = "";
                        break;

                    case "PR.B":
                        if (GetPciReadParameters(command, out busNumber, out deviceNumber, out functionNumber, out registerOffset, out errorString))
                        {
                            resultString =  "Read PCI Byte." + Environment.NewLine;
                            resultString += "Bus: " + busNumber.ToString("X2") + 
                                            ", Device: " + deviceNumber.ToString("X2") + 
                                            ", Function: " + functionNumber.ToString("X2") + 
                                            ", Register: " + registerOffset.ToString("X4") + 
                                            Environment.NewLine;

                            // Byte reads use the offset as given, with no alignment.
                            readData = hardwareAccess.ReadPciByte(busNumber, deviceNumber, functionNumber, registerOffset);
                            resultString += "Data: " + readData.ToString("X2") + Environment.NewLine;
                        }
                        else
                        {
                            resultString = errorString;
                        }
                        break;

                    case "PR.W":
                        if (GetPciReadParameters(command, out busNumber, out deviceNumber, out functionNumber, out registerOffset, out errorString))
                        {
                            // Clearing bit 0 aligns the word access to an even offset, so 13
                            // becomes 12. The header prints the aligned offset, so the log shows
                            // the register that was actually read.
                            registerOffset &= unchecked((UInt16)~(0x01));

                            resultString =  "Read PCI Word." + Environment.NewLine;
                            resultString += "Bus: " + busNumber.ToString("X2") + 
                                            ", Device: " + deviceNumber.ToString("X2") + 
                                            ", Function: " + functionNumber.ToString("X2") + 
                                            ", Register: " + registerOffset.ToString("X4") + 
                                            Environment.NewLine;

                            readData = hardwareAccess.ReadPciWord(busNumber, deviceNumber, functionNumber, registerOffset);
                            resultString += "Data: " + readData.ToString("X4") + Environment.NewLine;
                        }
                        else
                        {
                            resultString = errorString;
                        }
                        break;

                    case "PR.D":
                        if (GetPciReadParameters(command, out busNumber, out deviceNumber, out functionNumber, out registerOffset, out errorString))
                        {
                            // Clearing the low two bits aligns a dword access, so 13 becomes 10
                            // and 0FF becomes 0FC.
                            registerOffset &= unchecked((UInt16)~(0x03));

                            resultString =  "Read PCI Dword." + Environment.NewLine;
                            resultString += "Bus: " + busNumber.ToString("X2") + 
                                            ", Device: " + deviceNumber.ToString("X2") + 
                                            ", Function: " + functionNumber.ToString("X2") + 
                                            ", Register: " + registerOffset.ToString("X4") + 
                                            Environment.NewLine;

                            readData = hardwareAccess.ReadPciDword(busNumber, deviceNumber, functionNumber, registerOffset);
                            resultString += "Data: " + readData.ToString("X8") + Environment.NewLine;
                        }
                        else
                        {
                            resultString = errorString;
                        }
                        break;

                    case "PW.B":
                        if (GetPciWriteParameters(command, out busNumber, out deviceNumber, out functionNumber, out registerOffset, out writeData, out errorString))
                        {
                            resultString =  "Write PCI Byte." + Environment.NewLine;
                            resultString += "Bus: " + busNumber.ToString("X2") + 
                                            ", Device: " + deviceNumber.ToString("X2") + 
                                            ", Function: " + functionNumber.ToString("X2") + 
                                            ", Register: " + registerOffset.ToString("X4") + 
                                            ", Data: " + writeData.ToString("X2") + 
                                            Environment.NewLine;

                            // The cast keeps only the low 8 bits, so data 1FF writes FF. X2 in the
                            // header above is a minimum width and does not shorten the printed
                            // value.
                            hardwareAccess.WritePciByte(busNumber, deviceNumber, functionNumber, registerOffset, (byte)writeData);
                            resultString += "Complete." + Environment.NewLine;
                        }
                        else
                        {
                            resultString = errorString;
                        }
                        break;

                    case "PW.W":
                        if (GetPciWriteParameters(command, out busNumber, out deviceNumber, out functionNumber, out registerOffset, out writeData, out errorString))
                        {
                            registerOffset &= unchecked((UInt16)~(0x01));

                            resultString =  "Write PCI Word." + Environment.NewLine;
                            resultString += "Bus: " + busNumber.ToString("X2") + 
                                            ", Device: " + deviceNumber.ToString("X2") + 
                                            ", Function: " + functionNumber.ToString("X2") + 
                                            ", Register: " + registerOffset.ToString("X4") + 
                                            ", Data: " + writeData.ToString("X4") + 
                                            Environment.NewLine;

                            // The cast keeps the low 16 bits, so 12345 writes 2345, at the even
                            // offset produced above.
                            hardwareAccess.WritePciWord(busNumber, deviceNumber, functionNumber, registerOffset, (UInt16)writeData);
                            resultString += "Complete." + Environment.NewLine;
                        }
                        else
                        {
                            resultString = errorString;
                        }
                        break;

                    case "PW.D":
                        if (GetPciWriteParameters(command, out busNumber, out deviceNumber, out functionNumber, out registerOffset, out writeData, out errorString))
                        {
                            registerOffset &= unchecked((UInt16)~(0x03));

                            resultString =  "Write PCI Dword." + Environment.NewLine;
                            resultString += "Bus: " + busNumber.ToString("X2") + 
                                            ", Device: " + deviceNumber.ToString("X2") + 
                                            ", Function: " + functionNumber.ToString("X2") + 
                                            ", Register: " + registerOffset.ToString("X4") + 
                                            ", Data: " + writeData.ToString("X8") + 
                                            Environment.NewLine;

                            // The full 32-bit value is written at an offset aligned to a multiple
                            // of four.
                            hardwareAccess.WritePciDword(busNumber, deviceNumber, functionNumber, registerOffset, writeData);
                            resultString += "Complete." + Environment.NewLine;
                        }
                        else
                        {
                            resultString = errorString;
                        }
                        break;

                    case "PD.B":
                        if (GetPciDumpParameters(command, out busNumber, out deviceNumber, out functionNumber, out registerOffset, out count, out errorString))
                        {
                            resultString =  "Dump PCI Bytes." + Environment.NewLine;
                            resultString += "Bus: " + busNumber.ToString("X2") + 
                                            ", Device: " + deviceNumber.ToString("X2") + 
                                            ", Function: " + functionNumber.ToString("X2") + 
                                            ", Starting Register: " + registerOffset.ToString("X4") + 
                                            ", Count: " + count.ToString("X2") + 
                                            Environment.NewLine;

                            // Count is a span in bytes. One byte is read per offset, from the
                            // start while below start + count and not past FFF. "PD.B 0 0 0 FFE 4"
                            // reads FFE and FFF only, and count 0 prints just the header.
                            for (index = registerOffset; 
                                 index < (registerOffset + count) && index <= 0xFFF; 
                                 index += 0x1)
                            {
                                readData = hardwareAccess.ReadPciByte(busNumber, deviceNumber, functionNumber, (UInt16)index);
                                resultString += "Offset " + index.ToString("X3") + ": " + readData.ToString("X2") + Environment.NewLine;
                            }
                        }
                        else
                        {
                            resultString = errorString;
                        }
                        break;

                    case "PD.W":
                        if (GetPciDumpParameters(command, out busNumber, out deviceNumber, out functionNumber, out registerOffset, out count, out errorString))
                        {
                            registerOffset &= unchecked((UInt16)~(0x01));

                            resultString =  "Dump PCI Words." + Environment.NewLine;
                            resultString += "Bus: " + busNumber.ToString("X2") + 
                                            ", Device: " + deviceNumber.ToString("X2") + 
                                            ", Function: " + functionNumber.ToString("X2") + 
                                            ", Starting Register: " + registerOffset.ToString("X4") + 
                                            ", Count: " + count.ToString("X2") +
                                            Environment.NewLine;

                            // Steps by 2 from the even start, reading while the offset is below
                            // start + count. "PD.W 0 0 0 5 8" starts at 4 and reads 4, 6, 8 and A.
                            // An odd count rounds up: count 3 from 4 reads 4 and 6.
                            for (index = registerOffset; 
                                 index < (registerOffset + count) && index <= 0xFFF; 
                                 index += 0x2)
                            {
                                readData = hardwareAccess.ReadPciWord(busNumber, deviceNumber, functionNumber, (UInt16)index);
                                resultString += "Offset " + index.ToString("X3") + ": " + readData.ToString("X4") + Environment.NewLine;
                            }
                        }
                        else
                        {
                            resultString = errorString;
                        }
                        break;

                    case "PD.D":
                        if (GetPciDumpParameters(command, out busNumber, out deviceNumber, out functionNumber, out registerOffset, out count, out errorString))
                        {
                            registerOffset &= unchecked((UInt16)~(0x03));

                            resultString =  "Dump PCI Dwords." + Environment.NewLine;
                            resultString += "Bus: " + busNumber.ToString("X2") + 
                                            ", Device: " + deviceNumber.ToString("X2") + 
                                            ", Function: " + functionNumber.ToString("X2") + 
                                            ", Starting Register: " + registerOffset.ToString("X4") + 
                                            ", Count: " + count.ToString("X2") +
                                            Environment.NewLine;

                            // Steps by 4 from the aligned start. "PD.D 0 0 0 FFC 10" reads only
                            // FFC, because the next offset, 1000, is past FFF.
                            for (index = registerOffset; 
                                 index < (registerOffset + count) && index <= 0xFFF; 
                                 index += 0x4)
                            {
                                readData = hardwareAccess.ReadPciDword(busNumber, deviceNumber, functionNumber, (UInt16)index);
                                resultString += "Offset " + index.ToString("X3") + ": " + readData.ToString("X8") + Environment.NewLine;
                            }
                        }
                        else
                        {
                            resultString = errorString;
                        }
                        break;

                    case "MR.B":
                        if (GetMemoryReadParameters(command, out address, out errorString))
                        {
                            resultString =  "Read Memory Byte." + Environment.NewLine;
                            resultString += "Address: " + address.ToString("X8") + Environment.NewLine;

                            // Byte reads use the address as given. The header above prints it with
                            // eight hex digits.
                            readData = hardwareAccess.ReadMemoryByte(address);
                            resultString += "Data: " + readData.ToString("X2") + Environment.NewLine;
                        }
                        else
                        {
                            resultString = errorString;
                        }
                        break;

                    case "MR.W":
                        if (GetMemoryReadParameters(command, out address, out errorString))
                        {
                            // Word alignment clears bit 0, so 1001 becomes 1000.
                            address &= unchecked((UInt32)~(0x01));

                            resultString =  "Read Memory Word." + Environment.NewLine;
                            resultString += "Address: " + address.ToString("X8") + Environment.NewLine;

                            readData = hardwareAccess.ReadMemoryWord(address);
                            resultString += "Data: " + readData.ToString("X4") + Environment.NewLine;
                        }
                        else
                        {
                            resultString = errorString;
                        }
                        break;

                    case "MR.D":
                        if (GetMemoryReadParameters(command, out address, out errorString))
                        {
                            // Dword alignment clears two bits, so 1003 becomes 1000 and FFFFFFFF
                            // becomes FFFFFFFC.
                            address &= unchecked((UInt32)~(0x03));

                            resultString =  "Read Memory Dword." + Environment.NewLine;
                            resultString += "Address: " + address.ToString("X8") + Environment.NewLine;

                            readData = hardwareAccess.ReadMemoryDword(address);
                            resultString += "Data: " + readData.ToString("X8") + Environment.NewLine;
                        }
                        else
                        {
                            resultString = errorString;
                        }
                        break;

                    case "MW.B":
                        if (GetMemoryWriteDumpParameters(command, out address, out writeData, out errorString))
                        {
                            resultString =  "Write Memory Byte." + Environment.NewLine;
                            resultString += "Address: " + address.ToString("X8") + ", Data: " + writeData.ToString("X2") + Environment.NewLine;

                            // Only the low byte of the parsed data is written.
                            hardwareAccess.WriteMemoryByte(address, (byte)writeData);
                            resultString += "Complete." + Environment.NewLine;
                        }
                        else
                        {
                            resultString = errorString;
                        }
                        break;

                    case "MW.W":
                        if (GetMemoryWriteDumpParameters(command, out address, out writeData, out errorString))
                        {
                            address &= unchecked((UInt32)~(0x01));

                            resultString =  "Write Memory Word." + Environment.NewLine;
                            resultString += "Address: " + address.ToString("X8") + ", Data: " + writeData.ToString("X4") + Environment.NewLine;

                            // Only the low 16 bits of the parsed data are written, at the even
                            // address.
                            hardwareAccess.WriteMemoryWord(address, (UInt16)writeData);
                            resultString += "Complete." + Environment.NewLine;
                        }
                        else
                        {
                            resultString = errorString;
                        }
                        break;

                    case "MW.D":
                        if (GetMemoryWriteDumpParameters(command, out address, out writeData, out errorString))
                        {
                            address &= unchecked((UInt32)~(0x03));

                            resultString =  "Write Memory Dword." + Environment.NewLine;
                            resultString += "Address: " + address.ToString("X8") + ", Data: " + writeData.ToString("X8") + Environment.NewLine;

                            // The full 32-bit data is written at the four-byte-aligned address.
                            hardwareAccess.WriteMemoryDword(address, writeData);
                            resultString += "Complete." + Environment.NewLine;
                        }
                        else
                        {
                            resultString = errorString;
                        }
                        break;

                    case "MD.B":
                        // Here count arrives through the helper's writeData out parameter.
                        if (GetMemoryWriteDumpParameters(command, out address, out count, out errorString))
                        {
                            resultString =  "Dump Memory Bytes." + Environment.NewLine;
                            resultString += "Address: " + address.ToString("X8") + ", Count: " + count.ToString("X") + Environment.NewLine;

                            // Count is a byte count, as in the PCI dumps. Count 0 prints only the
                            // header. The end is summed in 64 bits, and the dump stops at the top
                            // of memory, where the index would wrap to 0.
                            for (index = address; 
                                 index < ((UInt64)address + count) && index >= address; 
                                 index += 0x1)
                            {
                                readData = hardwareAccess.ReadMemoryByte(index);
                                // X3 is a minimum width, so addresses above FFF print with as many
                                // digits as they need, such as 12345.
                                resultString += "Address " + index.ToString("X3") + ": " + readData.ToString("X2") + Environment.NewLine;
                            }
                        }
                        else
                        {
                            resultString = errorString;
                        }
                        break;

                    case "MD.W":
                        if (GetMemoryWriteDumpParameters(command, out address, out count, out errorString))
                        {
                            address &= unchecked((UInt32)~(0x01));

                            resultString =  "Dump Memory Words." + Environment.NewLine;
                            resultString += "Address: " + address.ToString("X8") + ", Count: " + count.ToString("X") + Environment.NewLine;

                            // Uses the same bounds as the byte dump, stepping by 2 after even
                            // alignment. "MD.W 1001 6" reads 1000, 1002 and 1004. From FFFFFFFE
                            // the next index wraps to 0, which is below address, so the loop ends.
                            for (index = address; 
                                 index < ((UInt64)address + count) && index >= address; 
                                 index += 0x2)
                            {
                                readData = hardwareAccess.ReadMemoryWord(index);
                                resultString += "Address " + index.ToString("X3") + ": " + readData.ToString("X4") + Environment.NewLine;
                            }
                        }
                        else
                        {
                            resultString = errorString;
                        }
                        break;

                    case "MD.D":
                        if (GetMemoryWriteDumpParameters(command, out address, out count, out errorString))
                        {
                            address &= unchecked((UInt32)~(0x03));

                            resultString =  "Dump Memory Dwords." + Environment.NewLine;
                            resultString += "Address: " + address.ToString("X8") + ", Count: " + count.ToString("X") + Environment.NewLine;

                            // Steps by 4 from the aligned address. "MD.D 1003 10" reads 1000,
                            // 1004, 1008 and 100C.
                            for (index = address; 
                                 index < ((UInt64)address + count) && index >= address; 
                                 index += 0x4)
                            {
                                readData = hardwareAccess.ReadMemoryDword(index);
                                resultString += "Address " + index.ToString("X3") + ": " + readData.ToString("X8") + Environment.NewLine;
                            }
                        }
                        else
                        {
                            resultString = errorString;
                        }
                        break;

                    case "IR.B":
                        if (GetIoReadParameters(command, out address, out errorString))
                        {
                            resultString =  "Read IO Byte." + Environment.NewLine;
                            resultString += "Address: " + address.ToString("X4") + Environment.NewLine;

                            // The address was checked to be at most FFFF, so the UInt16 cast keeps
                            // it intact.
                            readData = hardwareAccess.ReadIoByte((UInt16)address);
                            resultString += "Data: " + readData.ToString("X2") + Environment.NewLine;
                        }
                        else
                        {
                            resultString = errorString;
                        }
                        break;

                    case "IR.W":
                        if (GetIoReadParameters(command, out address, out errorString))
                        {
                            // Even alignment within the 16-bit range, so FFFF becomes FFFE.
                            address &= unchecked((UInt32)~(0x01));

                            resultString =  "Read IO Word." + Environment.NewLine;
                            resultString += "Address: " + address.ToString("X4") + Environment.NewLine;

                            readData = hardwareAccess.ReadIoWord((UInt16)address);
                            resultString += "Data: " + readData.ToString("X4") + Environment.NewLine;
                        }
                        else
                        {
                            resultString = errorString;
                        }
                        break;

                    case "IR.D":
                        if (GetIoReadParameters(command, out address, out errorString))
                        {
                            // Four-byte alignment of the port, so 0CFF becomes 0CFC.
                            address &= unchecked((UInt32)~(0x03));

                            resultString =  "Read IO Dword." + Environment.NewLine;
                            resultString += "Address: " + address.ToString("X4") + Environment.NewLine;

                            readData = hardwareAccess.ReadIoDword((UInt16)address);
                            resultString += "Data: " + readData.ToString("X8") + Environment.NewLine;
                        }
                        else
                        {
                            resultString = errorString;
                        }
                        break;

                    case "IW.B":
                        if (GetIoWriteParameters(command, out address, out writeData, out errorString))
                        {
                            resultString =  "Write IO Byte." + Environment.NewLine;
                            resultString += "Address: " + address.ToString("X4") + ", Data: " + writeData.ToString("X2") + Environment.NewLine;

                            // Only the low byte of the data reaches the port.
                            hardwareAccess.WriteIoByte((UInt16)address, (byte)writeData);
                            resultString += "Complete." + Environment.NewLine;
                        }
                        else
                        {
                            resultString = errorString;
                        }
                        break;

                    case "IW.W":
                        if (GetIoWriteParameters(command, out address, out writeData, out errorString))
                        {
                            address &= unchecked((UInt32)~(0x01));

                            resultString =  "Write IO Word." + Environment.NewLine;
                            resultString += "Address: " + address.ToString("X4") + ", Data: " + writeData.ToString("X4") + Environment.NewLine;

                            // The low 16 bits are written to the even-aligned port.
                            hardwareAccess.WriteIoWord((UInt16)address, (UInt16)writeData);
                            resultString += "Complete." + Environment.NewLine;
                        }
                        else
                        {
                            resultString = errorString;
                        }
                        break;

                    case "IW.D":
                        if (GetIoWriteParameters(command, out address, out writeData, out errorString))
                        {
                            address &= unchecked((UInt32)~(0x03));

                            resultString =  "Write IO Dword." + Environment.NewLine;
                            resultString += "Address: " + address.ToString("X4") + ", Data: " + writeData.ToString("X8") + Environment.NewLine;

                            // The full dword is written to the four-byte-aligned port.
                            hardwareAccess.WriteIoDword((UInt16)address, writeData);
                            resultString += "Complete." + Environment.NewLine;
                        }
                        else
                        {
                            resultString = errorString;
                        }
                        break;

                    default:
                        // Only the first token decides this; the remaining tokens are not
                        // inspected.
                        resultString = "Unknown command." + Environment.NewLine;
                        break;
                }

                //
                // Append result string to the output text buffer.
                //
                this.outputText.Text += resultString;

                //
                // Scroll the buffer pointer to the end of the output text buffer.
                //
                this.outputText.Select(this.outputText.Text.Length, 0);
                // Keeps the latest result visible after the append.
                this.outputText.ScrollToCaret();
            }

            //
            // Restore focus to the command box.
            //
            this.commandBox.Focus();
        }

        #endregion       

        #region Window Method Overrides

        /// <summary>
        /// Runs on every close, including Close from the File menu. The parent is told first, then
        /// the Location and Size of the normal, unminimized and unmaximized window are stored for
        /// the next Load.
        /// </summary>
        private void HardwareDebuggerWindow_Closing(object sender,
                                                    System.ComponentModel.CancelEventArgs e)
        {
            //
            // Let our parent window know that we've closed.
            //
            parentWindow.CloseHardwareDebuggerWindow();

            //
            // Save the window position and size in the registry.
            //
	        AppRegistry.SaveWindowBoundsInRegistry(TophatWindowCode.HardwareDebugger, WindowState == FormWindowState.Normal ? new Rectangle(Location, Size) : RestoreBounds);
        }

        /// <summary>
        /// Load runs after the constructor, so parentWindow is already set. Stored bounds restore
        /// both position and size; otherwise the window takes a cascade position and is pulled back
        /// on screen.
        /// </summary>
        private void HardwareDebuggerWindow_Load(object sender, System.EventArgs e)
        {
            Rectangle windowBounds;

            //
            // Read the window position and size information from the registry.
            //
            windowBounds = AppRegistry.GetWindowBoundsFromRegistry(TophatWindowCode.HardwareDebugger);
            // An all-zero rectangle, the only case in which Rectangle.IsEmpty is true, is treated
            // as no stored bounds.
            if (windowBounds.IsEmpty)
            {
                //
                // Use the location provided by the parent window for a cascade effect.
                //
                this.Location = parentWindow.GetNextChildLocation();

                //
                // Make sure we are on screen (in case the parent is really close to a
                // screen edge, etc.)
                //
                if (this.Bounds.Right > System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Right)
                {
                    // This shifts the window without resizing it. With a working area right edge
                    // of 1280 and a width of 432, Left 1000 puts Right at 1432, so Left becomes
                    // 848.
                    this.Left = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Right - this.Bounds.Width;
                }

                if (this.Bounds.Bottom > System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Bottom)
                {
                    // The bottom edge is pulled up the same way. The left and top edges are not
                    // adjusted.
                    this.Top = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Bottom - this.Bounds.Height;
                }

            }
            else
            {
                //
                // Use the position that was retrieved from the registry.
                //
                this.Bounds = windowBounds;
            }
        }

        #endregion

        /// <summary>
        /// Writes the log to a file the user picks, after a fixed two-line header.
        /// </summary>
        private void SaveMenuItem_Click(object sender, System.EventArgs e)
        {
            // Displays a SaveFileDialog so the user can save the contents
            // of the output window.
            SaveFileDialog saveDialog = new SaveFileDialog();
            // DefaultExt is appended when the user types a file name without an extension.
            saveDialog.DefaultExt = "txt";
            saveDialog.Filter = "Text files (*.txt)|*.txt|All files (*.*)|*.*"; 
            saveDialog.FilterIndex = 0;       
            // RestoreDirectory puts the process's current directory back after the dialog closes.
            saveDialog.RestoreDirectory = true; 
            saveDialog.Title = "Save Hardware Debugger Output";
            saveDialog.FileName = "debugger.txt";

            // Cancelling the dialog writes nothing.
            if(saveDialog.ShowDialog() == DialogResult.OK)
            {
                // This StreamWriter constructor creates the file or overwrites an existing one,
                // using UTF-8 by default. The using block flushes and closes it even if a write
                // throws.
                using (System.IO.StreamWriter outputTextStream = new System.IO.StreamWriter(saveDialog.FileName))
                {
                    outputTextStream.WriteLine("TopHAT Hardware Debugger Output");
                    outputTextStream.WriteLine();
                   
                    // Write rather than WriteLine is used because each appended result already
                    // ends with its own newline.
                    outputTextStream.Write(outputText.Text);
                }
            }
        }
    }
}
