/*
 * Lets the user pick statistics counters of one PCI function and watch their values, refreshed on
 * a timer or on demand. The constructor wraps each counter from the function's statistics manager
 * in an AvailableStatItem. The Add action turns chosen counters into MonitoredStatItem rows of the
 * list view, and Remove clears their Monitored flag so they can be added again. Every refresh path
 * ends in UpdateAllValues or in UpdateValues on single rows. Closing the window unregisters it
 * from the navigation window unless that window is rescanning.
 */
using System;
using System.Drawing;
using System.IO;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

using MiriRel;

namespace Tophat
{
	/// <summary>
	/// This window should open up from the navigation window and allow you to view the statistics
	/// that are available for each device / driver.
	/// </summary>
	public class StatManagerWindow : System.Windows.Forms.Form
	{
		private MiriRel.PciFunction function;
		private DeviceNavigationWindow parent;
		private MiriRel.StatisticsManager statManager;

		private System.Windows.Forms.ListView monitoredStatsList;
		private System.Windows.Forms.ColumnHeader columnName;
		private System.Windows.Forms.ColumnHeader columnAdjustedValue;
		private System.Windows.Forms.ColumnHeader columnActualValue;
		private System.Windows.Forms.ColumnHeader columnTime;
		private System.Windows.Forms.Timer updateTimer;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem optionsViewRealValues;
		private System.Windows.Forms.MenuItem menuItem5;
		private System.Windows.Forms.MenuItem actionsAdd;
		private System.Windows.Forms.MenuItem actionsResetAll;
		private System.Windows.Forms.MenuItem menuItem6;
        private System.Windows.Forms.MenuItem menuItem7;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Button updateButton;
		private System.Windows.Forms.NumericUpDown updateFrequency;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.RadioButton updateManual;
		private System.Windows.Forms.RadioButton updateAutomatic;
		private System.Windows.Forms.MenuItem menuItem9;
		private System.Windows.Forms.MenuItem menuItem3;
		private System.Windows.Forms.MenuItem fileClose;
		private System.Windows.Forms.MenuItem fileSaveAsText;
		private System.Windows.Forms.MenuItem actionsRemove;
		private System.Windows.Forms.MenuItem actionsReset;
		private System.Windows.Forms.MenuItem menuItem4;
		private System.Windows.Forms.ColumnHeader columnElapsedValue;

		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Kept in the same order as the names put into the Add dialog, so a selected index in that
		/// dialog is also an index into this list.
		/// </summary>
		private ArrayList availableStatItems = new ArrayList();

