/*
 * Maintains DRG systems on top of frmBase by holding one DRGSystem business object. It binds the
 * object's name and two flags to controls and its DRGs list to a grid, and it fills the inherited
 * search grid from DRGSystems.GetDisplayTable using a name-prefix filter. Whenever the object is
 * replaced through SetNewBusinessObject or SetExistingBusinessObject, SetBindings must follow, or
 * the controls keep pointing at the old instance. Importing and deleting DRGs both reload the
 * record from the database and rebind afterwards. Users whose role lacks CanUpdateDeleteSeedData
 * get every edit control disabled.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using VELLETRA.Data;
using VELLETRA.CDIMonitorObjects;

namespace CDIClient
{
	/// <summary>
	/// Summary description for frmWeight2.
	/// </summary>
	public class frmWeight2 : frmBase
	{
		private System.Windows.Forms.Label lblDRG;
		private System.Windows.Forms.TextBox txtDRGSystemName;
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.Label lblCDIMonitorDRGSet;
		private System.Windows.Forms.Label lblAPRSeverity;
		private System.Windows.Forms.CheckBox cbxSystemDRG;
		private System.Windows.Forms.CheckBox cbxAPRSeverity;
		private System.Windows.Forms.GroupBox grpDRGs;
		private System.Windows.Forms.DataGrid grdDRGs;
		private System.Windows.Forms.Button btnDeleteDRGs;
		private System.Windows.Forms.Button btnImportDRGs;

		private DRGSystem drgSystem;

		public frmWeight2(DatabaseAccess dbAccess,
							frmCDIMain frmParent,
							Parameters parameters,
							string errorLogFilePath,
							CDIMonitorUser cdiMonitorUser) : 
							base(dbAccess,frmParent,errorLogFilePath,parameters,cdiMonitorUser)
		{
			InitializeComponent();

			// Creates an empty DRGSystem so that drgSystem is set before SetFormData runs.
			SetNewBusinessObject();

			SetControlProperties();
			SetLookupGrid();

			SetFormData(false);
		}

		protected override void SetBindings()
		{
			// Existing bindings are cleared first so this can run again after a reload. Adding a
			// second binding to the same control property would throw.
			this.txtDRGSystemName.DataBindings.Clear();
			this.cbxSystemDRG.DataBindings.Clear();
			this.cbxAPRSeverity.DataBindings.Clear();
			this.grdDRGs.DataBindings.Clear();

			this.txtDRGSystemName.DataBindings.Add("Text",drgSystem,"DRGSystemName");
			this.cbxSystemDRG.DataBindings.Add("Checked",drgSystem,"CDIMonitorDRGSet");
			this.cbxAPRSeverity.DataBindings.Add("Checked",drgSystem,"APRSeverityIndicator");
			this.grdDRGs.DataSource = drgSystem.DRGs;

			// Subscribes on the current instance; each reload creates a new object and subscribes
			// again.
			drgSystem.BusinessObjectChanged += new EventHandler(this.base_BusinessObjectChanged);

			this.SetMode(FormMode.View);

			// This runs after SetMode, so for users without the seed-data permission the lock
			// overrides whatever SetMode set.
			if (!cdiMonitorUser.Role.CanUpdateDeleteSeedData)
			{
				LockAllControls();
			}
		}

		private void LockAllControls()
		{
			txtDRGSystemName.Enabled = false;
			cbxSystemDRG.Enabled = false;
			cbxAPRSeverity.Enabled = false;
			grdDRGs.Enabled = false;
			btnDeleteDRGs.Enabled = false;
			btnImportDRGs.Enabled = false;
		}

		protected override void SetLookupGrid()
		{
			searchGrid.DataSource = DRGSystems.GetDisplayTable(dbAccess,FilterSQL());
		}

		protected override int GetGridCount()
		{
			int count = 0;
			string filter = this.FilterSQL();

			// FilterSQL returns "" only when the search field is not "DRG System". In that case
			// 99999 is returned without querying. An empty search text still yields "DRGSystemName
			// LIKE '%'", which is counted.
			if (filter == "")
			{
				count = 99999;
			}
			else
			{
				count = DRGSystems.GetDisplayTableCount(dbAccess,filter);
			}
			return count;
		}

		private void SetControlProperties()
		{
			this.lblFormTitle.Text = "DRG Systems";

			// This single option must match the case label in FilterSQL, or no filter is ever
			// built.
			this.PopulateSearchDropdown(new string[] {"DRG System"});

			this.SetQueryGridStyles();

			ArrayList gridStyleProps = new ArrayList();
			// Each entry gives field name, header text and width for the DRGSystem table style.
			gridStyleProps.Add(new string[] {"DRGSystemName","System Name","100"});

			this.BuildTableStyle("DRGSystem",gridStyleProps);

		}

		public override int GetRecID()
		{
			return drgSystem.RecID;
		}

		public override BaseItem GetBusinessObject()
		{
			return drgSystem;
		}

		public override void Delete()
		{
			// Deletion is refused while any ReimbursementMapping row refers to this system; only a
			// count of zero reaches base.Delete.
			int drgMappingCount = Convert.ToInt32(dbAccess.ExecuteScalar(string.Format("SELECT COUNT(*) FROM ReimbursementMapping WHERE DRGSystemRecID = {0}",drgSystem.RecID.ToString())));

			if (drgMappingCount > 0)
			{
				MessageBox.Show("The DRG System Name you are deleting is used in reimbursement mappings.  Please edit or delete the mappings before deleting the DRG System.","Delete Error",MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
			else
			{
				base.Delete ();
			}

		}

		public override VELLETRA.Collections.BaseList GetChildList()
		{
			return drgSystem.DRGs;
		}

		public override void SetNewBusinessObject()
		{
			this.drgSystem = new DRGSystem(dbAccess);
		}

		public override void SetExistingBusinessObject(int recID)
		{
			this.drgSystem = new DRGSystem(recID,dbAccess);
		}

		public override string GetGridDisplayColumnName()
		{
			return "DRGSystemName";
		}

		public override string GetGridDisplayValue()
		{
			return drgSystem.DRGSystemName;
		}

		public override string FilterSQL()
		{
			string filter = "";

			switch (this.cbxSearchField.Text)
			{
				case "DRG System":
					// Single quotes are doubled so the typed text stays inside the SQL literal.
					// For example, typing a'b gives DRGSystemName LIKE 'a''b%'.
					filter = string.Format("DRGSystemName LIKE '{0}%'",this.txtSearchFor.Text.Replace("'","''"));
					break;				

			}

			return filter;
		}

		private void SetQueryGridStyles()
		{
			// Clearing first keeps repeated calls from adding a duplicate table style.
			this.grdDRGs.TableStyles.Clear();

			DataGridTableStyle tableStyle = new DataGridTableStyle();
			// The style applies only when this MappingName matches the name the grid uses for the
			// bound drgSystem.DRGs list.
			tableStyle.MappingName = "DRGs";
			tableStyle.PreferredRowHeight = 22;
			tableStyle.AllowSorting = false;
			tableStyle.AlternatingBackColor = System.Drawing.Color.LightGray;

			// Set the individual column properties
			DataGridColumnStyle code = new DataGridTextBoxColumn();
			code.MappingName = "DRGString";
			code.HeaderText = "DRG";
			code.Width = 35;
			tableStyle.GridColumnStyles.Add(code);

			DataGridColumnStyle soi = new DataGridTextBoxColumn();
			soi.MappingName = "SOI";
			soi.HeaderText = "SOI";
			soi.Width = 30;
			tableStyle.GridColumnStyles.Add(soi);

			DataGridColumnStyle description = new DataGridTextBoxColumn();
			description.MappingName = "Description";
			description.HeaderText = "Description";
			description.Width = 330;
			tableStyle.GridColumnStyles.Add(description);

			DataGridColumnStyle rw = new DataGridTextBoxColumn();
			rw.MappingName = "RW";
			rw.HeaderText = "RW";
			rw.Width = 50;
			tableStyle.GridColumnStyles.Add(rw);

			// Set the table Style
			this.grdDRGs.TableStyles.Add(tableStyle);
		}

		private void btnImportDRGs_Click(object sender, System.EventArgs e)
		{
			// Saving first gives a new system the RecID that the import popup receives. If saving
			// fails, drgSystem.Error is shown and nothing is imported.
			bool isSaved = drgSystem.Save(this.cdiMonitorUser.UserName);

			if (!isSaved)
			{
				MessageBox.Show("Please correct the following errors before importing DRGs:\r\n\r\n" + drgSystem.Error,"CDI Monitor Save Error",MessageBoxButtons.OK,MessageBoxIcon.Error,MessageBoxDefaultButton.Button1);
							
			}
			else
			{	
				
				frmDRGImportPopup drgImportPopup = new frmDRGImportPopup(
					drgSystem.DRGSystemName,
					drgSystem.RecID,
					errorLogFilePath,
					dbAccess);

				// Opens modally, so the reload below runs only after the popup closes.
				drgImportPopup.ShowDialog(this);

				// Reloads from the database and rebinds so that the grid shows the imported DRGs
				// instead of the stale object.
				this.SetExistingBusinessObject(drgSystem.RecID);
				this.SetBindings();
			}
		}

		#region Component Designer generated code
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
            this.lblDRG = new System.Windows.Forms.Label();
            this.txtDRGSystemName = new System.Windows.Forms.TextBox();
            this.lblCDIMonitorDRGSet = new System.Windows.Forms.Label();
            this.lblAPRSeverity = new System.Windows.Forms.Label();
            this.cbxSystemDRG = new System.Windows.Forms.CheckBox();
            this.cbxAPRSeverity = new System.Windows.Forms.CheckBox();
            this.grpDRGs = new System.Windows.Forms.GroupBox();
            this.btnDeleteDRGs = new System.Windows.Forms.Button();
            this.btnImportDRGs = new System.Windows.Forms.Button();
            this.grdDRGs = new System.Windows.Forms.DataGrid();
            this.grpDRGs.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdDRGs)).BeginInit();
            this.SuspendLayout();
            // 
            // lblDRG
            // 
            this.lblDRG.Location = new System.Drawing.Point(200, 60);
            this.lblDRG.Name = "lblDRG";
            this.lblDRG.Size = new System.Drawing.Size(114, 16);
            this.lblDRG.TabIndex = 17;
            this.lblDRG.Text = "DRG System Name:";
            // 
            // txtDRGSystemName
            // 
            this.txtDRGSystemName.BackColor = System.Drawing.SystemColors.Info;
            this.txtDRGSystemName.Location = new System.Drawing.Point(320, 56);
            this.txtDRGSystemName.Name = "txtDRGSystemName";
            this.txtDRGSystemName.Size = new System.Drawing.Size(434, 20);
            this.txtDRGSystemName.TabIndex = 20;
            // 
            // lblCDIMonitorDRGSet
            // 
            this.lblCDIMonitorDRGSet.Location = new System.Drawing.Point(200, 90);
            this.lblCDIMonitorDRGSet.Name = "lblCDIMonitorDRGSet";
            this.lblCDIMonitorDRGSet.Size = new System.Drawing.Size(114, 16);
            this.lblCDIMonitorDRGSet.TabIndex = 21;
            this.lblCDIMonitorDRGSet.Text = "System DRG Set:";
            // 
            // lblAPRSeverity
            // 
            this.lblAPRSeverity.Location = new System.Drawing.Point(200, 119);
            this.lblAPRSeverity.Name = "lblAPRSeverity";
            this.lblAPRSeverity.Size = new System.Drawing.Size(114, 16);
            this.lblAPRSeverity.TabIndex = 22;
            this.lblAPRSeverity.Text = "APR/Severity System:";
            // 
            // cbxSystemDRG
            // 
            this.cbxSystemDRG.AutoSize = true;
            this.cbxSystemDRG.Enabled = false;
            this.cbxSystemDRG.Location = new System.Drawing.Point(320, 90);
            this.cbxSystemDRG.Name = "cbxSystemDRG";
            this.cbxSystemDRG.Size = new System.Drawing.Size(315, 17);
            this.cbxSystemDRG.TabIndex = 23;
            this.cbxSystemDRG.Text = "(CDI Monitor System DRG Sets can not be edited or deleted.)";
            this.cbxSystemDRG.UseVisualStyleBackColor = true;
            // 
            // cbxAPRSeverity
            // 
            this.cbxAPRSeverity.AutoSize = true;
            this.cbxAPRSeverity.Location = new System.Drawing.Point(320, 119);
            this.cbxAPRSeverity.Name = "cbxAPRSeverity";
            this.cbxAPRSeverity.Size = new System.Drawing.Size(205, 17);
            this.cbxAPRSeverity.TabIndex = 24;
            this.cbxAPRSeverity.Text = "(Includes DRG and Severity of Illness)";
            this.cbxAPRSeverity.UseVisualStyleBackColor = true;
            // 
            // grpDRGs
            // 
            this.grpDRGs.Controls.Add(this.btnDeleteDRGs);
            this.grpDRGs.Controls.Add(this.btnImportDRGs);
            this.grpDRGs.Controls.Add(this.grdDRGs);
            this.grpDRGs.Location = new System.Drawing.Point(203, 149);
            this.grpDRGs.Name = "grpDRGs";
            this.grpDRGs.Size = new System.Drawing.Size(551, 296);
            this.grpDRGs.TabIndex = 25;
            this.grpDRGs.TabStop = false;
            this.grpDRGs.Text = "DRGs";
            // 
            // btnDeleteDRGs
            // 
            this.btnDeleteDRGs.Location = new System.Drawing.Point(138, 19);
            this.btnDeleteDRGs.Name = "btnDeleteDRGs";
            this.btnDeleteDRGs.Size = new System.Drawing.Size(125, 29);
            this.btnDeleteDRGs.TabIndex = 2;
            this.btnDeleteDRGs.Text = "Delete DRGs";
            this.btnDeleteDRGs.UseVisualStyleBackColor = true;
            this.btnDeleteDRGs.Click += new System.EventHandler(this.btnDeleteDRGs_Click);
            // 
            // btnImportDRGs
            // 
            this.btnImportDRGs.Location = new System.Drawing.Point(7, 19);
            this.btnImportDRGs.Name = "btnImportDRGs";
            this.btnImportDRGs.Size = new System.Drawing.Size(125, 29);
            this.btnImportDRGs.TabIndex = 1;
            this.btnImportDRGs.Text = "Import DRGs";
            this.btnImportDRGs.UseVisualStyleBackColor = true;
            this.btnImportDRGs.Click += new System.EventHandler(this.btnImportDRGs_Click);
            // 
            // grdDRGs
            // 
            this.grdDRGs.DataMember = "";
            this.grdDRGs.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.grdDRGs.Location = new System.Drawing.Point(7, 54);
            this.grdDRGs.Name = "grdDRGs";
            this.grdDRGs.Size = new System.Drawing.Size(538, 236);
            this.grdDRGs.TabIndex = 0;
            // 
            // frmWeight2
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(783, 457);
            this.Controls.Add(this.grpDRGs);
            this.Controls.Add(this.cbxAPRSeverity);
            this.Controls.Add(this.cbxSystemDRG);
            this.Controls.Add(this.lblAPRSeverity);
            this.Controls.Add(this.lblCDIMonitorDRGSet);
            this.Controls.Add(this.txtDRGSystemName);
            this.Controls.Add(this.lblDRG);
            this.Name = "frmWeight2";
            this.grpDRGs.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdDRGs)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

        private void btnDeleteDRGs_Click(object sender, EventArgs e)
        {
            // No is the default button, so pressing Enter does not delete.
            DialogResult deleteResult = MessageBox.Show("This will permanently delete all DRGs for this DRG System.  Do you want to continue?","Delete DRGs",MessageBoxButtons.YesNo,MessageBoxIcon.Exclamation,MessageBoxDefaultButton.Button2);

            if (deleteResult == DialogResult.Yes)
            {
                try
                {
                    // Deletes directly from the DRG table by DRGSystemID, bypassing the business
                    // object.
                    this.dbAccess.ExecuteSQL("delete from DRG where DRGSystemID = " + this.drgSystem.RecID);
                }
                catch (Exception ex)
                {
                    VELLETRA.ErrorLog.LogError(errorLogFilePath, "CDI Monitor", "The following error occurred while deleting DRGs from a DRGSystem: " + ex.Message);
                    MessageBox.Show("An error occurred deleting the DRGs.  Please contact VELNOMEX to resolve the issue.", "Delete DRG Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // Returns before the reload, leaving the form on its existing object after a
                    // failure.
                    return;
                }

                MessageBox.Show ("The DRGs have been deleted.", "Delete DRGs", MessageBoxButtons.OK, MessageBoxIcon.Information);
                // Reloads and rebinds so that the grid reflects the now-empty DRG list.
                SetExistingBusinessObject(drgSystem.RecID);
                SetBindings();
            }

        }
		#endregion

	}
}
