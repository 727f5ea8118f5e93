/*
 * Shows a query e-mail exactly as it was sent, with its send date appended to the title, in a
 * read-only box. Close and Escape, through CancelButton, both close the form.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace CDIClient
{
	/// <summary>
	/// Read-only view of a query e-mail as it was sent (the text frmBase stores in
	/// SentEmailMessage).
	/// </summary>
	public class frmQueryEmailViewer : ChildFormBase
	{
		private System.Windows.Forms.Label lblTitle;
		private System.Windows.Forms.TextBox txtMessage;
		private System.Windows.Forms.Button btnClose;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public frmQueryEmailViewer(DateTime emailDate, string sentEmailMessage)
		{
			InitializeComponent();
			// += appends to the designer title "Query Email Sent ", whose trailing space separates
			// it from the date, formatted by DateTime.ToString in the current culture.
			this.lblTitle.Text += emailDate.ToString();
			this.txtMessage.Text = sentEmailMessage;
		}

		/// <summary>
		/// btnClose has no DialogResult, so this handler closes the form itself; Escape reaches it
		/// because CancelButton clicks the same button.
		/// </summary>
		private void btnClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		#region Clean up resources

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

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblTitle = new System.Windows.Forms.Label();
			this.txtMessage = new System.Windows.Forms.TextBox();
			this.btnClose = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblTitle
			// 
			this.lblTitle.Font = new System.Drawing.Font("Arial", 12F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblTitle.Location = new System.Drawing.Point(16, 16);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(544, 23);
			this.lblTitle.TabIndex = 0;
			this.lblTitle.Text = "Query Email Sent ";
			// 
			// txtMessage
			// 
			this.txtMessage.Location = new System.Drawing.Point(16, 48);
			this.txtMessage.Multiline = true;
			this.txtMessage.Name = "txtMessage";
			this.txtMessage.ReadOnly = true;
			this.txtMessage.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtMessage.Size = new System.Drawing.Size(544, 320);
			this.txtMessage.TabIndex = 1;
			// 
			// btnClose
			// 
			this.btnClose.Location = new System.Drawing.Point(236, 384);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(104, 23);
			this.btnClose.TabIndex = 2;
			this.btnClose.Text = "Close";
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// frmQueryEmailViewer
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnClose;
			this.ClientSize = new System.Drawing.Size(576, 416);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.txtMessage);
			this.Controls.Add(this.lblTitle);
			this.Name = "frmQueryEmailViewer";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "CDI Monitor - Sent Query Email";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
