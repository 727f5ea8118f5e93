/*
 * Shows a DRG grid with one row each for the Working, CDS, Coder and Final stages, plus a box to
 * look up any other DRG. The constructor loads the DRGSystem by RecID. It adds a row for each
 * stage whose DRG string is not empty, then drops the Severity column when the system's
 * APRSeverityIndicator is false. Lookups reuse PopulateRow with an empty description; that empty
 * description is how it tells a lookup from a stage row. The database connection is closed after
 * the constructor and after each lookup.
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
    /// Summary description for frmDRGDetail.
    /// </summary>
    public class frmDRGDetail : CDIClient.ChildFormBase
    {
        private System.Windows.Forms.Button btnExit;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader columnHeader5;
        private System.Windows.Forms.ListView listView;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btnLookup;
        private System.Windows.Forms.TextBox tbxDRG;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.ComboBox drpSeverity;

        private System.ComponentModel.Container components = null;

        private DatabaseAccess dbAccess;
        private int drgSystemRecID;
        private System.Windows.Forms.Label lblTitle;
        private DRGSystem drgSystem;

        public frmDRGDetail(DatabaseAccess dbAccess, string drgInitial, int severityInitial, string drgCDS, int severityCDS, string drgCoder, int severityCoder, string drgFinal, int severityFinal, int drgSystemRecID)
        {
            InitializeComponent();

            this.dbAccess = dbAccess;
            this.drgSystemRecID = drgSystemRecID;
            // Preselects severity "1" so a lookup always has a value to convert.
            this.drpSeverity.SelectedItem = drpSeverity.Items[0];

            this.drgSystem = new DRGSystem(this.drgSystemRecID, this.dbAccess);
        
            PopulateRow("Working", drgInitial, severityInitial);
            PopulateRow("CDS", drgCDS, severityCDS);
            PopulateRow("Coder", drgCoder, severityCoder);
            PopulateRow("Final", drgFinal, severityFinal);

            // Rows built without severity have four values, which match the four columns left
            // after Severity is removed. The Name column is widened into the freed space.
            if (drgSystem.APRSeverityIndicator == false)
            {
                this.listView.Columns.Remove(columnHeader4);
                this.columnHeader2.Width = 400;
                this.drpSeverity.Visible = false;
                this.groupBox1.Text = "Lookup DRG";
            }

            this.dbAccess.CloseConnection();
        }

        private void PopulateRow(string description, string drgString, int severity)
        {
            //bool used to show MsgBox if the looked up DRG is not found.
            bool process = true;

            // An empty DRG string adds no row and shows no message.
            if (drgString != "")
            {
                DRG drg = new DRG(this.dbAccess, drgSystemRecID, drgString, severity);

                // A RecID above 0 means the DRG exists for this system; the severity is part of
                // the lookup.
                if (drg.RecID > 0)
                {
                    if (drgSystem.APRSeverityIndicator == true)
                    {
                        listView.Items.Add(new ListViewItem(new String[]{description, drg.DRGString, drg.SOI.ToString(), drg.Description, drg.RW.ToString()}));
                    }
                    else
                    {
                        listView.Items.Add(new ListViewItem(new String[] { description, drg.DRGString, drg.Description, drg.RW.ToString() }));
                    }
                }
                else
                {
                    // A stage whose DRG is unknown still gets a row, with "DRG Not Found." and
                    // weight 0.0000. A lookup (empty description) adds no row and shows the
                    // message box below instead. A lookup that finds a DRG adds a row with a blank
                    // first column.
                    if (description != "")
                    {
                        if (drgSystem.APRSeverityIndicator == true)
                        {
                            listView.Items.Add(new ListViewItem(new String[]{description, drgString, severity.ToString(), "DRG Not Found.", "0.0000"}));
                        }
                        else
                        {
                            listView.Items.Add(new ListViewItem(new String[] { description, drgString, "DRG Not Found.", "0.0000" }));
                        }
                    }
                    else
                    {
                        process = false;
                    }
                }

                if (process == false && description == "")
                {
                    MessageBox.Show("The DRG was not found.", "DRG Not Found", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                }
            }
        }

        private void btnExit_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        private void btnLookup_Click(object sender, System.EventArgs e)
        {
            if (this.drgSystem.APRSeverityIndicator == true)
            {
                // The severity items are the strings "1" to "4", so the selected item converts
                // directly to an int.
                PopulateRow("", this.tbxDRG.Text, Convert.ToInt32(this.drpSeverity.SelectedItem.ToString()));
            }
            else
            {
                PopulateRow("", this.tbxDRG.Text, 0);
            }

            this.dbAccess.CloseConnection();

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

        #endregion

        /// <summary>
        /// KeyPreview is set in the designer, so Escape closes the form even while a child control
        /// has focus.
        /// </summary>
        private void frmDRGDetail_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                Close();
            }
        }
		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDRGDetail));
            this.btnExit = new System.Windows.Forms.Button();
            this.listView = new System.Windows.Forms.ListView();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnLookup = new System.Windows.Forms.Button();
            this.tbxDRG = new System.Windows.Forms.TextBox();
            this.drpSeverity = new System.Windows.Forms.ComboBox();
            this.lblTitle = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnExit
            // 
            this.btnExit.Location = new System.Drawing.Point(264, 64);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(75, 23);
            this.btnExit.TabIndex = 0;
            this.btnExit.Text = "Close";
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // listView
            // 
            this.listView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader5,
            this.columnHeader1,
            this.columnHeader4,
            this.columnHeader2,
            this.columnHeader3});
            this.listView.FullRowSelect = true;
            this.listView.GridLines = true;
            this.listView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listView.Location = new System.Drawing.Point(16, 112);
            this.listView.MultiSelect = false;
            this.listView.Name = "listView";
            this.listView.Size = new System.Drawing.Size(560, 128);
            this.listView.TabIndex = 1;
            this.listView.UseCompatibleStateImageBehavior = false;
            this.listView.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "";
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "DRG";
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "Severity";
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Name";
            this.columnHeader2.Width = 316;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Weight";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnLookup);
            this.groupBox1.Controls.Add(this.tbxDRG);
            this.groupBox1.Controls.Add(this.drpSeverity);
            this.groupBox1.Location = new System.Drawing.Point(16, 40);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(232, 56);
            this.groupBox1.TabIndex = 5;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Lookup DRG/Severity";
            // 
            // btnLookup
            // 
            this.btnLookup.Location = new System.Drawing.Point(144, 24);
            this.btnLookup.Name = "btnLookup";
            this.btnLookup.Size = new System.Drawing.Size(75, 23);
            this.btnLookup.TabIndex = 6;
            this.btnLookup.Text = "Lookup";
            this.btnLookup.Click += new System.EventHandler(this.btnLookup_Click);
            // 
            // tbxDRG
            // 
            this.tbxDRG.Location = new System.Drawing.Point(8, 24);
            this.tbxDRG.Name = "tbxDRG";
            this.tbxDRG.Size = new System.Drawing.Size(64, 20);
            this.tbxDRG.TabIndex = 5;
            this.tbxDRG.Leave += new System.EventHandler(this.txtDRG_Leave);
            // 
            // drpSeverity
            // 
            this.drpSeverity.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4"});
            this.drpSeverity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.drpSeverity.Location = new System.Drawing.Point(88, 24);
            this.drpSeverity.Name = "drpSeverity";
            this.drpSeverity.Size = new System.Drawing.Size(48, 21);
            this.drpSeverity.TabIndex = 6;
            // 
            // lblTitle
            // 
            this.lblTitle.Font = new System.Drawing.Font("Arial", 12F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblTitle.Location = new System.Drawing.Point(16, 8);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(560, 23);
            this.lblTitle.TabIndex = 6;
            this.lblTitle.Text = "DRG Detail";
            // 
            // frmDRGDetail
            // 
            this.AcceptButton = this.btnExit;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(594, 255);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.listView);
            this.Controls.Add(this.btnExit);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(600, 280);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(600, 280);
            this.Name = "frmDRGDetail";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "DRG Detail";
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.frmDRGDetail_KeyUp);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }
		#endregion

        /// <summary>
        /// Pads the DRG to three characters when the box loses focus. For example, "5" becomes
        /// "005", which is then three long and skips the second check; "42" becomes "042".
        /// </summary>
        private void txtDRG_Leave(object sender, System.EventArgs e)
        {
            if (this.tbxDRG.Text.Length == 1)
            {
                this.tbxDRG.Text = "00" + this.tbxDRG.Text;
            }
            if (this.tbxDRG.Text.Length == 2)
            {
                this.tbxDRG.Text = "0" + this.tbxDRG.Text;
            }
        }
    }
}
