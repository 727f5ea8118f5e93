/*
 * Edits the application parameters object through a tabbed settings form and builds fixed-position
 * import profiles for admission, billing and payment files. Most general, email and quality fields
 * are two-way data-bound to the parameters in the constructor, while the two log-retention boxes
 * are filled by hand and only written back, after range checks, when OK is pressed. Import setup
 * runs in a set order: choosing a profile type (ProfileSelected) sets selectedProfile, showing the
 * Data Mapping sub-tab (DataMappingSelected) validates the file location and loads the file
 * through ApplyProfileData, clicks in the preview add column boundaries, and Save serialises all
 * profiles into parameters.ImportConfigurationXml. The ImportFile instance, the Profiles
 * collection, selectedProfile and the two import flags are shared state that most import methods
 * read or replace.
 */
namespace CDIClient {
    using System;
    using System.IO;
    using System.Diagnostics;
    using System.Drawing;
    using System.ComponentModel;
    using System.Windows.Forms;
    using System.Xml;

    using VELLETRA;
    using VELLETRA.Collections;
    using VELLETRA.CDIMonitorObjects;
    using VELLETRA.Products.HP3Import;
    using VELLETRA.IO.FTP;


    /// <summary>
    /// Application settings form.
    /// </summary>
    public class frmSetup : ChildFormBase {
        System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.Button btnExit;
        private System.Windows.Forms.TextBox tbxNoReponse;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.CheckBox cbxMedRec;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.TextBox tbxretroqryperday;
        private System.Windows.Forms.TextBox tbxphyresponserate;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox tbxconRvwDay;
        private System.Windows.Forms.TextBox tbxconqryperday;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox tbxAgreementRate;
        private System.Windows.Forms.Label lblWeights;
        private System.Windows.Forms.TabPage tabGeneralParameters;
        private System.Windows.Forms.TabPage tabEmailConfiguration;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton radSMTPEmail;
        private System.Windows.Forms.CheckBox cbxEnableQueryEmail;
        private System.Windows.Forms.RadioButton radMAPIEmail;
        private System.Windows.Forms.GroupBox grpSMTPEmail;
        private System.Windows.Forms.Label lblSmtpServer;
        private System.Windows.Forms.GroupBox grpMapiEmail;
        private System.Windows.Forms.Label lblMapiProfile;
        private System.Windows.Forms.Label lblMapiPassword;
        private System.Windows.Forms.TextBox txtSmtpServer;
        private System.Windows.Forms.TextBox txtMapiProfile;
        private System.Windows.Forms.TextBox txtMapiPassword;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Button btnEditEmailHeading;
        private System.Windows.Forms.Button btnEditEmailFooter;
        private System.Windows.Forms.GroupBox grpEmailContent;
        private System.Windows.Forms.TextBox txtEmailFooter;
        private System.Windows.Forms.TextBox txtEmailHeading;
        private System.Windows.Forms.GroupBox grpFTPFile;
        private System.Windows.Forms.TextBox txtFTPFilePath;
        private System.Windows.Forms.TextBox txtFTPUserName;
        private System.Windows.Forms.TextBox txtFTPPassword;
        private System.Windows.Forms.TextBox txtFTPHost;
        private System.Windows.Forms.Label lblFTPAddress;
        private System.Windows.Forms.RadioButton radFTPFile;
        private System.Windows.Forms.RadioButton radNetworkFile;    
        private System.Windows.Forms.Label lblProfileName;
        private System.Windows.Forms.Button btnImportMappingSave;
        private System.Windows.Forms.GroupBox grpProfileType;
        private System.Windows.Forms.RichTextBox rtxtDataView;
        private System.Windows.Forms.TabPage tabImportConfiguration;
        private System.Windows.Forms.TabPage tabImportFileSetup;
        private System.Windows.Forms.TabPage tabImportDataMapping;
        private System.Windows.Forms.GroupBox grpFileLocation;
        private System.Windows.Forms.GroupBox grpNetworkFile;
        private System.Windows.Forms.Label lblImportFileAddress;
        private System.Windows.Forms.Label lblImportFtp;
        private System.Windows.Forms.Label lblImportFilePath;
        private System.Windows.Forms.Label lblImportUserName;
        private System.Windows.Forms.Label lblImportPassword;
        private System.Windows.Forms.TextBox txtNetworkFilePath;
        private GroupBox groupBoxSecurityLog;
        private Label lblSecurityLogThresholdRangeText;
        private TextBox txtSecurityLogThreshold;
        private Button btnSecurityLogThresholdDefault;
        private Label label20;
        private Label label19;
        private Label lblActivityLogThresholdRangeText;
        private TextBox txtActivityLogThreshold;
        private Button btnActivityLogThresholdDefault;
        private Label label21;
        private Label label22;
        private Label lblImportFile;
        private ComboBox cbxProfileType;
        private Button btnBrowseImportFile;
        private TextBox txtStartingRowNumber;             
        private GroupBox grpStartingRow;        
        private GroupBox grpDataMappings;
        private TabControl tabControlImports;   
        private Button btnTest;
        private Button button1;
        private Button btnFileSetUpNext;
        private Button btnDeleteProfile;     
        private GroupBox grpAllowImports;
        private CheckBox chkAllowImportAdmission;
        private CheckBox chkAllowImportBilling;
        private CheckBox chkAllowImportPayment;
        private GroupBox grpImports;
        private CheckBox cbxAutoImport;
        private CheckBox cbxHL7ImportEnabled;
        private System.Data.OleDb.OleDbConnection oleDbConnection1;

        private string applicationPath = "";
        private string oldInactivityThreshold = "";

        private frmCDIMain parentForm;
        
         // setup parameter dataset
        public System.Data.DataSet dsParams;
        /// <summary>
        /// Shared settings object; the constructor binds controls to its properties by name as
        /// strings, so a renamed property breaks the matching DataBindings.Add call at runtime
        /// rather than at compile time.
        /// </summary>
        private Parameters parameters;
        /// <summary>
        /// Last accepted contents of the security and activity threshold boxes, used by the change
        /// handlers to roll back an out-of-range or non-numeric entry; an empty string means the
        /// box was cleared.
        /// </summary>
        string oldSecurityThreshold = "";
        string oldActivityThreshold = "";

        // Import Configurations
        private CDIMonitorUser cdiMonitorUser;
        /// <summary>
        /// Holds the loaded file lines, the column boundaries and the identifier list for the
        /// current profile. ImportConfigInit and ProfileChangeInit replace it with a new instance,
        /// which drops any column edits not yet saved.
        /// </summary>
        ImportFile importFile = new ImportFile();
        /// <summary>
        /// True while selectedProfile is not yet in the profiles collection; SaveProfile adds it on
        /// the first save and clears the flag, and DeleteProfile only removes a profile from the
        /// collection when the flag is false.
        /// </summary>
        private bool newImportProfileIndicator = true;
        /// <summary>
        /// Set when a profile is chosen or when a location field differs from the stored value;
        /// DataMappingSelected rereads the file only while it is true and clears it after a
        /// successful load.
        /// </summary>
        private bool importProfileChanged = true;

        /// <summary>
        /// Last valid start-row text, restored by txtStartingRowNumber_Changed when the user types
        /// a value below 1 or something that is not a whole number.
        /// </summary>
        string oldStartingRowNumber = "";
        string errorLogFilePath = "";
        private System.ComponentModel.Container components;
        /// <summary>
        /// Rebuilt from parameters.ImportConfigurationXml each time the Import Configuration tab is
        /// shown, and serialised back into that property by SaveProfile.
        /// </summary>
        private Profiles profiles;
        /// <summary>
        /// Profile being edited: a fresh unsaved Profile after each reset, replaced by the stored
        /// object when ProfileSelected finds one with the same name.
        /// </summary>
        private Profile selectedProfile;
        private Label label1;
        private Label label5;
        private Label label13;
        private TextBox txtRetrospectiveFollowUpReviewsPerDay;
        private TextBox txtConcurrentFollowUpReviewsPerDay;
        private TextBox txtRetrospectiveReviewsPerDay;
        private Label label23;
        private Label label24;
        private Label label25;
        private Label label26;
        private Label label3;
        private TextBox txtClientNameDisplay;
        private TabPage tabQualitySettings;
        private CheckBox cbxQualityEnabled;
        private GroupBox grpQualityEmail;
        private GroupBox grpQualitySettings;
        private CheckBox cbxQualityQueryEmailEnabled;
        private TextBox txtQualityQueryExpirationDays;
        private Label label12;
        private TextBox txtQualityQueryEmailDefaultHeader;
        private Label label14;
        private TextBox txtQualityQueryDefaultFooter;
        private Label label16;
        private Button btnQualityQueryHeaderEdit;
        private Button btnQualityQueryEmailFooter;
   
        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="parameters">the application parameters</param>
        /// <param name="parentForm"></param>
        /// <param name="applicationPath"></param>
        /// <param name="cdiMonitorUser"></param>
        /// <param name="errorLogFilePath"></param>
        public frmSetup(Parameters parameters, frmCDIMain parentForm, string applicationPath, CDIMonitorUser cdiMonitorUser, string errorLogFilePath) {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // The references are stored before any binding because ImportConfigInit, called last,
            // reads the import indicators from parameters and writes selectedProfile.
            this.parameters = parameters;
            this.applicationPath = applicationPath;
            this.parentForm = parentForm;
            this.cdiMonitorUser = cdiMonitorUser;
            this.errorLogFilePath = errorLogFilePath;

            // Attach Data Bindings
            tbxNoReponse.DataBindings.Add("Text", this.parameters, "QueryNoResponseDays");
            tbxconRvwDay.DataBindings.Add("Text",this.parameters, "CDSReviewsPerDay");
            txtRetrospectiveReviewsPerDay.DataBindings.Add("Text", this.parameters, "CoderReviewsPerDay");
            txtConcurrentFollowUpReviewsPerDay.DataBindings.Add("Text", this.parameters, "CDSFollowUpReviewsPerDay");
            txtRetrospectiveFollowUpReviewsPerDay.DataBindings.Add("Text", this.parameters, "CoderFollowUpReviewsPerDay");
            tbxconqryperday.DataBindings.Add("Text",this.parameters, "ConcurrentQueryRate");
            tbxretroqryperday.DataBindings.Add("Text", this.parameters, "RetrospectiveQueryRate");
            tbxphyresponserate.DataBindings.Add("Text", this.parameters, "PhysicianResponseRate");
            tbxAgreementRate.DataBindings.Add("Text", this.parameters, "PhysicianAgreementRate");
            // Check boxes bind their Checked property, so the matching parameters properties are
            // read and written as booleans.
            cbxMedRec.DataBindings.Add("Checked", this.parameters, "MRNRequired");
            cbxAutoImport.DataBindings.Add("Checked", this.parameters, "AutoImportEnabled");
            cbxHL7ImportEnabled.DataBindings.Add("Checked", this.parameters, "HL7ImportEnabled");
            cbxEnableQueryEmail.DataBindings.Add("Checked", this.parameters, "EmailQueryIndicator");
            txtEmailHeading.DataBindings.Add("Text", this.parameters, "EmailQueryGlobalHeader");
            txtEmailFooter.DataBindings.Add("Text", this.parameters, "EmailQueryGlobalFooter");

            // The transport choice is not bound; the radios are set here and read back in
            // btnExit_Click. Only radSMTPEmail has a CheckedChanged handler, and with no radio
            // checked yet, choosing MAPI here changes nothing it listens to, so the enabled state
            // is computed explicitly on the next line.
            if (this.parameters.SmtpEmailIndicator) {
                radSMTPEmail.Checked = true;
            } else {
                radMAPIEmail.Checked = true;
            }
            SetQueryEmailTabProperties();
            txtSmtpServer.DataBindings.Add("Text", this.parameters, "SmtpServer");
            txtMapiProfile.DataBindings.Add("Text", this.parameters, "MapiProfile");
            txtMapiPassword.DataBindings.Add("Text", this.parameters, "MapiPassword");
            
            // The DRG setting is only displayed; it is not bound and nothing on this form writes
            // it.
            lblWeights.Text = "Weights:  " + this.parameters.DRG;

            // Security Log
            txtSecurityLogThreshold.Text = this.parameters.SecurityLogRecordStorageTime.ToString();
            // The hint shows the accepted range inclusive; with a minimum of 30 and a maximum of
            // 365 the label reads "(30 - 365 days)", the same bounds the validators enforce.
            lblSecurityLogThresholdRangeText.Text = "(" + this.parameters.SecurityLogRecordStorageTimeMin.ToString() + " - " + this.parameters.SecurityLogRecordStorageTimeMax.ToString() + " days)";

            // Activity Log
            txtActivityLogThreshold.Text = this.parameters.ActivityLogRecordStorageTime.ToString();
            lblActivityLogThresholdRangeText.Text = "(" + this.parameters.ActivityLogRecordStorageTimeMin.ToString() + " - " + this.parameters.ActivityLogRecordStorageTimeMax.ToString() + " days)";

            // The client name box allows up to 256 characters over several lines, and the binding
            // stores the text exactly as typed.
            txtClientNameDisplay.DataBindings.Add("Text", this.parameters, "ClientNameDisplayForReports");

            //Quality
            cbxQualityEnabled.DataBindings.Add("Checked", this.parameters, "QualityMeasureEnabled");
            txtQualityQueryExpirationDays.DataBindings.Add("Text", this.parameters, "QualityMeasureQueryExpirationDays");
            cbxQualityQueryEmailEnabled.DataBindings.Add("Checked", this.parameters, "QualityMeasureQueryEmailEnabled");
            txtQualityQueryEmailDefaultHeader.DataBindings.Add("Text", this.parameters, "QualityMeasureQueryEmailDefaultHeader");
            // The quality header and footer boxes are ReadOnly; their text changes only through
            // the Edit buttons, which open the builder dialog.
            txtQualityQueryDefaultFooter.DataBindings.Add("Text", this.parameters, "QualityMeasureQueryEmailDefaultFooter");
            
            // Import Config
            ImportConfigInit();
        }

        /// <summary>
        /// Query email tab visibility/availability configuration
        /// </summary>
        private void SetQueryEmailTabProperties() {
            // The SMTP and MAPI settings groups are mutually exclusive: exactly one is enabled,
            // chosen by whether the MAPI radio is checked.
            if (radMAPIEmail.Checked) {
                grpMapiEmail.Enabled = true;
                grpSMTPEmail.Enabled = false;
            } else {
                grpMapiEmail.Enabled = false;
                grpSMTPEmail.Enabled = true;
            }

            // CDI
            if (cbxEnableQueryEmail.Checked) {
                grpEmailContent.Enabled = true;
                txtEmailFooter.BackColor = Color.White;
                txtEmailHeading.BackColor = Color.White;
            } else {
                grpEmailContent.Enabled = false;
                txtEmailFooter.BackColor = Color.Empty;
                txtEmailHeading.BackColor = Color.Empty;
            }
            
            // Quality
            if (cbxQualityEnabled.Checked) {
                grpQualitySettings.Enabled = true;
                grpQualityEmail.Enabled = true;
            } else {
                grpQualitySettings.Enabled = false;
                grpQualityEmail.Enabled = false;
            }

            // The quality header and footer controls follow their own check box, but they are only
            // usable when cbxQualityEnabled is also checked, because a disabled parent group
            // disables its children.
            if (cbxQualityQueryEmailEnabled.Checked) {
                txtQualityQueryEmailDefaultHeader.Enabled = true;
                txtQualityQueryEmailDefaultHeader.BackColor = Color.White;
                btnQualityQueryHeaderEdit.Enabled = true;

                txtQualityQueryDefaultFooter.Enabled = true;
                txtQualityQueryDefaultFooter.BackColor = Color.White;
                btnQualityQueryEmailFooter.Enabled = true;
            } else {
                txtQualityQueryEmailDefaultHeader.Enabled = false;
                txtQualityQueryEmailDefaultHeader.BackColor = Color.Empty;
                btnQualityQueryHeaderEdit.Enabled = false;

                txtQualityQueryDefaultFooter.Enabled = false;
                txtQualityQueryDefaultFooter.BackColor = Color.Empty;
                btnQualityQueryEmailFooter.Enabled = false;
            }
        }

        /// <summary>
        /// Persist change to the activity log storage time.
        /// </summary>
        /// <returns>true if successful, false if not</returns>
        private bool SetActivityLogStorageTime() {
            // Returns false without touching parameters when validation fails, after the validator
            // has already shown the reason. The property is assigned only when the value differs,
            // so an unchanged value is never written.
            bool retVal = true;

            if (ValidActivityLogStorageTime()) {
                if (this.parameters.ActivityLogRecordStorageTime != Convert.ToInt32(this.txtActivityLogThreshold.Text)) {
                    this.parameters.ActivityLogRecordStorageTime = Convert.ToInt32(this.txtActivityLogThreshold.Text);
                }
            } else {
                retVal = false;
            }
            return retVal;
        }

