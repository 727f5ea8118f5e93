using System;
using System.Drawing; 
using System.Collections; 
using System.ComponentModel; 
using System.Windows.Forms; 
using VELLETRA.Data; 
using VELLETRA.Collections; 
using VELLETRA.CDIMonitorObjects; 
using VELLETRA.Windows.Forms;

namespace CDIClient
{
	///<summary>
	/// Summary description for frmInsurance2.
	///</summary>
	/// <pseudocode>
	/// <class name="frmInsurance2" inherits="frmBase">
	/// <function name="SetBindings">
	///		<description>Takes all the controls on the form, and binds them to the appropriate
	///			business objects.</description>
	///		<calls>
	///			<call method="Control.DataBindings.Add"></call>
	///			<call method="BaseItem.BusinessObjectChanged"></call>
	///			<call method="frmBase.SetMode"></call>
	///			<call method="CDIMonitorUser.Role.CanUpdateDeleteSeedData"></call>
	///			<call method="LockAllControls"></call>
	///		</calls>
	///	</function>
	/// <function name="LockAllControls">
	///		<description>Locks all controls on the form in view only mode.</description>
	///		<calls>
	///			<call method="Control.Enabled"></call>
	///		</calls>
	///	</function>
	/// <function name="SetLookupGrid">
	///		<description>Sets up the lookup grid for this form.</description>
	///		<calls>
	///			<call method="Insurances.GetDisplayTable"></call>
	///		</calls>
	///	</function>
	/// <function name="GetGridCount">
	///		<description>Returns the number of records found using the current
	///			Filter SQL clause.</description>
	///		<calls>
	///			<call method="Insurances.GetDisplayTableCount"></call>
	///		</calls>
	///	</function>
	/// <function name="SetControlProperties">
	///		<description>Sets control properties.</description>
	///		<calls>
	///			<call method="PopulateSearchDropdown"></call>
	///			<call method="BuildTableStyle"></call>
	///		</calls>
	///	</function>
	/// <function name="GetRecID">
	///		<description>Returns the record identity of the current Insurance object.</description>
	///	</function>
	/// <function name="GetBusinessObject">
	///		<description>Returns the current Insurance object.</description>
	///	</function>
	/// <function name="GetChildList">
	///		<description>Returns a list of child objects.</description>
	///		<returns type="ReimbursementConfigurations">Reimbursement configurations of the Insurance.</returns>
	///	</function>
	/// <function name="SetFocusControl">
	///		<description>Sets the focus to the insurance name field.</description>
	///	</function>
	/// <function name="SetNewBusinessObject">
	///		<description>Creates a new Insurance object.</description>
	///	</function>
	/// <function name="SetExistingBusinessObject">
	///		<description>Creates an existing Insurance object.</description>
	///		<params>
	///			<param name="recID" type="int">The record identity of the Insurance to load.</param>
	///		</params>
	///	</function>
	/// <function name="GetGridDisplayColumnName">
	///		<description>Returns the grid display column name.</description>
	///	</function>
	/// <function name="GetGridDisplayValue">
	///		<description>Returns the value to display in the lookup grid.</description>
	///	</function>
	/// <function name="FilterSQL">
	///		<description>Returns the SQL needed to find Insurances for the lookup grid.</description>
	///	</function>
	/// </class>
	/// </pseudocode>
	public class frmInsurance2 : frmBase
	{
		#region Private Member Variables
		///<summary>
		///The txt client ID variable.
		///</summary>
		private System.Windows.Forms.TextBox txtClientID;
		///<summary>
		///The cbx inactive variable.
		///</summary>
		private System.Windows.Forms.CheckBox cbxInactive;
		///<summary>
		///The lbl inactive variable.
		///</summary>
		private System.Windows.Forms.Label lblInactive;
		///<summary>
		///The lbl client ID variable.
		///</summary>
		private System.Windows.Forms.Label lblClientID;
		/// <summary>
		/// The txt insurance variable.
		/// </summary>
		/// <pseudo name="" type="TextBox">The txtInsurance control.</pseudo>
		private System.Windows.Forms.TextBox txtInsurance;
		/// <summary>
		/// The lbl insurance name variable.
		/// </summary>
		/// <pseudo name="" type="Label">The lblInsuranceName control.</pseudo>
		private System.Windows.Forms.Label lblInsuranceName;
		/// <summary>
		/// The Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.GroupBox grpReimbursementConfigurations;
		private System.Windows.Forms.DataGrid grdReimbursementConfigurations;
		private System.Windows.Forms.Button btnAddReimbursementConfiguration;
		private System.Windows.Forms.Button btnDeleteReimbursementConfiguration;
		private System.Windows.Forms.ComboBox drpFacility;
		private System.Windows.Forms.Label lblFacility;
		private DataGridComboBoxColumn cbxcolDRGSystemName;
		/// <summary>
		/// The insurance variable.
		/// </summary>
		/// <pseudo name="" type="Insurance">The insurance business object.</pseudo>
		private Insurance insurance;

