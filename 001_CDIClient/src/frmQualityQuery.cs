/*
 * Shows a dialog for adding or editing one QualityQuery. The constructor stores the caller's
 * query, physician and criteria collections, and fills the fixed response choices. SetBindings
 * then binds most controls straight to the query's properties and fills the physician and criteria
 * dropdowns by hand. Those two dropdowns hold display strings (last names, criteria text), and
 * their change handlers map the chosen string back to a RecID on the query by scanning the shared
 * collections. The RecIDs are written the moment a selection changes, so they reach the query even
 * if the dialog is then cancelled. Save closes with OK only when the query's own Validate passes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

using VELLETRA.CDIMonitorObjects;
using VELLETRA.Data;

namespace CDIClient
{
	public class frmQualityQuery : ChildFormBase
	{
		private System.ComponentModel.Container components = null;
        private Label lblTitle;
        private Label lblQueryDate;
        private TextBox txtQueryDate;
        private Label lblReviewer;
        private TextBox txtReviewer;
        private Label lblQueryType;
        private TextBox txtQueryType;
        private Label lblPhysician;
        private ComboBox drpPhysician;
        private Label lblQualityCriteria;
        private ComboBox drpQualityCriteria;
        private CheckBox cbxCriteriaMet;
        private Button btnPhysicianLookup;
        private Label lblNote;
        private TextBox txtNote;
        private Label lblResponseDate;
        private ComboBox drpResponse;
        private Label lblResponse;
        private TextBox txtResponseDate;
        private GroupBox groupBox1;
        private Button btnSave;
        private Button btnCancel;
        private Label lblEmailDate;
        private TextBox txtEmailDate;
        private Label label1;
        private TextBox txtEmailMessage;
        private QualityQuery qualityQuery = null;
        /// <summary>
        /// The caller's collection, used directly rather than copied. LoadPhysicianDropdown removes
        /// inactive entries from it and may add one, so the caller sees those changes.
        /// </summary>
        private Physicians physicians = null;
        private QualityCriterias qualityCriterias = null;
		private DatabaseAccess dbAccess = null;
		private int facilityRecID;
		private Parameters parameters = null;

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

		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmQualityQuery));
            this.lblTitle = new System.Windows.Forms.Label();
            this.lblQueryDate = new System.Windows.Forms.Label();
            this.txtQueryDate = new System.Windows.Forms.TextBox();
            this.lblReviewer = new System.Windows.Forms.Label();
            this.txtReviewer = new System.Windows.Forms.TextBox();
            this.lblQueryType = new System.Windows.Forms.Label();
            this.txtQueryType = new System.Windows.Forms.TextBox();
            this.lblPhysician = new System.Windows.Forms.Label();
            this.drpPhysician = new System.Windows.Forms.ComboBox();
            this.lblQualityCriteria = new System.Windows.Forms.Label();
            this.drpQualityCriteria = new System.Windows.Forms.ComboBox();
            this.cbxCriteriaMet = new System.Windows.Forms.CheckBox();
            this.btnPhysicianLookup = new System.Windows.Forms.Button();
            this.lblNote = new System.Windows.Forms.Label();
            this.txtNote = new System.Windows.Forms.TextBox();
            this.lblResponseDate = new System.Windows.Forms.Label();
            this.drpResponse = new System.Windows.Forms.ComboBox();
            this.lblResponse = new System.Windows.Forms.Label();
            this.txtResponseDate = new System.Windows.Forms.TextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.lblEmailDate = new System.Windows.Forms.Label();
            this.txtEmailDate = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtEmailMessage = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.Font = new System.Drawing.Font("Arial", 12F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.Location = new System.Drawing.Point(4, 16);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(544, 23);
            this.lblTitle.TabIndex = 6;
            this.lblTitle.Text = "Add/Edit Quality Measure Query ";
            // 
            // lblQueryDate
            // 
            this.lblQueryDate.AutoSize = true;
            this.lblQueryDate.Location = new System.Drawing.Point(8, 48);
            this.lblQueryDate.Name = "lblQueryDate";
            this.lblQueryDate.Size = new System.Drawing.Size(64, 13);
            this.lblQueryDate.TabIndex = 8;
            this.lblQueryDate.Text = "Query Date:";
            // 
            // txtQueryDate
            // 
            this.txtQueryDate.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.txtQueryDate.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtQueryDate.Enabled = false;
            this.txtQueryDate.Location = new System.Drawing.Point(77, 45);
            this.txtQueryDate.Name = "txtQueryDate";
            this.txtQueryDate.Size = new System.Drawing.Size(152, 20);
            this.txtQueryDate.TabIndex = 9;
            // 
            // lblReviewer
            // 
            this.lblReviewer.AutoSize = true;
            this.lblReviewer.Location = new System.Drawing.Point(235, 48);
            this.lblReviewer.Name = "lblReviewer";
            this.lblReviewer.Size = new System.Drawing.Size(56, 13);
            this.lblReviewer.TabIndex = 10;
            this.lblReviewer.Text = "Issued By:";
            // 
            // txtReviewer
            // 
            this.txtReviewer.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.txtReviewer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtReviewer.Enabled = false;
            this.txtReviewer.Location = new System.Drawing.Point(297, 45);
            this.txtReviewer.Name = "txtReviewer";
            this.txtReviewer.Size = new System.Drawing.Size(176, 20);
            this.txtReviewer.TabIndex = 11;
            // 
            // lblQueryType
            // 
            this.lblQueryType.AutoSize = true;
            this.lblQueryType.Location = new System.Drawing.Point(479, 47);
            this.lblQueryType.Name = "lblQueryType";
            this.lblQueryType.Size = new System.Drawing.Size(65, 13);
            this.lblQueryType.TabIndex = 12;
            this.lblQueryType.Text = "Query Type:";
            // 
            // txtQueryType
            // 
            this.txtQueryType.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.txtQueryType.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtQueryType.Enabled = false;
            this.txtQueryType.Location = new System.Drawing.Point(550, 45);
            this.txtQueryType.Name = "txtQueryType";
            this.txtQueryType.Size = new System.Drawing.Size(100, 20);
            this.txtQueryType.TabIndex = 13;
            // 
            // lblPhysician
            // 
            this.lblPhysician.AutoSize = true;
            this.lblPhysician.Location = new System.Drawing.Point(8, 102);
            this.lblPhysician.Name = "lblPhysician";
            this.lblPhysician.Size = new System.Drawing.Size(55, 13);
            this.lblPhysician.TabIndex = 14;
            this.lblPhysician.Text = "Physician:";
            // 
            // drpPhysician
            // 
            this.drpPhysician.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.drpPhysician.FormattingEnabled = true;
            this.drpPhysician.Location = new System.Drawing.Point(92, 98);
            this.drpPhysician.Name = "drpPhysician";
            this.drpPhysician.Size = new System.Drawing.Size(411, 21);
            this.drpPhysician.TabIndex = 1;
            this.drpPhysician.SelectedIndexChanged += new System.EventHandler(this.drpPhysician_SelectedIndexChanged);
            // 
            // lblQualityCriteria
            // 
            this.lblQualityCriteria.AutoSize = true;
            this.lblQualityCriteria.Location = new System.Drawing.Point(8, 137);
            this.lblQualityCriteria.Name = "lblQualityCriteria";
            this.lblQualityCriteria.Size = new System.Drawing.Size(77, 13);
            this.lblQualityCriteria.TabIndex = 16;
            this.lblQualityCriteria.Text = "Quality Criteria:";
            // 
            // drpQualityCriteria
            // 
            this.drpQualityCriteria.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.drpQualityCriteria.FormattingEnabled = true;
            this.drpQualityCriteria.Location = new System.Drawing.Point(92, 134);
            this.drpQualityCriteria.Name = "drpQualityCriteria";
            this.drpQualityCriteria.Size = new System.Drawing.Size(558, 21);
            this.drpQualityCriteria.TabIndex = 3;
            this.drpQualityCriteria.SelectedIndexChanged += new System.EventHandler(this.drpQualityCriteria_SelectedIndexChanged);
            // 
            // cbxCriteriaMet
            // 
            this.cbxCriteriaMet.AutoSize = true;
            this.cbxCriteriaMet.Location = new System.Drawing.Point(545, 101);
            this.cbxCriteriaMet.Name = "cbxCriteriaMet";
            this.cbxCriteriaMet.Size = new System.Drawing.Size(105, 17);
            this.cbxCriteriaMet.TabIndex = 8;
            this.cbxCriteriaMet.Text = "Criteria Not Met?";
            this.cbxCriteriaMet.UseVisualStyleBackColor = true;
            // 
            // btnPhysicianLookup
            // 
            this.btnPhysicianLookup.Image = ((System.Drawing.Image)(resources.GetObject("btnPhysicianLookup.Image")));
            this.btnPhysicianLookup.Location = new System.Drawing.Point(509, 97);
            this.btnPhysicianLookup.Name = "btnPhysicianLookup";
            this.btnPhysicianLookup.Size = new System.Drawing.Size(21, 21);
            this.btnPhysicianLookup.TabIndex = 2;
            this.btnPhysicianLookup.UseVisualStyleBackColor = true;
            this.btnPhysicianLookup.Click += new System.EventHandler(this.btnPhysicianLookup_Click);
            // 
            // lblNote
            // 
            this.lblNote.AutoSize = true;
            this.lblNote.Location = new System.Drawing.Point(8, 168);
            this.lblNote.Name = "lblNote";
            this.lblNote.Size = new System.Drawing.Size(64, 13);
            this.lblNote.TabIndex = 20;
            this.lblNote.Text = "Query Note:";
            // 
            // txtNote
            // 
            this.txtNote.Location = new System.Drawing.Point(92, 165);
            this.txtNote.MaxLength = 400;
            this.txtNote.Multiline = true;
            this.txtNote.Name = "txtNote";
            this.txtNote.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtNote.Size = new System.Drawing.Size(558, 40);
            this.txtNote.TabIndex = 5;
            // 
            // lblResponseDate
            // 
            this.lblResponseDate.AutoSize = true;
            this.lblResponseDate.Location = new System.Drawing.Point(4, 215);
            this.lblResponseDate.Name = "lblResponseDate";
            this.lblResponseDate.Size = new System.Drawing.Size(84, 13);
            this.lblResponseDate.TabIndex = 22;
            this.lblResponseDate.Text = "Response Date:";
            // 
            // drpResponse
            // 
            this.drpResponse.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.drpResponse.FormattingEnabled = true;
            this.drpResponse.Location = new System.Drawing.Point(282, 211);
            this.drpResponse.Name = "drpResponse";
            this.drpResponse.Size = new System.Drawing.Size(368, 21);
            this.drpResponse.TabIndex = 7;
            // 
            // lblResponse
            // 
            this.lblResponse.AutoSize = true;
            this.lblResponse.Location = new System.Drawing.Point(218, 215);
            this.lblResponse.Name = "lblResponse";
            this.lblResponse.Size = new System.Drawing.Size(58, 13);
            this.lblResponse.TabIndex = 24;
            this.lblResponse.Text = "Response:";
            // 
            // txtResponseDate
            // 
            this.txtResponseDate.Location = new System.Drawing.Point(92, 212);
            this.txtResponseDate.Name = "txtResponseDate";
            this.txtResponseDate.Size = new System.Drawing.Size(120, 20);
            this.txtResponseDate.TabIndex = 6;
            // 
            // groupBox1
            // 
            this.groupBox1.Location = new System.Drawing.Point(11, 73);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(639, 10);
            this.groupBox1.TabIndex = 26;
            this.groupBox1.TabStop = false;
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(92, 243);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 9;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(173, 243);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 10;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // lblEmailDate
            // 
            this.lblEmailDate.AutoSize = true;
            this.lblEmailDate.Location = new System.Drawing.Point(4, 287);
            this.lblEmailDate.Name = "lblEmailDate";
            this.lblEmailDate.Size = new System.Drawing.Size(61, 13);
            this.lblEmailDate.TabIndex = 29;
            this.lblEmailDate.Text = "Email Date:";
            // 
            // txtEmailDate
            // 
            this.txtEmailDate.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.txtEmailDate.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtEmailDate.Enabled = false;
            this.txtEmailDate.Location = new System.Drawing.Point(92, 284);
            this.txtEmailDate.Name = "txtEmailDate";
            this.txtEmailDate.Size = new System.Drawing.Size(137, 20);
            this.txtEmailDate.TabIndex = 30;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(4, 315);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(81, 13);
            this.label1.TabIndex = 31;
            this.label1.Text = "Email Message:";
            // 
            // txtEmailMessage
            // 
            this.txtEmailMessage.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.txtEmailMessage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtEmailMessage.Location = new System.Drawing.Point(92, 310);
            this.txtEmailMessage.MaxLength = 400;
            this.txtEmailMessage.Multiline = true;
            this.txtEmailMessage.Name = "txtEmailMessage";
            this.txtEmailMessage.ReadOnly = true;
            this.txtEmailMessage.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtEmailMessage.Size = new System.Drawing.Size(558, 80);
            this.txtEmailMessage.TabIndex = 32;
            // 
            // frmQualityQuery
            // 
            this.AcceptButton = this.btnSave;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(662, 400);
            this.Controls.Add(this.txtEmailMessage);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtEmailDate);
            this.Controls.Add(this.lblEmailDate);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.txtResponseDate);
            this.Controls.Add(this.lblResponse);
            this.Controls.Add(this.drpResponse);
            this.Controls.Add(this.lblResponseDate);
            this.Controls.Add(this.txtNote);
            this.Controls.Add(this.lblNote);
            this.Controls.Add(this.btnPhysicianLookup);
            this.Controls.Add(this.cbxCriteriaMet);
            this.Controls.Add(this.drpQualityCriteria);
            this.Controls.Add(this.lblQualityCriteria);
            this.Controls.Add(this.drpPhysician);
            this.Controls.Add(this.lblPhysician);
            this.Controls.Add(this.txtQueryType);
            this.Controls.Add(this.lblQueryType);
            this.Controls.Add(this.txtReviewer);
            this.Controls.Add(this.lblReviewer);
            this.Controls.Add(this.txtQueryDate);
            this.Controls.Add(this.lblQueryDate);
            this.Controls.Add(this.lblTitle);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmQualityQuery";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Quality Measure Query";
            this.ResumeLayout(false);
            this.PerformLayout();

		}

		/// <summary>
		/// InitializeComponent must run first because SetBindings attaches bindings to the controls
		/// it creates.
		/// </summary>
		public frmQualityQuery(DatabaseAccess dbAccess, QualityQuery query, Physicians physicians, QualityCriterias qualityCriterias, int facilityRecID, Parameters parameters)
		{
			InitializeComponent();

			this.dbAccess = dbAccess;
			this.qualityQuery = query;
			this.physicians = physicians;
			this.qualityCriterias = qualityCriterias;
			this.facilityRecID = facilityRecID;
			this.parameters = parameters;

            // The response items are added before SetBindings so that the SelectedItem binding to
            // Response can find a matching item.
            drpResponse.Items.Add("Awaiting");
            drpResponse.Items.Add("Documentation Updated");            
            drpResponse.Items.Add("Documentation Not Updated");
            drpResponse.Items.Add("No Response");            

            SetBindings();

            // The email date and message controls sit at y=284 and below. A height of 303 cuts
            // them off when email is disabled, and 427 shows them.
            if (!parameters.QualityMeasureQueryEmailEnabled)
            {
                Size = new Size(670, 303);
            }
            else
            {
                Size = new Size(670, 427);
            }
		}

        /// <summary>
        /// The physician and criteria dropdowns are not data-bound: they are loaded by hand, and
        /// their change handlers write the RecIDs.
        /// </summary>
        private void SetBindings()
        {
            txtReviewer.DataBindings.Add("Text", qualityQuery, "QueriedByName");

            txtQueryType.DataBindings.Add("Text", qualityQuery, "QueryType");
           
            txtNote.DataBindings.Add("Text", qualityQuery, "Note");

            txtEmailMessage.DataBindings.Add("Text", qualityQuery, "SentEmailMessage");
           
            drpResponse.DataBindings.Add("SelectedItem", qualityQuery, "Response");            

            cbxCriteriaMet.DataBindings.Add("Checked", qualityQuery, "QualityCriteriaNotMetIndicator");
 
            LoadPhysicianDropdown();
            LoadQualityCriteriaDropdown();

            // Each date binding routes through FormatBoundDate, so the box shows only the short
            // date. No Parse handler is attached.
            Binding queryDateBinding = new Binding("Text", qualityQuery, "QueryDate");
            queryDateBinding.Format += new ConvertEventHandler(FormatBoundDate);
            txtQueryDate.DataBindings.Add(queryDateBinding);

            Binding responseDateBinding = new Binding("Text", qualityQuery, "ResponseDate");
            responseDateBinding.Format += new ConvertEventHandler(FormatBoundDate);
            txtResponseDate.DataBindings.Add(responseDateBinding);

            Binding emailDateBinding = new Binding("Text", qualityQuery, "EmailDate");
            emailDateBinding.Format += new ConvertEventHandler(FormatBoundDate);
            txtEmailDate.DataBindings.Add(emailDateBinding);
        }

        public QualityQuery QualityQuery
        {
            get
            {
                return this.qualityQuery;
            }
        }

        private void LoadQualityCriteriaDropdown()
        {
            // The handler is detached so that clearing and programmatic selection during loading
            // do not write a RecID back into the query.
            drpQualityCriteria.SelectedIndexChanged -= new EventHandler(drpQualityCriteria_SelectedIndexChanged);

            drpQualityCriteria.Items.Clear();
            //*** Must put entire list of loaded quality criteria in the dropdown
            foreach (QualityCriteria qc in qualityCriterias)
            {
                drpQualityCriteria.Items.Add(qc.Criteria);
            }

            //select the query's criteria in the dropdown
            bool found = false;
            // The match is by RecID, but the selection is made by text, so the dropdown selects
            // the first item with that criteria text.
            foreach (QualityCriteria qc in qualityCriterias)
            {
                if (qc.RecID == qualityQuery.QualityCriteriaRecID)
                {
                    drpQualityCriteria.SelectedItem = qc.Criteria;
                    found = true;
                }
            }
            if (!found)
            {
                // The query's criterion is not in the supplied list, so it is loaded from the
                // database by RecID. A RecID of 0 after loading is treated as not found.
                QualityCriteria qc = new QualityCriteria(qualityQuery.QualityCriteriaRecID, dbAccess);
                if (qc.RecID != 0)
                {
                    // It is added to the shared collection too, so the change handler can map its
                    // text back to this RecID.
                    qualityCriterias.Add(qc);
                    drpQualityCriteria.Items.Add(qc.Criteria);
                    drpQualityCriteria.SelectedItem = qc.Criteria;
                    found = true;
                }
                else
                {
                    drpQualityCriteria.SelectedIndex = -1;
                    drpQualityCriteria.SelectedItem = null;
                    drpQualityCriteria.Text = "";
                }
            }

            // The handler is reattached before the single-item default below, so selecting index 0
            // there fires it. With one criterion and no match, that criterion's RecID is written
            // into the query.
            drpQualityCriteria.SelectedIndexChanged += new EventHandler(drpQualityCriteria_SelectedIndexChanged);

            //default to the only option if there is just one          
            if (drpQualityCriteria.Items.Count == 1 && drpQualityCriteria.SelectedIndex == -1)
            {
                drpQualityCriteria.SelectedIndex = 0;
            }

        }

        private void LoadPhysicianDropdown()
        {
            drpPhysician.SelectedIndexChanged -= new EventHandler(drpPhysician_SelectedIndexChanged);

            drpPhysician.Items.Clear();
            foreach (Physician p in physicians)
            {
                drpPhysician.Items.Add(p.LastName);
            }
            Physician p2 = null;
            Physicians physiciansRemove = new Physicians();
            bool found = false;
            // Inactive physicians are kept only when they are the query's own. The others are
            // gathered into a separate list and removed after this scan, not during it.
            foreach (Physician p in physicians)
            {
                //*** inactive physicians other than the query's own are added to the remove list
                //*** so that they are removed from the dropdown and the physicians object
                if (p.RecID != qualityQuery.PhysicianRecID && p.Inactive)
                {
                    physiciansRemove.Add(p);
                }
                if (p.RecID == qualityQuery.PhysicianRecID)
                {
                    drpPhysician.SelectedItem = p.LastName;
                    found = true;
                }
            }
            foreach (Physician p in physiciansRemove)
            {
                physicians.Remove(p);
                // Items hold last names only, so this removes the first entry with the same last
                // name. The break stops enumerating Items right after the removal.
                foreach (string lastNameString in drpPhysician.Items)
                {
                    if (p.LastName == lastNameString)
                    {
                        drpPhysician.Items.Remove(lastNameString);
                        break;
                    }
                }
            }


            if (!found)
            {
                // This is the same fallback as for criteria: the query's physician is not in the
                // list, so it is loaded by RecID and a RecID of 0 counts as not found.
                p2 = new Physician(qualityQuery.PhysicianRecID, dbAccess);
                if (p2.RecID != 0)
                {
                    //*** found physician, so add to the collection and add physician and select in in drop down
                    physicians.Add(p2);
                    drpPhysician.Items.Add(p2.LastName);
                    drpPhysician.SelectedItem = p2.LastName;
                    found = true;
                }
                else
                {
                    //*** physician didn't load, rare, and just clean up drop down
                    drpPhysician.SelectedIndex = -1;
                    drpPhysician.SelectedItem = null;
                    drpPhysician.Text = "";
                }
            }

            drpPhysician.SelectedIndexChanged += new EventHandler(drpPhysician_SelectedIndexChanged);

            //default to the only option if there is just one          
            if (drpPhysician.Items.Count == 1 && drpPhysician.SelectedIndex == -1)
            {
                drpPhysician.SelectedIndex = 0;
            }

        }

        /// <summary>
        /// Mapping is by last name, so when two physicians share one, the first in the collection
        /// supplies the RecID.
        /// </summary>
        private void drpPhysician_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            //if something was selected, search for matching physician name in collection and update bound query object
            if (drpPhysician.SelectedItem.ToString() != "")
            {
                foreach (Physician p in physicians)
                {
                    if (p.LastName == drpPhysician.SelectedItem.ToString())
                    {
                        qualityQuery.PhysicianRecID = p.RecID;
                        break;
                    }
                }
            }        
        }

        /// <summary>
        /// Mapping is by criteria text; the first criterion in the collection with equal text
        /// supplies the RecID.
        /// </summary>
        private void drpQualityCriteria_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            //if something was selected, search for matching criteria in collection and update bound query object
            if (drpQualityCriteria.SelectedItem.ToString() != "")
            {
                foreach (QualityCriteria qc in qualityCriterias)
                {
                    if (qc.Criteria == drpQualityCriteria.SelectedItem.ToString())
                    {
                        qualityQuery.QualityCriteriaRecID = qc.RecID;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// This only changes what is displayed. An empty value is left as is. A value that
        /// Convert.ToDateTime rejects is also left unchanged, because the exception is swallowed.
        /// Otherwise the "d" pattern keeps the date and drops any time portion.
        /// </summary>
        private void FormatBoundDate(object sender, ConvertEventArgs e)
        {
            //*** this function formats a date to short date format ***
            if (e.Value.ToString() == "")
            {
                return;
            }

            try
            {
                DateTime dt = Convert.ToDateTime(e.Value);
                e.Value = dt.ToString("d");
            }
            catch (System.Exception)
            {
            }
        }

        private void btnPhysicianLookup_Click(object sender, EventArgs e)
        {
            // The lookup dialog is modal. Its list box items are treated as Physician objects when
            // read afterwards.
            frmLookup dlg = new frmLookup(this.dbAccess, this.facilityRecID);
            dlg.StartPosition = FormStartPosition.CenterParent;
            dlg.ShowDialog(this);
            // The pick takes effect only when its last name is already in the dropdown. Inactive
            // physicians removed earlier therefore cannot be selected here. Setting SelectedItem
            // fires the change handler, which updates PhysicianRecID.
            if (dlg.lbxItems.SelectedIndex != -1)
            {
                foreach (string lastName in drpPhysician.Items)
                {
                    if (lastName == ((Physician)(dlg.lbxItems.SelectedItem)).LastName)
                    {
                        drpPhysician.SelectedItem = lastName;
                        break;
                    }
                }
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // Validation is left to the query object. On failure the dialog stays open and shows
            // the query's Error text beneath the heading line.
            if (qualityQuery.Validate() == true)
            {
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            else
            {
                MessageBox.Show("Please correct the following errors:\n\n" + qualityQuery.Error, 
                                "Quality Query Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // The result is set explicitly before closing, so callers see Cancel whether this
            // button or the form's CancelButton mapping triggered it.
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
	}
}
