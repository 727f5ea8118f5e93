using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace CDIClient
{
	/// <summary>
	/// Summary description for frmAbout.
	/// </summary>
	public class frmAbout : ChildFormBase
	{
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Label lblVersion;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox textBox1;
		private System.Windows.Forms.Label lblCopyright;
		private System.Windows.Forms.Label label2;
		private System.ComponentModel.Container components = null;

		public frmAbout()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			//
			// Update about box with correct versioning information.
			//
			lblVersion.Text = "Version: " + System.Windows.Forms.Application.ProductVersion.ToString();
			lblCopyright.Text = "Copyright 2003 - " + DateTime.Now.Year.ToString() +  " Fenlenor Consulting, Inc.\n" + "All rights reserved.";
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The components container is released only on an explicit Dispose, not from the
			// finalizer path.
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof (frmAbout));
			this.btnOK = new System.Windows.Forms.Button();
			this.lblCopyright = new System.Windows.Forms.Label();
			this.lblVersion = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(104, 272);
			this.btnOK.Name = "btnOK";
			this.btnOK.TabIndex = 6;
			this.btnOK.Text = "OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// lblCopyright
			// 
			this.lblCopyright.Location = new System.Drawing.Point(16, 88);
			this.lblCopyright.Name = "lblCopyright";
			this.lblCopyright.Size = new System.Drawing.Size(264, 32);
			this.lblCopyright.TabIndex = 8;
			this.lblCopyright.Text = "Copyright (c) 2003 VELLETRA Corporation.";
			// 
			// lblVersion
			// 
			this.lblVersion.Location = new System.Drawing.Point(16, 64);
			this.lblVersion.Name = "lblVersion";
			this.lblVersion.Size = new System.Drawing.Size(264, 20);
			this.lblVersion.TabIndex = 9;
			this.lblVersion.Text = "Version";
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label1.Location = new System.Drawing.Point(16, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(264, 16);
			this.label1.TabIndex = 10;
			this.label1.Text = "CDI Monitor";
			// 
			// textBox1
			// 
			this.textBox1.BackColor = System.Drawing.Color.White;
			this.textBox1.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.textBox1.ForeColor = System.Drawing.Color.Black;
			this.textBox1.Location = new System.Drawing.Point(16, 120);
			this.textBox1.Multiline = true;
			this.textBox1.Name = "textBox1";
			this.textBox1.ReadOnly = true;
			this.textBox1.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.textBox1.Size = new System.Drawing.Size(264, 144);
			this.textBox1.TabIndex = 11;
			this.textBox1.Text = @"Disclaimer Notice:  Information contained in the Fenlenor Consulting CDI Monitor TM shall be utilized for assisting clinicians in the efficient and accurate assignment of a draft, working DRG for documentation improvement purposes, tracking of concurrent and retrospective queries, physician under-documentation, and to determine the approximate amount of reimbursement a hospital may receive for a traditional pay Medicare patient.  The Fenlenor Consulting CDI Monitor TM is a simple to use tool and is built around the utilization of clinical, not coding terminology.  The Fenlenor Consulting CDI Monitor TM is intended to be utilized for DRG assignment in a draft working and tracking capacity and not for billing purposes.  All information contained in the Fenlenor Consulting CDI Monitor TM must be verified by the HIM professional utilizing complete documentation within the medical record prior to final code selection. The provider has the ultimate responsibility for ensuring a compliant query process. Further, the provider has the ultimate responsibility for accurate and compliant coding and billing, utilizing official coding guidelines.";
			// 
			// label2
			// 
			this.label2.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label2.Location = new System.Drawing.Point(16, 32);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(264, 32);
			this.label2.TabIndex = 12;
			this.label2.Text = "by Fenlenor Consulting, Inc.";
			// 
			// frmAbout
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(292, 303);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.lblCopyright);
			this.Controls.Add(this.lblVersion);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.textBox1);
			this.Controls.Add(this.label2);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MaximumSize = new System.Drawing.Size(300, 330);
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(300, 330);
			this.Name = "frmAbout";
			this.Text = "About CDI Monitor";
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// btnOK is also the AcceptButton, so pressing Enter closes the dialog the same way.
		/// </summary>
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
	}
}
