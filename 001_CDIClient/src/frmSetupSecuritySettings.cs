/*
 * Edits the security settings held on a Parameters object: Windows or CDI Monitor user
 * authentication, password expiry and pattern rules, and automatic logoff after inactivity. The
 * constructor loads the values in two ways: some controls are data-bound to Parameters properties,
 * and the rest are copied in. It then calls the CheckedChanged handlers directly so each control's
 * enabled state matches what was loaded. On OK, ValidateParameters collects errors, and only an
 * empty result lets btnSave_Click commit the bindings and copy the unbound values back. The Set
 * Default buttons take their values from the Parameters default properties.
 */
using System;
using System.Drawing;
using System.Resources;
using System.ComponentModel;
using System.Windows.Forms;

using VELLETRA.CDIMonitorObjects;
using System.Text.RegularExpressions;

namespace CDIClient
{
	/// <summary>
	/// Summary description for frmSetupSecuritySettings.
	/// </summary>
	public class frmSetupSecuritySettings : ChildFormBase
	{
		private System.Windows.Forms.Label lblTitle;
		private System.Windows.Forms.Button btnSave;
		private System.Windows.Forms.RadioButton radCDIMonitorUsers;
		private System.Windows.Forms.RadioButton radWindowsUsers;
		private System.Windows.Forms.GroupBox grpCDIMonitorSecuritySettings;
		private System.Windows.Forms.GroupBox grpPassword;
		private System.Windows.Forms.TextBox txtPasswordLife;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.CheckBox cbxPasswordExpiration;
		private System.Windows.Forms.TextBox txtPWRegularExpressionDescription;
		private System.Windows.Forms.TextBox txtPWRegularExpression;
		private System.Windows.Forms.Button btnPasswordRegularExpressionDefault;
		private System.Windows.Forms.Label label24;
		private System.Windows.Forms.Label label23;
		private System.Windows.Forms.GroupBox groupAutomaticLogoff;
		private System.Windows.Forms.Label lblInactivityThresholdRangeText;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.Button btnInactivityThresholdDefault;
		private System.Windows.Forms.TextBox txtInactivityThreshold;
		private System.Windows.Forms.Button btnAutomaticLogoffEnabledDefault;
		private System.Windows.Forms.CheckBox cbxAutomaticLogoff;
		private System.ComponentModel.Container components = null;

		private frmCDIMain parentForm;
		/// <summary>
		/// The Parameters object passed in; bound controls and btnSave_Click both write their
		/// changes to it.
		/// </summary>
		private Parameters parameters;
		private CDIMonitorUser cdiMonitorUser;
		private string applicationPath = "";
		private string errorLogFilePath = "";

		public frmSetupSecuritySettings(VELLETRA.CDIMonitorObjects.Parameters parameters, frmCDIMain parentForm, string applicationPath, VELLETRA.CDIMonitorObjects.CDIMonitorUser cdiMonitorUser, string errorLogFilePath)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			this.parameters = parameters;
			this.applicationPath = applicationPath;
			this.parentForm = parentForm;
			this.cdiMonitorUser = cdiMonitorUser;
			this.errorLogFilePath = errorLogFilePath;
			//======================================================
			// Set Security Settings

			// Set CDI Monitor / Windows User Radio
			if(this.parameters.UseWindowsUserNameIndicator == true)
			{
				this.radCDIMonitorUsers.Checked = false;
				this.radWindowsUsers.Checked = true;
			}
			else
			{
				// Use CDI Monitor Users
				this.radCDIMonitorUsers.Checked = true;
				this.radWindowsUsers.Checked = false;
			}
			// Call Event to enable or disable the CDI Monitor security settings on this form.
			radWindowsUsers_CheckedChanged(this.radWindowsUsers, new System.EventArgs());

			// Set Password Settings
			cbxPasswordExpiration.DataBindings.Add("Checked", parameters, "UserPasswordAgingIndicator");
			// Bound values are written back to parameters when the control validates or when
			// btnSave_Click calls EndCurrentEdit.
			txtPasswordLife.DataBindings.Add("Text", parameters, "UserPasswordExpirationDays");
			// Called directly so the password life box is enabled or disabled to match the loaded
			// expiry setting, without waiting for a user click.
			cbxPasswordExpiration_CheckedChanged(this.cbxPasswordExpiration, new System.EventArgs());

			// These two are copied, not bound, so they reach parameters only through
			// btnSave_Click.
			this.txtPWRegularExpression.Text = this.parameters.PasswordRegularExpression;
			this.txtPWRegularExpressionDescription.Text = this.parameters.PasswordRequirementsDescription;

