/*
 * Modal form that collects a register offset typed in hexadecimal. The caller sets RegisterOffset
 * to prefill the box, shows the dialog and reads RegisterOffset back after Go To closes it with
 * DialogResult.OK. Enter and Escape map to the two buttons.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;

namespace Tophat
{
	/// <summary>
	/// Asks for a register offset, in hex.
	/// </summary>
	public class GotoDialog : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox offsetText;
		private System.Windows.Forms.Button okButton;
		private System.Windows.Forms.Button cancelButton;

		private System.ComponentModel.Container components = null;

		public GotoDialog()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// The setter fills the text box; the getter reads it, or gives 0 when it holds no hex
		/// number.
		/// </summary>
		public int RegisterOffset
		{
			get
			{
				int offset;
				// HexNumber accepts no 0x prefix or sign, so "0x10" or "-5" give 0. MaxLength 7
				// caps typed input at FFFFFFF, which stays positive in an int.
				if (Int32.TryParse(offsetText.Text, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out offset))
				{
					return offset;
				}
				return 0;
			}
			// Writes uppercase hex without a prefix: 0x10E becomes "10E", which the getter parses
			// back to 0x10E.
			set { offsetText.Text = value.ToString("X"); }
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
			this.offsetText = new System.Windows.Forms.TextBox();
			this.okButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(80, 20);
			this.label1.TabIndex = 0;
			this.label1.Text = "Offset (Hex):";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// offsetText
			// 
			this.offsetText.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.offsetText.Location = new System.Drawing.Point(88, 8);
			this.offsetText.MaxLength = 7;
			this.offsetText.Name = "offsetText";
			this.offsetText.Size = new System.Drawing.Size(96, 20);
			this.offsetText.TabIndex = 1;
			this.offsetText.Text = "";
			// 
			// okButton
			// 
			this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.okButton.Location = new System.Drawing.Point(28, 40);
			this.okButton.Name = "okButton";
			this.okButton.TabIndex = 2;
			this.okButton.Text = "Go To";
			// 
			// cancelButton
			// 
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Location = new System.Drawing.Point(108, 40);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.TabIndex = 3;
			this.cancelButton.Text = "Cancel";
			// 
			// GotoDialog
			// 
			this.AcceptButton = this.okButton;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.cancelButton;
			this.ClientSize = new System.Drawing.Size(192, 71);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.cancelButton,
																		  this.okButton,
																		  this.offsetText,
																		  this.label1});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "GotoDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Go To Register";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
