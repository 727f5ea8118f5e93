/*
 * Shows two text logs in a fixed-size dialog, one per tab, and lets the user truncate either file
 * after a Yes/No confirmation. The constructor reads the application error log from
 * errorFileLogPath and the import log from CDIImport.log joined straight onto applicationPath. A
 * missing or zero-length file shows the placeholder "The log is empty.". A read or write failure
 * is passed to ErrorLog.LogError and replaces that tab's text with an error message. The clear
 * handlers rewrite the same two paths the constructor read.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using VELLETRA;

namespace CDIClient
{
	/// <summary>
	/// Summary description for frmErrorLogs.
	/// </summary>
	public class frmErrorLogs : ChildFormBase
	{
		#region Properties


		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.TabPage tabPage2;
		private System.Windows.Forms.TextBox txtApplicationLog;
		private System.Windows.Forms.TextBox txtDataImportLog;
		private System.Windows.Forms.Button btnClose;
		private System.Windows.Forms.Button btnClearApplicationLog;
		private System.Windows.Forms.Button btnClearImportLog;
		
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private string applicationPath;
		private string errorFileLogPath;
		#endregion

		#region Constructor/Destructor
		private System.Windows.Forms.Label lblTitle;
		private string userName;
		
		/// <summary>
		/// The three arguments are stored before any file is read, because the catch blocks and
		/// both clear handlers depend on these fields. Each log is read in its own try block, so a
		/// failure on one tab still lets the other tab load.
		/// </summary>
		public frmErrorLogs(string applicationPath, string errorFileLogPath, string userName)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			
			this.applicationPath = applicationPath;
			this.errorFileLogPath = errorFileLogPath;
			this.userName = userName;
			// Check that the error log exists

			try
			{
				
				if (File.Exists(this.errorFileLogPath))
				{

					// The whole file is loaded into the read-only box in one call.
					StreamReader sr = new StreamReader(this.errorFileLogPath);
					txtApplicationLog.Text = sr.ReadToEnd();
					sr.Close();
					// A file that exists but has zero length reads as an empty string, so it gets
					// the same placeholder as a missing file.
					if (this.txtApplicationLog.Text == "") 
					{
						txtApplicationLog.Text = "The log is empty.";
					}
				}
				else 
				{
					txtApplicationLog.Text = "The log is empty.";
				}
			}
			catch (Exception ex)
			{
				// The failure is written to the application log path under the user name passed
				// in, and the tab shows the error message instead of log text.
				ErrorLog.LogError(this.errorFileLogPath,"CDI Monitor","The following error occurred trying to display the error log in the settings form of the CDI Monitor: " + ex.Message, this.userName);
				txtApplicationLog.Text = "An error occurred opening the error log.  Please contact VELNOMEX support to resolve the issue.";
			}
			try 
			{
				// The path is plain concatenation, so applicationPath must end with a separator:
				// "C:\CDI\" gives "C:\CDI\CDIImport.log", while "C:\CDI" would give
				// "C:\CDICDIImport.log".
				if (File.Exists(this.applicationPath + "CDIImport.log"))
				{
					StreamReader sr = new StreamReader(this.applicationPath + "CDIImport.log");
					txtDataImportLog.Text = sr.ReadToEnd();
					sr.Close();
					if (txtDataImportLog.Text == "")
					{
						txtDataImportLog.Text = "The log is empty.";
					}
				}
				else 
				{
					txtDataImportLog.Text = "The log is empty.";
				}
			}
			catch (Exception ex)
			{
				ErrorLog.LogError(this.errorFileLogPath,"CDI Monitor","The following error occurred trying to display the error log in the settings form of the CDI Monitor: " + ex.Message, this.userName);
				txtDataImportLog.Text = "An error occurred opening the error log.  Please contact VELNOMEX support to resolve the issue.";
			}


		}
		#endregion 
		#region Events
		/// <summary>
		/// btnClose is also the form's AcceptButton, so pressing Enter closes the dialog too.
		/// </summary>
		private void btnClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
		#endregion 

		#region Windows Form Designer generated code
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
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmErrorLogs));
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.txtApplicationLog = new System.Windows.Forms.TextBox();
			this.btnClearApplicationLog = new System.Windows.Forms.Button();
			this.tabPage2 = new System.Windows.Forms.TabPage();
			this.txtDataImportLog = new System.Windows.Forms.TextBox();
			this.btnClearImportLog = new System.Windows.Forms.Button();
			this.btnClose = new System.Windows.Forms.Button();
			this.lblTitle = new System.Windows.Forms.Label();
			this.tabControl1.SuspendLayout();
			this.tabPage1.SuspendLayout();
			this.tabPage2.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.tabPage1);
			this.tabControl1.Controls.Add(this.tabPage2);
			this.tabControl1.Location = new System.Drawing.Point(16, 40);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(528, 344);
			this.tabControl1.TabIndex = 0;
			// 
			// tabPage1
			// 
			this.tabPage1.Controls.Add(this.txtApplicationLog);
			this.tabPage1.Controls.Add(this.btnClearApplicationLog);
			this.tabPage1.Location = new System.Drawing.Point(4, 22);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Size = new System.Drawing.Size(520, 318);
			this.tabPage1.TabIndex = 0;
			this.tabPage1.Text = "Application Log";
			// 
			// txtApplicationLog
			// 
			this.txtApplicationLog.BackColor = System.Drawing.Color.White;
			this.txtApplicationLog.Location = new System.Drawing.Point(8, 8);
			this.txtApplicationLog.Multiline = true;
			this.txtApplicationLog.Name = "txtApplicationLog";
			this.txtApplicationLog.ReadOnly = true;
			this.txtApplicationLog.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.txtApplicationLog.Size = new System.Drawing.Size(504, 272);
			this.txtApplicationLog.TabIndex = 0;
			this.txtApplicationLog.Text = "";
			// 
			// btnClearApplicationLog
			// 
			this.btnClearApplicationLog.Location = new System.Drawing.Point(196, 288);
			this.btnClearApplicationLog.Name = "btnClearApplicationLog";
			this.btnClearApplicationLog.Size = new System.Drawing.Size(128, 23);
			this.btnClearApplicationLog.TabIndex = 2;
			this.btnClearApplicationLog.Text = "Clear Application Log";
			this.btnClearApplicationLog.Click += new System.EventHandler(this.btnClearApplicationLog_Click);
			// 
			// tabPage2
			// 
			this.tabPage2.Controls.Add(this.txtDataImportLog);
			this.tabPage2.Controls.Add(this.btnClearImportLog);
			this.tabPage2.Location = new System.Drawing.Point(4, 22);
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.Size = new System.Drawing.Size(520, 318);
			this.tabPage2.TabIndex = 1;
			this.tabPage2.Text = "Data Import Log";
			// 
			// txtDataImportLog
			// 
			this.txtDataImportLog.BackColor = System.Drawing.Color.White;
			this.txtDataImportLog.Location = new System.Drawing.Point(8, 8);
			this.txtDataImportLog.Multiline = true;
			this.txtDataImportLog.Name = "txtDataImportLog";
			this.txtDataImportLog.ReadOnly = true;
			this.txtDataImportLog.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.txtDataImportLog.Size = new System.Drawing.Size(512, 272);
			this.txtDataImportLog.TabIndex = 0;
			this.txtDataImportLog.Text = "";
			// 
			// btnClearImportLog
			// 
			this.btnClearImportLog.Location = new System.Drawing.Point(196, 288);
			this.btnClearImportLog.Name = "btnClearImportLog";
			this.btnClearImportLog.Size = new System.Drawing.Size(128, 23);
			this.btnClearImportLog.TabIndex = 2;
			this.btnClearImportLog.Text = "Clear Import Log";
			this.btnClearImportLog.Click += new System.EventHandler(this.btnClearImportLog_Click);
			// 
			// btnClose
			// 
			this.btnClose.Location = new System.Drawing.Point(216, 392);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(128, 23);
			this.btnClose.TabIndex = 1;
			this.btnClose.Text = "Close";
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// lblTitle
			// 
			this.lblTitle.Font = new System.Drawing.Font("Arial", 12F, (System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic), System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblTitle.Location = new System.Drawing.Point(16, 8);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(528, 23);
			this.lblTitle.TabIndex = 2;
			this.lblTitle.Text = "CDI Monitor Application Logs";
			// 
			// frmErrorLogs
			// 
			this.AcceptButton = this.btnClose;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(560, 429);
			this.Controls.Add(this.lblTitle);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.tabControl1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MaximumSize = new System.Drawing.Size(568, 456);
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(568, 456);
			this.Name = "frmErrorLogs";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "CDI Monitor Application Logs";
			this.tabControl1.ResumeLayout(false);
			this.tabPage1.ResumeLayout(false);
			this.tabPage2.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Answering No leaves both the file and the text box untouched. On Yes, an existing file
		/// is opened with append set to false and written empty, which truncates it to zero length.
		/// A missing file is not created; the box just shows the placeholder.
		/// </summary>
		private void btnClearApplicationLog_Click(object sender, System.EventArgs e)
		{
			if (MessageBox.Show("Do you really want to clear the Application Log? It will permanently delete the log.","Clear Log Confirmation",MessageBoxButtons.YesNo,MessageBoxIcon.Exclamation,MessageBoxDefaultButton.Button1) == DialogResult.Yes) 
			{
				try 
				{
					if (File.Exists(this.errorFileLogPath))
					{

						StreamWriter sw = new StreamWriter(this.errorFileLogPath,false);
						sw.Write("");
						sw.Close();

						txtApplicationLog.Text = "The log is empty.";
					}
					else 
					{
						txtApplicationLog.Text = "The log is empty.";
					}


				}
				catch(Exception ex)
				{
					ErrorLog.LogError(this.errorFileLogPath,"CDI Monitor","The following error occurred trying to clear error log in the settings form of the CDI Monitor: " + ex.Message, this.userName);
					txtApplicationLog.Text = "An error occurred opening the error log.  Please contact VELNOMEX support to resolve the issue.";
				}
			}	
		}

		/// <summary>
		/// This follows the same flow as the application-log handler but targets CDIImport.log
		/// under applicationPath. Failures are still logged to errorFileLogPath, not to the import
		/// log.
		/// </summary>
		private void btnClearImportLog_Click(object sender, System.EventArgs e)
		{
			if (MessageBox.Show("Do you really want to clear the Data Import Log? It will permanently delete the log.","Clear Log Confirmation",MessageBoxButtons.YesNo,MessageBoxIcon.Exclamation,MessageBoxDefaultButton.Button1) == DialogResult.Yes) 
			{
				try 
				{
					if (File.Exists(this.applicationPath + "CDIImport.log"))
					{
						StreamWriter sw = new StreamWriter(this.applicationPath + "CDIImport.log",false);
						sw.Write("");
						sw.Close();
						txtDataImportLog.Text = "The log is empty.";
					}
					else 
					{
						txtDataImportLog.Text = "The log is empty.";
					}
				}
				catch(Exception ex)
				{
					ErrorLog.LogError(this.errorFileLogPath,"CDI Monitor","The following error occurred trying to clear error log in the settings form of the CDI Monitor: " + ex.Message, this.userName);
					txtDataImportLog.Text = "An error occurred opening the error log.  Please contact VELNOMEX support to resolve the issue.";
				}
			}	
		
		}
	}
}
