/*
 * Edits quality reviewer records (name, email, inactive flag and facility) inside the shared
 * frmBase editing form. The constructor creates an empty QualityReviewer, loads the facility list
 * into the dropdown, fills the search grid and then calls SetFormData. SetBindings reconnects the
 * text boxes and the checkbox to whichever qualityReviewer is current and rebuilds the facility
 * dropdown. The facility choice is written back by a SelectedIndexChanged handler rather than
 * through data binding. The search grid and its row count share one name-prefix LIKE filter built
 * from the search box.
 */
using System;
using System.Drawing; 
using System.ComponentModel; 
using System.Windows.Forms; 
using VELLETRA.Data;
using VELLETRA.Collections;
using VELLETRA.CDIMonitorObjects;
using System.Collections.Generic;

namespace CDIClient
{
public class frmQualityReviewer : frmBase 
	{
	private System.Windows.Forms.CheckBox cbxInactive;
	private System.Windows.Forms.Label lblInactive;
	private System.Windows.Forms.ComboBox drpFacility;
	private System.Windows.Forms.Label lblFacility;
	private System.Windows.Forms.TextBox txtQualityReviewer;
	private System.Windows.Forms.Label lblQualityReviewerName;
	private System.ComponentModel.Container components = null;
	/// <summary>
	/// Replaced as a whole by SetNewBusinessObject and SetExistingBusinessObject, which is why
	/// SetBindings clears and re-adds every binding.
	/// </summary>
	private QualityReviewer qualityReviewer;
    private Label label1;
    private TextBox txtEmailAddress;
	/// <summary>
	/// Loaded once in SetControlProperties and used directly as the dropdown's DataSource.
	/// LoadFacilityDropdown removes inactive entries from this same list and adds the reviewer's
	/// facility to it, so those changes last for the life of the form.
	/// </summary>
	private Facilities facilities;
	
	public frmQualityReviewer(DatabaseAccess dbAccess, frmCDIMain frmParent, string errorLogFilePath, Parameters parameters, CDIMonitorUser cdiMonitorUser): base (dbAccess, frmParent, errorLogFilePath, parameters, cdiMonitorUser)
		{
		
		InitializeComponent();
		SetNewBusinessObject();
		SetControlProperties();
		SetLookupGrid(); 
		SetFormData(false);
		}
		

				#region Base Class Method Overrides

		protected override void SetBindings()
		{
			// Clearing comes first because WinForms rejects a second binding on the same property,
			// and the old bindings would still point at the previous reviewer object.
			txtQualityReviewer.DataBindings.Clear();
			cbxInactive.DataBindings.Clear();
			txtEmailAddress.DataBindings.Clear();
			LoadFacilityDropdown();
			
			txtQualityReviewer.DataBindings.Add("Text", qualityReviewer, "Name");
			cbxInactive.DataBindings.Add("Checked", qualityReviewer, "Inactive");
		    txtEmailAddress.DataBindings.Add("Text", qualityReviewer, "Email");
			// Subscribed on each newly bound object, so its changes reach the base form's change
			// handler.
			qualityReviewer.BusinessObjectChanged += new EventHandler(this.base_BusinessObjectChanged);

			SetMode(FormMode.View);
			// Users whose role cannot update or delete seed data see the record in view mode with
			// every editable control disabled.
			if(!cdiMonitorUser.Role.CanUpdateDeleteSeedData)
			{
				LockAllControls();
			}

		}
		
		private void LockAllControls()
		{
			txtQualityReviewer.Enabled = false;
			cbxInactive.Enabled = false;
			drpFacility.Enabled = false;
            txtEmailAddress.Enabled = false;
		}

		private void LoadFacilityDropdown()
		{
			// Detached while the list is rebuilt, so the programmatic selections below do not
			// write a facility back into qualityReviewer.
			this.drpFacility.SelectedIndexChanged			-= new EventHandler(drpFacility_SelectedIndexChanged);
			Facilities tempFacilities = new Facilities();
			bool facilityExists = false;

			foreach(Facility tempFacility in facilities)
			{
				//Add an Inactive site to the list for a hospital
				if( (tempFacility.RecID != qualityReviewer.FacilityRecID ) && (tempFacility.Inactive) )
				{
					tempFacilities.Add(tempFacility);
				}
				if(tempFacility.RecID == qualityReviewer.FacilityRecID)
				{
					drpFacility.SelectedItem = tempFacility;
					facilityExists = true;
					drpFacility.DisplayMember = "Name";
				}
			}

			//Remove any inactive sites that are in the temp sites container.
			foreach(Facility tempFacility in tempFacilities)
			{
				facilities.Remove(tempFacility);
				// Setting DataSource to null and back makes the combo box redisplay the changed
				// list.
				drpFacility.DataSource = null;
				drpFacility.DataSource = facilities;
				drpFacility.DisplayMember = "Name";
			}

			//Add the user's facility if it is not in the drp
			if(!facilityExists)
			{
				// A facility missing from the list is loaded by its id. A loaded RecID of 0 is
				// treated as no facility, and the dropdown is then left with no selection.
				Facility tempFacility = new Facility(qualityReviewer.FacilityRecID, dbAccess);
				if(tempFacility.RecID != 0)
				{
					facilities.Add(tempFacility);
					drpFacility.DataSource = null;
					drpFacility.DataSource = facilities;
					drpFacility.DisplayMember = "Name";
					drpFacility.SelectedItem = tempFacility;
					facilityExists = true;
				}
				else
				{
					drpFacility.SelectedIndex = -1;
					drpFacility.SelectedItem = null;
					drpFacility.Text = "";
					drpFacility.DisplayMember = "Name";
				}
			}
			
			this.drpFacility.SelectedIndexChanged			+= new EventHandler(drpFacility_SelectedIndexChanged);
		// This runs after the handler is reattached, so when the list holds a single facility and
		// nothing is selected, selecting it also assigns that facility to the reviewer.
		if(drpFacility.Items.Count == 1 && drpFacility.SelectedIndex == -1) { 
			drpFacility.SelectedIndex = 0;
		}
		}

		
		protected override void SetLookupGrid()
		{
			searchGrid.DataSource = QualityReviewers.GetDisplayTable(dbAccess, FilterSQL());
		}


