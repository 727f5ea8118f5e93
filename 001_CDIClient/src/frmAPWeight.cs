/*
 * Provides an editing form for AP weight records, built on frmBase and holding one APWeight
 * business object at a time. The constructor creates a blank record, sets the title, search field
 * and grid columns, fills the lookup grid, then loads the form data. SetBindings ties each input
 * control to a property of the current record and puts the form in view mode. FilterSQL turns the
 * search box into a SQL condition that both the lookup grid and the row count use.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using VELLETRA.Collections;
using VELLETRA.CDIMonitorObjects;
using VELLETRA.Data;
using CDIClient;


namespace CDIClient
{
	public class frmAPWeight : frmBase
	{
		private System.Windows.Forms.Label lblDescription;
		private System.Windows.Forms.Label lblInactive;
		private System.Windows.Forms.Label lblEndDate;
		private System.Windows.Forms.Label lblEffectiveDate;
		private System.Windows.Forms.Label lblRW;
		private System.Windows.Forms.Label lblDRG;
		private System.Windows.Forms.TextBox txtRW;
		private System.Windows.Forms.TextBox txtDRG;
		private System.Windows.Forms.DateTimePicker datEffectiveDate;
		private System.Windows.Forms.DateTimePicker datEndDate;
		private System.Windows.Forms.TextBox txtDescription;
		private System.Windows.Forms.CheckBox cbxInactive;
		private System.ComponentModel.Container components = null;

		private APWeight	apWeight;

		public frmAPWeight(DatabaseAccess dbAccess, frmCDIMain frmParent, 
			VELLETRA.CDIMonitorObjects.Parameters parameters, string errorLogFilePath, CDIMonitorUser cdiMonitorUser) : 
			base(dbAccess, frmParent, errorLogFilePath, parameters, cdiMonitorUser)
		{
			InitializeComponent();

			// A blank record is created before the grid and form data are set up, so apWeight is
			// never null when they run.
			SetNewBusinessObject();
			SetControlProperties();
			SetLookupGrid();
			SetFormData(false);

		}
	
		protected override void SetBindings()
		{
			// Old bindings are removed first, because a control accepts only one binding per
			// property and a second "Text" binding would throw when rebinding to another record.
			txtDRG.DataBindings.Clear();
			txtRW.DataBindings.Clear();
			datEffectiveDate.DataBindings.Clear();
			datEndDate.DataBindings.Clear();
			txtDescription.DataBindings.Clear();
			cbxInactive.DataBindings.Clear();

			txtDRG.DataBindings.Add("Text", apWeight, "DRG");
			txtRW.DataBindings.Add("Text", apWeight, "RW");
			datEffectiveDate.DataBindings.Add("Text", apWeight, "StartDate");
			datEndDate.DataBindings.Add("Text", apWeight, "EndDate");
			txtDescription.DataBindings.Add("Text", apWeight, "Description");
			cbxInactive.DataBindings.Add("Checked", apWeight, "Inactive");

			// Edits to the bound record raise BusinessObjectChanged, which the base form handles.
			apWeight.BusinessObjectChanged += new EventHandler(base_BusinessObjectChanged);
			SetMode(FormMode.View);
			// Users whose role cannot update or delete seed data get read-only controls.
			if (!cdiMonitorUser.Role.CanUpdateDeleteSeedData){LockAllControls();}
		}

		private void LockAllControls()
		{
			txtDescription.Enabled = false;
			txtDRG.Enabled = false;
			txtRW.Enabled = false;
			datEffectiveDate.Enabled = false;
			datEndDate.Enabled = false;
			cbxInactive.Enabled = false;
		}

		protected override void SetLookupGrid()
		{
			searchGrid.DataSource = APWeights.GetDisplayTable(dbAccess, FilterSQL());
		}
		protected override int GetGridCount()
		{
			// With no filter the count query is skipped and 99999 is returned.
			if(FilterSQL() == "")
				return 99999;
			else
				return APWeights.GetDisplayTableCount(dbAccess, FilterSQL());
		
		}

		private void SetControlProperties()
		{
			lblFormTitle.Text = "AP Weights";
			PopulateSearchDropdown(new string[]{"DRG"});
			// Each column is given as property name, header text and width in pixels.
			BuildTableStyle("Weight",
				new ArrayList(new string[][]{
												 new string[]{"DRG", "DRG",	"35"},
												 new string[]{"StartDate", "Start Date",	"65"},
											 }));		
		}
		public override int GetRecID()
		{
			return apWeight.RecID;
		}
		public override BaseItem GetBusinessObject()
		{
			return (BaseItem)apWeight;
		}
		public override BaseList GetChildList()
		{
			return null;
		}

		public override void SetNewBusinessObject()
		{
			apWeight = new APWeight(dbAccess);
		}
		public override void SetExistingBusinessObject(int recID)
		{
			apWeight = new APWeight(recID, dbAccess);
		}
		public override string GetGridDisplayColumnName(){return "DRG";}
		/// <summary>
		/// The grid value is the record ID, not the DRG text.
		/// </summary>
		public override string GetGridDisplayValue(){return apWeight.RecID.ToString();}

		public override string FilterSQL() 
		{
			string sqlString = "";
			// Single quotes are doubled so the search text stays inside the SQL literal; for
			// example, searching DRG for "12" gives "DRG LIKE '12%'".
			string searchFor = txtSearchFor.Text.Replace("'", "''");

			// A field name with no matching case leaves the condition as an empty string.
			switch(cbxSearchField.Text)
			{
				case "DRG":
					sqlString = string.Format("DRG LIKE '{0}%'", searchFor);
					break;
				case "MDC":
					sqlString = string.Format("MDC LIKE '{0}%'", searchFor);
					break;
				case "Version":
					sqlString = string.Format("Version LIKE '{0}%'", searchFor);
					break;
			}
			return sqlString;
		}

		#region <<Code Generated by Designer>>
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Owned components are released only on an explicit Dispose, not during finalization.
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
			this.lblDescription = new System.Windows.Forms.Label();
			this.lblInactive = new System.Windows.Forms.Label();
			this.lblEndDate = new System.Windows.Forms.Label();
			this.lblEffectiveDate = new System.Windows.Forms.Label();
			this.lblRW = new System.Windows.Forms.Label();
			this.lblDRG = new System.Windows.Forms.Label();
			this.txtRW = new System.Windows.Forms.TextBox();
			this.txtDRG = new System.Windows.Forms.TextBox();
			this.datEffectiveDate = new System.Windows.Forms.DateTimePicker();
			this.datEndDate = new System.Windows.Forms.DateTimePicker();
			this.txtDescription = new System.Windows.Forms.TextBox();
			this.cbxInactive = new System.Windows.Forms.CheckBox();
			this.SuspendLayout();
			// 
			// lblDescription
			// 
			this.lblDescription.Location = new System.Drawing.Point(200, 184);
			this.lblDescription.Name = "lblDescription";
			this.lblDescription.Size = new System.Drawing.Size(100, 16);
			this.lblDescription.TabIndex = 11;
			this.lblDescription.Text = "Description:";
			// 
			// lblInactive
			// 
			this.lblInactive.Location = new System.Drawing.Point(200, 272);
			this.lblInactive.Name = "lblInactive";
			this.lblInactive.Size = new System.Drawing.Size(100, 16);
			this.lblInactive.TabIndex = 12;
			this.lblInactive.Text = "Inactive:";
			// 
			// lblEndDate
			// 
			this.lblEndDate.Location = new System.Drawing.Point(200, 152);
			this.lblEndDate.Name = "lblEndDate";
			this.lblEndDate.Size = new System.Drawing.Size(100, 16);
			this.lblEndDate.TabIndex = 13;
			this.lblEndDate.Text = "End Date:";
			// 
			// lblEffectiveDate
			// 
			this.lblEffectiveDate.Location = new System.Drawing.Point(200, 120);
			this.lblEffectiveDate.Name = "lblEffectiveDate";
			this.lblEffectiveDate.Size = new System.Drawing.Size(100, 16);
			this.lblEffectiveDate.TabIndex = 14;
			this.lblEffectiveDate.Text = "Effective Date:";
			// 
			// lblRW
			// 
			this.lblRW.Location = new System.Drawing.Point(200, 88);
			this.lblRW.Name = "lblRW";
			this.lblRW.Size = new System.Drawing.Size(100, 16);
			this.lblRW.TabIndex = 15;
			this.lblRW.Text = "Relative Weight:";
			// 
			// lblDRG
			// 
			this.lblDRG.Location = new System.Drawing.Point(200, 56);
			this.lblDRG.Name = "lblDRG";
			this.lblDRG.Size = new System.Drawing.Size(100, 16);
			this.lblDRG.TabIndex = 17;
			this.lblDRG.Text = "DRG:";
			// 
			// txtRW
			// 
			this.txtRW.BackColor = System.Drawing.SystemColors.Info;
			this.txtRW.Location = new System.Drawing.Point(320, 88);
			this.txtRW.Name = "txtRW";
			this.txtRW.Size = new System.Drawing.Size(150, 20);
			this.txtRW.TabIndex = 21;
			this.txtRW.Text = "";
			// 
			// txtDRG
			// 
			this.txtDRG.BackColor = System.Drawing.SystemColors.Info;
			this.txtDRG.Location = new System.Drawing.Point(320, 56);
			this.txtDRG.Name = "txtDRG";
			this.txtDRG.Size = new System.Drawing.Size(150, 20);
			this.txtDRG.TabIndex = 20;
			this.txtDRG.Text = "";
			// 
			// datEffectiveDate
			// 
			this.datEffectiveDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.datEffectiveDate.Location = new System.Drawing.Point(320, 120);
			this.datEffectiveDate.Name = "datEffectiveDate";
			this.datEffectiveDate.Size = new System.Drawing.Size(152, 20);
			this.datEffectiveDate.TabIndex = 22;
			// 
			// datEndDate
			// 
			this.datEndDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.datEndDate.Location = new System.Drawing.Point(320, 152);
			this.datEndDate.Name = "datEndDate";
			this.datEndDate.Size = new System.Drawing.Size(152, 20);
			this.datEndDate.TabIndex = 23;
			// 
			// txtDescription
			// 
			this.txtDescription.BackColor = System.Drawing.SystemColors.Info;
			this.txtDescription.Location = new System.Drawing.Point(320, 184);
			this.txtDescription.Multiline = true;
			this.txtDescription.Name = "txtDescription";
			this.txtDescription.Size = new System.Drawing.Size(240, 72);
			this.txtDescription.TabIndex = 24;
			this.txtDescription.Text = "";
			// 
			// cbxInactive
			// 
			this.cbxInactive.Location = new System.Drawing.Point(320, 272);
			this.cbxInactive.Name = "cbxInactive";
			this.cbxInactive.TabIndex = 25;
			// 
			// frmAPWeight
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(783, 457);
			this.Controls.Add(this.cbxInactive);
			this.Controls.Add(this.txtDescription);
			this.Controls.Add(this.txtDRG);
			this.Controls.Add(this.txtRW);
			this.Controls.Add(this.datEndDate);
			this.Controls.Add(this.datEffectiveDate);
			this.Controls.Add(this.lblDRG);
			this.Controls.Add(this.lblRW);
			this.Controls.Add(this.lblEffectiveDate);
			this.Controls.Add(this.lblEndDate);
			this.Controls.Add(this.lblInactive);
			this.Controls.Add(this.lblDescription);
			this.Name = "frmAPWeight";
			this.ResumeLayout(false);

		}
		#endregion
		#endregion
	}
}
