/*
 * Maintains CDS records (last name, facility, email, inactive flag) on the shared frmBase
 * search-and-edit screen. The constructor creates a new CDS, sets up the title, search choices,
 * grid style and facility list, then fills the lookup grid and calls SetFormData. The overrides
 * supply the base form with the current CDS, its RecID, grid text, a filter clause and a way to
 * load a record by RecID. Name, inactive flag and email are data-bound. The facility dropdown is
 * instead written back by its SelectedIndexChanged handler.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using VELLETRA;
using VELLETRA.Data;
using VELLETRA.Collections;
using VELLETRA.CDIMonitorObjects;

namespace CDIClient
{
    /// <summary>
    /// Summary description for frmCDS.
    /// </summary>
    /// 
    public class frmCDS2 : CDIClient.frmBase
    {
        private System.Windows.Forms.CheckBox cbxInactive;
        private System.Windows.Forms.Label lblInactive;
        private System.Windows.Forms.ComboBox drpFacility;
        private System.Windows.Forms.Label lblFacility;
        private System.Windows.Forms.TextBox txtCDSName;
        private System.Windows.Forms.Label lblCDSName;

        /// <summary>
		/// Required designer variable.
		/// </summary>
        private System.ComponentModel.Container components = null;

		private CDS cds;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtEmailAddress;
        private Facilities facilities;

        public frmCDS2(DatabaseAccess dbAccess, CDIClient.frmCDIMain frmParent, string errorLogFilePath
         , Parameters parameters, CDIMonitorUser cdiMonitorUser) :
         base(dbAccess, frmParent, errorLogFilePath, parameters, cdiMonitorUser)
		{
			InitializeComponent();
            // The CDS and the facility list must exist before the grid and form data are set,
            // because SetBindings and LoadFacilityDropdown read both.
            this.SetNewBusinessObject();
			SetControlProperties();
			this.SetLookupGrid();
			this.SetFormData(false);
		}

        protected override void SetBindings()
        {
            // Clearing first lets this method run again for another record. Adding a second
            // binding to the same control property would throw.
            this.txtCDSName.DataBindings.Clear();
            this.cbxInactive.DataBindings.Clear();
            this.txtEmailAddress.DataBindings.Clear();

            LoadFacilityDropdown();
            this.txtCDSName.DataBindings.Add("Text", this.cds, "LastName");
            this.cbxInactive.DataBindings.Add("Checked", this.cds, "Inactive");
            this.txtEmailAddress.DataBindings.Add("Text", this.cds, "Email");

            this.cds.BusinessObjectChanged += new EventHandler(this.base_BusinessObjectChanged);

            // The form enters View mode first; users whose role lacks CanUpdateDeleteSeedData then
            // get every input disabled.
            this.SetMode(FormMode.View);

            //User is not a SuperUser so lock all fields.
            if (cdiMonitorUser.Role.CanUpdateDeleteSeedData == false)
            {
                LockAllControls();
            }
        }

        private void LockAllControls()
        {
            this.txtCDSName.Enabled = false;
            this.cbxInactive.Enabled = false;
            this.drpFacility.Enabled = false;
            this.txtEmailAddress.Enabled = false;
        }

        private void LoadFacilityDropdown()
        {
            // The handler is detached while the list and selection are rebuilt, so programmatic
            // selection changes don't write a FacilityRecID into the CDS. It is reattached near
            // the end of this method.
            this.drpFacility.SelectedIndexChanged -= new System.EventHandler(this.drpFacility_SelectedIndexChanged);
            Facilities whichFacilitiesToRemove = new Facilities();

            bool foundCurrentFacilityInList = false;

            // Inactive facilities are marked for removal unless they are the CDS's own facility,
            // so an inactive facility appears only when it is already assigned. Removal happens in
            // a second loop, not during this enumeration.
            foreach (Facility f in this.facilities)
            {
                if (f.RecID != this.cds.FacilityRecID && f.Inactive == true)
                {
                    whichFacilitiesToRemove.Add(f);
                }

                if(f.RecID == this.cds.FacilityRecID)
                {
                    this.drpFacility.SelectedItem = f;
                    foundCurrentFacilityInList = true;
                    this.drpFacility.DisplayMember = "Name";
                }
            }

            foreach(Facility f in whichFacilitiesToRemove)
            {
                this.facilities.Remove(f);
                // Resetting DataSource to null and back makes the combo box re-read the changed
                // list; DisplayMember is set again after each rebind.
                this.drpFacility.DataSource = null;
                this.drpFacility.DataSource = this.facilities;
                this.drpFacility.DisplayMember = "Name";
            }

            if (foundCurrentFacilityInList == false)
            {
                // The CDS's facility was not in the loaded list, so it is fetched by RecID. A
                // RecID of 0 back, for example for a new CDS, leaves the dropdown with no
                // selection.
                Facility currentFacility = new Facility(this.cds.FacilityRecID, this.dbAccess);

                if (currentFacility.RecID != 0)
                {
                    this.facilities.Add(currentFacility);
                    this.drpFacility.DataSource = null;
                    this.drpFacility.DataSource = this.facilities;
                    this.drpFacility.DisplayMember = "Name";
                    this.drpFacility.SelectedItem = currentFacility;
                    foundCurrentFacilityInList = true;
                }
                else
                {
                    this.drpFacility.SelectedIndex = -1;
                    this.drpFacility.SelectedItem = null;
                    this.drpFacility.Text = "";
                    this.drpFacility.DisplayMember = "Name";
                }
            }

            this.drpFacility.SelectedIndexChanged += new System.EventHandler(this.drpFacility_SelectedIndexChanged);

            //Only one facility and none selected, select it.
            if (this.drpFacility.Items.Count == 1 && this.drpFacility.SelectedIndex == -1)
            {
                this.drpFacility.SelectedIndex = 0;
            }
        }

		protected override void SetLookupGrid()
		{
			this.searchGrid.DataSource = CDSs.GetDisplayTable(this.dbAccess, this.FilterSQL());
		}

        protected override int GetGridCount()
        {
            int rowCount = 0;

            // An empty filter string reports 99999 without querying; any other filter is counted
            // in the database.
            if (FilterSQL() == "")
            {
                rowCount = 99999;
            }
            else
            {
                return CDSs.GetDisplayTableCount(this.dbAccess, this.FilterSQL());
            }

            return rowCount;
        }
		
		private void SetControlProperties()
		{
			this.lblFormTitle.Text = "CDS";
			this.PopulateSearchDropdown(new String[] {"Last Name"});
			this.BuildTableStyle("CDS", "LastName", "Last Name");

            this.facilities = new Facilities(this.dbAccess, false);
            this.drpFacility.DataSource = this.facilities;
            this.drpFacility.DisplayMember = "Name";
		}
		public override int GetRecID()
		{
			return this.cds.RecID;
		}
        public override BaseItem GetBusinessObject()
        {
            return cds;
        }

        public override BaseList GetChildList()
        {
            return null;
        }

        public override void SetNewBusinessObject()
        {
            this.cds = new CDS(this.dbAccess);
        }

        public override void SetExistingBusinessObject(int recID)
        {
            this.cds = new CDS(recID, this.dbAccess);
        }

		public override string GetGridDisplayColumnName()
		{
			return "LastName";
		}
		public override string GetGridDisplayValue()
		{
			return this.cds.LastName;
		}
        public override string FilterSQL()
        {
            // Single quotes are doubled for the SQL literal, and the trailing % makes a prefix
            // match. For example, O'B becomes LastName LIKE 'O''B%'.
            return String.Format("LastName LIKE '{0}%'", this.txtSearchFor.Text.Replace("'", "''"));
        }


        private void drpFacility_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Only a RecID above -1 is copied into the CDS; this handler is the only path from the
            // dropdown to FacilityRecID.
            if (((Facility)this.drpFacility.SelectedItem).RecID > -1)
            {
                this.cds.FacilityRecID = ((Facility)this.drpFacility.SelectedItem).RecID;
            }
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
		private void InitializeComponent()
        {
            this.cbxInactive = new System.Windows.Forms.CheckBox();
            this.lblInactive = new System.Windows.Forms.Label();
            this.drpFacility = new System.Windows.Forms.ComboBox();
            this.lblFacility = new System.Windows.Forms.Label();
            this.txtCDSName = new System.Windows.Forms.TextBox();
            this.lblCDSName = new System.Windows.Forms.Label();
            this.txtEmailAddress = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // cbxInactive
            // 
            this.cbxInactive.BackColor = System.Drawing.SystemColors.Control;
            this.cbxInactive.Location = new System.Drawing.Point(320, 152);
            this.cbxInactive.Name = "cbxInactive";
            this.cbxInactive.TabIndex = 11;
            // 
            // lblInactive
            // 
            this.lblInactive.Location = new System.Drawing.Point(200, 152);
            this.lblInactive.Name = "lblInactive";
            this.lblInactive.Size = new System.Drawing.Size(100, 16);
            this.lblInactive.TabIndex = 11;
            this.lblInactive.Text = "Inactive:";
            // 
            // drpFacility
            // 
            this.drpFacility.BackColor = System.Drawing.SystemColors.Info;
            this.drpFacility.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.drpFacility.Location = new System.Drawing.Point(320, 88);
            this.drpFacility.Name = "drpFacility";
            this.drpFacility.Size = new System.Drawing.Size(192, 21);
            this.drpFacility.TabIndex = 9;
            // 
            // lblFacility
            // 
            this.lblFacility.Location = new System.Drawing.Point(200, 88);
            this.lblFacility.Name = "lblFacility";
            this.lblFacility.Size = new System.Drawing.Size(100, 16);
            this.lblFacility.TabIndex = 9;
            this.lblFacility.Text = "Facility:";
            // 
            // txtCDSName
            // 
            this.txtCDSName.BackColor = System.Drawing.SystemColors.Info;
            this.txtCDSName.Location = new System.Drawing.Point(320, 56);
            this.txtCDSName.Name = "txtCDSName";
            this.txtCDSName.Size = new System.Drawing.Size(192, 20);
            this.txtCDSName.TabIndex = 8;
            this.txtCDSName.Text = "";
            // 
            // lblCDSName
            // 
            this.lblCDSName.Location = new System.Drawing.Point(200, 56);
            this.lblCDSName.Name = "lblCDSName";
            this.lblCDSName.Size = new System.Drawing.Size(100, 16);
            this.lblCDSName.TabIndex = 7;
            this.lblCDSName.Text = "CDS Name:";
            // 
            // txtEmailAddress
            // 
            this.txtEmailAddress.BackColor = System.Drawing.Color.White;
            this.txtEmailAddress.Location = new System.Drawing.Point(320, 120);
            this.txtEmailAddress.Name = "txtEmailAddress";
            this.txtEmailAddress.Size = new System.Drawing.Size(192, 20);
            this.txtEmailAddress.TabIndex = 10;
            this.txtEmailAddress.Text = "";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(200, 120);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(100, 16);
            this.label1.TabIndex = 13;
            this.label1.Text = "Email Address:";
            // 
            // frmCDS2
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(783, 457);
            this.Controls.Add(this.txtEmailAddress);
            this.Controls.Add(this.txtCDSName);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cbxInactive);
            this.Controls.Add(this.lblInactive);
            this.Controls.Add(this.drpFacility);
            this.Controls.Add(this.lblFacility);
            this.Controls.Add(this.lblCDSName);
            this.Name = "frmCDS2";
            this.ResumeLayout(false);

        }
		#endregion
	}
}
