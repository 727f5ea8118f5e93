using System;
using System.Drawing; 
using System.ComponentModel; 
using System.Windows.Forms; 
using VELLETRA.Data; 
using VELLETRA.Collections; 
using VELLETRA.CDIMonitorObjects; 

namespace CDIClient
{
	///<summary>
	/// Summary description for frmQualityMeasure.
	///</summary>
	/// <pseudocode>
	/// <class name="frmQualityMeasure" inherits="frmBase">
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
	///			<call method="QualityMeasures.GetDisplayTable"></call>
	///		</calls>
	///	</function>
	/// <function name="GetGridCount">
	///		<description>Returns the number of records found using the current
	///			Filter SQL clause.</description>
	///		<calls>
	///			<call method="QualityMeasures.GetDisplayTableCount"></call>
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
	///		<description>Returns the record identity of the current QualityMeasure object.</description>
	///	</function>
	/// <function name="GetBusinessObject">
	///		<description>Returns the current QualityMeasure object.</description>
	///	</function>
	/// <function name="GetChildList">
	///		<description>Returns null</description>
	///	</function>
	/// <function name="SetNewBusinessObject">
	///		<description>Creates a new QualityMeasure object.</description>
	///	</function>
	/// <function name="SetExistingBusinessObject">
	///		<description>Creates an existing QualityMeasure object.</description>
	///		<params>
	///			<param name="recID" type="int">The record identity of the QualityMeasure to load.</param>
	///		</params>
	///	</function>
	/// <function name="GetGridDisplayColumnName">
	///		<description>Returns the grid display column name.</description>
	///	</function>
	/// <function name="GetGridDisplayValue">
	///		<description>Returns the value to display in the lookup grid.</description>
	///	</function>
	/// <function name="FilterSQL">
	///		<description>Returns the SQL needed to find QualityMeasures for the lookup grid.</description>
	///	</function>
	/// </class>
	/// </pseudocode>
	public class frmQualityMeasure : frmBase
	{
		#region Private Member Variables
		///<summary>
		///The cbx inactive variable.
		///</summary>
		private System.Windows.Forms.CheckBox cbxInactive;
		///<summary>
		///The lbl inactive variable.
		///</summary>
		private System.Windows.Forms.Label lblInactive;
		/// <summary>
		/// The txt quality measure variable.
		/// </summary>
		/// <pseudo name="" type="TextBox">The quality measure name.</pseudo>
		private System.Windows.Forms.TextBox txtQualityMeasure;
		/// <summary>
		/// The lbl quality measure variable.
		/// </summary>
		/// <pseudo name="" type="Label">Description of the quality measure.</pseudo>
		private System.Windows.Forms.Label lblQualityMeasure;
		/// <summary>
		/// The Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// The quality measure variable.
		/// </summary>
		/// <pseudo name="" type="QualityMeasure">The qualityMeasure business object.</pseudo>
		private QualityMeasure qualityMeasure;
		#endregion

		#region Constructors
		/// <summary>
		/// Default contructor
		/// </summary>
		/// <param name="dbAccess"></param>
		/// <param name="frmParent"></param>
		/// <param name="errorLogFilePath"></param>
		/// <param name="parameters"></param>
		/// <param name="cdiMonitorUser"></param>
		public frmQualityMeasure(VELLETRA.Data.DatabaseAccess dbAccess, 
			frmCDIMain frmParent, string errorLogFilePath, Parameters parameters, CDIMonitorUser cdiMonitorUser)
			: base(dbAccess, frmParent, errorLogFilePath, parameters, cdiMonitorUser)
		{
			// The order matters: the business object must exist before bindings and the lookup
			// grid use it, and SetFormData runs last once the search controls and table style are
			// set up.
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
			// second binding to the same property, which would throw.
			txtQualityMeasure.DataBindings.Clear();
			cbxInactive.DataBindings.Clear();

			txtQualityMeasure.DataBindings.Add("Text", qualityMeasure, "QualityMeasureText");
			cbxInactive.DataBindings.Add("Checked", qualityMeasure, "Inactive");

			// The handler is attached to whichever object is current, so each new or loaded
			// QualityMeasure gets its own subscription.
			qualityMeasure.BusinessObjectChanged += new EventHandler(base_BusinessObjectChanged);
			this.SetMode(FormMode.View);
			// The form is put in View mode first, then users without reference-data rights have
			// the edit controls disabled on top of that.
			if (!cdiMonitorUser.Role.CanUpdateDeleteSeedData)
			{
				this.LockAllControls();
			}
		}

		/// <summary>
		/// Only the editable fields are disabled; the search controls stay usable so read-only
		/// users can still browse.
		/// </summary>
		private void LockAllControls()
		{
			txtQualityMeasure.Enabled = false;
			cbxInactive.Enabled = false;
		}
		
		/// <summary>
		/// Sets the table to the Quality Measures.
		/// </summary>
		protected override void SetLookupGrid()
		{
			searchGrid.DataSource = QualityMeasures.GetDisplayTable(dbAccess, FilterSQL());
		}