		private Facilities facilities;
		#endregion

		#region Constructors
		/// <summary>
		/// Default Constructor
		/// </summary>
		/// <param name="dbAccess"></param>
		/// <param name="frmParent"></param>
		/// <param name="parameters"></param>
		/// <param name="errorLogFilePath"></param>
		/// <param name="cdiMonitorUser"></param>
		public frmInsurance2(VELLETRA.Data.DatabaseAccess dbAccess, 
			frmCDIMain frmParent, Parameters parameters, string errorLogFilePath, CDIMonitorUser cdiMonitorUser)
			: base(dbAccess, frmParent, errorLogFilePath, parameters, cdiMonitorUser)
		{
			InitializeComponent();
			SetNewBusinessObject();
			SetControlProperties();
			SetLookupGrid();
			SetFormData(false);
		}
		#endregion

		#region Functions
		/// <summary>
		/// Sets the bindings.
		/// </summary>
		protected override void SetBindings()
		{
			// Clearing first lets SetBindings run again for each loaded record without adding a
			// second binding to the same property.
			txtInsurance.DataBindings.Clear();
			txtClientID.DataBindings.Clear();
			cbxInactive.DataBindings.Clear();
			grdReimbursementConfigurations.DataBindings.Clear();

			// The facility list is rebuilt before the field bindings because it depends on the
			// current insurance's FacilityRecID.
			LoadFacilityDropdown();

			txtInsurance.DataBindings.Add("Text", insurance, "Name");
			txtClientID.DataBindings.Add("Text", insurance, "ClientID");
			cbxInactive.DataBindings.Add("Checked", insurance, "Inactive");
			// With AllowNew off the grid shows no blank new row; periods are added only through
			// the Add button.
			insurance.ReimbursementConfigurations.AllowNew = false;
			grdReimbursementConfigurations.DataSource = insurance.ReimbursementConfigurations;

			insurance.BusinessObjectChanged += new EventHandler(base_BusinessObjectChanged);
			this.SetMode(FormMode.View);
			if (!cdiMonitorUser.Role.CanUpdateDeleteSeedData)
			{
				this.LockAllControls();
			}
		}

		private void LockAllControls()
		{
			txtInsurance.Enabled = false;
			txtClientID.Enabled = false;
			cbxInactive.Enabled = false;
			grdReimbursementConfigurations.Enabled = false;
			drpFacility.Enabled = false;
		}
		
		/// <summary>
		/// Sets the table to the Insurances.
		/// </summary>
		protected override void SetLookupGrid()
		{
			searchGrid.DataSource = Insurances.GetDisplayTable(dbAccess, FilterSQL());
		}

		/// <summary>
		/// Gets the grid count.
		/// </summary>
		/// <returns></returns>
		protected override int GetGridCount() 
		{
			int retVal = 0;
			if(this.FilterSQL() == "") 
			{
				retVal = 99999;
			} 
			else 
			{
				retVal = Insurances.GetDisplayTableCount(dbAccess, FilterSQL()); 
			}
			return retVal;
		}

