/*
 * Password lock for an idle session: the constructor puts the idle minutes and user name into the
 * message, and btnOK_Click checks the typed password through the shared CDIMonitorUser and
 * DatabaseAccess. A right password closes the dialog with OK, reaching the logon limit closes it
 * with Cancel, and a wrong one clears the box and keeps the dialog open. With no control box, no
 * CancelButton and TopMost set, Escape does not dismiss it and it stays over other windows.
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
	/// frmAutoLogout is shown by frmCDIMain after the idle limit, while every other window is
	/// hidden. The same user must enter the password again; OK brings the windows back, anything
	/// else ends the program. It derives from Form so that it stays out of frmCDIMain.ChildForms.
	/// </summary>
	public class frmAutoLogout : System.Windows.Forms.Form
	{
		#region "Declarations"
			private System.ComponentModel.Container components = null;
			/// <summary>
			/// Shared with frmCDIMain; each attempt overwrites its Password.
			/// </summary>
			private CDIMonitorUser cdiMonitorUser = null;
			private DatabaseAccess dbAccess = null;
		#endregion

		private System.Windows.Forms.Label lblTitle;
		private System.Windows.Forms.Label lblMessage;
		private System.Windows.Forms.Label lblUnsavedChanges;
		private System.Windows.Forms.Label lblPassword;
		private System.Windows.Forms.TextBox txtPassword;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnExit;

		#region "Constructor"
			public frmAutoLogout(CDIMonitorUser cdiMonitorUser, DatabaseAccess dbAccess, FormMode formMode, int autoLogoutMinutes)
			{
				InitializeComponent();

				this.cdiMonitorUser = cdiMonitorUser;
				this.dbAccess = dbAccess;

				// With autoLogoutMinutes 15 the message reads "locked after 15 minutes without
				// activity".
				lblMessage.Text = "CDI Monitor was locked after " + autoLogoutMinutes.ToString() + " minutes without activity.  Please enter the password for "
					+ cdiMonitorUser.UserName + " to continue, or click 'Exit' to close CDI Monitor.";
				// Only a form in Edit mode holds changes that exiting would lose.
				lblUnsavedChanges.Visible = (formMode == FormMode.Edit);
			}
		#endregion

		#region "Methods"
			private void btnOK_Click(object sender, System.EventArgs e)
			{
				// The password is checked on the session's own user object, so failed attempts
				// count towards its logon limit.
				cdiMonitorUser.Password = txtPassword.Text;
				bool isValid = cdiMonitorUser.IsValidUser(dbAccess);
				// The connection is closed before any message box, so it is not held open while
				// the user reads it.
				dbAccess.CloseConnection();

				if (isValid)
				{
					this.DialogResult = DialogResult.OK;
				}
				else if (cdiMonitorUser.LogonLimitReachedIndicator)
				{
					MessageBox.Show("The number of allowed login attempts has been reached.  CDI Monitor will now close.",
						"CDI Monitor", MessageBoxButtons.OK, MessageBoxIcon.Stop);
					// No further attempt is offered once the limit is reached.
					this.DialogResult = DialogResult.Cancel;
				}
				else
				{
					MessageBox.Show("Invalid password.  Please try again.", "CDI Monitor", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					// DialogResult stays None here, so the modal dialog stays open for another
					// try.
					txtPassword.Text = "";
					txtPassword.Focus();
				}
			}

			private void btnExit_Click(object sender, System.EventArgs e)
			{
				this.DialogResult = DialogResult.Cancel;
			}
		#endregion

		#region "Component Designer generated code"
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
			this.lblUnsavedChanges = new System.Windows.Forms.Label();
			this.lblPassword = new System.Windows.Forms.Label();
			this.txtPassword = new System.Windows.Forms.TextBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnExit = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblTitle
			// 
			this.lblTitle.Font = new System.Drawing.Font("Arial", 12F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblTitle.Location = new System.Drawing.Point(16, 8);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(336, 23);
			this.lblTitle.TabIndex = 0;
			this.lblTitle.Text = "CDI Monitor Locked";
			// 
			// lblMessage
			// 
			this.lblMessage.Location = new System.Drawing.Point(16, 40);
			this.lblMessage.Name = "lblMessage";
			this.lblMessage.Size = new System.Drawing.Size(336, 48);
			this.lblMessage.TabIndex = 1;
			this.lblMessage.Text = "lblMessage";
			// 
			// lblUnsavedChanges
			// 
			this.lblUnsavedChanges.ForeColor = System.Drawing.Color.Red;
			this.lblUnsavedChanges.Location = new System.Drawing.Point(16, 92);
			this.lblUnsavedChanges.Name = "lblUnsavedChanges";
			this.lblUnsavedChanges.Size = new System.Drawing.Size(336, 16);
			this.lblUnsavedChanges.TabIndex = 2;
			this.lblUnsavedChanges.Text = "Changes that have not been saved will be lost if you exit.";
			// 
			// lblPassword
			// 
			this.lblPassword.Location = new System.Drawing.Point(16, 120);
			this.lblPassword.Name = "lblPassword";
			this.lblPassword.Size = new System.Drawing.Size(72, 16);
			this.lblPassword.TabIndex = 3;
			this.lblPassword.Text = "Password:";
			// 
			// txtPassword
			// 
			this.txtPassword.Location = new System.Drawing.Point(96, 116);
			this.txtPassword.Name = "txtPassword";
			this.txtPassword.PasswordChar = '*';
			this.txtPassword.Size = new System.Drawing.Size(168, 20);
			this.txtPassword.TabIndex = 4;
			this.txtPassword.Text = "";
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(192, 152);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 5;
			this.btnOK.Text = "OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnExit
			// 
			this.btnExit.Location = new System.Drawing.Point(277, 152);
			this.btnExit.Name = "btnExit";
			this.btnExit.Size = new System.Drawing.Size(75, 23);
			this.btnExit.TabIndex = 6;
			this.btnExit.Text = "Exit";
			this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
			// 
			// frmAutoLogout
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(368, 188);
			this.ControlBox = false;
			this.Controls.Add(this.lblTitle);
			this.Controls.Add(this.lblMessage);
			this.Controls.Add(this.lblUnsavedChanges);
			this.Controls.Add(this.lblPassword);
			this.Controls.Add(this.txtPassword);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnExit);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "frmAutoLogout";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "";
			this.TopMost = true;
			this.ResumeLayout(false);

		}
		#endregion

		#endregion
	}
}
