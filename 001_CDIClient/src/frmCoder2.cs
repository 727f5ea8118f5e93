/*
 * Provides an editor form for a single Coder record: a name, facility, coder ID, email and
 * inactive flag. The base form drives the record lifecycle through the overrides here. The
 * constructor builds a new Coder, loads the shared facility list into the dropdown, fills the
 * search grid and then calls SetFormData. SetBindings must run after SetControlProperties, because
 * LoadFacilityDropdown walks the facilities list that SetControlProperties assigns. Picking a
 * facility writes its RecID back into the bound coder through drpFacility_SelectedIndexChanged.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

using VELLETRA.CDIMonitorObjects;
using VELLETRA.Data;
using VELLETRA.Collections;

namespace CDIClient
{
	public class frmCoder2 : frmBase
	{
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.TextBox txtUserName;
		private System.Windows.Forms.Label lblCoderName;
		private System.Windows.Forms.Label lblFacility;
		private System.Windows.Forms.ComboBox drpFacility;
		private System.Windows.Forms.Label lblInactive;
		private System.Windows.Forms.CheckBox cbxInactive;
		/// <summary>
		/// The bound record; SetNewBusinessObject and SetExistingBusinessObject replace it, so the
		/// bindings point at the old instance until SetBindings runs again.
		/// </summary>
		private Coder coder;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtEmailAddress;
		private System.Windows.Forms.TextBox txtCoderID;
		private System.Windows.Forms.Label lblCoderID;
		/// <summary>
		/// This list is the dropdown's DataSource and is pruned in place, so facilities removed in
		/// one load stay removed on later loads.
		/// </summary>
		private Facilities facilities;

		public frmCoder2(DatabaseAccess dbAccess, frmCDIMain frmParent, string errorLogFilePath
			, Parameters parameters, CDIMonitorUser cdiMonitorUser) : 
			base(dbAccess, frmParent, errorLogFilePath, parameters, cdiMonitorUser)
		{
			InitializeComponent();
			SetNewBusinessObject();
			SetControlProperties();
			SetLookupGrid();
			SetFormData(false);
		}

		#region Setters

		protected override void SetBindings()
		{
			// Existing bindings are cleared first because WinForms throws if a second binding is
			// added for the same property.
			this.txtUserName.DataBindings.Clear();
			this.cbxInactive.DataBindings.Clear();
			this.txtEmailAddress.DataBindings.Clear();
			this.txtCoderID.DataBindings.Clear();

			LoadFacilityDropdown();

			this.txtUserName.DataBindings.Add("Text", coder, "LastName");
			this.cbxInactive.DataBindings.Add("Checked", coder, "Inactive");
			this.txtEmailAddress.DataBindings.Add("Text", coder, "Email");
			this.txtCoderID.DataBindings.Add("Text", coder, "ClientID");

			coder.BusinessObjectChanged
				+= new System.EventHandler(base.base_BusinessObjectChanged);

			SetMode(FormMode.View);

			// Users whose role cannot update seed data see the record read-only.
			if (!this.cdiMonitorUser.Role.CanUpdateDeleteSeedData)
			{
				LockAllControls();
			}

		}

		private void LockAllControls()
		{
			this.txtUserName.Enabled = false;
			this.txtEmailAddress.Enabled = false;
			this.txtCoderID.Enabled = false;
			this.drpFacility.Enabled = false;
			this.cbxInactive.Enabled = false;
		}

		#endregion

		#region Panel Controls

		private void LoadFacilityDropdown()
		{
			// The handler is detached so the selection changes made here, including clearing to -1
			// where SelectedItem is null and the handler's cast would fail, do not write back to
			// the coder.
			this.drpFacility.SelectedIndexChanged -= new System.EventHandler(this.drpFacility_SelectedIndexChanged);
	
			Facilities removedFacilities = new Facilities();
			bool foundFacility = false;

			// Inactive facilities are dropped unless they are the coder's own, e.g. A(1, active),
			// B(2, inactive), C(3, inactive) with FacilityRecID 3 keeps A and C and selects C.
			foreach (Facility thisFacility in facilities)
			{
				if (thisFacility.RecID != this.coder.FacilityRecID)
				{
					if (thisFacility.Inactive)
					{
						removedFacilities.Add(thisFacility);
					}
				}
				else
				{
					this.drpFacility.SelectedItem = thisFacility;
					foundFacility = true;

					this.drpFacility.DisplayMember = "Name";
				}
			}
			
			// Removal waits until after the first loop because the collection cannot change while
			// it is being enumerated; resetting DataSource to null forces the dropdown to rebind.
			foreach (Facility rfacility in removedFacilities)
			{
				facilities.Remove(rfacility);
				this.drpFacility.DataSource = null;
				this.drpFacility.DataSource = facilities;
				this.drpFacility.DisplayMember = "Name";
				
			}

			if (! foundFacility)
			{
				// The coder's facility is not in the list, so it is loaded by RecID; a RecID of 0
				// is taken to mean nothing was loaded.
				Facility cFacility = new Facility(this.coder.FacilityRecID, dbAccess);

				if (cFacility.RecID != 0)
				{
					facilities.Add(cFacility);
					this.drpFacility.DataSource = null;
					this.drpFacility.DataSource = facilities;
					this.drpFacility.DisplayMember = "Name";


					this.drpFacility.SelectedItem = cFacility;
					foundFacility = true;
				}
				else
				{
					this.drpFacility.SelectedIndex = -1;
					this.drpFacility.SelectedItem = null;
					this.drpFacility.Text = "";
					this.drpFacility.DisplayMember = "Name";
				}

			}

			this.drpFacility.SelectedIndexChanged += new System.EventHandler(this.drpFacility_SelectedIndexChanged);

			// Runs after reattaching so that auto-selecting a lone facility also sets the coder's
			// FacilityRecID.
			if (this.drpFacility.Items.Count == 1 && this.drpFacility.SelectedIndex == -1)
			{
				this.drpFacility.SelectedIndex = 0;
			}

		}

		#endregion

		#region Setter

		protected override void SetLookupGrid()
		{
			searchGrid.DataSource = VELLETRA.CDIMonitorObjects.Coders.GetDisplayTable(dbAccess, FilterSQL());
		}

		protected override int GetGridCount()
		{
			int count = 0;

			// An empty filter returns a fixed 99999 without querying the database.
			if (FilterSQL() == "")
			{
				count = 99999;
			}
			else
			{
				return VELLETRA.CDIMonitorObjects.Coders.GetDisplayTableCount(dbAccess, FilterSQL());
			}

			return count;
		}

		#endregion

		#region Control Properties

		private void SetControlProperties()
		{
			this.lblFormTitle.Text = "Coders";

			PopulateSearchDropdown(new string[] { "Last Name" });

			System.Collections.ArrayList tableStyleArray = new System.Collections.ArrayList(2);
			tableStyleArray.Add(new String[] { "LastName", "Coder", "75" });
			tableStyleArray.Add(new String[] { "Facility", "Facility", "75" });

			BuildTableStyle("Coder", tableStyleArray);

			this.facilities = new Facilities(dbAccess, false);
			this.drpFacility.DataSource = facilities;
			this.drpFacility.DisplayMember = "Name";

		}

		#endregion		

		#region Business Object

		public override int GetRecID()
		{
			return coder.RecID;
		}

		public override VELLETRA.Data.BaseItem GetBusinessObject()
		{
			return coder;
		}

		public override BaseList GetChildList()
		{
			return null;
		}

		public override void SetNewBusinessObject()
		{
			coder = new VELLETRA.CDIMonitorObjects.Coder(dbAccess);
		}

		public override void SetExistingBusinessObject(int recID)
		{
			coder = new VELLETRA.CDIMonitorObjects.Coder(recID, dbAccess);
		}

		public override string GetGridDisplayColumnName()
		{
			return "LastName";
		}

		public override string GetGridDisplayValue()
		{
			return coder.LastName;
		}

		#endregion

		public override string FilterSQL()
		{
			// Prefix match on last name; single quotes are doubled to stay inside the SQL literal,
			// e.g. O'Brien gives LastName LIKE 'O''Brien%'.
			return string.Format("LastName LIKE '{0}%'",this.txtSearchFor.Text.Replace("'", "''"));
		}

		#region Dispose

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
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
			this.txtUserName = new System.Windows.Forms.TextBox();
			this.lblCoderName = new System.Windows.Forms.Label();
			this.lblFacility = new System.Windows.Forms.Label();
			this.drpFacility = new System.Windows.Forms.ComboBox();
			this.lblInactive = new System.Windows.Forms.Label();
			this.cbxInactive = new System.Windows.Forms.CheckBox();
			this.txtEmailAddress = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.txtCoderID = new System.Windows.Forms.TextBox();
			this.lblCoderID = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// txtUserName
			// 
			this.txtUserName.BackColor = System.Drawing.SystemColors.Info;
			this.txtUserName.Location = new System.Drawing.Point(320, 56);
			this.txtUserName.Name = "txtUserName";
			this.txtUserName.Size = new System.Drawing.Size(192, 20);
			this.txtUserName.TabIndex = 2;
			this.txtUserName.Text = "";
			// 
			// lblCoderName
			// 
			this.lblCoderName.Location = new System.Drawing.Point(200, 56);
			this.lblCoderName.Name = "lblCoderName";
			this.lblCoderName.Size = new System.Drawing.Size(100, 16);
			this.lblCoderName.TabIndex = 1;
			this.lblCoderName.Text = "Coder Name:";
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
			this.lblInactive.Location = new System.Drawing.Point(200, 184);
			this.lblInactive.Name = "lblInactive";
			this.lblInactive.Size = new System.Drawing.Size(100, 16);
			this.lblInactive.TabIndex = 5;
			this.lblInactive.Text = "Inactive:";
			// 
			// cbxInactive
			// 
			this.cbxInactive.Location = new System.Drawing.Point(320, 184);
			this.cbxInactive.Name = "cbxInactive";
			this.cbxInactive.TabIndex = 5;
			// 
			// txtEmailAddress
			// 
			this.txtEmailAddress.BackColor = System.Drawing.Color.White;
			this.txtEmailAddress.Location = new System.Drawing.Point(320, 152);
			this.txtEmailAddress.Name = "txtEmailAddress";
			this.txtEmailAddress.Size = new System.Drawing.Size(192, 20);
			this.txtEmailAddress.TabIndex = 4;
			this.txtEmailAddress.Text = "";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(200, 152);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(100, 16);
			this.label1.TabIndex = 7;
			this.label1.Text = "Email Address:";
			// 
			// txtCoderID
			// 
			this.txtCoderID.BackColor = System.Drawing.Color.White;
			this.txtCoderID.Location = new System.Drawing.Point(320, 120);
			this.txtCoderID.Name = "txtCoderID";
			this.txtCoderID.Size = new System.Drawing.Size(192, 20);
			this.txtCoderID.TabIndex = 8;
			this.txtCoderID.Text = "";
			// 
			// lblCoderID
			// 
			this.lblCoderID.Location = new System.Drawing.Point(200, 120);
			this.lblCoderID.Name = "lblCoderID";
			this.lblCoderID.Size = new System.Drawing.Size(100, 16);
			this.lblCoderID.TabIndex = 9;
			this.lblCoderID.Text = "Coder ID:";
			// 
			// frmCoder2
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(783, 457);
			this.Controls.Add(this.txtCoderID);
			this.Controls.Add(this.lblCoderID);
			this.Controls.Add(this.txtEmailAddress);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.cbxInactive);
			this.Controls.Add(this.lblInactive);
			this.Controls.Add(this.drpFacility);
			this.Controls.Add(this.lblFacility);
			this.Controls.Add(this.txtUserName);
			this.Controls.Add(this.lblCoderName);
			this.Name = "frmCoder2";
			this.ResumeLayout(false);

			
		}
		#endregion

		private void drpFacility_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Copies the chosen facility's RecID into the coder, skipping negative RecIDs.
			if (((Facility) this.drpFacility.SelectedItem).RecID > -1)
				this.coder.FacilityRecID = ((Facility) this.drpFacility.SelectedItem).RecID;
		}

	}
}