		/// <summary>
		/// Fills the facility dropdown for the current insurance. Inactive facilities are dropped
		/// unless they are the one this insurance uses, and a facility missing from the list is
		/// loaded by its id. The change handler is detached during the rebuild so that resetting
		/// DataSource and SelectedItem does not write a facility back into the insurance.
		/// </summary>
		private void LoadFacilityDropdown() 
		{
			drpFacility.SelectedIndexChanged-=new EventHandler(drpFacility_SelectedIndexChanged);
			Facilities inactiveFacilities = new Facilities();

			bool found = false;
			foreach (Facility fac in facilities) 
			{
				// An inactive facility stays in the list only when it is the one already assigned,
				// so existing records still show their facility.
				if (fac.RecID != insurance.FacilityRecID && fac.Inactive)  
				{
					inactiveFacilities.Add(fac);
				} 
				if (fac.RecID == insurance.FacilityRecID) 
				{
					drpFacility.SelectedItem = fac;
					found = true;
					drpFacility.DisplayMember = "Name";
				}
			}

			// Removal happens in a second loop because removing items while enumerating facilities
			// would break the first loop.
			foreach (Facility removeMe in inactiveFacilities) 
			{
				facilities.Remove(removeMe);
				// Setting DataSource to null and then back again makes the combo box show the
				// changed collection.
				drpFacility.DataSource = null;
				drpFacility.DataSource = facilities;
				drpFacility.DisplayMember = "Name";
			}

			if (!found) 
			{
				Facility fac = new Facility(insurance.FacilityRecID, dbAccess);
				// A RecID of 0 is treated as no stored facility, so the dropdown is cleared
				// instead.
				if (fac.RecID != 0) 
				{
					facilities.Add(fac);
					drpFacility.DataSource = null;
					drpFacility.DataSource = facilities;
					drpFacility.DisplayMember = "Name";
					drpFacility.SelectedItem = fac;
					found = true;
				} 
				else 
				{
					drpFacility.SelectedIndex = -1;
					drpFacility.SelectedItem = null;
					drpFacility.Text = "";
					drpFacility.DisplayMember = "Name";
				}
			}
			drpFacility.SelectedIndexChanged+=new EventHandler(drpFacility_SelectedIndexChanged);
			// When only one facility is left and nothing is selected, it is picked automatically.
			// The handler is already reattached at this point, so this choice is written into the
			// insurance.
			if (drpFacility.Items.Count == 1 && drpFacility.SelectedIndex == -1) 
			{
				drpFacility.SelectedIndex = 0;
			}
		}

