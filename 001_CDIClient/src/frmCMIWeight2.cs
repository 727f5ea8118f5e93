/*
 * Windows form for viewing and editing one CMIWeight record on top of frmBase, which it serves
 * through overrides. The constructor lays out the controls, sets the title, search choices and
 * grid style, fills the lookup grid from CMIWeights.GetDisplayTable and then calls SetFormData.
 * The record in cmiWeight is replaced by SetNewBusinessObject or SetExistingBusinessObject.
 * SetBindings has to run again after each replacement so the seven edit controls follow the new
 * object.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using VELLETRA.Data;
using VELLETRA.Collections;
using VELLETRA.CDIMonitorObjects;

namespace CDIClient
{
	public class frmCMIWeight2 : frmBase
	{
		private System.Windows.Forms.CheckBox cbxInactive;
		private System.Windows.Forms.TextBox txtDescription;
		private System.Windows.Forms.TextBox txtDRG;
		private System.Windows.Forms.TextBox txtPayerGroup;
		private System.Windows.Forms.TextBox txtRW;
		private System.Windows.Forms.DateTimePicker datEndDate;
		private System.Windows.Forms.DateTimePicker datEffectiveDate;
		private System.Windows.Forms.Label lblDRG;
		private System.Windows.Forms.Label lblPayerGroup;
		private System.Windows.Forms.Label lblRW;
		private System.Windows.Forms.Label lblEffectiveDate;
		private System.Windows.Forms.Label lblEndDate;
		private System.Windows.Forms.Label lblInactive;
		private System.Windows.Forms.Label lblDescription;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// The record being edited, read by every binding and override below, so it must be
		/// assigned before SetBindings, GetRecID or GetBusinessObject run.
		/// </summary>
		private CMIWeight cmiWeight;

		public frmCMIWeight2(DatabaseAccess dbAccess, frmCDIMain frmParent, string errorLogFilePath, 
			Parameters parameters, CDIMonitorUser cdiMonitorUser):
			base(dbAccess, frmParent, errorLogFilePath, parameters, cdiMonitorUser)
		{
			InitializeComponent();

			SetControlProperties();
			SetLookupGrid();
			
			SetFormData(false);

		}

		protected override void SetBindings()
		{
			// Old bindings are cleared first because a second binding on the same control property
			// throws, and the old ones would still point at the previous cmiWeight.
			txtDRG.DataBindings.Clear();
			txtPayerGroup.DataBindings.Clear();
			txtRW.DataBindings.Clear();
			datEffectiveDate.DataBindings.Clear();
			datEndDate.DataBindings.Clear();
			txtDescription.DataBindings.Clear();
			cbxInactive.DataBindings.Clear();

			txtDRG.DataBindings.Add("Text", cmiWeight, "DRG");
			txtPayerGroup.DataBindings.Add("Text", cmiWeight, "PayerGroup");
			txtRW.DataBindings.Add("Text", cmiWeight, "RW");
			// The date pickers bind their Text property, so the dates pass through their string
			// form rather than Value.
			datEffectiveDate.DataBindings.Add("Text", cmiWeight, "EffectiveDate");
			datEndDate.DataBindings.Add("Text", cmiWeight, "EndDate");
			txtDescription.DataBindings.Add("Text", cmiWeight, "Description");
			cbxInactive.DataBindings.Add("Checked", cmiWeight, "Inactive");

			// Each call subscribes on the current cmiWeight instance, so edits to that record
			// reach base_BusinessObjectChanged.
			cmiWeight.BusinessObjectChanged += new EventHandler(base_BusinessObjectChanged);

			SetMode(FormMode.View);
		}

		protected override void SetLookupGrid()
		{
			searchGrid.DataSource = CMIWeights.GetDisplayTable(dbAccess);
		}

		private void SetControlProperties()
		{			
			lblFormTitle.Text = "Weights";
			// DRG is the only search field offered.
			string [] searchCriteria = new string[1];
			searchCriteria[0] = "DRG";
			PopulateSearchDropdown(searchCriteria);

			// Each entry is a three-string array handed to BuildTableStyle for the "Weight" style.
			ArrayList tableStyleInfo = new ArrayList();
			tableStyleInfo.Add(new string [] {"DRG", "DRG", "35"});
			tableStyleInfo.Add(new string [] {"StartDate", "Start Date", "65"});
			BuildTableStyle("Weight", tableStyleInfo);

		}

		public override int GetRecID()
		{
			return cmiWeight.RecID;
		}

		public override BaseItem GetBusinessObject()
		{
			return (BaseItem) cmiWeight;
		}

		public override BaseList GetChildList()
		{
			return null;
		}

		public override void SetNewBusinessObject()
		{
			// A new, unsaved record; SetExistingBusinessObject instead loads one by recID.
			cmiWeight = new CMIWeight(dbAccess);
		}

		public override void SetExistingBusinessObject(int recID)
		{
			cmiWeight = new CMIWeight(recID, dbAccess);
		}

		public override string GetGridDisplayColumnName()
		{
			return "DRG";
		}

		public override string GetGridDisplayValue()
		{
			// Returns the record ID converted to text.
			return cmiWeight.RecID.ToString();
		}
		
		public override string FilterSQL()
		{
			// The filter stays empty when the selected search field matches neither case, and it
			// holds only a column name and LIKE, with no search value.
			string filter = "";

			switch (cbxSearchField.Text)
			{
				case "DRG":
				{
					filter = "DRG LIKE ";
					break;
				}
				case "Version":
				{
					filter = "Version LIKE ";
					break;
				}
			}

			return filter;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Designer components are released only when disposing is true; base.Dispose runs in
			// both cases.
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
			this.cbxInactive = new System.Windows.Forms.CheckBox();
			this.txtDescription = new System.Windows.Forms.TextBox();
			this.txtDRG = new System.Windows.Forms.TextBox();
			this.txtPayerGroup = new System.Windows.Forms.TextBox();
			this.txtRW = new System.Windows.Forms.TextBox();
			this.datEndDate = new System.Windows.Forms.DateTimePicker();
			this.datEffectiveDate = new System.Windows.Forms.DateTimePicker();
			this.lblDRG = new System.Windows.Forms.Label();
			this.lblPayerGroup = new System.Windows.Forms.Label();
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
			this.cbxInactive.TabIndex = 62;
			// 
			// txtDescription
			// 
			this.txtDescription.BackColor = System.Drawing.SystemColors.Info;
			this.txtDescription.Location = new System.Drawing.Point(320, 224);
			this.txtDescription.Multiline = true;
			this.txtDescription.Name = "txtDescription";
			this.txtDescription.Size = new System.Drawing.Size(240, 72);
			this.txtDescription.TabIndex = 61;
			this.txtDescription.Text = "";
			// 
			// txtDRG
			// 
			this.txtDRG.BackColor = System.Drawing.SystemColors.Info;
			this.txtDRG.Location = new System.Drawing.Point(320, 56);
			this.txtDRG.Name = "txtDRG";
			this.txtDRG.Size = new System.Drawing.Size(150, 20);
			this.txtDRG.TabIndex = 56;
			this.txtDRG.Text = "";
			// 
			// txtPayerGroup
			// 
			this.txtPayerGroup.BackColor = System.Drawing.SystemColors.Info;
			this.txtPayerGroup.Location = new System.Drawing.Point(320, 88);
			this.txtPayerGroup.Name = "txtPayerGroup";
			this.txtPayerGroup.Size = new System.Drawing.Size(150, 20);
			this.txtPayerGroup.TabIndex = 57;
			this.txtPayerGroup.Text = "";
			// 
			// txtRW
			// 
			this.txtRW.BackColor = System.Drawing.SystemColors.Info;
			this.txtRW.Location = new System.Drawing.Point(320, 120);
			this.txtRW.Name = "txtRW";
			this.txtRW.Size = new System.Drawing.Size(150, 20);
			this.txtRW.TabIndex = 58;
			this.txtRW.Text = "";
			// 
			// datEndDate
			// 
			this.datEndDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.datEndDate.Location = new System.Drawing.Point(320, 184);
			this.datEndDate.Name = "datEndDate";
			this.datEndDate.Size = new System.Drawing.Size(152, 20);
			this.datEndDate.TabIndex = 60;
			// 
			// datEffectiveDate
			// 
			this.datEffectiveDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.datEffectiveDate.Location = new System.Drawing.Point(320, 152);
			this.datEffectiveDate.Name = "datEffectiveDate";
			this.datEffectiveDate.Size = new System.Drawing.Size(152, 20);
			this.datEffectiveDate.TabIndex = 59;
			// 
			// lblDRG
			// 
			this.lblDRG.Location = new System.Drawing.Point(200, 56);
			this.lblDRG.Name = "lblDRG";
			this.lblDRG.Size = new System.Drawing.Size(100, 16);
			this.lblDRG.TabIndex = 53;
			this.lblDRG.Text = "DRG:";
			// 
			// lblPayerGroup
			// 
			this.lblPayerGroup.Location = new System.Drawing.Point(200, 88);
			this.lblPayerGroup.Name = "lblPayerGroup";
			this.lblPayerGroup.Size = new System.Drawing.Size(100, 16);
			this.lblPayerGroup.TabIndex = 52;
			this.lblPayerGroup.Text = "Payer Group:";
			// 
			// lblRW
			// 
			this.lblRW.Location = new System.Drawing.Point(200, 120);
			this.lblRW.Name = "lblRW";
			this.lblRW.Size = new System.Drawing.Size(100, 16);
			this.lblRW.TabIndex = 51;
			this.lblRW.Text = "Relative Weight:";
			// 
			// lblEffectiveDate
			// 
			this.lblEffectiveDate.Location = new System.Drawing.Point(200, 152);
			this.lblEffectiveDate.Name = "lblEffectiveDate";
			this.lblEffectiveDate.Size = new System.Drawing.Size(100, 16);
			this.lblEffectiveDate.TabIndex = 50;
			this.lblEffectiveDate.Text = "Effective Date:";
			// 
			// lblEndDate
			// 
			this.lblEndDate.Location = new System.Drawing.Point(200, 184);
			this.lblEndDate.Name = "lblEndDate";
			this.lblEndDate.Size = new System.Drawing.Size(100, 16);
			this.lblEndDate.TabIndex = 49;
			this.lblEndDate.Text = "End Date:";
			// 
			// lblInactive
			// 
			this.lblInactive.Location = new System.Drawing.Point(200, 312);
			this.lblInactive.Name = "lblInactive";
			this.lblInactive.Size = new System.Drawing.Size(100, 16);
			this.lblInactive.TabIndex = 48;
			this.lblInactive.Text = "Inactive:";
			// 
			// lblDescription
			// 
			this.lblDescription.Location = new System.Drawing.Point(200, 224);
			this.lblDescription.Name = "lblDescription";
			this.lblDescription.Size = new System.Drawing.Size(100, 16);
			this.lblDescription.TabIndex = 47;
			this.lblDescription.Text = "Description:";
			// 
			// frmCMIWeight2
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(783, 457);
			this.Controls.Add(this.cbxInactive);
			this.Controls.Add(this.txtDescription);
			this.Controls.Add(this.txtDRG);
			this.Controls.Add(this.txtPayerGroup);
			this.Controls.Add(this.txtRW);
			this.Controls.Add(this.datEndDate);
			this.Controls.Add(this.datEffectiveDate);
			this.Controls.Add(this.lblDRG);
			this.Controls.Add(this.lblPayerGroup);
			this.Controls.Add(this.lblRW);
			this.Controls.Add(this.lblEffectiveDate);
			this.Controls.Add(this.lblEndDate);
			this.Controls.Add(this.lblInactive);
			this.Controls.Add(this.lblDescription);
			this.Name = "frmCMIWeight2";
			this.ResumeLayout(false);

		}
		#endregion

	}
}
