using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace CDIClient
{
	/// <summary>
	/// Modal splash shown first from CDIMain_Load. It closes itself when its timer ticks, with a
	/// result of OK so that startup goes on; the caller ends the program only on Cancel.
	/// </summary>
	public class frmSplash : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblTitle;
		private System.Windows.Forms.Label lblCompany;
		private System.Windows.Forms.Label lblVersion;
		private System.Windows.Forms.Label lblLoading;
		private System.Windows.Forms.Timer splashTimer;
		private System.ComponentModel.IContainer components;

		public frmSplash(string errorLogPath, frmCDIMain parentForm)
		{
			InitializeComponent();

			// The version is read the same way as in frmAbout; a failure only leaves the label
			// blank, the splash itself must not stop startup.
			try
			{
				lblVersion.Text = "Version: " + System.Windows.Forms.Application.ProductVersion.ToString();
			}
			catch (Exception ex)
			{
				VELLETRA.ErrorLog.LogError(errorLogPath, "CDI Monitor", "The following error occurred while showing the splash screen: " + ex.Message, "User Not Established - Splash Screen");
				lblVersion.Text = "";
			}
		}

		private void splashTimer_Tick(object sender, System.EventArgs e)
		{
			// Setting DialogResult closes the modal splash; any value but Cancel lets startup go on.
			splashTimer.Stop();
			this.DialogResult = DialogResult.OK;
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
			this.components = new System.ComponentModel.Container();
			this.lblTitle = new System.Windows.Forms.Label();
			this.lblCompany = new System.Windows.Forms.Label();
			this.lblVersion = new System.Windows.Forms.Label();
			this.lblLoading = new System.Windows.Forms.Label();
			this.splashTimer = new System.Windows.Forms.Timer(this.components);
			this.SuspendLayout();
			// 
			// lblTitle
			// 
			this.lblTitle.Font = new System.Drawing.Font("Arial", 20F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblTitle.Location = new System.Drawing.Point(16, 24);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(328, 40);
			this.lblTitle.TabIndex = 0;
			this.lblTitle.Text = "CDI Monitor";
			this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblCompany
			// 
			this.lblCompany.Font = new System.Drawing.Font("Arial", 12F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblCompany.Location = new System.Drawing.Point(16, 72);
			this.lblCompany.Name = "lblCompany";
			this.lblCompany.Size = new System.Drawing.Size(328, 24);
			this.lblCompany.TabIndex = 1;
			this.lblCompany.Text = "by Fenlenor Consulting, Inc.";
			this.lblCompany.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblVersion
			// 
			this.lblVersion.Location = new System.Drawing.Point(16, 112);
			this.lblVersion.Name = "lblVersion";
			this.lblVersion.Size = new System.Drawing.Size(328, 20);
			this.lblVersion.TabIndex = 2;
			this.lblVersion.Text = "Version";
			this.lblVersion.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblLoading
			// 
			this.lblLoading.Location = new System.Drawing.Point(16, 144);
			this.lblLoading.Name = "lblLoading";
			this.lblLoading.Size = new System.Drawing.Size(328, 20);
			this.lblLoading.TabIndex = 3;
			this.lblLoading.Text = "Loading...";
			this.lblLoading.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// splashTimer
			// 
			this.splashTimer.Enabled = true;
			this.splashTimer.Interval = 2500;
			this.splashTimer.Tick += new System.EventHandler(this.splashTimer_Tick);
			// 
			// frmSplash
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(360, 184);
			this.ControlBox = false;
			this.Controls.Add(this.lblTitle);
			this.Controls.Add(this.lblCompany);
			this.Controls.Add(this.lblVersion);
			this.Controls.Add(this.lblLoading);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Name = "frmSplash";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
