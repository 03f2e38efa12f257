/*
 * Fixed-border dialog that asks for a register name. It has no control box, and its OK button is
 * both the AcceptButton and sets DialogResult.OK, so Enter or OK closes it. The caller then reads
 * RegisterName.
 */
namespace Tophat {
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;

	public class UnformattedRegisterNameDialog : System.Windows.Forms.Form {
		
		/// <summary>
		/// Reads the text box directly; if nothing was typed, it is empty.
		/// </summary>
		public string RegisterName {
			get {
				return registerNameText.Text;
			}
		}

		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox registerNameText;
		private System.Windows.Forms.Button okButton;

		private System.ComponentModel.Container components = null;

		public UnformattedRegisterNameDialog() {

			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if( disposing ) {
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
		private void InitializeComponent() {
			this.label1 = new System.Windows.Forms.Label();
			this.registerNameText = new System.Windows.Forms.TextBox();
			this.okButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(32, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(160, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "Enter a name for this register:";
			// 
			// registerNameText
			// 
			this.registerNameText.Location = new System.Drawing.Point(32, 32);
			this.registerNameText.Name = "registerNameText";
			this.registerNameText.Size = new System.Drawing.Size(160, 20);
			this.registerNameText.TabIndex = 1;
			this.registerNameText.Text = "";
			// 
			// okButton
			// 
			this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.okButton.Location = new System.Drawing.Point(72, 64);
			this.okButton.Name = "okButton";
			this.okButton.TabIndex = 2;
			this.okButton.Text = "OK";
			// 
			// UnformattedRegisterNameDialog
			// 
			this.AcceptButton = this.okButton;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(226, 103);
			this.ControlBox = false;
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.okButton,
																		  this.registerNameText,
																		  this.label1});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "UnformattedRegisterNameDialog";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Register Name";
			this.ResumeLayout(false);

		}
		#endregion

	}
}