		/// <summary>
		/// Gets the grid count.
		/// </summary>
		/// <returns></returns>
		protected override int GetGridCount() 
		{
			int retVal = 0;
			// An empty filter returns the fixed count 99999 without querying the database. As
			// built here the filter always has text, so this branch is not reached from this form.
			if(this.FilterSQL() == "") 
			{
				retVal = 99999;
			} 
			else 
			{
				retVal = QualityMeasures.GetDisplayTableCount(dbAccess, FilterSQL()); 
			}
			return retVal;
		}

		/// <summary>
		/// Sets the control properties.
		/// </summary>
		private void SetControlProperties() 
		{
			lblFormTitle.Text = "Quality Measure";
			// The dropdown holds a single entry, so every search runs against the measure text.
			PopulateSearchDropdown(new string[]{"Measure"});
			this.BuildTableStyle("QualityMeasure", "QualityMeasure", "Measure");
		}

		/// <summary>
		/// Returns the record identity of the current QualityMeasure.
		/// </summary>
		/// <returns></returns>
		public override int GetRecID()
		{
			return qualityMeasure.RecID;
		}

		/// <summary>
		/// Gets the business object.
		/// </summary>
		/// <returns></returns>
		public override BaseItem GetBusinessObject()
		{
			return qualityMeasure;
		}

		/// <summary>
		/// Gets the child list.
		/// </summary>
		/// <returns></returns>
		public override BaseList GetChildList() 
		{
			// A quality measure has no child rows, so the base form receives no child list.
			return null;
		}

		/// <summary>
		/// Sets the new business object.
		/// </summary>
		public override void SetNewBusinessObject()
		{
			qualityMeasure = new QualityMeasure(this.dbAccess);
		}

		/// <summary>
		/// Sets the existing business object.
		/// </summary>
		/// <param name="recID"></param>
		public override void SetExistingBusinessObject(int recID)
		{
			qualityMeasure = new QualityMeasure(recID, this.dbAccess);
		}

		/// <summary>
		/// Gets the grid display column name.
		/// </summary>
		/// <returns></returns>
		public override string GetGridDisplayColumnName()
		{
			return "QualityMeasure";
		}

		/// <summary>
		/// Gets the grid display value.
		/// </summary>
		/// <returns></returns>
		public override string GetGridDisplayValue()
		{
			return qualityMeasure.QualityMeasureText;
		}

		/// <summary>
		/// Returns the filter SQL.
		/// </summary>
		/// <returns></returns>
		public override string FilterSQL()
		{
			// Search text is a prefix match: "Sep" becomes QualityMeasure LIKE 'Sep%'. Single
			// quotes are doubled so O'Neil becomes 'O''Neil%'.
			return string.Format("QualityMeasure LIKE '{0}%'", txtSearchFor.Text.Replace("'", "''"));
		}
		#endregion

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
			this.cbxInactive = new System.Windows.Forms.CheckBox();
			this.lblInactive = new System.Windows.Forms.Label();
			this.txtQualityMeasure = new System.Windows.Forms.TextBox();
			this.lblQualityMeasure = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// cbxInactive
			// 
			this.cbxInactive.BackColor = System.Drawing.SystemColors.Control;
			this.cbxInactive.Location = new System.Drawing.Point(320, 86);
			this.cbxInactive.Name = "cbxInactive";
			this.cbxInactive.TabIndex = 11;
			// 
			// lblInactive
			// 
			this.lblInactive.Location = new System.Drawing.Point(200, 86);
			this.lblInactive.Name = "lblInactive";
			this.lblInactive.Size = new System.Drawing.Size(100, 16);
			this.lblInactive.TabIndex = 11;
			this.lblInactive.Text = "Inactive:";
			// 
			// txtQualityMeasure
			// 
			this.txtQualityMeasure.BackColor = System.Drawing.SystemColors.Info;
			this.txtQualityMeasure.Location = new System.Drawing.Point(320, 56);
			this.txtQualityMeasure.Name = "txtQualityMeasure";
			this.txtQualityMeasure.Size = new System.Drawing.Size(192, 20);
			this.txtQualityMeasure.TabIndex = 8;
			this.txtQualityMeasure.Text = "";
			// 
			// lblQualityMeasure
			// 
			this.lblQualityMeasure.Location = new System.Drawing.Point(200, 56);
			this.lblQualityMeasure.Name = "lblQualityMeasure";
			this.lblQualityMeasure.Size = new System.Drawing.Size(100, 16);
			this.lblQualityMeasure.TabIndex = 7;
			this.lblQualityMeasure.Text = "Quality Measure:";
			// 
			// frmQualityMeasure
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(783, 457);
			this.Controls.Add(this.txtQualityMeasure);
			this.Controls.Add(this.cbxInactive);
			this.Controls.Add(this.lblInactive);
			this.Controls.Add(this.lblQualityMeasure);
			this.Name = "frmQualityMeasure";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
