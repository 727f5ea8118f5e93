/*
 * Insurance picker: the constructor loads one facility's insurances into the list, shown by Name,
 * and typing in the search box jumps to the first matching name. Select, Enter or a double-click
 * close the form with that row still selected. Escape and Close set the selection to -1 before
 * closing, so a caller reading the public lbxItems can tell a cancel from a choice.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace CDIClient
{
	/// <summary>
	/// Summary description for LookupInsurance.
	/// </summary>
	public class frmLookupInsurance : CDIClient.ChildFormBase
	{
		private System.Windows.Forms.Button btnSelect;
		public System.Windows.Forms.ListBox lbxItems;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtSearch;
		private System.Windows.Forms.Label lblTitle;
		private System.Windows.Forms.Button btnClose;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public frmLookupInsurance(VELLETRA.Data.DatabaseAccess dbAccess, int facilityRecID)
		{
			InitializeComponent();			
			//populate Insurances
			VELLETRA.CDIMonitorObjects.Insurances insurances = new VELLETRA.CDIMonitorObjects.Insurances(dbAccess, facilityRecID, false);
			// The insurance list is already in memory here, so the connection is released before
			// binding.
			dbAccess.CloseConnection();
			
			lbxItems.DataSource = insurances;
			lbxItems.DisplayMember = "Name";
			
		}

		private void txtSearch_TextChanged(object sender, System.EventArgs e)
		{
			// Clearing the box selects the first item again when the list has one.
			int indx = 0;
			if (txtSearch.Text != "")
			{
				// FindString returns the first item whose display text starts with the typed text,
				// ignoring case, or -1 when none does. For example, typing bl selects and scrolls
				// to the first insurance name starting with Bl.
				indx = lbxItems.FindString(txtSearch.Text);
				lbxItems.SelectedIndex = indx;
				lbxItems.TopIndex = indx;
			}
			else if (lbxItems.Items.Count > 0)
				lbxItems.SelectedIndex = 0;
		}

		private void btnSelect_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void lbxItems_DoubleClick(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void frmLookup_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// KeyPreview lets the form see keys before the focused control does. Enter only
			// triggers Select once something has been typed.
			if (e.KeyCode == Keys.Escape)
			{
				lbxItems.SelectedIndex = -1;
				this.Close();
			}
			else if (e.KeyCode == Keys.Enter && txtSearch.Text != "")
			{
				btnSelect.PerformClick(); 
			}
		}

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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmLookupInsurance));
			this.btnSelect = new System.Windows.Forms.Button();
			this.lbxItems = new System.Windows.Forms.ListBox();
			this.txtSearch = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.lblTitle = new System.Windows.Forms.Label();
			this.btnClose = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// btnSelect
			// 
			this.btnSelect.Location = new System.Drawing.Point(16, 88);
			this.btnSelect.Name = "btnSelect";
			this.btnSelect.Size = new System.Drawing.Size(136, 23);
			this.btnSelect.TabIndex = 2;
			this.btnSelect.Text = "Select Insurance";
			this.btnSelect.Click += new System.EventHandler(this.btnSelect_Click);
			// 
			// lbxItems
			// 
			this.lbxItems.Location = new System.Drawing.Point(168, 40);
			this.lbxItems.Name = "lbxItems";
			this.lbxItems.Size = new System.Drawing.Size(192, 251);
			this.lbxItems.TabIndex = 1;
			this.lbxItems.TabStop = false;
			this.lbxItems.DoubleClick += new System.EventHandler(this.lbxItems_DoubleClick);
			// 
			// txtSearch
			// 
			this.txtSearch.Location = new System.Drawing.Point(16, 56);
			this.txtSearch.Name = "txtSearch";
			this.txtSearch.Size = new System.Drawing.Size(136, 20);
			this.txtSearch.TabIndex = 0;
			this.txtSearch.Text = "";
			this.txtSearch.TextChanged += new System.EventHandler(this.txtSearch_TextChanged);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 40);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(136, 16);
			this.label1.TabIndex = 3;
			this.label1.Text = "Insurance:";
			// 
			// lblTitle
			// 
			this.lblTitle.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblTitle.Location = new System.Drawing.Point(16, 8);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(344, 23);
			this.lblTitle.TabIndex = 4;
			this.lblTitle.Text = "Insurance Lookup";
			// 
			// btnClose
			// 
			this.btnClose.Location = new System.Drawing.Point(16, 120);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(136, 23);
			this.btnClose.TabIndex = 5;
			this.btnClose.Text = "Close";
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// frmLookupInsurance
			// 
			this.AcceptButton = this.btnSelect;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(370, 311);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.lblTitle);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.txtSearch);
			this.Controls.Add(this.lbxItems);
			this.Controls.Add(this.btnSelect);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MaximumSize = new System.Drawing.Size(376, 336);
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(376, 336);
			this.Name = "frmLookupInsurance";
			this.Text = "Insurance Lookup";
			this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.frmLookup_KeyUp);
			this.ResumeLayout(false);

		}
		#endregion

		private void btnClose_Click(object sender, System.EventArgs e)
		{
			// A selection of -1 marks the dialog as closed without a choice.
			lbxItems.SelectedIndex = -1;
			this.Close();
		}
	}
}