			// Set Automatic Logoff Settings.
			this.cbxAutomaticLogoff.Checked = this.parameters.AutomaticLogoffEnabled;
			// The handler sets whether the threshold box is enabled; the binding added next does
			// not depend on it.
			cbxAutomaticLogoff_CheckedChanged(this.cbxAutomaticLogoff, new System.EventArgs());
			this.txtInactivityThreshold.DataBindings.Add("Text", parameters, "InactivityThresholdTime");
		}

		/// <summary>
		/// Each message ends with a newline, and an empty string means the values are valid. The
		/// threshold is checked whenever logoff is enabled or any text is present, because
		/// btnSave_Click saves non-empty text regardless of the checkbox.
		/// </summary>
		private string ValidateParameters()
		{
            // Returns a list of the parameter validation errors.  
            // If no validation errors exist, an empty list is returned.
			string errorList = "";

			// Validate Automatic Logoff Values.
			if(this.cbxAutomaticLogoff.Checked == true || this.txtInactivityThreshold.Text != "")
			{
				// A value for InactivityThresholdTime is required or will be saved, so it must be valid.
				if(this.txtInactivityThreshold.Text.Trim() == "")
				{
					// Whitespace-only text passes the non-empty test above but fails here after
					// Trim.
					errorList = errorList + "Please enter an Inactivity Threshold Time.\n";
				}
				else
				{
					// Inactivity Threshold Time has a value.
					if(!this.IsNumber(this.txtInactivityThreshold.Text))
					{
						errorList = errorList + "Please enter a valid Inactivity Threshold Time (must be a number).\n";
					}
					else
					{
						// The range is inclusive: with a minimum of 5 and a maximum of 30, "5" and
						// "30" pass while "31" fails; MaxLength 2 limits typed input to two
						// characters.
						if((Convert.ToInt32(this.txtInactivityThreshold.Text) > this.parameters.InactivityThresholdTimeMax) || (Convert.ToInt32(this.txtInactivityThreshold.Text) < this.parameters.InactivityThresholdTimeMin))
						{
							errorList = errorList + "Please enter an Inactivity Threshold Time must be between " + this.parameters.InactivityThresholdTimeMin + " and " + this.parameters.InactivityThresholdTimeMax + " minutes.\n";
						}
					}
				}

			}

            // Validate the CDI Monitor Password Regular Expression
            // only if the CDI Monitor user authentication method is
            // selected.
			if(this.radCDIMonitorUsers.Checked == true)
			{
				// The pattern is checked only for CDI Monitor users; with Windows users selected,
				// whatever text is present is still stored by btnSave_Click without this check.
				if(this.txtPWRegularExpression.Text.Trim() == "")
				{
					errorList = errorList + "Please enter a password regular expression.\n";
				}
				else
				{
					// Verify that the string 
                    // in the txtPWRegularExpression text box 
                    // is a valid regular expression.
					try
					{
						// Building the Regex is only a compile test: an invalid pattern throws,
						// and the object is then discarded.
						Regex regEx = new Regex(this.txtPWRegularExpression.Text);
					}
					catch(Exception ex)
					{
						errorList = errorList + "Please enter a valid password regular expression.  " + "\n\nError Message:\n" + ex.Message;
					}
				}
			}

            // return the list of errors encountered during validation.  
			return errorList;
		}

