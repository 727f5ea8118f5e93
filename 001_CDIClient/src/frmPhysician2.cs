/*
 * Edits physician records in a form derived from frmBase. A search grid shows
 * Physicians.GetDisplayTable rows filtered by FilterSQL, and the current Physician is bound to the
 * name, ID, email and inactive controls. The specialty and facility dropdowns are filled from
 * lists loaded once in SetControlProperties and rebuilt for each record by SetBindings, and their
 * change handlers write the chosen RecID back to the Physician. Users whose role lacks
 * CanUpdateDeleteSeedData get every edit control disabled.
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
	public class frmPhysician2 : CDIClient.frmBase
	{
		#region Instance Variablea and Declarations
		private System.Windows.Forms.CheckBox cbxInactive;
		private System.Windows.Forms.Label lblInactive;
		private System.Windows.Forms.Label lblClientID;
		private System.Windows.Forms.TextBox txtPhysicianID;
		private System.Windows.Forms.TextBox txtPhysicianName;
		private System.Windows.Forms.Label lblPhysicianName;
		private System.Windows.Forms.Label lblSpecialty;
		private System.Windows.Forms.ComboBox drpSpecialty;
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Current record; SetNewBusinessObject and SetExistingBusinessObject replace the instance,
		/// and the control bindings keep pointing at the previous one until SetBindings runs again.
		/// </summary>
		private Physician physician;
		private System.Windows.Forms.TextBox txtEmailAddress;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox drpFacility;
		private System.Windows.Forms.Label lblFacility;
		/// <summary>
		/// Lists used as the dropdown data sources; the Load methods remove inactive entries from
		/// them and append the physician's own entry when it is absent, so their content changes
		/// from record to record.
		/// </summary>
		private Specialties specialties;
		private Facilities facilities;
		#endregion
		#region Constructor

		public frmPhysician2(DatabaseAccess dbAccess, CDIClient.frmCDIMain frmParent, string errorLogFilePath, VELLETRA.CDIMonitorObjects.Parameters parameters, VELLETRA.CDIMonitorObjects.CDIMonitorUser cdiMonitorUser) : base(dbAccess, frmParent, errorLogFilePath, parameters, cdiMonitorUser)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Order matters: a Physician must exist and SetControlProperties must create the
			// specialty and facility lists before anything iterates them, or the dropdown loaders
			// would enumerate a null list.
			SetNewBusinessObject();
			SetControlProperties();
			SetLookupGrid();
			SetFormData(false);
		}
		#endregion
		#region Private and public methods

		protected override void SetBindings()
		{
			// Clearing first lets SetBindings run again for each record, because adding a second
			// binding to the same control property throws in Windows Forms.
			txtPhysicianName.DataBindings.Clear();
			txtPhysicianID.DataBindings.Clear();
			cbxInactive.DataBindings.Clear();
			txtEmailAddress.DataBindings.Clear();
			// The dropdowns are not data-bound to physician, so their selection comes only from
			// these loaders and the change handlers.
			LoadSpecialtyDropdown();
			LoadFacilityDropdown();

			txtPhysicianName.DataBindings.Add("Text", physician, "LastName");
			txtPhysicianID.DataBindings.Add("Text", physician, "ClientID");
			cbxInactive.DataBindings.Add("Checked", physician, "Inactive");
			txtEmailAddress.DataBindings.Add("Text", physician, "Email");
			physician.BusinessObjectChanged+=new EventHandler(base.base_BusinessObjectChanged);

			this.SetMode(FormMode.View);

			// Locking follows the switch to view mode, so read-only users keep disabled controls
			// whatever SetMode sets.
			if(! this.cdiMonitorUser.Role.CanUpdateDeleteSeedData)
			{
				LockAllControls();
			}
		}

		private void LockAllControls()
		{
			txtPhysicianName.Enabled = false;
			txtPhysicianID.Enabled = false;
			txtEmailAddress.Enabled = false;
			drpSpecialty.Enabled = false;
			cbxInactive.Enabled = false;
			drpFacility.Enabled = false;
		}

		private void LoadSpecialtyDropdown()
		{
			// The handler is detached while the list is rebuilt so that selections made by the
			// code do not write SpecialtyRecID back to physician.
			this.drpSpecialty.SelectedIndexChanged -= new EventHandler(drpSpecialty_SelectedIndexChanged);
			Specialties inactiveSpecialties = new Specialties();
			bool found = false;


			// Inactive specialties are dropped except the one the physician already uses, so an
			// older record still shows its value. Example: A (1, active), B (2, inactive) and C
			// (3, inactive) with SpecialtyRecID 3 removes only B and matches C.
			foreach(Specialty sp in this.specialties)
			{
				if(sp.RecID != this.physician.SpecialtyRecID && sp.Inactive)
					inactiveSpecialties.Add(sp);

				if(sp.RecID == this.physician.SpecialtyRecID)
				{
					this.drpSpecialty.SelectedItem = sp;
					found = true;
					this.drpSpecialty.DisplayMember = "Name";
				}
			}

			// Removal waits until after the first loop because a collection cannot be changed
			// while it is being enumerated, and the dropdown is rebound after each removal so its
			// items follow the list.
			foreach(Specialty isp in inactiveSpecialties)
			{
				this.specialties.Remove(isp);
				this.drpSpecialty.DataSource = null;
				this.drpSpecialty.DataSource = this.specialties;
				this.drpSpecialty.DisplayMember = "Name";
			}

			// When the physician's specialty is not in the loaded list, it is loaded by RecID and
			// appended and selected. If that load gives RecID 0, the selection is cleared instead.
			if(! found)
			{
				Specialty newSp = new Specialty(this.physician.SpecialtyRecID, this.dbAccess);
				if(newSp.RecID != 0)
				{
					this.specialties.Add(newSp);
					this.drpSpecialty.DataSource = null;
					this.drpSpecialty.DataSource = this.specialties;
					this.drpSpecialty.DisplayMember = "Name";
					this.drpSpecialty.SelectedItem = newSp;
					found = true;
				}
				else
				{
					this.drpSpecialty.SelectedIndex = -1;
					this.drpSpecialty.SelectedItem = null;
					this.drpSpecialty.Text = "";
					this.drpSpecialty.DisplayMember = "Name";
				}
			}

			this.drpSpecialty.SelectedIndexChanged += new EventHandler(drpSpecialty_SelectedIndexChanged);

			// A lone item is selected automatically. The handler is already reattached, so this
			// also sets physician.SpecialtyRecID.
			if(this.drpSpecialty.Items.Count == 1 && this.drpSpecialty.SelectedIndex == -1)
				this.drpSpecialty.SelectedItem = this.drpSpecialty.Items[0];

		}

		/// <summary>
		/// Follows the same steps as LoadSpecialtyDropdown for facilities, keyed on FacilityRecID.
		/// The closing single-item case sets SelectedIndex 0, which also fires
		/// drpFacility_SelectedIndexChanged.
		/// </summary>
		private void LoadFacilityDropdown()
		{
			this.drpFacility.SelectedIndexChanged -= new EventHandler(drpFacility_SelectedIndexChanged);
			Facilities inactiveFacilities = new Facilities();
			bool found = false;


			foreach(Facility f in this.facilities)
			{
				if(f.RecID != this.physician.FacilityRecID && f.Inactive)
					inactiveFacilities.Add(f);

				if(f.RecID == this.physician.FacilityRecID)
				{
					this.drpFacility.SelectedItem = f;
					found = true;
					this.drpFacility.DisplayMember = "Name";
				}
			}

			foreach(Facility inf in inactiveFacilities)
			{
				this.facilities.Remove(inf);
				this.drpFacility.DataSource = null;
				this.drpFacility.DataSource = this.facilities;
				this.drpFacility.DisplayMember = "Name";
			}

			if(! found)
			{
				Facility newF = new Facility(this.physician.FacilityRecID, this.dbAccess);
				if(newF.RecID != 0)
				{
					this.facilities.Add(newF);
					this.drpFacility.DataSource = null;
					this.drpFacility.DataSource = this.facilities;
					this.drpFacility.DisplayMember = "Name";
					this.drpFacility.SelectedItem = newF;
					found = true;
				}
				else
				{
					this.drpFacility.SelectedIndex = -1;
					this.drpFacility.SelectedItem = null;
					this.drpFacility.Text = "";
					this.drpFacility.DisplayMember = "Name";
				}
			}

			this.drpFacility.SelectedIndexChanged += new EventHandler(drpFacility_SelectedIndexChanged);
			if(this.drpFacility.Items.Count == 1 && this.drpFacility.SelectedIndex == -1)
				this.drpFacility.SelectedIndex = 0;

		}

		protected override void SetLookupGrid()
		{
			this.searchGrid.DataSource = Physicians.GetDisplayTable(this.dbAccess, FilterSQL());
		}

		protected override int GetGridCount()
		{
			int recCount = 0;
			// An empty filter returns 99999 without querying the database. Otherwise the count
			// uses the same filter as the grid.
			if(FilterSQL() == "")
				recCount = 99999;
			else
				recCount = Physicians.GetDisplayTableCount(this.dbAccess, FilterSQL());

			return recCount;
		}

		private void SetControlProperties()
		{
			this.lblFormTitle.Text = "Physicians";

			// Set up search drop down
			string[] searchItems = new string[2]{
													"Physician Name",
													"Specialty"
												};
			// These strings must match the case labels in FilterSQL; any other search field text
			// gives an empty filter.
			this.PopulateSearchDropdown(searchItems);

			// Each entry is a three-string array passed to BuildTableStyle; its first string names
			// a display-table column, as "LastName" matches GetGridDisplayColumnName.
			ArrayList arrGridColWidths = new ArrayList(2);
			arrGridColWidths.Add(new string[3]{"LastName", "Physician", "75"});
			arrGridColWidths.Add(new string[3]{"Facility", "Facility", "75"});

			this.BuildTableStyle("Physician", arrGridColWidths);
			specialties = new Specialties(this.dbAccess, false);
			this.drpSpecialty.DataSource = specialties;
			this.drpSpecialty.DisplayMember = "Name";

			facilities = new Facilities(this.dbAccess, false);
			this.drpFacility.DataSource = facilities;
			this.drpFacility.DisplayMember = "Name";
		}
		#endregion
		#region Protected Override Methods
		
		public override int GetRecID()
		{
			return this.physician.RecID;
		}

		public override BaseItem GetBusinessObject()
		{
			return this.physician;
		}

		public override VELLETRA.Collections.BaseList GetChildList()
		{
			// has no children/collections underneath it
			return null;
		}

		public override void SetNewBusinessObject()
		{
			this.physician = new Physician(this.dbAccess);
		}

		public override void SetExistingBusinessObject(int recID)
		{
			this.physician = new Physician(recID, this.dbAccess);
		}

		public override string GetGridDisplayColumnName()
		{
			return "LastName";
		}

		public override string GetGridDisplayValue()
		{
			return physician.LastName;
		}

		public override string FilterSQL()
		{
			string filterSQL = "";
			// Single quotes are doubled so the text stays one SQL literal. Example: O'Br searched
			// by Physician Name gives LastName LIKE 'O''Br%', a prefix match.
			string searchFor = (this.txtSearchFor.Text ?? "").Replace("'", "''");

			switch(this.cbxSearchField.Text)
			{
				case "Physician Name" :
				{
					filterSQL = String.Format("LastName LIKE '{0}%'", searchFor);
					break;
				}
				case "Specialty" :
				{
					filterSQL = String.Format("Specialty.[Name] LIKE '{0}%'", searchFor);
					break;
				}
			}
			return filterSQL;
		}

		#endregion

		#region Event Handlers

		private void drpSpecialty_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// make sure a real selection, and not the dummy row is selected
			if(((VELLETRA.CDIMonitorObjects.Specialty)this.drpSpecialty.SelectedItem).RecID > -1)
				this.physician.SpecialtyRecID = ((Specialty)this.drpSpecialty.SelectedItem).RecID;
		}

		private void drpFacility_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// make sure a real selection, and not the dummy row is selected
			if(((VELLETRA.CDIMonitorObjects.Facility)this.drpFacility.SelectedItem).RecID > -1)
				this.physician.FacilityRecID = ((Facility)this.drpFacility.SelectedItem).RecID;
		}
		#endregion

		#region Form Generated Code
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
		/// Designer code also attaches both dropdown SelectedIndexChanged handlers, which the Load
		/// methods detach and reattach around each rebuild.
		/// </summary>
		private void InitializeComponent()
		{
			this.txtPhysicianID = new System.Windows.Forms.TextBox();
			this.cbxInactive = new System.Windows.Forms.CheckBox();
			this.lblInactive = new System.Windows.Forms.Label();
			this.lblClientID = new System.Windows.Forms.Label();
			this.txtPhysicianName = new System.Windows.Forms.TextBox();
			this.lblPhysicianName = new System.Windows.Forms.Label();
			this.lblSpecialty = new System.Windows.Forms.Label();
			this.drpSpecialty = new System.Windows.Forms.ComboBox();
			this.txtEmailAddress = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.drpFacility = new System.Windows.Forms.ComboBox();
			this.lblFacility = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// txtPhysicianID
			// 
			this.txtPhysicianID.BackColor = System.Drawing.Color.White;
			this.txtPhysicianID.Location = new System.Drawing.Point(320, 152);
			this.txtPhysicianID.Name = "txtPhysicianID";
			this.txtPhysicianID.Size = new System.Drawing.Size(200, 20);
			this.txtPhysicianID.TabIndex = 24;
			this.txtPhysicianID.Text = "";
			// 
			// cbxInactive
			// 
			this.cbxInactive.Location = new System.Drawing.Point(320, 216);
			this.cbxInactive.Name = "cbxInactive";
			this.cbxInactive.TabIndex = 26;
			// 
			// lblInactive
			// 
			this.lblInactive.Location = new System.Drawing.Point(200, 216);
			this.lblInactive.Name = "lblInactive";
			this.lblInactive.Size = new System.Drawing.Size(100, 16);
			this.lblInactive.TabIndex = 23;
			this.lblInactive.Text = "Inactive:";
			// 
			// lblClientID
			// 
			this.lblClientID.Location = new System.Drawing.Point(200, 152);
			this.lblClientID.Name = "lblClientID";
			this.lblClientID.Size = new System.Drawing.Size(100, 16);
			this.lblClientID.TabIndex = 22;
			this.lblClientID.Text = "Physician ID:";
			// 
			// txtPhysicianName
			// 
			this.txtPhysicianName.BackColor = System.Drawing.SystemColors.Info;
			this.txtPhysicianName.Location = new System.Drawing.Point(320, 56);
			this.txtPhysicianName.Name = "txtPhysicianName";
			this.txtPhysicianName.Size = new System.Drawing.Size(200, 20);
			this.txtPhysicianName.TabIndex = 21;
			this.txtPhysicianName.Text = "";
			// 
			// lblPhysicianName
			// 
			this.lblPhysicianName.Location = new System.Drawing.Point(200, 56);
			this.lblPhysicianName.Name = "lblPhysicianName";
			this.lblPhysicianName.Size = new System.Drawing.Size(100, 16);
			this.lblPhysicianName.TabIndex = 20;
			this.lblPhysicianName.Text = "Physician Name:";
			// 
			// lblSpecialty
			// 
			this.lblSpecialty.Location = new System.Drawing.Point(200, 120);
			this.lblSpecialty.Name = "lblSpecialty";
			this.lblSpecialty.Size = new System.Drawing.Size(100, 16);
			this.lblSpecialty.TabIndex = 26;
			this.lblSpecialty.Text = "Specialty:";
			// 
			// drpSpecialty
			// 
			this.drpSpecialty.BackColor = System.Drawing.SystemColors.Info;
			this.drpSpecialty.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.drpSpecialty.Location = new System.Drawing.Point(320, 120);
			this.drpSpecialty.Name = "drpSpecialty";
			this.drpSpecialty.Size = new System.Drawing.Size(200, 21);
			this.drpSpecialty.TabIndex = 23;
			this.drpSpecialty.SelectedIndexChanged += new System.EventHandler(this.drpSpecialty_SelectedIndexChanged);
			// 
			// txtEmailAddress
			// 
			this.txtEmailAddress.BackColor = System.Drawing.Color.White;
			this.txtEmailAddress.Location = new System.Drawing.Point(320, 184);
			this.txtEmailAddress.Name = "txtEmailAddress";
			this.txtEmailAddress.Size = new System.Drawing.Size(200, 20);
			this.txtEmailAddress.TabIndex = 25;
			this.txtEmailAddress.Text = "";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(200, 184);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(100, 16);
			this.label1.TabIndex = 28;
			this.label1.Text = "Email Address:";
			// 
			// drpFacility
			// 
			this.drpFacility.BackColor = System.Drawing.SystemColors.Info;
			this.drpFacility.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.drpFacility.Location = new System.Drawing.Point(320, 88);
			this.drpFacility.Name = "drpFacility";
			this.drpFacility.Size = new System.Drawing.Size(200, 21);
			this.drpFacility.TabIndex = 22;
			this.drpFacility.SelectedIndexChanged += new System.EventHandler(this.drpFacility_SelectedIndexChanged);
			// 
			// lblFacility
			// 
			this.lblFacility.Location = new System.Drawing.Point(200, 88);
			this.lblFacility.Name = "lblFacility";
			this.lblFacility.Size = new System.Drawing.Size(100, 16);
			this.lblFacility.TabIndex = 29;
			this.lblFacility.Text = "Facility:";
			// 
			// frmPhysician2
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(783, 457);
			this.Controls.Add(this.drpFacility);
			this.Controls.Add(this.lblFacility);
			this.Controls.Add(this.txtEmailAddress);
			this.Controls.Add(this.txtPhysicianID);
			this.Controls.Add(this.txtPhysicianName);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.drpSpecialty);
			this.Controls.Add(this.lblSpecialty);
			this.Controls.Add(this.cbxInactive);
			this.Controls.Add(this.lblInactive);
			this.Controls.Add(this.lblClientID);
			this.Controls.Add(this.lblPhysicianName);
			this.Name = "frmPhysician2";
			this.ResumeLayout(false);

		}
		#endregion
		#endregion
	}
}
