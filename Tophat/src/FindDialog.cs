/*
 * A fixed-size modal form with a text box, a check box and two buttons. Enter triggers the Find
 * button (AcceptButton) and Escape the Cancel button (CancelButton), closing the dialog with
 * DialogResult.OK or Cancel; the caller reads SearchText and StartTop afterwards.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Tophat
{
	/// <summary>
	/// Asks for the text of a register name to find, and whether to search from the top.
	/// </summary>
	public class FindDialog : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox searchText;
		private System.Windows.Forms.CheckBox startTopCheckBox;
		private System.Windows.Forms.Button okButton;
		private System.Windows.Forms.Button cancelButton;

		/// <summary>
		/// InitializeComponent never assigns this, so it stays null and Dispose skips it.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public FindDialog()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		public string SearchText
		{
			// Reads and writes the text box directly, so a value set before the dialog is shown
			// becomes its initial text.
			get { return searchText.Text; }
			set { searchText.Text = value; }
		}

		/// <summary>
		/// True to search from the first register rather than after the selected one.
		/// </summary>
		public bool StartTop
		{
			get { return startTopCheckBox.Checked; }
			set { startTopCheckBox.Checked = value; }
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
			this.label1 = new System.Windows.Forms.Label();
			this.searchText = new System.Windows.Forms.TextBox();
			this.startTopCheckBox = new System.Windows.Forms.CheckBox();
			this.okButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(64, 20);
			this.label1.TabIndex = 0;
			this.label1.Text = "Find what:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// searchText
			// 
			this.searchText.Location = new System.Drawing.Point(72, 8);
			this.searchText.Name = "searchText";
			this.searchText.Size = new System.Drawing.Size(200, 20);
			this.searchText.TabIndex = 1;
			this.searchText.Text = "";
			// 
			// startTopCheckBox
			// 
			this.startTopCheckBox.Location = new System.Drawing.Point(72, 36);
			this.startTopCheckBox.Name = "startTopCheckBox";
			this.startTopCheckBox.Size = new System.Drawing.Size(200, 20);
			this.startTopCheckBox.TabIndex = 2;
			this.startTopCheckBox.Text = "Start at the top";
			// 
			// okButton
			// 
			this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.okButton.Location = new System.Drawing.Point(116, 64);
			this.okButton.Name = "okButton";
			this.okButton.TabIndex = 3;
			this.okButton.Text = "Find";
			// 
			// cancelButton
			// 
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Location = new System.Drawing.Point(196, 64);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.TabIndex = 4;
			this.cancelButton.Text = "Cancel";
			// 
			// FindDialog
			// 
			this.AcceptButton = this.okButton;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.cancelButton;
			this.ClientSize = new System.Drawing.Size(280, 95);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.cancelButton,
																		  this.okButton,
																		  this.startTopCheckBox,
																		  this.searchText,
																		  this.label1});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FindDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Find Register";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
