/*
 * Two setup forms built on frmBase. The first edits a report category by letting the user check
 * reports in a folder, subfolder and report tree. The second edits a query email CC group, which
 * is a name plus a list of addresses. In both, the constructor builds the controls, creates an
 * empty business object, sets up the search dropdown and lookup grid, and then calls
 * SetFormData(false). SetBindings binds the text boxes to the current object and puts the form in
 * View mode. For report categories, LoadReportsTreeView turns the comma-separated ReportIDList
 * into tree checks, and Save turns the checks back into that list before calling base.Save.
 */
namespace CDIClient
{
	using VELLETRA.CDIMonitorObjects;
	
	using System;
	using System.Drawing;
	using System.Windows.Forms;

	using System.Collections;
	using VELLETRA.Collections;
	using VELLETRA.Data;

	using System.Security.Principal;
	using CDIMonitorReporting;
	using System.Data;
	using System.Threading;
	
	public class frmSetupSecurityReportCategories : frmBase
	{
		private System.Windows.Forms.Label lblUserName;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TreeView treeReports;

		private System.Windows.Forms.TextBox txtName;

		private System.ComponentModel.Container components = null;
		private ReportCategory reportCategory = null;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.DataGrid grdRoles;
		/// <summary>
		/// Every report, loaded once in the constructor. It maps names to record IDs and back, so
		/// with duplicate names the first match in this list wins.
		/// </summary>
		private ArrayList reports;

    public frmSetupSecurityReportCategories(DatabaseAccess dbAccess, frmCDIMain frmParent, string errorLogFilePath, Parameters parameters, CDIMonitorUser cdiMonitorUser)
        : base(dbAccess, frmParent, errorLogFilePath, parameters, cdiMonitorUser)
		{
			InitializeComponent();

			// The business object and the reports list are both assigned before SetFormData runs,
			// because SetBindings, LoadReportsTreeView and Save read them.
			SetNewBusinessObject();
			reports = Reports.GetReports(this.dbAccess);
			
			SetControlProperties();
			SetLookupGrid();
			SetFormData(false);
		}

		private void SetControlProperties()
		{
			lblFormTitle.Text = "Report Categories";

			string[] cols = {"Category"};
			PopulateSearchDropdown(cols);

			BuildTableStyle("ReportCategory", "Name", "Category");

			// The handler wired in InitializeComponent is removed while the tree is built and
			// re-added once at the end. Delegate equality lets a new delegate instance remove the
			// existing one.
			treeReports.AfterCheck -= new TreeViewEventHandler(treeReports_AfterCheck);

			// handle all of the parent reports folders
			ArrayList reportsFolders = ReportFolders.GetReportFolders(this.dbAccess);
			// Each folder gets its subfolders first, each holding its reports, and then its own
			// reports. The tree is therefore at most three levels deep below the root.
			foreach (ReportFolder folder in reportsFolders)
			{
				// build a parent node
				TreeNode folderNode = new TreeNode(folder.FolderName);
				treeReports.Nodes.Add(folderNode);

				// get the subfolders for this folder
				ArrayList subFolders = ReportFolders.GetReportSubFolders(dbAccess, folder.RecID);
				foreach (ReportFolder subFolder in subFolders)
				{
					// build a node for it
					TreeNode subNode = new TreeNode(subFolder.FolderName);
					folderNode.Nodes.Add(subNode);

					// build all nodes for the undercoming reports
					foreach (VELLETRA.CDIMonitorObjects.Report report in subFolder.Reports)
					{
						subNode.Nodes.Add(new TreeNode(report.ReportName));
					}
				}

				// add all of the reports in this folder
				foreach (VELLETRA.CDIMonitorObjects.Report report in folder.Reports)
				{
					folderNode.Nodes.Add(new TreeNode(report.ReportName));
				}
			}

			treeReports.CollapseAll();
			treeReports.AfterCheck += new TreeViewEventHandler(treeReports_AfterCheck);
		}