		/// <summary>
		/// Sets the control properties.
		/// </summary>
		private void SetControlProperties() 
		{
			lblFormTitle.Text = "Insurance";
			PopulateSearchDropdown(new string[]{"Insurance Name"});

			// Each entry is column name, header text and width.
			ArrayList gridList = new ArrayList(2);
			gridList.Add(new string[]{"Name", "Insurance Name", "75"});
			gridList.Add(new string[]{"Facility", "Facility", "75"});
			this.BuildTableStyle("Insurance", gridList);

			// The reimbursement grid style must exist before the loop below, because that loop
			// fills cbxcolDRGSystemName, which is created in SetQueryGridStyles.
			SetQueryGridStyles();

			//Facilities
			this.facilities = new Facilities(dbAccess, false);
			drpFacility.DataSource = facilities;
			drpFacility.DisplayMember = "Name";

			DRGSystems drgSystems = new DRGSystems(dbAccess);
			// The DRG system list is read once here, and the connection is closed after that read.
			dbAccess.CloseConnection();
			foreach (DRGSystem drgSystem in drgSystems) 
			{
				cbxcolDRGSystemName.ColumnComboBox.Items.Add(drgSystem.DRGSystemName);
			}
		}
		private void SetQueryGridStyles() 
		{
			this.grdReimbursementConfigurations.TableStyles.Clear();

			//add tablestyles 
			DataGridTableStyle ts = new DataGridTableStyle();
			// MappingName must match the name of the bound ReimbursementConfigurations list, or
			// the grid falls back to default columns.
			ts.MappingName = "ReimbursementConfigurations";
			ts.PreferredRowHeight = 22;
			ts.AllowSorting = false;
			ts.AlternatingBackColor = Color.LightGray;

			DataGridColumnStyle csStartDate = new DataGridTextBoxColumn();
			csStartDate.MappingName = "StartDate";
			csStartDate.HeaderText = "Effective Date";
			csStartDate.Width = 100;
			ts.GridColumnStyles.Add(csStartDate);

			DataGridColumnStyle csEndDate = new DataGridTextBoxColumn();
			csEndDate.MappingName = "EndDate";
			csEndDate.HeaderText = "End Date";
			csEndDate.Width = 100;
			ts.GridColumnStyles.Add(csEndDate);

			// The DRG column edits DRGSystemText as plain text picked from the names loaded in
			// SetControlProperties.
			cbxcolDRGSystemName = new DataGridComboBoxColumn(new ComboValueChanged(MyComboValueChanged));
			cbxcolDRGSystemName.HeaderText = "DRG System";
			cbxcolDRGSystemName.MappingName = "DRGSystemText";
			cbxcolDRGSystemName.Width = 200;
			ts.GridColumnStyles.Add(cbxcolDRGSystemName);

			DataGridColumnStyle csBaseRate = new DataGridTextBoxColumn();
			csBaseRate.MappingName = "BaseRate";
			csBaseRate.HeaderText = "Base Rate";
			csBaseRate.Width = 70;
			ts.GridColumnStyles.Add(csBaseRate);

			this.grdReimbursementConfigurations.TableStyles.Add(ts);
		}

		/// <summary>
		/// Required function for dropdown grid.
		/// </summary>
		/// <param name="rowChanging"></param>
		/// <param name="newValue"></param>
		public void MyComboValueChanged(int rowChanging, object newValue) 
		{
		}
		
		/// <summary>
		/// Returns the record identity of the current Insurance.
		/// </summary>
		/// <returns></returns>
		public override int GetRecID()
		{
			return insurance.RecID;
		}

		/// <summary>
		/// Gets the business object.
		/// </summary>
		/// <returns></returns>
		public override BaseItem GetBusinessObject()
		{
			return insurance;
		}

		/// <summary>
		/// Gets the child list.
		/// </summary>
		/// <returns></returns>
		public override BaseList GetChildList() 
		{
			return insurance.ReimbursementConfigurations;
		}

		/// <summary>
		/// Sets the focus control.
		/// </summary>
		protected override void SetFocusControl()
		{
			this.txtInsurance.Focus();
		}

		/// <summary>
		/// Sets the new business object.
		/// </summary>
		public override void SetNewBusinessObject()
		{
			insurance = new Insurance(this.dbAccess);
		}

		/// <summary>
		/// Sets the existing business object.
		/// </summary>
		/// <param name="recID"></param>
		public override void SetExistingBusinessObject(int recID)
		{
			insurance = new Insurance(recID, this.dbAccess);
		}

		/// <summary>
		/// Gets the grid display column name.
		/// </summary>
		/// <returns></returns>
		public override string GetGridDisplayColumnName()
		{
			return "Name";
		}

		/// <summary>
		/// Gets the grid display value.
		/// </summary>
		/// <returns></returns>
		public override string GetGridDisplayValue()
		{
			return insurance.Name;
		}

		/// <summary>
		/// Returns the filter SQL.
		/// </summary>
		/// <returns></returns>
		public override string FilterSQL()
		{
			return string.Format("Insurance.[Name] LIKE '{0}%'", txtSearchFor.Text.Replace("'", "''"));
		}
		#endregion

