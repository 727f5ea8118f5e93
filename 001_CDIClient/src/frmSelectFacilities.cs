/*
 * Offers, as a flat list of check boxes all ticked at first, the facilities whose RecID appears in
 * the user's comma-separated FacilityIDList. OK collects the ticked facilities into an ID list and
 * a name list, stores both and returns DialogResult OK. An empty selection is refused and the form
 * stays open. Cancel returns Cancel and leaves both lists "".
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using VELLETRA.Data;
using VELLETRA.CDIMonitorObjects;

namespace CDIClient
{
	/// <summary>
	/// frmSelectFacilities lets a user with more than one facility choose the facilities a report,
	/// export or upload covers. Only the user's own facilities are offered.
	/// </summary>
	public class frmSelectFacilities : ChildFormBase
	{
		#region "Declarations"
			private System.ComponentModel.Container components = null;
			/// <summary>
			/// Both lists stay "" until OK succeeds, so after Cancel the properties return "".
			/// </summary>
			private string selectedFacilitiesIDList = "";
			private string selectedFacilitiesNameList = "";
		#endregion

		private System.Windows.Forms.Label lblTitle;
		private System.Windows.Forms.Label lblInstructions;
		private System.Windows.Forms.TreeView treeFacilities;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;

		#region "Constructor"
			public frmSelectFacilities(DatabaseAccess dbAccess, string errorLogFilePath, CDIMonitorUser cdiMonitorUser, string selectionFor)
			{
				InitializeComponent();

				// selectionFor names the use, for example "Report" gives "Select Report
				// Facilities".
				this.lblTitle.Text = "Select " + selectionFor + " Facilities";

				// One checked node per facility in the user's list; the node keeps its facility.
				string idList = "," + cdiMonitorUser.FacilityIDList.Replace(" ", "") + ",";
				foreach (Facility facility in new Facilities(dbAccess, true))
				{
					// Commas around the list and the ID match whole IDs only: "3, 17" becomes
					// ",3,17,", so facility 7 looks for ",7," and is not found inside 17.
					if (idList.IndexOf("," + facility.RecID.ToString() + ",") >= 0)
					{
						TreeNode node = this.treeFacilities.Nodes.Add(facility.Name);
						node.Tag = facility;
						node.Checked = true;
					}
				}
			}
		#endregion

		#region "Properties"
			/// <summary>
			/// The RecIDs of the checked facilities joined with "," (e.g. "3,7").
			/// </summary>
			public string SelectedFacilitiesIDList
			{
				get { return selectedFacilitiesIDList; }
			}

			/// <summary>
			/// The names of the checked facilities joined with ", " (e.g. "North, South").
			/// </summary>
			public string SelectedFacilitiesNameList
			{
				get { return selectedFacilitiesNameList; }
			}
		#endregion

		#region "Methods"
			private void btnOK_Click(object sender, System.EventArgs e)
			{
				string idList = "";
				string nameList = "";
				// Only top-level nodes are read, and they are the only ones the constructor adds.
				foreach (TreeNode node in this.treeFacilities.Nodes)
				{
					if (node.Checked)
					{
						Facility facility = (Facility)node.Tag;
						idList += facility.RecID.ToString() + ",";
						nameList += facility.Name + ", ";
					}
				}
				// Nothing was ticked: the lists keep their previous values and no DialogResult is
				// set, so the dialog stays open.
				if (idList == "")
				{
					MessageBox.Show("Please select at least one facility.", "CDI Monitor", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}

				// Drop the trailing separators: "3,7," gives "3,7" and "North, South, " gives
				// "North, South".
				selectedFacilitiesIDList = idList.Substring(0, idList.Length - 1);
				selectedFacilitiesNameList = nameList.Substring(0, nameList.Length - 2);
				// Setting DialogResult closes the modal dialog and hands OK back to the caller.
				this.DialogResult = DialogResult.OK;
			}

			private void btnCancel_Click(object sender, System.EventArgs e)
			{
				this.DialogResult = DialogResult.Cancel;
			}
		#endregion

		#region "Component Designer generated code"
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblTitle = new System.Windows.Forms.Label();
			this.lblInstructions = new System.Windows.Forms.Label();
			this.treeFacilities = new System.Windows.Forms.TreeView();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblTitle
			// 
			this.lblTitle.Font = new System.Drawing.Font("Arial", 12F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblTitle.Location = new System.Drawing.Point(16, 8);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(320, 23);
			this.lblTitle.TabIndex = 0;
			this.lblTitle.Text = "Select Facilities";
			// 
			// lblInstructions
			// 
			this.lblInstructions.Location = new System.Drawing.Point(16, 36);
			this.lblInstructions.Name = "lblInstructions";
			this.lblInstructions.Size = new System.Drawing.Size(320, 32);
			this.lblInstructions.TabIndex = 1;
			this.lblInstructions.Text = "Check the facilities to include and click 'OK'.";
			// 
			// treeFacilities
			// 
			this.treeFacilities.CheckBoxes = true;
			this.treeFacilities.ImageIndex = -1;
			this.treeFacilities.Location = new System.Drawing.Point(16, 72);
			this.treeFacilities.Name = "treeFacilities";
			this.treeFacilities.SelectedImageIndex = -1;
			this.treeFacilities.ShowLines = false;
			this.treeFacilities.ShowPlusMinus = false;
			this.treeFacilities.ShowRootLines = false;
			this.treeFacilities.Size = new System.Drawing.Size(320, 200);
			this.treeFacilities.TabIndex = 2;
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(176, 284);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 3;
			this.btnOK.Text = "OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Location = new System.Drawing.Point(261, 284);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 4;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// frmSelectFacilities
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(352, 320);
			this.Controls.Add(this.lblTitle);
			this.Controls.Add(this.lblInstructions);
			this.Controls.Add(this.treeFacilities);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmSelectFacilities";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "CDI Monitor - Select Facilities";
			this.ResumeLayout(false);

		}
		#endregion

		#endregion
	}
}
