/*
 * Prompts for a client ID and leaves the outcome in the public clientID field. OK closes the
 * dialog even when the entry is rejected, so callers judge the result by clientID rather than by
 * DialogResult.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace CDIClient
{
	/// <summary>
	/// Asks for the VELNOMEX client ID the first time the monitor runs against a database.
	/// </summary>
	public class frmClientID : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblTitle;
		private System.Windows.Forms.Label lblInstructions;
		private System.Windows.Forms.Label lblClientID;
		private System.Windows.Forms.TextBox txtClientID;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// The client ID entered. It stays 0 when the form is cancelled or the entry is not a
		/// whole number above 0; frmCDIMain then ends the program.
		/// </summary>
		public int clientID = 0;

		public frmClientID()
		{
			InitializeComponent();
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			int enteredID;
			// The text is trimmed before parsing: " 42 " gives 42, while "0", "-5", "abc" or a
			// ten-digit value above Int32.MaxValue such as 9999999999 fail and give 0.
			if (Int32.TryParse(txtClientID.Text.Trim(), out enteredID) && enteredID > 0)
			{
				clientID = enteredID;
			}
			else
			{
				clientID = 0;
			}
			this.DialogResult = DialogResult.OK;
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			clientID = 0;
			// Cleared on Cancel as well, so a value set on the public field before the dialog
			// opened is not returned.
			this.DialogResult = DialogResult.Cancel;
		}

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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblTitle = new System.Windows.Forms.Label();
			this.lblInstructions = new System.Windows.Forms.Label();
			this.lblClientID = new System.Windows.Forms.Label();
			this.txtClientID = new System.Windows.Forms.TextBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblTitle
			// 
			this.lblTitle.Font = new System.Drawing.Font("Arial", 12F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblTitle.Location = new System.Drawing.Point(16, 8);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(296, 23);
			this.lblTitle.TabIndex = 0;
			this.lblTitle.Text = "CDI Monitor Client ID";
			// 
			// lblInstructions
			// 
			this.lblInstructions.Location = new System.Drawing.Point(16, 40);
			this.lblInstructions.Name = "lblInstructions";
			this.lblInstructions.Size = new System.Drawing.Size(296, 48);
			this.lblInstructions.TabIndex = 1;
			this.lblInstructions.Text = "This database has no client ID yet.  Please enter the client ID supplied by VELNOMEX and click 'OK'.";
			// 
			// lblClientID
			// 
			this.lblClientID.Location = new System.Drawing.Point(16, 100);
			this.lblClientID.Name = "lblClientID";
			this.lblClientID.Size = new System.Drawing.Size(72, 16);
			this.lblClientID.TabIndex = 2;
			this.lblClientID.Text = "Client ID:";
			// 
			// txtClientID
			// 
			this.txtClientID.Location = new System.Drawing.Point(96, 96);
			this.txtClientID.MaxLength = 10;
			this.txtClientID.Name = "txtClientID";
			this.txtClientID.Size = new System.Drawing.Size(120, 20);
			this.txtClientID.TabIndex = 3;
			this.txtClientID.Text = "";
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(136, 136);
			this.btnOK.Name = "btnOK";
			this.btnOK.TabIndex = 4;
			this.btnOK.Text = "OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Location = new System.Drawing.Point(224, 136);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.TabIndex = 5;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// frmClientID
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(320, 172);
			this.Controls.Add(this.lblTitle);
			this.Controls.Add(this.lblInstructions);
			this.Controls.Add(this.lblClientID);
			this.Controls.Add(this.txtClientID);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmClientID";
			this.Text = "CDI Monitor Client ID";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
