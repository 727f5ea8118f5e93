/*
 * Lets the user pick an archive date, counts the CDI records from 1/1/1900 up to that date, asks
 * for confirmation, and then has that same CDIs collection archive and purge them under the
 * current user's name. The constructor keeps the shared objects handed over by the parent and
 * shows the current archive date from Parameters. On success the new date is written back to the
 * shared Parameters object and to the label. On failure the error is logged and the form closes.
 * The connection is closed after the count and again after the archive attempt on either path.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using VELLETRA.Data;
using VELLETRA;
using VELLETRA.CDIMonitorObjects;

namespace CDIClient
{
	/// <summary>
	/// Summary description for ArchiveAndPurge.
	/// </summary>
	public class ArchiveAndPurge : ChildFormBase
	{

		#region "Declarations"
			private System.ComponentModel.Container components = null;
			private string applicationPath = "";
			private string errorLogFilePath = "";
			private frmCDIMain parentForm = null;
			private Parameters parameters = null;
			private CDIMonitorUser cdiMonitorUser = null;
			private DatabaseAccess dbAccess = null;
		#endregion

		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox textBox1;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Button btnArchive;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label lblCurrentArchiveDate;

		#region "Constructor"
			public ArchiveAndPurge(Parameters parameters, frmCDIMain parentForm, string applicationPath, CDIMonitorUser cdiMonitorUser, string errorLogFilePath, DatabaseAccess dbAccess)
			{
				InitializeComponent();

				//Set class objects
				this.parameters = parameters;
				this.applicationPath = applicationPath;
				this.parentForm = parentForm;
				this.cdiMonitorUser = cdiMonitorUser;
				this.errorLogFilePath = errorLogFilePath;
				this.dbAccess = dbAccess;

				label1.Text = "To archive and purge CDI data please indicate the archive date and click the 'Archive & Purge' button.\r\n\r\nAll records with admit dates less than or equal to the archive date will be archived and purged.";

				// A stored date at or before 1/1/1900 is shown as "No records archived.";
				// btnArchive_Click rejects that same range on input.
				if (this.parameters.ArchiveDate > new DateTime(1900,1,1))
				{
					lblCurrentArchiveDate.Text=this.parameters.ArchiveDate.ToShortDateString();
				}
				else
				{
					lblCurrentArchiveDate.Text="No records archived.";
				}

			}
		#endregion

		#region "Methods"
			private void btnCancel_Click(object sender, System.EventArgs e)
			{
				Close();
			}

			private void btnArchive_Click(object sender, System.EventArgs e)
			{
				//validate the date
				DateTime archiveDate;
				// Convert.ToDateTime parses with the current culture; empty or unparsable text
				// throws and is reported with the same range message as an out-of-range date.
				try
				{
					archiveDate=Convert.ToDateTime(textBox1.Text);
				}
				catch (Exception)
				{
					MessageBox.Show("Please enter a valid Archive Date that is greater than 1/1/1900 and earlier than " + DateTime.Now.ToShortDateString() + ".","CDI Monitor",MessageBoxButtons.OK,MessageBoxIcon.Error);
					return;
				}

				//test the date
				if (archiveDate <= new DateTime(1900,1,1) || archiveDate > DateTime.Now)
				{
					MessageBox.Show("Please enter a valid Archive Date that is greater than 1/1/1900 and earlier than " + DateTime.Now.ToShortDateString() + ".","CDI Monitor",MessageBoxButtons.OK,MessageBoxIcon.Error);
					return;
				}

                //get the CDIs
                CDIs cdis = new CDIs(dbAccess, new DateTime(1900,1,1),archiveDate);
                dbAccess.CloseConnection();

                //check to see if they want to poceed
				DialogResult result;
				// The count shown is the one loaded just above, and the same collection is the one
				// archived afterwards; Yes is the default button.
				result = MessageBox.Show("Are you sure you want to archive and purge the " + cdis.Count.ToString()+ " records the are prior to " + archiveDate.ToShortDateString() +"?","CDI Monitor",MessageBoxButtons.YesNo,MessageBoxIcon.Question,MessageBoxDefaultButton.Button1);
				if (result == DialogResult.No)
				{
					MessageBox.Show("Archive and purge canceled.","CDI Monitor",MessageBoxButtons.OK,MessageBoxIcon.Warning);
					return;
				}

				// parameters.ArchiveDate and the label change only after cdis.ArchiveAndPurge
				// returns, so a thrown exception leaves both at their old values.
				try
				{
					//perform the archive
					this.Cursor=Cursors.WaitCursor;
					cdis.ArchiveAndPurge(cdiMonitorUser.UserName);
					parameters.ArchiveDate = archiveDate;
					dbAccess.CloseConnection();
					// The form stays open after success, and Cancel is relabelled Close.
					btnCancel.Text="Close";
					btnCancel.Focus();
					lblCurrentArchiveDate.Text=archiveDate.ToShortDateString();
					MessageBox.Show("The archive and purge has completed succesfully.","CDI Monitor",MessageBoxButtons.OK,MessageBoxIcon.Warning);
					this.Cursor=Cursors.Default;
				}
				catch (Exception ex)
				{
					// The log entry records the exception message and the user; the connection is
					// then closed, the cursor restored and the form closed.
					ErrorLog.LogError(errorLogFilePath, "CDI Monitor","The following error occurred while executing the CDIs.ArchiveAndPurge() method: " + ex.Message,cdiMonitorUser.UserName);
					MessageBox.Show("An error occurred archiving and purging.  No records have been archived or purged.  Please contact Contoso Support to resolve the issue."
						,"CDI Monitor",MessageBoxButtons.OK,MessageBoxIcon.Warning);
					dbAccess.CloseConnection();
					this.Cursor=Cursors.Default;
					Close();
				}
			}
		#endregion

		#region "Component Designer generated code"
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
		
			// Designer components are released only on an explicit dispose, not from the finalizer
			// path.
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ArchiveAndPurge));
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.btnArchive = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.label4 = new System.Windows.Forms.Label();
			this.lblCurrentArchiveDate = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// label2
			// 
			this.label2.Font = new System.Drawing.Font("Arial", 12F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label2.Location = new System.Drawing.Point(16, 8);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(240, 23);
			this.label2.TabIndex = 5;
			this.label2.Text = "Archive && Purge Records";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 40);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(336, 64);
			this.label1.TabIndex = 6;
			this.label1.Text = "label1";
			// 
			// textBox1
			// 
			this.textBox1.Location = new System.Drawing.Point(184, 148);
			this.textBox1.Name = "textBox1";
			this.textBox1.TabIndex = 7;
			this.textBox1.Text = "";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(72, 152);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(104, 16);
			this.label3.TabIndex = 8;
			this.label3.Text = "Archive Date:";
			// 
			// btnArchive
			// 
			this.btnArchive.Location = new System.Drawing.Point(64, 184);
			this.btnArchive.Name = "btnArchive";
			this.btnArchive.Size = new System.Drawing.Size(112, 23);
			this.btnArchive.TabIndex = 9;
			this.btnArchive.Text = "Archive && Purge";
			this.btnArchive.Click += new System.EventHandler(this.btnArchive_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Location = new System.Drawing.Point(184, 184);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(112, 23);
			this.btnCancel.TabIndex = 10;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(72, 120);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(120, 16);
			this.label4.TabIndex = 11;
			this.label4.Text = "Current Archive Date:";
			// 
			// lblCurrentArchiveDate
			// 
			this.lblCurrentArchiveDate.Location = new System.Drawing.Point(184, 120);
			this.lblCurrentArchiveDate.Name = "lblCurrentArchiveDate";
			this.lblCurrentArchiveDate.Size = new System.Drawing.Size(120, 16);
			this.lblCurrentArchiveDate.TabIndex = 12;
			// 
			// ArchiveAndPurge
			// 
			this.AcceptButton = this.btnArchive;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(368, 214);
			this.Controls.Add(this.lblCurrentArchiveDate);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnArchive);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.textBox1);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.label2);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "ArchiveAndPurge";
			this.Text = "CDI Monitor Archive & Purge";
			this.ResumeLayout(false);

		}
		#endregion

		#endregion
	}
}
