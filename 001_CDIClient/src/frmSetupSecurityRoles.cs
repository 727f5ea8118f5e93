/*
 * Edits one security role in a form: its name and permission flags are bound to text box and
 * checkboxes, its report categories are shown as checkable tree nodes, and a grid lists the users
 * who hold it. The constructor creates a blank role and fills the category tree and lookup grid
 * before the form data is set. SetBindings rebinds every control to whichever role object is
 * current. The role keeps its report categories as a comma-separated RecID string.
 * LoadSelectedReportCategories turns those IDs into category names to check tree nodes, and Save
 * turns checked node names back into IDs.
 */
namespace CDIClient
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using VELLETRA.Data;
	using VELLETRA.Collections;
	using VELLETRA.CDIMonitorObjects;
	using System.Data;

	/// <summary>
	/// Summary description for frmSetupSecurityRoles.
	/// </summary>
	public class frmSetupSecurityRoles : frmBase
	{
		private System.Windows.Forms.TextBox txtName;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.ListView listView1;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.CheckBox cbxUpdateSeed;
		private System.Windows.Forms.CheckBox cbxViewSeed;
		private System.Windows.Forms.CheckBox cbxUpdateEncounter;
		private System.Windows.Forms.CheckBox cbxViewEncounter;
		private System.Windows.Forms.CheckBox cbxDeleteEncounter;
		private System.Windows.Forms.CheckBox cbxUpdateQuality;
		private System.Windows.Forms.CheckBox cbxViewQuality;
		private System.Windows.Forms.CheckBox cbxDeleteQuality;
		private System.Windows.Forms.CheckBox cbxExport;
		private System.Windows.Forms.CheckBox cbxAdministrator;
		private System.Windows.Forms.CheckBox cbxUpdateRW;
		private System.Data.DataView usersList;
		private VELLETRA.CDIMonitorObjects.ReportCategories reportCategories;
		private System.Windows.Forms.CheckBox cbxAdministrator2;
		private System.Windows.Forms.CheckBox cbxUpdateRW2;
		private System.Windows.Forms.TreeView treeRCs;
		private System.Windows.Forms.DataGrid grdUsers;

		/// <summary>
		/// The role being edited; SetNewBusinessObject and SetExistingBusinessObject replace this
		/// object, so controls stay bound to the old one until SetBindings runs again.
		/// </summary>
		private VELLETRA.CDIMonitorObjects.Role role;

		public frmSetupSecurityRoles(VELLETRA.Data.DatabaseAccess dbAccess, frmCDIMain frmParent, string errorLogFilePath, VELLETRA.CDIMonitorObjects.Parameters parameters, VELLETRA.CDIMonitorObjects.CDIMonitorUser cdiMonitorUser) 
			: base(dbAccess, frmParent, errorLogFilePath, parameters, cdiMonitorUser)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Creates a blank role so GetRecID and GetBusinessObject have an object before
			// SetFormData runs.
			SetNewBusinessObject();

			SetControlProperties ();
			SetLookupGrid();
			SetFormData (false);

		}

		private void SetControlProperties()
		{
			this.lblFormTitle.Text = "Role Management";
			PopulateSearchDropdown (new string [] {"Role"});
			this.BuildTableStyle("Roles", "Name", "Role");
			
			// Loaded once per form and reused by LoadSelectedReportCategories and Save; tree nodes
			// carry only the category name, so those methods map nodes to categories by Name.
			reportCategories = new ReportCategories (this.dbAccess);
			
			foreach (ReportCategory reportCategory in reportCategories)
			{
				this.treeRCs.Nodes.Add (new TreeNode (reportCategory.Name));
			}

		}

		/// <summary>
		/// Bindings are cleared first because this runs again for each role loaded, and Windows
		/// Forms throws if a second binding is added to the same control property.
		/// </summary>
		protected override void SetBindings()
		{
			// Data Bind The Controls
			this.txtName.DataBindings.Clear ();
			this.cbxAdministrator2.DataBindings.Clear ();
			this.cbxExport.DataBindings.Clear ();
			this.cbxUpdateRW2.DataBindings.Clear ();
			this.cbxViewEncounter.DataBindings.Clear ();
			this.cbxUpdateEncounter.DataBindings.Clear ();
			this.cbxDeleteEncounter.DataBindings.Clear ();
			this.cbxViewQuality.DataBindings.Clear ();
			this.cbxUpdateQuality.DataBindings.Clear ();
			this.cbxDeleteQuality.DataBindings.Clear ();
			this.cbxViewSeed.DataBindings.Clear ();
			this.cbxUpdateSeed.DataBindings.Clear ();

			this.txtName.DataBindings.Add ("Text", this.role, "Name");
			this.cbxAdministrator2.DataBindings.Add ("Checked", this.role, "CanAdminister");
			this.cbxExport.DataBindings.Add ("Checked", this.role, "CanExport");
			this.cbxUpdateRW2.DataBindings.Add ("Checked", this.role, "CanUpdateRW");
			this.cbxViewEncounter.DataBindings.Add ("Checked", this.role, "CanViewEncounters");
			this.cbxUpdateEncounter.DataBindings.Add ("Checked", this.role, "CanUpdateEncounters");
			this.cbxDeleteEncounter.DataBindings.Add ("Checked", this.role, "CanDeleteEncounters");
			this.cbxViewQuality.DataBindings.Add ("Checked", this.role, "CanViewQuality");
			this.cbxUpdateQuality.DataBindings.Add ("Checked", this.role, "CanUpdateQuality");
			this.cbxDeleteQuality.DataBindings.Add ("Checked", this.role, "CanDeleteQuality");
			this.cbxViewSeed.DataBindings.Add ("Checked", this.role, "CanViewSeedData");
			this.cbxUpdateSeed.DataBindings.Add ("Checked", this.role, "CanUpdateDeleteSeedData");

			// The handler is attached to this role instance, so each newly created role gets it
			// when SetBindings runs for it.
			this.role.BusinessObjectChanged +=new EventHandler(base_BusinessObjectChanged);

			// Set Form To View Mode
			this.SetMode (FormMode.View);

			this.LoadSelectedReportCategories();
			// The users grid is refreshed from the database by the current role's RecID each time
			// bindings are set.
			this.usersList = CDIMonitorUsers.GetUserNameDisplayTableByRole(dbAccess, role.RecID);
		
			this.grdUsers.DataSource = usersList;

		}

		private void LoadSelectedReportCategories()
		{
			// AfterCheck is detached so that the programmatic check changes below do not switch
			// the form into Edit mode; it is reattached at the end.
			treeRCs.AfterCheck -= new TreeViewEventHandler (this.treeRCs_AfterCheck);
			
			// reset the form
			foreach(TreeNode node in this.treeRCs.Nodes)
			{
				node.Checked = false;
			}
			
			// An empty list means no categories, which matches what Save writes when nothing is
			// checked.
			if (this.role.ReportCategoriesIDList != "")
			{
				// For example, "3,7" splits into "3" and "7"; each is converted to an int, its
				// category name is found, and every node with that name is checked.
				string[] ids = this.role.ReportCategoriesIDList.Split(",".ToCharArray());
				for (int i=0; i<ids.Length; i++)
				{
					string str = "";
					foreach(ReportCategory reportCategory in reportCategories)
					{
						if (reportCategory.RecID == Convert.ToInt32(ids[i]))
						{
							str = reportCategory.Name;
							break;
						}
					}

					foreach(TreeNode node in this.treeRCs.Nodes)
					{
						if (node.Text == str)
						{
							node.Checked = true;
						}
					}

				}
			}

			treeRCs.AfterCheck += new TreeViewEventHandler (this.treeRCs_AfterCheck);

		}

		public override void Delete ()
		{
			// Deletion is refused while any user is linked to the role; the connection is closed
			// on this early return, and base.Delete is not called.
			if (role.UserAssociationExists())
			{
				MessageBox.Show ("Please remove all users that are associated with this role before deleting.", "CDI Monitor", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				dbAccess.CloseConnection ();
				return;
			}

			base.Delete ();
		}
		
		private void treeRCs_AfterCheck(object sender, TreeViewEventArgs e)
		{
			// Any user change to a category check marks the form as being edited.
			this.SetMode(FormMode.Edit);
		}

		protected override void SetLookupGrid()
		{
			this.searchGrid.DataSource = FilterDisplayTable(Roles.GetDisplayTable(this.dbAccess));
		}

		protected override int GetGridCount()
		{
			// Re-queries and re-filters the display table rather than counting the rows already in
			// searchGrid.
			return FilterDisplayTable(Roles.GetDisplayTable(this.dbAccess)).Count;
		}

		public override int GetRecID()
		{
			return role.RecID;
		}

		public override BaseItem GetBusinessObject ()
		{
			return role;
		}

		public override BaseList GetChildList ()
		{
			// A role has no child list for the base form to handle.
			return null;
		}

		public override void SetNewBusinessObject ()
		{
			this.role = new VELLETRA.CDIMonitorObjects.Role(this.dbAccess);
		}

		public override void SetExistingBusinessObject (Int32 recID)
		{
			this.role = new VELLETRA.CDIMonitorObjects.Role (recID, this.dbAccess);
		}

		public override string GetGridDisplayColumnName ()
		{
			return "Name";
		}

		public override string GetGridDisplayValue ()
		{
			return role.Name;
		}

		public override string FilterSQL()
		{
			// Only the column and the LIKE operator are returned here, with no pattern.
			return "[Name] LIKE ";
		}

		public override void Save ()
		{

			// Builds the ID list from checked nodes. For example, if "A" (RecID 3) and "B" (RecID
			// 7) are checked, this gives "3,7," before the trailing comma is trimmed to "3,7".
			// Every category whose name matches a checked node adds its ID.
			string reportCategoriesIDList = "";
			foreach (TreeNode node in treeRCs.Nodes)
			{
				if (node.Checked)
				{
					foreach(ReportCategory reportCategory in reportCategories)
					{
						if (node.Text == reportCategory.Name)
						{
							reportCategoriesIDList = reportCategoriesIDList + reportCategory.RecID.ToString () + ",";
						}
					}
				}
			}
			// The check skips the trim when nothing is checked, because Substring with length -1
			// on an empty string would throw.
			if (reportCategoriesIDList.Length > 0)
			{
				reportCategoriesIDList = reportCategoriesIDList.Substring(0, reportCategoriesIDList.Length - 1);
			}

			// The list is set on the role before base.Save runs, so the role holds it when it is
			// saved.
			this.role.ReportCategoriesIDList = reportCategoriesIDList;
			
			base.Save ();

		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Designer components are released only on an explicit dispose, not during
			// finalization.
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
			this.txtName = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.cbxUpdateSeed = new System.Windows.Forms.CheckBox();
			this.cbxViewSeed = new System.Windows.Forms.CheckBox();
			this.cbxUpdateEncounter = new System.Windows.Forms.CheckBox();
			this.cbxViewEncounter = new System.Windows.Forms.CheckBox();
			this.cbxDeleteEncounter = new System.Windows.Forms.CheckBox();
			this.cbxUpdateQuality = new System.Windows.Forms.CheckBox();
			this.cbxViewQuality = new System.Windows.Forms.CheckBox();
			this.cbxDeleteQuality = new System.Windows.Forms.CheckBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.cbxUpdateRW2 = new System.Windows.Forms.CheckBox();
			this.cbxAdministrator2 = new System.Windows.Forms.CheckBox();
			this.cbxExport = new System.Windows.Forms.CheckBox();
			this.cbxAdministrator = new System.Windows.Forms.CheckBox();
			this.cbxUpdateRW = new System.Windows.Forms.CheckBox();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.treeRCs = new System.Windows.Forms.TreeView();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.listView1 = new System.Windows.Forms.ListView();
			this.grdUsers = new System.Windows.Forms.DataGrid();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.groupBox4.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.grdUsers)).BeginInit();
			this.SuspendLayout();
			// 
			// txtName
			// 
			this.txtName.BackColor = System.Drawing.SystemColors.Info;
			this.txtName.Location = new System.Drawing.Point(328, 54);
			this.txtName.Name = "txtName";
			this.txtName.Size = new System.Drawing.Size(432, 20);
			this.txtName.TabIndex = 11;
			this.txtName.Text = "";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(200, 56);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(152, 16);
			this.label1.TabIndex = 12;
			this.label1.Text = "Role Name:";
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.cbxUpdateSeed);
			this.groupBox1.Controls.Add(this.cbxViewSeed);
			this.groupBox1.Controls.Add(this.cbxUpdateEncounter);
			this.groupBox1.Controls.Add(this.cbxViewEncounter);
			this.groupBox1.Controls.Add(this.cbxDeleteEncounter);
			this.groupBox1.Controls.Add(this.cbxUpdateQuality);
			this.groupBox1.Controls.Add(this.cbxViewQuality);
			this.groupBox1.Controls.Add(this.cbxDeleteQuality);
			this.groupBox1.Location = new System.Drawing.Point(200, 200);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(336, 200);
			this.groupBox1.TabIndex = 13;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Data Entry Permissions";
			// 
			// cbxUpdateSeed
			// 
			this.cbxUpdateSeed.Location = new System.Drawing.Point(8, 104);
			this.cbxUpdateSeed.Name = "cbxUpdateSeed";
			this.cbxUpdateSeed.Size = new System.Drawing.Size(320, 24);
			this.cbxUpdateSeed.TabIndex = 18;
			this.cbxUpdateSeed.Text = "Update && Delete Seed Data";
			// 
			// cbxViewSeed
			// 
			this.cbxViewSeed.Location = new System.Drawing.Point(8, 82);
			this.cbxViewSeed.Name = "cbxViewSeed";
			this.cbxViewSeed.Size = new System.Drawing.Size(320, 24);
			this.cbxViewSeed.TabIndex = 17;
			this.cbxViewSeed.Text = "View Seed Data";
			// 
			// cbxUpdateEncounter
			// 
			this.cbxUpdateEncounter.Location = new System.Drawing.Point(8, 38);
			this.cbxUpdateEncounter.Name = "cbxUpdateEncounter";
			this.cbxUpdateEncounter.Size = new System.Drawing.Size(320, 24);
			this.cbxUpdateEncounter.TabIndex = 1;
			this.cbxUpdateEncounter.Text = "Update CDI Data";
			// 
			// cbxViewEncounter
			// 
			this.cbxViewEncounter.Location = new System.Drawing.Point(8, 16);
			this.cbxViewEncounter.Name = "cbxViewEncounter";
			this.cbxViewEncounter.Size = new System.Drawing.Size(320, 24);
			this.cbxViewEncounter.TabIndex = 0;
			this.cbxViewEncounter.Text = "View CDI Data";
			// 
			// cbxDeleteEncounter
			// 
			this.cbxDeleteEncounter.Location = new System.Drawing.Point(8, 60);
			this.cbxDeleteEncounter.Name = "cbxDeleteEncounter";
			this.cbxDeleteEncounter.Size = new System.Drawing.Size(320, 24);
			this.cbxDeleteEncounter.TabIndex = 16;
			this.cbxDeleteEncounter.Text = "Delete CDI Data";
			// 
			// cbxUpdateQuality
			// 
			this.cbxUpdateQuality.Location = new System.Drawing.Point(8, 148);
			this.cbxUpdateQuality.Name = "cbxUpdateQuality";
			this.cbxUpdateQuality.Size = new System.Drawing.Size(320, 24);
			this.cbxUpdateQuality.TabIndex = 1;
			this.cbxUpdateQuality.Text = "Update Quality Data";
			// 
			// cbxViewQuality
			// 
			this.cbxViewQuality.Location = new System.Drawing.Point(8, 126);
			this.cbxViewQuality.Name = "cbxViewQuality";
			this.cbxViewQuality.Size = new System.Drawing.Size(320, 24);
			this.cbxViewQuality.TabIndex = 0;
			this.cbxViewQuality.Text = "View Quality Data";
			// 
			// cbxDeleteQuality
			// 
			this.cbxDeleteQuality.Location = new System.Drawing.Point(8, 170);
			this.cbxDeleteQuality.Name = "cbxDeleteQuality";
			this.cbxDeleteQuality.Size = new System.Drawing.Size(320, 24);
			this.cbxDeleteQuality.TabIndex = 16;
			this.cbxDeleteQuality.Text = "Delete Quality Data";
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.cbxUpdateRW2);
			this.groupBox2.Controls.Add(this.cbxAdministrator2);
			this.groupBox2.Controls.Add(this.cbxExport);
			this.groupBox2.Location = new System.Drawing.Point(200, 96);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(336, 96);
			this.groupBox2.TabIndex = 14;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "General Permissions";
			// 
			// cbxUpdateRW2
			// 
			this.cbxUpdateRW2.Location = new System.Drawing.Point(8, 64);
			this.cbxUpdateRW2.Name = "cbxUpdateRW2";
			this.cbxUpdateRW2.Size = new System.Drawing.Size(320, 24);
			this.cbxUpdateRW2.TabIndex = 20;
			this.cbxUpdateRW2.Text = "Update Relative Weights";
			// 
			// cbxAdministrator2
			// 
			this.cbxAdministrator2.Location = new System.Drawing.Point(8, 16);
			this.cbxAdministrator2.Name = "cbxAdministrator2";
			this.cbxAdministrator2.Size = new System.Drawing.Size(320, 24);
			this.cbxAdministrator2.TabIndex = 19;
			this.cbxAdministrator2.Text = "System Administrator";
			// 
			// cbxExport
			// 
			this.cbxExport.Location = new System.Drawing.Point(8, 38);
			this.cbxExport.Name = "cbxExport";
			this.cbxExport.Size = new System.Drawing.Size(320, 24);
			this.cbxExport.TabIndex = 18;
			this.cbxExport.Text = "Export Data";
			// 
			// cbxAdministrator
			// 
			this.cbxAdministrator.Location = new System.Drawing.Point(100, 100);
			this.cbxAdministrator.Name = "cbxAdministrator";
			this.cbxAdministrator.TabIndex = 0;
			this.cbxAdministrator.Text = "System Administrator";
			// 
			// cbxUpdateRW
			// 
			this.cbxUpdateRW.Location = new System.Drawing.Point(0, 0);
			this.cbxUpdateRW.Name = "cbxUpdateRW";
			this.cbxUpdateRW.TabIndex = 0;
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.treeRCs);
			this.groupBox3.Location = new System.Drawing.Point(200, 400);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(336, 94);
			this.groupBox3.TabIndex = 15;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "Reporting Categories";
			// 
			// treeRCs
			// 
			this.treeRCs.CheckBoxes = true;
			this.treeRCs.Scrollable = true;
			this.treeRCs.ImageIndex = -1;
			this.treeRCs.Location = new System.Drawing.Point(8, 16);
			this.treeRCs.Name = "treeRCs";
			this.treeRCs.SelectedImageIndex = -1;
			this.treeRCs.ShowLines = false;
			this.treeRCs.ShowPlusMinus = false;
			this.treeRCs.ShowRootLines = false;
			this.treeRCs.Size = new System.Drawing.Size(320, 70);
			this.treeRCs.TabIndex = 0;
			this.treeRCs.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.treeRCs_AfterCheck);
			// 
			// groupBox4
			// 
			this.groupBox4.Controls.Add(this.grdUsers);
			this.groupBox4.Location = new System.Drawing.Point(544, 96);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.Size = new System.Drawing.Size(216, 280);
			this.groupBox4.TabIndex = 16;
			this.groupBox4.TabStop = false;
			this.groupBox4.Text = "Users In Role";
			// 
			// listView1
			// 
			this.listView1.Location = new System.Drawing.Point(0, 0);
			this.listView1.Name = "listView1";
			this.listView1.TabIndex = 0;
			// 
			// grdUsers
			// 
			this.grdUsers.AlternatingBackColor = System.Drawing.Color.White;
			this.grdUsers.BackColor = System.Drawing.Color.White;
			this.grdUsers.BackgroundColor = System.Drawing.Color.White;
			this.grdUsers.CaptionVisible = false;
			this.grdUsers.ColumnHeadersVisible = false;
			this.grdUsers.DataMember = "";
			this.grdUsers.GridLineColor = System.Drawing.Color.White;
			this.grdUsers.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.grdUsers.Location = new System.Drawing.Point(8, 16);
			this.grdUsers.Name = "grdUsers";
			this.grdUsers.RowHeadersVisible = false;
			this.grdUsers.Size = new System.Drawing.Size(200, 260);
			this.grdUsers.TabIndex = 0;
			this.grdUsers.RowHeaderWidth = 200;
			// 
			// frmSetupSecurityRoles
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(783, 457);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox4);
			this.Controls.Add(this.txtName);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.groupBox3);
			this.Controls.Add(this.groupBox1);
			this.Name = "frmSetupSecurityRoles";
			this.groupBox1.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.groupBox3.ResumeLayout(false);
			this.groupBox4.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.grdUsers)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
