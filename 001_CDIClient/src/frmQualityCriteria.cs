/*
 * Edits one quality criteria record inside the shared frmBase screen, which drives the lookup grid
 * and record loading through the overrides here. SetNewBusinessObject or SetExistingBusinessObject
 * replaces the qualityCriteria field, and SetBindings then rebinds the text, date and check
 * controls to it. The measure combo box is not data-bound. LoadQualityMeasureDropdown selects the
 * criteria's measure from the qualityMeasures list, and the SelectedIndexChanged handler writes
 * the user's pick back as QualityMeasureRecID. The e-mail texts change only through the builder
 * dialog, and users lacking seed-data rights get the editors disabled.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using VELLETRA.CDIMonitorObjects;
using VELLETRA.Data;
using VELLETRA.Collections;

namespace CDIClient
{
	/// <summary>
	/// Screen for the quality criteria: the criteria text, its quality measure, the dates it is in
	/// force, an Inactive flag, and the e-mail subject and message templates that frmBase fills in
	/// when a quality query on this criteria is mailed. frmBase.SetMode treats this form as
	/// OtherForm (no role check on the toolbar), so the form locks its own controls.
	/// </summary>
	public class frmQualityCriteria : frmBase
	{
		#region Private Member Variables
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.Label lblCriteria;
		private System.Windows.Forms.TextBox txtCriteria;
		private System.Windows.Forms.Label lblQualityMeasure;
		private System.Windows.Forms.ComboBox drpQualityMeasure;
		private System.Windows.Forms.Label lblStartDate;
		private System.Windows.Forms.DateTimePicker datStartDate;
		private System.Windows.Forms.Label lblEndDate;
		private System.Windows.Forms.DateTimePicker datEndDate;
		private System.Windows.Forms.Label lblInactive;
		private System.Windows.Forms.CheckBox cbxInactive;
		private System.Windows.Forms.Label lblEmailSubject;
		private System.Windows.Forms.TextBox txtEmailSubject;
		private System.Windows.Forms.Button btnEditEmailSubject;
		private System.Windows.Forms.Label lblEmailMessage;
		private System.Windows.Forms.TextBox txtEmailMessage;
		private System.Windows.Forms.Button btnEditEmailMessage;
		/// <summary>
		/// The record being shown. It is replaced whole for each new or loaded record, so the
		/// bindings must be rebuilt after any swap.
		/// </summary>
		private QualityCriteria qualityCriteria;
		/// <summary>
		/// Loaded once in SetControlProperties and reused for every record; measures added by
		/// LoadQualityMeasureDropdown stay in it.
		/// </summary>
		private QualityMeasures qualityMeasures;
		#endregion

		#region Constructors
		public frmQualityCriteria(DatabaseAccess dbAccess, frmCDIMain frmParent, Parameters parameters,
			string errorLogFilePath, CDIMonitorUser cdiMonitorUser)
			: base(dbAccess, frmParent, errorLogFilePath, parameters, cdiMonitorUser)
		{
			// SetBindings and LoadQualityMeasureDropdown dereference qualityCriteria and
			// qualityMeasures, which the next two calls create, so those calls must run before the
			// form data is set.
			InitializeComponent();
			SetNewBusinessObject();
			SetControlProperties();
			SetLookupGrid();
			SetFormData(false);
		}
		#endregion

		#region Functions
		protected override void SetBindings()
		{
			// Windows Forms throws if a control property gets a second binding, so the bindings to
			// the previous record are removed first.
			txtCriteria.DataBindings.Clear();
			datStartDate.DataBindings.Clear();
			datEndDate.DataBindings.Clear();
			cbxInactive.DataBindings.Clear();
			txtEmailSubject.DataBindings.Clear();
			txtEmailMessage.DataBindings.Clear();
			// The measure combo box is synced here by hand rather than through DataBindings.
			LoadQualityMeasureDropdown();

			txtCriteria.DataBindings.Add("Text", qualityCriteria, "Criteria");
			datStartDate.DataBindings.Add("Value", qualityCriteria, "StartDate");
			datEndDate.DataBindings.Add("Value", qualityCriteria, "EndDate");
			cbxInactive.DataBindings.Add("Checked", qualityCriteria, "Inactive");
			txtEmailSubject.DataBindings.Add("Text", qualityCriteria, "EmailSubject");
			txtEmailMessage.DataBindings.Add("Text", qualityCriteria, "EmailMessage");

			// The handler is attached to the current record object, so a record loaded later gets
			// its own subscription from the next SetBindings call.
			qualityCriteria.BusinessObjectChanged += new EventHandler(base_BusinessObjectChanged);
			this.SetMode(FormMode.View);

			// As in frmQualityMeasure: users without reference-data rights can browse but not edit.
			if (!cdiMonitorUser.Role.CanUpdateDeleteSeedData)
			{
				// The e-mail text boxes are left enabled because they are read-only already;
				// disabling the two Edit buttons blocks the only way to change them.
				this.LockAllControls();
			}
		}

		private void LockAllControls()
		{
			txtCriteria.Enabled = false;
			drpQualityMeasure.Enabled = false;
			datStartDate.Enabled = false;
			datEndDate.Enabled = false;
			cbxInactive.Enabled = false;
			btnEditEmailSubject.Enabled = false;
			btnEditEmailMessage.Enabled = false;
		}

		/// <summary>
		/// Selects the criteria's measure. The list holds the active measures only; an inactive
		/// measure already in use is loaded by RecID and added so the record still shows it.
		/// </summary>
		private void LoadQualityMeasureDropdown()
		{
			// Detached while the selection is set, so that it is not written back to the criteria.
			this.drpQualityMeasure.SelectedIndexChanged -= new EventHandler(drpQualityMeasure_SelectedIndexChanged);
			bool found = false;

			// Every match sets SelectedItem, so with repeated RecIDs the last one stays selected.
			foreach (QualityMeasure measure in this.qualityMeasures)
			{
				if (measure.RecID == this.qualityCriteria.QualityMeasureRecID)
				{
					this.drpQualityMeasure.SelectedItem = measure;
					found = true;
				}
			}

			if (!found)
			{
				// Covers a measure missing from the list, such as an inactive one. A RecID of 0
				// after the load is taken to mean no such measure exists.
				QualityMeasure measure = new QualityMeasure(this.qualityCriteria.QualityMeasureRecID, this.dbAccess);
				if (measure.RecID != 0)
				{
					this.qualityMeasures.Add(measure);
					// Setting the data source to null and back makes the combo box rebuild its
					// items so the added measure can be selected; DisplayMember is set again with
					// it.
					this.drpQualityMeasure.DataSource = null;
					this.drpQualityMeasure.DataSource = this.qualityMeasures;
					this.drpQualityMeasure.DisplayMember = "QualityMeasureText";
					this.drpQualityMeasure.SelectedItem = measure;
				}
				else
				{
					// No measure was found, as for a new criteria, so the box is cleared and no
					// earlier record's measure stays shown.
					this.drpQualityMeasure.SelectedIndex = -1;
					this.drpQualityMeasure.SelectedItem = null;
					this.drpQualityMeasure.Text = "";
				}
			}

			// Reattached last. Removing a handler that is not yet attached, as on the first call,
			// does nothing.
			this.drpQualityMeasure.SelectedIndexChanged += new EventHandler(drpQualityMeasure_SelectedIndexChanged);
		}

		protected override void SetLookupGrid()
		{
			// The grid shows only rows whose criteria starts with the current search text.
			searchGrid.DataSource = QualityCriterias.GetDisplayTable(dbAccess, FilterSQL());
		}

		protected override int GetGridCount()
		{
			if (this.FilterSQL() == "")
			{
				return 99999;
			}
			// Counts with the same filter the grid uses.
			return QualityCriterias.GetDisplayTableCount(dbAccess, FilterSQL());
		}

		private void SetControlProperties()
		{
			lblFormTitle.Text = "Quality Criteria";
			PopulateSearchDropdown(new string[] { "Criteria" });
			this.BuildTableStyle("QualityCriteria", "Criteria", "Criteria");

			// The combo box points at this list from the start; LoadQualityMeasureDropdown only
			// rebinds it when it adds a measure.
			this.qualityMeasures = new QualityMeasures(dbAccess, false);
			this.drpQualityMeasure.DataSource = this.qualityMeasures;
			this.drpQualityMeasure.DisplayMember = "QualityMeasureText";
		}

		public override int GetRecID()
		{
			return qualityCriteria.RecID;
		}

		public override BaseItem GetBusinessObject()
		{
			return qualityCriteria;
		}

		public override BaseList GetChildList()
		{
			return null;
		}

		public override void SetNewBusinessObject()
		{
			qualityCriteria = new QualityCriteria(this.dbAccess);
		}

		public override void SetExistingBusinessObject(int recID)
		{
			qualityCriteria = new QualityCriteria(recID, this.dbAccess);
		}

		public override string GetGridDisplayColumnName()
		{
			return "Criteria";
		}

		public override string GetGridDisplayValue()
		{
			return qualityCriteria.Criteria;
		}

		/// <summary>
		/// Prefix match on the criteria; single quotes are doubled to stay inside the SQL literal.
		/// </summary>
		public override string FilterSQL()
		{
			// For example, a search for O'Neil yields [Criteria] LIKE 'O''Neil%', and an empty
			// search yields LIKE '%', which matches every row.
			return string.Format("[Criteria] LIKE '{0}%'", txtSearchFor.Text.Replace("'", "''"));
		}
		#endregion

		#region Event Handlers
		private void drpQualityMeasure_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// With nothing selected, the stored QualityMeasureRecID is kept unchanged.
			if (this.drpQualityMeasure.SelectedItem != null)
			{
				this.qualityCriteria.QualityMeasureRecID = ((QualityMeasure) this.drpQualityMeasure.SelectedItem).RecID;
			}
		}

		/// <summary>
		/// The e-mail boxes are read-only: the builder is the only way to change them. The new text
		/// goes straight into the criteria, which puts the form into Edit mode.
		/// </summary>
		private void btnEditEmailSubject_Click(object sender, System.EventArgs e)
		{
			// The builder opens on the current text; any result other than OK leaves the criteria
			// untouched.
			frmQualityQueryEmailBuilder frm = new frmQualityQueryEmailBuilder("Email Subject", qualityCriteria.EmailSubject);
			if (frm.ShowDialog() == DialogResult.OK)
			{
				qualityCriteria.EmailSubject = frm.EmailContent;
				// Copies the stored value into the read-only box so the new text shows at once.
				txtEmailSubject.Text = qualityCriteria.EmailSubject;
			}
		}

		private void btnEditEmailMessage_Click(object sender, System.EventArgs e)
		{
			// Same flow as the subject button, for the message body.
			frmQualityQueryEmailBuilder frm = new frmQualityQueryEmailBuilder("Email Message", qualityCriteria.EmailMessage);
			if (frm.ShowDialog() == DialogResult.OK)
			{
				qualityCriteria.EmailMessage = frm.EmailContent;
				txtEmailMessage.Text = qualityCriteria.EmailMessage;
			}
		}
		#endregion

		#region Clean up
		protected override void Dispose( bool disposing )
		{
			// components is released only on an explicit Dispose, not from a finalizer; the base
			// class then disposes the rest.
			if( disposing )
				if(components != null)
					components.Dispose();
			base.Dispose( disposing );
		}
		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblCriteria = new System.Windows.Forms.Label();
			this.txtCriteria = new System.Windows.Forms.TextBox();
			this.lblQualityMeasure = new System.Windows.Forms.Label();
			this.drpQualityMeasure = new System.Windows.Forms.ComboBox();
			this.lblStartDate = new System.Windows.Forms.Label();
			this.datStartDate = new System.Windows.Forms.DateTimePicker();
			this.lblEndDate = new System.Windows.Forms.Label();
			this.datEndDate = new System.Windows.Forms.DateTimePicker();
			this.lblInactive = new System.Windows.Forms.Label();
			this.cbxInactive = new System.Windows.Forms.CheckBox();
			this.lblEmailSubject = new System.Windows.Forms.Label();
			this.txtEmailSubject = new System.Windows.Forms.TextBox();
			this.btnEditEmailSubject = new System.Windows.Forms.Button();
			this.lblEmailMessage = new System.Windows.Forms.Label();
			this.txtEmailMessage = new System.Windows.Forms.TextBox();
			this.btnEditEmailMessage = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblCriteria
			// 
			this.lblCriteria.Location = new System.Drawing.Point(200, 56);
			this.lblCriteria.Name = "lblCriteria";
			this.lblCriteria.Size = new System.Drawing.Size(100, 16);
			this.lblCriteria.TabIndex = 1;
			this.lblCriteria.Text = "Criteria:";
			// 
			// txtCriteria
			// 
			this.txtCriteria.BackColor = System.Drawing.SystemColors.Info;
			this.txtCriteria.Location = new System.Drawing.Point(320, 56);
			this.txtCriteria.Name = "txtCriteria";
			this.txtCriteria.Size = new System.Drawing.Size(360, 20);
			this.txtCriteria.TabIndex = 2;
			this.txtCriteria.Text = "";
			// 
			// lblQualityMeasure
			// 
			this.lblQualityMeasure.Location = new System.Drawing.Point(200, 88);
			this.lblQualityMeasure.Name = "lblQualityMeasure";
			this.lblQualityMeasure.Size = new System.Drawing.Size(100, 16);
			this.lblQualityMeasure.TabIndex = 3;
			this.lblQualityMeasure.Text = "Quality Measure:";
			// 
			// drpQualityMeasure
			// 
			this.drpQualityMeasure.BackColor = System.Drawing.SystemColors.Info;
			this.drpQualityMeasure.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.drpQualityMeasure.Location = new System.Drawing.Point(320, 88);
			this.drpQualityMeasure.Name = "drpQualityMeasure";
			this.drpQualityMeasure.Size = new System.Drawing.Size(192, 21);
			this.drpQualityMeasure.TabIndex = 4;
			// 
			// lblStartDate
			// 
			this.lblStartDate.Location = new System.Drawing.Point(200, 120);
			this.lblStartDate.Name = "lblStartDate";
			this.lblStartDate.Size = new System.Drawing.Size(100, 16);
			this.lblStartDate.TabIndex = 5;
			this.lblStartDate.Text = "Start Date:";
			// 
			// datStartDate
			// 
			this.datStartDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.datStartDate.Location = new System.Drawing.Point(320, 120);
			this.datStartDate.Name = "datStartDate";
			this.datStartDate.Size = new System.Drawing.Size(104, 20);
			this.datStartDate.TabIndex = 6;
			// 
			// lblEndDate
			// 
			this.lblEndDate.Location = new System.Drawing.Point(200, 152);
			this.lblEndDate.Name = "lblEndDate";
			this.lblEndDate.Size = new System.Drawing.Size(100, 16);
			this.lblEndDate.TabIndex = 7;
			this.lblEndDate.Text = "End Date:";
			// 
			// datEndDate
			// 
			this.datEndDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.datEndDate.Location = new System.Drawing.Point(320, 152);
			this.datEndDate.Name = "datEndDate";
			this.datEndDate.Size = new System.Drawing.Size(104, 20);
			this.datEndDate.TabIndex = 8;
			// 
			// lblInactive
			// 
			this.lblInactive.Location = new System.Drawing.Point(200, 184);
			this.lblInactive.Name = "lblInactive";
			this.lblInactive.Size = new System.Drawing.Size(100, 16);
			this.lblInactive.TabIndex = 9;
			this.lblInactive.Text = "Inactive:";
			// 
			// cbxInactive
			// 
			this.cbxInactive.Location = new System.Drawing.Point(320, 182);
			this.cbxInactive.Name = "cbxInactive";
			this.cbxInactive.TabIndex = 10;
			// 
			// lblEmailSubject
			// 
			this.lblEmailSubject.Location = new System.Drawing.Point(200, 216);
			this.lblEmailSubject.Name = "lblEmailSubject";
			this.lblEmailSubject.Size = new System.Drawing.Size(100, 16);
			this.lblEmailSubject.TabIndex = 11;
			this.lblEmailSubject.Text = "Email Subject:";
			// 
			// txtEmailSubject
			// 
			this.txtEmailSubject.Location = new System.Drawing.Point(320, 216);
			this.txtEmailSubject.Name = "txtEmailSubject";
			this.txtEmailSubject.ReadOnly = true;
			this.txtEmailSubject.Size = new System.Drawing.Size(360, 20);
			this.txtEmailSubject.TabIndex = 12;
			this.txtEmailSubject.Text = "";
			// 
			// btnEditEmailSubject
			// 
			this.btnEditEmailSubject.Location = new System.Drawing.Point(688, 216);
			this.btnEditEmailSubject.Name = "btnEditEmailSubject";
			this.btnEditEmailSubject.Size = new System.Drawing.Size(72, 23);
			this.btnEditEmailSubject.TabIndex = 13;
			this.btnEditEmailSubject.Text = "Edit";
			this.btnEditEmailSubject.Click += new System.EventHandler(this.btnEditEmailSubject_Click);
			// 
			// lblEmailMessage
			// 
			this.lblEmailMessage.Location = new System.Drawing.Point(200, 248);
			this.lblEmailMessage.Name = "lblEmailMessage";
			this.lblEmailMessage.Size = new System.Drawing.Size(100, 16);
			this.lblEmailMessage.TabIndex = 14;
			this.lblEmailMessage.Text = "Email Message:";
			// 
			// txtEmailMessage
			// 
			this.txtEmailMessage.Location = new System.Drawing.Point(320, 248);
			this.txtEmailMessage.Multiline = true;
			this.txtEmailMessage.Name = "txtEmailMessage";
			this.txtEmailMessage.ReadOnly = true;
			this.txtEmailMessage.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtEmailMessage.Size = new System.Drawing.Size(360, 192);
			this.txtEmailMessage.TabIndex = 15;
			this.txtEmailMessage.Text = "";
			// 
			// btnEditEmailMessage
			// 
			this.btnEditEmailMessage.Location = new System.Drawing.Point(688, 248);
			this.btnEditEmailMessage.Name = "btnEditEmailMessage";
			this.btnEditEmailMessage.Size = new System.Drawing.Size(72, 23);
			this.btnEditEmailMessage.TabIndex = 16;
			this.btnEditEmailMessage.Text = "Edit";
			this.btnEditEmailMessage.Click += new System.EventHandler(this.btnEditEmailMessage_Click);
			// 
			// frmQualityCriteria
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(783, 457);
			this.Controls.Add(this.btnEditEmailMessage);
			this.Controls.Add(this.txtEmailMessage);
			this.Controls.Add(this.lblEmailMessage);
			this.Controls.Add(this.btnEditEmailSubject);
			this.Controls.Add(this.txtEmailSubject);
			this.Controls.Add(this.lblEmailSubject);
			this.Controls.Add(this.cbxInactive);
			this.Controls.Add(this.lblInactive);
			this.Controls.Add(this.datEndDate);
			this.Controls.Add(this.lblEndDate);
			this.Controls.Add(this.datStartDate);
			this.Controls.Add(this.lblStartDate);
			this.Controls.Add(this.drpQualityMeasure);
			this.Controls.Add(this.lblQualityMeasure);
			this.Controls.Add(this.txtCriteria);
			this.Controls.Add(this.lblCriteria);
			this.Name = "frmQualityCriteria";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
