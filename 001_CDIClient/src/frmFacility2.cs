/*
 * Edits one facility record (name, client ID, inactive flag) and its list of reimbursement
 * configurations, which is shown in a grid, on top of the frmBase lookup-and-edit workflow. The
 * constructor builds the controls, creates an empty Facility, styles the grid and fills the DRG
 * system combo. SetBindings later ties the controls to whichever Facility is current, so the
 * facility field has to be set before it runs. The overrides give that facility, its child list
 * and a name-prefix filter to the base class. The add and delete buttons change the facility's
 * ReimbursementConfigurations list directly and keep the grid's row cursor in range.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.SqlClient;

using VELLETRA.CDIMonitorObjects;
using VELLETRA.Data;
using VELLETRA.Collections;

namespace CDIClient
{
	/// <summary>
	/// Summary description for frmFacility.
	/// </summary>
	public class frmFacility2 : CDIClient.frmBase
	{
		private System.Windows.Forms.CheckBox cbxInactive;
		private System.Windows.Forms.Label lblInactive;
		private System.Windows.Forms.Label lblClientID;
		private System.Windows.Forms.TextBox txtFacilityName;
		private System.Windows.Forms.Label lblFacilityName;
		private System.Windows.Forms.TextBox txtClientID;
		/// <summary>
		/// Current business object. SetNewBusinessObject and SetExistingBusinessObject replace it
		/// with a new instance, after which SetBindings must rebind every control to that instance.
		/// </summary>
		private Facility facility;
		private System.Windows.Forms.GroupBox grpReimbursementConfigurations;
		private System.Windows.Forms.DataGrid grdReimbursementConfigurations;
		/// <summary>
		/// InitializeComponent does not create this column; SetQueryGridStyles builds it, so any
		/// use before that call finds null.
		/// </summary>
		private VELLETRA.Windows.Forms.DataGridComboBoxColumn cbxcolDRGSystemName;
		private System.Windows.Forms.Button btnAddReimbursementConfiguration;
		private System.Windows.Forms.Button btnDeleteReimbursementConfiguration;
		private System.ComponentModel.Container components = null;


		#region BaseForm stuff

		#region Constructor

		public frmFacility2(DatabaseAccess dbAccess, frmCDIMain frmParent, string errorLogFilePath, Parameters parameters, CDIMonitorUser cdiMonitorUser)
			: base (dbAccess, frmParent, errorLogFilePath, parameters, cdiMonitorUser)
		{
			// Controls must exist before the setup calls below touch them. SetNewBusinessObject
			// comes before SetFormData so the facility field is not null when the base asks for
			// it.
			InitializeComponent();
			
			//Set up data binding.
			SetNewBusinessObject();
			SetControlProperties();
			SetLookupGrid();
			SetFormData(false);

		}
		#endregion


		#region Form Initialization

		protected override void SetBindings()
		{
			//Clear data bindings
			this.txtFacilityName.DataBindings.Clear();
			this.txtClientID.DataBindings.Clear();
			this.cbxInactive.DataBindings.Clear();
			this.grdReimbursementConfigurations.DataBindings.Clear();

			//binding textboxes
			this.txtFacilityName.DataBindings.Add("Text", this.facility, "Name");
			this.txtClientID.DataBindings.Add("Text", this.facility, "ClientID");

			//binding checkboxes
			this.cbxInactive.DataBindings.Add("Checked", this.facility, "Inactive");

			//Bind Reimbursement Configurations data grid
			this.facility.ReimbursementConfigurations.AllowNew = false;
			this.grdReimbursementConfigurations.DataSource = facility.ReimbursementConfigurations;

			this.facility.BusinessObjectChanged += new EventHandler(base_BusinessObjectChanged);

			SetMode(FormMode.View);

			// Users whose role lacks update rights get every data control disabled. This is
			// applied after SetMode, so it is the last state set.
			if (!this.cdiMonitorUser.Role.CanUpdateDeleteSeedData)
			{
				LockAllControls();
			}
		}

		private void LockAllControls()
		{
			txtFacilityName.Enabled = false;
			txtClientID.Enabled = false;
			cbxInactive.Enabled = false;

			grdReimbursementConfigurations.Enabled = false;
		}

		protected override void SetLookupGrid()
		{
			this.searchGrid.DataSource = Facilities.GetDisplayTable(this.dbAccess, FilterSQL());	
		}

		protected override int GetGridCount()
		{
			int count = 0;

			// An empty filter skips the count query and reports a fixed 99999. Otherwise the count
			// uses the same filter as the lookup grid.
			if (FilterSQL() == "")
				count = 99999;
			else
				count = Facilities.GetDisplayTableCount(dbAccess, this.FilterSQL());

			return count;
		}

		private void SetControlProperties()
		{
			this.lblFormTitle.Text = "Facilities";

			//Populate Field 1 Dropdown
			string [] searchFieldNameArray = {"Facility Name"}; 

			PopulateSearchDropdown(searchFieldNameArray);

			//Populate the Drop Down Grid
				BuildTableStyle("Facility", "Name", "Facility Name");

			//*************************************
			//Populate Reimbursement Configurations
			//*************************************
			SetQueryGridStyles();

			//Populate DRG Systems
			DRGSystems drgSystems = new DRGSystems(this.dbAccess);
			// DRGSystems loads through dbAccess, and the connection is closed once the list is in
			// memory.
			dbAccess.CloseConnection();

			foreach(DRGSystem drgSystem in drgSystems)
			{
				// The combo offers DRG system names as plain strings, matching the text column it
				// edits.
				this.cbxcolDRGSystemName.ColumnComboBox.Items.Add(drgSystem.DRGSystemName);
			}

		}

		private void SetQueryGridStyles()
		{
			//clear tabel and column style
			this.grdReimbursementConfigurations.TableStyles.Clear();

			int width = this.grdReimbursementConfigurations.ClientSize.Width - System.Windows.Forms.SystemInformation.VerticalScrollBarWidth;

			const int GRDFACILITIES_COL_EFFECTIVEDATE = 100;
			const int GRDFACILITIES_COL_ENDDATE = 100;
			const int GRDFACILITIES_COL_DRGSYSTEMNAME = 200;
			const int GRDFACILITIES_COL_BASERATE = 70;

			//Specify the table style
			DataGridTableStyle tabStyle = new DataGridTableStyle();

			// The grid applies this style only when this name matches the name it reports for the
			// bound list; otherwise it falls back to default columns.
			tabStyle.MappingName = "ReimbursementConfigurations";
			tabStyle.PreferredRowHeight = 22;
			tabStyle.AllowSorting = false;
			tabStyle.AlternatingBackColor = System.Drawing.Color.LightGray;

			//Start Date
			DataGridColumnStyle startdateColumn = new DataGridTextBoxColumn();
			startdateColumn.MappingName = "StartDate";
			startdateColumn.HeaderText = "Effective Date";
			// The four fixed widths add up to 470 pixels, which fits inside the 528-pixel grid.
			startdateColumn.Width = GRDFACILITIES_COL_EFFECTIVEDATE;
			tabStyle.GridColumnStyles.Add(startdateColumn);

			//End Date
			DataGridColumnStyle enddateColumn = new DataGridTextBoxColumn();
			enddateColumn.MappingName = "EndDate";
			enddateColumn.HeaderText = "End Date";
			enddateColumn.Width = GRDFACILITIES_COL_ENDDATE;
			tabStyle.GridColumnStyles.Add(enddateColumn);

			//DRG System Name
			this.cbxcolDRGSystemName = new VELLETRA.Windows.Forms.DataGridComboBoxColumn(new VELLETRA.Windows.Forms.ComboValueChanged(MyComboValueChanged));
			this.cbxcolDRGSystemName.HeaderText = "DRG System";
			// The column shows and edits DRGSystemText rather than an ID, which is why the combo
			// items are names.
			this.cbxcolDRGSystemName.MappingName = "DRGSystemText";
			this.cbxcolDRGSystemName.Width = GRDFACILITIES_COL_DRGSYSTEMNAME;
			tabStyle.GridColumnStyles.Add(this.cbxcolDRGSystemName);

			//Base Rate
			DataGridColumnStyle baserateColumn = new DataGridTextBoxColumn();
			baserateColumn.MappingName = "BaseRate";
			baserateColumn.HeaderText = "Base Rate";
			baserateColumn.Width = GRDFACILITIES_COL_BASERATE;
			tabStyle.GridColumnStyles.Add(baserateColumn);

			//Add the Table Styles
			this.grdReimbursementConfigurations.TableStyles.Add(tabStyle);
		}

		#endregion

		#region event handling

		public void MyComboValueChanged(int rowChanging, object newValue)
		{

		}

		#endregion

		#region Form Data properties 

		//Return Table ID
		public override int GetRecID()
		{
			return this.facility.RecID;
		}

		//Return BusinessObject
		public override VELLETRA.Data.BaseItem GetBusinessObject()
		{
			return this.facility;
		}	

		//Return ChildList
		public override BaseList GetChildList()
		{
			return this.facility.ReimbursementConfigurations;
		}


		#endregion

		#region bind business objects to form and vice versa
	
		protected override void SetFocusControl()
		{
			this.txtFacilityName.Focus();
		}

		//Set a new Business Object
		public override void SetNewBusinessObject()
		{
			this.facility = new Facility(this.dbAccess);
		}

		//Retrieve a specific Business Object
		public override void SetExistingBusinessObject(int recID)
		{
			this.facility = new Facility(recID, this.dbAccess);			
		}

		public override string GetGridDisplayColumnName()
		{
			return "Name";
		}

		public override string GetGridDisplayValue()
		{
			return this.facility.Name;
		}

		#endregion

		#region Lookup Grid

		public override string FilterSQL()
		{
			// Builds a prefix match on Name and doubles single quotes so the typed text stays
			// inside the literal: O'Br becomes [Name] LIKE 'O''Br%'. Empty search text gives
			// [Name] LIKE '%', which matches every name.
			string strFilter =  string.Format("[Name] LIKE '{0}%'", this.txtSearchFor.Text.Replace("'", "''"));

			return strFilter;
		}

		#endregion
		#endregion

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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmFacility2));
			this.cbxInactive = new System.Windows.Forms.CheckBox();
			this.lblInactive = new System.Windows.Forms.Label();
			this.lblClientID = new System.Windows.Forms.Label();
			this.txtFacilityName = new System.Windows.Forms.TextBox();
			this.lblFacilityName = new System.Windows.Forms.Label();
			this.txtClientID = new System.Windows.Forms.TextBox();
			this.grpReimbursementConfigurations = new System.Windows.Forms.GroupBox();
			this.btnAddReimbursementConfiguration = new System.Windows.Forms.Button();
			this.btnDeleteReimbursementConfiguration = new System.Windows.Forms.Button();
			this.grdReimbursementConfigurations = new System.Windows.Forms.DataGrid();
			this.grpReimbursementConfigurations.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.grdReimbursementConfigurations)).BeginInit();
			this.SuspendLayout();
			// 
			// cbxInactive
			// 
			this.cbxInactive.Location = new System.Drawing.Point(320, 120);
			this.cbxInactive.Name = "cbxInactive";
			this.cbxInactive.Size = new System.Drawing.Size(104, 24);
			this.cbxInactive.TabIndex = 16;
			// 
			// lblInactive
			// 
			this.lblInactive.Location = new System.Drawing.Point(200, 120);
			this.lblInactive.Name = "lblInactive";
			this.lblInactive.Size = new System.Drawing.Size(100, 16);
			this.lblInactive.TabIndex = 17;
			this.lblInactive.Text = "Inactive:";
			// 
			// lblClientID
			// 
			this.lblClientID.Location = new System.Drawing.Point(200, 88);
			this.lblClientID.Name = "lblClientID";
			this.lblClientID.Size = new System.Drawing.Size(100, 16);
			this.lblClientID.TabIndex = 15;
			this.lblClientID.Text = "Facility ID:";
			// 
			// txtFacilityName
			// 
			this.txtFacilityName.BackColor = System.Drawing.SystemColors.Info;
			this.txtFacilityName.Location = new System.Drawing.Point(320, 56);
			this.txtFacilityName.Name = "txtFacilityName";
			this.txtFacilityName.Size = new System.Drawing.Size(200, 20);
			this.txtFacilityName.TabIndex = 14;
			// 
			// lblFacilityName
			// 
			this.lblFacilityName.Location = new System.Drawing.Point(200, 56);
			this.lblFacilityName.Name = "lblFacilityName";
			this.lblFacilityName.Size = new System.Drawing.Size(100, 16);
			this.lblFacilityName.TabIndex = 13;
			this.lblFacilityName.Text = "Facility Name:";
			// 
			// txtClientID
			// 
			this.txtClientID.BackColor = System.Drawing.Color.White;
			this.txtClientID.Location = new System.Drawing.Point(320, 88);
			this.txtClientID.Name = "txtClientID";
			this.txtClientID.Size = new System.Drawing.Size(200, 20);
			this.txtClientID.TabIndex = 15;
			// 
			// grpReimbursementConfigurations
			// 
			this.grpReimbursementConfigurations.Controls.Add(this.btnAddReimbursementConfiguration);
			this.grpReimbursementConfigurations.Controls.Add(this.btnDeleteReimbursementConfiguration);
			this.grpReimbursementConfigurations.Controls.Add(this.grdReimbursementConfigurations);
			this.grpReimbursementConfigurations.Location = new System.Drawing.Point(200, 152);
			this.grpReimbursementConfigurations.Name = "grpReimbursementConfigurations";
			this.grpReimbursementConfigurations.Size = new System.Drawing.Size(544, 224);
			this.grpReimbursementConfigurations.TabIndex = 19;
			this.grpReimbursementConfigurations.TabStop = false;
			this.grpReimbursementConfigurations.Text = "Reimbursement Configuration";
			// 
			// btnAddReimbursementConfiguration
			// 
			this.btnAddReimbursementConfiguration.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnAddReimbursementConfiguration.Image = ((System.Drawing.Image)(resources.GetObject("btnAddReimbursementConfiguration.Image")));
			this.btnAddReimbursementConfiguration.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnAddReimbursementConfiguration.Location = new System.Drawing.Point(16, 24);
			this.btnAddReimbursementConfiguration.Name = "btnAddReimbursementConfiguration";
			this.btnAddReimbursementConfiguration.Size = new System.Drawing.Size(208, 20);
			this.btnAddReimbursementConfiguration.TabIndex = 25;
			this.btnAddReimbursementConfiguration.Text = "&Add Reimbursement Configuration";
			this.btnAddReimbursementConfiguration.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnAddReimbursementConfiguration.Click += new System.EventHandler(this.btnAddReimbursementConfiguration_Click);
			// 
			// btnDeleteReimbursementConfiguration
			// 
			this.btnDeleteReimbursementConfiguration.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnDeleteReimbursementConfiguration.Image = ((System.Drawing.Image)(resources.GetObject("btnDeleteReimbursementConfiguration.Image")));
			this.btnDeleteReimbursementConfiguration.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnDeleteReimbursementConfiguration.Location = new System.Drawing.Point(232, 24);
			this.btnDeleteReimbursementConfiguration.Name = "btnDeleteReimbursementConfiguration";
			this.btnDeleteReimbursementConfiguration.Size = new System.Drawing.Size(219, 20);
			this.btnDeleteReimbursementConfiguration.TabIndex = 26;
			this.btnDeleteReimbursementConfiguration.Text = "&Delete Reimbursement Configuration";
			this.btnDeleteReimbursementConfiguration.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnDeleteReimbursementConfiguration.Click += new System.EventHandler(this.btnDeleteReimbursementConfiguration_Click);
			// 
			// grdReimbursementConfigurations
			// 
			this.grdReimbursementConfigurations.DataMember = "";
			this.grdReimbursementConfigurations.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.grdReimbursementConfigurations.Location = new System.Drawing.Point(8, 56);
			this.grdReimbursementConfigurations.Name = "grdReimbursementConfigurations";
			this.grdReimbursementConfigurations.Size = new System.Drawing.Size(528, 160);
			this.grdReimbursementConfigurations.TabIndex = 27;
			// 
			// frmFacility2
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(783, 457);
			this.Controls.Add(this.grpReimbursementConfigurations);
			this.Controls.Add(this.txtClientID);
			this.Controls.Add(this.txtFacilityName);
			this.Controls.Add(this.cbxInactive);
			this.Controls.Add(this.lblInactive);
			this.Controls.Add(this.lblClientID);
			this.Controls.Add(this.lblFacilityName);
			this.Name = "frmFacility2";
			this.grpReimbursementConfigurations.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.grdReimbursementConfigurations)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		private void btnAddReimbursementConfiguration_Click(object sender, System.EventArgs e)
		{
			ReimbursementConfiguration reimbConfig = new ReimbursementConfiguration(this.dbAccess);
			reimbConfig.FacilityRecID = 1;
			this.grdReimbursementConfigurations.DataSource = null;	// Mono's DataGrid fails on a first row added while bound
			facility.ReimbursementConfigurations.Add(reimbConfig);
			// Reattaching the same list makes the grid rebuild its rows, now including the new
			// one.
			this.grdReimbursementConfigurations.DataSource = facility.ReimbursementConfigurations;
		}

		private void btnDeleteReimbursementConfiguration_Click(object sender, System.EventArgs e)
		{
			if (MessageBox.Show("Do you really want to delete this Reimbursement Configuration?", "Delete Reimbursement Configuration", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1)==DialogResult.Yes)
			{
				// Acts only when a row is current and the list is not empty, so an empty grid or
				// no selection deletes nothing.
				if (this.grdReimbursementConfigurations.CurrentRowIndex > -1 && facility.ReimbursementConfigurations.Count > 0)
				{
					// The index is saved because the cursor moves up one row before the item is
					// removed. With three rows and row 2 current, the cursor moves to 1 and the
					// item at 2 is removed.
					int temp = this.grdReimbursementConfigurations.CurrentRowIndex;
					this.grdReimbursementConfigurations.CurrentRowIndex = temp - 1;				
					facility.ReimbursementConfigurations.Remove(facility.ReimbursementConfigurations[temp]);
				}

				// After the deletion, the cursor goes back to the first row if any rows remain.
				if (facility.ReimbursementConfigurations.Count > 0)
				{
					this.grdReimbursementConfigurations.CurrentRowIndex = 0;
				}
				else
				{
					// Mono's DataGrid throws on any row index of an emptied list: this.grdReimbursementConfigurations.CurrentRowIndex = 0;
				}
			}
		}
	}
}
