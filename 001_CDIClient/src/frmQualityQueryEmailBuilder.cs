/*
 * Provides a dialog for editing the default text of one quality-query email field, named by the
 * caller. The data-field buttons insert <<Token>> placeholders at the caret. The text is returned
 * through EmailContent. OK carries DialogResult.OK and is the AcceptButton, so Enter also
 * confirms.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace CDIClient
{
	public class frmQualityQueryEmailBuilder : ChildFormBase
	{
		private System.Windows.Forms.Label lblTitle;
		private System.Windows.Forms.TextBox txtContent;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.GroupBox grpDataFields;
		private System.Windows.Forms.Button btnMRN;
		private System.Windows.Forms.Button btnEncounter;
		private System.Windows.Forms.Button btnPatientName;
		private System.Windows.Forms.Button btnCoderName;
		private System.Windows.Forms.Button btnQueryName;
		private System.Windows.Forms.Button btnQueryDate;
		private System.Windows.Forms.Button btnQueriedPhysician;
		private System.Windows.Forms.Button btnAttendingPhysician;
		private System.Windows.Forms.Button btnCDSName;
		private System.Windows.Forms.Label label1;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public frmQualityQueryEmailBuilder(string fieldName, string originalContent)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			this.lblTitle.Text += fieldName;
			this.txtContent.Text = originalContent;

			this.label1.Text = String.Format("Please enter the default text for the {0}.  Inserting data fields will be replaced with data from each query record when the email is sent."
				, fieldName);

			// Only the exact string "Email Subject" switches to a single-line box and shrinks the
			// form, moving the buttons up to 210.
			if(fieldName == "Email Subject")
			{
				this.txtContent.Multiline = false;
				this.txtContent.ScrollBars = ScrollBars.None;
				this.btnOK.Top = 210;
				this.btnCancel.Top = 210;
				this.Height = 272;
			}
		}

		#region Event Handlers

		#region Button Events

		/// <summary>
		/// Shared by every data-field button; the token comes from the displayed text, not the
		/// button name, so btnCDSName inserts &lt;&lt;QueryType&gt;&gt;.
		/// </summary>
		private void btnInsertData_Click(object sender, System.EventArgs e)
		{
			Button thisButton = (Button) sender;
			// The caret target is computed before Text is replaced, because assigning Text resets
			// SelectionStart; e.g. caret 5 with "Query Date" gives 5 + 9 + 4 = 18, just past ">>".
			int currPosition = this.txtContent.SelectionStart + thisButton.Text.Replace(" ", "").Length + 4;

			// The token is inserted at the caret; any selected text is kept rather than replaced.
			this.txtContent.Text = this.txtContent.Text.Insert(this.txtContent.SelectionStart, "<<" + thisButton.Text.Replace(" ", "") + ">>");
			this.txtContent.Focus();
			this.txtContent.SelectionStart = currPosition;
			this.txtContent.SelectionLength = 0;
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		#endregion

		#endregion

		#region Public Properties

		/// <summary>
		/// Returns whatever is in the box, whether the dialog closed by OK or Cancel.
		/// </summary>
		public string EmailContent
		{
			get
			{
				return this.txtContent.Text;
			}
		}

		#endregion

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
			this.txtContent = new System.Windows.Forms.TextBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.grpDataFields = new System.Windows.Forms.GroupBox();
			this.btnQueriedPhysician = new System.Windows.Forms.Button();
			this.btnAttendingPhysician = new System.Windows.Forms.Button();
			this.btnCDSName = new System.Windows.Forms.Button();
			this.btnCoderName = new System.Windows.Forms.Button();
			this.btnQueryName = new System.Windows.Forms.Button();
			this.btnQueryDate = new System.Windows.Forms.Button();
			this.btnPatientName = new System.Windows.Forms.Button();
			this.btnEncounter = new System.Windows.Forms.Button();
			this.btnMRN = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.grpDataFields.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblTitle
			// 
			this.lblTitle.Font = new System.Drawing.Font("Arial", 12F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblTitle.Location = new System.Drawing.Point(16, 16);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(544, 23);
			this.lblTitle.TabIndex = 0;
			this.lblTitle.Text = "Quality Query Email Notification - ";
			// 
			// txtContent
			// 
			this.txtContent.AcceptsReturn = true;
			this.txtContent.Location = new System.Drawing.Point(16, 184);
			this.txtContent.Multiline = true;
			this.txtContent.Name = "txtContent";
			this.txtContent.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtContent.Size = new System.Drawing.Size(544, 192);
			this.txtContent.TabIndex = 1;
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(176, 384);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(104, 23);
			this.btnOK.TabIndex = 2;
			this.btnOK.Text = "OK";
			// 
			// btnCancel
			// 
			this.btnCancel.Location = new System.Drawing.Point(296, 384);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(104, 23);
			this.btnCancel.TabIndex = 3;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// grpDataFields
			// 
			this.grpDataFields.Controls.Add(this.btnQueriedPhysician);
			this.grpDataFields.Controls.Add(this.btnAttendingPhysician);
			this.grpDataFields.Controls.Add(this.btnCDSName);
			this.grpDataFields.Controls.Add(this.btnCoderName);
			this.grpDataFields.Controls.Add(this.btnQueryName);
			this.grpDataFields.Controls.Add(this.btnQueryDate);
			this.grpDataFields.Controls.Add(this.btnPatientName);
			this.grpDataFields.Controls.Add(this.btnEncounter);
			this.grpDataFields.Controls.Add(this.btnMRN);
			this.grpDataFields.Location = new System.Drawing.Point(16, 80);
			this.grpDataFields.Name = "grpDataFields";
			this.grpDataFields.Size = new System.Drawing.Size(544, 92);
			this.grpDataFields.TabIndex = 4;
			this.grpDataFields.TabStop = false;
			this.grpDataFields.Text = "Data Fields";
			// 
			// btnQueriedPhysician
			// 
			this.btnQueriedPhysician.Location = new System.Drawing.Point(184, 40);
			this.btnQueriedPhysician.Name = "btnQueriedPhysician";
			this.btnQueriedPhysician.Size = new System.Drawing.Size(176, 20);
			this.btnQueriedPhysician.TabIndex = 8;
			this.btnQueriedPhysician.Text = "Queried Physician";
			this.btnQueriedPhysician.Click += new System.EventHandler(this.btnInsertData_Click);
			// 
			// btnAttendingPhysician
			// 
			this.btnAttendingPhysician.Location = new System.Drawing.Point(8, 40);
			this.btnAttendingPhysician.Name = "btnAttendingPhysician";
			this.btnAttendingPhysician.Size = new System.Drawing.Size(176, 20);
			this.btnAttendingPhysician.TabIndex = 7;
			this.btnAttendingPhysician.Text = "Attending Physician";
			this.btnAttendingPhysician.Click += new System.EventHandler(this.btnInsertData_Click);
			// 
			// btnCDSName
			// 
			this.btnCDSName.Location = new System.Drawing.Point(360, 66);
			this.btnCDSName.Name = "btnCDSName";
			this.btnCDSName.Size = new System.Drawing.Size(176, 20);
			this.btnCDSName.TabIndex = 6;
			this.btnCDSName.Text = "Query Type";
			this.btnCDSName.Click += new System.EventHandler(this.btnInsertData_Click);
			// 
			// btnCoderName
			// 
			this.btnCoderName.Location = new System.Drawing.Point(360, 40);
			this.btnCoderName.Name = "btnCoderName";
			this.btnCoderName.Size = new System.Drawing.Size(176, 20);
			this.btnCoderName.TabIndex = 5;
			this.btnCoderName.Text = "Quality Reviewer";
			this.btnCoderName.Click += new System.EventHandler(this.btnInsertData_Click);
			// 
			// btnQueryName
			// 
			this.btnQueryName.Location = new System.Drawing.Point(184, 66);
			this.btnQueryName.Name = "btnQueryName";
			this.btnQueryName.Size = new System.Drawing.Size(176, 20);
			this.btnQueryName.TabIndex = 4;
			this.btnQueryName.Text = "Quality Criteria";
			this.btnQueryName.Click += new System.EventHandler(this.btnInsertData_Click);
			// 
			// btnQueryDate
			// 
			this.btnQueryDate.Location = new System.Drawing.Point(8, 66);
			this.btnQueryDate.Name = "btnQueryDate";
			this.btnQueryDate.Size = new System.Drawing.Size(176, 20);
			this.btnQueryDate.TabIndex = 3;
			this.btnQueryDate.Text = "Query Date";
			this.btnQueryDate.Click += new System.EventHandler(this.btnInsertData_Click);
			// 
			// btnPatientName
			// 
			this.btnPatientName.Location = new System.Drawing.Point(360, 16);
			this.btnPatientName.Name = "btnPatientName";
			this.btnPatientName.Size = new System.Drawing.Size(176, 20);
			this.btnPatientName.TabIndex = 2;
			this.btnPatientName.Text = "Patient Name";
			this.btnPatientName.Click += new System.EventHandler(this.btnInsertData_Click);
			// 
			// btnEncounter
			// 
			this.btnEncounter.Location = new System.Drawing.Point(184, 16);
			this.btnEncounter.Name = "btnEncounter";
			this.btnEncounter.Size = new System.Drawing.Size(176, 20);
			this.btnEncounter.TabIndex = 1;
			this.btnEncounter.Text = "Account Number";
			this.btnEncounter.Click += new System.EventHandler(this.btnInsertData_Click);
			// 
			// btnMRN
			// 
			this.btnMRN.Location = new System.Drawing.Point(8, 16);
			this.btnMRN.Name = "btnMRN";
			this.btnMRN.Size = new System.Drawing.Size(176, 20);
			this.btnMRN.TabIndex = 0;
			this.btnMRN.Text = "Medical Record Number";
			this.btnMRN.Click += new System.EventHandler(this.btnInsertData_Click);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 40);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(544, 32);
			this.label1.TabIndex = 5;
			this.label1.Text = "label1";
			// 
			// frmQualityQueryEmailBuilder
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(576, 414);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.grpDataFields);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.txtContent);
			this.Controls.Add(this.lblTitle);
			this.Name = "frmQualityQueryEmailBuilder";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Assign Email Content";
			this.grpDataFields.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