		private void btnDeleteReimbursementConfiguration_Click(object sender, System.EventArgs e)
		{
			if ( MessageBox.Show("Do you really want to delete this Reimbursement Configuration?", "Delete Reimbursement Configuration",
				MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1)
				== DialogResult.Yes ) 
			{
				// The row index is checked against the grid because CurrentRowIndex is -1 when no
				// row is selected.
				if (grdReimbursementConfigurations.CurrentRowIndex > -1 && insurance.ReimbursementConfigurations.Count > 0)
				{
					int currentRow = grdReimbursementConfigurations.CurrentRowIndex;
					// The grid cursor is moved off the row before that row is removed from the
					// bound list.
					grdReimbursementConfigurations.CurrentRowIndex = currentRow - 1;
					// The row is removed from the child list only; it is written to the database
					// when the insurance is saved.
					insurance.ReimbursementConfigurations.Remove(insurance.ReimbursementConfigurations[currentRow]);
				}
				if ( insurance.ReimbursementConfigurations.Count > 0) 
				{
					grdReimbursementConfigurations.CurrentRowIndex = 0;
				} 
				else 
				{
					// Mono's DataGrid throws on any row index of an emptied list: grdReimbursementConfigurations.CurrentRowIndex = 0;
				}
			}
		}

		private void btnAddReimbursementConfiguration_Click(object sender, System.EventArgs e)
		{
			ReimbursementConfiguration r = new ReimbursementConfiguration(dbAccess);
			this.grdReimbursementConfigurations.DataSource = null;	// Mono's DataGrid fails on a first row added while bound
			this.insurance.ReimbursementConfigurations.Add(r);
			this.grdReimbursementConfigurations.DataSource = this.insurance.ReimbursementConfigurations;
		}

		private void drpFacility_SelectedIndexChanged(object sender, EventArgs e)
		{
			// The cast assumes a Facility is selected; a negative RecID is never written into the
			// insurance.
			if ( ((Facility)drpFacility.SelectedItem).RecID > -1 ) 
			{
				this.insurance.FacilityRecID = ((Facility)drpFacility.SelectedItem).RecID;
			}	

		}