		protected override void SetBindings()
		{
			txtName.DataBindings.Clear();

			txtName.DataBindings.Add("Text", reportCategory, "Name");
			reportCategory.BusinessObjectChanged +=new EventHandler(base_BusinessObjectChanged);
			
			SetMode(FormMode.View);

			LoadReportsTreeView();
			treeReports.CollapseAll();

			// The roles grid lists the roles tied to the current category's RecID, so it refreshes
			// each time a different category is bound.
			DataView view = Roles.GetRoleNameDisplayTableByReportCategory(dbAccess, reportCategory.RecID);
			grdRoles.DataSource = view;
		}

		
		public override void Save()
		{
			string reportList = "";

			// Only checked nodes on the second and third levels are collected. Top-level folder
			// checks and the checks on subfolders that have children are not stored; they are
			// rebuilt from their children on load. Example: if the checked reports have IDs 4 and
			// 9, the list is "4,9," and the trim below makes it "4,9". With nothing checked,
			// ReportIDList becomes "".
			foreach (TreeNode node in treeReports.Nodes)
			{
				foreach (TreeNode childNode in node.Nodes)
				{
					// save this node if it is checked and has no children
					if (childNode.Checked && childNode.Nodes.Count == 0)
					{
						// A node whose text matches no report adds 0, which LoadReportsTreeView
						// skips.
						reportList += GetReportRecID(childNode.Text) + ",";
					}

					// if the node has children then we need to save all of the child nodes that are checked
					if (childNode.Nodes.Count > 0)
					{
						foreach (TreeNode baleNode in childNode.Nodes)
						{
							// save this node if it is checked
							if (baleNode.Checked)
							{
								reportList += GetReportRecID(baleNode.Text) + ",";
							}
						}
					}
				}
			}

			if (reportList.Length > 0)
			{
				reportList = reportList.Substring(0, reportList.Length - 1);
			}

			reportCategory.ReportIDList = reportList;

			base.Save();
		}


