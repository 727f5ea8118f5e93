/*
 * Signs the user in through two passes of the OK button. The first pass grants every right without
 * a check when application security is off or the database has no users, and otherwise validates
 * through CDIMonitorUser.IsValidUser; a valid user whose password is blank, flagged or expired
 * gets the New Password group instead of OK. While that group is visible, OK runs SaveNewPassword
 * and closes with OK only after Save succeeds. userCount, read once in the constructor, and the
 * Parameters flags decide which path is taken, and PasswordRequired combines them.
 */
using System;
using System.Data;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using VELLETRA;
using VELLETRA.Data;
using VELLETRA.CDIMonitorObjects;

namespace CDIClient
{
	/// <summary>
	/// frmLogin signs the user in at startup. It fills in the CDIMonitorUser passed by frmCDIMain,
	/// which then reads UserName, Role and the facility lists from it. Any result but OK ends the
	/// program.
	/// </summary>
	public class frmLogin : System.Windows.Forms.Form
	{
		#region "Declarations"
			private System.ComponentModel.Container components = null;
			/// <summary>
			/// Only written to, never replaced, so frmCDIMain sees the UserName, Password, role and
			/// facility list set here.
			/// </summary>
			private CDIMonitorUser cdiMonitorUser = null;
			private string errorLogFilePath = "";
			private Parameters parameters = null;
			private DatabaseAccess dbAccess = null;
			/// <summary>
			/// 0 means a first run; it is read once, so a user added while the form is open is not
			/// seen.
			/// </summary>
			private int userCount = 0;
		#endregion

		private System.Windows.Forms.Label lblTitle;
		private System.Windows.Forms.Label lblUserName;
		private System.Windows.Forms.TextBox txtUserName;
		private System.Windows.Forms.Label lblPassword;
		private System.Windows.Forms.TextBox txtPassword;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.GroupBox grpNewPassword;
		private System.Windows.Forms.Label lblNewPassword;
		private System.Windows.Forms.TextBox txtNewPassword;
		private System.Windows.Forms.Label lblConfirmPassword;
		private System.Windows.Forms.TextBox txtConfirmPassword;
		private System.Windows.Forms.Label lblPasswordRequirements;

		#region "Constructor"
			public frmLogin(CDIMonitorUser cdiMonitorUser, string errorLogFilePath, Parameters parameters, DatabaseAccess dbAccess)
			{
				InitializeComponent();

				this.cdiMonitorUser = cdiMonitorUser;
				this.errorLogFilePath = errorLogFilePath;
				this.parameters = parameters;
				this.dbAccess = dbAccess;

				// A new install has no users yet; whoever starts it must get in to create the
				// administrator.
				userCount = CDIMonitorUsers.GetUserCount(dbAccess);
				// Closed right after the count, so no connection is held while the form waits for
				// input.
				dbAccess.CloseConnection();

				// With Windows user names the name is taken from Windows and cannot be changed.
				if (parameters.UseWindowsUserNameIndicator)
				{
					lblUserName.Text = "Domain\\User Name:";
					// With domain SALES and user ops1 the box shows SALES\ops1.
					txtUserName.Text = Environment.UserDomainName + "\\" + Environment.UserName;
					txtUserName.ReadOnly = true;
				}
				// The box is enabled exactly when btnOK_Click reads it: with security off or no
				// users the check is skipped, and with Windows names the password is never read.
				txtPassword.Enabled = PasswordRequired();
			}
		#endregion

		#region "Methods"
			/// <summary>
			/// A password is checked only with application security on, CDI Monitor user names and
			/// at least one user in the database.
			/// </summary>
			private bool PasswordRequired()
			{
				// Security on, CDI Monitor names and 3 users gives true; the same with 0 users, or
				// with Windows names, gives false.
				return parameters.UseApplicationSecurityIndicator && !parameters.UseWindowsUserNameIndicator && userCount > 0;
			}