        /// <summary>
        /// Set activity log storage time control to a default value.
        /// </summary>
        private void SetActivityLogStorageTimeDefault() {
            // Only the text box changes; the default reaches parameters when OK is pressed and
            // SetActivityLogStorageTime accepts it. A failure reading the default is rethrown with
            // a message naming the Activity Log.
            try {
                this.txtActivityLogThreshold.Text = this.parameters.ActivityLogRecordStorageTimeDefault.ToString();
            } catch(Exception err) {
                throw new Exception("Error occured when configuring the default setting for the Activity Log Threshold Time: " + err.Message);
            }
        }

        /// <summary>
        /// Validate edit control.
        /// </summary>
        /// <returns>true if valid, false if not</returns>
        private bool ValidActivityLogStorageTime() {
            // Collects at most one message and shows it in a single box. Checks run in order:
            // blank after trimming, not an Int32, then outside Min..Max inclusive. With a range of
            // 30-365: "" fails as blank, "abc" as non-numeric, "10" as out of range, and "365"
            // passes.
            bool retVal = true;
            string outString = "";

            if (this.txtActivityLogThreshold.Text.Trim() == "") {
                outString = outString + "\nPlease enter a value in Activity Log.";
                retVal = false;
            } else {
                // IsNumber and Convert.ToInt32 parse the same text, so once this test passes the
                // range comparison below cannot throw.
                if(IsNumber(this.txtActivityLogThreshold.Text)) {
                    if ((Convert.ToInt32(this.txtActivityLogThreshold.Text) < this.parameters.ActivityLogRecordStorageTimeMin) || (Convert.ToInt32(this.txtActivityLogThreshold.Text) > this.parameters.ActivityLogRecordStorageTimeMax)) {
                        outString = outString + "\nPlease enter Activity Log days between " + this.parameters.ActivityLogRecordStorageTimeMin.ToString() + " and " + this.parameters.ActivityLogRecordStorageTimeMax.ToString() + ".";
                        retVal = false;
                    }
                } else {
                    outString = outString + "\nPlease enter a valid value for Activity Log (must be a number).";
                    retVal = false;
                }
            }

            if (outString != "") {
                MessageBox.Show(outString, "CDI Monitor Error", MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
            }

            return retVal;
        }
        
        /// <summary>
        /// Persist change to the security log storage time.
        /// </summary>
        /// <returns>true if successful, false if not</returns>
        private bool SetSecurityLogStorageTime() {
            // Same path as SetActivityLogStorageTime for the security log: validate, then write
            // only a changed value, and return false so btnExit_Click keeps the form open.
            bool retVal = true;

            if (ValidSecurityLogStorageTime()) {
                if (this.parameters.SecurityLogRecordStorageTime != Convert.ToInt32(this.txtSecurityLogThreshold.Text)) {
                    this.parameters.SecurityLogRecordStorageTime = Convert.ToInt32(this.txtSecurityLogThreshold.Text);
                }
            } else {
                retVal = false;
            }
            return retVal;
        }

        /// <summary>
        /// Set security log storage time control to a default value.
        /// </summary>
        private void SetSecurityLogStorageTimeDefault() {
            try {
                // A failure reading the security default is rethrown with a message naming the
                // Security Log.
                this.txtSecurityLogThreshold.Text = this.parameters.SecurityLogRecordStorageTimeDefault.ToString();
            } catch(Exception err) {
                throw new Exception("Error occured when configuring the default setting for the Security Log Threshold Time: " + err.Message);
            }
        }

        /// <summary>
        /// Validate edit control.
        /// </summary>
        /// <returns>true if valid, false if not</returns>
        private bool ValidSecurityLogStorageTime() {
            // Mirrors ValidActivityLogStorageTime with the security log bounds; with a range of
            // 30-365, "29" and "366" both fail and "30" passes.
            bool retVal = true;
            string outString = "";

            if (this.txtSecurityLogThreshold.Text.Trim() == "") {
                outString = outString + "\nPlease enter a value in Security Log.";
                retVal = false;
            } else {
                if(IsNumber(this.txtSecurityLogThreshold.Text)) {
                    if ((Convert.ToInt32(this.txtSecurityLogThreshold.Text) < this.parameters.SecurityLogRecordStorageTimeMin) || (Convert.ToInt32(this.txtSecurityLogThreshold.Text) > this.parameters.SecurityLogRecordStorageTimeMax)) {
                        outString = outString + "\nPlease enter Security Log days between " + this.parameters.SecurityLogRecordStorageTimeMin.ToString() + " and " + this.parameters.SecurityLogRecordStorageTimeMax.ToString() + ".";
                        retVal = false;
                    }
                } else {
                    outString = outString + "\nPlease enter a valid value for Security Log (must be a number).";
                    retVal = false;
                }
            }

            if (outString != "") {
                MessageBox.Show(outString, "CDI Monitor Error", MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
            }

            return retVal;
        }

        /// <summary>
        /// Used to test for a true number.  Returns bool value.
        /// </summary>
        /// <param name="inString"></param>
        /// <returns></returns>
        private bool IsNumber(string inString) {
            // Accepts anything Convert.ToInt32 can parse, including surrounding white space and a
            // leading sign, so "-5" counts as a number and is rejected later by the range check;
            // text beyond the Int32 range fails because the conversion throws.
            bool retVal = true;

            try {
                Convert.ToInt32(inString);
            }
            catch {
                retVal = false;
            }

            return retVal;
        }

        /// <summary>
        /// Gets the defintion for the file type and loads them into the collection for mapping.
        /// </summary>
        private void LoadImportFields() {
            // load the definitions
            this.importFile.Identifiers.Clear();
            // The order of these Add calls defines the indexes the mapping combo boxes use: entry
            // 0 is always the Ignore entry, marked by FirstIdentifierIsIgnored, and for Admission
            // Medical Record Number is 1, Encounter 2 and Admit Date 3.
            // DisplayImportColumnIdentifiers and SetColumnNameFromComboBox treat a combo index and
            // an identifier index as the same number.
            this.importFile.Identifiers.FirstIdentifierIsIgnored = true;
            this.importFile.Identifiers.Add("---  Ignore  ---","Ignored",ImporterDataType.None.ToString(),false);

            // The match trims and upper-cases the profile name, so "admission" and "Admission "
            // both select the first list; an unknown name leaves only the Ignore entry. The last
            // argument marks an identifier as required, which adds "*" in the combo box and makes
            // SaveDataMappings insist on it.
            switch (this.selectedProfile.ProfileName.Trim().ToUpper()) {
                case "ADMISSION":
                    this.importFile.Identifiers.Add("Medical Record Number","MedicalRecordNumber",ImporterDataType.String.ToString(),true);
                    this.importFile.Identifiers.Add("Encounter","Encounter",ImporterDataType.String.ToString(),true);
                    this.importFile.Identifiers.Add("Admit Date","AdmitDate",ImporterDataType.DateTime.ToString(),true);
                    this.importFile.Identifiers.Add("Patient Name","PatientName",ImporterDataType.String.ToString(),false);
                    this.importFile.Identifiers.Add("Facility ID","FacilityID",ImporterDataType.String.ToString(),false);
                    this.importFile.Identifiers.Add("Insurance ID","InsuranceID",ImporterDataType.String.ToString(),false);
                    this.importFile.Identifiers.Add("Physician ID","PhysicianID",ImporterDataType.String.ToString(),false);
                    this.importFile.Identifiers.Add("Patient Care Unit ID","PatientCareUnitID",ImporterDataType.String.ToString(),false);
                    break;
                case "PAYMENT" :
                    this.importFile.Identifiers.Add("Encounter","Encounter",ImporterDataType.String.ToString(),true);
                    this.importFile.Identifiers.Add("Reimbursed DRG","ReimbursedDRG",ImporterDataType.String.ToString(),false);
                    this.importFile.Identifiers.Add("Reimbursed Severity","ReimbursedSeverity",ImporterDataType.Int.ToString(),false);
                    this.importFile.Identifiers.Add("Payment Date","PaymentDate",ImporterDataType.DateTime.ToString(),false);
                    this.importFile.Identifiers.Add("Payment Amount","PaymentAmount",ImporterDataType.Double.ToString(),false);
                    break;
                case "BILLING" :
                    this.importFile.Identifiers.Add("Encounter","Encounter",ImporterDataType.String.ToString(),true);
                    this.importFile.Identifiers.Add("Final DRG","FinalDRG",ImporterDataType.String.ToString(),false);
                    this.importFile.Identifiers.Add("Final Severity","FinalSeverity",ImporterDataType.Int.ToString(),false);
                    this.importFile.Identifiers.Add("Discharge Date","DischargeDate",ImporterDataType.DateTime.ToString(),false);
                    this.importFile.Identifiers.Add("Coder ID","CoderID",ImporterDataType.String.ToString(),false);
                    break;
            }
        }

        /// <summary>
        /// Dispays data view
        /// </summary>
        private void FillImportDataView() {
            // Rebuilds the whole preview from importFile.DataText on each call, so it also serves
            // as the redraw after a click changes a column boundary.
            String newLine = "\n";

            try {
                //change the font so that it is monospaced for display purposes
                rtxtDataView.Font = new Font(FontFamily.GenericMonospace, 9, FontStyle.Regular);

                this.rtxtDataView.Text = "";

                // Each line ends with exactly one "\n"; UserDataViewLeftClicked relies on that
                // single separator per line when it converts a click back to a position in the
                // file.
                foreach (string lineText in this.importFile.DataText) {
                    this.rtxtDataView.Text += lineText + newLine;
                }

                DisplayImportColumnIdentifiers() ;

                this.rtxtDataView.Enabled = true;
                this.btnImportMappingSave.Enabled = true;
                // Assigning this text raises txtStartingRowNumber_Changed, which copies the value
                // into selectedProfile.BeginImportRow.
                this.txtStartingRowNumber.Text = this.importFile.FileReadStartLine.ToString();
                
            } catch (Exception err) {
                throw new Exception ("Error while creating text view: " + err.Message);
            }
        }

        /// <summary>
        /// This routine will build the row width for the number of fields filled on the drop down.
        /// The width is size specific for a design view that is 8 fields wide by 128 characters.  
        /// Using formula to ajust the source width to the destination width.
        /// </summary>
        private void DisplayImportColumnIdentifiers() {
            // Lays out one label and one combo box per defined column, two per row, filling left
            // to right and then top to bottom. Column k (from 0) sits on row k / 2 in grid column
            // k % 2; its label top is row * 25 + 20, its label left is grid column * 220 + 5, and
            // its combo starts 60 pixels further right with a width of 160. For k = 3: row 1, grid
            // column 1, top 45, label left 225, combo left 285.
            int maxRows = 6;					// number of rows of edits supported  (Page Height)
            int cboTop = 25;				    // distance down the current edit starts from previous one
            int startAmt = 20;					// cboStartRow.Top =  curRow * cboTop + initTop;
            int curRow = 0;						// row location
            int initColumnStart = 5;			// start column position for columns of edits
            int columnWidth = 220;				// number of horizontal pixels between starting points of columns of edits
            int totColumns = 2;					// number of columns being drawn
            int curCol = 1;						// column location          
            string tmpString = "";

            int labelWidth = 60;

            // only create columns if their are columns
            if (this.importFile.Columns.Count > 0) {

                curCol = 0;
                
                try {
                    // Existing mapping controls are removed before redrawing, so each column
                    // appears once.
                    grpDataMappings.Controls.Clear();

                    // Columns and Identifiers act as cursors: MoveFirst and MoveNext shift a
                    // current position, properties such as ColumnIndex read the item at that
                    // position, and IsLastColumn ends each walk.
                    this.importFile.Columns.MoveFirst();

                    // create controls for each column defined
                    while (true) {
                        Label cboStartRow = new Label();
                        ComboBox cboMapping = new ComboBox();

                        cboStartRow.Top = (curRow * cboTop) + startAmt;
                        cboStartRow.Left = (curCol * columnWidth) + initColumnStart;
                        cboStartRow.Width = labelWidth;
                        cboStartRow.TextAlign = ContentAlignment.MiddleRight;

                        cboMapping.DropDownStyle = ComboBoxStyle.DropDownList;
                        cboMapping.Top = (curRow * cboTop) + startAmt;
                        cboMapping.Left = (curCol * columnWidth) + initColumnStart + labelWidth;
                        cboMapping.Width = columnWidth - labelWidth;
                        // The combo's Name carries the column index as text;
                        // SetColumnNameFromComboBox parses it back to know which column was
                        // changed.
                        cboMapping.Name = this.importFile.Columns.ColumnIndex.ToString();

                        // The label shows the column's start and end positions joined by " - ",
                        // for example "1 - 10".
                        cboStartRow.Text = this.importFile.Columns.ColumnStart + " - " + this.importFile.Columns.ColumnEnd;
                        
                        // populate the combo box with the collection
                        try {
                            // Each identifier becomes one combo item in list order, with "*"
                            // appended when it is required, so item i is identifier i.
                            if (this.importFile.Identifiers.Count > 0) {
                                this.importFile.Identifiers.MoveFirst();

                            while (true){
                                tmpString = this.importFile.Identifiers.IdentifierText;

                                if (this.importFile.Identifiers.IsRequired) {
                                    tmpString = tmpString + "*";
                                }
                                cboMapping.Items.Add(tmpString);
                                if (this.importFile.Identifiers.IsLastColumn) {
                                    break;
                                }
                                this.importFile.Identifiers.MoveNext();
                                
                            }
                            // The current mapping is selected before the SelectedIndexChanged
                            // handler is attached below, so drawing the controls does not call
                            // AddIdentifierToColumn again.
                            cboMapping.SelectedIndex = this.importFile.Columns.IdentifierIndex; // gets the index to the idependant structure object
                        }
                        } catch (Exception err) {
                            throw new Exception("Error occured while building column identifiers list: " + err.Message);
                        }
                    
                        //add them to the group
                        cboMapping.SelectedIndexChanged += new EventHandler(cbxColumnNames_SelectedIndexChanged);
						
                        grpDataMappings.Controls.Add(cboStartRow);
                        grpDataMappings.Controls.Add(cboMapping);

                        if (this.importFile.Columns.IsLastColumn) {
                            break;
                        }

                        curCol ++;
                        if (curCol >= totColumns) {
                            curRow ++;
                            curCol = 0;
                        }
                        // Rows 0 to 6 fit, 14 columns in all. After the 14th column is placed
                        // curRow becomes 7; if more columns remain, the error is logged and shown
                        // and drawing stops, leaving the extra columns without controls. When the
                        // 14th column is the last one, the loop ends earlier on IsLastColumn and
                        // no message appears.
                        if (curRow > maxRows) {
                            ErrorLog.LogError(this.errorLogFilePath, "CDI Monitor", "The following error occurred while the user was defining columns for data imports: The number of column definitions has been exceeded.  Please reduce the number of column definitions and redefine your columns.", this.cdiMonitorUser.UserName);
                            MessageBox.Show("The number of column definitions has been exceeded.  Please reduce the number of column definitions and redefine your columns.","CDI Monitor Error",MessageBoxButtons.OK,MessageBoxIcon.Stop,MessageBoxDefaultButton.Button1);
                            break;
                        }
                        this.importFile.Columns.MoveNext();
                    }
                } catch (Exception err) {
                    throw new Exception("Error while building identifiers interface: " + err.Message);
                }
            }
            
        
        } // end DisplayImportColumnIdentifiers
         
        /// <summary>
        /// The feature grabs the RowColumn property and calculates the array location and updates the state object.
        /// </summary>
        /// <param name="cbxColumnSelection"></param>
        private void SetColumnNameFromComboBox(ComboBox cbxColumnSelection) {
            // Assigns the chosen identifier to the column named by the combo box.
            // AddIdentifierToColumn returns -1 when that identifier is already used by another
            // column; the name for the message is then read by moving the Identifiers cursor to
            // the chosen index.
            int index = 0;
            int inUseIndex = 0;
            index = Convert.ToInt32(cbxColumnSelection.Name);

            inUseIndex = this.importFile.AddIdentifierToColumn(index,cbxColumnSelection.SelectedIndex);
            if (inUseIndex == -1) {
                 this.importFile.Identifiers.MoveTo(cbxColumnSelection.SelectedIndex);
                ErrorLog.LogError(this.errorLogFilePath, "CDI Monitor", "The following error occurred while the user was defining columns for data imports: The column name \"" + this.importFile.Identifiers.IdentifierName + "\" is already in use.", this.cdiMonitorUser.UserName);
                MessageBox.Show("The column name \"" + this.importFile.Identifiers.IdentifierName + "\" is already in use.","CDI Monitor Error",MessageBoxButtons.OK,MessageBoxIcon.Stop,MessageBoxDefaultButton.Button1);
                // Resetting to index 0 raises this handler again with the Ignore entry, which maps
                // the column to nothing instead of keeping the rejected choice.
                cbxColumnSelection.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Resets the import side of the form: a new ImportFile, a profile list holding only the
        /// import types enabled in parameters (in Admission, Billing, Payment order), no selection,
        /// and a blank network-file setup. The allow check boxes are only ever set to true here;
        /// one that is unchecked keeps the state the user clicked.
        /// </summary>
        private void ImportConfigInit() {
            // Set up the Files tab
            this.importFile = new ImportFile();
            this.cbxProfileType.Items.Clear();
            this.cbxProfileType.Text = "";
            if (this.parameters.AdmissionImportEnabledIndicator) {
                this.cbxProfileType.Items.Add("Admission");
                this.chkAllowImportAdmission.Checked = true;
            } 

            if (this.parameters.BillingImportEnabledIndicator) {
                this.cbxProfileType.Items.Add("Billing");
                this.chkAllowImportBilling.Checked = true;
            } 

            if (this.parameters.PaymentImportEnabledIndicator) {
                this.cbxProfileType.Items.Add("Payment");
                this.chkAllowImportPayment.Checked = true;
            } 

            // With no selection, Delete Profile stays disabled until ProfileSelected enables it.
            this.cbxProfileType.SelectedIndex = -1;
            this.btnDeleteProfile.Enabled = false;
			// The mapping controls are disabled here and only re-enabled by FillImportDataView
			// once a file has been read.
			ProfileChangeInitDataMappingControls();	
            ProfileChangeInitFileSetupControls();
        }

        /// <summary>
		/// Initializes the Data Mapping controls.
		/// </summary>
        private void ProfileChangeInitDataMappingControls() {
			this.rtxtDataView.Enabled = false;
			this.btnImportMappingSave.Enabled = false;
        }

		/// <summary>
		/// Initializes the File Setup controls.
		/// </summary>
        private void ProfileChangeInitFileSetupControls() {
			// selectedProfile must be replaced before NetworkFileOptionSelected runs, because that
			// method writes NetworkFileIndicator onto whichever profile is current. The result is
			// a blank setup on the network-file option with every path and credential box empty.
			this.selectedProfile = new Profile();
			this.newImportProfileIndicator = true;
					
			this.txtFTPFilePath.Text = "";
			this.txtFTPHost.Text = "";
			this.txtFTPUserName.Text = "";
			this.txtFTPPassword.Text = "";
			this.txtNetworkFilePath.Text = "";

			NetworkFileOptionSelected();
        }

		/// <summary>
		/// Clears the import file and the selected profile.
		/// </summary>
        private void ProfileChangeInit() {
            // Only the objects are replaced; the controls are reset by the two
            // ProfileChangeInit...Controls methods, which callers run after this one.
            this.importFile = new ImportFile();
            this.selectedProfile = new Profile();
        }

		/// <summary>
		/// Loads profiles from the parameter object.
		/// </summary>
        private void LoadProfiles() {
            // Parses the stored XML, whose root element is Profiles; blank XML gives an empty
            // collection. On a parse or construction error the message is logged and shown, and
            // this.profiles keeps the value it had before.
            XmlDocument xmlDoc = new XmlDocument();
            string loadThis = this.parameters.ImportConfigurationXml.Trim();

            try {
                if (loadThis != "") {   
                    xmlDoc.LoadXml(loadThis);
                    XmlNode profilesNode = xmlDoc.SelectSingleNode("/Profiles");
                    this.profiles = new Profiles(profilesNode);
               } else {
                    this.profiles = new Profiles();
                }
            } catch (Exception err) {
				ErrorLog.LogError(this.errorLogFilePath, "CDI Monitor", "The following error occurred while loading import profiles from the parameters object: " + err.Message, this.cdiMonitorUser.UserName);
                MessageBox.Show("An error occured while loading the import setup information.  Please contact VELNOMEX Support to resolve the issue.","CDI Monitor Error",MessageBoxButtons.OK,MessageBoxIcon.Stop,MessageBoxDefaultButton.Button1);
            }
			// Returning to the File Setup sub-tab does not trigger DataMappingSelected, which only
			// runs for index 1.
			this.tabControlImports.SelectedIndex = 0;
        }

		/// <summary>
		/// Deletes the selected profile from the collection.
		/// </summary>
        private void DeleteProfile() {
            // Only a profile that was already saved is removed, and the remaining profiles are
            // serialised again by SaveProfile; an unsaved one is simply discarded. Either way the
            // import setup is rebuilt from scratch afterwards.
            if (MessageBox.Show("Are you sure you want to delete the profile?","Confirm Delete",MessageBoxButtons.OKCancel,MessageBoxIcon.Question) == DialogResult.OK) {
                if (! this.newImportProfileIndicator) {
                    this.profiles.Remove(this.selectedProfile);
                    SaveProfile();
                }
                ImportConfigInit();
                ProfileChangeInit();
				ProfileChangeInitDataMappingControls();	
				ProfileChangeInitFileSetupControls();
            }
        }

		/// <summary>
		/// Saves the profile to the paramete object.
		/// </summary>
        /// <returns></returns>
        private bool SaveProfile() {
            // Runs three stages, each only if the one before succeeded: add a new profile to the
            // collection, copy the current column definitions into selectedProfile.DataFields,
            // then serialise all profiles into parameters.ImportConfigurationXml. Failures are
            // logged; a failure in the first stage shows its own message and then the general one
            // at the end.
            bool retVal = true;

            if (this.newImportProfileIndicator) {
                try {
                    AddNewProfile();
                } catch (Exception err) {
					ErrorLog.LogError(this.errorLogFilePath, "CDI Monitor", "The following error occurred while the user was defining columns for data imports: Error occured while saving a new profile: " + err.Message, this.cdiMonitorUser.UserName);
                    MessageBox.Show("An error occured while saving the profile. Please contact VELNOMEX Support to resolve the issue.","CDI Monitor Error",MessageBoxButtons.OK,MessageBoxIcon.Stop,MessageBoxDefaultButton.Button1);
                    retVal = false;
                }
            }

            if (retVal) {
                try {
                    // Columns.GetXml returns a document rooted at DataFields, and each DataField
                    // node becomes one entry of the profile's field list.
                    string frag = this.importFile.Columns.GetXml();
                    XmlDocument xmlDoc = new XmlDocument();
                    xmlDoc.LoadXml(frag);
                    XmlNode fieldsNode = xmlDoc.SelectSingleNode("/DataFields");
                    XmlNodeList fieldsList = fieldsNode.SelectNodes("DataField");
                    this.selectedProfile.DataFields = new DataFields(fieldsList);
                } catch (Exception err) {
					ErrorLog.LogError(this.errorLogFilePath, "CDI Monitor", "Error occured while adding saving data mappings: " + err.Message, this.cdiMonitorUser.UserName);
                    retVal = false;
                }
            }

            if (retVal) {
                try {
                    string profilesXml = this.profiles.GetXML();
                    this.parameters.ImportConfigurationXml = profilesXml;
                    // From here on the profile counts as stored, so later saves update it instead
                    // of adding a second copy.
                    this.newImportProfileIndicator = false;
                } catch (Exception err) {
					ErrorLog.LogError(this.errorLogFilePath, "CDI Monitor", "The following error occured while loading import xml file contents: " + err.Message, this.cdiMonitorUser.UserName);
                    retVal = false;
                }
            }

            if (! retVal) {
                MessageBox.Show("An error occurred while saving an import profile.  Please contact VELNOMEX Support to resolve the issue.","CDI Monitor Error",MessageBoxButtons.OK,MessageBoxIcon.Stop,MessageBoxDefaultButton.Button1);
            }

            return retVal;

        } // End SaveProfile

		/// <summary>
		/// Validates and saves the selected fields.
		/// </summary>
        private void SaveDataMappings() {
            const string SAVE_MSG = "\nProfile saved.";
            
            // CheckRequiredColumns returns the index of a required identifier that no column uses,
            // or a negative number when all are assigned. For example, an Admission mapping with
            // no Encounter column reports Encounter, and nothing is saved.
            int reqColNum = this.importFile.Identifiers.CheckRequiredColumns();
            if (reqColNum >= 0) {
                this.importFile.Identifiers.MoveTo(reqColNum);
				ErrorLog.LogError(this.errorLogFilePath, "CDI Monitor", "The following error occurred while the user was defining columns for data imports: Please assign the following required column: \"" + this.importFile.Identifiers.IdentifierName + "\".", this.cdiMonitorUser.UserName);
                MessageBox.Show("Please assign the following required column: \"" + this.importFile.Identifiers.IdentifierName + "\".","CDI Monitor Validation Error",MessageBoxButtons.OK,MessageBoxIcon.Exclamation,MessageBoxDefaultButton.Button1);

            } else {
                if (SaveProfile()) {
                    MessageBox.Show(SAVE_MSG,"Profile Saved.",MessageBoxButtons.OK,MessageBoxIcon.Information);
                }
            }
        }

		/// <summary>
		/// Read the file and refresh the data view pane.
		/// </summary>
        private void ResetImportFileView() {
            if (this.txtStartingRowNumber.Text != "") {
                this.selectedProfile.BeginImportRow = Convert.ToInt32(this.txtStartingRowNumber.Text);
            }

            ApplyProfileData();
            this.lblImportFile.Text = "Lines 1-" + Convert.ToString(this.importFile.FileReadStartLine + this.importFile.LinesRead) + "  from  " + this.importFile.ImportFileName;
        }
        
		/// <summary>
		/// Creates a new profile object.
		/// </summary>
        private void AddNewProfile() {
            // Builds the stored profile from the current controls rather than from
            // selectedProfile, except for BeginImportRow. Only the chosen location type keeps its
            // values, and the other type's fields are saved as empty strings. The new object
            // replaces selectedProfile so the DataFields that SaveProfile writes next land on the
            // stored copy.
            try {
                Profile profile = new Profile();
                profile.ProfileName = this.cbxProfileType.SelectedItem.ToString();
                profile.BeginImportRow = this.selectedProfile.BeginImportRow;
                if (this.radNetworkFile.Checked) {
                    profile.NetworkFileIndicator = true;
                    profile.NetworkFilePath = this.txtNetworkFilePath.Text;
                    profile.FTPHost = "";
                    profile.FTPFilePath = "";
                    profile.FTPPassword = "";
                    profile.FTPUserName = "";
                } else {
                    profile.NetworkFileIndicator = false;
                    profile.NetworkFilePath = "";
                    profile.FTPHost = this.txtFTPHost.Text;
                    profile.FTPFilePath = this.txtFTPFilePath.Text;
                    profile.FTPUserName = this.txtFTPUserName.Text;
                    profile.FTPPassword = this.txtFTPPassword.Text;
                }
                this.profiles.Add(profile);
                this.selectedProfile = profile;
            } catch (Exception err) {
                throw new Exception("Could not add new profile: " + err.Message);
            }
        }

		/// <summary>
		/// Populates the mapping lists.
		/// </summary>
        private void DataMappingSelected() {
            // Runs each time the Data Mapping sub-tab is shown. It copies edited location fields
            // into selectedProfile, validates them, downloads the FTP file when needed, and
            // reloads the preview only when something changed; on any failure it returns the user
            // to File Setup and lists the problems.
            bool isSuccess = true;
            string errorText = "";

            // validations
            if (this.selectedProfile.ProfileName == "") {
                isSuccess = false;
                errorText = errorText + "\nPlease selecte a profile.";
            }

            if (this.selectedProfile.NetworkFileIndicator) {
                // Paths are compared trimmed and case-insensitively, so changing only letter case
                // or surrounding spaces is not a change and does not force a reload.
                if ((this.txtNetworkFilePath.Text.ToUpper().Trim() != this.selectedProfile.NetworkFilePath.ToUpper().Trim())) {
                    this.selectedProfile.NetworkFilePath = this.txtNetworkFilePath.Text.Trim();
                    this.importProfileChanged = true;
                }

                if (this.selectedProfile.NetworkFilePath.Trim() == "") {
                    isSuccess = false;
                    errorText = errorText + "\nPlease enter a network file address.";
                } else {
                    this.importFile.ImportFileName = this.selectedProfile.NetworkFilePath;
                }
            } else {
                // The non-short-circuit | evaluates all four comparisons, and any difference
                // copies all four values and forces a reload. The password is compared exactly,
                // while host, path and user name ignore case and surrounding spaces.
                if ((this.txtFTPFilePath.Text.ToUpper().Trim() != this.selectedProfile.FTPFilePath.ToUpper().Trim()) |
                    (this.txtFTPHost.Text.ToUpper().Trim() != this.selectedProfile.FTPHost.ToUpper().Trim()) |
                    (this.txtFTPUserName.Text.ToUpper().Trim() != this.selectedProfile.FTPUserName.ToUpper().Trim()) |
                    (this.txtFTPPassword.Text != this.selectedProfile.FTPPassword)) {

                    this.selectedProfile.FTPFilePath = this.txtFTPFilePath.Text.Trim();
                    this.selectedProfile.FTPHost = this.txtFTPHost.Text.Trim();
                    this.selectedProfile.FTPUserName = this.txtFTPUserName.Text.Trim();
                    this.selectedProfile.FTPPassword = this.txtFTPPassword.Text;

                    this.importProfileChanged = true;
                }

                // Each missing FTP value adds its own message; the download is attempted only when
                // none are missing and the name check above also passed.
                if (this.selectedProfile.FTPHost.Trim() == "") {
                    isSuccess = false;
                    errorText = errorText + "Please enter a FTP host.";
                }
                if (this.selectedProfile.FTPFilePath.Trim() == "") {
                    isSuccess = false;
                    errorText = errorText + "Please enter a FTP file path.";
                }
                if (this.selectedProfile.FTPUserName.Trim() == "") {
                    isSuccess = false;
                    errorText = errorText + "Please enter a FTP user name.";
                }
                if (this.selectedProfile.FTPPassword.Trim() == "") {
                    isSuccess = false;
                    errorText = errorText + "Please enter a FTP password.";
                }

                // attempt to open the file
                if (isSuccess) {
                    try {
                        // The download writes to the fixed temporary file, whose name then becomes
                        // the import file name.
                        string ftpFile = GetFTPFile();
                        this.importFile.ImportFileName = ftpFile;

                    } catch (Exception err) {
						ErrorLog.LogError(this.errorLogFilePath, "CDI Monitor", "The following error occurred while attempting to connect to an ftp site while configuring data import: " + err.Message, this.cdiMonitorUser.UserName);
                        MessageBox.Show("An error occured while connecting to the FTP site. Please update the server information or contact VELLETRA Support to resolve the issue.","CDI Monitor Error",MessageBoxButtons.OK,MessageBoxIcon.Stop,MessageBoxDefaultButton.Button1);
                        isSuccess = false;
                    }
                }
            }

            // Reset the file and profile setup
            if (isSuccess) {
                try {
                    // Only a changed profile rereads the file, so moving between the sub-tabs
                    // keeps the boundaries already set in the preview.
                    if (this.importProfileChanged) {
                        ResetImportFileView();
                    } 

                    // updates the mapping for the data row.
                    string currentRow;

                    // this section is for display purposes ONLY.  Need to use the actual record start row to apply mapping.  The setup can be changed and the row may be lost.
                    this.lblProfileName.Text = "Profile:  " + this.selectedProfile.ProfileName;
                    currentRow = Convert.ToString(this.importFile.FileReadStartLine + this.importFile.LinesRead);

                    // check for the file first.   							
                    FileInfo newFile;
                    // Constructing FileInfo checks the name's form; a malformed path throws here
                    // and is handled by the catch below.
                    newFile = new FileInfo(this.importFile.ImportFileName);

                } catch (Exception err) {
                    isSuccess = false;
					ErrorLog.LogError(this.errorLogFilePath, "CDI Monitor", "The following error occurred while the user was attempting to navigate to the Data Mappings tab for data imports: " + err.Message, this.cdiMonitorUser.UserName);
                    MessageBox.Show("An error occured while attempting to load profile data. Please contact VELNOMEX Support to resolve the issue.","CDI Monitor Error",MessageBoxButtons.OK,MessageBoxIcon.Stop,MessageBoxDefaultButton.Button1);
                }
            }

            // Clearing the flag means the next visit reuses the loaded file until a location field
            // or the profile changes.
            if (isSuccess) {
                this.importProfileChanged = false;
            } else {
                // Setting index 0 does not re-enter this method, since the tab handler only acts
                // on index 1.
                this.tabControlImports.SelectedIndex = 0;
                if (errorText != "") {
                    MessageBox.Show(errorText,"CDI Monitor Error",MessageBoxButtons.OK,MessageBoxIcon.Stop,MessageBoxDefaultButton.Button1);
                }
            }
        }

		/// <summary>
		/// Validates the fields and adds them to the column delineator object.
		/// </summary>
        private void ApplyExistingFields() {

            // Reading Count works as a probe: if it throws, for example when DataFields is null,
            // no fields are applied. Otherwise each stored field is turned back into a column
            // definition, with its start position and length converted to integers.
            bool dataFieldExists = true;

            try {
                int count = this.selectedProfile.DataFields.Count;
            } catch {
                dataFieldExists = false;
            }
            
            if (dataFieldExists) {
                try {
                    this.importFile.ClearColumnDelineators();
                    foreach (DataField field in this.selectedProfile.DataFields) {
                        this.importFile.AddDefintion(field.FieldName,Convert.ToInt32(field.StartPosition),Convert.ToInt32(field.Length),field.DataType.ToString(), field.RequiredIndicator);
                    }
                } catch (Exception err) {
                    throw new Exception("Error occured while attempting to load existing fields: " + err.Message);
                }
            }
        }

		/// <summary>
		/// Populates the data view lists.
		/// </summary>
        private void ApplyProfileData() {
            // Order matters: identifiers are loaded first because FillImportDataView builds the
            // combo boxes from them, and FileReadStartLine is set before GetFileContents reads the
            // file. Saved fields are then applied to the cleared column list before the view is
            // drawn.
            try {
                LoadImportFields();
                this.importFile.ClearColumnDelineators();
                this.importFile.FileReadStartLine = this.selectedProfile.BeginImportRow;
                this.importFile.GetFileContents();
                ApplyExistingFields();
                FillImportDataView();
            } catch (Exception err) {
                throw new Exception("Error occured while loading profile data for profile \"" + this.selectedProfile.ProfileName + "\": " + err.Message);
            }
        }

		/// <summary>
		/// Occurs when the users selects a new import header type.
		/// </summary>
        private void ProfileSelected() {
            // Starts from a fully reset state, then looks for a stored profile whose trimmed,
            // upper-cased name matches the chosen item. If none matches, the reset profile becomes
            // a new one; because the reset has just cleared every location box and checked the
            // network option, a new profile starts as a network file with empty paths and
            // BeginImportRow 1.
            string profileNameChosen = "";
            
            ProfileChangeInit();
			ProfileChangeInitDataMappingControls();	
            ProfileChangeInitFileSetupControls();
            this.importProfileChanged = true;

            // set the import type property of the selected profile
            profileNameChosen = this.cbxProfileType.SelectedItem.ToString().Trim().ToUpper();
            foreach (Profile profile in this.profiles) {
                if (profileNameChosen == profile.ProfileName.Trim().ToUpper()) {
                    this.selectedProfile = profile;
                    this.newImportProfileIndicator = false;
                    break;
                }
            }
            if (this.newImportProfileIndicator) {
                this.selectedProfile.ProfileName = this.cbxProfileType.SelectedItem.ToString();
                if (this.radNetworkFile.Checked) {
                    this.selectedProfile.NetworkFileIndicator = true;
                } else {
                    this.selectedProfile.NetworkFileIndicator = false;
                }
                this.selectedProfile.BeginImportRow = 1;
                this.selectedProfile.NetworkFilePath = this.txtNetworkFilePath.Text.Trim();
                this.selectedProfile.FTPFilePath = this.txtFTPFilePath.Text.Trim();
                this.selectedProfile.FTPHost = this.txtFTPHost.Text.Trim();
                this.selectedProfile.FTPUserName = this.txtFTPUserName.Text.Trim();
                this.selectedProfile.FTPPassword = this.txtFTPPassword.Text;
            } else {
                // For a stored profile the controls are filled from it, and the matching option
                // helper enables only that location group.
                if (this.selectedProfile.NetworkFileIndicator) {
                    this.radNetworkFile.Checked = true;
                    NetworkFileOptionSelected();
                } else {
                    this.radFTPFile.Checked = true;
                    FTPFileOptionSelected();
                }
                this.txtNetworkFilePath.Text = this.selectedProfile.NetworkFilePath.Trim();
                this.txtFTPFilePath.Text = this.selectedProfile.FTPFilePath.Trim();
                this.txtFTPHost.Text = this.selectedProfile.FTPHost.Trim();
                this.txtFTPUserName.Text = this.selectedProfile.FTPUserName.Trim();
                this.txtFTPPassword.Text = this.selectedProfile.FTPPassword ;
            }
            // Delete is enabled for new and stored profiles alike; DeleteProfile decides whether
            // anything is actually removed.
            this.btnDeleteProfile.Enabled = true;
        }

        // Menu Commands
        private void SelectNetworkFile() {
			OpenFileDialog dlg = new OpenFileDialog();

			// Cancelling the dialog leaves the path box unchanged; the chosen path reaches the
			// profile only when DataMappingSelected compares the box with the stored value.
			if(dlg.ShowDialog() == DialogResult.OK) {
				this.txtNetworkFilePath.Text = dlg.FileName;	
			}

        }

        #region Radio Button Settings
        // Network File
        private void NetworkFileOptionSelected() {
            // Also writes the choice onto selectedProfile at once, so DataMappingSelected
            // validates the network path rather than the FTP fields.
            this.radNetworkFile.Checked = true;
            this.radFTPFile.Checked = false;
            this.grpFTPFile.Enabled = false;
            this.grpNetworkFile.Enabled = true;
			this.selectedProfile.NetworkFileIndicator = true;
        }
        
        // FTP File
        private void FTPFileOptionSelected() {
            // Also writes the choice onto selectedProfile, so DataMappingSelected validates the
            // four FTP fields and downloads the file.
            radFTPFile.Checked = true;
            radNetworkFile.Checked = false;
            grpNetworkFile.Enabled = false;
            grpFTPFile.Enabled = true;
			this.selectedProfile.NetworkFileIndicator = false;
        }
        #endregion

        /// <summary>
		/// Downloads an FTP file.
		/// </summary>
        private string GetFTPFile() {
            // The local file uses a fixed relative name, so it resolves against the process's
            // current directory and each download replaces the previous one; any leftover copy is
            // deleted first.
            const string FILENAME = "ImportFTPTempFile.txt";

            FTPClient ftpClient;

            try {
                // A failure creating the client is rethrown with only its message, which
                // DataMappingSelected logs and reports as a connection error.
                ftpClient = new FTPClient(this.selectedProfile.FTPHost);
            } catch(Exception err) {
                throw new Exception(err.Message);
            }
            
            FileInfo fiTempFile = new FileInfo(FILENAME);
            if(fiTempFile.Exists) {
                fiTempFile.Delete();
            }
            
            try {
                ftpClient.Login(this.selectedProfile.FTPUserName,this.selectedProfile.FTPPassword);
                ftpClient.Get(FILENAME,this.selectedProfile.FTPFilePath);
            } catch(Exception err) {
                throw new Exception(err.Message);
            } finally {
                // Quit runs in finally so the session is ended even when login or the transfer
                // throws.
                ftpClient.Quit();
            }
            return FILENAME;
        }

        /// <summary>
        /// Occurs when a user selects a character position on the data import view threshold marker will move to that location.
        /// </summary>
        /// <param name="e"></param>
        private void UserDataViewLeftClicked( MouseEventArgs e) {
            // Turns a click into a position in the file text: GetCharIndexFromPosition gives an
            // index into the whole preview, which counts one "\n" per earlier line, so subtracting
            // the line number removes them. With 10-character lines, a click on the sixth
            // character of the third line gives 2 * 11 + 5 = 27, and 27 - 2 = 25 = 2 * 10 + 5.
            // That offset is passed to CalcCharIndex and EvaluateColumnDelineator, and the view is
            // redrawn.
            try {
                int charPosition = 0;
                int charIndex = 0;
                int currentRow = 0;
                charPosition = this.rtxtDataView.GetCharIndexFromPosition(new Point(e.X, e.Y));
                currentRow = this.rtxtDataView.GetLineFromCharIndex(charPosition);

                charPosition = charPosition - currentRow;

                charIndex = this.importFile.CalcCharIndex (charPosition);
                this.importFile.EvaluateColumnDelineator(charIndex);

                FillImportDataView();
            } catch (Exception err) {
                throw new Exception("Error while evaluating mouse down pointer column position: " + err.Message);
            }
        }

        /// <summary>
        /// Sets import permissions for admissions import
        /// </summary>
        private void SetImportAllowedAdmission() {
            // Writes the permission straight to parameters, rebuilds the profile list and selects
            // its first entry, which raises cbxProfileType_SelectedIndexChange and loads that
            // profile. The rebuild also drops unsaved mapping edits for the current profile.
            this.parameters.AdmissionImportEnabledIndicator = this.chkAllowImportAdmission.Checked;
            ImportConfigInit();
            if (this.cbxProfileType.Items.Count > 0) {
                this.cbxProfileType.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Sets import permissions for billing import
        /// </summary>
        private void SetImportAllowedBilling() {
            // Same sequence as SetImportAllowedAdmission, applied to the billing indicator.
            this.parameters.BillingImportEnabledIndicator = this.chkAllowImportBilling.Checked;
            ImportConfigInit();
            if (this.cbxProfileType.Items.Count > 0) {
                this.cbxProfileType.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Sets import permissions for payment import
        /// </summary>
        private void SetImportAllowedPayment() {
            // Same sequence as SetImportAllowedAdmission, applied to the payment indicator.
            this.parameters.PaymentImportEnabledIndicator = this.chkAllowImportPayment.Checked;
            ImportConfigInit();
            if (this.cbxProfileType.Items.Count > 0) {
                this.cbxProfileType.SelectedIndex = 0;
            }
        }

		/// <summary>
		/// Used for testing defintions printed to a form.
		/// </summary>
        private void ShowDefs() {
            // Walks the column cursor from the first column to the last, listing each column's
            // fields, then appends the column XML and the stored profile XML. The XML appears in a
            // separate modeless form and the full listing in a message box; both buttons wired to
            // this are created with Visible set to false.
            string foutString ="";
            
            this.importFile.Columns.MoveFirst();
            // With no columns the loop body never runs, and only the XML sections are shown.
            while (this.importFile.Columns.Count > 0) {
                foutString = foutString + "\nColumn Index = " + this.importFile.Columns.ColumnIndex;
                foutString = foutString + "\nColumn Start = " + this.importFile.Columns.ColumnStart;
                foutString = foutString + "\nColumn End   = " + this.importFile.Columns.ColumnEnd;
                foutString = foutString + "\nColumn Width = " + this.importFile.Columns.ColumnLength;
                foutString = foutString + "\nColumn Name  = " + this.importFile.Columns.ColumnName;
                foutString = foutString + "\nIdentifier   = " + this.importFile.Columns.IdentifierIndex;
                foutString = foutString + "\nPhysical Loc = " + this.importFile.Columns.PhysicalLocationIndex;
                foutString = foutString + "\nIgnored      = " + this.importFile.Columns.IsIgnored;
                foutString = foutString + "\n---------------------------------------------------------------";
                if (this.importFile.Columns.IsLastColumn) {
                    break;
                }
                this.importFile.Columns.MoveNext();
            }
            foutString = foutString + "\n\n" + this.importFile.Columns.GetXml();
            foutString = foutString + "\n---------------------------------------------------------------";
            foutString = foutString + "\n\n" + this.parameters.ImportConfigurationXml;
            
            Form xmlFrm = new Form();
            TextBox xmlTb = new TextBox();
            xmlFrm.Height = 500;
            xmlFrm.Width = 600;
            xmlTb.Height = 499;
            xmlTb.Width = 599;
            xmlTb.Text = this.importFile.Columns.GetXml() + "\n" + "------------------------------------------------------------------------------------------------------------------------------" + "\n\n" + this.parameters.ImportConfigurationXml;
            xmlTb.Multiline = true;
            xmlTb.WordWrap = true;
            xmlFrm.Controls.Add(xmlTb);
            xmlFrm.Show();
            MessageBox.Show(foutString);
        }

        #region Event Methods

        /// <summary>
        /// Switches on the tab's Name. Showing the import tab reloads profiles from the XML, which
        /// creates new Profile objects, so a saved selectedProfile is re-pointed to its same-named
        /// copy in the fresh collection; otherwise later saves would change an object that is no
        /// longer in the list.
        /// </summary>
        private void tabControl1_SelectedIndexChanged(object sender, System.EventArgs e) {
            switch(this.tabControl1.SelectedTab.Name)
                {
                case "tabGeneralParameters":         
                    break;

                case "tabDatabase":  // configure database selection-
                    break;

                case "EmailConfiguration":
                    break;

                case "tabImportConfiguration":
                    LoadProfiles();
                    if (! this.newImportProfileIndicator) {
                        foreach (Profile profile in this.profiles) {
                            if (this.selectedProfile.ProfileName.Trim().ToUpper() == profile.ProfileName.Trim().ToUpper()) {
                                this.selectedProfile = profile;
                                break;
                            }
                        }
                    }
                    break;
                
            }
        }

        /// <summary>
        /// OK button pressed, save the settings and close the form.
        /// </summary>
        /// <param name="sender">Event source</param>
        /// <param name="e">Event arguments</param>
        private void btnExit_Click(object sender, System.EventArgs e) {
            // EndCurrentEdit flushes a bound control's pending edit into parameters before
            // anything is read. &= evaluates both setters, so both log values are checked and each
            // can show its own error; the form stays open unless both pass.
            bool isSuccess = true;

            BindingContext[this.parameters].EndCurrentEdit();

            // The radios are not bound, so the transport choice is copied here.
            if (this.radSMTPEmail.Checked) {
                this.parameters.SmtpEmailIndicator = true;
            } else {
                this.parameters.SmtpEmailIndicator = false;
            }

            isSuccess &= SetActivityLogStorageTime();
            isSuccess &= SetSecurityLogStorageTime();

            if (isSuccess) {
                MessageBox.Show("The CDI Monitor must be restarted for any changes to take affect.","CDI Monitor",MessageBoxButtons.OK,MessageBoxIcon.Warning);
                this.Close();
            }
        }

        /// <summary>
        /// Each of these toggles recomputes the whole enabled state rather than just its own group.
        /// </summary>
        private void cbxEnableQueryEmail_CheckedChanged(object sender, EventArgs e) {
            SetQueryEmailTabProperties();
        }

        private void cbxQualityQueryEmailEnabled_CheckedChanged(object sender, EventArgs e) {
            SetQueryEmailTabProperties();
        }

        private void cbxQualityEnabled_CheckedChanged(object sender, EventArgs e) {
            SetQueryEmailTabProperties();
        }

 

        /// <summary>
        /// Raised on both check and uncheck, so choosing MAPI, which unchecks SMTP in the same
        /// group, also refreshes the groups.
        /// </summary>
        private void radSMTPEmail_CheckedChanged(object sender, EventArgs e) {
            SetQueryEmailTabProperties();
        }

        /// <summary>
        /// Email Content Methods
        /// </summary>
        private void btnEditEmailHeading_Click(object sender, EventArgs e) {
            // The builder starts from the current text, and only OK writes its result back into
            // the box, whose binding carries it to parameters.
            frmQueryEmailBuilder frm = new frmQueryEmailBuilder("Global CDI Email Heading", this.txtEmailHeading.Text);
            if (frm.ShowDialog()==DialogResult.OK) {
                this.txtEmailHeading.Text = frm.EmailContent;
            }
        }

        /// <summary>
        /// Email Content Methods
        /// </summary>
        private void btnEditEmailFooter_Click(object sender, EventArgs e) {
            frmQueryEmailBuilder frm = new frmQueryEmailBuilder( "Global CDI Email Footer", this.txtEmailFooter.Text);
            if (frm.ShowDialog()==DialogResult.OK) {
                this.txtEmailFooter.Text = frm.EmailContent;
            }
        }

        /// <summary>
        /// Email Content Methods
        /// </summary>
        private void btnQualityQueryHeaderEdit_Click(object sender, EventArgs e) {
            // Same pattern as the CDI heading, using the quality builder dialog and the quality
            // header box.
            frmQualityQueryEmailBuilder frm = new frmQualityQueryEmailBuilder("Global Quality Email Heading", this.txtQualityQueryEmailDefaultHeader.Text);
            if (frm.ShowDialog() == DialogResult.OK) {
                this.txtQualityQueryEmailDefaultHeader.Text = frm.EmailContent;
            }
        }

        /// <summary>
        /// Email Content Methods
        /// </summary>
        private void btnQualityQueryEmailFooter_Click(object sender, EventArgs e) {
            frmQualityQueryEmailBuilder frm = new frmQualityQueryEmailBuilder("Global Quality Email Footer", this.txtQualityQueryDefaultFooter.Text);
            if (frm.ShowDialog() == DialogResult.OK) {
                this.txtQualityQueryDefaultFooter.Text = frm.EmailContent;
            }
        }

        /// <summary>
        /// Logging Method
        /// </summary>
        private void btnSecurityLogThresholdDefault_Click(object sender, System.EventArgs e) {
            SetSecurityLogStorageTimeDefault();
        }

        /// <summary>
        /// Logging Method
        /// </summary>
        private void btnActivityLogThresholdDefault_Click(object sender, System.EventArgs e) {
            SetActivityLogStorageTimeDefault();
        }

        /// <summary>
        /// Logging Method
        /// </summary>
        private void txtSecurityLogThreshold_Change(object sender, System.EventArgs e) {
            // Keeps the box in range by rolling back: a value outside Min..Max, or one
            // Convert.ToInt32 rejects, restores the last accepted text, and a cleared box forgets
            // it. It runs on every change, so partial text is checked too; with a minimum of 30,
            // the first keystroke "3" of "30" is out of range and is rolled back.
            if (this.txtSecurityLogThreshold.Text != "") {
                try {
                    if ((Convert.ToInt32(this.txtSecurityLogThreshold.Text) < this.parameters.SecurityLogRecordStorageTimeMin) || (Convert.ToInt32(this.txtSecurityLogThreshold.Text) > this.parameters.SecurityLogRecordStorageTimeMax)) {
                        this.txtSecurityLogThreshold.Text = this.oldSecurityThreshold;
                    } else {
                        this.oldSecurityThreshold = this.txtSecurityLogThreshold.Text;
                    }
                } catch {
                    this.txtSecurityLogThreshold.Text = this.oldSecurityThreshold;
                }
            } else {
                this.oldSecurityThreshold = "";
            }
        }

        /// <summary>
        /// Logging Method
        /// </summary>
        private void txtActivityLogThreshold_Change(object sender, System.EventArgs e) {
            // Same rollback rule as the security threshold, using the activity log bounds and
            // oldActivityThreshold.
            if (this.txtActivityLogThreshold.Text != "") {
                try {
                    if ((Convert.ToInt32(this.txtActivityLogThreshold.Text) < this.parameters.ActivityLogRecordStorageTimeMin) || (Convert.ToInt32(this.txtActivityLogThreshold.Text) > this.parameters.ActivityLogRecordStorageTimeMax)) {
                        this.txtActivityLogThreshold.Text = this.oldActivityThreshold;
                    } else {
                        this.oldActivityThreshold = this.txtActivityLogThreshold.Text;
                    }
                } catch {
                    this.txtActivityLogThreshold.Text = this.oldActivityThreshold;
                }
            } else {
                this.oldActivityThreshold = "";
            }
        }
        
        //---------------------------------------------------------------
        // Data Import Configuration Tab
        //---------------------------------------------------------------

        /// <summary>
        /// Imports Tab: File Locatinos Tab: Select a file to import.
        /// </summary>
        private void btnBrowseImportFile_Click(object sender, System.EventArgs e) {
            SelectNetworkFile();
        }

        /// <summary>
        /// Imports Tab: File Locatinos Tab: Select net work file.
        /// </summary>
        private void radNetworkFile_Click(object sender, System.EventArgs e) {
            NetworkFileOptionSelected();
        }

        /// <summary>
        /// Imports Tab: File Locatinos Tab: Select FTP file.
        /// </summary>
        private void radFTPFile_Click(object sender, System.EventArgs e) {
            FTPFileOptionSelected();
        }
        
        /// <summary>
        /// Reset the imports.
        /// </summary>
        private void btnImportMappingReset_Click(object sender, System.EventArgs e) {
            // Rereads the file using the start row typed in the box and redraws the preview and
            // mappings.
            ResetImportFileView();
        }

        /// <summary>
        /// Validates and saves the data mappings.
        /// </summary>
        private void btnImportMappingSave_Click(object sender, System.EventArgs e) {
            SaveDataMappings();
        }

        /// <summary>
        /// Evaluates the selected column delinator and positions it in the structure.
        /// </summary>
        private void rtxtDataView_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e) {
            // Only the left button places a boundary; e.Button.ToString() yields "Left" for
            // MouseButtons.Left, and other buttons are ignored.
            switch (e.Button.ToString()){
                case "Left":
                    UserDataViewLeftClicked(e);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Imports Mappings
        /// </summary>
        private void cbxColumnNames_SelectedIndexChanged(object sender, System.EventArgs e) {
            // The cast holds because this handler is attached only to the mapping combo boxes
            // created in DisplayImportColumnIdentifiers.
            SetColumnNameFromComboBox((ComboBox)sender);
        }
        
        /// <summary>
        /// Validates the starting row number.
        /// </summary>
        private void txtStartingRowNumber_Changed(object sender, System.EventArgs e) {
            // Accepts whole numbers from 1 up, trims spaces, and writes each accepted value
            // straight into selectedProfile.BeginImportRow; "0", "-2" or "x" restore the previous
            // accepted text. MaxLength 4 limits entries to 9999.
            if (this.txtStartingRowNumber.Text != "") {
                this.txtStartingRowNumber.Text = this.txtStartingRowNumber.Text.Trim();
                if (this.txtStartingRowNumber.Text != "") {
                    try {
                        int newNum = Convert.ToInt32(this.txtStartingRowNumber.Text);
                        if (newNum < 1) {
                            // The empty exception only sends control to the catch below, so a
                            // value below 1 shares the rollback used for a parse failure.
                            throw new Exception("");
                        }
                        this.oldStartingRowNumber = this.txtStartingRowNumber.Text;
                        this.selectedProfile.BeginImportRow = Convert.ToInt32(this.txtStartingRowNumber.Text);
                    } catch {
                        this.txtStartingRowNumber.Text = this.oldStartingRowNumber;
                    }
                }
            } else {
                this.oldStartingRowNumber = "";
            }
        }

		/// <summary>
		/// WHen transitioning to the data mapping tab, setup the data file.
		/// </summary>
        private void tabControlImports_SelectedIndexChanged(object sender, System.EventArgs e) {
            // Index 1 is the Data Mapping page; clicking the tab and pressing Next both arrive
            // here.
            if (this.tabControlImports.SelectedIndex == 1) {
                DataMappingSelected();
            }
        }

		/// <summary>
		/// Transitions from the file setup tab to the data mapping tab.
		/// </summary>
        private void btnFileSetupNext_Click(object sender, System.EventArgs e) {
            // Changing the index raises tabControlImports_SelectedIndexChanged, which performs the
            // validation and loading.
            this.tabControlImports.SelectedIndex = 1;
        }


		/// <summary>
		/// When a user selects a profile type.
		/// </summary>
        private void cbxProfileType_SelectedIndexChange(object sender, System.EventArgs e) {
            // Also raised when the SetImportAllowed methods select the first entry after
            // rebuilding the list.
            ProfileSelected();
        }

		/// <summary>
		/// Tells the developer the view the object definitions.
		/// </summary>
        private void btnTest_Click(object sender, System.EventArgs e) {
            ShowDefs();
        }

		/// <summary>
		/// Deletes the selected profile.
		/// </summary>
        private void btnDeleteProfile_Click(object sender, System.EventArgs e) {
            DeleteProfile();
        }

        /// <summary>
        /// Imports Tab: Import Option: Allow Admission Import check box.
        /// </summary>
        private void chkAllowImportAdmission_Click(object sender, System.EventArgs e) {
            SetImportAllowedAdmission();
        }

        /// <summary>
        /// Imports Tab: Import Option: Allow Billing Import check box.
        /// </summary>
        private void chkAllowImportBilling_Click(object sender, System.EventArgs e) {
            SetImportAllowedBilling();
        }
        
        /// <summary>
        /// Imports Tab: Import Option: Allow Payment Import check box.
        /// </summary>
        private void chkAllowImportPayment_Click(object sender, System.EventArgs e) {
            SetImportAllowedPayment();
        }

        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing ) {
            // Designer components are disposed only on an explicit Dispose, and not when called
            // from a finalizer with disposing false.
            if( disposing ) {
                if(components != null) {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Designer Generated Code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSetup));
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabGeneralParameters = new System.Windows.Forms.TabPage();
            this.groupBoxSecurityLog = new System.Windows.Forms.GroupBox();
            this.lblActivityLogThresholdRangeText = new System.Windows.Forms.Label();
            this.txtActivityLogThreshold = new System.Windows.Forms.TextBox();
            this.btnActivityLogThresholdDefault = new System.Windows.Forms.Button();
            this.label21 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.lblSecurityLogThresholdRangeText = new System.Windows.Forms.Label();
            this.txtSecurityLogThreshold = new System.Windows.Forms.TextBox();
            this.btnSecurityLogThresholdDefault = new System.Windows.Forms.Button();
            this.label20 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.txtClientNameDisplay = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.lblWeights = new System.Windows.Forms.Label();
            this.tbxNoReponse = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.cbxMedRec = new System.Windows.Forms.CheckBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label26 = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.txtRetrospectiveFollowUpReviewsPerDay = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtConcurrentFollowUpReviewsPerDay = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.txtRetrospectiveReviewsPerDay = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tbxAgreementRate = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.tbxconqryperday = new System.Windows.Forms.TextBox();
            this.tbxphyresponserate = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.tbxretroqryperday = new System.Windows.Forms.TextBox();
            this.tbxconRvwDay = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.tabQualitySettings = new System.Windows.Forms.TabPage();
            this.grpQualityEmail = new System.Windows.Forms.GroupBox();
            this.btnQualityQueryEmailFooter = new System.Windows.Forms.Button();
            this.btnQualityQueryHeaderEdit = new System.Windows.Forms.Button();
            this.txtQualityQueryDefaultFooter = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.txtQualityQueryEmailDefaultHeader = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.cbxQualityQueryEmailEnabled = new System.Windows.Forms.CheckBox();
            this.grpQualitySettings = new System.Windows.Forms.GroupBox();
            this.txtQualityQueryExpirationDays = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.cbxQualityEnabled = new System.Windows.Forms.CheckBox();
            this.tabImportConfiguration = new System.Windows.Forms.TabPage();
            this.tabControlImports = new System.Windows.Forms.TabControl();
            this.tabImportFileSetup = new System.Windows.Forms.TabPage();
            this.grpImports = new System.Windows.Forms.GroupBox();
            this.cbxHL7ImportEnabled = new System.Windows.Forms.CheckBox();
            this.cbxAutoImport = new System.Windows.Forms.CheckBox();
            this.grpAllowImports = new System.Windows.Forms.GroupBox();
            this.chkAllowImportPayment = new System.Windows.Forms.CheckBox();
            this.chkAllowImportBilling = new System.Windows.Forms.CheckBox();
            this.chkAllowImportAdmission = new System.Windows.Forms.CheckBox();
            this.grpProfileType = new System.Windows.Forms.GroupBox();
            this.btnDeleteProfile = new System.Windows.Forms.Button();
            this.cbxProfileType = new System.Windows.Forms.ComboBox();
            this.grpFileLocation = new System.Windows.Forms.GroupBox();
            this.btnFileSetUpNext = new System.Windows.Forms.Button();
            this.grpNetworkFile = new System.Windows.Forms.GroupBox();
            this.btnBrowseImportFile = new System.Windows.Forms.Button();
            this.txtNetworkFilePath = new System.Windows.Forms.TextBox();
            this.lblImportFileAddress = new System.Windows.Forms.Label();
            this.grpFTPFile = new System.Windows.Forms.GroupBox();
            this.lblImportFtp = new System.Windows.Forms.Label();
            this.lblImportFilePath = new System.Windows.Forms.Label();
            this.txtFTPFilePath = new System.Windows.Forms.TextBox();
            this.txtFTPUserName = new System.Windows.Forms.TextBox();
            this.txtFTPPassword = new System.Windows.Forms.TextBox();
            this.lblImportUserName = new System.Windows.Forms.Label();
            this.lblImportPassword = new System.Windows.Forms.Label();
            this.txtFTPHost = new System.Windows.Forms.TextBox();
            this.lblFTPAddress = new System.Windows.Forms.Label();
            this.radFTPFile = new System.Windows.Forms.RadioButton();
            this.radNetworkFile = new System.Windows.Forms.RadioButton();
            this.button1 = new System.Windows.Forms.Button();
            this.tabImportDataMapping = new System.Windows.Forms.TabPage();
            this.btnTest = new System.Windows.Forms.Button();
            this.grpStartingRow = new System.Windows.Forms.GroupBox();
            this.txtStartingRowNumber = new System.Windows.Forms.TextBox();
            this.lblImportFile = new System.Windows.Forms.Label();
            this.btnImportMappingSave = new System.Windows.Forms.Button();
            this.lblProfileName = new System.Windows.Forms.Label();
            this.rtxtDataView = new System.Windows.Forms.RichTextBox();
            this.grpDataMappings = new System.Windows.Forms.GroupBox();
            this.tabEmailConfiguration = new System.Windows.Forms.TabPage();
            this.grpEmailContent = new System.Windows.Forms.GroupBox();
            this.txtEmailHeading = new System.Windows.Forms.TextBox();
            this.btnEditEmailFooter = new System.Windows.Forms.Button();
            this.btnEditEmailHeading = new System.Windows.Forms.Button();
            this.label15 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtEmailFooter = new System.Windows.Forms.TextBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.grpMapiEmail = new System.Windows.Forms.GroupBox();
            this.txtMapiPassword = new System.Windows.Forms.TextBox();
            this.lblMapiPassword = new System.Windows.Forms.Label();
            this.lblMapiProfile = new System.Windows.Forms.Label();
            this.txtMapiProfile = new System.Windows.Forms.TextBox();
            this.radMAPIEmail = new System.Windows.Forms.RadioButton();
            this.grpSMTPEmail = new System.Windows.Forms.GroupBox();
            this.txtSmtpServer = new System.Windows.Forms.TextBox();
            this.lblSmtpServer = new System.Windows.Forms.Label();
            this.radSMTPEmail = new System.Windows.Forms.RadioButton();
            this.cbxEnableQueryEmail = new System.Windows.Forms.CheckBox();
            this.oleDbConnection1 = new System.Data.OleDb.OleDbConnection();
            this.btnExit = new System.Windows.Forms.Button();
            this.lblTitle = new System.Windows.Forms.Label();
            this.tabControl1.SuspendLayout();
            this.tabGeneralParameters.SuspendLayout();
            this.groupBoxSecurityLog.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.tabQualitySettings.SuspendLayout();
            this.grpQualityEmail.SuspendLayout();
            this.grpQualitySettings.SuspendLayout();
            this.tabImportConfiguration.SuspendLayout();
            this.tabControlImports.SuspendLayout();
            this.tabImportFileSetup.SuspendLayout();
            this.grpImports.SuspendLayout();
            this.grpAllowImports.SuspendLayout();
            this.grpProfileType.SuspendLayout();
            this.grpFileLocation.SuspendLayout();
            this.grpNetworkFile.SuspendLayout();
            this.grpFTPFile.SuspendLayout();
            this.tabImportDataMapping.SuspendLayout();
            this.grpStartingRow.SuspendLayout();
            this.tabEmailConfiguration.SuspendLayout();
            this.grpEmailContent.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.grpMapiEmail.SuspendLayout();
            this.grpSMTPEmail.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabGeneralParameters);
            this.tabControl1.Controls.Add(this.tabQualitySettings);
            this.tabControl1.Controls.Add(this.tabImportConfiguration);
            this.tabControl1.Controls.Add(this.tabEmailConfiguration);
            this.tabControl1.Location = new System.Drawing.Point(8, 40);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(648, 464);
            this.tabControl1.TabIndex = 0;
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // tabGeneralParameters
            // 
            this.tabGeneralParameters.Controls.Add(this.groupBoxSecurityLog);
            this.tabGeneralParameters.Controls.Add(this.groupBox1);
            this.tabGeneralParameters.Controls.Add(this.groupBox2);
            this.tabGeneralParameters.Location = new System.Drawing.Point(4, 22);
            this.tabGeneralParameters.Name = "tabGeneralParameters";
            this.tabGeneralParameters.Size = new System.Drawing.Size(640, 438);
            this.tabGeneralParameters.TabIndex = 1;
            this.tabGeneralParameters.Text = "System & CDI Settings";
            this.tabGeneralParameters.UseVisualStyleBackColor = true;
            // 
            // groupBoxSecurityLog
            // 
            this.groupBoxSecurityLog.Controls.Add(this.lblActivityLogThresholdRangeText);
            this.groupBoxSecurityLog.Controls.Add(this.txtActivityLogThreshold);
            this.groupBoxSecurityLog.Controls.Add(this.btnActivityLogThresholdDefault);
            this.groupBoxSecurityLog.Controls.Add(this.label21);
            this.groupBoxSecurityLog.Controls.Add(this.label22);
            this.groupBoxSecurityLog.Controls.Add(this.lblSecurityLogThresholdRangeText);
            this.groupBoxSecurityLog.Controls.Add(this.txtSecurityLogThreshold);
            this.groupBoxSecurityLog.Controls.Add(this.btnSecurityLogThresholdDefault);
            this.groupBoxSecurityLog.Controls.Add(this.label20);
            this.groupBoxSecurityLog.Controls.Add(this.label19);
            this.groupBoxSecurityLog.Location = new System.Drawing.Point(24, 304);
            this.groupBoxSecurityLog.Name = "groupBoxSecurityLog";
            this.groupBoxSecurityLog.Size = new System.Drawing.Size(600, 104);
            this.groupBoxSecurityLog.TabIndex = 35;
            this.groupBoxSecurityLog.TabStop = false;
            this.groupBoxSecurityLog.Text = "Application Log Settings";
            // 
            // lblActivityLogThresholdRangeText
            // 
            this.lblActivityLogThresholdRangeText.CausesValidation = false;
            this.lblActivityLogThresholdRangeText.Location = new System.Drawing.Point(272, 72);
            this.lblActivityLogThresholdRangeText.Name = "lblActivityLogThresholdRangeText";
            this.lblActivityLogThresholdRangeText.Size = new System.Drawing.Size(96, 16);
            this.lblActivityLogThresholdRangeText.TabIndex = 12;
            // 
            // txtActivityLogThreshold
            // 
            this.txtActivityLogThreshold.Location = new System.Drawing.Point(192, 64);
            this.txtActivityLogThreshold.MaxLength = 4;
            this.txtActivityLogThreshold.Name = "txtActivityLogThreshold";
            this.txtActivityLogThreshold.Size = new System.Drawing.Size(32, 20);
            this.txtActivityLogThreshold.TabIndex = 10;
            this.txtActivityLogThreshold.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtActivityLogThreshold.WordWrap = false;
            // 
            // btnActivityLogThresholdDefault
            // 
            this.btnActivityLogThresholdDefault.Location = new System.Drawing.Point(480, 64);
            this.btnActivityLogThresholdDefault.Name = "btnActivityLogThresholdDefault";
            this.btnActivityLogThresholdDefault.Size = new System.Drawing.Size(96, 24);
            this.btnActivityLogThresholdDefault.TabIndex = 11;
            this.btnActivityLogThresholdDefault.Text = "Set Default";
            this.btnActivityLogThresholdDefault.Click += new System.EventHandler(this.btnActivityLogThresholdDefault_Click);
            // 
            // label21
            // 
            this.label21.CausesValidation = false;
            this.label21.Location = new System.Drawing.Point(232, 72);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(32, 16);
            this.label21.TabIndex = 9;
            this.label21.Text = "days.";
            // 
            // label22
            // 
            this.label22.Location = new System.Drawing.Point(8, 72);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(192, 16);
            this.label22.TabIndex = 8;
            this.label22.Text = "Delete activity log entries older than";
            // 
            // lblSecurityLogThresholdRangeText
            // 
            this.lblSecurityLogThresholdRangeText.CausesValidation = false;
            this.lblSecurityLogThresholdRangeText.Location = new System.Drawing.Point(272, 32);
            this.lblSecurityLogThresholdRangeText.Name = "lblSecurityLogThresholdRangeText";
            this.lblSecurityLogThresholdRangeText.Size = new System.Drawing.Size(96, 16);
            this.lblSecurityLogThresholdRangeText.TabIndex = 5;
            // 
            // txtSecurityLogThreshold
            // 
            this.txtSecurityLogThreshold.Location = new System.Drawing.Point(192, 32);
            this.txtSecurityLogThreshold.MaxLength = 4;
            this.txtSecurityLogThreshold.Name = "txtSecurityLogThreshold";
            this.txtSecurityLogThreshold.Size = new System.Drawing.Size(32, 20);
            this.txtSecurityLogThreshold.TabIndex = 3;
            this.txtSecurityLogThreshold.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtSecurityLogThreshold.WordWrap = false;
            // 
            // btnSecurityLogThresholdDefault
            // 
            this.btnSecurityLogThresholdDefault.Location = new System.Drawing.Point(480, 24);
            this.btnSecurityLogThresholdDefault.Name = "btnSecurityLogThresholdDefault";
            this.btnSecurityLogThresholdDefault.Size = new System.Drawing.Size(96, 24);
            this.btnSecurityLogThresholdDefault.TabIndex = 4;
            this.btnSecurityLogThresholdDefault.Text = "Set Default";
            this.btnSecurityLogThresholdDefault.Click += new System.EventHandler(this.btnSecurityLogThresholdDefault_Click);
            // 
            // label20
            // 
            this.label20.CausesValidation = false;
            this.label20.Location = new System.Drawing.Point(232, 32);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(32, 16);
            this.label20.TabIndex = 1;
            this.label20.Text = "days.";
            // 
            // label19
            // 
            this.label19.CausesValidation = false;
            this.label19.Location = new System.Drawing.Point(8, 32);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(192, 16);
            this.label19.TabIndex = 0;
            this.label19.Text = "Delete security log entries older than";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.txtClientNameDisplay);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.lblWeights);
            this.groupBox1.Controls.Add(this.tbxNoReponse);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.cbxMedRec);
            this.groupBox1.Location = new System.Drawing.Point(24, 16);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(272, 280);
            this.groupBox1.TabIndex = 32;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "General Parameters";
            // 
            // txtClientNameDisplay
            // 
            this.txtClientNameDisplay.Location = new System.Drawing.Point(24, 144);
            this.txtClientNameDisplay.MaxLength = 256;
            this.txtClientNameDisplay.Multiline = true;
            this.txtClientNameDisplay.Name = "txtClientNameDisplay";
            this.txtClientNameDisplay.Size = new System.Drawing.Size(232, 64);
            this.txtClientNameDisplay.TabIndex = 34;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(24, 120);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(232, 16);
            this.label3.TabIndex = 33;
            this.label3.Text = "Client Name Display for Reports:";
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(24, 88);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(152, 24);
            this.label4.TabIndex = 32;
            this.label4.Text = "Medical Record # Required:";
            // 
            // lblWeights
            // 
            this.lblWeights.Location = new System.Drawing.Point(24, 24);
            this.lblWeights.Name = "lblWeights";
            this.lblWeights.Size = new System.Drawing.Size(224, 16);
            this.lblWeights.TabIndex = 28;
            this.lblWeights.Text = "DRG Type:";
            // 
            // tbxNoReponse
            // 
            this.tbxNoReponse.Location = new System.Drawing.Point(176, 56);
            this.tbxNoReponse.MaxLength = 4;
            this.tbxNoReponse.Name = "tbxNoReponse";
            this.tbxNoReponse.Size = new System.Drawing.Size(80, 20);
            this.tbxNoReponse.TabIndex = 3;
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(24, 56);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(152, 24);
            this.label7.TabIndex = 11;
            this.label7.Text = "CDI Query No Response:";
            // 
            // cbxMedRec
            // 
            this.cbxMedRec.Location = new System.Drawing.Point(176, 88);
            this.cbxMedRec.Name = "cbxMedRec";
            this.cbxMedRec.Size = new System.Drawing.Size(24, 24);
            this.cbxMedRec.TabIndex = 5;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label26);
            this.groupBox2.Controls.Add(this.label25);
            this.groupBox2.Controls.Add(this.label24);
            this.groupBox2.Controls.Add(this.label23);
            this.groupBox2.Controls.Add(this.txtRetrospectiveFollowUpReviewsPerDay);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.txtConcurrentFollowUpReviewsPerDay);
            this.groupBox2.Controls.Add(this.label13);
            this.groupBox2.Controls.Add(this.txtRetrospectiveReviewsPerDay);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.tbxAgreementRate);
            this.groupBox2.Controls.Add(this.label8);
            this.groupBox2.Controls.Add(this.tbxconqryperday);
            this.groupBox2.Controls.Add(this.tbxphyresponserate);
            this.groupBox2.Controls.Add(this.label11);
            this.groupBox2.Controls.Add(this.tbxretroqryperday);
            this.groupBox2.Controls.Add(this.tbxconRvwDay);
            this.groupBox2.Controls.Add(this.label10);
            this.groupBox2.Controls.Add(this.label9);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Location = new System.Drawing.Point(312, 16);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(312, 280);
            this.groupBox2.TabIndex = 25;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "CDI Report Card Targets";
            // 
            // label26
            // 
            this.label26.Location = new System.Drawing.Point(288, 252);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(16, 23);
            this.label26.TabIndex = 50;
            this.label26.Text = "%";
            // 
            // label25
            // 
            this.label25.Location = new System.Drawing.Point(288, 220);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(16, 23);
            this.label25.TabIndex = 49;
            this.label25.Text = "%";
            // 
            // label24
            // 
            this.label24.Location = new System.Drawing.Point(288, 190);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(16, 23);
            this.label24.TabIndex = 48;
            this.label24.Text = "%";
            // 
            // label23
            // 
            this.label23.Location = new System.Drawing.Point(288, 156);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(16, 23);
            this.label23.TabIndex = 47;
            this.label23.Text = "%";
            // 
            // txtRetrospectiveFollowUpReviewsPerDay
            // 
            this.txtRetrospectiveFollowUpReviewsPerDay.Location = new System.Drawing.Point(240, 120);
            this.txtRetrospectiveFollowUpReviewsPerDay.Name = "txtRetrospectiveFollowUpReviewsPerDay";
            this.txtRetrospectiveFollowUpReviewsPerDay.Size = new System.Drawing.Size(48, 20);
            this.txtRetrospectiveFollowUpReviewsPerDay.TabIndex = 41;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(32, 120);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(208, 24);
            this.label5.TabIndex = 42;
            this.label5.Text = "Retrospective Follow-Up Reviews/Day:";
            // 
            // txtConcurrentFollowUpReviewsPerDay
            // 
            this.txtConcurrentFollowUpReviewsPerDay.Location = new System.Drawing.Point(240, 88);
            this.txtConcurrentFollowUpReviewsPerDay.Name = "txtConcurrentFollowUpReviewsPerDay";
            this.txtConcurrentFollowUpReviewsPerDay.Size = new System.Drawing.Size(48, 20);
            this.txtConcurrentFollowUpReviewsPerDay.TabIndex = 39;
            // 
            // label13
            // 
            this.label13.Location = new System.Drawing.Point(32, 88);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(192, 24);
            this.label13.TabIndex = 40;
            this.label13.Text = "Concurrent Follow-Up Reviews/Day:";
            // 
            // txtRetrospectiveReviewsPerDay
            // 
            this.txtRetrospectiveReviewsPerDay.Location = new System.Drawing.Point(240, 56);
            this.txtRetrospectiveReviewsPerDay.Name = "txtRetrospectiveReviewsPerDay";
            this.txtRetrospectiveReviewsPerDay.Size = new System.Drawing.Size(48, 20);
            this.txtRetrospectiveReviewsPerDay.TabIndex = 37;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(32, 56);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(152, 24);
            this.label1.TabIndex = 38;
            this.label1.Text = "Retrospective Reviews/Day:";
            // 
            // tbxAgreementRate
            // 
            this.tbxAgreementRate.Location = new System.Drawing.Point(240, 248);
            this.tbxAgreementRate.Name = "tbxAgreementRate";
            this.tbxAgreementRate.Size = new System.Drawing.Size(48, 20);
            this.tbxAgreementRate.TabIndex = 19;
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(32, 248);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(144, 24);
            this.label8.TabIndex = 36;
            this.label8.Text = "Physician Agreement Rate:";
            // 
            // tbxconqryperday
            // 
            this.tbxconqryperday.Location = new System.Drawing.Point(240, 152);
            this.tbxconqryperday.Name = "tbxconqryperday";
            this.tbxconqryperday.Size = new System.Drawing.Size(48, 20);
            this.tbxconqryperday.TabIndex = 16;
            // 
            // tbxphyresponserate
            // 
            this.tbxphyresponserate.Location = new System.Drawing.Point(240, 216);
            this.tbxphyresponserate.Name = "tbxphyresponserate";
            this.tbxphyresponserate.Size = new System.Drawing.Size(48, 20);
            this.tbxphyresponserate.TabIndex = 18;
            // 
            // label11
            // 
            this.label11.Location = new System.Drawing.Point(32, 216);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(144, 24);
            this.label11.TabIndex = 35;
            this.label11.Text = "Physician Response Rate:";
            // 
            // tbxretroqryperday
            // 
            this.tbxretroqryperday.Location = new System.Drawing.Point(240, 184);
            this.tbxretroqryperday.Name = "tbxretroqryperday";
            this.tbxretroqryperday.Size = new System.Drawing.Size(48, 20);
            this.tbxretroqryperday.TabIndex = 17;
            // 
            // tbxconRvwDay
            // 
            this.tbxconRvwDay.Location = new System.Drawing.Point(240, 24);
            this.tbxconRvwDay.Name = "tbxconRvwDay";
            this.tbxconRvwDay.Size = new System.Drawing.Size(48, 20);
            this.tbxconRvwDay.TabIndex = 15;
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(32, 184);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(144, 24);
            this.label10.TabIndex = 29;
            this.label10.Text = "Retrospective Query Rate:";
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(32, 152);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(144, 24);
            this.label9.TabIndex = 28;
            this.label9.Text = "Concurrent Query Rate:";
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(32, 24);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(144, 24);
            this.label6.TabIndex = 26;
            this.label6.Text = "Concurrent Reviews/Day:";
            // 
            // tabQualitySettings
            // 
            this.tabQualitySettings.Controls.Add(this.grpQualityEmail);
            this.tabQualitySettings.Controls.Add(this.grpQualitySettings);
            this.tabQualitySettings.Controls.Add(this.cbxQualityEnabled);
            this.tabQualitySettings.Location = new System.Drawing.Point(4, 22);
            this.tabQualitySettings.Name = "tabQualitySettings";
            this.tabQualitySettings.Padding = new System.Windows.Forms.Padding(3);
            this.tabQualitySettings.Size = new System.Drawing.Size(640, 438);
            this.tabQualitySettings.TabIndex = 6;
            this.tabQualitySettings.Text = "Quality Measure Settings";
            this.tabQualitySettings.UseVisualStyleBackColor = true;
            // 
            // grpQualityEmail
            // 
            this.grpQualityEmail.Controls.Add(this.btnQualityQueryEmailFooter);
            this.grpQualityEmail.Controls.Add(this.btnQualityQueryHeaderEdit);
            this.grpQualityEmail.Controls.Add(this.txtQualityQueryDefaultFooter);
            this.grpQualityEmail.Controls.Add(this.label16);
            this.grpQualityEmail.Controls.Add(this.txtQualityQueryEmailDefaultHeader);
            this.grpQualityEmail.Controls.Add(this.label14);
            this.grpQualityEmail.Controls.Add(this.cbxQualityQueryEmailEnabled);
            this.grpQualityEmail.Location = new System.Drawing.Point(18, 135);
            this.grpQualityEmail.Name = "grpQualityEmail";
            this.grpQualityEmail.Size = new System.Drawing.Size(604, 285);
            this.grpQualityEmail.TabIndex = 2;
            this.grpQualityEmail.TabStop = false;
            this.grpQualityEmail.Text = "Query Email Settings";
            // 
            // btnQualityQueryEmailFooter
            // 
            this.btnQualityQueryEmailFooter.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnQualityQueryEmailFooter.Location = new System.Drawing.Point(181, 150);
            this.btnQualityQueryEmailFooter.Name = "btnQualityQueryEmailFooter";
            this.btnQualityQueryEmailFooter.Size = new System.Drawing.Size(46, 20);
            this.btnQualityQueryEmailFooter.TabIndex = 6;
            this.btnQualityQueryEmailFooter.Text = "Edit";
            this.btnQualityQueryEmailFooter.UseVisualStyleBackColor = true;
            this.btnQualityQueryEmailFooter.Click += new System.EventHandler(this.btnQualityQueryEmailFooter_Click);
            // 
            // btnQualityQueryHeaderEdit
            // 
            this.btnQualityQueryHeaderEdit.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnQualityQueryHeaderEdit.Location = new System.Drawing.Point(181, 40);
            this.btnQualityQueryHeaderEdit.Name = "btnQualityQueryHeaderEdit";
            this.btnQualityQueryHeaderEdit.Size = new System.Drawing.Size(46, 20);
            this.btnQualityQueryHeaderEdit.TabIndex = 5;
            this.btnQualityQueryHeaderEdit.Text = "Edit";
            this.btnQualityQueryHeaderEdit.UseVisualStyleBackColor = true;
            this.btnQualityQueryHeaderEdit.Click += new System.EventHandler(this.btnQualityQueryHeaderEdit_Click);
            // 
            // txtQualityQueryDefaultFooter
            // 
            this.txtQualityQueryDefaultFooter.Location = new System.Drawing.Point(15, 174);
            this.txtQualityQueryDefaultFooter.Multiline = true;
            this.txtQualityQueryDefaultFooter.Name = "txtQualityQueryDefaultFooter";
            this.txtQualityQueryDefaultFooter.ReadOnly = true;
            this.txtQualityQueryDefaultFooter.Size = new System.Drawing.Size(580, 81);
            this.txtQualityQueryDefaultFooter.TabIndex = 4;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(15, 153);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(140, 13);
            this.label16.TabIndex = 3;
            this.label16.Text = "Quality Query Default Footer";
            // 
            // txtQualityQueryEmailDefaultHeader
            // 
            this.txtQualityQueryEmailDefaultHeader.Location = new System.Drawing.Point(18, 64);
            this.txtQualityQueryEmailDefaultHeader.Multiline = true;
            this.txtQualityQueryEmailDefaultHeader.Name = "txtQualityQueryEmailDefaultHeader";
            this.txtQualityQueryEmailDefaultHeader.ReadOnly = true;
            this.txtQualityQueryEmailDefaultHeader.Size = new System.Drawing.Size(580, 81);
            this.txtQualityQueryEmailDefaultHeader.TabIndex = 2;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(15, 43);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(145, 13);
            this.label14.TabIndex = 1;
            this.label14.Text = "Quality Query Default Header";
            // 
            // cbxQualityQueryEmailEnabled
            // 
            this.cbxQualityQueryEmailEnabled.AutoSize = true;
            this.cbxQualityQueryEmailEnabled.Location = new System.Drawing.Point(15, 19);
            this.cbxQualityQueryEmailEnabled.Name = "cbxQualityQueryEmailEnabled";
            this.cbxQualityQueryEmailEnabled.Size = new System.Drawing.Size(197, 17);
            this.cbxQualityQueryEmailEnabled.TabIndex = 0;
            this.cbxQualityQueryEmailEnabled.Text = "Enable Quality Measure Query Email";
            this.cbxQualityQueryEmailEnabled.UseVisualStyleBackColor = true;
            this.cbxQualityQueryEmailEnabled.CheckedChanged += new System.EventHandler(this.cbxQualityQueryEmailEnabled_CheckedChanged);
            // 
            // grpQualitySettings
            // 
            this.grpQualitySettings.Controls.Add(this.txtQualityQueryExpirationDays);
            this.grpQualitySettings.Controls.Add(this.label12);
            this.grpQualitySettings.Location = new System.Drawing.Point(18, 60);
            this.grpQualitySettings.Name = "grpQualitySettings";
            this.grpQualitySettings.Size = new System.Drawing.Size(604, 80);
            this.grpQualitySettings.TabIndex = 1;
            this.grpQualitySettings.TabStop = false;
            this.grpQualitySettings.Text = "General Settings";
            // 
            // txtQualityQueryExpirationDays
            // 
            this.txtQualityQueryExpirationDays.Location = new System.Drawing.Point(428, 17);
            this.txtQualityQueryExpirationDays.MaxLength = 4;
            this.txtQualityQueryExpirationDays.Name = "txtQualityQueryExpirationDays";
            this.txtQualityQueryExpirationDays.Size = new System.Drawing.Size(51, 20);
            this.txtQualityQueryExpirationDays.TabIndex = 1;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(15, 20);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(378, 13);
            this.label12.TabIndex = 0;
            this.label12.Text = "Quality query expiration (number of days until queries are set to \'No Response\'):" +
                "";
            // 
            // cbxQualityEnabled
            // 
            this.cbxQualityEnabled.AutoSize = true;
            this.cbxQualityEnabled.Location = new System.Drawing.Point(18, 15);
            this.cbxQualityEnabled.Name = "cbxQualityEnabled";
            this.cbxQualityEnabled.Size = new System.Drawing.Size(183, 17);
            this.cbxQualityEnabled.TabIndex = 0;
            this.cbxQualityEnabled.Text = "Enable Quality Measure Tracking";
            this.cbxQualityEnabled.UseVisualStyleBackColor = true;
            this.cbxQualityEnabled.CheckedChanged += new System.EventHandler(this.cbxQualityEnabled_CheckedChanged);
            // 
            // tabImportConfiguration
            // 
            this.tabImportConfiguration.BackColor = System.Drawing.SystemColors.Control;
            this.tabImportConfiguration.Controls.Add(this.tabControlImports);
            this.tabImportConfiguration.Location = new System.Drawing.Point(4, 22);
            this.tabImportConfiguration.Name = "tabImportConfiguration";
            this.tabImportConfiguration.Size = new System.Drawing.Size(640, 438);
            this.tabImportConfiguration.TabIndex = 5;
            this.tabImportConfiguration.Text = "Import Configuration";
            this.tabImportConfiguration.UseVisualStyleBackColor = true;
            // 
            // tabControlImports
            // 
            this.tabControlImports.Controls.Add(this.tabImportFileSetup);
            this.tabControlImports.Controls.Add(this.tabImportDataMapping);
            this.tabControlImports.Location = new System.Drawing.Point(8, 8);
            this.tabControlImports.Name = "tabControlImports";
            this.tabControlImports.SelectedIndex = 0;
            this.tabControlImports.Size = new System.Drawing.Size(624, 416);
            this.tabControlImports.TabIndex = 0;
            this.tabControlImports.SelectedIndexChanged += new System.EventHandler(this.tabControlImports_SelectedIndexChanged);
            // 
            // tabImportFileSetup
            // 
            this.tabImportFileSetup.BackColor = System.Drawing.SystemColors.Control;
            this.tabImportFileSetup.Controls.Add(this.grpImports);
            this.tabImportFileSetup.Controls.Add(this.grpAllowImports);
            this.tabImportFileSetup.Controls.Add(this.grpProfileType);
            this.tabImportFileSetup.Controls.Add(this.grpFileLocation);
            this.tabImportFileSetup.Location = new System.Drawing.Point(4, 22);
            this.tabImportFileSetup.Name = "tabImportFileSetup";
            this.tabImportFileSetup.Size = new System.Drawing.Size(616, 390);
            this.tabImportFileSetup.TabIndex = 0;
            this.tabImportFileSetup.Tag = "File Location";
            this.tabImportFileSetup.Text = "File Setup";
            // 
            // grpImports
            // 
            this.grpImports.Controls.Add(this.cbxHL7ImportEnabled);
            this.grpImports.Controls.Add(this.cbxAutoImport);
            this.grpImports.Location = new System.Drawing.Point(24, 8);
            this.grpImports.Name = "grpImports";
            this.grpImports.Size = new System.Drawing.Size(368, 56);
            this.grpImports.TabIndex = 14;
            this.grpImports.TabStop = false;
            this.grpImports.Text = "Enable Imports";
            // 
            // cbxHL7ImportEnabled
            // 
            this.cbxHL7ImportEnabled.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
            this.cbxHL7ImportEnabled.Location = new System.Drawing.Point(160, 16);
            this.cbxHL7ImportEnabled.Name = "cbxHL7ImportEnabled";
            this.cbxHL7ImportEnabled.Size = new System.Drawing.Size(200, 32);
            this.cbxHL7ImportEnabled.TabIndex = 8;
            this.cbxHL7ImportEnabled.Text = "Enable HL7 Data Import          (Requires a Database Connection)";
            this.cbxHL7ImportEnabled.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // cbxAutoImport
            // 
            this.cbxAutoImport.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
            this.cbxAutoImport.Location = new System.Drawing.Point(16, 16);
            this.cbxAutoImport.Name = "cbxAutoImport";
            this.cbxAutoImport.Size = new System.Drawing.Size(120, 16);
            this.cbxAutoImport.TabIndex = 7;
            this.cbxAutoImport.Text = "Enable Auto Import";
            // 
            // grpAllowImports
            // 
            this.grpAllowImports.Controls.Add(this.chkAllowImportPayment);
            this.grpAllowImports.Controls.Add(this.chkAllowImportBilling);
            this.grpAllowImports.Controls.Add(this.chkAllowImportAdmission);
            this.grpAllowImports.Location = new System.Drawing.Point(408, 8);
            this.grpAllowImports.Name = "grpAllowImports";
            this.grpAllowImports.Size = new System.Drawing.Size(192, 112);
            this.grpAllowImports.TabIndex = 13;
            this.grpAllowImports.TabStop = false;
            this.grpAllowImports.Text = "Import Options";
            // 
            // chkAllowImportPayment
            // 
            this.chkAllowImportPayment.Location = new System.Drawing.Point(16, 88);
            this.chkAllowImportPayment.Name = "chkAllowImportPayment";
            this.chkAllowImportPayment.Size = new System.Drawing.Size(152, 16);
            this.chkAllowImportPayment.TabIndex = 5;
            this.chkAllowImportPayment.Text = "Allow Payment Imports";
            this.chkAllowImportPayment.Click += new System.EventHandler(this.chkAllowImportPayment_Click);
            // 
            // chkAllowImportBilling
            // 
            this.chkAllowImportBilling.Location = new System.Drawing.Point(16, 56);
            this.chkAllowImportBilling.Name = "chkAllowImportBilling";
            this.chkAllowImportBilling.Size = new System.Drawing.Size(152, 16);
            this.chkAllowImportBilling.TabIndex = 4;
            this.chkAllowImportBilling.Text = "Allow Billing Imports";
            this.chkAllowImportBilling.Click += new System.EventHandler(this.chkAllowImportBilling_Click);
            // 
            // chkAllowImportAdmission
            // 
            this.chkAllowImportAdmission.Location = new System.Drawing.Point(16, 24);
            this.chkAllowImportAdmission.Name = "chkAllowImportAdmission";
            this.chkAllowImportAdmission.Size = new System.Drawing.Size(152, 16);
            this.chkAllowImportAdmission.TabIndex = 3;
            this.chkAllowImportAdmission.Text = "Allow Admission Imports";
            this.chkAllowImportAdmission.Click += new System.EventHandler(this.chkAllowImportAdmission_Click);
            // 
            // grpProfileType
            // 
            this.grpProfileType.Controls.Add(this.btnDeleteProfile);
            this.grpProfileType.Controls.Add(this.cbxProfileType);
            this.grpProfileType.Location = new System.Drawing.Point(24, 72);
            this.grpProfileType.Name = "grpProfileType";
            this.grpProfileType.Size = new System.Drawing.Size(368, 48);
            this.grpProfileType.TabIndex = 12;
            this.grpProfileType.TabStop = false;
            this.grpProfileType.Text = "Profile";
            // 
            // btnDeleteProfile
            // 
            this.btnDeleteProfile.Location = new System.Drawing.Point(280, 16);
            this.btnDeleteProfile.Name = "btnDeleteProfile";
            this.btnDeleteProfile.Size = new System.Drawing.Size(80, 23);
            this.btnDeleteProfile.TabIndex = 1;
            this.btnDeleteProfile.Text = "Delete Profile";
            this.btnDeleteProfile.Click += new System.EventHandler(this.btnDeleteProfile_Click);
            // 
            // cbxProfileType
            // 
            this.cbxProfileType.Location = new System.Drawing.Point(16, 16);
            this.cbxProfileType.Name = "cbxProfileType";
            this.cbxProfileType.Size = new System.Drawing.Size(256, 21);
            this.cbxProfileType.TabIndex = 0;
            this.cbxProfileType.SelectedIndexChanged += new System.EventHandler(this.cbxProfileType_SelectedIndexChange);
            // 
            // grpFileLocation
            // 
            this.grpFileLocation.Controls.Add(this.btnFileSetUpNext);
            this.grpFileLocation.Controls.Add(this.grpNetworkFile);
            this.grpFileLocation.Controls.Add(this.grpFTPFile);
            this.grpFileLocation.Controls.Add(this.radFTPFile);
            this.grpFileLocation.Controls.Add(this.radNetworkFile);
            this.grpFileLocation.Controls.Add(this.button1);
            this.grpFileLocation.Location = new System.Drawing.Point(24, 128);
            this.grpFileLocation.Name = "grpFileLocation";
            this.grpFileLocation.Size = new System.Drawing.Size(576, 256);
            this.grpFileLocation.TabIndex = 9;
            this.grpFileLocation.TabStop = false;
            this.grpFileLocation.Text = "File Location";
            // 
            // btnFileSetUpNext
            // 
            this.btnFileSetUpNext.Location = new System.Drawing.Point(248, 224);
            this.btnFileSetUpNext.Name = "btnFileSetUpNext";
            this.btnFileSetUpNext.Size = new System.Drawing.Size(80, 24);
            this.btnFileSetUpNext.TabIndex = 4;
            this.btnFileSetUpNext.Text = "Next";
            this.btnFileSetUpNext.Click += new System.EventHandler(this.btnFileSetupNext_Click);
            // 
            // grpNetworkFile
            // 
            this.grpNetworkFile.Controls.Add(this.btnBrowseImportFile);
            this.grpNetworkFile.Controls.Add(this.txtNetworkFilePath);
            this.grpNetworkFile.Controls.Add(this.lblImportFileAddress);
            this.grpNetworkFile.Enabled = false;
            this.grpNetworkFile.Location = new System.Drawing.Point(24, 40);
            this.grpNetworkFile.Name = "grpNetworkFile";
            this.grpNetworkFile.Size = new System.Drawing.Size(528, 48);
            this.grpNetworkFile.TabIndex = 2;
            this.grpNetworkFile.TabStop = false;
            this.grpNetworkFile.Text = "Network File";
            // 
            // btnBrowseImportFile
            // 
            this.btnBrowseImportFile.Location = new System.Drawing.Point(448, 16);
            this.btnBrowseImportFile.Name = "btnBrowseImportFile";
            this.btnBrowseImportFile.Size = new System.Drawing.Size(56, 24);
            this.btnBrowseImportFile.TabIndex = 2;
            this.btnBrowseImportFile.Text = "Browse";
            this.btnBrowseImportFile.Click += new System.EventHandler(this.btnBrowseImportFile_Click);
            // 
            // txtNetworkFilePath
            // 
            this.txtNetworkFilePath.Location = new System.Drawing.Point(80, 16);
            this.txtNetworkFilePath.Name = "txtNetworkFilePath";
            this.txtNetworkFilePath.Size = new System.Drawing.Size(352, 20);
            this.txtNetworkFilePath.TabIndex = 1;
            // 
            // lblImportFileAddress
            // 
            this.lblImportFileAddress.Location = new System.Drawing.Point(8, 19);
            this.lblImportFileAddress.Name = "lblImportFileAddress";
            this.lblImportFileAddress.Size = new System.Drawing.Size(72, 16);
            this.lblImportFileAddress.TabIndex = 0;
            this.lblImportFileAddress.Text = "File Address:";
            // 
            // grpFTPFile
            // 
            this.grpFTPFile.Controls.Add(this.lblImportFtp);
            this.grpFTPFile.Controls.Add(this.lblImportFilePath);
            this.grpFTPFile.Controls.Add(this.txtFTPFilePath);
            this.grpFTPFile.Controls.Add(this.txtFTPUserName);
            this.grpFTPFile.Controls.Add(this.txtFTPPassword);
            this.grpFTPFile.Controls.Add(this.lblImportUserName);
            this.grpFTPFile.Controls.Add(this.lblImportPassword);
            this.grpFTPFile.Controls.Add(this.txtFTPHost);
            this.grpFTPFile.Controls.Add(this.lblFTPAddress);
            this.grpFTPFile.Enabled = false;
            this.grpFTPFile.Location = new System.Drawing.Point(24, 96);
            this.grpFTPFile.Name = "grpFTPFile";
            this.grpFTPFile.Size = new System.Drawing.Size(528, 120);
            this.grpFTPFile.TabIndex = 3;
            this.grpFTPFile.TabStop = false;
            this.grpFTPFile.Text = "FTP File";
            // 
            // lblImportFtp
            // 
            this.lblImportFtp.Location = new System.Drawing.Point(88, 19);
            this.lblImportFtp.Name = "lblImportFtp";
            this.lblImportFtp.Size = new System.Drawing.Size(28, 16);
            this.lblImportFtp.TabIndex = 8;
            this.lblImportFtp.Text = "ftp://";
            // 
            // lblImportFilePath
            // 
            this.lblImportFilePath.Location = new System.Drawing.Point(24, 43);
            this.lblImportFilePath.Name = "lblImportFilePath";
            this.lblImportFilePath.Size = new System.Drawing.Size(56, 16);
            this.lblImportFilePath.TabIndex = 7;
            this.lblImportFilePath.Text = "File Path:";
            // 
            // txtFTPFilePath
            // 
            this.txtFTPFilePath.Location = new System.Drawing.Point(88, 40);
            this.txtFTPFilePath.Name = "txtFTPFilePath";
            this.txtFTPFilePath.Size = new System.Drawing.Size(416, 20);
            this.txtFTPFilePath.TabIndex = 4;
            // 
            // txtFTPUserName
            // 
            this.txtFTPUserName.Location = new System.Drawing.Point(88, 64);
            this.txtFTPUserName.Name = "txtFTPUserName";
            this.txtFTPUserName.Size = new System.Drawing.Size(416, 20);
            this.txtFTPUserName.TabIndex = 5;
            // 
            // txtFTPPassword
            // 
            this.txtFTPPassword.Location = new System.Drawing.Point(88, 88);
            this.txtFTPPassword.Name = "txtFTPPassword";
            this.txtFTPPassword.PasswordChar = '*';
            this.txtFTPPassword.Size = new System.Drawing.Size(416, 20);
            this.txtFTPPassword.TabIndex = 6;
            // 
            // lblImportUserName
            // 
            this.lblImportUserName.Location = new System.Drawing.Point(24, 64);
            this.lblImportUserName.Name = "lblImportUserName";
            this.lblImportUserName.Size = new System.Drawing.Size(72, 16);
            this.lblImportUserName.TabIndex = 3;
            this.lblImportUserName.Text = "User Name:";
            // 
            // lblImportPassword
            // 
            this.lblImportPassword.Location = new System.Drawing.Point(24, 88);
            this.lblImportPassword.Name = "lblImportPassword";
            this.lblImportPassword.Size = new System.Drawing.Size(64, 16);
            this.lblImportPassword.TabIndex = 2;
            this.lblImportPassword.Text = "Password:";
            // 
            // txtFTPHost
            // 
            this.txtFTPHost.Location = new System.Drawing.Point(120, 16);
            this.txtFTPHost.Name = "txtFTPHost";
            this.txtFTPHost.Size = new System.Drawing.Size(384, 20);
            this.txtFTPHost.TabIndex = 1;
            // 
            // lblFTPAddress
            // 
            this.lblFTPAddress.Location = new System.Drawing.Point(24, 19);
            this.lblFTPAddress.Name = "lblFTPAddress";
            this.lblFTPAddress.Size = new System.Drawing.Size(56, 16);
            this.lblFTPAddress.TabIndex = 0;
            this.lblFTPAddress.Text = "FTP Host:";
            // 
            // radFTPFile
            // 
            this.radFTPFile.Location = new System.Drawing.Point(296, 16);
            this.radFTPFile.Name = "radFTPFile";
            this.radFTPFile.Size = new System.Drawing.Size(176, 16);
            this.radFTPFile.TabIndex = 1;
            this.radFTPFile.Text = "Open a file at an FTP address.";
            this.radFTPFile.Click += new System.EventHandler(this.radFTPFile_Click);
            // 
            // radNetworkFile
            // 
            this.radNetworkFile.Checked = true;
            this.radNetworkFile.Location = new System.Drawing.Point(120, 16);
            this.radNetworkFile.Name = "radNetworkFile";
            this.radNetworkFile.Size = new System.Drawing.Size(160, 16);
            this.radNetworkFile.TabIndex = 0;
            this.radNetworkFile.TabStop = true;
            this.radNetworkFile.Text = "Open a file on this network.";
            this.radNetworkFile.Click += new System.EventHandler(this.radNetworkFile_Click);
            // 
            // button1
            // 
            this.button1.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button1.Location = new System.Drawing.Point(512, 232);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(40, 16);
            this.button1.TabIndex = 13;
            this.button1.Text = "Test";
            this.button1.Visible = false;
            this.button1.Click += new System.EventHandler(this.btnTest_Click);
            // 
            // tabImportDataMapping
            // 
            this.tabImportDataMapping.BackColor = System.Drawing.SystemColors.Control;
            this.tabImportDataMapping.Controls.Add(this.btnTest);
            this.tabImportDataMapping.Controls.Add(this.grpStartingRow);
            this.tabImportDataMapping.Controls.Add(this.lblImportFile);
            this.tabImportDataMapping.Controls.Add(this.btnImportMappingSave);
            this.tabImportDataMapping.Controls.Add(this.lblProfileName);
            this.tabImportDataMapping.Controls.Add(this.rtxtDataView);
            this.tabImportDataMapping.Controls.Add(this.grpDataMappings);
            this.tabImportDataMapping.Location = new System.Drawing.Point(4, 22);
            this.tabImportDataMapping.Name = "tabImportDataMapping";
            this.tabImportDataMapping.Size = new System.Drawing.Size(616, 390);
            this.tabImportDataMapping.TabIndex = 1;
            this.tabImportDataMapping.Text = "Data Mapping";
            // 
            // btnTest
            // 
            this.btnTest.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnTest.Location = new System.Drawing.Point(552, 360);
            this.btnTest.Name = "btnTest";
            this.btnTest.Size = new System.Drawing.Size(40, 16);
            this.btnTest.TabIndex = 11;
            this.btnTest.Text = "Test";
            this.btnTest.Visible = false;
            this.btnTest.Click += new System.EventHandler(this.btnTest_Click);
            // 
            // grpStartingRow
            // 
            this.grpStartingRow.Controls.Add(this.txtStartingRowNumber);
            this.grpStartingRow.Location = new System.Drawing.Point(536, 184);
            this.grpStartingRow.Name = "grpStartingRow";
            this.grpStartingRow.Size = new System.Drawing.Size(72, 72);
            this.grpStartingRow.TabIndex = 9;
            this.grpStartingRow.TabStop = false;
            this.grpStartingRow.Text = "Start Row";
            // 
            // txtStartingRowNumber
            // 
            this.txtStartingRowNumber.Location = new System.Drawing.Point(16, 32);
            this.txtStartingRowNumber.MaxLength = 4;
            this.txtStartingRowNumber.Name = "txtStartingRowNumber";
            this.txtStartingRowNumber.Size = new System.Drawing.Size(40, 20);
            this.txtStartingRowNumber.TabIndex = 2;
            this.txtStartingRowNumber.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtStartingRowNumber.WordWrap = false;
            this.txtStartingRowNumber.TextChanged += new System.EventHandler(this.txtStartingRowNumber_Changed);
            // 
            // lblImportFile
            // 
            this.lblImportFile.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblImportFile.Location = new System.Drawing.Point(216, 8);
            this.lblImportFile.Name = "lblImportFile";
            this.lblImportFile.Size = new System.Drawing.Size(384, 16);
            this.lblImportFile.TabIndex = 0;
            this.lblImportFile.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // btnImportMappingSave
            // 
            this.btnImportMappingSave.Location = new System.Drawing.Point(536, 296);
            this.btnImportMappingSave.Name = "btnImportMappingSave";
            this.btnImportMappingSave.Size = new System.Drawing.Size(72, 24);
            this.btnImportMappingSave.TabIndex = 1;
            this.btnImportMappingSave.Text = "Save";
            this.btnImportMappingSave.Click += new System.EventHandler(this.btnImportMappingSave_Click);
            // 
            // lblProfileName
            // 
            this.lblProfileName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblProfileName.Location = new System.Drawing.Point(16, 8);
            this.lblProfileName.Name = "lblProfileName";
            this.lblProfileName.Size = new System.Drawing.Size(184, 16);
            this.lblProfileName.TabIndex = 0;
            // 
            // rtxtDataView
            // 
            this.rtxtDataView.Location = new System.Drawing.Point(8, 32);
            this.rtxtDataView.Name = "rtxtDataView";
            this.rtxtDataView.ReadOnly = true;
            this.rtxtDataView.Size = new System.Drawing.Size(600, 136);
            this.rtxtDataView.TabIndex = 0;
            this.rtxtDataView.TabStop = false;
            this.rtxtDataView.Text = "";
            this.rtxtDataView.WordWrap = false;
            this.rtxtDataView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.rtxtDataView_MouseDown);
            // 
            // grpDataMappings
            // 
            this.grpDataMappings.Location = new System.Drawing.Point(8, 184);
            this.grpDataMappings.Name = "grpDataMappings";
            this.grpDataMappings.Size = new System.Drawing.Size(520, 192);
            this.grpDataMappings.TabIndex = 0;
            this.grpDataMappings.TabStop = false;
            this.grpDataMappings.Text = "Mappings ( *=required )";
            // 
            // tabEmailConfiguration
            // 
            this.tabEmailConfiguration.Controls.Add(this.grpEmailContent);
            this.tabEmailConfiguration.Controls.Add(this.groupBox3);
            this.tabEmailConfiguration.Controls.Add(this.cbxEnableQueryEmail);
            this.tabEmailConfiguration.Location = new System.Drawing.Point(4, 22);
            this.tabEmailConfiguration.Name = "tabEmailConfiguration";
            this.tabEmailConfiguration.Size = new System.Drawing.Size(640, 438);
            this.tabEmailConfiguration.TabIndex = 3;
            this.tabEmailConfiguration.Text = "Query Email Configuration";
            this.tabEmailConfiguration.UseVisualStyleBackColor = true;
            // 
            // grpEmailContent
            // 
            this.grpEmailContent.Controls.Add(this.txtEmailHeading);
            this.grpEmailContent.Controls.Add(this.btnEditEmailFooter);
            this.grpEmailContent.Controls.Add(this.btnEditEmailHeading);
            this.grpEmailContent.Controls.Add(this.label15);
            this.grpEmailContent.Controls.Add(this.label2);
            this.grpEmailContent.Controls.Add(this.txtEmailFooter);
            this.grpEmailContent.Location = new System.Drawing.Point(8, 264);
            this.grpEmailContent.Name = "grpEmailContent";
            this.grpEmailContent.Size = new System.Drawing.Size(624, 160);
            this.grpEmailContent.TabIndex = 27;
            this.grpEmailContent.TabStop = false;
            this.grpEmailContent.Text = "Default Email Content";
            // 
            // txtEmailHeading
            // 
            this.txtEmailHeading.Location = new System.Drawing.Point(112, 16);
            this.txtEmailHeading.Multiline = true;
            this.txtEmailHeading.Name = "txtEmailHeading";
            this.txtEmailHeading.ReadOnly = true;
            this.txtEmailHeading.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtEmailHeading.Size = new System.Drawing.Size(504, 72);
            this.txtEmailHeading.TabIndex = 30;
            // 
            // btnEditEmailFooter
            // 
            this.btnEditEmailFooter.Location = new System.Drawing.Point(32, 120);
            this.btnEditEmailFooter.Name = "btnEditEmailFooter";
            this.btnEditEmailFooter.Size = new System.Drawing.Size(48, 22);
            this.btnEditEmailFooter.TabIndex = 5;
            this.btnEditEmailFooter.Text = "Edit";
            this.btnEditEmailFooter.Click += new System.EventHandler(this.btnEditEmailFooter_Click);
            // 
            // btnEditEmailHeading
            // 
            this.btnEditEmailHeading.Location = new System.Drawing.Point(32, 40);
            this.btnEditEmailHeading.Name = "btnEditEmailHeading";
            this.btnEditEmailHeading.Size = new System.Drawing.Size(48, 23);
            this.btnEditEmailHeading.TabIndex = 4;
            this.btnEditEmailHeading.Text = "Edit";
            this.btnEditEmailHeading.Click += new System.EventHandler(this.btnEditEmailHeading_Click);
            // 
            // label15
            // 
            this.label15.Location = new System.Drawing.Point(8, 96);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(104, 16);
            this.label15.TabIndex = 3;
            this.label15.Text = "Message Footer:";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(8, 16);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(104, 16);
            this.label2.TabIndex = 1;
            this.label2.Text = "Message Heading:";
            // 
            // txtEmailFooter
            // 
            this.txtEmailFooter.Location = new System.Drawing.Point(112, 96);
            this.txtEmailFooter.Multiline = true;
            this.txtEmailFooter.Name = "txtEmailFooter";
            this.txtEmailFooter.ReadOnly = true;
            this.txtEmailFooter.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtEmailFooter.Size = new System.Drawing.Size(504, 56);
            this.txtEmailFooter.TabIndex = 29;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.grpMapiEmail);
            this.groupBox3.Controls.Add(this.radMAPIEmail);
            this.groupBox3.Controls.Add(this.grpSMTPEmail);
            this.groupBox3.Controls.Add(this.radSMTPEmail);
            this.groupBox3.Location = new System.Drawing.Point(8, 8);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(624, 216);
            this.groupBox3.TabIndex = 26;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Email System Settings (Applies to both CDI and Quality Query Email)";
            // 
            // grpMapiEmail
            // 
            this.grpMapiEmail.Controls.Add(this.txtMapiPassword);
            this.grpMapiEmail.Controls.Add(this.lblMapiPassword);
            this.grpMapiEmail.Controls.Add(this.lblMapiProfile);
            this.grpMapiEmail.Controls.Add(this.txtMapiProfile);
            this.grpMapiEmail.Enabled = false;
            this.grpMapiEmail.Location = new System.Drawing.Point(8, 120);
            this.grpMapiEmail.Name = "grpMapiEmail";
            this.grpMapiEmail.Size = new System.Drawing.Size(608, 80);
            this.grpMapiEmail.TabIndex = 5;
            this.grpMapiEmail.TabStop = false;
            this.grpMapiEmail.Text = "MAPI Email Configuration";
            // 
            // txtMapiPassword
            // 
            this.txtMapiPassword.Location = new System.Drawing.Point(184, 48);
            this.txtMapiPassword.Name = "txtMapiPassword";
            this.txtMapiPassword.Size = new System.Drawing.Size(416, 20);
            this.txtMapiPassword.TabIndex = 28;
            // 
            // lblMapiPassword
            // 
            this.lblMapiPassword.Location = new System.Drawing.Point(16, 48);
            this.lblMapiPassword.Name = "lblMapiPassword";
            this.lblMapiPassword.Size = new System.Drawing.Size(168, 16);
            this.lblMapiPassword.TabIndex = 4;
            this.lblMapiPassword.Text = "Password (Optional):";
            // 
            // lblMapiProfile
            // 
            this.lblMapiProfile.Location = new System.Drawing.Point(16, 24);
            this.lblMapiProfile.Name = "lblMapiProfile";
            this.lblMapiProfile.Size = new System.Drawing.Size(168, 16);
            this.lblMapiProfile.TabIndex = 3;
            this.lblMapiProfile.Text = "Profile (leave blank for default):";
            // 
            // txtMapiProfile
            // 
            this.txtMapiProfile.Location = new System.Drawing.Point(184, 24);
            this.txtMapiProfile.Name = "txtMapiProfile";
            this.txtMapiProfile.Size = new System.Drawing.Size(416, 20);
            this.txtMapiProfile.TabIndex = 27;
            // 
            // radMAPIEmail
            // 
            this.radMAPIEmail.Location = new System.Drawing.Point(120, 16);
            this.radMAPIEmail.Name = "radMAPIEmail";
            this.radMAPIEmail.Size = new System.Drawing.Size(160, 24);
            this.radMAPIEmail.TabIndex = 25;
            this.radMAPIEmail.Text = "MAPI Email";
            // 
            // grpSMTPEmail
            // 
            this.grpSMTPEmail.Controls.Add(this.txtSmtpServer);
            this.grpSMTPEmail.Controls.Add(this.lblSmtpServer);
            this.grpSMTPEmail.Enabled = false;
            this.grpSMTPEmail.Location = new System.Drawing.Point(8, 48);
            this.grpSMTPEmail.Name = "grpSMTPEmail";
            this.grpSMTPEmail.Size = new System.Drawing.Size(608, 56);
            this.grpSMTPEmail.TabIndex = 4;
            this.grpSMTPEmail.TabStop = false;
            this.grpSMTPEmail.Text = "SMTP Email Configuration";
            // 
            // txtSmtpServer
            // 
            this.txtSmtpServer.Location = new System.Drawing.Point(112, 24);
            this.txtSmtpServer.Name = "txtSmtpServer";
            this.txtSmtpServer.Size = new System.Drawing.Size(488, 20);
            this.txtSmtpServer.TabIndex = 26;
            // 
            // lblSmtpServer
            // 
            this.lblSmtpServer.Location = new System.Drawing.Point(16, 24);
            this.lblSmtpServer.Name = "lblSmtpServer";
            this.lblSmtpServer.Size = new System.Drawing.Size(80, 16);
            this.lblSmtpServer.TabIndex = 0;
            this.lblSmtpServer.Text = "SMTP Server:";
            // 
            // radSMTPEmail
            // 
            this.radSMTPEmail.Location = new System.Drawing.Point(8, 16);
            this.radSMTPEmail.Name = "radSMTPEmail";
            this.radSMTPEmail.Size = new System.Drawing.Size(112, 24);
            this.radSMTPEmail.TabIndex = 24;
            this.radSMTPEmail.Text = "SMTP Email";
            this.radSMTPEmail.CheckedChanged += new System.EventHandler(this.radSMTPEmail_CheckedChanged);
            // 
            // cbxEnableQueryEmail
            // 
            this.cbxEnableQueryEmail.Location = new System.Drawing.Point(12, 234);
            this.cbxEnableQueryEmail.Name = "cbxEnableQueryEmail";
            this.cbxEnableQueryEmail.Size = new System.Drawing.Size(544, 24);
            this.cbxEnableQueryEmail.TabIndex = 22;
            this.cbxEnableQueryEmail.Text = "Enable CDI Query Email";
            this.cbxEnableQueryEmail.CheckedChanged += new System.EventHandler(this.cbxEnableQueryEmail_CheckedChanged);
            // 
            // oleDbConnection1
            // 
            this.oleDbConnection1.ConnectionString = resources.GetString("oleDbConnection1.ConnectionString");
            // 
            // btnExit
            // 
            this.btnExit.Location = new System.Drawing.Point(272, 512);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(112, 23);
            this.btnExit.TabIndex = 0;
            this.btnExit.Text = "OK";
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // lblTitle
            // 
            this.lblTitle.Font = new System.Drawing.Font("Arial", 12F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.Location = new System.Drawing.Point(16, 8);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(272, 23);
            this.lblTitle.TabIndex = 1;
            this.lblTitle.Text = "CDI Monitor Application Settings";
            // 
            // frmSetup
            // 
            this.AcceptButton = this.btnExit;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(666, 551);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.btnExit);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(672, 576);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(672, 576);
            this.Name = "frmSetup";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "CDI Monitor Settings";
            this.tabControl1.ResumeLayout(false);
            this.tabGeneralParameters.ResumeLayout(false);
            this.groupBoxSecurityLog.ResumeLayout(false);
            this.groupBoxSecurityLog.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.tabQualitySettings.ResumeLayout(false);
            this.tabQualitySettings.PerformLayout();
            this.grpQualityEmail.ResumeLayout(false);
            this.grpQualityEmail.PerformLayout();
            this.grpQualitySettings.ResumeLayout(false);
            this.grpQualitySettings.PerformLayout();
            this.tabImportConfiguration.ResumeLayout(false);
            this.tabControlImports.ResumeLayout(false);
            this.tabImportFileSetup.ResumeLayout(false);
            this.grpImports.ResumeLayout(false);
            this.grpAllowImports.ResumeLayout(false);
            this.grpProfileType.ResumeLayout(false);
            this.grpFileLocation.ResumeLayout(false);
            this.grpNetworkFile.ResumeLayout(false);
            this.grpNetworkFile.PerformLayout();
            this.grpFTPFile.ResumeLayout(false);
            this.grpFTPFile.PerformLayout();
            this.tabImportDataMapping.ResumeLayout(false);
            this.grpStartingRow.ResumeLayout(false);
            this.grpStartingRow.PerformLayout();
            this.tabEmailConfiguration.ResumeLayout(false);
            this.grpEmailContent.ResumeLayout(false);
            this.grpEmailContent.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.grpMapiEmail.ResumeLayout(false);
            this.grpMapiEmail.PerformLayout();
            this.grpSMTPEmail.ResumeLayout(false);
            this.grpSMTPEmail.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