		protected override int GetGridCount()
		{
			int recCount = 0;

			//IF there is no filter SQL, then set the max to 99999 to prevent huge 'select count' call.
			//ELSE get the filter SQL count.
			if(FilterSQL() == "")
			{
				recCount = 99999;
			}
			else
			{
				// Uses the same filter as SetLookupGrid, so the count matches the rows the grid
				// shows.
				return QualityReviewers.GetDisplayTableCount(dbAccess, FilterSQL());
			}		

			return recCount;
		}

		
		private void SetControlProperties()
		{
			lblFormTitle.Text = "Quality Reviewer";

			string[] fieldNames = {"Name"};
			PopulateSearchDropdown(fieldNames);
			BuildTableStyle("QualityReviewer", "Name", "Name"); //primary key for SP's, primary key for cache, caption
			facilities = new Facilities(dbAccess, false);
			drpFacility.DataSource = facilities;
			drpFacility.DisplayMember = "Name";
		}

		public override int GetRecID()
		{
			return qualityReviewer.RecID;
		}

		public override BaseItem GetBusinessObject()
		{
			return qualityReviewer;
		}

		public override BaseList GetChildList()
		{
			return null;
		}

		public override void SetNewBusinessObject()
		{
			qualityReviewer = new QualityReviewer(dbAccess);
		}

		public override void SetExistingBusinessObject(int recID)
		{
			qualityReviewer =  new QualityReviewer(recID, dbAccess);
		}

		public override string GetGridDisplayColumnName()
		{
			// This is the value used in the grid and for sorting.  
			// It must match a column ActualColumnHeader value. 
			return "Name";

		}

		public override string GetGridDisplayValue()
		{
			return qualityReviewer.Name;
		}

		public override string FilterSQL()
		{
			// Builds a prefix match: a search for O'B becomes QualityReviewer.[Name] LIKE 'O''B%',
			// and an empty search box matches every name.
			return string.Format("QualityReviewer.[Name] LIKE '{0}{1}'",(txtSearchFor.Text ?? "").Replace("'", "''"), "%");
		}

		#endregion

		private void drpFacility_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Copies the chosen facility's RecID into the reviewer; a RecID below zero leaves the
			// reviewer's facility unchanged.
			if(((Facility)drpFacility.SelectedItem).RecID > -1)
			{
				qualityReviewer.FacilityRecID = ((Facility)drpFacility.SelectedItem).RecID;
			}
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

		
		private void InitializeComponent()
		{
            this.cbxInactive = new System.Windows.Forms.CheckBox();
            this.lblInactive = new System.Windows.Forms.Label();
            this.drpFacility = new System.Windows.Forms.ComboBox();
            this.lblFacility = new System.Windows.Forms.Label();
            this.txtQualityReviewer = new System.Windows.Forms.TextBox();
            this.lblQualityReviewerName = new System.Windows.Forms.Label();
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
            // txtQualityReviewer
            // 
            this.txtQualityReviewer.BackColor = System.Drawing.SystemColors.Info;
            this.txtQualityReviewer.Location = new System.Drawing.Point(320, 56);
            this.txtQualityReviewer.Name = "txtQualityReviewer";
            this.txtQualityReviewer.Size = new System.Drawing.Size(192, 20);
            this.txtQualityReviewer.TabIndex = 8;
            this.txtQualityReviewer.Text = "";
            // 
            // lblQualityReviewerName
            // 
            this.lblQualityReviewerName.Location = new System.Drawing.Point(200, 56);
            this.lblQualityReviewerName.Name = "lblQualityReviewerName";
            this.lblQualityReviewerName.Size = new System.Drawing.Size(100, 16);
            this.lblQualityReviewerName.TabIndex = 7;
            this.lblQualityReviewerName.Text = "Quality Reviewer Name:";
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
            // frmQualityReviewer
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(783, 457);
            this.Controls.Add(this.txtEmailAddress);
            this.Controls.Add(this.txtQualityReviewer);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cbxInactive);
            this.Controls.Add(this.lblInactive);
            this.Controls.Add(this.drpFacility);
            this.Controls.Add(this.lblFacility);
            this.Controls.Add(this.lblQualityReviewerName);
            this.Name = "frmQualityReviewer";
            this.ResumeLayout(false);

		}
		#endregion
	}
}