		#region Clean up
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
				if(components != null)
					components.Dispose();
			base.Dispose( disposing );
		}
		#endregion
		#region Required by the Win Form Designer
		/// <summary>
		///	Required method for Designer support - do not modify 
		///	the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmInsurance2));
			this.txtClientID = new System.Windows.Forms.TextBox();
			this.cbxInactive = new System.Windows.Forms.CheckBox();
			this.lblInactive = new System.Windows.Forms.Label();
			this.lblClientID = new System.Windows.Forms.Label();
			this.txtInsurance = new System.Windows.Forms.TextBox();
			this.lblInsuranceName = new System.Windows.Forms.Label();
			this.grpReimbursementConfigurations = new System.Windows.Forms.GroupBox();
			this.btnAddReimbursementConfiguration = new System.Windows.Forms.Button();
			this.btnDeleteReimbursementConfiguration = new System.Windows.Forms.Button();
			this.grdReimbursementConfigurations = new System.Windows.Forms.DataGrid();
			this.drpFacility = new System.Windows.Forms.ComboBox();
			this.lblFacility = new System.Windows.Forms.Label();
			this.grpReimbursementConfigurations.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.grdReimbursementConfigurations)).BeginInit();
			this.SuspendLayout();
			// 
			// txtClientID
			// 
			this.txtClientID.BackColor = System.Drawing.Color.White;
			this.txtClientID.Location = new System.Drawing.Point(320, 120);
			this.txtClientID.Name = "txtClientID";
			this.txtClientID.Size = new System.Drawing.Size(200, 20);
			this.txtClientID.TabIndex = 27;
			// 
			// cbxInactive
			// 
			this.cbxInactive.Location = new System.Drawing.Point(320, 144);
			this.cbxInactive.Name = "cbxInactive";
			this.cbxInactive.Size = new System.Drawing.Size(104, 24);
			this.cbxInactive.TabIndex = 28;
			// 
			// lblInactive
			// 
			this.lblInactive.Location = new System.Drawing.Point(200, 152);
			this.lblInactive.Name = "lblInactive";
			this.lblInactive.Size = new System.Drawing.Size(100, 16);
			this.lblInactive.TabIndex = 23;
			this.lblInactive.Text = "Inactive:";
			// 
			// lblClientID
			// 
			this.lblClientID.Location = new System.Drawing.Point(200, 120);
			this.lblClientID.Name = "lblClientID";
			this.lblClientID.Size = new System.Drawing.Size(100, 16);
			this.lblClientID.TabIndex = 22;
			this.lblClientID.Text = "Insurance ID:";
			// 
			// txtInsurance
			// 
			this.txtInsurance.BackColor = System.Drawing.SystemColors.Info;
			this.txtInsurance.Location = new System.Drawing.Point(320, 56);
			this.txtInsurance.Name = "txtInsurance";
			this.txtInsurance.Size = new System.Drawing.Size(200, 20);
			this.txtInsurance.TabIndex = 26;
			// 
			// lblInsuranceName
			// 
			this.lblInsuranceName.Location = new System.Drawing.Point(200, 56);
			this.lblInsuranceName.Name = "lblInsuranceName";
			this.lblInsuranceName.Size = new System.Drawing.Size(100, 23);
			this.lblInsuranceName.TabIndex = 27;
			this.lblInsuranceName.Text = "Insurance Name:";
			// 
			// grpReimbursementConfigurations
			// 
			this.grpReimbursementConfigurations.Controls.Add(this.btnAddReimbursementConfiguration);
			this.grpReimbursementConfigurations.Controls.Add(this.btnDeleteReimbursementConfiguration);
			this.grpReimbursementConfigurations.Controls.Add(this.grdReimbursementConfigurations);
			this.grpReimbursementConfigurations.Location = new System.Drawing.Point(200, 216);
			this.grpReimbursementConfigurations.Name = "grpReimbursementConfigurations";
			this.grpReimbursementConfigurations.Size = new System.Drawing.Size(544, 224);
			this.grpReimbursementConfigurations.TabIndex = 32;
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
			this.btnAddReimbursementConfiguration.TabIndex = 22;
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
			this.btnDeleteReimbursementConfiguration.TabIndex = 23;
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
			this.grdReimbursementConfigurations.TabIndex = 21;
			// 
			// drpFacility
			// 
			this.drpFacility.BackColor = System.Drawing.SystemColors.Info;
			this.drpFacility.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.drpFacility.Location = new System.Drawing.Point(320, 88);
			this.drpFacility.Name = "drpFacility";
			this.drpFacility.Size = new System.Drawing.Size(200, 21);
			this.drpFacility.TabIndex = 33;
			// 
			// lblFacility
			// 
			this.lblFacility.Location = new System.Drawing.Point(200, 88);
			this.lblFacility.Name = "lblFacility";
			this.lblFacility.Size = new System.Drawing.Size(100, 16);
			this.lblFacility.TabIndex = 34;
			this.lblFacility.Text = "Facility:";
			// 
			// frmInsurance2
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(783, 457);
			this.Controls.Add(this.drpFacility);
			this.Controls.Add(this.lblFacility);
			this.Controls.Add(this.grpReimbursementConfigurations);
			this.Controls.Add(this.txtClientID);
			this.Controls.Add(this.txtInsurance);
			this.Controls.Add(this.cbxInactive);
			this.Controls.Add(this.lblInactive);
			this.Controls.Add(this.lblClientID);
			this.Controls.Add(this.lblInsuranceName);
			this.Name = "frmInsurance2";
			this.grpReimbursementConfigurations.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.grdReimbursementConfigurations)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