		/// <summary>
		/// Validation runs first; if it fails, the form stays open and the unbound values are not
		/// copied.
		/// </summary>
		private void btnSave_Click(object sender, System.EventArgs e)
		{
			string errorList = this.ValidateParameters();
			if(errorList != "")
			{
				MessageBox.Show("Please correct the following errors to save your changes:\n\n" + errorList, "CDI Monitor", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);	
				return;
			}

			// Complete the binding operation.
			this.BindingContext[parameters].EndCurrentEdit();

			//======================================================
			// Save Security Settings
			// CDI / Windows User Radio (Parameter.UseWindowsUsersIndicator
			if(this.radWindowsUsers.Checked == true)
			{
				this.parameters.UseWindowsUserNameIndicator = true;
			}
			else
			{
				this.parameters.UseWindowsUserNameIndicator = false;
			}

			// Save Automatic Logoff settings.
			if(this.parameters.AutomaticLogoffEnabled != this.cbxAutomaticLogoff.Checked)
			{
				// The property is assigned only when it differs from the checkbox.
				this.parameters.AutomaticLogoffEnabled = this.cbxAutomaticLogoff.Checked;
			}
			// Empty text leaves the stored threshold as it is; any non-empty text has already
			// passed IsNumber and the range check.
			if(this.txtInactivityThreshold.Text != "")
			{
				this.parameters.InactivityThresholdTime = Convert.ToInt32(this.txtInactivityThreshold.Text);
			}

			// Save Password Requirement Regular Expression values.
			if(this.parameters.PasswordRegularExpression != this.txtPWRegularExpression.Text)
			{
				this.parameters.PasswordRegularExpression = this.txtPWRegularExpression.Text;
			}
			if(this.parameters.PasswordRequirementsDescription != this.txtPWRegularExpressionDescription.Text)
			{
				this.parameters.PasswordRequirementsDescription = this.txtPWRegularExpressionDescription.Text;
			}
			//======================================================
					
			// Close this form.
			MessageBox.Show("The CDI Monitor must be restarted for any changes to take affect.", "CDI Monitor", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);	
			// The settings are not applied to the running application; the message asks for a
			// restart.
			Close();
		}

