/*
 * Edits one APRWeight record inside frmBase, which supplies the search grid, search controls, mode
 * handling and the hooks overridden here. The constructor creates an empty APRWeight, sets the
 * title, search dropdown and grid columns, fills the grid and then calls SetFormData(false).
 * SetBindings attaches the seven edit controls to whatever instance aprWeight holds at that
 * moment, so after that field is replaced, SetBindings must run again to show the new record.
 * FilterSQL turns the chosen search field and text into a LIKE prefix clause, and both the grid
 * fill and GetGridCount reuse it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using VELLETRA.Data;
using VELLETRA.Collections;
using VELLETRA.CDIMonitorObjects;

namespace CDIClient
{
	/// <summary>
	/// User interface displaying a APRWeight that is part of the APRWeights collection.
	/// </summary>
	public class frmAPRWeight2 : frmBase
	{
		private System.Windows.Forms.CheckBox cbxInactive;
		private System.Windows.Forms.TextBox txtDescription;
		private System.Windows.Forms.TextBox txtDRG;
		private System.Windows.Forms.TextBox txtRW;
		private System.Windows.Forms.DateTimePicker datEndDate;
		private System.Windows.Forms.DateTimePicker datEffectiveDate;
		private System.Windows.Forms.Label lblDRG;
		private System.Windows.Forms.Label lblMDC;
		private System.Windows.Forms.Label lblRW;
		private System.Windows.Forms.Label lblEffectiveDate;
		private System.Windows.Forms.Label lblEndDate;
		private System.Windows.Forms.Label lblInactive;
		private System.Windows.Forms.Label lblDescription;
		private System.Windows.Forms.TextBox txtSeverity;
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// The current record; replaced by SetNewBusinessObject and SetExistingBusinessObject, and
		/// read by SetBindings, GetRecID, GetBusinessObject and GetGridDisplayValue.
		/// </summary>
		private APRWeight aprWeight;

		public frmAPRWeight2(DatabaseAccess dbAccess, frmCDIMain frmParent, string errorLogFilePath, Parameters parameters, CDIMonitorUser cdiMonitorUser)
			: base(dbAccess, frmParent,errorLogFilePath, parameters, cdiMonitorUser)
		{
			// The business object exists before the form data is set, and SetLookupGrid runs after
			// SetControlProperties has filled the search dropdown that FilterSQL reads.
			InitializeComponent();
			SetNewBusinessObject();
			SetControlProperties();
			SetLookupGrid();
			SetFormData(false);
		}

		protected override void SetBindings()
		{
			//Clear all binding allow switching between RecIDs
			txtDRG.DataBindings.Clear();
			txtSeverity.DataBindings.Clear();
			txtRW.DataBindings.Clear();
			datEffectiveDate.DataBindings.Clear();
			datEndDate.DataBindings.Clear();
			txtDescription.DataBindings.Clear();
			cbxInactive.DataBindings.Clear();

			//Bind Controls
			txtDRG.DataBindings.Add("Text",aprWeight,"DRG");
			txtSeverity.DataBindings.Add("Text",aprWeight,"Severity");
			txtRW.DataBindings.Add("Text",aprWeight,"RW");
			// The date pickers bind their Text property, so both dates pass through string
			// formatting and parsing.
			datEffectiveDate.DataBindings.Add("Text",aprWeight,"EffectiveDate");
			datEndDate.DataBindings.Add("Text",aprWeight,"EndDate");
			txtDescription.DataBindings.Add("Text",aprWeight,"Description");
			cbxInactive.DataBindings.Add("Checked",aprWeight,"Inactive");
		
			//Set data changed event method
			aprWeight.BusinessObjectChanged += new System.EventHandler(base_BusinessObjectChanged);

			//Disable controls
			SetMode(FormMode.View);
			// Every record opens in view mode; users whose role lacks CanUpdateDeleteSeedData also
			// get all seven edit controls disabled.
			if (!cdiMonitorUser.Role.CanUpdateDeleteSeedData)
			{
				LockAllControls();
			}
		}

		private void LockAllControls()
		{
			txtDescription.Enabled=false;
			txtDRG.Enabled=false;
			txtRW.Enabled=false;
			txtSeverity.Enabled=false;
			datEffectiveDate.Enabled=false;
			datEndDate.Enabled=false;
			cbxInactive.Enabled=false;
		}

		protected override void SetLookupGrid()
		{
			 searchGrid.DataSource = APRWeights.GetDisplayTable(dbAccess, FilterSQL());
		}

		protected override int GetGridCount()
		{
			int results = 0;
			// FilterSQL is empty only when the search field is neither "DRG" nor "Version"; the
			// count is then fixed at 99999 with no query, while an empty DRG search still yields
			// "DRG LIKE '%'".
			if (FilterSQL() == "")
			{
				results = 99999;
			}
			else
			{
				//get the record count
				results = APRWeights.GetDisplayTableCount(dbAccess, FilterSQL());
			}
			return results;
		}

		private void SetControlProperties()
		{
			lblFormTitle.Text = "Weights";

			//Setup and populate dropdowns
			PopulateSearchDropdown(new string[] {"DRG"});

			//set the table styles
			System.Collections.ArrayList columnDisplayAttributes = new System.Collections.ArrayList();
			columnDisplayAttributes.Add(new string[] { "DRG", "DRG", "35" });
			columnDisplayAttributes.Add(new string[] { "StartDate", "Start Date", "65" });
			BuildTableStyle("Weight", columnDisplayAttributes );
		}

		public override int GetRecID()
		{
			return aprWeight.RecID;
		}

		public override VELLETRA.Data.BaseItem GetBusinessObject()
		{
			return aprWeight;
		}

		/// <summary>
		/// Returning null tells the base form this record has no child list.
		/// </summary>
		public override BaseList GetChildList()
		{
			//No Children
			return null;
		}

		public override void SetNewBusinessObject()
		{
			aprWeight = new APRWeight(dbAccess);
		}

		public override void SetExistingBusinessObject(int recID)
		{
			aprWeight = new APRWeight(recID, dbAccess);
		}

		public override string GetGridDisplayColumnName()
		{
			return "DRG";
		}

		public override string GetGridDisplayValue()
		{
			return aprWeight.RecID.ToString();
		}

		public override string FilterSQL()
		{
			string sqlResult = "";

			switch (cbxSearchField.Text)
			{
				case "DRG":
					// Single quotes are doubled, so the search text O'B becomes DRG LIKE 'O''B%'.
					sqlResult = string.Format("DRG LIKE '{0}%'",txtSearchFor.Text.Replace("'", "''"));
					break;
				case "Version":
					sqlResult = string.Format("Version LIKE '{0}%'",txtSearchFor.Text.Replace("'", "''"));
					break;
			}
			return sqlResult;
		}


		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// Designer components are released only on an explicit dispose, then the base form
				// disposes its own resources.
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
			this.cbxInactive = new System.Windows.Forms.CheckBox();
			this.txtDescription = new System.Windows.Forms.TextBox();
			this.txtDRG = new System.Windows.Forms.TextBox();
			this.txtSeverity = new System.Windows.Forms.TextBox();
			this.txtRW = new System.Windows.Forms.TextBox();
			this.datEndDate = new System.Windows.Forms.DateTimePicker();
			this.datEffectiveDate = new System.Windows.Forms.DateTimePicker();
			this.lblDRG = new System.Windows.Forms.Label();
			this.lblMDC = new System.Windows.Forms.Label();
			this.lblRW = new System.Windows.Forms.Label();
			this.lblEffectiveDate = new System.Windows.Forms.Label();
			this.lblEndDate = new System.Windows.Forms.Label();
			this.lblInactive = new System.Windows.Forms.Label();
			this.lblDescription = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// cbxInactive
			// 
			this.cbxInactive.Location = new System.Drawing.Point(320, 312);
			this.cbxInactive.Name = "cbxInactive";
			this.cbxInactive.TabIndex = 44;
			// 
			// txtDescription
			// 
			this.txtDescription.BackColor = System.Drawing.SystemColors.Info;
			this.txtDescription.Location = new System.Drawing.Point(320, 224);
			this.txtDescription.Multiline = true;
			this.txtDescription.Name = "txtDescription";
			this.txtDescription.Size = new System.Drawing.Size(240, 72);
			this.txtDescription.TabIndex = 43;
			this.txtDescription.Text = "";
			// 
			// txtDRG
			// 
			this.txtDRG.BackColor = System.Drawing.SystemColors.Info;
			this.txtDRG.Location = new System.Drawing.Point(320, 56);
			this.txtDRG.Name = "txtDRG";
			this.txtDRG.Size = new System.Drawing.Size(150, 20);
			this.txtDRG.TabIndex = 38;
			this.txtDRG.Text = "";
			// 
			// txtSeverity
			// 
			this.txtSeverity.BackColor = System.Drawing.SystemColors.Info;
			this.txtSeverity.Location = new System.Drawing.Point(320, 88);
			this.txtSeverity.Name = "txtSeverity";
			this.txtSeverity.Size = new System.Drawing.Size(150, 20);
			this.txtSeverity.TabIndex = 39;
			this.txtSeverity.Text = "";
			// 
			// txtRW
			// 
			this.txtRW.BackColor = System.Drawing.SystemColors.Info;
			this.txtRW.Location = new System.Drawing.Point(320, 120);
			this.txtRW.Name = "txtRW";
			this.txtRW.Size = new System.Drawing.Size(150, 20);
			this.txtRW.TabIndex = 40;
			this.txtRW.Text = "";
			// 
			// datEndDate
			// 
			this.datEndDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.datEndDate.Location = new System.Drawing.Point(320, 184);
			this.datEndDate.Name = "datEndDate";
			this.datEndDate.Size = new System.Drawing.Size(152, 20);
			this.datEndDate.TabIndex = 42;
			// 
			// datEffectiveDate
			// 
			this.datEffectiveDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.datEffectiveDate.Location = new System.Drawing.Point(320, 152);
			this.datEffectiveDate.Name = "datEffectiveDate";
			this.datEffectiveDate.Size = new System.Drawing.Size(152, 20);
			this.datEffectiveDate.TabIndex = 41;
			// 
			// lblDRG
			// 
			this.lblDRG.Location = new System.Drawing.Point(200, 56);
			this.lblDRG.Name = "lblDRG";
			this.lblDRG.Size = new System.Drawing.Size(100, 16);
			this.lblDRG.TabIndex = 35;
			this.lblDRG.Text = "DRG:";
			// 
			// lblMDC
			// 
			this.lblMDC.Location = new System.Drawing.Point(200, 88);
			this.lblMDC.Name = "lblMDC";
			this.lblMDC.Size = new System.Drawing.Size(100, 16);
			this.lblMDC.TabIndex = 34;
			this.lblMDC.Text = "Severity:";
			// 
			// lblRW
			// 
			this.lblRW.Location = new System.Drawing.Point(200, 120);
			this.lblRW.Name = "lblRW";
			this.lblRW.Size = new System.Drawing.Size(100, 16);
			this.lblRW.TabIndex = 33;
			this.lblRW.Text = "Relative Weight:";
			// 
			// lblEffectiveDate
			// 
			this.lblEffectiveDate.Location = new System.Drawing.Point(200, 152);
			this.lblEffectiveDate.Name = "lblEffectiveDate";
			this.lblEffectiveDate.Size = new System.Drawing.Size(100, 16);
			this.lblEffectiveDate.TabIndex = 32;
			this.lblEffectiveDate.Text = "Effective Date:";
			// 
			// lblEndDate
			// 
			this.lblEndDate.Location = new System.Drawing.Point(200, 184);
			this.lblEndDate.Name = "lblEndDate";
			this.lblEndDate.Size = new System.Drawing.Size(100, 16);
			this.lblEndDate.TabIndex = 31;
			this.lblEndDate.Text = "End Date:";
			// 
			// lblInactive
			// 
			this.lblInactive.Location = new System.Drawing.Point(200, 312);
			this.lblInactive.Name = "lblInactive";
			this.lblInactive.Size = new System.Drawing.Size(100, 16);
			this.lblInactive.TabIndex = 30;
			this.lblInactive.Text = "Inactive:";
			// 
			// lblDescription
			// 
			this.lblDescription.Location = new System.Drawing.Point(200, 224);
			this.lblDescription.Name = "lblDescription";
			this.lblDescription.Size = new System.Drawing.Size(100, 16);
			this.lblDescription.TabIndex = 29;
			this.lblDescription.Text = "Description:";
			// 
			// frmAPRWeight2
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(783, 457);
			this.Controls.Add(this.cbxInactive);
			this.Controls.Add(this.txtDescription);
			this.Controls.Add(this.txtDRG);
			this.Controls.Add(this.txtSeverity);
			this.Controls.Add(this.txtRW);
			this.Controls.Add(this.datEndDate);
			this.Controls.Add(this.datEffectiveDate);
			this.Controls.Add(this.lblDRG);
			this.Controls.Add(this.lblMDC);
			this.Controls.Add(this.lblRW);
			this.Controls.Add(this.lblEffectiveDate);
			this.Controls.Add(this.lblEndDate);
			this.Controls.Add(this.lblInactive);
			this.Controls.Add(this.lblDescription);
			this.Name = "frmAPRWeight2";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