		public StatManagerWindow(PciFunction function, DeviceNavigationWindow parent)
		{
			this.function = function;
			this.parent = parent;

			this.statManager = function.StatManager;

			InitializeComponent();

			this.Text = "Statistics Viewer - " + function.LocationString;

			// A width of zero hides the column; OptionsViewRealValues_Click switches it between 0
			// and 105.
			this.columnActualValue.Width = 0;		// We don't want to see this initially

			// The order of StatManager.StatCounters fixes the order of availableStatItems and
			// hence of the Add dialog.
			foreach (StatCounter sc in statManager.StatCounters)
				this.availableStatItems.Add(new AvailableStatItem(sc));

			// Turn on the automatic updates
			this.updateAutomatic.Checked = true;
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
			this.components = new System.ComponentModel.Container();
			this.monitoredStatsList = new System.Windows.Forms.ListView();
			this.columnName = new System.Windows.Forms.ColumnHeader();
			this.columnElapsedValue = new System.Windows.Forms.ColumnHeader();
			this.columnAdjustedValue = new System.Windows.Forms.ColumnHeader();
			this.columnTime = new System.Windows.Forms.ColumnHeader();
			this.columnActualValue = new System.Windows.Forms.ColumnHeader();
			this.updateTimer = new System.Windows.Forms.Timer(this.components);
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.menuItem9 = new System.Windows.Forms.MenuItem();
			this.fileSaveAsText = new System.Windows.Forms.MenuItem();
			this.menuItem3 = new System.Windows.Forms.MenuItem();
			this.fileClose = new System.Windows.Forms.MenuItem();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.actionsAdd = new System.Windows.Forms.MenuItem();
			this.actionsRemove = new System.Windows.Forms.MenuItem();
			this.actionsReset = new System.Windows.Forms.MenuItem();
			this.actionsResetAll = new System.Windows.Forms.MenuItem();
			this.menuItem5 = new System.Windows.Forms.MenuItem();
			this.menuItem6 = new System.Windows.Forms.MenuItem();
			this.menuItem7 = new System.Windows.Forms.MenuItem();
			this.optionsViewRealValues = new System.Windows.Forms.MenuItem();
			this.label1 = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.updateButton = new System.Windows.Forms.Button();
			this.updateFrequency = new System.Windows.Forms.NumericUpDown();
			this.label2 = new System.Windows.Forms.Label();
			this.updateManual = new System.Windows.Forms.RadioButton();
			this.updateAutomatic = new System.Windows.Forms.RadioButton();
			this.menuItem4 = new System.Windows.Forms.MenuItem();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.updateFrequency)).BeginInit();
			this.SuspendLayout();
			// 
			// monitoredStatsList
			// 
			this.monitoredStatsList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.monitoredStatsList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																								 this.columnName,
																								 this.columnElapsedValue,
																								 this.columnAdjustedValue,
																								 this.columnTime,
																								 this.columnActualValue});
			this.monitoredStatsList.FullRowSelect = true;
			this.monitoredStatsList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.monitoredStatsList.Location = new System.Drawing.Point(8, 8);
			this.monitoredStatsList.Name = "monitoredStatsList";
			this.monitoredStatsList.Size = new System.Drawing.Size(432, 192);
			this.monitoredStatsList.TabIndex = 3;
			this.monitoredStatsList.View = System.Windows.Forms.View.Details;
			// 
			// columnName
			// 
			this.columnName.Text = "Name";
			this.columnName.Width = 120;
			// 
			// columnElapsedValue
			// 
			this.columnElapsedValue.Text = "Elapsed Value";
			this.columnElapsedValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.columnElapsedValue.Width = 105;
			// 
			// columnAdjustedValue
			// 
			this.columnAdjustedValue.Text = "Adj. Value";
			this.columnAdjustedValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.columnAdjustedValue.Width = 100;
			// 
			// columnTime
			// 
			this.columnTime.Text = "Elapsed Time";
			this.columnTime.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.columnTime.Width = 88;
			// 
			// columnActualValue
			// 
			this.columnActualValue.Text = "Actual Value";
			this.columnActualValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.columnActualValue.Width = 92;
			// 
			// updateTimer
			// 
			this.updateTimer.Enabled = true;
			this.updateTimer.Interval = 1000;
			this.updateTimer.Tick += new System.EventHandler(this.UpdateTimer_Tick);
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {										   this.menuItem9,
																							  this.menuItem1,
																							  this.menuItem5});
			// 
			// menuItem9
			// 
			this.menuItem9.Index = 0;
			this.menuItem9.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.fileSaveAsText,
																					  this.menuItem3,
																					  this.fileClose});
			this.menuItem9.Text = "File";
			// 
			// fileSaveAsText
			// 
			this.fileSaveAsText.Index = 0;
			this.fileSaveAsText.Text = "Save As &Text";
			this.fileSaveAsText.Click += new System.EventHandler(this.FileSaveAsText_Click);
			// 
			// menuItem3
			// 
			this.menuItem3.Index = 1;
			this.menuItem3.Text = "-";
			// 
			// fileClose
			// 
			this.fileClose.Index = 2;
			this.fileClose.Text = "&Close";
			this.fileClose.Click += new System.EventHandler(this.FileClose_Click);
			// 
			// menuItem1
			// 
			this.menuItem1.Index = 1;
			this.menuItem1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.actionsAdd,
																					  this.actionsRemove,
																					  this.menuItem4,
																					  this.actionsReset,
																					  this.actionsResetAll});
			this.menuItem1.Text = "Actions";
			// 
			// actionsAdd
			// 
			this.actionsAdd.Index = 0;
			this.actionsAdd.Text = "Add";
			this.actionsAdd.Click += new System.EventHandler(this.ActionsAdd_Click);
			// 
			// actionsRemove
			// 
			this.actionsRemove.Index = 1;
			this.actionsRemove.Text = "Remove";
			this.actionsRemove.Click += new System.EventHandler(this.ActionsRemove_Click);
			// 
			// actionsReset
			// 
			this.actionsReset.Index = 3;
			this.actionsReset.Text = "Reset";
			this.actionsReset.Click += new System.EventHandler(this.ActionsReset_Click);
			// 
			// actionsResetAll
			// 
			this.actionsResetAll.Index = 4;
			this.actionsResetAll.Text = "Reset All";
			this.actionsResetAll.Click += new System.EventHandler(this.ActionsResetAll_Click);
			// 
			// menuItem5
			// 
			this.menuItem5.Index = 2;
			this.menuItem5.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.menuItem6,
																					  this.menuItem7,
																					  this.optionsViewRealValues});
			this.menuItem5.Text = "Options";
			// 
			// menuItem6
			// 
			this.menuItem6.Enabled = false;
			this.menuItem6.Index = 0;
			this.menuItem6.Text = "Save List";
			// 
			// menuItem7
			// 
			this.menuItem7.Enabled = false;
			this.menuItem7.Index = 1;
			this.menuItem7.Text = "Load List";
			// 
			// optionsViewRealValues
			// 
			this.optionsViewRealValues.Index = 2;
			this.optionsViewRealValues.Text = "View Real Counter Values";
			this.optionsViewRealValues.Click += new System.EventHandler(this.OptionsViewRealValues_Click);
			// 
			// label1
			// 
			this.label1.Anchor = (System.Windows.Forms.AnchorStyles.Bottom);
			this.label1.Location = new System.Drawing.Point(108, 208);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(240, 32);
			this.label1.TabIndex = 4;
			this.label1.Text = "* The Adj. Value column takes into account the effects of accessing the hardware counters.";
			// 
			// groupBox1
			// 
			this.groupBox1.Anchor = (System.Windows.Forms.AnchorStyles.Bottom);
			this.groupBox1.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.updateButton,
																					this.updateFrequency,
																					this.label2,
																					this.updateManual,
																					this.updateAutomatic});
			this.groupBox1.Location = new System.Drawing.Point(120, 240);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(208, 72);
			this.groupBox1.TabIndex = 5;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Update Frequency";
			// 
			// updateButton
			// 
			this.updateButton.Location = new System.Drawing.Point(88, 40);
			this.updateButton.Name = "updateButton";
			this.updateButton.Size = new System.Drawing.Size(104, 23);
			this.updateButton.TabIndex = 5;
			this.updateButton.Text = "Update";
			this.updateButton.Click += new System.EventHandler(this.UpdateButton_Click);
			// 
			// updateFrequency
			// 
			this.updateFrequency.Location = new System.Drawing.Point(88, 16);
			this.updateFrequency.Maximum = new decimal(new int[] {
																	 60,
																	 0,
																	 0,
																	 0});
			this.updateFrequency.Minimum = new decimal(new int[] {
																	 1,
																	 0,
																	 0,
																	 0});
			this.updateFrequency.Name = "updateFrequency";
			this.updateFrequency.Size = new System.Drawing.Size(56, 20);
			this.updateFrequency.TabIndex = 4;
			this.updateFrequency.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.updateFrequency.Value = new decimal(new int[] {
																   1,
																   0,
																   0,
																   0});
			this.updateFrequency.ValueChanged += new System.EventHandler(this.UpdateFrequency_ValueChanged);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(144, 16);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(48, 20);
			this.label2.TabIndex = 3;
			this.label2.Text = "seconds";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// updateManual
			// 
			this.updateManual.Location = new System.Drawing.Point(8, 40);
			this.updateManual.Name = "updateManual";
			this.updateManual.Size = new System.Drawing.Size(80, 24);
			this.updateManual.TabIndex = 1;
			this.updateManual.Text = "Manual";
			this.updateManual.CheckedChanged += new System.EventHandler(this.UpdateManual_CheckedChanged);
			// 
			// updateAutomatic
			// 
			this.updateAutomatic.Location = new System.Drawing.Point(8, 16);
			this.updateAutomatic.Name = "updateAutomatic";
			this.updateAutomatic.Size = new System.Drawing.Size(80, 24);
			this.updateAutomatic.TabIndex = 0;
			this.updateAutomatic.Text = "Automatic";
			this.updateAutomatic.CheckedChanged += new System.EventHandler(this.UpdateAutomatic_CheckedChanged);
			// 
			// menuItem4
			// 
			this.menuItem4.Index = 2;
			this.menuItem4.Text = "-";
			// 
			// StatManagerWindow
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(448, 341);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.groupBox1,
																		  this.label1,
																		  this.monitoredStatsList});
			this.Menu = this.mainMenu1;
			this.MinimumSize = new System.Drawing.Size(368, 368);
			this.Name = "StatManagerWindow";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Statistics Viewer";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.StatManagerWindow_Closing);
			this.groupBox1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.updateFrequency)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		private void StatManagerWindow_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// While the parent reports Rescanning, the window is not removed from the parent's
			// list of device windows.
			if (parent != null && parent.Rescanning == false)
				parent.RemoveDeviceSpecificWindow(this);
		}

		private void UpdateTimer_Tick(object sender, System.EventArgs e)
		{
			this.UpdateAllValues();
		}
	
		private void OptionsViewRealValues_Click(object sender, System.EventArgs e)
		{
			// The check mark is flipped by hand here, and the column width follows it. The text
			// export writes the actual value column whether it is shown or not.
			if (optionsViewRealValues.Checked == true)
			{
				optionsViewRealValues.Checked = false;
				columnActualValue.Width = 0;
			}
			else
			{
				optionsViewRealValues.Checked = true;
				columnActualValue.Width = 105;
			}
		}

		private void ActionsAdd_Click(object sender, System.EventArgs e)
		{
			StatCounterListWindow scl = new StatCounterListWindow();
			foreach (AvailableStatItem asc in this.availableStatItems)
				scl.CounterList.Items.Add(asc.Name);

			// Only an OK result adds rows. Counters already marked Monitored are skipped, so one
			// counter never gets two rows.
			if (scl.ShowDialog(this) == DialogResult.OK)
				foreach (int x in scl.CounterList.SelectedIndices)
				{
					AvailableStatItem asc = (AvailableStatItem)availableStatItems[x];
					if (asc.Monitored == false)
					{
						asc.Monitored = true;
						MonitoredStatItem msi = new MonitoredStatItem(asc);
						// The affected counters come from the counter's access type and are
						// assigned before ResetBaseValues runs. The row is added to the list only
						// after that.
						msi.AffectedCounters = statManager.GetAffectedCounters(asc.StatCounter.AccessType);
						msi.ResetBaseValues();

						monitoredStatsList.Items.Add(msi);
					}
				}
		}

		private void ActionsResetAll_Click(object sender, System.EventArgs e)
		{
			foreach (MonitoredStatItem msi in monitoredStatsList.Items)
				msi.ResetBaseValues();

			// Refreshes every row at once, so the new baselines show without waiting for the
			// timer.
			this.UpdateAllValues();
		}

		private void UpdateAutomatic_CheckedChanged(object sender, System.EventArgs e)
		{
			if (updateAutomatic.Checked == true)
			{
				// Timer intervals are in milliseconds; the spinner allows 1 to 60 seconds, so a
				// value of 5 gives 5000 ms.
				this.updateTimer.Interval = (int)(updateFrequency.Value * 1000);
				this.updateTimer.Enabled = true;
			}
		}

		private void UpdateManual_CheckedChanged(object sender, System.EventArgs e)
		{
			if (updateManual.Checked == true)
			{
				// With the timer off, rows change only through the Update button, Reset or Reset
				// All.
				this.updateTimer.Enabled = false;
			}
		}

		private void UpdateFrequency_ValueChanged(object sender, System.EventArgs e)
		{
			// The interval is also set in manual mode, where the disabled timer does not tick;
			// switching back to automatic reads the spinner again.
			this.updateTimer.Interval = (int)(updateFrequency.Value * 1000);
		}

		private void UpdateButton_Click(object sender, System.EventArgs e)
		{
			this.UpdateAllValues();
		}

		private void UpdateAllValues()
		{
			foreach (MonitoredStatItem msi in monitoredStatsList.Items)
				msi.UpdateValues();
		}

		private void FileClose_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		private void FileSaveAsText_Click(object sender, System.EventArgs e)
		{
			SaveFileDialog saveFileDialog1 = new SaveFileDialog();

			saveFileDialog1.DefaultExt = "txt";
			saveFileDialog1.Filter = "Text files (*.txt)|*.txt|All files (*.*)|*.*" ;
			saveFileDialog1.FilterIndex = 0 ;
			saveFileDialog1.RestoreDirectory = true ;
			saveFileDialog1.Title = "Save Statistics Counters As Text";
			saveFileDialog1.FileName = "stats.txt";

			if(saveFileDialog1.ShowDialog() == DialogResult.OK)
			{
				// Save the counters to a text file
				Cursor.Current = Cursors.WaitCursor;
				using (StreamWriter sw = new StreamWriter(saveFileDialog1.FileName))
				{
					sw.WriteLine("TopHAT Statistics Counters");
					sw.WriteLine(function.LocationString);
					sw.WriteLine();

					// The name is left-aligned in 20 characters and the other four fields are
					// right-aligned in 22 characters each. The file holds the texts the rows show
					// now and does not read the counters again.
					sw.WriteLine("{0,-20}{1,22}{2,22}{3,22}{4,22}", 
						"Name", "Elapsed Count", "Adjusted Count", "Elapsed Time", "Actual Count");

					sw.WriteLine("------------------------------------------------------------------------------------------------------------");

					foreach (MonitoredStatItem msi in monitoredStatsList.Items)
					{
						// SubItems 1 to 4 follow the column order: elapsed value, adjusted value,
						// elapsed time and actual value.
						sw.WriteLine("{0,-20}{1,22}{2,22}{3,22}{4,22}",
							msi.Text, msi.SubItems[1].Text, msi.SubItems[2].Text, msi.SubItems[3].Text, msi.SubItems[4].Text);
					}
				}
				Cursor.Current = Cursors.Default;
			}
		}

		private void ActionsRemove_Click(object sender, System.EventArgs e)
		{
			if (monitoredStatsList.SelectedItems.Count == 0)
				return;

			foreach (MonitoredStatItem msi in monitoredStatsList.SelectedItems)
			{
				// Clearing Monitored lets the Add dialog offer this counter again.
				msi.AvailItem.Monitored = false;
				monitoredStatsList.Items.Remove(msi);
			}
		}

		private void ActionsReset_Click(object sender, System.EventArgs e)
		{
			if (monitoredStatsList.SelectedItems.Count == 0)
				return;

			foreach (MonitoredStatItem msi in monitoredStatsList.SelectedItems)
			{
				// Resetting first and then updating makes the row show values counted from the new
				// baseline straight away.
				msi.ResetBaseValues();
				msi.UpdateValues();
			}
		}
	}
}