		/// <summary>
		/// Uses Convert.ToInt32 and treats any exception as "not a number": "12" gives true, while
		/// "1a" or a value beyond the int range gives false.
		/// </summary>
		private bool IsNumber(string inString)
		{
            // Returns a bool indicating wether or not 
            // the passed string can be converted to an int.
			bool returnValue = true;
			try
			{
				int test = Convert.ToInt32(inString);
			}
			catch
			{
				returnValue = false;
			}
			return returnValue;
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof (frmSetupSecuritySettings));
			this.lblTitle = new System.Windows.Forms.Label();
			this.btnSave = new System.Windows.Forms.Button();
			this.radCDIMonitorUsers = new System.Windows.Forms.RadioButton();
			this.radWindowsUsers = new System.Windows.Forms.RadioButton();
			this.grpCDIMonitorSecuritySettings = new System.Windows.Forms.GroupBox();
			this.grpPassword = new System.Windows.Forms.GroupBox();
			this.txtPasswordLife = new System.Windows.Forms.TextBox();
			this.label17 = new System.Windows.Forms.Label();
			this.cbxPasswordExpiration = new System.Windows.Forms.CheckBox();
			this.txtPWRegularExpressionDescription = new System.Windows.Forms.TextBox();
			this.txtPWRegularExpression = new System.Windows.Forms.TextBox();
			this.btnPasswordRegularExpressionDefault = new System.Windows.Forms.Button();
			this.label24 = new System.Windows.Forms.Label();
			this.label23 = new System.Windows.Forms.Label();
			this.groupAutomaticLogoff = new System.Windows.Forms.GroupBox();
			this.lblInactivityThresholdRangeText = new System.Windows.Forms.Label();
			this.label18 = new System.Windows.Forms.Label();
			this.label16 = new System.Windows.Forms.Label();
			this.btnInactivityThresholdDefault = new System.Windows.Forms.Button();
			this.txtInactivityThreshold = new System.Windows.Forms.TextBox();
			this.btnAutomaticLogoffEnabledDefault = new System.Windows.Forms.Button();
			this.cbxAutomaticLogoff = new System.Windows.Forms.CheckBox();
			this.grpCDIMonitorSecuritySettings.SuspendLayout();
			this.grpPassword.SuspendLayout();
			this.groupAutomaticLogoff.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblTitle
			// 
			this.lblTitle.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblTitle.Location = new System.Drawing.Point(16, 8);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(272, 23);
			this.lblTitle.TabIndex = 2;
			this.lblTitle.Text = "CDI Monitor Security Settings";
			// 
			// btnSave
			// 
			this.btnSave.Location = new System.Drawing.Point(272, 360);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(112, 23);
			this.btnSave.TabIndex = 33;
			this.btnSave.Text = "OK";
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// radCDIMonitorUsers
			// 
			this.radCDIMonitorUsers.Location = new System.Drawing.Point(24, 56);
			this.radCDIMonitorUsers.Name = "radCDIMonitorUsers";
			this.radCDIMonitorUsers.Size = new System.Drawing.Size(224, 24);
			this.radCDIMonitorUsers.TabIndex = 7;
			this.radCDIMonitorUsers.Text = "Use CDI Monitor Users";
			// 
			// radWindowsUsers
			// 
			this.radWindowsUsers.Location = new System.Drawing.Point(24, 32);
			this.radWindowsUsers.Name = "radWindowsUsers";
			this.radWindowsUsers.Size = new System.Drawing.Size(224, 24);
			this.radWindowsUsers.TabIndex = 5;
			this.radWindowsUsers.Text = "Use Windows Users";
			this.radWindowsUsers.CheckedChanged += new System.EventHandler(this.radWindowsUsers_CheckedChanged);
			// 
			// grpCDIMonitorSecuritySettings
			// 
			this.grpCDIMonitorSecuritySettings.Controls.Add(this.grpPassword);
			this.grpCDIMonitorSecuritySettings.Location = new System.Drawing.Point(16, 88);
			this.grpCDIMonitorSecuritySettings.Name = "grpCDIMonitorSecuritySettings";
			this.grpCDIMonitorSecuritySettings.Size = new System.Drawing.Size(632, 176);
			this.grpCDIMonitorSecuritySettings.TabIndex = 9;
			this.grpCDIMonitorSecuritySettings.TabStop = false;
			this.grpCDIMonitorSecuritySettings.Text = "CDI Monitor Security Settings";
			// 
			// grpPassword
			// 
			this.grpPassword.Controls.Add(this.txtPasswordLife);
			this.grpPassword.Controls.Add(this.label17);
			this.grpPassword.Controls.Add(this.cbxPasswordExpiration);
			this.grpPassword.Controls.Add(this.txtPWRegularExpressionDescription);
			this.grpPassword.Controls.Add(this.txtPWRegularExpression);
			this.grpPassword.Controls.Add(this.btnPasswordRegularExpressionDefault);
			this.grpPassword.Controls.Add(this.label24);
			this.grpPassword.Controls.Add(this.label23);
			this.grpPassword.Location = new System.Drawing.Point(8, 24);
			this.grpPassword.Name = "grpPassword";
			this.grpPassword.Size = new System.Drawing.Size(616, 144);
			this.grpPassword.TabIndex = 11;
			this.grpPassword.TabStop = false;
			this.grpPassword.Text = "Password Settings";
			// 
			// txtPasswordLife
			// 
			this.txtPasswordLife.Enabled = false;
			this.txtPasswordLife.Location = new System.Drawing.Point(280, 16);
			this.txtPasswordLife.Name = "txtPasswordLife";
			this.txtPasswordLife.Size = new System.Drawing.Size(48, 20);
			this.txtPasswordLife.TabIndex = 15;
			this.txtPasswordLife.Text = "";
			// 
			// label17
			// 
			this.label17.Location = new System.Drawing.Point(152, 20);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(128, 16);
			this.label17.TabIndex = 27;
			this.label17.Text = "Password Life (in days):";
			// 
			// cbxPasswordExpiration
			// 
			this.cbxPasswordExpiration.Location = new System.Drawing.Point(16, 16);
			this.cbxPasswordExpiration.Name = "cbxPasswordExpiration";
			this.cbxPasswordExpiration.Size = new System.Drawing.Size(128, 24);
			this.cbxPasswordExpiration.TabIndex = 13;
			this.cbxPasswordExpiration.Text = "Expire Passwords";
			this.cbxPasswordExpiration.CheckedChanged += new System.EventHandler(this.cbxPasswordExpiration_CheckedChanged);
			// 
			// txtPWRegularExpressionDescription
			// 
			this.txtPWRegularExpressionDescription.Location = new System.Drawing.Point(8, 104);
			this.txtPWRegularExpressionDescription.MaxLength = 2056;
			this.txtPWRegularExpressionDescription.Multiline = true;
			this.txtPWRegularExpressionDescription.Name = "txtPWRegularExpressionDescription";
			this.txtPWRegularExpressionDescription.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtPWRegularExpressionDescription.Size = new System.Drawing.Size(576, 32);
			this.txtPWRegularExpressionDescription.TabIndex = 21;
			this.txtPWRegularExpressionDescription.Text = "";
			// 
			// txtPWRegularExpression
			// 
			this.txtPWRegularExpression.Location = new System.Drawing.Point(8, 64);
			this.txtPWRegularExpression.MaxLength = 256;
			this.txtPWRegularExpression.Name = "txtPWRegularExpression";
			this.txtPWRegularExpression.Size = new System.Drawing.Size(472, 20);
			this.txtPWRegularExpression.TabIndex = 17;
			this.txtPWRegularExpression.Text = "";
			this.txtPWRegularExpression.WordWrap = false;
			// 
			// btnPasswordRegularExpressionDefault
			// 
			this.btnPasswordRegularExpressionDefault.Location = new System.Drawing.Point(488, 64);
			this.btnPasswordRegularExpressionDefault.Name = "btnPasswordRegularExpressionDefault";
			this.btnPasswordRegularExpressionDefault.Size = new System.Drawing.Size(96, 24);
			this.btnPasswordRegularExpressionDefault.TabIndex = 19;
			this.btnPasswordRegularExpressionDefault.Text = "Set Default";
			this.btnPasswordRegularExpressionDefault.Click += new System.EventHandler(this.btnPasswordRegularExpressionDefault_Click);
			// 
			// label24
			// 
			this.label24.CausesValidation = false;
			this.label24.Location = new System.Drawing.Point(8, 88);
			this.label24.Name = "label24";
			this.label24.Size = new System.Drawing.Size(248, 16);
			this.label24.TabIndex = 20;
			this.label24.Text = "Password text requirements description:";
			// 
			// label23
			// 
			this.label23.CausesValidation = false;
			this.label23.Location = new System.Drawing.Point(8, 48);
			this.label23.Name = "label23";
			this.label23.Size = new System.Drawing.Size(248, 16);
			this.label23.TabIndex = 19;
			this.label23.Text = "Password text requirements regular expression:";
			// 
			// groupAutomaticLogoff
			// 
			this.groupAutomaticLogoff.Controls.Add(this.lblInactivityThresholdRangeText);
			this.groupAutomaticLogoff.Controls.Add(this.label18);
			this.groupAutomaticLogoff.Controls.Add(this.label16);
			this.groupAutomaticLogoff.Controls.Add(this.btnInactivityThresholdDefault);
			this.groupAutomaticLogoff.Controls.Add(this.txtInactivityThreshold);
			this.groupAutomaticLogoff.Controls.Add(this.btnAutomaticLogoffEnabledDefault);
			this.groupAutomaticLogoff.Controls.Add(this.cbxAutomaticLogoff);
			this.groupAutomaticLogoff.Location = new System.Drawing.Point(16, 272);
			this.groupAutomaticLogoff.Name = "groupAutomaticLogoff";
			this.groupAutomaticLogoff.Size = new System.Drawing.Size(632, 80);
			this.groupAutomaticLogoff.TabIndex = 23;
			this.groupAutomaticLogoff.TabStop = false;
			this.groupAutomaticLogoff.Text = "Automatic Logoff";
			// 
			// lblInactivityThresholdRangeText
			// 
			this.lblInactivityThresholdRangeText.CausesValidation = false;
			this.lblInactivityThresholdRangeText.Location = new System.Drawing.Point(272, 56);
			this.lblInactivityThresholdRangeText.Name = "lblInactivityThresholdRangeText";
			this.lblInactivityThresholdRangeText.Size = new System.Drawing.Size(96, 16);
			this.lblInactivityThresholdRangeText.TabIndex = 11;
			// 
			// label18
			// 
			this.label18.CausesValidation = false;
			this.label18.Location = new System.Drawing.Point(152, 56);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(120, 16);
			this.label18.TabIndex = 15;
			this.label18.Text = "minutes of inactivity.";
			// 
			// label16
			// 
			this.label16.CausesValidation = false;
			this.label16.Location = new System.Drawing.Point(8, 56);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(112, 16);
			this.label16.TabIndex = 14;
			this.label16.Text = "Lock application after";
			// 
			// btnInactivityThresholdDefault
			// 
			this.btnInactivityThresholdDefault.Location = new System.Drawing.Point(488, 48);
			this.btnInactivityThresholdDefault.Name = "btnInactivityThresholdDefault";
			this.btnInactivityThresholdDefault.Size = new System.Drawing.Size(96, 24);
			this.btnInactivityThresholdDefault.TabIndex = 31;
			this.btnInactivityThresholdDefault.Text = "Set Default";
			this.btnInactivityThresholdDefault.Click += new System.EventHandler(this.btnInactivityThresholdDefault_Click);
			// 
			// txtInactivityThreshold
			// 
			this.txtInactivityThreshold.Location = new System.Drawing.Point(120, 52);
			this.txtInactivityThreshold.MaxLength = 2;
			this.txtInactivityThreshold.Name = "txtInactivityThreshold";
			this.txtInactivityThreshold.Size = new System.Drawing.Size(24, 20);
			this.txtInactivityThreshold.TabIndex = 29;
			this.txtInactivityThreshold.Text = "";
			this.txtInactivityThreshold.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtInactivityThreshold.WordWrap = false;
			// 
			// btnAutomaticLogoffEnabledDefault
			// 
			this.btnAutomaticLogoffEnabledDefault.Location = new System.Drawing.Point(488, 16);
			this.btnAutomaticLogoffEnabledDefault.Name = "btnAutomaticLogoffEnabledDefault";
			this.btnAutomaticLogoffEnabledDefault.Size = new System.Drawing.Size(96, 24);
			this.btnAutomaticLogoffEnabledDefault.TabIndex = 27;
			this.btnAutomaticLogoffEnabledDefault.Text = "Set Default";
			this.btnAutomaticLogoffEnabledDefault.Click += new System.EventHandler(this.btnAutomaticLogoffEnabledDefault_Click);
			// 
			// cbxAutomaticLogoff
			// 
			this.cbxAutomaticLogoff.Location = new System.Drawing.Point(8, 24);
			this.cbxAutomaticLogoff.Name = "cbxAutomaticLogoff";
			this.cbxAutomaticLogoff.Size = new System.Drawing.Size(152, 16);
			this.cbxAutomaticLogoff.TabIndex = 25;
			this.cbxAutomaticLogoff.Text = "Enable automatic logoff.";
			this.cbxAutomaticLogoff.CheckedChanged += new System.EventHandler(this.cbxAutomaticLogoff_CheckedChanged);
			// 
			// frmSetupSecuritySettings
			// 
			this.AcceptButton = this.btnSave;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(664, 390);
			this.Controls.Add(this.groupAutomaticLogoff);
			this.Controls.Add(this.radCDIMonitorUsers);
			this.Controls.Add(this.radWindowsUsers);
			this.Controls.Add(this.grpCDIMonitorSecuritySettings);
			this.Controls.Add(this.btnSave);
			this.Controls.Add(this.lblTitle);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmSetupSecuritySettings";
			this.Text = "CDI Monitor";
			this.grpCDIMonitorSecuritySettings.ResumeLayout(false);
			this.grpPassword.ResumeLayout(false);
			this.groupAutomaticLogoff.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void radWindowsUsers_CheckedChanged(object sender, System.EventArgs e)
		{
			// Disabling the group box also disables its nested password group and every control
			// inside it.
			if(this.radWindowsUsers.Checked == true)
			{
				// Disable Group box with CDIMonitor Security Settings
				this.grpCDIMonitorSecuritySettings.Enabled = false;
			}
			else
			{
				// Enable Password-related Security Settings
				this.grpCDIMonitorSecuritySettings.Enabled = true;

			}
		}

