/*
 * A frmBase screen for specialties. Its overrides supply the Specialty object, the data bindings,
 * the lookup grid and the search filter that the inherited form uses. The constructor builds the
 * controls, creates an empty Specialty, then sets the title, search choices, grid style and grid,
 * and only then calls SetFormData(false). SetExistingBusinessObject replaces the object with the
 * record for a RecID, and SetBindings binds the name box and Inactive check box to whichever
 * object is current. Users without seed-data update rights get both fields disabled.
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
	/// Screen for the physician specialties: a name and an Inactive flag.
	/// </summary>
	public class frmSpecialty2 : frmBase
	{
		#region Private Member Variables
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.Label lblSpecialtyName;
		private System.Windows.Forms.TextBox txtSpecialtyName;
		private System.Windows.Forms.Label lblInactive;
		private System.Windows.Forms.CheckBox cbxInactive;
		private Specialty specialty;
		#endregion

		#region Constructors
		public frmSpecialty2(DatabaseAccess dbAccess, frmCDIMain frmParent, string errorLogFilePath,
			Parameters parameters, CDIMonitorUser cdiMonitorUser)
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
		protected override void SetBindings()
		{
			// Clearing first matters when SetBindings runs again for a new object: WinForms throws
			// if a second binding is added to a property that is already bound.
			txtSpecialtyName.DataBindings.Clear();
			cbxInactive.DataBindings.Clear();

			txtSpecialtyName.DataBindings.Add("Text", specialty, "Name");
			cbxInactive.DataBindings.Add("Checked", specialty, "Inactive");

			// Subscribes the base handler to the current object's change event; each new Specialty
			// needs its own subscription.
			specialty.BusinessObjectChanged += new EventHandler(base_BusinessObjectChanged);
			this.SetMode(FormMode.View);

			// The lock is applied after SetMode(FormMode.View) and disables both bound fields for
			// users without CanUpdateDeleteSeedData.
			if (!cdiMonitorUser.Role.CanUpdateDeleteSeedData)
			{
				this.LockAllControls();
			}
		}

		private void LockAllControls()
		{
			txtSpecialtyName.Enabled = false;
			cbxInactive.Enabled = false;
		}

		protected override void SetLookupGrid()
		{
			searchGrid.DataSource = Specialties.GetDisplayTable(dbAccess, FilterSQL());
		}

		/// <summary>
		/// Counts the rows the current search text would return, through the same FilterSQL as
		/// SetLookupGrid.
		/// </summary>
		protected override int GetGridCount()
		{
			if (this.FilterSQL() == "")
			{
				return 99999;
			}
			return Specialties.GetDisplayTableCount(dbAccess, FilterSQL());
		}

		private void SetControlProperties()
		{
			lblFormTitle.Text = "Specialties";
			PopulateSearchDropdown(new string[] { "Name" });
			this.BuildTableStyle("Specialty", "Name", "Specialty");
		}

		public override int GetRecID()
		{
			return specialty.RecID;
		}

		public override BaseItem GetBusinessObject()
		{
			return specialty;
		}

		/// <summary>
		/// Returns null because a specialty has no child list on this screen.
		/// </summary>
		public override BaseList GetChildList()
		{
			return null;
		}

		/// <summary>
		/// Creates an unsaved Specialty; SetExistingBusinessObject instead loads the record with
		/// the given RecID.
		/// </summary>
		public override void SetNewBusinessObject()
		{
			specialty = new Specialty(this.dbAccess);
		}

		public override void SetExistingBusinessObject(int recID)
		{
			specialty = new Specialty(recID, this.dbAccess);
		}

		public override string GetGridDisplayColumnName()
		{
			return "Name";
		}

		public override string GetGridDisplayValue()
		{
			return specialty.Name;
		}

		/// <summary>
		/// Prefix match on the name; single quotes are doubled to stay inside the SQL literal.
		/// </summary>
		public override string FilterSQL()
		{
			// For search text a'b this gives [Name] LIKE 'a''b%'; empty text gives [Name] LIKE
			// '%', which matches every name.
			return string.Format("[Name] LIKE '{0}%'", txtSearchFor.Text.Replace("'", "''"));
		}
		#endregion

		#region Clean up
		protected override void Dispose( bool disposing )
		{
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
			this.lblSpecialtyName = new System.Windows.Forms.Label();
			this.txtSpecialtyName = new System.Windows.Forms.TextBox();
			this.lblInactive = new System.Windows.Forms.Label();
			this.cbxInactive = new System.Windows.Forms.CheckBox();
			this.SuspendLayout();
			// 
			// lblSpecialtyName
			// 
			this.lblSpecialtyName.Location = new System.Drawing.Point(200, 56);
			this.lblSpecialtyName.Name = "lblSpecialtyName";
			this.lblSpecialtyName.Size = new System.Drawing.Size(100, 16);
			this.lblSpecialtyName.TabIndex = 1;
			this.lblSpecialtyName.Text = "Specialty:";
			// 
			// txtSpecialtyName
			// 
			this.txtSpecialtyName.BackColor = System.Drawing.SystemColors.Info;
			this.txtSpecialtyName.Location = new System.Drawing.Point(320, 56);
			this.txtSpecialtyName.Name = "txtSpecialtyName";
			this.txtSpecialtyName.Size = new System.Drawing.Size(192, 20);
			this.txtSpecialtyName.TabIndex = 2;
			this.txtSpecialtyName.Text = "";
			// 
			// lblInactive
			// 
			this.lblInactive.Location = new System.Drawing.Point(200, 88);
			this.lblInactive.Name = "lblInactive";
			this.lblInactive.Size = new System.Drawing.Size(100, 16);
			this.lblInactive.TabIndex = 3;
			this.lblInactive.Text = "Inactive:";
			// 
			// cbxInactive
			// 
			this.cbxInactive.Location = new System.Drawing.Point(320, 86);
			this.cbxInactive.Name = "cbxInactive";
			this.cbxInactive.TabIndex = 4;
			// 
			// frmSpecialty2
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(783, 457);
			this.Controls.Add(this.cbxInactive);
			this.Controls.Add(this.lblInactive);
			this.Controls.Add(this.txtSpecialtyName);
			this.Controls.Add(this.lblSpecialtyName);
			this.Name = "frmSpecialty2";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
