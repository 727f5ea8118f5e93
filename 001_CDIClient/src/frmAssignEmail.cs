/*
 * Edits and saves the Email of one person record: a physician, CDS, coder or quality reviewer,
 * picked as the first non-null constructor argument in that order. The constructor binds the text
 * box to that object's Email and fills in the title, labels and instructions. Save pushes the
 * typed text into the object, then calls its Save with the user name. On success the form sets
 * DialogResult OK; on failure it shows the object's Error and stays open. Cancel closes the form
 * without calling Save.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Threading;
using VELLETRA;
using VELLETRA.Data;
using VELLETRA.Collections;
using VELLETRA.CDIMonitorObjects;

namespace CDIClient
{
    /// <summary>
    /// frmAssignEmail assigns an email address to a physician.  For physicians, they must have one of these to be
    /// able to retrieve queries.
    /// </summary>
    public class frmAssignEmail : ChildFormBase
    {
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtEmailAddress;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnCancel;
        private System.ComponentModel.Container components = null;
        private Physician physician;
        private CDS cds;
        private Coder coder;
        private QualityReviewer qualityReviewer;
        private System.Windows.Forms.Label lblPosition;
        private System.Windows.Forms.Label lblPositionData;
        private System.Windows.Forms.Label lblInstructions;
        private System.Windows.Forms.Label lblTitle;
        private string userName;

        /// <summary>
        /// Create an instance of frmAssignEmail
        /// </summary>
        /// <param name="physician">The physician to assign an email address.</param>
        public frmAssignEmail(Physician physician, CDS cds, Coder coder, string userName, QualityReviewer qualityReviewer)
        {
            InitializeComponent();
            this.physician = physician;
            this.cds = cds;
            this.coder = coder;
            this.userName = userName;
            this.qualityReviewer = qualityReviewer;
            // The {0} placeholder is filled with the role in each branch, so "Physician" gives
            // "Please enter a Physician email address.  To save ...".
            string instructions = "Please enter a {0} email address.  To save and send query notification click 'Save'.  To skip query notification click 'Cancel / Skip Email'.";
            //The binding here is simply so that if the user clicks CLOSE instead of SAVE it's easier
            //to do the cleanup.
            if (physician != null)
            {
                // The text box starts with the object's current Email, and edits flow back into
                // that object. If all four arguments are null, nothing is bound and the designer's
                // physician wording stays on screen.
                this.txtEmailAddress.DataBindings.Add("Text", this.physician, "Email");
                this.Text = "CDI Monitor - Physician Email";
                this.lblTitle.Text = "Please Enter a Physician Email Address";
                this.lblPosition.Text = "Physician:";
                this.lblPositionData.Text = this.physician.LastName;
                this.lblInstructions.Text = String.Format(instructions, "Physician");
            }
            else if (cds != null)
            {
                this.txtEmailAddress.DataBindings.Add("Text", this.cds, "Email");
                this.Text = "CDI Monitor - CDS Email";
                this.lblTitle.Text = "Please Enter a CDS Email Address";
                this.lblPosition.Text = "CDS:";
                this.lblPositionData.Text = this.cds.LastName;
                this.lblInstructions.Text = String.Format(instructions, "CDS");
            }
            else if (coder != null)
            {
                this.txtEmailAddress.DataBindings.Add("Text", this.coder, "Email");
                this.Text = "CDI Monitor - Coder Email";
                this.lblTitle.Text = "Please Enter a Coder Email Address";
                this.lblPosition.Text = "Coder:";
                this.lblPositionData.Text = this.coder.LastName;
                this.lblInstructions.Text = String.Format(instructions, "Coder");
            }
            else if (this.qualityReviewer != null)
            {
                this.txtEmailAddress.DataBindings.Add("Text", this.qualityReviewer, "Email");
                this.Text = "CDI Monitor - Quality Reviewer Email";
                this.lblTitle.Text = "Please Enter a Quality Reviewer Email Address";
                this.lblPosition.Text = "Quality Reviewer:";
                // Quality reviewers are shown by Name, where the other three roles use LastName.
                this.lblPositionData.Text = this.qualityReviewer.Name;
                this.lblInstructions.Text = String.Format(instructions, "Quality Reviewer");
            }

        }

        private void btnSave_Click(object sender, System.EventArgs e)
        {
            // Only an exactly empty string is rejected here; text made only of spaces still goes
            // on to the object's Save.
            if(this.txtEmailAddress.Text == "")
            {
                MessageBox.Show("Please enter an email address.", "Email Address Required.");
                return;
            }

            if (this.physician != null)
            {
                // EndCurrentEdit commits the text box value into the bound Email before Save runs.
                // Without it, Save could store the value held before the edit.
                this.BindingContext[this.physician].EndCurrentEdit();

                // Setting DialogResult closes a form shown with ShowDialog. On a failed save the
                // form stays open so the user can correct the address and try again.
                if(this.physician.Save(this.userName))
                    this.DialogResult = DialogResult.OK;
                else
                    MessageBox.Show("Please correct the following errors:\n\n" + this.physician.Error, "Invalid Save");
            }
            else if (this.cds != null)
            {
                this.BindingContext[this.cds].EndCurrentEdit();

                if (this.cds.Save(this.userName))
                    this.DialogResult = DialogResult.OK;
                else
                    MessageBox.Show("Please correct the following errors:\n\n" + this.cds.Error, "Invalid Save");

            }
            else if (this.coder != null)
            {
                this.BindingContext[this.coder].EndCurrentEdit();
                
                if (this.coder.Save(this.userName))
                    this.DialogResult = DialogResult.OK;
                else
                    MessageBox.Show("Please correct the following errors:\n\n" + this.coder.Error, "Invalid Save");


            }
            else if (this.qualityReviewer != null)
            {
                this.BindingContext[this.qualityReviewer].EndCurrentEdit();

                if (this.qualityReviewer.Save(this.userName))
                    this.DialogResult = DialogResult.OK;
                else
                    MessageBox.Show("Please correct the following errors:\n\n" + this.qualityReviewer.Error, "Invalid Save");
            }
        }

        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            // The designer also gives this button DialogResult.Cancel, so a modal caller gets
            // Cancel; no Save call is made on this path.
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if(components != null)
                {
                    components.Dispose();

                }
            }
            base.Dispose(disposing);
        }

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmAssignEmail));
            this.lblInstructions = new System.Windows.Forms.Label();
            this.lblPosition = new System.Windows.Forms.Label();
            this.lblPositionData = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.txtEmailAddress = new System.Windows.Forms.TextBox();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.lblTitle = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblInstructions
            // 
            this.lblInstructions.Location = new System.Drawing.Point(16, 40);
            this.lblInstructions.Name = "lblInstructions";
            this.lblInstructions.Size = new System.Drawing.Size(360, 40);
            this.lblInstructions.TabIndex = 0;
            this.lblInstructions.Text = "Please enter a {0} email address.  To save and send query notification click \'Sav" +
                "e\'.  To skip query notification click \'Cancel / Skip Email\'.";
            // 
            // lblPosition
            // 
            this.lblPosition.Location = new System.Drawing.Point(16, 88);
            this.lblPosition.Name = "lblPosition";
            this.lblPosition.Size = new System.Drawing.Size(64, 16);
            this.lblPosition.TabIndex = 1;
            this.lblPosition.Text = "Physician:";
            // 
            // lblPositionData
            // 
            this.lblPositionData.Location = new System.Drawing.Point(104, 88);
            this.lblPositionData.Name = "lblPositionData";
            this.lblPositionData.Size = new System.Drawing.Size(272, 16);
            this.lblPositionData.TabIndex = 2;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(16, 120);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(80, 16);
            this.label3.TabIndex = 3;
            this.label3.Text = "Email Address:";
            // 
            // txtEmailAddress
            // 
            this.txtEmailAddress.Location = new System.Drawing.Point(96, 120);
            this.txtEmailAddress.Name = "txtEmailAddress";
            this.txtEmailAddress.Size = new System.Drawing.Size(280, 20);
            this.txtEmailAddress.TabIndex = 4;
            this.txtEmailAddress.Text = "";
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(64, 152);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(128, 23);
            this.btnSave.TabIndex = 5;
            this.btnSave.Text = "Save";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(208, 152);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(128, 23);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "Cancel / Skip Email";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // lblTitle
            // 
            this.lblTitle.Font = new System.Drawing.Font("Arial", 12F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblTitle.Location = new System.Drawing.Point(16, 8);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(360, 23);
            this.lblTitle.TabIndex = 7;
            this.lblTitle.Text = "Please Enter a Physician Email Address";
            // 
            // frmAssignEmail
            // 
            this.AcceptButton = this.btnSave;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(392, 189);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.txtEmailAddress);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.lblPositionData);
            this.Controls.Add(this.lblPosition);
            this.Controls.Add(this.lblInstructions);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(400, 216);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(400, 216);
            this.Name = "frmAssignEmail";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "CDI Monitor - Physician Email";
            this.ResumeLayout(false);

        }
		#endregion
    }
}
