/*
 * Shows a dialog that asks the user to choose a documentation specialist or a coder. The mode
 * depends on whether the constructor's cdsCoder argument equals "CDS"; any other value gives coder
 * mode. The drop-down is bound to a CDSs or Coders list loaded through the given DatabaseAccess
 * and displays LastName. Each selection change copies the chosen item's RecID into the public
 * recID field. The buttons' DialogResult settings make Save return OK and Cancel return Cancel.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using VELLETRA.Data;

namespace CDIClient
{
	/// <summary>
	/// Summary description for frmAssignCDSCoder.
	/// </summary>
	public class frmAssignCDSCoder : ChildFormBase
	{
		private System.ComponentModel.Container components= null;
		private System.Windows.Forms.Label lblInstructions;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnSave;
		private VELLETRA.Data.DatabaseAccess dbAccess;
		private string cdsCoder;
		private VELLETRA.CDIMonitorObjects.CDSs cdss;
		private System.Windows.Forms.ComboBox drpLastNames;
		private VELLETRA.CDIMonitorObjects.Coders coders;
		private System.Windows.Forms.Label lblTitle;
		/// <summary>
		/// Holds the RecID of the most recently selected entry and stays 0 until
		/// SelectedIndexChanged has run.
		/// </summary>
		public int recID;

		public frmAssignCDSCoder(VELLETRA.Data.DatabaseAccess dbAccess,string cdsCoder)
		{
			InitializeComponent();
			
			this.dbAccess = dbAccess;
			this.cdsCoder = cdsCoder;

			// This test decides which list type gets bound, and the selection handler repeats it
			// to pick the matching cast.
			if (this.cdsCoder == "CDS")
			{										
				this.Text = "CDI Monitor - Select CDS";
				lblTitle.Text = "Please Assign a CDS";
				lblInstructions.Text = "Please select the documentation specialist for this encounter so the system can send query notification to the physician.  To skip sending query notification please click 'Cancel/Skip Email' button.";

				cdss = new VELLETRA.CDIMonitorObjects.CDSs(this.dbAccess,false);
				drpLastNames.DataSource = cdss;
				drpLastNames.DisplayMember = "LastName";
			}
			else
			{
				this.Text = "CDI Monitor - Select Coder";
				lblTitle.Text = "Please Assign a Coder";
				lblInstructions.Text = "Please select the coder for this encounter so the system can send query notification to the physician.  To skip sending query notification please click 'Cancel/Skip Email' button.";

				coders = new VELLETRA.CDIMonitorObjects.Coders(this.dbAccess,false);
				drpLastNames.DataSource = coders;
				drpLastNames.DisplayMember = "LastName";
			}
		}

		private void drpLastNames_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// SelectedItem is cast to the type bound in the constructor. If the two cdsCoder tests
			// ever disagree, this cast fails.
			if (cdsCoder == "CDS")
			{
				this.recID = ((VELLETRA.CDIMonitorObjects.CDS)drpLastNames.SelectedItem).RecID;
			}
			else
			{
				this.recID = ((VELLETRA.CDIMonitorObjects.Coder)drpLastNames.SelectedItem).RecID;
			}
	
		}

		private void btnSave_Click(object sender, System.EventArgs e)
		{
			// The button's DialogResult already sets the result, so Close only ends the dialog.
			// Both buttons leave recID at whatever was last selected.
			Close();
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		#region Windows Form Designer generated code
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmAssignCDSCoder));
            this.lblInstructions = new System.Windows.Forms.Label();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.drpLastNames = new System.Windows.Forms.ComboBox();
            this.lblTitle = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblInstructions
            // 
            this.lblInstructions.Location = new System.Drawing.Point(8, 40);
            this.lblInstructions.Name = "lblInstructions";
            this.lblInstructions.Size = new System.Drawing.Size(368, 40);
            this.lblInstructions.TabIndex = 0;
            this.lblInstructions.Text = "label1";
            // 
            // btnSave
            // 
            this.btnSave.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnSave.Location = new System.Drawing.Point(64, 128);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(128, 23);
            this.btnSave.TabIndex = 1;
            this.btnSave.Text = "Save";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(200, 128);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(128, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel / Skip Email";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // drpLastNames
            // 
            this.drpLastNames.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.drpLastNames.Location = new System.Drawing.Point(96, 96);
            this.drpLastNames.Name = "drpLastNames";
            this.drpLastNames.Size = new System.Drawing.Size(200, 21);
            this.drpLastNames.TabIndex = 3;
            this.drpLastNames.SelectedIndexChanged += new System.EventHandler(this.drpLastNames_SelectedIndexChanged);
            // 
            // lblTitle
            // 
            this.lblTitle.Font = new System.Drawing.Font("Arial", 12F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.Location = new System.Drawing.Point(8, 8);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(368, 24);
            this.lblTitle.TabIndex = 4;
            this.lblTitle.Text = "label1";
            // 
            // frmAssignCDSCoder
            // 
            this.AcceptButton = this.btnSave;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(392, 158);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.drpLastNames);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.lblInstructions);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmAssignCDSCoder";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "frmAssignCDSCoder";
            this.ResumeLayout(false);

		}
		#endregion
	}
}