			private void btnOK_Click(object sender, System.EventArgs e)
			{
				// Second pass: the name and old password were already checked and their boxes
				// locked by ShowNewPassword, so only the new password is handled.
				if (grpNewPassword.Visible)
				{
					SaveNewPassword();
					return;
				}

				string userName = txtUserName.Text.Trim();
				if (userName == "")
				{
					MessageBox.Show("Please enter a user name.", "CDI Monitor Login", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}

				try
				{
					cdiMonitorUser.UserName = userName;

					// Without application security, or before the first user exists, there is
					// nothing to check against and no role to load.
					if (!parameters.UseApplicationSecurityIndicator || userCount == 0)
					{
						if (parameters.UseApplicationSecurityIndicator)
						{
							MessageBox.Show("There are no CDI Monitor users yet.  Please add an administrator under File > Setup > Security > Manage Users.",
								"CDI Monitor Login", MessageBoxButtons.OK, MessageBoxIcon.Information);
						}
						GrantFullAccess();
						this.DialogResult = DialogResult.OK;
						return;
					}

					if (!parameters.UseWindowsUserNameIndicator)
					{
						cdiMonitorUser.Password = txtPassword.Text;
					}
					bool isValid = cdiMonitorUser.IsValidUser(dbAccess);
					dbAccess.CloseConnection();

					if (isValid)
					{
						// A blank, reset or expired password must be replaced before going on.
						bool expired = parameters.UserPasswordAgingIndicator && cdiMonitorUser.PasswordExpirationDate < DateTime.Now;
						// PasswordRequired keeps Windows-name users and unchecked logins out of
						// the change, whatever their flags.
						if (PasswordRequired() && (cdiMonitorUser.MustChangePasswordIndicator || cdiMonitorUser.Password == "" || expired))
						{
							ShowNewPassword(expired ? "Your password has expired.  Please choose a new password." : "You must choose a new password.");
							return;
						}
						this.DialogResult = DialogResult.OK;
					}
					else if (cdiMonitorUser.LogonLimitReachedIndicator)
					{
						MessageBox.Show("The number of allowed login attempts has been reached.  CDI Monitor will now close.",
							"CDI Monitor Login", MessageBoxButtons.OK, MessageBoxIcon.Stop);
						this.DialogResult = DialogResult.Cancel;
					}
					else
					{
						MessageBox.Show(parameters.UseWindowsUserNameIndicator ? "Your Windows user name is not a CDI Monitor user.  Please contact your administrator." : "Invalid user name or password.  Please try again.",
							"CDI Monitor Login", MessageBoxButtons.OK, MessageBoxIcon.Warning);
						// Only the password is cleared; the user name stays for another try.
						txtPassword.Text = "";
						txtPassword.Focus();
					}
				}
				catch (Exception ex)
				{
					// Closed here too, since the exception can skip the CloseConnection calls in
					// the try.
					dbAccess.CloseConnection();
					ErrorLog.LogError(errorLogFilePath, "CDI Monitor", "The following error occurred while logging in: " + ex.Message, userName);
					// No DialogResult is set, so the dialog stays open and the user can try again
					// or cancel.
					MessageBox.Show("An error occurred checking the user name and password.  Please contact VELNOMEX technical support to resolve the issue.",
						"CDI Monitor Login", MessageBoxButtons.OK, MessageBoxIcon.Stop);
				}
			}

			private void btnCancel_Click(object sender, System.EventArgs e)
			{
				this.DialogResult = DialogResult.Cancel;
			}

			/// <summary>
			/// Gives the session every right, every report category and every facility. Used when
			/// no password is checked, because IsValidUser then loads no role.
			/// </summary>
			private void GrantFullAccess()
			{
				string reportCategoryIDList = "";
				// Rows with RecID 1, 4 and 7 give "1,4,7," and TrimEnd makes "1,4,7"; with no
				// categories the list is empty.
				foreach (DataRowView row in ReportCategories.GetDisplayTable(dbAccess))
				{
					reportCategoryIDList += row["RecID"].ToString() + ",";
				}
				reportCategoryIDList = reportCategoryIDList.TrimEnd(',');

				// The report ID list is taken from the category list just built.
				Role role = new Role(0, "Administrator", reportCategoryIDList, ReportCategories.GetReportIDListFromReportCategoriesIDList(dbAccess, reportCategoryIDList));
				dbAccess.CloseConnection();
				role.CanAdminister = true;
				role.CanExport = true;
				role.CanUpdateRW = true;
				role.CanViewSeedData = true;
				role.CanUpdateDeleteSeedData = true;
				role.CanViewEncounters = true;
				role.CanUpdateEncounters = true;
				role.CanDeleteEncounters = true;
				role.CanViewQuality = true;
				role.CanUpdateQuality = true;
				role.CanDeleteQuality = true;
				cdiMonitorUser.SetRole(role);

				string facilityIDList = "";
				foreach (Facility facility in new Facilities(dbAccess, true))
				{
					facilityIDList += facility.RecID.ToString() + ",";
				}
				cdiMonitorUser.FacilityIDList = facilityIDList.TrimEnd(',');
				dbAccess.CloseConnection();
			}

			private void ShowNewPassword(string reason)
			{
				lblPasswordRequirements.Text = reason + "\r\n" + parameters.PasswordRequirementsDescription;
				// The name and old password are frozen so SaveNewPassword saves for the user just
				// checked and compares against the password just accepted.
				txtUserName.ReadOnly = true;
				txtPassword.Enabled = false;
				grpNewPassword.Visible = true;
				// The controls are already scaled to the screen's font, so the form grows to the group's edge.
				this.ClientSize = new System.Drawing.Size(this.ClientSize.Width, grpNewPassword.Bottom + 8);
				txtNewPassword.Focus();
			}

			/// <summary>
			/// Saves the new password. CDIMonitorUser.Validate, run by Save, checks it against
			/// PasswordRegularExpression.
			/// </summary>
			private void SaveNewPassword()
			{
				// Refuses an empty entry or two entries that differ, such as "abc1" and "abc2",
				// before anything is saved.
				if (txtNewPassword.Text == "" || txtNewPassword.Text != txtConfirmPassword.Text)
				{
					MessageBox.Show("Please enter the same new password in both boxes.", "CDI Monitor Login", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}
				// txtPassword still holds the accepted old password though it is disabled, so
				// reusing it as the new one is refused here.
				if (txtNewPassword.Text == txtPassword.Text)
				{
					MessageBox.Show("The new password must be different from the old one.", "CDI Monitor Login", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}

				try
				{
					// Save logs its SQL through Activity, which frmCDIMain initializes only after
					// the login; the database type is needed for the archived date now.
					Activity.Initialize(cdiMonitorUser.UserName, parameters.DatabaseVersion, dbAccess.GetDatabaseType(), parameters);
					cdiMonitorUser.Password = txtNewPassword.Text;
					cdiMonitorUser.MustChangePasswordIndicator = false;
					if (parameters.UserPasswordAgingIndicator)
					{
						// With 90 expiration days the new date is 90 days from today, at midnight.
						cdiMonitorUser.PasswordExpirationDate = DateTime.Today.AddDays(parameters.UserPasswordExpirationDays);
					}

					// On false the group stays visible with the errors shown, so the user can
					// correct the entry and press OK again.
					if (cdiMonitorUser.Save(cdiMonitorUser.UserName))
					{
						this.DialogResult = DialogResult.OK;
					}
					else
					{
						MessageBox.Show("Please correct the following errors:\n\n" + cdiMonitorUser.Error, "CDI Monitor Login", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					}
				}
				catch (Exception ex)
				{
					// As in btnOK_Click, the exception can skip the close, so it is done here
					// before logging.
					dbAccess.CloseConnection();
					ErrorLog.LogError(errorLogFilePath, "CDI Monitor", "The following error occurred while saving a new password: " + ex.Message, cdiMonitorUser.UserName);
					MessageBox.Show("An error occurred saving the new password.  Please contact VELNOMEX technical support to resolve the issue.",
						"CDI Monitor Login", MessageBoxButtons.OK, MessageBoxIcon.Stop);
				}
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
			this.lblUserName = new System.Windows.Forms.Label();
			this.txtUserName = new System.Windows.Forms.TextBox();
			this.lblPassword = new System.Windows.Forms.Label();
			this.txtPassword = new System.Windows.Forms.TextBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.grpNewPassword = new System.Windows.Forms.GroupBox();
			this.lblNewPassword = new System.Windows.Forms.Label();
			this.txtNewPassword = new System.Windows.Forms.TextBox();
			this.lblConfirmPassword = new System.Windows.Forms.Label();
			this.txtConfirmPassword = new System.Windows.Forms.TextBox();
			this.lblPasswordRequirements = new System.Windows.Forms.Label();
			this.grpNewPassword.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblTitle
			// 
			this.lblTitle.Font = new System.Drawing.Font("Arial", 12F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblTitle.Location = new System.Drawing.Point(16, 8);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(272, 23);
			this.lblTitle.TabIndex = 0;
			this.lblTitle.Text = "CDI Monitor Login";
			// 
			// lblUserName
			// 
			this.lblUserName.Location = new System.Drawing.Point(16, 48);
			this.lblUserName.Name = "lblUserName";
			this.lblUserName.Size = new System.Drawing.Size(104, 16);
			this.lblUserName.TabIndex = 1;
			this.lblUserName.Text = "User Name:";
			// 
			// txtUserName
			// 
			this.txtUserName.Location = new System.Drawing.Point(120, 44);
			this.txtUserName.Name = "txtUserName";
			this.txtUserName.Size = new System.Drawing.Size(168, 20);
			this.txtUserName.TabIndex = 2;
			this.txtUserName.Text = "";
			// 
			// lblPassword
			// 
			this.lblPassword.Location = new System.Drawing.Point(16, 80);
			this.lblPassword.Name = "lblPassword";
			this.lblPassword.Size = new System.Drawing.Size(104, 16);
			this.lblPassword.TabIndex = 3;
			this.lblPassword.Text = "Password:";
			// 
			// txtPassword
			// 
			this.txtPassword.Location = new System.Drawing.Point(120, 76);
			this.txtPassword.Name = "txtPassword";
			this.txtPassword.PasswordChar = '*';
			this.txtPassword.Size = new System.Drawing.Size(168, 20);
			this.txtPassword.TabIndex = 4;
			this.txtPassword.Text = "";
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(304, 44);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(80, 23);
			this.btnOK.TabIndex = 5;
			this.btnOK.Text = "OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Location = new System.Drawing.Point(304, 76);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(80, 23);
			this.btnCancel.TabIndex = 6;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// grpNewPassword
			// 
			this.grpNewPassword.Controls.Add(this.lblNewPassword);
			this.grpNewPassword.Controls.Add(this.txtNewPassword);
			this.grpNewPassword.Controls.Add(this.lblConfirmPassword);
			this.grpNewPassword.Controls.Add(this.txtConfirmPassword);
			this.grpNewPassword.Controls.Add(this.lblPasswordRequirements);
			this.grpNewPassword.Location = new System.Drawing.Point(16, 112);
			this.grpNewPassword.Name = "grpNewPassword";
			this.grpNewPassword.Size = new System.Drawing.Size(368, 136);
			this.grpNewPassword.TabIndex = 7;
			this.grpNewPassword.TabStop = false;
			this.grpNewPassword.Text = "New Password";
			this.grpNewPassword.Visible = false;
			// 
			// lblNewPassword
			// 
			this.lblNewPassword.Location = new System.Drawing.Point(8, 24);
			this.lblNewPassword.Name = "lblNewPassword";
			this.lblNewPassword.Size = new System.Drawing.Size(96, 16);
			this.lblNewPassword.TabIndex = 0;
			this.lblNewPassword.Text = "New Password:";
			// 
			// txtNewPassword
			// 
			this.txtNewPassword.Location = new System.Drawing.Point(104, 20);
			this.txtNewPassword.Name = "txtNewPassword";
			this.txtNewPassword.PasswordChar = '*';
			this.txtNewPassword.Size = new System.Drawing.Size(168, 20);
			this.txtNewPassword.TabIndex = 1;
			this.txtNewPassword.Text = "";
			// 
			// lblConfirmPassword
			// 
			this.lblConfirmPassword.Location = new System.Drawing.Point(8, 52);
			this.lblConfirmPassword.Name = "lblConfirmPassword";
			this.lblConfirmPassword.Size = new System.Drawing.Size(96, 16);
			this.lblConfirmPassword.TabIndex = 2;
			this.lblConfirmPassword.Text = "Confirm:";
			// 
			// txtConfirmPassword
			// 
			this.txtConfirmPassword.Location = new System.Drawing.Point(104, 48);
			this.txtConfirmPassword.Name = "txtConfirmPassword";
			this.txtConfirmPassword.PasswordChar = '*';
			this.txtConfirmPassword.Size = new System.Drawing.Size(168, 20);
			this.txtConfirmPassword.TabIndex = 3;
			this.txtConfirmPassword.Text = "";
			// 
			// lblPasswordRequirements
			// 
			this.lblPasswordRequirements.Location = new System.Drawing.Point(8, 76);
			this.lblPasswordRequirements.Name = "lblPasswordRequirements";
			this.lblPasswordRequirements.Size = new System.Drawing.Size(352, 56);
			this.lblPasswordRequirements.TabIndex = 4;
			// 
			// frmLogin
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(400, 112);
			this.Controls.Add(this.lblTitle);
			this.Controls.Add(this.lblUserName);
			this.Controls.Add(this.txtUserName);
			this.Controls.Add(this.lblPassword);
			this.Controls.Add(this.txtPassword);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.grpNewPassword);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmLogin";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "CDI Monitor Login";
			this.grpNewPassword.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#endregion
	}
}