		/// <summary>
		/// The password life box is editable only while expiry is checked.
		/// </summary>
		private void cbxPasswordExpiration_CheckedChanged(object sender, System.EventArgs e)
		{
			if(this.cbxPasswordExpiration.Checked == true)
			{
				this.txtPasswordLife.Enabled = true;
			}
			else
			{
				this.txtPasswordLife.Enabled = false;
			}
		}

		private void cbxAutomaticLogoff_CheckedChanged(object sender, System.EventArgs e)
		{
			if(this.cbxAutomaticLogoff.Checked == true)
			{
				this.txtInactivityThreshold.Enabled = true;
			}
			else
			{
				this.txtInactivityThreshold.Enabled = false;
			}
		}

		/// <summary>
		/// Only the text boxes change; parameters gets the new values when OK is pressed.
		/// </summary>
		private void btnPasswordRegularExpressionDefault_Click(object sender, System.EventArgs e)
		{
			this.txtPWRegularExpression.Text = this.parameters.PasswordRegularExpressionDefault;
			this.txtPWRegularExpressionDescription.Text = this.parameters.PasswordRequirementsDescriptionDefault;
		}

		/// <summary>
		/// Setting Checked raises cbxAutomaticLogoff_CheckedChanged if the value changes. Unlike
		/// the other default buttons, this one writes parameters at once, before OK and validation.
		/// </summary>
		private void btnAutomaticLogoffEnabledDefault_Click(object sender, System.EventArgs e)
		{
			this.cbxAutomaticLogoff.Checked = this.parameters.AutomaticLogoffEnabledDefault;
			this.parameters.AutomaticLogoffEnabled = this.cbxAutomaticLogoff.Checked;
		}

		private void btnInactivityThresholdDefault_Click(object sender, System.EventArgs e)
		{
			// Only the text box changes here; the binding or btnSave_Click moves the value into
			// parameters.
			this.txtInactivityThreshold.Text = this.parameters.InactivityThresholdTimeDefault.ToString();
		}
	}
}
