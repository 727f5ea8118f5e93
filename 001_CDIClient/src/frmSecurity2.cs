/*
 * User-management screen built on frmBase. The search grid lists users whose UserName contains the
 * search text. The current CDIMonitorUser is bound to the user-name box, the password-expiration
 * label, a role drop-down and a checkbox tree of facilities. The role and facility lists are
 * loaded once at construction. SetBindings re-binds the controls to the current user and puts the
 * form in View mode, while checking a facility switches it to Edit mode. Save turns the checked
 * facility nodes into a comma-separated RecID string on the user before the base save runs, and
 * tree nodes are linked to facility records only by their Name text.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using VELLETRA.Data;
using VELLETRA.Collections;
using VELLETRA.CDIMonitorObjects;

namespace CDIClient
{
	/// <summary>
	/// Summary description for frmSecurity2.
	/// </summary>
	public class frmSecurity2 : frmBase
	{
		#region Properties

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.TextBox txtUserName;
		private System.Windows.Forms.Label lblUserName;
		private System.Windows.Forms.Button btnResetPassword;
		private System.Windows.Forms.Label lblPasswordExpiration;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label lblPasswordExpirationData;
		private System.Windows.Forms.TreeView treeFacilities;
		private System.Windows.Forms.ComboBox cbxRoles;

		/// <summary>
		/// Filled once in SetControlProperties and kept for the form's lifetime. The tree nodes and
		/// the name/ID lookups in LoadSelectedFacilities and Save all walk this same list.
		/// </summary>
		private VELLETRA.CDIMonitorObjects.Facilities facilities;
		/// <summary>
		/// Data source of cbxRoles; LoadRolesDropdown searches it for the user's RoleRecID.
		/// </summary>
		private VELLETRA.CDIMonitorObjects.Roles roles;

		#endregion 
		#region Constructor & Destructor

		/// <summary>
		/// SetControlProperties runs first so that facilities, roles and the tree nodes exist
		/// before the lookup grid and form data are set.
		/// </summary>
		public frmSecurity2(DatabaseAccess dbAccess, 
			frmCDIMain frmParent, 
			string errorLogFilePath,
			Parameters parameters,
			CDIMonitorUser cdiMonitorUser):base(
			dbAccess, 
			frmParent,
			errorLogFilePath,
			parameters,
			cdiMonitorUser)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			SetControlProperties();
			SetLookupGrid();
			SetFormData(false);
		}
		#endregion 

		#region Form Functions

		private void SetControlProperties()
		{
			lblFormTitle.Text = "Manage Users";
			PopulateSearchDropdown(new string[]{"User Name"});
			BuildTableStyle("Users","UserName","User Name");

			this.txtUserName.Enabled = true;
			this.btnResetPassword.Enabled = true;
			this.lblPasswordExpirationData.Enabled = true;
		
			// Check the parameter table to determine what fields to display and what values to set.
			if (this.parameters.UseWindowsUserNameIndicator) 
			{
				lblUserName.Text = "Domain\\User Name:";
				btnResetPassword.Visible = false;
				lblPasswordExpiration.Visible = false;
				lblPasswordExpirationData.Visible = false;
			}
			else 
			{
				btnResetPassword.Visible = true;
				if (parameters.UserPasswordAgingIndicator) 
				{
					lblPasswordExpiration.Visible = true;
					lblPasswordExpirationData.Visible = true;

				}
				else 
				{
					lblPasswordExpiration.Visible = false;
					lblPasswordExpirationData.Visible = false ;
				}
			}
			
			// Load the facilities
			this.facilities = new Facilities(this.dbAccess,true);
			foreach (Facility facility in this.facilities) 
			{
				// Each node holds only the facility name. Facilities sharing a name are therefore
				// checked together when loaded, and each contributes its RecID on save.
				this.treeFacilities.Nodes.Add(facility.Name);
			}

			// Load the roles
			this.roles = new Roles(this.dbAccess);
			this.cbxRoles.DataSource = this.roles;
			this.cbxRoles.DisplayMember = "Name";
		}

		#region Bindings

		/// <summary>
		/// Existing bindings are cleared first, because adding a second binding to the same Text
		/// property throws; this keeps each control bound only to the current cdiMonitorUser.
		/// </summary>
		protected override void SetBindings() 
		{

			this.txtUserName.DataBindings.Clear();
			this.lblPasswordExpirationData.DataBindings.Clear();

			this.txtUserName.DataBindings.Add("Text",this.cdiMonitorUser,"UserName");
			Binding bindPasswordExpirationDate  = new Binding("Text",this.cdiMonitorUser,"PasswordExpirationDate");
			// The Format handler shows the expiration date in the current culture's short date
			// pattern; see FormatBoundDate.
			bindPasswordExpirationDate.Format += new ConvertEventHandler(this.FormatBoundDate);
			this.lblPasswordExpirationData.DataBindings.Add(bindPasswordExpirationDate);
		
			LoadRolesDropdown();
			LoadSelectedFacilities();

			// Subscribes to the current user object so that its change notifications reach the
			// base form's handler.
			this.cdiMonitorUser.BusinessObjectChanged += new EventHandler(base_BusinessObjectChanged);

			SetMode(FormMode.View);
		}

		#endregion misc form functions
		private void LoadSelectedFacilities()
		{	
			// AfterCheck is detached while checks are set from data, so loading a user does not
			// switch the form to Edit mode. It is re-attached at the end.
			treeFacilities.AfterCheck -= new TreeViewEventHandler(treeFacilities_AfterCheck);
			
			// Uncheck all
			foreach (TreeNode node in this.treeFacilities.Nodes) 
			{
				node.Checked = false;
			}

			// Check those selected.
			if (cdiMonitorUser.FacilityIDList != "" ) 
			{
				// For example, "3,7" yields IDs 3 and 7, and each ID's facility name checks every
				// node with that text. An ID with no matching facility leaves name empty, which
				// matches no node. A non-numeric entry makes Convert.ToInt32 throw.
				string[] ids = cdiMonitorUser.FacilityIDList.Split(",".ToCharArray());
				for (int i=0;i<ids.Length;i++) 
				{
					string name = "";
					foreach (Facility facility in this.facilities) 
					{
						if (facility.RecID == Convert.ToInt32(ids[i])) 
						{
							name = facility.Name;
							break;
						}
					}
					
					// Check the nodes if found.
					foreach (TreeNode node in this.treeFacilities.Nodes) 
					{
						if (node.Text == name) 
						{
							node.Checked = true;
						}
					}
				}
			}

			treeFacilities.AfterCheck += new TreeViewEventHandler(treeFacilities_AfterCheck);
		}

		/// <summary>
		/// The count comes from CDIMonitorUsers for the current FilterSQL clause; the fixed value
		/// 99999 applies only when that clause is an empty string.
		/// </summary>
		protected override int GetGridCount()
		{

			int returnValue = 0;
			if (FilterSQL() == "") 
			{
				returnValue = 99999; 
			}
			else 
			{
				return CDIMonitorUsers.GetDisplayTableCount(this.dbAccess,FilterSQL());
			}
			return returnValue;
		}

		/// <summary>
		/// SelectedIndexChanged is detached while the selection is set from the record, so loading
		/// a user does not write RoleRecID back. If no role matches RoleRecID, the selection and
		/// text are cleared.
		/// </summary>
		private void LoadRolesDropdown() 
		{
			this.cbxRoles.SelectedIndexChanged -= new EventHandler(this.cbxRoles_SelectedIndexChanged);
			bool foundRole = false;
			foreach (Role role in this.roles) 
			{
				if (role.RecID == cdiMonitorUser.RoleRecID) 
				{
					this.cbxRoles.SelectedItem = role;
					foundRole =true;
					cbxRoles.DisplayMember = "Name";
				}
			}
			if(!foundRole) 
			{
				this.cbxRoles.SelectedIndex = -1;
				this.cbxRoles.SelectedItem = null;
				this.cbxRoles.Text = "";
				cbxRoles.DisplayMember = "Name";
			}
			this.cbxRoles.SelectedIndexChanged += new EventHandler(this.cbxRoles_SelectedIndexChanged);

			// If there is only one role, select it.
			if (cbxRoles.Items.Count == 1 && cbxRoles.SelectedIndex == -1) 
			{
				cbxRoles.SelectedIndex = 0;
			}
		}

		/// <summary>
		/// With facilities A (RecID 2) and B (RecID 5) both checked, the string builds as "2,5,"
		/// and the trailing comma is trimmed to "2,5". With none checked it stays empty.
		/// FacilityIDList is set before base.Save so that the saved object includes it.
		/// </summary>
		public override void Save() 
		{ 
			// Get the checked facility nodes
			string facilitiesSelected = "";
			foreach (TreeNode node in this.treeFacilities.Nodes) 
			{
				if ( node.Checked) 
				{
					foreach (Facility facility in this.facilities) 
					{
						if (node.Text == facility.Name) 
						{
							facilitiesSelected += facility.RecID.ToString() + ",";
						}
					}
				}
			}
			if (facilitiesSelected.Length > 0) 
			{
				facilitiesSelected = facilitiesSelected.Substring(0,facilitiesSelected.Length - 1);
			}
			
			cdiMonitorUser.FacilityIDList = facilitiesSelected;
			base.Save();
		}

		#endregion 

		#region Form Events

		private void FormatBoundDate(object sender, ConvertEventArgs e) 
		{ 
			// An empty value, or one that Convert.ToDateTime rejects, is left as it is; a date is
			// shown in short date form.
			if (e.Value.ToString() == "")return;

			try 
			{
				DateTime aDateTime = Convert.ToDateTime(e.Value);
				e.Value = aDateTime.ToString("d");
			}
			catch(Exception) 
			{ 
				// unable to convert.  Leave as is.
			}
		}
		#region EditMode Lookup Events

		protected override void SetLookupGrid()
		{
			this.searchGrid.DataSource = CDIMonitorUsers.GetDisplayTable(this.dbAccess, this.FilterSQL());
		}

		public override int GetRecID()
		{
			return cdiMonitorUser.RecID;
		}
		#endregion 

		#region EditMode CRUD Events

		public override BaseItem GetBusinessObject() 
		{ 
			return this.cdiMonitorUser;
		}

		public override BaseList GetChildList() 
		{
			return null;
		}

		public override void SetNewBusinessObject()
		{
			cdiMonitorUser = new CDIMonitorUser(dbAccess);
		}

		public override void SetExistingBusinessObject(int recID)
		{
			cdiMonitorUser = new CDIMonitorUser(recID, dbAccess);
		}
		#endregion

		#region EditMode UI Events 
		public override string GetGridDisplayColumnName() 
		{
			return "UserName";
		}

		public override string GetGridDisplayValue()
		{

			return cdiMonitorUser.UserName;
		}

		public override string FilterSQL() 
		{
			// Builds a WHERE fragment that matches names containing the search text. Single quotes
			// are doubled, so a'b becomes '%a''b%' inside the SQL literal.
			return "[UserName] LIKE '%" + this.txtSearchFor.Text.Replace("'", "''") + "%'";
		}

		#endregion 

		/// <summary>
		/// The cleared password and MustChangePasswordIndicator are saved at once through
		/// cdiMonitorUser.Save, outside the form's own Save path.
		/// </summary>
		private void btnResetPassword_Click(object sender, System.EventArgs e)
		{
			// Clear the current password & require that this user pick a new one.
			cdiMonitorUser.Password = "";
			cdiMonitorUser.MustChangePasswordIndicator = true;
			cdiMonitorUser.Save(cdiMonitorUser.UserName);
			MessageBox.Show("The password is now blank.  The user will be prompted to choose a new password the next time they log in.","CDI Monitor Password Reset",MessageBoxButtons.OK,MessageBoxIcon.Asterisk,MessageBoxDefaultButton.Button1);
		}

		private void cbxRoles_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The selected role's RecID is copied to the user unless it is -1 or lower.
			if (((Role)cbxRoles.SelectedItem).RecID > -1)
				cdiMonitorUser.RoleRecID = ((Role)cbxRoles.SelectedItem).RecID;
		}

		#endregion

		/// <summary>
		/// Any check change made while the handler is attached puts the form in Edit mode.
		/// </summary>
		private void treeFacilities_AfterCheck(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			SetMode(FormMode.Edit);
		}

		#region Windows Form Designer generated code


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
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
			this.txtUserName = new System.Windows.Forms.TextBox();
			this.lblUserName = new System.Windows.Forms.Label();
			this.btnResetPassword = new System.Windows.Forms.Button();
			this.lblPasswordExpiration = new System.Windows.Forms.Label();
			this.lblPasswordExpirationData = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.treeFacilities = new System.Windows.Forms.TreeView();
			this.cbxRoles = new System.Windows.Forms.ComboBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// txtUserName
			// 
			this.txtUserName.BackColor = System.Drawing.SystemColors.Info;
			this.txtUserName.Location = new System.Drawing.Point(320, 56);
			this.txtUserName.Name = "txtUserName";
			this.txtUserName.Size = new System.Drawing.Size(280, 20);
			this.txtUserName.TabIndex = 1;
			this.txtUserName.Text = "";
			// 
			// lblUserName
			// 
			this.lblUserName.Location = new System.Drawing.Point(200, 56);
			this.lblUserName.Name = "lblUserName";
			this.lblUserName.Size = new System.Drawing.Size(152, 16);
			this.lblUserName.TabIndex = 7;
			this.lblUserName.Text = "User Name:";
			// 
			// btnResetPassword
			// 
			this.btnResetPassword.Location = new System.Drawing.Point(616, 54);
			this.btnResetPassword.Name = "btnResetPassword";
			this.btnResetPassword.Size = new System.Drawing.Size(152, 23);
			this.btnResetPassword.TabIndex = 6;
			this.btnResetPassword.Text = "Reset Password";
			this.btnResetPassword.Click += new System.EventHandler(this.btnResetPassword_Click);
			// 
			// lblPasswordExpiration
			// 
			this.lblPasswordExpiration.Location = new System.Drawing.Point(200, 88);
			this.lblPasswordExpiration.Name = "lblPasswordExpiration";
			this.lblPasswordExpiration.Size = new System.Drawing.Size(112, 16);
			this.lblPasswordExpiration.TabIndex = 15;
			this.lblPasswordExpiration.Text = "Password Expiration:";
			// 
			// lblPasswordExpirationData
			// 
			this.lblPasswordExpirationData.Location = new System.Drawing.Point(320, 88);
			this.lblPasswordExpirationData.Name = "lblPasswordExpirationData";
			this.lblPasswordExpirationData.Size = new System.Drawing.Size(144, 16);
			this.lblPasswordExpirationData.TabIndex = 16;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.treeFacilities);
			this.groupBox1.Controls.Add(this.cbxRoles);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Location = new System.Drawing.Point(200, 120);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(568, 320);
			this.groupBox1.TabIndex = 17;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "User Security";
			// 
			// treeFacilities
			// 
			this.treeFacilities.CheckBoxes = true;
			this.treeFacilities.ImageIndex = -1;
			this.treeFacilities.Location = new System.Drawing.Point(112, 56);
			this.treeFacilities.Name = "treeFacilities";
			this.treeFacilities.SelectedImageIndex = -1;
			this.treeFacilities.ShowLines = false;
			this.treeFacilities.ShowPlusMinus = false;
			this.treeFacilities.ShowRootLines = false;
			this.treeFacilities.Size = new System.Drawing.Size(432, 248);
			this.treeFacilities.TabIndex = 21;
			this.treeFacilities.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.treeFacilities_AfterCheck);
			// 
			// cbxRoles
			// 
			this.cbxRoles.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbxRoles.Location = new System.Drawing.Point(112, 28);
			this.cbxRoles.Name = "cbxRoles";
			this.cbxRoles.Size = new System.Drawing.Size(432, 21);
			this.cbxRoles.TabIndex = 20;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(24, 64);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(88, 16);
			this.label2.TabIndex = 19;
			this.label2.Text = "Facility Access:";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(24, 32);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(88, 16);
			this.label1.TabIndex = 18;
			this.label1.Text = "Role:";
			// 
			// frmSecurity2
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(783, 457);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.lblPasswordExpirationData);
			this.Controls.Add(this.lblPasswordExpiration);
			this.Controls.Add(this.txtUserName);
			this.Controls.Add(this.btnResetPassword);
			this.Controls.Add(this.lblUserName);
			this.Name = "frmSecurity2";
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