		public override void Delete()
		{
			// Deletion is refused while any role still references this category. dbAccess is
			// closed on this branch and no delete is attempted.
			if (reportCategory.RoleAssociationExists())
			{
				MessageBox.Show("Please remove all roles that are associated with this reporting category before deleting.", "CDI Monitor", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				dbAccess.CloseConnection();
			}
			else
			{
				base.Delete();
			}
		}


		/// <summary>
		/// Linear search by exact, case-sensitive name. It returns 0 when no report matches.
		/// </summary>
		private int GetReportRecID(string reportName)
		{
			int recID = 0;

			foreach(VELLETRA.CDIMonitorObjects.Report report in reports)
			{
				if (reportName == report.ReportName)
				{
					recID = report.RecID;
					break;
				}
			}

			return recID;
		}


		private void LoadReportsTreeView()
		{
			// The handler is detached so that checks set here neither cascade through
			// treeReports_AfterCheck nor switch the form to Edit mode.
			treeReports.AfterCheck -= new TreeViewEventHandler(treeReports_AfterCheck);
		
			// unselect all of the check boxes
			foreach (TreeNode node in treeReports.Nodes)
			{
				node.Checked = false;
				foreach (TreeNode childNode in node.Nodes)
				{
					childNode.Checked = false;

					foreach (TreeNode baleNode in childNode.Nodes)
					{
						baleNode.Checked = false;
					}
				}
			}

			// select each selected report
			string[] reportIDList = reportCategory.ReportIDList.Split(",".ToCharArray());
			for (int i = 0; i < reportIDList.Length; i++)
			{
				string reportName = "";
				// Entries of "0" come from unmatched names in Save and are ignored.
				if (reportIDList[i] != "0")
				{
					foreach (VELLETRA.CDIMonitorObjects.Report report in reports)
					{
						if (report.RecID.ToString() == reportIDList[i])
						{
							reportName = report.ReportName;
						}
					}

					// Each break leaves only its own loop. A match among top-level nodes stops the
					// search, but a name that appears under several folders or subfolders can be
					// checked in each of them.
					foreach (TreeNode folder in treeReports.Nodes)
					{
						if (folder.Text == reportName)
						{
							folder.Checked = true;
							break;
						}
						foreach (TreeNode subFolder in folder.Nodes)
						{
							if (subFolder.Text == reportName)
							{
								subFolder.Checked = true;
								break;
							}
							foreach (TreeNode node in subFolder.Nodes)
							{
								if (node.Text == reportName)
								{
									node.Checked = true;
									break;
								}
							}
						}
					}

					// enable all of the parent nodes
					foreach (TreeNode folder in treeReports.Nodes)
					{
						if (folder.Nodes.Count > 0)
						{
							bool parentChecked = true;
							foreach (TreeNode subFolder in folder.Nodes)
							{
								if (subFolder.Nodes.Count > 0)
								{
									bool subChecked = true;
									foreach (TreeNode node in subFolder.Nodes)
									{
										if (node.Checked)
										{
											continue;
										}
										else
										{
											subChecked = false;
											break;
										}
									}

									if (subChecked)
									{
										subFolder.Checked = true;
									}
								}
								
								if (!subFolder.Checked)
								{
									parentChecked = false;
									break;
								}
							}

							if (parentChecked)
							{
								folder.Checked = true;
							}
						}
					}
				}
			}

			treeReports.AfterCheck += new TreeViewEventHandler(treeReports_AfterCheck);
		}
	

		protected override void SetLookupGrid()
		{
			searchGrid.DataSource = FilterDisplayTable(ReportCategories.GetDisplayTable(dbAccess));
		}

		/// <summary>
		/// Fetches and filters the display table again only to count its rows.
		/// </summary>
		protected override int GetGridCount()
		{
			return FilterDisplayTable(ReportCategories.GetDisplayTable(dbAccess)).Count;
		}
		
		public override int GetRecID()
		{
			return reportCategory.RecID;
		}
		
		public override BaseItem GetBusinessObject()
		{
			return reportCategory;
		}
		
		public override BaseList GetChildList()
		{
			return null;
		}
		
		public override void SetNewBusinessObject()
		{
			reportCategory = new ReportCategory(dbAccess);
		}

        public override void SetExistingBusinessObject(int recID)
        {
            reportCategory = new ReportCategory(recID, dbAccess);
        }

		public override string GetGridDisplayColumnName()
		{
			return "Name";
		}

		public override string GetGridDisplayValue()
		{
			return reportCategory.Name;
		}

        /// <summary>
        /// Only the column and operator are returned. This form's own lookup goes through
        /// FilterDisplayTable and does not call FilterSQL.
        /// </summary>
        public override string FilterSQL()
        {
            return "[Name] LIKE ";
        }

		/// <summary>
		/// A check made by the user switches the form to Edit mode and copies the new state to the
		/// node's direct children. Setting each child's Checked raises this event again for that
		/// child, so the change cascades down to every descendant, expanding each one. Parents are
		/// not updated.
		/// </summary>
		private void treeReports_AfterCheck(object sender, TreeViewEventArgs e)
		{
			SetMode(FormMode.Edit);

			// get the selected node
			TreeNode selectedNode = e.Node as TreeNode;
			e.Node.Expand();

			// if the node has been selected (checked) then the select any children
			if (e.Node.Checked == true)
			{
				foreach (TreeNode childNode in selectedNode.Nodes)
				{
					childNode.Checked = true;
				}
			}
			else
			{
				foreach (TreeNode childNode in selectedNode.Nodes)
				{
					childNode.Checked = false;
				}
			}
		}

		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Designer layout. The tree has checkboxes enabled, and its AfterCheck handler is attached
		/// here before SetControlProperties detaches and re-attaches it.
		/// </summary>
		private void InitializeComponent()
		{
			this.txtName = new System.Windows.Forms.TextBox();
			this.lblUserName = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.treeReports = new System.Windows.Forms.TreeView();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.grdRoles = new System.Windows.Forms.DataGrid();
			this.groupBox1.SuspendLayout();
			this.groupBox4.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.grdRoles)).BeginInit();
			this.SuspendLayout();
			// 
			// txtName
			// 
			this.txtName.BackColor = System.Drawing.SystemColors.Info;
			this.txtName.Location = new System.Drawing.Point(296, 54);
			this.txtName.Name = "txtName";
			this.txtName.Size = new System.Drawing.Size(400, 20);
			this.txtName.TabIndex = 8;
			this.txtName.Text = "";
			// 
			// lblUserName
			// 
			this.lblUserName.Location = new System.Drawing.Point(0, 0);
			this.lblUserName.Name = "lblUserName";
			this.lblUserName.TabIndex = 9;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(176, 56);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(152, 16);
			this.label1.TabIndex = 10;
			this.label1.Text = "Report Category Name:";
			// 
			// treeReports
			// 
			this.treeReports.CheckBoxes = true;
			this.treeReports.ImageIndex = -1;
			this.treeReports.Location = new System.Drawing.Point(16, 24);
			this.treeReports.Name = "treeReports";
			this.treeReports.SelectedImageIndex = -1;
			this.treeReports.Size = new System.Drawing.Size(272, 328);
			this.treeReports.TabIndex = 11;
			this.treeReports.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.treeReports_AfterCheck);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.treeReports);
			this.groupBox1.Location = new System.Drawing.Point(176, 88);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(296, 360);
			this.groupBox1.TabIndex = 12;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Reports";
			// 
			// groupBox4
			// 
			this.groupBox4.Controls.Add(this.grdRoles);
			this.groupBox4.Location = new System.Drawing.Point(480, 88);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.Size = new System.Drawing.Size(216, 352);
			this.groupBox4.TabIndex = 17;
			this.groupBox4.TabStop = false;
			this.groupBox4.Text = "Roles with this Report Category";
			// 
			// grdRoles
			// 
			this.grdRoles.AlternatingBackColor = System.Drawing.Color.White;
			this.grdRoles.BackColor = System.Drawing.Color.White;
			this.grdRoles.BackgroundColor = System.Drawing.Color.White;
			this.grdRoles.CaptionVisible = false;
			this.grdRoles.ColumnHeadersVisible = false;
			this.grdRoles.DataMember = "";
			this.grdRoles.GridLineColor = System.Drawing.Color.White;
			this.grdRoles.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.grdRoles.Location = new System.Drawing.Point(8, 16);
			this.grdRoles.Name = "grdRoles";
			this.grdRoles.RowHeadersVisible = false;
			this.grdRoles.Size = new System.Drawing.Size(200, 328);
			this.grdRoles.TabIndex = 0;
			// 
			// frmSetupSecurityReportCategories
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(783, 457);
			this.Controls.Add(this.groupBox4);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.txtName);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.lblUserName);
			this.Name = "frmSetupSecurityReportCategories";
			this.groupBox1.ResumeLayout(false);
			this.groupBox4.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.grdRoles)).EndInit();
			this.ResumeLayout(false);

		}
	}
	



	public class frmQueryEmailCCGroup : frmBase
	{
		private System.Windows.Forms.Label lblEmailGroupName;
		private System.Windows.Forms.TextBox txtEmailGroupName;
		private System.Windows.Forms.Label lblEmailAddresses;
		private System.Windows.Forms.TextBox txtEmailAddress;

		private System.ComponentModel.Container components = null;
		private QueryEmailCCGroup queryEmailCCGroup = null;

        public frmQueryEmailCCGroup(DatabaseAccess dbAccess, frmCDIMain frmParent, string errorLogFilePath, Parameters parameters, CDIMonitorUser cdiMonitorUser)
            : base(dbAccess, frmParent, errorLogFilePath, parameters, cdiMonitorUser)
		{
			InitializeComponent();
			SetNewBusinessObject();
			SetControlProperties();
			SetLookupGrid();
			SetFormData(false);
		}

		protected override void SetBindings()
		{
			txtEmailGroupName.DataBindings.Clear();
			txtEmailAddress.DataBindings.Clear();

			txtEmailGroupName.DataBindings.Add("Text", queryEmailCCGroup, "QueryEmailCCGroupText");
			txtEmailAddress.DataBindings.Add("Text", queryEmailCCGroup, "EmailAddresses");

			// The binding to the email address list is made even for users who cannot edit, so the
			// values still display.
			queryEmailCCGroup.BusinessObjectChanged +=new EventHandler(base_BusinessObjectChanged);
			
			SetMode(FormMode.View);

			// Users whose role lacks CanUpdateDeleteSeedData get read-only fields.
			if (base.cdiMonitorUser.Role.CanUpdateDeleteSeedData == false)
			{
				LockAllControls();
			}
		}

		/// <summary>
		/// Only the two text boxes are disabled here.
		/// </summary>
		private void LockAllControls()
		{
			txtEmailGroupName.Enabled = false;
			txtEmailAddress.Enabled = false;
		}

		protected override void SetLookupGrid()
		{
			searchGrid.DataSource = QueryEmailCCGroups.GetDisplayTable(dbAccess, this.FilterSQL());
		}

		protected override int GetGridCount()
		{
			int gridCount = 0;

			// An empty filter returns the fixed count 99999 without querying. Otherwise the count
			// comes from the database using the same filter as SetLookupGrid.
			if (this.FilterSQL() == "")
			{
				gridCount = 99999;
			}
			else
			{
				return QueryEmailCCGroups.GetDisplayTableCount(dbAccess, this.FilterSQL());
			}

			return gridCount;
		}
		
		private void SetControlProperties()
		{
			lblFormTitle.Text = "Query Email CC Group";

			string[] cols = {"Email Group Name"};
			PopulateSearchDropdown(cols);

			BuildTableStyle("QueryEmailCCGroup", "QueryEmailCCGroup", "Group Name");
		}
		
		public override int GetRecID()
		{
			return queryEmailCCGroup.RecID;
		}
		
		public override BaseItem GetBusinessObject()
		{
			return queryEmailCCGroup;
		}
		
		public override BaseList GetChildList()
		{
			return null;
		}
		
		public override void SetNewBusinessObject()
		{
			queryEmailCCGroup = new QueryEmailCCGroup(dbAccess);
		}

        public override void SetExistingBusinessObject(int recID)
        {
            queryEmailCCGroup = new QueryEmailCCGroup(recID, dbAccess);
        }

		public override string GetGridDisplayColumnName()
		{
			return "QueryEmailCCGroupText";
		}

		public override string GetGridDisplayValue()
		{
			return queryEmailCCGroup.QueryEmailCCGroupText;
		}

		public override string FilterSQL()
		{
            // A prefix match on the search text, with single quotes doubled. Example: Ops's
            // becomes QueryEmailCCGroup LIKE 'Ops''s%'.
            return String.Format("QueryEmailCCGroup LIKE '{0}%'", txtSearchFor.Text.Replace("'", "''"));
		}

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
		/// Designer layout. The address box is multiline, and its label asks for addresses
		/// separated by semicolons.
		/// </summary>
		private void InitializeComponent()
		{
			this.txtEmailGroupName = new System.Windows.Forms.TextBox();
			this.lblEmailGroupName = new System.Windows.Forms.Label();

			this.txtEmailAddress = new System.Windows.Forms.TextBox();
			this.lblEmailAddresses = new System.Windows.Forms.Label();

			this.SuspendLayout();
			// 
			// txtEmailGroupName
			// 
			this.txtEmailGroupName.BackColor = System.Drawing.SystemColors.Info;
			this.txtEmailGroupName.Location = new System.Drawing.Point(350, 56);
			this.txtEmailGroupName.Name = "txtEmailGroupName";
			this.txtEmailGroupName.Size = new System.Drawing.Size(300, 20);
			this.txtEmailGroupName.TabIndex = 8;
			this.txtEmailGroupName.Text = "";
			// 
			// lblEmailGroupName
			// 
			this.lblEmailGroupName.Location = new System.Drawing.Point(200, 56);
			this.lblEmailGroupName.Name = "lblEmailGroupName";
			this.lblEmailGroupName.Size = new System.Drawing.Size(150, 16);
			this.lblEmailGroupName.TabIndex = 7;
			this.lblEmailGroupName.Text = "Email CC Group Name:";
			// 
			// txtEmailAddress
			// 
			this.txtEmailAddress.BackColor = System.Drawing.Color.White;
			this.txtEmailAddress.Location = new System.Drawing.Point(350, 88);
			this.txtEmailAddress.Name = "txtEmailAddress";
			this.txtEmailAddress.Size = new System.Drawing.Size(300, 60);
			this.txtEmailAddress.TabIndex = 10;
			this.txtEmailAddress.Text = "";
			this.txtEmailAddress.Multiline = true;
			// 
			// lblEmailAddresses
			// 
			this.lblEmailAddresses.Location = new System.Drawing.Point(200, 88);
			this.lblEmailAddresses.Name = "lblEmailAddresses";
			this.lblEmailAddresses.Size = new System.Drawing.Size(120, 32);
			this.lblEmailAddresses.TabIndex = 13;
			this.lblEmailAddresses.Text = "Email Addresses (separated by ;):";
			
			// 
			// frmQueryEmailCCGroup
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(783, 457);
			this.Controls.Add(this.lblEmailGroupName);
			this.Controls.Add(this.txtEmailGroupName);
			this.Controls.Add(this.lblEmailAddresses);
			this.Controls.Add(this.txtEmailAddress);
			this.Name = "frmQueryEmailCCGroup";
			this.ResumeLayout(false);
		}
	}
}
