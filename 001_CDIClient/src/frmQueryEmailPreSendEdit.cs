/*
 * Loads the CC groups from the database into a checked list and fills the subject and message
 * boxes with the text the caller passes in. The user edits the text and ticks groups; the caller
 * then reads the three read-only properties, so nothing is sent here. Send and Skip Email close
 * the dialog through their DialogResult values, OK and Cancel. Escape maps to Skip Email through
 * CancelButton. In the message box, AcceptsReturn makes Enter insert a new line instead of
 * pressing Send.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using VELLETRA.Data;
using VELLETRA.CDIMonitorObjects;

namespace CDIClient
{
	/// <summary>
	/// Shown before a query e-mail is sent: the user may edit the subject and message and tick the
	/// CC groups to copy. Send returns OK; Cancel skips the e-mail.
	/// </summary>
	public class frmQueryEmailPreSendEdit : ChildFormBase
	{
		private System.Windows.Forms.Label lblTitle;
		private System.Windows.Forms.Label lblSubject;
		private System.Windows.Forms.TextBox txtSubject;
		private System.Windows.Forms.Label lblMessage;
		private System.Windows.Forms.TextBox txtMessage;
		private System.Windows.Forms.Label lblCCGroups;
		private System.Windows.Forms.CheckedListBox clbCCGroups;
		private System.Windows.Forms.Button btnSend;
		private System.Windows.Forms.Button btnCancel;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public frmQueryEmailPreSendEdit(string emailSubject, string emailMessage, DatabaseAccess dbAccess)
		{
			InitializeComponent();
			this.txtSubject.Text = emailSubject;
			this.txtMessage.Text = emailMessage;

			// DisplayMember shows each group's QueryEmailCCGroupText while the list item stays the
			// QueryEmailCCGroup object itself, which is what lets EmailCCAddresses cast the
			// checked items back.
			this.clbCCGroups.DisplayMember = "QueryEmailCCGroupText";
			// Adds one item per group in the collection's order; if there are no groups the list
			// stays empty and EmailCCAddresses returns "".
			foreach (QueryEmailCCGroup ccGroup in new QueryEmailCCGroups(dbAccess))
			{
				this.clbCCGroups.Items.Add(ccGroup);
			}
		}

		#region Public Properties

		/// <summary>
		/// Returns the box text as it is when read, so the caller must read it before the form is
		/// disposed.
		/// </summary>
		public string EmailSubject
		{
			get { return this.txtSubject.Text; }
		}

		public string EmailMessage
		{
			get { return this.txtMessage.Text; }
		}

		/// <summary>
		/// The addresses of every ticked CC group, separated by ";" as the groups hold them.
		/// </summary>
		public string EmailCCAddresses
		{
			get
			{
				string ccAddresses = "";
				foreach (QueryEmailCCGroup ccGroup in this.clbCCGroups.CheckedItems)
				{
					// The separator goes only between entries: ticking groups holding "A" and "B"
					// gives "A;B", one group gives "A", and none gives "".
					ccAddresses += (ccAddresses == "" ? "" : ";") + ccGroup.EmailAddresses;
				}
				return ccAddresses;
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
			this.lblSubject = new System.Windows.Forms.Label();
			this.txtSubject = new System.Windows.Forms.TextBox();
			this.lblMessage = new System.Windows.Forms.Label();
			this.txtMessage = new System.Windows.Forms.TextBox();
			this.lblCCGroups = new System.Windows.Forms.Label();
			this.clbCCGroups = new System.Windows.Forms.CheckedListBox();
			this.btnSend = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblTitle
			// 
			this.lblTitle.Font = new System.Drawing.Font("Arial", 12F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblTitle.Location = new System.Drawing.Point(16, 16);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(544, 23);
			this.lblTitle.TabIndex = 0;
			this.lblTitle.Text = "Query Email Notification - Review Before Sending";
			// 
			// lblSubject
			// 
			this.lblSubject.Location = new System.Drawing.Point(16, 48);
			this.lblSubject.Name = "lblSubject";
			this.lblSubject.Size = new System.Drawing.Size(100, 16);
			this.lblSubject.TabIndex = 1;
			this.lblSubject.Text = "Subject:";
			// 
			// txtSubject
			// 
			this.txtSubject.Location = new System.Drawing.Point(16, 64);
			this.txtSubject.Name = "txtSubject";
			this.txtSubject.Size = new System.Drawing.Size(544, 20);
			this.txtSubject.TabIndex = 2;
			// 
			// lblMessage
			// 
			this.lblMessage.Location = new System.Drawing.Point(16, 96);
			this.lblMessage.Name = "lblMessage";
			this.lblMessage.Size = new System.Drawing.Size(100, 16);
			this.lblMessage.TabIndex = 3;
			this.lblMessage.Text = "Message:";
			// 
			// txtMessage
			// 
			this.txtMessage.AcceptsReturn = true;
			this.txtMessage.Location = new System.Drawing.Point(16, 112);
			this.txtMessage.Multiline = true;
			this.txtMessage.Name = "txtMessage";
			this.txtMessage.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtMessage.Size = new System.Drawing.Size(544, 224);
			this.txtMessage.TabIndex = 4;
			// 
			// lblCCGroups
			// 
			this.lblCCGroups.Location = new System.Drawing.Point(16, 344);
			this.lblCCGroups.Name = "lblCCGroups";
			this.lblCCGroups.Size = new System.Drawing.Size(200, 16);
			this.lblCCGroups.TabIndex = 5;
			this.lblCCGroups.Text = "Copy (CC) Groups:";
			// 
			// clbCCGroups
			// 
			this.clbCCGroups.CheckOnClick = true;
			this.clbCCGroups.Location = new System.Drawing.Point(16, 360);
			this.clbCCGroups.Name = "clbCCGroups";
			this.clbCCGroups.Size = new System.Drawing.Size(544, 79);
			this.clbCCGroups.TabIndex = 6;
			// 
			// btnSend
			// 
			this.btnSend.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnSend.Location = new System.Drawing.Point(176, 448);
			this.btnSend.Name = "btnSend";
			this.btnSend.Size = new System.Drawing.Size(104, 23);
			this.btnSend.TabIndex = 7;
			this.btnSend.Text = "Send";
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(296, 448);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(104, 23);
			this.btnCancel.TabIndex = 8;
			this.btnCancel.Text = "Skip Email";
			// 
			// frmQueryEmailPreSendEdit
			// 
			this.AcceptButton = this.btnSend;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(576, 480);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnSend);
			this.Controls.Add(this.clbCCGroups);
			this.Controls.Add(this.lblCCGroups);
			this.Controls.Add(this.txtMessage);
			this.Controls.Add(this.lblMessage);
			this.Controls.Add(this.txtSubject);
			this.Controls.Add(this.lblSubject);
			this.Controls.Add(this.lblTitle);
			this.Name = "frmQueryEmailPreSendEdit";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "CDI Monitor - Query Email";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
