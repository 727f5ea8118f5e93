using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace CDIClient
{
	/// <summary>
	/// Non-modal notice shown while DatabaseUpdate.exe runs. The UI thread is blocked during the
	/// update, so the form holds static labels only and is painted once by the caller's Refresh.
	/// </summary>
	public class frmDatabaseUpdateSplash : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblTitle;
		private System.Windows.Forms.Label lblMessage;
		private System.ComponentModel.Container components = null;

		public frmDatabaseUpdateSplash()
		{
			InitializeComponent();
		}

		/// <summary>
		/// The caller blocks right after Refresh, so the messages that map and expose the new
		/// window are handled here first; otherwise it would stay blank until the update ends.
		/// </summary>
		public override void Refresh()
		{
			Application.DoEvents();
			base.Refresh();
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
			this.lblMessage = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// lblTitle
			// 
			this.lblTitle.Font = new System.Drawing.Font("Arial", 12F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblTitle.Location = new System.Drawing.Point(16, 16);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(328, 24);
			this.lblTitle.TabIndex = 0;
			this.lblTitle.Text = "CDI Monitor Database Update";
			this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblMessage
			// 
			this.lblMessage.Location = new System.Drawing.Point(16, 56);
			this.lblMessage.Name = "lblMessage";
			this.lblMessage.Size = new System.Drawing.Size(328, 48);
			this.lblMessage.TabIndex = 1;
			this.lblMessage.Text = "The CDI Monitor database is being updated to the current version.  This may take several minutes.  Please wait...";
			this.lblMessage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// frmDatabaseUpdateSplash
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(360, 120);
			this.ControlBox = false;
			this.Controls.Add(this.lblTitle);
			this.Controls.Add(this.lblMessage);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Name = "frmDatabaseUpdateSplash";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "";
			this.TopMost = true;
			this.ResumeLayout(false);

		}
		#endregion
	}
}
