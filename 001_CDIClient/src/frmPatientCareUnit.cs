/*
 * Windows form for viewing and editing one PatientCareUnit record, with its name, client ID,
 * inactive flag and facility, on top of frmBase. The constructor creates an empty record, loads
 * the facility list into the dropdown, fills the lookup grid filtered by the search text and calls
 * SetFormData. SetBindings binds the text and check controls and rebuilds the facility dropdown
 * around the record's FacilityRecID. It also locks the inputs when the user's role lacks seed-data
 * update rights. The dropdown is not data bound: its SelectedIndexChanged handler copies the
 * chosen facility's RecID into the record, and LoadFacilityDropdown detaches that handler while it
 * sets the selection itself.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using VELLETRA.Data;
using VELLETRA.Collections;
using VELLETRA.CDIMonitorObjects;

namespace CDIClient
{
	public class frmPatientCareUnit : frmBase
	{
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.Label lblCoderName;
		private System.Windows.Forms.Label lblFacility;
		private System.Windows.Forms.ComboBox drpFacility;
		private System.Windows.Forms.Label lblInactive;
		private System.Windows.Forms.CheckBox cbxInactive;
		private PatientCareUnit patientCareUnit;
		private System.Windows.Forms.Label lblCoderID;
		private System.Windows.Forms.TextBox txtName;
		private System.Windows.Forms.TextBox txtID;
		/// <summary>
		/// Shared with the dropdown as its DataSource; LoadFacilityDropdown removes inactive
		/// entries from it and may add the record's own facility, so its contents change as records
		/// are shown.
		/// </summary>
		private Facilities facilities;


		public frmPatientCareUnit(DatabaseAccess dbAccess, frmCDIMain frmParent, string errorLogFilePath, 
			Parameters parameters, CDIMonitorUser cdiMonitorUser):
			base(dbAccess, frmParent, errorLogFilePath, parameters, cdiMonitorUser)
		{
			InitializeComponent();

			// Creates an empty record first so patientCareUnit is not null for the steps that
			// follow.
			SetNewBusinessObject();

			SetControlProperties();
			SetLookupGrid();
			SetFormData(false);
		}

		protected override void SetBindings()
		{
			// Existing bindings are cleared because binding the same property twice throws and old
			// bindings would track the previous record.
			txtName.DataBindings.Clear();
			cbxInactive.DataBindings.Clear();
			txtID.DataBindings.Clear();

			// The dropdown is set by hand from FacilityRecID rather than bound like the other
			// controls.
			LoadFacilityDropdown();

			txtName.DataBindings.Add("Text", patientCareUnit, "Name");
			cbxInactive.DataBindings.Add("Checked", patientCareUnit, "Inactive");
			txtID.DataBindings.Add("Text", patientCareUnit, "ClientID");

			patientCareUnit.BusinessObjectChanged += new EventHandler(base_BusinessObjectChanged);

			SetMode(FormMode.View);

			// Locking comes after SetMode so it is the last change this method makes to these
			// controls.
			if (!cdiMonitorUser.Role.CanUpdateDeleteSeedData)
			{
				LockAllControls();
			}
		}

		private void LockAllControls()
		{
			txtName.Enabled = false;
			txtID.Enabled = false;
			drpFacility.Enabled = false;
			cbxInactive.Enabled = false;
		}

		private void LoadFacilityDropdown()
		{
			// Detached so the selections made below are not written back into FacilityRecID.
			drpFacility.SelectedIndexChanged -= new EventHandler(drpFacility_SelectedIndexChanged);

			Facilities tempList = new Facilities();
			bool dropdownSelected = false;

			foreach (Facility facility in facilities)
			{
				// Inactive facilities other than the record's own are gathered into tempList and
				// removed after this loop, so facilities is not changed while being enumerated.
				if (facility.RecID != patientCareUnit.FacilityRecID && facility.Inactive == true)
				{
					tempList.Add(facility);
				}

				if (facility.RecID == patientCareUnit.FacilityRecID)
				{
					drpFacility.SelectedItem = facility;
					dropdownSelected = true;
					drpFacility.DisplayMember = "Name";
				}
			}

			foreach (Facility facility in tempList)
			{
				facilities.Remove(facility);								
				// Setting DataSource to null and back makes the combo reread the changed list.
				drpFacility.DataSource = null;
				drpFacility.DataSource = facilities;
				drpFacility.DisplayMember = "Name";
			}

			// When the record's facility was not in the list, it is loaded by RecID; a returned
			// RecID of 0 is treated as not found and the selection is cleared.
			if (!dropdownSelected)
			{
				Facility newFacility = new Facility(patientCareUnit.FacilityRecID, dbAccess);
				if (newFacility.RecID != 0)
				{
					facilities.Add(newFacility);
					drpFacility.DataSource = null;
					drpFacility.DataSource = facilities;
					drpFacility.DisplayMember = "Name";
					drpFacility.SelectedItem = newFacility;
					dropdownSelected = true;
				}
				else
				{
					drpFacility.SelectedIndex = -1;
					drpFacility.SelectedItem = null;
					drpFacility.Text = "";
					drpFacility.DisplayMember = "Name";
				}
			}

			drpFacility.SelectedIndexChanged += new EventHandler(drpFacility_SelectedIndexChanged);

			// For example, one facility in the list and no match for FacilityRecID leaves index
			// -1; setting index 0 fires the now reattached handler, which writes that facility's
			// RecID into the record.
			if (drpFacility.Items.Count == 1 && drpFacility.SelectedIndex == -1)
			{
				drpFacility.SelectedIndex = 0;
			}
		}

		protected override void SetLookupGrid()
		{
			// The grid is filtered with the same name prefix condition that FilterSQL builds.
			searchGrid.DataSource = PatientCareUnits.GetDisplayTable(dbAccess, FilterSQL());
		}

		protected override int GetGridCount()
		{
			int count = 0;

			// An empty filter yields the fixed count 99999 without a query; otherwise the count
			// comes from the database using that filter.
			if (FilterSQL() == "") 
			{
				count = 99999;
			}
			else 
			{

				return PatientCareUnits.GetDisplayTableCount(dbAccess, FilterSQL());
			}

			return count;
		}


		private void SetControlProperties()
		{
			lblFormTitle.Text = "Patient Care Units";
			string [] searchCriteria = new string[1];
			searchCriteria[0] = "Name";
			PopulateSearchDropdown(searchCriteria);
			
			ArrayList tableStyleInfo = new ArrayList(2);
			tableStyleInfo.Add(new string [] {"Name", "Unit", "75"});
			tableStyleInfo.Add(new string [] {"Facility", "Facility", "75"});
			BuildTableStyle("PatientCareUnit", tableStyleInfo);

			facilities = new Facilities(dbAccess, false);

			drpFacility.DataSource = facilities;
			drpFacility.DisplayMember = "Name";	
		}

		public override int GetRecID()
		{
			return patientCareUnit.RecID;
		}

		public override BaseItem GetBusinessObject()
		{
			return (BaseItem) patientCareUnit;
		}

		public override BaseList GetChildList()
		{
			return null;
		}

		public override void SetNewBusinessObject()
		{
			patientCareUnit = new PatientCareUnit(dbAccess);
		}

		public override void SetExistingBusinessObject(int recID)
		{
			patientCareUnit = new PatientCareUnit(recID, dbAccess);
		}

		public override string GetGridDisplayColumnName()
		{
			return "Name";
		}

		public override string GetGridDisplayValue()
		{
			return patientCareUnit.Name;
		}

		public override string FilterSQL()
		{
			// Single quotes in the search text are doubled, so input a'b gives
			// PatientCareUnit.[Name] LIKE 'a''b%', a prefix match on the name.
			return string.Format("PatientCareUnit.[Name] LIKE '{0}%'", txtSearchFor.Text.Replace("'", "''"));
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
			this.txtName = new System.Windows.Forms.TextBox();
			this.lblCoderName = new System.Windows.Forms.Label();
			this.lblFacility = new System.Windows.Forms.Label();
			this.drpFacility = new System.Windows.Forms.ComboBox();
			this.lblInactive = new System.Windows.Forms.Label();
			this.cbxInactive = new System.Windows.Forms.CheckBox();
			this.txtID = new System.Windows.Forms.TextBox();
			this.lblCoderID = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// txtName
			// 
			this.txtName.BackColor = System.Drawing.SystemColors.Info;
			this.txtName.Location = new System.Drawing.Point(320, 56);
			this.txtName.MaxLength = 20;
			this.txtName.Name = "txtName";
			this.txtName.Size = new System.Drawing.Size(192, 20);
			this.txtName.TabIndex = 2;
			this.txtName.Text = "";
			// 
			// lblCoderName
			// 
			this.lblCoderName.Location = new System.Drawing.Point(200, 56);
			this.lblCoderName.Name = "lblCoderName";
			this.lblCoderName.Size = new System.Drawing.Size(100, 16);
			this.lblCoderName.TabIndex = 1;
			this.lblCoderName.Text = "Patient Care Unit:";
			// 
			// lblFacility
			// 
			this.lblFacility.Location = new System.Drawing.Point(200, 88);
			this.lblFacility.Name = "lblFacility";
			this.lblFacility.Size = new System.Drawing.Size(100, 16);
			this.lblFacility.TabIndex = 3;
			this.lblFacility.Text = "Facility:";
			// 
			// drpFacility
			// 
			this.drpFacility.BackColor = System.Drawing.SystemColors.Info;
			this.drpFacility.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.drpFacility.Location = new System.Drawing.Point(320, 88);
			this.drpFacility.Name = "drpFacility";
			this.drpFacility.Size = new System.Drawing.Size(192, 21);
			this.drpFacility.TabIndex = 3;
			this.drpFacility.SelectedIndexChanged += new System.EventHandler(this.drpFacility_SelectedIndexChanged);
			// 
			// lblInactive
			// 
			this.lblInactive.Location = new System.Drawing.Point(200, 152);
			this.lblInactive.Name = "lblInactive";
			this.lblInactive.Size = new System.Drawing.Size(100, 16);
			this.lblInactive.TabIndex = 5;
			this.lblInactive.Text = "Inactive:";
			// 
			// cbxInactive
			// 
			this.cbxInactive.Location = new System.Drawing.Point(320, 152);
			this.cbxInactive.Name = "cbxInactive";
			this.cbxInactive.TabIndex = 5;
			// 
			// txtID
			// 
			this.txtID.BackColor = System.Drawing.Color.White;
			this.txtID.Location = new System.Drawing.Point(320, 120);
			this.txtID.Name = "txtID";
			this.txtID.Size = new System.Drawing.Size(192, 20);
			this.txtID.TabIndex = 8;
			this.txtID.Text = "";
			// 
			// lblCoderID
			// 
			this.lblCoderID.Location = new System.Drawing.Point(200, 120);
			this.lblCoderID.Name = "lblCoderID";
			this.lblCoderID.Size = new System.Drawing.Size(112, 16);
			this.lblCoderID.TabIndex = 9;
			this.lblCoderID.Text = "Patient Care Unit ID:";
			// 
			// frmPatientCareUnit
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(783, 457);
			this.Controls.Add(this.txtID);
			this.Controls.Add(this.txtName);
			this.Controls.Add(this.lblCoderID);
			this.Controls.Add(this.cbxInactive);
			this.Controls.Add(this.lblInactive);
			this.Controls.Add(this.drpFacility);
			this.Controls.Add(this.lblFacility);
			this.Controls.Add(this.lblCoderName);
			this.Name = "frmPatientCareUnit";
			this.ResumeLayout(false);

		}
		#endregion

		private void drpFacility_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Only a RecID of zero or more is copied into the record; a lower value leaves
			// FacilityRecID unchanged.
			if (((Facility) drpFacility.SelectedItem).RecID > -1)
			{
				patientCareUnit.FacilityRecID = ((Facility) drpFacility.SelectedItem).RecID;
			}
		}
	}
}
