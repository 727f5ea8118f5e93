/*
 * Edits one CDI encounter record, covering both its clinical documentation review and its quality
 * review, on top of frmBase, which it extends with overrides for binding, the lookup search and
 * the business-object accessors. The cdi field holds the record being edited. SetBindings ties the
 * text boxes, combo boxes and grids to it, and the facility, insurance and date controls decide
 * which facility-scoped lists and which DRG code list get loaded. Editing is gated by a review log
 * made of a review type, a reviewer and a review date. Until all three are set and the date
 * validates, only the facility and review-log controls stay usable. ReviewLogControlChanged then
 * stamps the reviewer and date onto new follow-ups and queries, and unlocks either the CDI tabs or
 * the quality tabs. Role flags on cdiMonitorUser remove whole tab groups at construction and lock
 * every control for users who may not update or delete.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data.OleDb;
using Excel = Microsoft.Office.Interop.Excel; //link to Microsoft Excel 11.0 Object Library
using Win32 = Microsoft.Win32;
using VELLETRA.Data;
using VELLETRA.Security;
using VELLETRA.Windows.Forms;
using VELLETRA.CDIMonitorObjects;
using VELLETRA.Collections;

namespace CDIClient
	{
	/// <summary>
	/// Uses members inherited from frmBase (dbAccess, parameters, cdiMonitorUser, parentForm,
	/// searchGrid, cbxSearchField, txtSearchFor, SetMode), so those must be set up by the base
	/// constructor before anything here runs.
	/// </summary>
	public class frmCDI2 : frmBase
	{
		#region Global Variable Definitions
		// unabbreviated review type constants
		private const string CDS_INITIAL_REVIEW = "CDS Initial Review";
		private const string CDS_FOLLOW_UP = "CDS Follow-Up";
		private const string CODER_INITIAL_REVIEW = "Coder Initial Review";
		private const string CODER_FOLLOW_UP = "Coder Follow-Up";
    private const string QUALITY_CONCURRENT_INITIAL_REVIEW = "Quality Concurrent Initial Review";
    private const string QUALITY_CONCURRENT_FOLLOWUP_REVIEW = "Quality Concurrent Follow-Up Review";
    private const string QUALITY_RETRO_INITIAL_REVIEW = "Quality Retrospective Initial Review";
    private const string QUALITY_RETRO_FOLLOWUP_REVIEW = "Quality Retrospective Follow-Up Review";

    /// <summary>
    /// Row index whose details the quality-query tooltip currently shows. It starts at -1, so the
    /// first hover over any row always builds the text.
    /// </summary>
    private int qualityGridCurrentRow = -1;
		#endregion

		#region Row of Buttons 
		private System.Windows.Forms.Button btnPrintEncounter;
		#endregion

		#region Search For Row of Controls
		private System.Windows.Forms.Button btnLookup;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.TabPage tabPage3;
		private System.Windows.Forms.GroupBox grpMR;
		private System.Windows.Forms.ComboBox drpFacility;
		private System.Windows.Forms.Label lblFacility;
		public System.Windows.Forms.TextBox txtEncounter;
		private System.Windows.Forms.TextBox txtPatientName;
		private System.Windows.Forms.Label lblPatientName;
		private System.Windows.Forms.ComboBox drpPhysician;
		private System.Windows.Forms.ComboBox drpInsurance;
		private System.Windows.Forms.Label lblPhysician;
		private System.Windows.Forms.Label lblInsurance;
		public System.Windows.Forms.TextBox txtMRN;
		private System.Windows.Forms.Label lblMRN;
		private System.Windows.Forms.Label lblEncounter;
		public System.Windows.Forms.TextBox txtAdmitDate;
		private System.Windows.Forms.Button btnWeightLookup;
		private System.Windows.Forms.ComboBox drpLevelFinal;
		private System.Windows.Forms.ComboBox drpLevelCoder;
		private System.Windows.Forms.ComboBox drpLevelWorking;
		private System.Windows.Forms.ComboBox drpLevelCDS;
		private System.Windows.Forms.Label lblAdmitDate;
		public System.Windows.Forms.TextBox txtDischargeDate;
		private System.Windows.Forms.Label lblDischargeDate;
		private System.Windows.Forms.Label lblDRGWorking;
		private System.Windows.Forms.ComboBox drpDRGWorking;
		private System.Windows.Forms.Label lblDRGCDS;
		private System.Windows.Forms.ComboBox drpDRGCDS;
		private System.Windows.Forms.Label lblDRGCoder;
		private System.Windows.Forms.ComboBox drpDRGCoder;
		private System.Windows.Forms.Label lblDRGFinal;
		private System.Windows.Forms.ComboBox drpDRGFinal;
		private System.Windows.Forms.DataGrid grdQuery;
		private System.Windows.Forms.Button btnAddQuery;
		private System.Windows.Forms.Button btnDeleteQuery;
		/// <summary>
		/// The record being edited. SetNewBusinessObject and SetExistingBusinessObject replace this
		/// instance, and SetBindings must run again afterwards so that the controls, grids and
		/// change event attach to the new object.
		/// </summary>
		private VELLETRA.CDIMonitorObjects.CDI cdi;
		private VELLETRA.CDIMonitorObjects.Physicians physicians;
		/// <summary>
		/// Kept separate from physicians and used only as the data source of the query grid's
		/// physician column. The inactive-entry removal done by LoadPhysicianDropdown on physicians
		/// therefore does not touch it.
		/// </summary>
		private VELLETRA.CDIMonitorObjects.Physicians queryPhysicians;
		private VELLETRA.CDIMonitorObjects.PatientCareUnits patientCareUnits;
		private VELLETRA.CDIMonitorObjects.Queries queries;
		private VELLETRA.CDIMonitorObjects.Facilities facilities;
		private VELLETRA.CDIMonitorObjects.Insurances insurances;
		private VELLETRA.CDIMonitorObjects.CDSs cdss;
		private VELLETRA.CDIMonitorObjects.QualityReviewers qualityReviewers;
		private System.Windows.Forms.TextBox txtNotes;
    private System.Windows.Forms.TextBox txtQualityNotes;
		private VELLETRA.CDIMonitorObjects.Coders coders;
		private System.Collections.SortedList drgList;
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.DataGridTextBoxColumn cbxcolCDS;
		private VELLETRA.Windows.Forms.DataGridComboBoxColumn cbxcolQry;
    private VELLETRA.Windows.Forms.DataGridComboBoxColumn cbxcolQualityQry;
		private VELLETRA.Windows.Forms.DataGridComboBoxColumn cbxcolPhysician;
		private System.Windows.Forms.Button btnLookupInsurance;
		private VELLETRA.Windows.Forms.DataGridComboBoxColumn cbxcolResponse;
    private VELLETRA.Windows.Forms.DataGridComboBoxColumn cbxcolQualityResponse;
		private System.Windows.Forms.TabPage tabPage2;
		private System.Windows.Forms.Label lblPaymentDate;
		private System.Windows.Forms.Label lblPaymentDRG;
		private System.Windows.Forms.Label lblPaymentAmount;
		private System.Windows.Forms.ComboBox drpPaymentSeverity;
		public System.Windows.Forms.TextBox txtPaymentDate;
		private System.Windows.Forms.ComboBox drpPaymentDRG;
		public System.Windows.Forms.TextBox txtPaymentAmount;
		private System.Windows.Forms.TabPage tabPage4;
		public System.Windows.Forms.TextBox txtCDSReviewDate;
		private System.Windows.Forms.Label CDSReviewDate;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		public System.Windows.Forms.TextBox txtInitialCDSReview;
		public System.Windows.Forms.TextBox txtInitialCoderReview;
		public System.Windows.Forms.TextBox txtCoderReviewDate;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.ComboBox cbxReviewType;
		private System.Windows.Forms.ComboBox cbxReviewedBy;
		private System.Windows.Forms.DataGrid grdFollowUps2;
		private System.Windows.Forms.TextBox txtReviewDate;
		/// <summary>
		/// Image index 0 is Email.ico and index 1 is NoEmail.ico, matching the values returned by
		/// MyGetImageIndexForRow. The list is only created when an email flag is on, and the icon
		/// columns that read it are only built under those same flags.
		/// </summary>
		private System.Windows.Forms.ImageList Icons;

		/// <summary>
		/// Set by any key press in txtReviewDate and cleared when the box is left. As a result,
		/// ReviewLogControlChanged runs only for dates the user typed, not for text that code
		/// assigns to the box.
		/// </summary>
		private bool reviewDateChanged = false;
    private System.Windows.Forms.TabPage tabPage5;
    private System.Windows.Forms.TabPage tabPage6;
    private System.Windows.Forms.TabPage tabPage7;
    private System.Windows.Forms.Button btnInsertSignature;
    private System.Windows.Forms.Button btnInsertQualitySignature;
    private System.Windows.Forms.Label label8;
    private ComboBox drpPCU;
		/// <summary>
		/// DRG system whose codes currently fill the DRG dropdowns. Because it starts at 0, the
		/// first LoadDRGDropdowns call that finds any other ID rebuilds all the lists.
		/// </summary>
		private int currentDRGSystemID;

		//special, temporary case for first pass wherein we change locked APR Medicare values after selecting Medicare
		private int tempSOIWorking = 0;
		private int tempSOICDS = 0;
		private int tempSOICoder = 0;
		private int tempSOIFinal = 0;
    public TextBox txtInitialQualityConcurrentReview;
    public TextBox txtInitialQualityRetroReview;
    public TextBox txtInitialQualityConcurrentReviewer;
    public TextBox txtInitialQualityRetroReviewer;
    private DataGrid grdQualityFollowUps;
    private Label lblInitialQualityConcurrentReview;
    private Label lblInitialQualityRetroReview;
    private Label lblInitialQualityConcurrentReviewer;
    private Label lblInitialQualityRetroReviewer;
    private Label lblQualityFollowUps;
    private Label lblQualityAdmitDate;
    private Label lblQualityFollowUpIndicator;
    private TextBox txtQualityAdmitDate;
    private CheckBox cbxQualityFollowUpIndicator;
    private VELLETRA.CDIMonitorObjects.QualityCriterias qualityCriterias;
    private Button btnAddQualityQuery;
    private Button btnDeleteQualityQuery;
    private DataGrid grdQualityQueries;
    private ToolTip qualityGridToolTip;

		#endregion

		#region Constructor
		/// <summary>
		/// The call order matters. The controls must exist before cdi is created and before
		/// SetControlProperties builds the grid styles, the icons and the facility and query lists.
		/// Tabs are pruned by role last, after every page has been filled.
		/// </summary>
		public frmCDI2(VELLETRA.Data.DatabaseAccess dbAccess, frmCDIMain frmParent, VELLETRA.CDIMonitorObjects.Parameters parameters, string errorLogFilePath, VELLETRA.CDIMonitorObjects.CDIMonitorUser cdiMonitorUser) : base(dbAccess, frmParent, errorLogFilePath, parameters, cdiMonitorUser)
		{
			InitializeComponent();
			SetNewBusinessObject();
			SetControlProperties();
			LoadToolTips();
			ShowHideTabs();
		}

		#endregion
    /// <summary>
    /// An area's tabs are removed only when the role has none of the view, update or delete rights
    /// for it. Removed pages leave tabControl1.TabPages, so the lock and unlock loops below never
    /// touch them.
    /// </summary>
    protected void ShowHideTabs()
    {
      if (!cdiMonitorUser.Role.CanViewEncounters && !cdiMonitorUser.Role.CanUpdateEncounters && !cdiMonitorUser.Role.CanDeleteEncounters)
      {
        tabControl1.Controls.Remove(tabPage1);
        tabControl1.Controls.Remove(tabPage2);
        tabControl1.Controls.Remove(tabPage3);
        tabControl1.Controls.Remove(tabPage4);
      }
      if (!cdiMonitorUser.Role.CanViewQuality && !cdiMonitorUser.Role.CanUpdateQuality && !cdiMonitorUser.Role.CanDeleteQuality)
      {
        tabControl1.Controls.Remove(tabPage5);
        tabControl1.Controls.Remove(tabPage6);
        tabControl1.Controls.Remove(tabPage7);
      }
    }
    #region SetBindings
		/// <summary>
		/// Rebuilds every binding for the current cdi, so it can be called again whenever the
		/// record object is replaced. It then decides which review types may be started and which
		/// controls stay locked.
		/// </summary>
		protected override void SetBindings()
		{
      cbxReviewType.Text = "";
      cbxReviewType.Items.Clear();
      // The facility-scoped lists (CDS staff, coders, quality reviewers, physicians, care units,
      // insurances) must be loaded for cdi.FacilityRecID before the dropdown loaders below iterate
      // them.
      LoadFacilitySpecificDropdowns();

      // Old bindings point at the previous cdi instance, and adding a second binding to the same
      // property of a control throws. Every bound control is therefore cleared before being bound
      // again.
      txtEncounter.DataBindings.Clear();
      txtMRN.DataBindings.Clear();
      txtPatientName.DataBindings.Clear();
      txtAdmitDate.DataBindings.Clear();
      txtInitialCDSReview.DataBindings.Clear();
      txtInitialCoderReview.DataBindings.Clear();
      txtCDSReviewDate.DataBindings.Clear();
      txtCoderReviewDate.DataBindings.Clear();
      txtDischargeDate.DataBindings.Clear();
      txtPaymentDate.DataBindings.Clear();
      txtPaymentAmount.DataBindings.Clear();
      txtNotes.DataBindings.Clear();
      txtQualityNotes.DataBindings.Clear();
      grdQuery.DataBindings.Clear();
      grdFollowUps2.DataBindings.Clear();
      drpLevelWorking.DataBindings.Clear();
      drpLevelCDS.DataBindings.Clear();
      drpLevelCoder.DataBindings.Clear();
      drpLevelFinal.DataBindings.Clear();
      drpPaymentSeverity.DataBindings.Clear();

      txtInitialQualityConcurrentReview.DataBindings.Clear();
      txtInitialQualityConcurrentReviewer.DataBindings.Clear();
      txtInitialQualityRetroReview.DataBindings.Clear();
      txtInitialQualityRetroReviewer.DataBindings.Clear();
      grdQualityFollowUps.DataBindings.Clear();
      txtQualityAdmitDate.DataBindings.Clear();
      cbxQualityFollowUpIndicator.DataBindings.Clear();
      grdQualityQueries.DataBindings.Clear();
      

      // Reselects each dropdown entry by the new record's IDs, pulling in an inactive or missing
      // entry when the record still refers to it.
      LoadPhysicianDropdown();
      LoadPatientCareUnitDropdown();
      LoadFacilityDropdown();
      LoadInsuranceDropdown();
      LoadDRGDropdowns();

      txtEncounter.DataBindings.Add("Text", cdi, "Encounter");
      txtMRN.DataBindings.Add("Text", cdi, "MedicalRecordNumber");
      txtPatientName.DataBindings.Add("Text", cdi, "PatientLastName");
      
      txtPaymentAmount.DataBindings.Add("Text", cdi, "PaymentAmount");
      txtNotes.DataBindings.Add("Text", cdi, "Notes");
      txtQualityNotes.DataBindings.Add("Text", cdi, "QualityNotes");
      txtInitialCDSReview.DataBindings.Add("Text", cdi, "CDSText");
      txtInitialCoderReview.DataBindings.Add("Text", cdi, "CoderText");
      // With AllowNew off, the grid shows no blank new-row line. Rows enter the list only through
      // btnAddQuery_Click and AddToGrid.
      cdi.CDIQueries.AllowNew = false;
      grdQuery.DataSource = cdi.CDIQueries;
      System.Console.Write(cdi.QualityQueries.Count.ToString());
      grdFollowUps2.DataSource = cdi.FollowUpReviews;
      
      drpLevelWorking.DataBindings.Add("Text", cdi, "LevelWorking");
      drpLevelCDS.DataBindings.Add("Text", cdi, "LevelCDS");
      drpLevelCoder.DataBindings.Add("Text", cdi, "LevelCoder");
      drpLevelFinal.DataBindings.Add("Text", cdi, "LevelFinal");
      drpPaymentSeverity.DataBindings.Add("Text", cdi, "LevelPayment");

      txtInitialQualityConcurrentReview.DataBindings.Add("Text", cdi, "QualityConcurrentReviewDate");
      txtInitialQualityConcurrentReviewer.DataBindings.Add("Text", cdi, "QualityConcurrentReviewerText");
      txtInitialQualityRetroReview.DataBindings.Add("Text", cdi, "QualityRetroReviewDate");
      txtInitialQualityRetroReviewer.DataBindings.Add("Text", cdi, "QualityRetroReviewerText");
      grdQualityFollowUps.DataSource = cdi.QualityFollowUpReviews;
      cbxQualityFollowUpIndicator.DataBindings.Add("Checked", cdi, "QualityFollowUpIndicator");
      cdi.QualityQueries.AllowNew = false;
      grdQualityQueries.DataSource = cdi.QualityQueries;

      // FormatBoundDate trims the displayed value to a short date. Parsing the text back into the
      // DateTime property is left to the default binding conversion.
      Binding bindAdmitDate = new Binding("Text", cdi, "AdmitDate");
      bindAdmitDate.Format += new ConvertEventHandler(FormatBoundDate);
      txtAdmitDate.DataBindings.Add(bindAdmitDate);

      // Both admit date boxes bind to the same AdmitDate property, one on the CDI tab and one on
      // the quality tab.
      Binding bindQualityAdmitDate = new Binding("Text", cdi, "AdmitDate");
      bindQualityAdmitDate.Format += new ConvertEventHandler(FormatBoundDate);
      txtQualityAdmitDate.DataBindings.Add(bindQualityAdmitDate);

      Binding bindCDSReviewDate = new Binding("Text", cdi, "CDSReviewDate");
      bindCDSReviewDate.Format += new ConvertEventHandler(FormatBoundDate);
      txtCDSReviewDate.DataBindings.Add(bindCDSReviewDate);

      Binding bindCoderReviewDate = new Binding("Text", cdi, "CoderReviewDate");
      bindCoderReviewDate.Format += new ConvertEventHandler(FormatBoundDate);
      txtCoderReviewDate.DataBindings.Add(bindCoderReviewDate);

      Binding bindDischargeDate = new Binding("Text", cdi, "DischargeDate");
      bindDischargeDate.Format += new ConvertEventHandler(FormatBoundDate);
      txtDischargeDate.DataBindings.Add(bindDischargeDate);

      Binding bindPaymentDate = new Binding("Text", cdi, "PaymentDate");
      bindPaymentDate.Format += new ConvertEventHandler(FormatBoundDate);
      txtPaymentDate.DataBindings.Add(bindPaymentDate);

      ((BaseItem)cdi).BusinessObjectChanged += new EventHandler(base.base_BusinessObjectChanged);
      // The form opens in view mode. ReviewLogControlChanged switches it to edit mode once the
      // user starts filling in the review log.
      SetMode(FormMode.View);

      // Called directly so the tab captions reflect the loaded record's notes, since binding the
      // boxes may not raise TextChanged.
      txtNotes_TextChanged(txtNotes, new EventArgs());
      txtQualityNotes_TextChanged(txtQualityNotes, new EventArgs());

      #region UI Setup
      // A role with no update or delete rights in either area sees everything disabled except the
      // print button.
      if (!cdiMonitorUser.Role.CanUpdateEncounters && !cdiMonitorUser.Role.CanDeleteEncounters && !cdiMonitorUser.Role.CanUpdateQuality && !cdiMonitorUser.Role.CanDeleteQuality)
      {
        LockAllControls();
      }
      else
      {
        // The review log is incomplete, so the user must first pick a review type. Only review
        // types the role may perform are offered.
        if (!IsReviewLogFieldsComplete())
        {
          cbxReviewType.Enabled = true;

          // A record with no facility yet locks everything except the facility dropdown, which
          // sits directly on the form.
          if (cdi.FacilityRecID == 0)
          {
            LockAllControlsButFacility();
          }

          {
            drpFacility.Enabled = true;
            cbxReviewType.Text = "";
            cbxReviewType.Items.Clear();

            #region Quality Review
            // Each quality track offers its initial review until a reviewer ID is stored for it,
            // and its follow-up review after that. For example, QualityConcurrentReviewerRecID 0
            // offers the concurrent initial review.
            if (parameters.QualityMeasureEnabled && cdiMonitorUser.Role.CanUpdateQuality)
            {
              if (cdi.QualityConcurrentReviewerRecID == 0)
              {
                cbxReviewType.Items.Add(QUALITY_CONCURRENT_INITIAL_REVIEW);
              }
              else
              {
                cbxReviewType.Items.Add(QUALITY_CONCURRENT_FOLLOWUP_REVIEW);
              }

              if (cdi.QualityRetroReviewerRecID == 0)
              {
                cbxReviewType.Items.Add(QUALITY_RETRO_INITIAL_REVIEW);
              }
              else
              {
                cbxReviewType.Items.Add(QUALITY_RETRO_FOLLOWUP_REVIEW);
              }
            }
            #endregion

            if (cdiMonitorUser.Role.CanUpdateEncounters)
            {
              if (cdi.CDSRecID == 0)
              {
                cbxReviewType.Items.Add(CDS_INITIAL_REVIEW);
              }
              else
              {
                cbxReviewType.Items.Add(CDS_FOLLOW_UP);
              }

              // A coder ID with a blank coder review date (the default blank date the tooltips
              // describe) still counts as no initial coder review.
              if (cdi.CoderRecID == 0 || cdi.CoderReviewDate == new DateTime(1900, 1, 1))
              {
                cbxReviewType.Items.Add(CODER_INITIAL_REVIEW);
              }
              else
              {
                cbxReviewType.Items.Add(CODER_FOLLOW_UP);
              }
            }
            cbxReviewedBy.Text = "";
            cbxReviewedBy.Items.Clear();
            cbxReviewedBy.Enabled = false;
            // The date defaults to today but stays disabled. The typeChanged branch of
            // ReviewLogControlChanged enables it together with cbxReviewedBy.
            txtReviewDate.Text = DateTime.Now.ToShortDateString();
            txtReviewDate.Enabled = false;
            // Until the review log is complete, every tab page and medical-record control is
            // disabled.
            LockNonReviewLogControls();
          }
        }
        else
        {
          // With a complete review log, the type stays fixed while the reviewer and date can still
          // be changed.
          cbxReviewType.Enabled = false;
          cbxReviewedBy.Enabled = true;
          txtReviewDate.Enabled = true;

          //This is a hack until we sort out the general layout of the UI for CDI review vs quality review
          //for now, just unlock the controls for all the quality review types.
          bool allControls = true;
          // Quality review types unlock only the quality tabs (5 to 7). Every other type unlocks
          // the CDI tabs (1 to 4).
          if (cbxReviewType.SelectedItem.ToString() == QUALITY_CONCURRENT_INITIAL_REVIEW
            || cbxReviewType.SelectedItem.ToString() == QUALITY_CONCURRENT_FOLLOWUP_REVIEW
            || cbxReviewType.SelectedItem.ToString() == QUALITY_RETRO_INITIAL_REVIEW
            || cbxReviewType.SelectedItem.ToString() == QUALITY_RETRO_FOLLOWUP_REVIEW)
          {
            allControls = false;
          }
          UnlockNonReviewLogControls(allControls);
        }
      }
      #endregion
    }


		#region locking and unlocking controls
		/// <summary>
		/// Disables the review log, the medical-record group and every remaining tab page, for
		/// users who may not change anything.
		/// </summary>
		private void LockAllControls()
		{
			this.cbxReviewType.Enabled = false;
			this.cbxReviewedBy.Enabled = false;
			this.txtReviewDate.Enabled = false;

			foreach (Control c in this.grpMR.Controls)
				{
				c.Enabled = false;
				}
			// The print button sits inside grpMR, so it is enabled again after the loop disables
			// it.
			btnPrintEncounter.Enabled = true;
			foreach (TabPage tabPage in this.tabControl1.TabPages)
			{
				foreach (Control c in tabPage.Controls)
				{
					c.Enabled = false;
				}
			}
		}
    /// <summary>
    /// Disables only the four CDI tab pages and keeps printing available. The quality pages are
    /// left as they are.
    /// </summary>
    private void LockCDIControls()
    {

      btnPrintEncounter.Enabled = true;
      foreach (TabPage tabPage in this.tabControl1.TabPages)
      {
        if (tabPage == this.tabPage1 || tabPage == this.tabPage2 || tabPage == this.tabPage3 || tabPage == this.tabPage4)
        {
          foreach (Control c in tabPage.Controls)
          {
            c.Enabled = false;
          }
        }
      }
    }

    /// <summary>
    /// Disables only the three quality tab pages, leaving the CDI pages and the medical-record
    /// group alone.
    /// </summary>
    private void LockQualityControls()
    {

      
      foreach (TabPage tabPage in this.tabControl1.TabPages)
      {
        if (tabPage == this.tabPage5 || tabPage == this.tabPage6 || tabPage == this.tabPage7)
        {
          foreach (Control c in tabPage.Controls)
          {
            c.Enabled = false;
          }
        }
      }
    }

		/// <summary>
		/// drpFacility is not inside grpMR or any tab page, so it keeps whatever enabled state it
		/// had. The user can still choose a facility first.
		/// </summary>
		private void LockAllControlsButFacility()
		{
			this.cbxReviewType.Enabled = false;
			this.cbxReviewedBy.Enabled = false;
			this.txtReviewDate.Enabled = false;
			LockNonReviewLogControls();
		}

		/// <summary>
		/// Disables both the CDI and quality tab groups plus grpMR. The unlock call that follows a
		/// completed review log re-enables only the group matching the review type.
		/// </summary>
		private void LockNonReviewLogControls()
		{
			foreach (Control c in this.grpMR.Controls)
				{
				c.Enabled = false;
				}
			btnPrintEncounter.Enabled = true;
			foreach (TabPage tabPage in this.tabControl1.TabPages)
			{
				foreach (Control c in tabPage.Controls)
				{
					c.Enabled = false;
				}
			}
		}

		/// <summary>
		/// Enables grpMR plus one tab group. True selects CDI tabs 1 to 4 and false selects quality
		/// tabs 5 to 7. Neither branch disables the other group, so that group keeps the state left
		/// by the previous lock.
		/// </summary>
		private void UnlockNonReviewLogControls(bool isCDIReview)
		{
			foreach (Control c in this.grpMR.Controls)
				{
				c.Enabled = true;
				}
			if (isCDIReview)
			{
				foreach (TabPage tabPage in this.tabControl1.TabPages)
				{
					if (tabPage == this.tabPage1 || tabPage == this.tabPage2 || tabPage == this.tabPage3 || tabPage == this.tabPage4)
					{
						foreach (Control c in tabPage.Controls)
						{
							c.Enabled = true;
						}
					}
				}
			}
			else //assume Quality review is unlocking everything
			{

				foreach (TabPage tabPage in this.tabControl1.TabPages)
				{
					if (tabPage == this.tabPage5 || tabPage == this.tabPage6 || tabPage == this.tabPage7)
					{
						foreach (Control c in tabPage.Controls)
						{
							c.Enabled = true;
						}
					}
				}
			}
		}


		#endregion

		/// <summary>
		/// Format handler shared by all the bound date boxes. It changes only how the value is
		/// displayed.
		/// </summary>
		private void FormatBoundDate(Object sender, ConvertEventArgs e)
		{
			// Check for an empty string. 
			if (e.Value.ToString()=="")
				return;
			try
			{
				// For example, a value of 3/5 at 14:30 displays as 3/5 with the year in the
				// current culture's short date pattern. A value that does not convert keeps its
				// original text.
				DateTime theDate = Convert.ToDateTime(e.Value);
				e.Value=theDate.ToString("d");
			}
			catch (Exception)
			{}
		}
		#endregion

		#region GetGridCount
		/// <summary>
		/// An empty filter (no search text, an unknown field, or a date that fails to parse in
		/// FilterSQL) is reported as 99999 rows without querying. Otherwise the database count is
		/// limited to the user's facility list.
		/// </summary>
		protected override int GetGridCount()
		{
			int count=0;
			if (FilterSQL() == "")
			{
				count = 99999;
			}
			else
			{
        count = CDIs.GetDisplayTableCount(dbAccess, cdiMonitorUser.FacilityIDList, FilterSQL());
			}
			return count;
		}
		#endregion

		#region SetLookupGrid
		protected override void SetLookupGrid()
		{
      // The cast below assumes GetDisplayTable returns a DataView. CurrentCell(0, 1) puts the
      // cursor on the first row's second column.
      searchGrid.DataSource = CDIs.GetDisplayTable(dbAccess, cdiMonitorUser.FacilityIDList, FilterSQL());
      if (((System.Data.DataView)searchGrid.DataSource).Count > 0)	// Mono's DataGrid throws on a cell of an empty list
        searchGrid.CurrentCell = new DataGridCell(0, 1);
		}
		#endregion

    #region SetControlProperties
		/// <summary>
		/// One-time setup run from the constructor. The icons must be loaded before the grid
		/// styles, because the email icon columns take the Icons list when they are built.
		/// </summary>
		private void SetControlProperties()
		{
      // Either email flag needs the icons: EmailQueryIndicator for the CDI query grid and
      // QualityMeasureQueryEmailEnabled for the quality query grid. The order of the two Add calls
      // fixes index 0 as Email.ico and index 1 as NoEmail.ico.
      if (parameters.EmailQueryIndicator || parameters.QualityMeasureQueryEmailEnabled)
      {
        Icons = new ImageList();
        string resourceName = "CDIClient.Email.ico";
        System.IO.Stream iconStream = this.GetType().Assembly.GetManifestResourceStream(resourceName);
        Icon icon = new Icon(iconStream);
        Icons.Images.Add(icon.ToBitmap());

        resourceName = "CDIClient.NoEmail.ico";
        iconStream = this.GetType().Assembly.GetManifestResourceStream(resourceName);
        icon = new Icon(iconStream);
        Icons.Images.Add(icon.ToBitmap());
      }

			this.SetQueryGridStyles();
      this.SetQualityQueryGridStyles();
			this.SetFollowUpGridStyles();
      this.SetQualityFollowUpGridStyles();
			// Mono writes every bound box back on EndCurrentEdit, edited or not: the two admit date boxes are kept alike.
			this.txtAdmitDate.TextChanged += delegate { txtQualityAdmitDate.Text = txtAdmitDate.Text; };
			this.txtQualityAdmitDate.TextChanged += delegate { txtAdmitDate.Text = txtQualityAdmitDate.Text; };
			// Double-clicking the icon column of a CDI query opens the sent email. Double-clicking
			// any quality query row opens its editor dialog.
			this.grdQuery.DoubleClick +=new EventHandler(grdQuery_DoubleClick);
      this.grdQualityQueries.DoubleClick += new EventHandler(grdQualityQueries_DoubleClick);
      // A separate tooltip whose text grdQualityQueries_MouseMove rewrites per row. It is kept
      // apart from the static tooltips set in LoadToolTips.
      this.qualityGridToolTip = new ToolTip();
      qualityGridToolTip.InitialDelay = 300;
			lblFormTitle.Text="Clinical Documentation Improvement";
			// These strings must match the cases in FilterSQL exactly. A field with no matching
			// case produces an empty filter.
			PopulateSearchDropdown(new string[]{"Encounter","Medical Record #","Patient Name", "Admit Date", "Discharge Date"});
			BuildTableStyle("CDI","Encounter","Encounter");
			
			// The facility list is loaded once here and then trimmed or extended by
			// LoadFacilityDropdown. New queries take queries[0] as their default type.
			facilities = new Facilities(dbAccess,false);
			this.drpFacility.DisplayMember="Name";
			this.drpFacility.DataSource=this.facilities;
			
			queries = new Queries(dbAccess,false);
			cbxcolQry.ColumnComboBox.DisplayMember="Name";
			cbxcolQry.ColumnComboBox.DataSource = queries;

			// CDI query responses are Awaiting, Agree, Disagree or No Response, and new rows start
			// at Awaiting (index 0).
			cbxcolResponse.ColumnComboBox.Items.Add("Awaiting");
			cbxcolResponse.ColumnComboBox.Items.Add("Agree");
			cbxcolResponse.ColumnComboBox.Items.Add("Disagree");
			cbxcolResponse.ColumnComboBox.Items.Add("No Response");
			cbxcolResponse.ColumnComboBox.SelectedIndex = 0;

      cbxcolQualityResponse.ColumnComboBox.Items.Add("Awaiting");
      cbxcolQualityResponse.ColumnComboBox.Items.Add("Documentation Updated");
      cbxcolQualityResponse.ColumnComboBox.Items.Add("Documentation Not Updated");
      cbxcolQualityResponse.ColumnComboBox.Items.Add("No Response");
      cbxcolQualityResponse.ColumnComboBox.SelectedIndex = 0;

			// The Info back color matches the designer's color for the other required fields:
			// encounter, patient name, facility, physician and insurance.
			if(parameters.MRNRequired)
			{
				txtMRN.BackColor = System.Drawing.Color.FromKnownColor(System.Drawing.KnownColor.Info);
			}
		}
    #endregion
  
    /// <summary>
    /// Rebuilds the tooltip text only when the pointer moves onto a different data row. The text
    /// describes that row's QualityQuery, read from cdi.QualityQueries by the same index.
    /// </summary>
    private void grdQualityQueries_MouseMove(object sender, MouseEventArgs e)
    {
      DataGrid grid = (DataGrid)sender;
      // HitTest reports Row -1 for the header and for empty space. The Type check keeps it to data
      // cells, and the Count check keeps the index inside the bound list.
      DataGrid.HitTestInfo hitTestInfo = grid.HitTest(new Point(e.X, e.Y));
      BindingManagerBase bmb = this.BindingContext[grid.DataSource, grid.DataMember];
      if (hitTestInfo.Row < bmb.Count && hitTestInfo.Type == DataGrid.HitTestType.Cell)
      {
        if (hitTestInfo.Row != this.qualityGridCurrentRow)
        {
          this.qualityGridCurrentRow = hitTestInfo.Row;
          string text = "";
          QualityQuery q = (QualityQuery)cdi.QualityQueries[hitTestInfo.Row];
          text += "Query Issuer: " + q.QueriedByName + "\n";
          text += "Query Date: " + q.QueryDate.ToShortDateString() + "\n";
          text += "Query Type: " + q.QueryType + "\n";
          text += "Queried Physician: " + q.PhysicianText + "\n";
          text += "Criteria: " + q.QueryText + "\n";
          text += "Criteria Not Met: " + q.QualityCriteriaNotMetIndicator.ToString() + "\n";
          text += "Query Note: " + q.Note;
          // One tooltip covers the whole grid, so changing its text is what makes it follow the
          // row under the pointer.
          this.qualityGridToolTip.SetToolTip(this.grdQualityQueries, text);
          this.qualityGridToolTip.Active = true;
        }
      }
    }

    /// <summary>
    /// Edits an existing quality query in frmQualityQuery. The criteria list is created lazily on
    /// first use and then shared with btnAddQualityQuery_Click.
    /// </summary>
    private void grdQualityQueries_DoubleClick(object sender, System.EventArgs e)
    {
      DataGrid dg = (DataGrid)sender;

      if (dg.CurrentRowIndex >= 0)
      {
        QualityQuery query = (QualityQuery)cdi.QualityQueries[dg.CurrentRowIndex];
        if (this.qualityCriterias == null)
        {
          this.qualityCriterias = new QualityCriterias(dbAccess, false, cdi.GetVersionDate(), true);
        }
        frmQualityQuery form = new frmQualityQuery(dbAccess, query, this.physicians, this.qualityCriterias, cdi.FacilityRecID, this.parameters);
        form.ShowDialog(this);
        // The dialog edits the query in place, so any result other than OK calls RestoreValues on
        // that same list item to undo the dialog's changes.
        if (form.DialogResult != DialogResult.OK)
        {
          cdi.QualityQueries[dg.CurrentRowIndex].RestoreValues();
        }
      }
    }

		#region Grid Setup
    /// <summary>
    /// Builds the CDI query grid's columns: issuer, query date, query name, physician, an optional
    /// email icon and the response columns. Only the query name, physician and response columns are
    /// editable.
    /// </summary>
    private void SetQueryGridStyles()
    {
      grdQuery.TableStyles.Clear();
      // Usable width is the client width minus a vertical scroll bar and 5 pixels. The last
      // column's width is derived from this value.
      int iwidth = grdQuery.ClientSize.Width - System.Windows.Forms.SystemInformation.VerticalScrollBarWidth - 5;
      DataGridTableStyle tStyle = new DataGridTableStyle();
      // The MappingName must match the name the grid reports for the bound list, or this style is
      // ignored and default columns appear.
      tStyle.MappingName = "CDIQueries";
      tStyle.PreferredRowHeight = 22;
      tStyle.AllowSorting = false;
      tStyle.AlternatingBackColor = Color.LightGray;
      cbxcolCDS = new DataGridTextBoxColumn();
      cbxcolCDS.HeaderText = "Issued By";
      cbxcolCDS.MappingName = "QueriedByName";
      cbxcolCDS.Width = 100;
      cbxcolCDS.ReadOnly = true;
      tStyle.GridColumnStyles.Add(cbxcolCDS);

      DataGridColumnStyle ColumnStyle = new DataGridTextBoxColumn();
      ColumnStyle.MappingName = "QueryDate";
      ColumnStyle.HeaderText = "Query Date";
      ColumnStyle.ReadOnly = true;
      ColumnStyle.Width = 70;
      tStyle.GridColumnStyles.Add(ColumnStyle);

      // The combo columns require a value-changed callback, and MyComboValueChanged is that
      // required callback. The lists they show are set in SetControlProperties and
      // LoadFacilitySpecificDropdowns.
      cbxcolQry = new VELLETRA.Windows.Forms.DataGridComboBoxColumn(new VELLETRA.Windows.Forms.ComboValueChanged(MyComboValueChanged));
      cbxcolQry.HeaderText = "Query Name";
      cbxcolQry.MappingName = "QueryText";
      cbxcolQry.Width = 125;
      tStyle.GridColumnStyles.Add(cbxcolQry);

      cbxcolPhysician = new VELLETRA.Windows.Forms.DataGridComboBoxColumn(new VELLETRA.Windows.Forms.ComboValueChanged(MyComboValueChanged));
      cbxcolPhysician.HeaderText = "Physician";
      cbxcolPhysician.MappingName = "PhysicianText";
      cbxcolPhysician.Width = 125;
      tStyle.GridColumnStyles.Add(cbxcolPhysician);

      // When present, this column sits at index 4, which is the column number grdQuery_DoubleClick
      // checks before opening the sent email.
      if (parameters.EmailQueryIndicator)
      {
        DataGridIconOnlyColumn iconColumnStyle = new DataGridIconOnlyColumn(Icons, new delegateGetIconIndexForRow(MyGetImageIndexForRow));
        iconColumnStyle.HeaderText = "";
        iconColumnStyle.MappingName = "Icon";
        iconColumnStyle.Width = 18;
        tStyle.GridColumnStyles.Add(iconColumnStyle);
      }


      cbxcolResponse = new VELLETRA.Windows.Forms.DataGridComboBoxColumn(new VELLETRA.Windows.Forms.ComboValueChanged(MyComboValueChanged));
      cbxcolResponse.HeaderText = "Response";
      cbxcolResponse.MappingName = "Response";
      cbxcolResponse.Width = 75;
      tStyle.GridColumnStyles.Add(cbxcolResponse);

      ColumnStyle = new DataGridTextBoxColumn();
      ColumnStyle.MappingName = "ResponseDate";
      ColumnStyle.HeaderText = "Resp Date";
      // For example, a 610-pixel client width with a 17-pixel scroll bar gives 588 - 512 = 76
      // pixels for the response date column.
      ColumnStyle.Width = iwidth - 512;
      tStyle.GridColumnStyles.Add(ColumnStyle);

      grdQuery.TableStyles.Add(tStyle);
    }

    /// <summary>
    /// Builds the quality query grid: query date, query text, an optional email icon, the response
    /// combo and the response date. Query text and query date are read-only here and are edited
    /// through frmQualityQuery.
    /// </summary>
    private void SetQualityQueryGridStyles()
    {
      grdQualityQueries.TableStyles.Clear();
      int iwidth = grdQualityQueries.ClientSize.Width;
      int iwidthScrollBar = System.Windows.Forms.SystemInformation.VerticalScrollBarWidth;
      DataGridTableStyle tStyle = new DataGridTableStyle();
      
      tStyle.MappingName = "QualityQueries";
      tStyle.PreferredRowHeight = 22;
      tStyle.AllowSorting = false;
      tStyle.AlternatingBackColor = Color.LightGray;
      
      DataGridColumnStyle ColumnStyle = new DataGridTextBoxColumn();
      ColumnStyle.MappingName = "QueryDate";
      ColumnStyle.HeaderText = "Query Date";
      ColumnStyle.ReadOnly = true;
      ColumnStyle.Width = 70;
      tStyle.GridColumnStyles.Add(ColumnStyle);

      DataGridColumnStyle queryColumn = new DataGridTextBoxColumn();
      queryColumn.MappingName = "QueryText";
      queryColumn.HeaderText = "Query";
      queryColumn.Width = 278;
      queryColumn.ReadOnly = true;
      tStyle.GridColumnStyles.Add(queryColumn);

      // The query column gives up 20 pixels for the 18-pixel icon column. The fixed columns total
      // 568 pixels without the icon column and 566 with it.
      if (parameters.QualityMeasureQueryEmailEnabled)
      {
        queryColumn.Width = 258;
        DataGridIconOnlyColumn iconColumnStyle = new DataGridIconOnlyColumn(Icons, new delegateGetIconIndexForRow(MyGetQualityImageIndexForRow));
        iconColumnStyle.HeaderText = "";
        iconColumnStyle.MappingName = "Icon";
        iconColumnStyle.Width = 18;
        tStyle.GridColumnStyles.Add(iconColumnStyle);
      }

      cbxcolQualityResponse = new VELLETRA.Windows.Forms.DataGridComboBoxColumn(new VELLETRA.Windows.Forms.ComboValueChanged(MyComboValueChanged));
      cbxcolQualityResponse.HeaderText = "Response";
      cbxcolQualityResponse.MappingName = "Response";
      cbxcolQualityResponse.Width = 150;
      tStyle.GridColumnStyles.Add(cbxcolQualityResponse);

      ColumnStyle = new DataGridTextBoxColumn();
      ColumnStyle.MappingName = "ResponseDate";
      ColumnStyle.HeaderText = "Resp Date";
      ColumnStyle.Width = 70;
      tStyle.GridColumnStyles.Add(ColumnStyle);

      grdQualityQueries.TableStyles.Add(tStyle);
    }

    /// <summary>
    /// The follow-up grid is read-only in the designer. Its rows are created by
    /// ReviewLogControlChanged, not typed in by the user.
    /// </summary>
    private void SetFollowUpGridStyles()
    {
      grdFollowUps2.TableStyles.Clear();
      DataGridTableStyle tStyle = new DataGridTableStyle();
      tStyle.MappingName = "FollowUpReviews";
      tStyle.PreferredRowHeight = 22;
      tStyle.AllowSorting = false;
      tStyle.AlternatingBackColor = Color.LightGray;
      DataGridColumnStyle ColumnStyle = new DataGridTextBoxColumn();
      ColumnStyle.MappingName = "ReviewDate";
      ColumnStyle.HeaderText = "Review Date";
      ColumnStyle.Width = 70;
      tStyle.GridColumnStyles.Add(ColumnStyle);

      ColumnStyle = new DataGridTextBoxColumn();
      ColumnStyle.MappingName = "ReviewType";
      ColumnStyle.HeaderText = "Review Type";
      ColumnStyle.Width = 100;
      tStyle.GridColumnStyles.Add(ColumnStyle);

      ColumnStyle = new DataGridTextBoxColumn();
      ColumnStyle.MappingName = "ReviewerName";
      ColumnStyle.HeaderText = "Reviewed By";
      ColumnStyle.Width = 200;
      tStyle.GridColumnStyles.Add(ColumnStyle);
      this.grdFollowUps2.TableStyles.Add(tStyle); 
    }

    /// <summary>
    /// Mirrors the CDI follow-up layout for the quality follow-up list, which
    /// ReviewLogControlChanged also fills.
    /// </summary>
    private void SetQualityFollowUpGridStyles()
    {
      grdQualityFollowUps.TableStyles.Clear();
      DataGridTableStyle tStyle = new DataGridTableStyle();
      tStyle.MappingName = "QualityFollowUpReviews";
      tStyle.PreferredRowHeight = 22;
      tStyle.AllowSorting = false;
      tStyle.AlternatingBackColor = Color.LightGray;
      DataGridColumnStyle ColumnStyle = new DataGridTextBoxColumn();
      ColumnStyle.MappingName = "ReviewDate";
      ColumnStyle.HeaderText = "Review Date";
      ColumnStyle.Width = 70;
      tStyle.GridColumnStyles.Add(ColumnStyle);

      ColumnStyle = new DataGridTextBoxColumn();
      ColumnStyle.MappingName = "ReviewType";
      ColumnStyle.HeaderText = "Review Type";
      ColumnStyle.Width = 100;
      tStyle.GridColumnStyles.Add(ColumnStyle);

      ColumnStyle = new DataGridTextBoxColumn();
      ColumnStyle.MappingName = "ReviewerName";
      ColumnStyle.HeaderText = "Reviewed By";
      ColumnStyle.Width = 200;
      tStyle.GridColumnStyles.Add(ColumnStyle);
      this.grdQualityFollowUps.TableStyles.Add(tStyle); 
    }

		#endregion

		#region MyComboValueChanged
		/// <summary>
		/// Does nothing. It exists only to satisfy the ComboValueChanged delegate that every
		/// DataGridComboBoxColumn here is built with.
		/// </summary>
		public void MyComboValueChanged(int rowChanging, Object newValue)
		{
		}
		#endregion

		#region Print Button
		/// <summary>
		/// Printing is delegated to the parent form by encounter number. An empty encounter does
		/// nothing.
		/// </summary>
		private void btnPrintEncounter_Click(object sender, System.EventArgs e)
		{
			if(txtEncounter.Text!="")
				parentForm.PrintEncounter(txtEncounter.Text);
		}
		#endregion

		#region Physician Lookup
		/// <summary>
		/// The lookup returns a Physician, but the dropdown holds last names, so the first item
		/// with an equal last name is selected. If no item matches, the current selection stays.
		/// </summary>
		private void btnLookup_Click(object sender, System.EventArgs e)
		{
			frmLookup frm = new frmLookup(dbAccess,cdi.FacilityRecID);
			frm.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;  
			frm.ShowDialog();
			if(frm.lbxItems.SelectedIndex!=-1)
			{
				foreach (string vals in drpPhysician.Items)
				{
					if(vals == ((Physician)frm.lbxItems.SelectedItem).LastName)
					{
						// Selecting the item raises drpPhysician_SelectedIndexChanged, which
						// writes that name's physician ID into cdi.
						drpPhysician.SelectedItem = vals;
						break;
					}
				}
			}
		}
		#endregion

		#region Insurance Lookup
		/// <summary>
		/// Works like the physician lookup, matching the chosen Insurance by name. The resulting
		/// selection change also reloads the DRG lists through drpInsurance_SelectedIndexChanged.
		/// </summary>
		private void btnLookupInsurance_Click(object sender, System.EventArgs e)
		{
			frmLookupInsurance frm = new frmLookupInsurance(dbAccess,cdi.FacilityRecID);
			frm.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			frm.ShowDialog();

			if(frm.lbxItems.SelectedIndex!=-1)
			{
				foreach (string vals in drpInsurance.Items)
				{
					if(vals == ((Insurance)frm.lbxItems.SelectedItem).Name)
					{
						drpInsurance.SelectedItem = vals;
						break;
					}
				}
			}
		}
		#endregion

		#region DRG Lookup
		/// <summary>
		/// Passes all four DRG and level pairs plus the DRG system now loaded. The detail form
		/// opens modeless, so it does not track later edits.
		/// </summary>
		private void btnWeightLookup_Click(object sender, System.EventArgs e)
		{
			frmDRGDetail frm = new frmDRGDetail(dbAccess,cdi.DRGInitial,cdi.LevelWorking,cdi.DRGCDS,cdi.LevelCDS,
				cdi.DRGCoder,cdi.LevelCoder,cdi.DRGFinal,cdi.LevelFinal,currentDRGSystemID);
			frm.Show();
		}
		#endregion

		#region Add / Delete Query
		/// <summary>
		/// Adds a row to a list shown in a grid. Mono's DataGrid fails on a first row added while
		/// bound, so the grid lets go of the list meanwhile.
		/// </summary>
		private void AddToGrid(DataGrid grid, BaseList list, BaseItem item)
		{
			// Used by every place in this form that adds a row to a bound grid: CDI queries,
			// quality queries and both follow-up review lists.
			grid.DataSource = null;
			list.Add(item);
			grid.DataSource = list;
		}

		/// <summary>
		/// Creates a CDI query stamped with the review log's date and issuer. The button is only
		/// enabled after IsReviewLogFieldsComplete passes, which is what lets the reviewer and date
		/// be read here.
		/// </summary>
		private void btnAddQuery_Click(object sender, System.EventArgs e)
		{
			CDIQuery childObj = new CDIQuery(dbAccess, cdi.RecID);
			
			// An encounter with no physician yet (ID 0) defaults the query to the first physician
			// of the facility list.
			if(cdi.PhysicianRecID==0)
			{
				childObj.PhysicianRecID = physicians[0].RecID;
			}
			else
			{
				childObj.PhysicianRecID = cdi.PhysicianRecID;
			}
			
			childObj.QueryDate=Convert.ToDateTime(txtReviewDate.Text);
			// CDS review types set the CDS issuer. Any other type is treated as a coder, and the
			// other ID is passed as 0.
			if  (cbxReviewType.SelectedItem.ToString() ==  CDS_INITIAL_REVIEW ||
				cbxReviewType.SelectedItem.ToString() ==  CDS_FOLLOW_UP)
			{
				childObj.SetQueryIssuer(CDS.GetCDSRecID(dbAccess,cbxReviewedBy.SelectedItem.ToString()),0);
			}
			else
			{
				childObj.SetQueryIssuer(0,Coder.GetCoderRecID(dbAccess,cbxReviewedBy.SelectedItem.ToString()));

			}

			childObj.QueryRecID = queries[0].RecID;
			AddToGrid(grdQuery, cdi.CDIQueries, childObj);
		}

    /// <summary>
    /// Prepares a QualityQuery with the reviewer, date and concurrent or retrospective flag, then
    /// adds it only if the user confirms frmQualityQuery with OK.
    /// </summary>
    private void btnAddQualityQuery_Click(object sender, System.EventArgs e)
    {
      if (this.qualityCriterias == null)
      {
        this.qualityCriterias = new QualityCriterias(dbAccess, false, cdi.GetVersionDate(), true);
      }
      bool concurrent;
      if (cbxReviewType.SelectedItem.ToString() == QUALITY_CONCURRENT_INITIAL_REVIEW
        || cbxReviewType.SelectedItem.ToString() == QUALITY_CONCURRENT_FOLLOWUP_REVIEW)
      {
        concurrent = true;
      }
      else
      {
        concurrent = false;
      }

      // The reviewer ID is looked up by the name shown in cbxReviewedBy.
      int reviewerRecID = VELLETRA.CDIMonitorObjects.QualityReviewer.GetQualityReviewerRecID(dbAccess, cbxReviewedBy.SelectedItem.ToString());

      QualityQuery q = new QualityQuery(dbAccess, cdi.RecID);
      q.PhysicianRecID = cdi.PhysicianRecID;
      q.QueryDate = Convert.ToDateTime(txtReviewDate.Text);
      q.SetQueryIssuer(reviewerRecID, concurrent);
      frmQualityQuery form = new frmQualityQuery(dbAccess, q, this.physicians, this.qualityCriterias, cdi.FacilityRecID, this.parameters);
      form.ShowDialog(this);
      if (form.DialogResult == DialogResult.OK)
      {
        AddToGrid(grdQualityQueries, cdi.QualityQueries, form.QualityQuery);
      }

    }

		/// <summary>
		/// Removes the selected CDI query after confirmation. The grid's current row is moved off
		/// the doomed row before removal and then reset to the first row if any rows remain.
		/// </summary>
		private void btnDeleteQuery_Click(object sender, System.EventArgs e)
		{
			if(MessageBox.Show("Do you really want to delete this query?",
				"Delete Query",MessageBoxButtons.YesNo,MessageBoxIcon.Warning,MessageBoxDefaultButton.Button1)==DialogResult.Yes)
			{
				if(this.grdQuery.CurrentRowIndex>-1 && cdi.CDIQueries.Count>0)
				{
					// For example, with three rows and row 2 selected, the current row moves to 1,
					// item 2 is removed and the current row then returns to 0. Deleting row 0
					// first sets the index to -1.
					int iTemp = this.grdQuery.CurrentRowIndex;
					this.grdQuery.CurrentRowIndex = iTemp -1;
					cdi.CDIQueries.Remove(cdi.CDIQueries[iTemp]);
				}
				if(cdi.CDIQueries.Count>0)
				{
					this.grdQuery.CurrentRowIndex=0;
				}
				else
				{
					// Mono's DataGrid throws on any row index of an emptied list: this.grdQuery.CurrentRowIndex=0;
				}
			}
		}

    /// <summary>
    /// The same removal sequence as btnDeleteQuery_Click, applied to the quality query grid and
    /// list.
    /// </summary>
    private void btnDeleteQualityQuery_Click(object sender, System.EventArgs e)
    {
      if (MessageBox.Show("Do you really want to delete this query?",
        "Delete Quality Query", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
      {
        if (this.grdQualityQueries.CurrentRowIndex > -1 && cdi.QualityQueries.Count > 0)
        {
          int iTemp = this.grdQualityQueries.CurrentRowIndex;
          this.grdQualityQueries.CurrentRowIndex = iTemp - 1;
          cdi.QualityQueries.Remove(cdi.QualityQueries[iTemp]);
        }
        if (cdi.QualityQueries.Count > 0)
        {
          this.grdQualityQueries.CurrentRowIndex = 0;
        }
        else
        {
          // Mono's DataGrid throws on any row index of an emptied list: this.grdQualityQueries.CurrentRowIndex = 0;
        }
      }
    }
		#endregion

    #region Note handling
		/// <summary>
		/// Marks the tab with an asterisk when the bound cdi.Notes is non-empty. It reads the
		/// record, not the box, so the caption follows whatever the binding last wrote.
		/// </summary>
		private void txtNotes_TextChanged(object sender, System.EventArgs e)
		{
			if(cdi.Notes=="") //if note is empty
				tabPage3.Text = "CDI Notes"; // remove asterisk
			else
				tabPage3.Text = "CDI Notes *"; // add asterisk

		}

    private void txtQualityNotes_TextChanged(object sender, System.EventArgs e)
    {
      if (cdi.QualityNotes == "") //if note is empty
        tabPage6.Text = "Quality Notes"; // remove asterisk
      else
        tabPage6.Text = "Quality Notes *"; // add asterisk

    }
		#endregion
		
		/// <summary>
		/// The static help texts explain the date shortcut, for example 1/1 meaning January 1 of
		/// the current year, and the default blank date that other code compares against.
		/// </summary>
		private void LoadToolTips()
		{
			ToolTip toolTip = new ToolTip();
			toolTip.AutoPopDelay = 5000;
			toolTip.InitialDelay = 100;				//show after X time
			toolTip.ReshowDelay = 500;				//wait to show the next tip
			toolTip.ShowAlways = true;				//show even if control is inactive
			toolTip.SetToolTip(this.txtAdmitDate,"Enter any valid date.\nExample: '1/1' for January 1 of the current year.\n1/1/1900 is the default blank date.");
      toolTip.SetToolTip(this.txtQualityAdmitDate, "Enter any valid date.\nExample: '1/1' for January 1 of the current year.\n1/1/1900 is the default blank date.");
      toolTip.SetToolTip(this.txtDischargeDate, "Enter any valid date.\nExample: '1/1' for January 1 of the current year.\n1/1/1900 is the default blank date.");
			toolTip.SetToolTip(this.txtCDSReviewDate,"Enter any valid date.\nExample: '1/1' for January 1 of the current year.\n1/1/1900 is the default blank date.");
			toolTip.SetToolTip(this.btnLookup,"Lookup physician name.");
			toolTip.SetToolTip(this.btnWeightLookup,"View DRG detail information.");
			toolTip.SetToolTip(this.drpDRGFinal,"The DRG assigned by the Coder when the\nmedical record documentation is complete.");
			toolTip.SetToolTip(this.drpDRGWorking,"The DRG assigned by the CDS or Case Manager\nthe first time the record is reviewed.");
			toolTip.SetToolTip(this.drpDRGCDS,"The DRG the CDS anticipates when the\nCDS review and queries are complete.");
			toolTip.SetToolTip(this.drpDRGCoder,"The DRG assigned by the Coder\nthe first time the record is reviewed..");
			toolTip.SetToolTip(this.btnAddQuery,"Click to add query to the query grid.\nAfter adding a query, edit the default values\nand save the CDI record.");
			toolTip.SetToolTip(this.btnDeleteQuery,"Click to delete the selected query in the query grid.\nAfter deleting or changing queries\n save the CDI record.");
			toolTip.SetToolTip(this.btnPrintEncounter,"Print the selected encounter.");
		}


		#region Coder button to make a note
    /// <summary>
    /// Appends a signature line of reviewer name, five spaces and the current date and time, then a
    /// newline. A blank line separates it from existing text. The caret is moved to the end so
    /// typing continues after the signature.
    /// </summary>
    private void btnCoderNote_Click(object sender, EventArgs e)
    {
      if (txtNotes.Text == "")
        txtNotes.Text = txtNotes.Text + cbxReviewedBy.SelectedItem.ToString()
          + "     " + DateTime.Now.ToString() + "\r\n";
      else
        txtNotes.Text = txtNotes.Text + "\r\n" + cbxReviewedBy.SelectedItem.ToString()
          + "     " + DateTime.Now.ToString() + "\r\n";

      txtNotes.Focus();
      txtNotes.SelectionStart = txtNotes.TextLength;
    }
    private void btnQualityNote_Click(object sender, EventArgs e)
    {
      if (txtQualityNotes.Text == "")
        txtQualityNotes.Text = txtQualityNotes.Text + cbxReviewedBy.SelectedItem.ToString()
          + "     " + DateTime.Now.ToString() + "\r\n";
      else
        txtQualityNotes.Text = txtQualityNotes.Text + "\r\n" + cbxReviewedBy.SelectedItem.ToString()
          + "     " + DateTime.Now.ToString() + "\r\n";

      txtQualityNotes.Focus();
      txtQualityNotes.SelectionStart = txtQualityNotes.TextLength;
    }

    /// <summary>
    /// Icon callback for the CDI query grid. It returns 0 (email icon) when the query's EmailDate
    /// is later than the default blank date, and 1 (no-email icon) otherwise.
    /// </summary>
    public int MyGetImageIndexForRow(int row)
    {
      CDIQuery query = (CDIQuery)cdi.CDIQueries[row];
      if (query.EmailDate > new DateTime(1900, 1, 1))
      {
        return 0;
      }
      else
      {
        return 1;
      }
    }

    /// <summary>
    /// The same rule as MyGetImageIndexForRow, applied to the quality queries.
    /// </summary>
    public int MyGetQualityImageIndexForRow(int row)
    {
      QualityQuery query = (QualityQuery)cdi.QualityQueries[row];
      if (query.EmailDate > new DateTime(1900, 1, 1))
      {
        return 0;
      }
      else
      {
        return 1;
      }
    }

    /// <summary>
    /// Opens the sent email viewer for a CDI query only when email tracking is on, the double-click
    /// lands in the icon column and the query has an email date.
    /// </summary>
    private void grdQuery_DoubleClick(object sender, System.EventArgs e)
    {
      if (parameters.EmailQueryIndicator)
      {
        DataGrid dgq = (DataGrid)sender;
        if (dgq.CurrentRowIndex >= 0)
        {
          // Column 4 is the icon column that SetQueryGridStyles adds after issuer, date, query
          // name and physician.
          if (dgq.CurrentCell.ColumnNumber == 4)
          {

            CDIQuery q = (CDIQuery)cdi.CDIQueries[dgq.CurrentRowIndex];
            if (q.EmailDate > new DateTime(1900, 1, 1))
            {
              frmQueryEmailViewer fev = new frmQueryEmailViewer(q.EmailDate, q.SentEmailMessage);
              fev.Show();
            }
          }

        }
      }
      
    }


    #endregion

    /// <summary>
    /// Shared handler for the three review-log inputs. Each caller sets exactly one flag. It writes
    /// the reviewer and date onto the record or onto new child rows, refills the reviewer list,
    /// shows the matching tab, sets the lock state and switches to edit mode, except after a
    /// rejected date. It requires a selected review type, because every branch calls
    /// SelectedItem.ToString().
    /// </summary>
    private void ReviewLogControlChanged(bool typeChanged, bool reviewerChanged, bool dateChanged)
    {
      // Validated once up front. Both the date path and the reviewer path skip writing the date
      // when this message is non-empty.
      string validationError = IsValidReviewDate();

      

      if (dateChanged)
      {
        if (validationError != "")
        {
          #region Bad date.  Alert user and return
          MessageBox.Show(validationError, "CDI Monitor", MessageBoxButtons.OK, MessageBoxIcon.Warning);
          // A rejected date leaves both tab groups locked and returns before edit mode is set. The
          // user must correct the date to continue.
          LockNonReviewLogControls();
          #endregion
          return;
        }
        else
        {
          #region changing review date
          // Initial reviews store the date on the record itself. Follow-up reviews store it on the
          // new, unsaved follow-up row.
          if (cbxReviewType.SelectedItem.ToString() == CDS_INITIAL_REVIEW)
          {
            cdi.CDSReviewDate = Convert.ToDateTime(txtReviewDate.Text);
            
          }
          else if (cbxReviewType.SelectedItem.ToString() == CODER_INITIAL_REVIEW)
          {
            cdi.CoderReviewDate = Convert.ToDateTime(txtReviewDate.Text);
          }
            #region quality
          else if (cbxReviewType.SelectedItem.ToString() == QUALITY_CONCURRENT_INITIAL_REVIEW)
          {
            cdi.QualityConcurrentReviewDate = Convert.ToDateTime(txtReviewDate.Text);
          }
          else if (cbxReviewType.SelectedItem.ToString() == QUALITY_RETRO_INITIAL_REVIEW)
          {
            cdi.QualityRetroReviewDate = Convert.ToDateTime(txtReviewDate.Text);
          }
            #endregion
          else if (cbxReviewType.SelectedItem.ToString() == CDS_FOLLOW_UP
            || cbxReviewType.SelectedItem.ToString() == CODER_FOLLOW_UP)
          {
            // Every new follow-up in the list gets the date. Only when none exists is one created,
            // so repeated edits update a single pending row instead of adding more.
            bool found = false;
            foreach (FollowUpReview fup in cdi.FollowUpReviews)
            {
              if (fup.IsNewObject())
              {
                fup.ReviewDate = Convert.ToDateTime(txtReviewDate.Text);
                found = true;
              }
            }
            if (!found)
            {
              FollowUpReview fup = new FollowUpReview(dbAccess, cdi.RecID);
              fup.ReviewDate = Convert.ToDateTime(txtReviewDate.Text);
              AddToGrid(grdFollowUps2, cdi.FollowUpReviews, fup);
            }
          }
            #region Quality
          else if (cbxReviewType.SelectedItem.ToString() == QUALITY_CONCURRENT_FOLLOWUP_REVIEW
            || cbxReviewType.SelectedItem.ToString() == QUALITY_RETRO_FOLLOWUP_REVIEW)
          {
            bool found = false;
            foreach (QualityFollowUpReview qfup in cdi.QualityFollowUpReviews)
            {
              if (qfup.IsNewObject())
              {
                qfup.ReviewDate = Convert.ToDateTime(txtReviewDate.Text);
                found = true;
              }
            }
            if (!found)
            {
              QualityFollowUpReview qfup = new QualityFollowUpReview(dbAccess, cdi.RecID);
              qfup.ReviewDate = Convert.ToDateTime(txtReviewDate.Text);
              AddToGrid(grdQualityFollowUps, cdi.QualityFollowUpReviews, qfup);
            }
          }
            #endregion

          // New queries follow the review date, while saved queries keep their own. The same rule
          // is applied to quality queries below.
          foreach (CDIQuery q in cdi.CDIQueries)
          {
            if (q.IsNewObject())
            {
              q.QueryDate = Convert.ToDateTime(txtReviewDate.Text);
            }
          }

          #region Quality
          foreach (QualityQuery q in cdi.QualityQueries)
          {
            if (q.IsNewObject())
            {
              q.QueryDate = Convert.ToDateTime(txtReviewDate.Text);
            }
          }
          #endregion
          #endregion
        }
      }

      
      // Initial review types store the reviewer's name on the record. Follow-up types store a
      // reviewer ID on the new follow-up row, creating the row if needed, just as the date path
      // does.
      if (reviewerChanged)
			{
        #region changing reviewer

        if (cbxReviewType.SelectedItem.ToString() == CDS_INITIAL_REVIEW)
				{
					cdi.CDSText = cbxReviewedBy.SelectedItem.ToString();
				}
        else if (cbxReviewType.SelectedItem.ToString() == CDS_FOLLOW_UP)
        {
          bool found = false;
					foreach(FollowUpReview fup in cdi.FollowUpReviews)
					{
						if (fup.IsNewObject())
						{
              // The first argument carries a CDS ID and the second a coder ID, with 0 for the
              // other. The coder branch below swaps them.
              fup.SetReviewerAndType(CDS.GetCDSRecID(dbAccess, cbxReviewedBy.SelectedItem.ToString()), 0);
              found = true;
						}
					}
          if (!found)
					{
            FollowUpReview fup = new FollowUpReview(dbAccess, cdi.RecID);
            fup.SetReviewerAndType(CDS.GetCDSRecID(dbAccess, cbxReviewedBy.SelectedItem.ToString()), 0);
						AddToGrid(grdFollowUps2, cdi.FollowUpReviews, fup);
					}
				}
        else if (cbxReviewType.SelectedItem.ToString() == CODER_INITIAL_REVIEW)
				{
					cdi.CoderText = cbxReviewedBy.SelectedItem.ToString();
				}
        else if (cbxReviewType.SelectedItem.ToString() == CODER_FOLLOW_UP)
        {
          bool found=false;
          foreach(FollowUpReview fup in cdi.FollowUpReviews)
          {
            if (fup.IsNewObject())
            {
              fup.SetReviewerAndType(0, Coder.GetCoderRecID(dbAccess, cbxReviewedBy.SelectedItem.ToString()));
              found=true;
            }
          }
          if (!found)
          {
            FollowUpReview fup = new FollowUpReview(dbAccess, cdi.RecID);
            fup.SetReviewerAndType(0, Coder.GetCoderRecID(dbAccess, cbxReviewedBy.SelectedItem.ToString()));
            AddToGrid(grdFollowUps2, cdi.FollowUpReviews, fup);
          }
        }
            #region Quality
        else if (cbxReviewType.SelectedItem.ToString() == QUALITY_CONCURRENT_INITIAL_REVIEW)
				{
          cdi.QualityConcurrentReviewerText = cbxReviewedBy.SelectedItem.ToString();
				}
        else if (cbxReviewType.SelectedItem.ToString() == QUALITY_CONCURRENT_FOLLOWUP_REVIEW)
        {
          bool found = false;
          foreach (QualityFollowUpReview qfup in cdi.QualityFollowUpReviews)
          {
            if (qfup.IsNewObject())
            {
              qfup.SetReviewerAndType(VELLETRA.CDIMonitorObjects.QualityReviewer.GetQualityReviewerRecID(dbAccess, cbxReviewedBy.SelectedItem.ToString()), true);
              found = true;
            }
          }
          if (!found)
          {
            QualityFollowUpReview qfup = new QualityFollowUpReview(dbAccess, cdi.RecID);
            qfup.SetReviewerAndType(VELLETRA.CDIMonitorObjects.QualityReviewer.GetQualityReviewerRecID(dbAccess, cbxReviewedBy.SelectedItem.ToString()), true);
            AddToGrid(grdQualityFollowUps, cdi.QualityFollowUpReviews, qfup);
          }
        }
				else if (cbxReviewType.SelectedItem.ToString() == QUALITY_RETRO_INITIAL_REVIEW)
				{
          cdi.QualityRetroReviewerText = cbxReviewedBy.SelectedItem.ToString();
				}
        else if (cbxReviewType.SelectedItem.ToString() == QUALITY_RETRO_FOLLOWUP_REVIEW)
        {
          bool found = false;
          foreach (QualityFollowUpReview qfup in cdi.QualityFollowUpReviews)
          {
            if (qfup.IsNewObject())
            {
              qfup.SetReviewerAndType(VELLETRA.CDIMonitorObjects.QualityReviewer.GetQualityReviewerRecID(dbAccess, cbxReviewedBy.SelectedItem.ToString()), false);
              found = true;
            }
          }
          if (!found)
          {
            QualityFollowUpReview qfup = new QualityFollowUpReview(dbAccess, cdi.RecID);
            qfup.SetReviewerAndType(VELLETRA.CDIMonitorObjects.QualityReviewer.GetQualityReviewerRecID(dbAccess, cbxReviewedBy.SelectedItem.ToString()), false);
            AddToGrid(grdQualityFollowUps, cdi.QualityFollowUpReviews, qfup);
          }
        }
            #endregion

				// Reissues every new CDI query to the reviewer now chosen, keeping the issuer in
				// step with the review log.
				foreach (CDIQuery q in cdi.CDIQueries)
				{
					if (q.IsNewObject())
					{
						if  (cbxReviewType.SelectedItem.ToString() ==  CDS_INITIAL_REVIEW ||
								cbxReviewType.SelectedItem.ToString() ==  CDS_FOLLOW_UP)
						{
							q.SetQueryIssuer(CDS.GetCDSRecID(dbAccess,cbxReviewedBy.SelectedItem.ToString()),0);

						}
						else
						{
							q.SetQueryIssuer(0,Coder.GetCoderRecID(dbAccess,cbxReviewedBy.SelectedItem.ToString()));
						}
					}
				}

        #region Quality
        foreach (QualityQuery q in cdi.QualityQueries)
        {
          if (q.IsNewObject())
          {
            if (cbxReviewType.SelectedItem.ToString() == QUALITY_CONCURRENT_INITIAL_REVIEW
              || cbxReviewType.SelectedItem.ToString() == QUALITY_CONCURRENT_FOLLOWUP_REVIEW)
            {
              q.SetQueryIssuer(VELLETRA.CDIMonitorObjects.QualityReviewer.GetQualityReviewerRecID(dbAccess, cbxReviewedBy.SelectedItem.ToString()), true);
            }
            else
            {
              q.SetQueryIssuer(VELLETRA.CDIMonitorObjects.QualityReviewer.GetQualityReviewerRecID(dbAccess, cbxReviewedBy.SelectedItem.ToString()), false);
            }
          }
        }
        #endregion

        // The date is written again here so that choosing a reviewer after typing a valid date
        // also records the date for the chosen type.
        if (validationError != "")
        {
          // A date that does not validate is not written; the controls stay locked below.
        }
        else if (cbxReviewType.SelectedItem.ToString() == CDS_INITIAL_REVIEW)
        {
          cdi.CDSReviewDate = Convert.ToDateTime(txtReviewDate.Text);
        }
        else if (cbxReviewType.SelectedItem.ToString() == CODER_INITIAL_REVIEW)
        {
          cdi.CoderReviewDate = Convert.ToDateTime(txtReviewDate.Text);
        }
          #region quality
        else if (cbxReviewType.SelectedItem.ToString() == QUALITY_CONCURRENT_INITIAL_REVIEW)
        {
          cdi.QualityConcurrentReviewDate = Convert.ToDateTime(txtReviewDate.Text);
        }
        else if (cbxReviewType.SelectedItem.ToString() == QUALITY_RETRO_INITIAL_REVIEW)
        {
          cdi.QualityRetroReviewDate = Convert.ToDateTime(txtReviewDate.Text);
        }
          #endregion
        else if (cbxReviewType.SelectedItem.ToString() == CDS_FOLLOW_UP
          || cbxReviewType.SelectedItem.ToString() == CODER_FOLLOW_UP)
        {
          foreach (FollowUpReview fup in cdi.FollowUpReviews)
          {
            if (fup.IsNewObject())
            {
              fup.ReviewDate = Convert.ToDateTime(txtReviewDate.Text);
            }
          }
        }
        else if (cbxReviewType.SelectedItem.ToString() == QUALITY_CONCURRENT_FOLLOWUP_REVIEW
          || cbxReviewType.SelectedItem.ToString() == QUALITY_RETRO_FOLLOWUP_REVIEW)
        {
          foreach (QualityFollowUpReview qfup in cdi.QualityFollowUpReviews)
          {
            if (qfup.IsNewObject())
            {
              qfup.ReviewDate = Convert.ToDateTime(txtReviewDate.Text);
            }
          }
        }
        #endregion
			}

      #region select dropdown items based on review type changing
      // Choosing a type fills cbxReviewedBy from the facility's CDS or coder last names, or from
      // quality reviewer names for the quality types. The type and facility are then frozen.
      if (typeChanged)
      {
        if (cbxReviewType.SelectedItem.ToString() == CDS_INITIAL_REVIEW
          || cbxReviewType.SelectedItem.ToString() == CDS_FOLLOW_UP)
        {
          cbxReviewedBy.Items.Clear();
          foreach (CDS c in cdss)
          {
            cbxReviewedBy.Items.Add(c.LastName);
          }
        }
        else if (cbxReviewType.SelectedItem.ToString() == CODER_INITIAL_REVIEW
          || cbxReviewType.SelectedItem.ToString() == CODER_FOLLOW_UP)
        {
          cbxReviewedBy.Items.Clear();
          foreach (Coder c in coders)
          {
            cbxReviewedBy.Items.Add(c.LastName);
          }
        }
        else
        {
          cbxReviewedBy.Items.Clear();
          foreach (QualityReviewer q in qualityReviewers)
          {
            cbxReviewedBy.Items.Add(q.Name);
          }
        }
        cbxReviewType.Enabled = false;

        //used for new objects.  If they select a reviewer BEFORE they select an encounter,
        //they can't pick a new encounter due to the error the facility changed event produces
        //Issue - if a user selects a review type and wants to change the facility,
        //they won't be able to.  A grid presentation of the data, giving the user both
        //the encounter number and the facility could solve this issue.
        drpFacility.Enabled = false;
        
        cbxReviewedBy.Enabled = true;
        txtReviewDate.Enabled = true;
      }
      #endregion

      #region change the tab that is displayed based on certain criteria
      // Jumps to the CDI DRG tab or the Quality Review tab to match the review type.
      switch (cbxReviewType.SelectedItem.ToString())
      {
        case CDS_INITIAL_REVIEW:
        case CDS_FOLLOW_UP:
        case CODER_INITIAL_REVIEW:
        case CODER_FOLLOW_UP:
          tabControl1.SelectedTab = tabPage1;
          break;
        case QUALITY_CONCURRENT_INITIAL_REVIEW:
        case QUALITY_CONCURRENT_FOLLOWUP_REVIEW:
        case QUALITY_RETRO_INITIAL_REVIEW:
        case QUALITY_RETRO_FOLLOWUP_REVIEW:
          tabControl1.SelectedTab = tabPage5;
          break;
      }
      #endregion

      #region User is ready to do work!
      // The area matching the review type unlocks once type, reviewer and a valid date are all
      // set. Otherwise both tab groups stay locked.
      if (IsReviewLogFieldsComplete())
			{
        bool allControls = true;
        if (cbxReviewType.SelectedItem.ToString() == QUALITY_CONCURRENT_INITIAL_REVIEW
          || cbxReviewType.SelectedItem.ToString() == QUALITY_CONCURRENT_FOLLOWUP_REVIEW
          || cbxReviewType.SelectedItem.ToString() == QUALITY_RETRO_INITIAL_REVIEW
          || cbxReviewType.SelectedItem.ToString() == QUALITY_RETRO_FOLLOWUP_REVIEW)
        {
          allControls = false;
        }
        UnlockNonReviewLogControls(allControls);
      }

      #endregion
      else
      {
        LockNonReviewLogControls();
      }
      SetMode(FormMode.Edit);

    }


    /// <summary>
    /// This helper method checks to see if the selectedItem properties are filled in.
    /// It also checks to see if the review date can be valid.
    /// </summary>
		private bool IsReviewLogFieldsComplete()
		{
			// The null checks run first, so IsValidReviewDate, which calls
			// SelectedItem.ToString(), runs only when a type is selected.
			if(cbxReviewType.SelectedItem != null && cbxReviewedBy.SelectedItem != null && IsValidReviewDate() =="")
			{
				return true;
			}
			else
			{
				return false;
			}
		}
		

		/// <summary>
		/// Returns an empty string when the review date is acceptable, or otherwise the message to
		/// show. Text that fails to parse as a date is rejected before the range rules are checked.
		/// </summary>
		public string IsValidReviewDate()
		{
			string valMessage = "";
			DateTime cdsDate;
			try
			{
				cdsDate = Convert.ToDateTime(txtReviewDate.Text);
			}
			catch (System.Exception)
			{
				return "Please enter a valid review date.";
			}

			// For example, with an admit date of 3/10, a review date of 3/9 is rejected. A CDS
			// follow-up is also rejected when it falls before the stored CDS initial review date.
			if (cdsDate < cdi.AdmitDate)
			{
				return "Please enter a review date greater than or equal to the admit date.";
			}
			else if (cbxReviewType.SelectedItem.ToString() ==  CDS_FOLLOW_UP &&
				cdsDate < cdi.CDSReviewDate)
			{
				return "Please enter a CDS Follow-Up Review date greater than or equal to the initial review date of " + cdi.CDSReviewDate.ToShortDateString();
			}
			else if (cbxReviewType.SelectedItem.ToString() ==  CODER_FOLLOW_UP &&
				cdsDate < cdi.CoderReviewDate)
			{
				return "Please enter a Coder Follow-Up Review date greater than or equal to the initial review date of " + cdi.CoderReviewDate.ToShortDateString();
			}
			return valMessage;
		}
		
		
		private void cbxReviewedBy_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			ReviewLogControlChanged(false,true,false);
		}

		private void cbxReviewType_SelectedIndexChanged_1(object sender, System.EventArgs e)
		{
			ReviewLogControlChanged(true,false,false);
		}
		
		/// <summary>
		/// When a new record is given an encounter number already stored for the same facility, the
		/// user either starts over with a fresh record or switches to the existing one. Existing
		/// records are not checked.
		/// </summary>
		private void txtEncounter_LostFocus(object sender, System.EventArgs e)
		{
      if (((BaseItem)cdi).IsNewObject() && txtEncounter.Text != "")
      {
        // Returns the existing record's ID, or 0 when the encounter number is unused for this
        // facility.
        int existingRecID = CDI.EncounterExistsIndicator(dbAccess, txtEncounter.Text, cdi.FacilityRecID);
        dbAccess.CloseConnection();
        if (existingRecID != 0)
        {
          DialogResult result = MessageBox.Show("You have entered a duplicate encounter.  Would you like to view the existing record?",
            "Duplicate Encounter", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
          // Choosing No discards the typed values by creating a new record and rebinding.
          if (result == DialogResult.No)
          {
            SetNewBusinessObject();
            SetBindings();
            this.txtEncounter.Focus();
          }
          else
          {
            SetExistingBusinessObject(existingRecID);
            SetBindings();
            dbAccess.CloseConnection();
            this.txtEncounter.Focus();
          }
        }
      }
		}

		/// <summary>
		/// Only typed edits trigger the date path, and the flag is reset either way so the next
		/// leave starts clean.
		/// </summary>
		private void txtReviewDate_Leave(object sender, System.EventArgs e)
		{
			if (this.reviewDateChanged)
			{
				ReviewLogControlChanged(false,false,true);
			}
			this.reviewDateChanged=false;
		}
		
		private void txtReviewDate_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			this.reviewDateChanged=true;
		}
		#region variable loading of dropdowns
		/// <summary>
		/// Fills the physician dropdown with last names and selects the record's physician.
		/// Inactive physicians are dropped unless the record still refers to one. The selection
		/// handler is detached meanwhile, so this programmatic selection does not write back to
		/// cdi.
		/// </summary>
		private void LoadPhysicianDropdown()
		{
			this.drpPhysician.SelectedIndexChanged -= new EventHandler(drpPhysician_SelectedIndexChanged);
			this.drpPhysician.Items.Clear();
			foreach (Physician p in this.physicians)
			{
				drpPhysician.Items.Add(p.LastName);
			}
			// Inactive entries are collected first and removed afterwards, because the collection
			// cannot change while it is being enumerated.
			Physicians killList = new Physicians();
			bool found = false;
			foreach (Physician p in this.physicians)
			{
				if(p.RecID != cdi.PhysicianRecID && p.Inactive)
				{
					killList.Add(p);
				}
				if (p.RecID == cdi.PhysicianRecID)
				{
					drpPhysician.SelectedItem = p.LastName;
					found = true;
				}
			}
			foreach (Physician vanquishedFoe in killList)
			{
				this.physicians.Remove(vanquishedFoe);
				// The items are copied into an ArrayList so the combo list can be changed inside
				// the loop. Every item with the removed physician's last name goes.
				foreach (string oldPhysicianName in new ArrayList(this.drpPhysician.Items))
				{
					if (oldPhysicianName == vanquishedFoe.LastName)
					{
						this.drpPhysician.Items.Remove(oldPhysicianName);
					}
				}
			}
			// A record whose physician is not in the facility list, for example one stored with a
			// different facility, gets that physician fetched by ID and added. An ID that loads as
			// 0 leaves the dropdown blank.
			if(!found)
			{
				Physician tempPhysician = new Physician(cdi.PhysicianRecID,dbAccess);
				if(tempPhysician.RecID!=0)
				{
					this.physicians.Add(tempPhysician);
					drpPhysician.Items.Add(tempPhysician.LastName);
					drpPhysician.SelectedItem = tempPhysician.LastName;
					found = true;
				}
				else
				{
					this.drpPhysician.SelectedIndex = -1;
					this.drpPhysician.SelectedItem = null;
					this.drpPhysician.Text = "";
				}
			}
			this.drpPhysician.SelectedIndexChanged += new EventHandler(drpPhysician_SelectedIndexChanged);
			// This runs after the handler is reattached, so auto-selecting the only entry also
			// writes its ID into cdi.
			if (this.drpPhysician.Items.Count == 1 && this.drpPhysician.SelectedIndex == -1)
			{
				this.drpPhysician.SelectedIndex = 0;
			}
		
		}


    /// <summary>
    /// The same load, prune and reselect sequence as LoadPhysicianDropdown, applied to patient care
    /// units by Name.
    /// </summary>
    private void LoadPatientCareUnitDropdown()
    {
      this.drpPCU.SelectedIndexChanged -= new EventHandler(drpPCU_SelectedIndexChanged);
      this.drpPCU.Items.Clear();
      foreach (PatientCareUnit p in this.patientCareUnits)
      {
        drpPCU.Items.Add(p.Name);
      }
      PatientCareUnits killList = new PatientCareUnits();
      bool found = false;
      foreach (PatientCareUnit p in this.patientCareUnits)
      {
        if (p.RecID != cdi.PatientCareUnitRecID && p.Inactive)
        {
          killList.Add(p);
        }
        if (p.RecID == cdi.PatientCareUnitRecID)
        {
          drpPCU.SelectedItem = p.Name;
          found = true;
        }
      }
      foreach (PatientCareUnit vanquishedFoe in killList)
      {
        this.patientCareUnits.Remove(vanquishedFoe);
        foreach (string oldPcuName in new ArrayList(this.drpPCU.Items))
        {
          if (oldPcuName == vanquishedFoe.Name)
          {
            this.drpPCU.Items.Remove(oldPcuName);
          }
        }
      }
      if (!found)
      {
        PatientCareUnit tempPCU = new PatientCareUnit(cdi.PatientCareUnitRecID, dbAccess);
        if (tempPCU.RecID != 0)
        {
					this.patientCareUnits.Add(tempPCU);
					drpPCU.Items.Add(tempPCU.Name);
					drpPCU.SelectedItem = tempPCU.Name;
          found = true;
        }
        else
        {
          this.drpPCU.SelectedIndex = -1;
          this.drpPCU.SelectedItem = null;
          this.drpPCU.Text = "";
        }
      }
      this.drpPCU.SelectedIndexChanged += new EventHandler(drpPCU_SelectedIndexChanged);
      if (this.drpPCU.Items.Count == 1 && this.drpPCU.SelectedIndex == -1)
      {
        this.drpPCU.SelectedIndex = 0;
      }

    }


    /// <summary>
    /// The same pruning rules as the other loaders, but this dropdown is bound through DataSource
    /// to Facility objects, so SelectedItem is a Facility and the list is refreshed by rebinding.
    /// </summary>
    private void LoadFacilityDropdown()
		{
			this.drpFacility.SelectedIndexChanged -= new EventHandler(drpFacility_SelectedIndexChanged);
			Facilities killList = new Facilities();
			bool found = false;
			foreach (Facility f in this.facilities)
			{
				if(f.RecID != cdi.FacilityRecID && f.Inactive)
				{
					killList.Add(f);
				}
				if (f.RecID == cdi.FacilityRecID)
				{
					drpFacility.SelectedItem = f;
					found = true;
					drpFacility.DisplayMember = "Name";
				}
			}
			foreach (Facility vanquishedFoe in killList)
			{
				this.facilities.Remove(vanquishedFoe);
				// Setting DataSource to null and back forces the combo to re-read the changed
				// collection, after which DisplayMember is set again.
				this.drpFacility.DataSource = null;
				this.drpFacility.DataSource = facilities;
				this.drpFacility.DisplayMember = "Name";
				
			}
			if(!found)
			{
				Facility tempFacility = new Facility(cdi.FacilityRecID,dbAccess);
				if(tempFacility.RecID!=0)
				{
					this.facilities.Add(tempFacility);
					this.drpFacility.DataSource = null;
					this.drpFacility.DataSource = facilities;
					this.drpFacility.DisplayMember = "Name";
					drpFacility.SelectedItem = tempFacility;
					found = true;
				}
				else
				{
					this.drpFacility.SelectedIndex = -1;
					this.drpFacility.SelectedItem = null;
					this.drpFacility.Text = "";
					this.drpFacility.DisplayMember = "Name";
				}
			}
			this.drpFacility.SelectedIndexChanged += new EventHandler(drpFacility_SelectedIndexChanged);
			// With exactly one facility and no selection, that facility is selected with the
			// handler attached, which sets cdi.FacilityRecID and loads its lists.
			if (this.drpFacility.Items.Count == 1 && this.drpFacility.SelectedIndex == -1)
			{
				this.drpFacility.SelectedIndex = 0;
			}
		}

		/// <summary>
		/// The same load, prune and reselect sequence as LoadPhysicianDropdown, applied to
		/// insurances by Name.
		/// </summary>
		private void LoadInsuranceDropdown()
		{
			this.drpInsurance.SelectedIndexChanged -= new EventHandler(drpInsurance_SelectedIndexChanged);
			this.drpInsurance.Items.Clear();
			foreach (Insurance i in this.insurances)
			{
				drpInsurance.Items.Add(i.Name);
			}
			Insurances killList = new Insurances();
			bool found = false;
			foreach (Insurance i in this.insurances)
			{
				if(i.RecID != cdi.InsuranceRecID && i.Inactive)
				{
					killList.Add(i);
				}
				if (i.RecID == cdi.InsuranceRecID)
				{
					drpInsurance.SelectedItem = i.Name;
					found = true;
				}
			}
			foreach (Insurance vanquishedFoe in killList)
			{
				this.insurances.Remove(vanquishedFoe);
				foreach (string oldInsuranceName in new ArrayList(this.drpInsurance.Items))
				{
					if (oldInsuranceName == vanquishedFoe.Name)
					{
						this.drpInsurance.Items.Remove(oldInsuranceName);
					}
				}
			}
			if(!found)
			{
				Insurance tempInsurance = new Insurance(cdi.InsuranceRecID,dbAccess);
				if(tempInsurance.RecID!=0)
				{
					this.insurances.Add(tempInsurance);
					drpInsurance.Items.Add(tempInsurance.Name);
					drpInsurance.SelectedItem = tempInsurance.Name;
					found = true;
				}
				else
				{
					this.drpInsurance.SelectedIndex = -1;
					this.drpInsurance.SelectedItem = null;
					this.drpInsurance.Text = "";
				}
			}
			this.drpInsurance.SelectedIndexChanged += new EventHandler(drpInsurance_SelectedIndexChanged);
			if (this.drpInsurance.Items.Count == 1 && this.drpInsurance.SelectedIndex == -1)
			{
				this.drpInsurance.SelectedIndex = 0;
			}
		}
		#endregion

		#region Dropdown SelectedIndex_Change
		/// <summary>
		/// Maps the selected last name back to the first physician with that name. Two physicians
		/// with the same last name therefore resolve to the earlier one.
		/// </summary>
		private void drpPhysician_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(drpPhysician.SelectedItem.ToString()!="")
			{
				foreach (Physician p in this.physicians)
				{
					if(p.LastName == drpPhysician.SelectedItem.ToString())
					{
						cdi.PhysicianRecID=p.RecID;
						break;
					}
				}
			}
		}

    private void drpPCU_SelectedIndexChanged(object sender, System.EventArgs e)
    {
      if (drpPCU.SelectedItem.ToString() != "")
      {
        foreach (PatientCareUnit p in this.patientCareUnits)
        {
          if (p.Name == drpPCU.SelectedItem.ToString())
          {
            cdi.PatientCareUnitRecID = p.RecID;
            break;
          }
        }
      }
    }

		/// <summary>
		/// A new facility invalidates the facility-scoped choices, so the care unit, physician and
		/// insurance IDs are reset to 0 before the lists are reloaded.
		/// </summary>
		private void drpFacility_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(((Facility)this.drpFacility.SelectedItem).RecID>-1)
			{
				cdi.FacilityRecID=((Facility)this.drpFacility.SelectedItem).RecID;
        cdi.PatientCareUnitRecID = 0;
				cdi.PhysicianRecID = 0;
				cdi.InsuranceRecID = 0;
			}
      // Only a real facility (ID above 0) enables the review type and reloads the facility-scoped
      // lists.
      if (((Facility)this.drpFacility.SelectedItem).RecID > 0)
      {
        cbxReviewType.Enabled = true;
        LoadFacilitySpecificDropdowns();
      }
			// The DRG system depends on the facility, so the DRG lists are always re-checked.
			LoadDRGDropdowns();
		}

		/// <summary>
		/// The insurance takes part in choosing the DRG system, so every change re-checks the DRG
		/// lists.
		/// </summary>
		private void drpInsurance_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(drpInsurance.SelectedItem.ToString()!="")
			{
				foreach (Insurance i in this.insurances)
				{
					if(i.Name == drpInsurance.SelectedItem.ToString())
					{
						cdi.InsuranceRecID=i.RecID;
						break;
					}
				}
			}
			LoadDRGDropdowns();
		}

		/// <summary>
		/// Reloads every list that depends on cdi.FacilityRecID and refreshes the physician, care
		/// unit and insurance dropdowns. A record with facility 0 gets lists for facility 0.
		/// </summary>
		private void LoadFacilitySpecificDropdowns()
		{
			cdss = new CDSs(dbAccess, cdi.FacilityRecID, false);
			coders = new Coders(dbAccess, cdi.FacilityRecID, false);
      qualityReviewers = new QualityReviewers(dbAccess, cdi.FacilityRecID, false);
			physicians = new Physicians(dbAccess, cdi.FacilityRecID, false);
      LoadPhysicianDropdown();
      patientCareUnits = new PatientCareUnits(dbAccess, cdi.FacilityRecID, false);
			LoadPatientCareUnitDropdown();
			// Removing before adding keeps the handler attached only once. Removing a handler that
			// is not attached has no effect.
			drpPhysician.SelectedIndexChanged -= new EventHandler(drpPhysician_SelectedIndexChanged);
			drpPhysician.SelectedIndexChanged += new EventHandler(drpPhysician_SelectedIndexChanged);
      drpPCU.SelectedIndexChanged -= new EventHandler(drpPCU_SelectedIndexChanged);
      drpPCU.SelectedIndexChanged += new EventHandler(drpPCU_SelectedIndexChanged);
			queryPhysicians = new Physicians(dbAccess, cdi.FacilityRecID,false);
			this.cbxcolPhysician.ColumnComboBox.DisplayMember="LastName";
			this.cbxcolPhysician.ColumnComboBox.DataSource=queryPhysicians;
			
			insurances = new Insurances(dbAccess,cdi.FacilityRecID,false);
			LoadInsuranceDropdown();
		}
		#endregion

		#region Dispose

		/// <summary>
		/// Disposes the designer's components container before the base form releases its own
		/// resources.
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

		#endregion	

		#region Windows Form Designer generated code
		/// <summary>
		/// Designer layout. Several quality controls share coordinates with CDI controls because
		/// they sit on different tab pages. The Leave events of the admit date, discharge date and
		/// initial review boxes feed txtDRGSystemDate_TextChanged. The quality tabs are added
		/// first, so they lead the tab order.
		/// </summary>
		private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCDI2));
      this.grpMR = new System.Windows.Forms.GroupBox();
      this.drpPCU = new System.Windows.Forms.ComboBox();
      this.btnLookupInsurance = new System.Windows.Forms.Button();
      this.btnPrintEncounter = new System.Windows.Forms.Button();
      this.btnLookup = new System.Windows.Forms.Button();
      this.txtEncounter = new System.Windows.Forms.TextBox();
      this.txtPatientName = new System.Windows.Forms.TextBox();
      this.lblPatientName = new System.Windows.Forms.Label();
      this.drpPhysician = new System.Windows.Forms.ComboBox();
      this.drpInsurance = new System.Windows.Forms.ComboBox();
      this.lblPhysician = new System.Windows.Forms.Label();
      this.lblInsurance = new System.Windows.Forms.Label();
      this.txtMRN = new System.Windows.Forms.TextBox();
      this.lblMRN = new System.Windows.Forms.Label();
      this.lblEncounter = new System.Windows.Forms.Label();
      this.label8 = new System.Windows.Forms.Label();
      this.drpFacility = new System.Windows.Forms.ComboBox();
      this.lblFacility = new System.Windows.Forms.Label();
      this.tabControl1 = new System.Windows.Forms.TabControl();
      this.tabPage1 = new System.Windows.Forms.TabPage();
      this.groupBox2 = new System.Windows.Forms.GroupBox();
      this.grdQuery = new System.Windows.Forms.DataGrid();
      this.btnAddQuery = new System.Windows.Forms.Button();
      this.btnDeleteQuery = new System.Windows.Forms.Button();
      this.btnWeightLookup = new System.Windows.Forms.Button();
      this.drpLevelFinal = new System.Windows.Forms.ComboBox();
      this.drpLevelCoder = new System.Windows.Forms.ComboBox();
      this.drpLevelWorking = new System.Windows.Forms.ComboBox();
      this.drpLevelCDS = new System.Windows.Forms.ComboBox();
      this.txtAdmitDate = new System.Windows.Forms.TextBox();
      this.lblAdmitDate = new System.Windows.Forms.Label();
      this.txtDischargeDate = new System.Windows.Forms.TextBox();
      this.lblDischargeDate = new System.Windows.Forms.Label();
      this.lblDRGWorking = new System.Windows.Forms.Label();
      this.lblDRGCDS = new System.Windows.Forms.Label();
      this.drpDRGWorking = new System.Windows.Forms.ComboBox();
      this.drpDRGCDS = new System.Windows.Forms.ComboBox();
      this.lblDRGCoder = new System.Windows.Forms.Label();
      this.drpDRGCoder = new System.Windows.Forms.ComboBox();
      this.lblDRGFinal = new System.Windows.Forms.Label();
      this.drpDRGFinal = new System.Windows.Forms.ComboBox();
      this.tabPage2 = new System.Windows.Forms.TabPage();
      this.txtPaymentAmount = new System.Windows.Forms.TextBox();
      this.lblPaymentAmount = new System.Windows.Forms.Label();
      this.drpPaymentSeverity = new System.Windows.Forms.ComboBox();
      this.txtPaymentDate = new System.Windows.Forms.TextBox();
      this.lblPaymentDate = new System.Windows.Forms.Label();
      this.lblPaymentDRG = new System.Windows.Forms.Label();
      this.drpPaymentDRG = new System.Windows.Forms.ComboBox();
      this.tabPage3 = new System.Windows.Forms.TabPage();
      this.btnInsertSignature = new System.Windows.Forms.Button();
      this.btnInsertQualitySignature = new System.Windows.Forms.Button();
      this.txtNotes = new System.Windows.Forms.TextBox();
      this.txtQualityNotes = new System.Windows.Forms.TextBox();
      this.tabPage4 = new System.Windows.Forms.TabPage();
      this.tabPage5 = new System.Windows.Forms.TabPage();
      this.tabPage6 = new System.Windows.Forms.TabPage();
      this.tabPage7 = new System.Windows.Forms.TabPage();
      this.grdFollowUps2 = new System.Windows.Forms.DataGrid();
      this.label4 = new System.Windows.Forms.Label();
      this.txtCoderReviewDate = new System.Windows.Forms.TextBox();
      this.label3 = new System.Windows.Forms.Label();
      this.txtInitialCoderReview = new System.Windows.Forms.TextBox();
      this.label2 = new System.Windows.Forms.Label();
      this.txtInitialCDSReview = new System.Windows.Forms.TextBox();
      this.label1 = new System.Windows.Forms.Label();
      this.txtCDSReviewDate = new System.Windows.Forms.TextBox();
      this.CDSReviewDate = new System.Windows.Forms.Label();
      this.cbxReviewType = new System.Windows.Forms.ComboBox();
      this.label5 = new System.Windows.Forms.Label();
      this.label6 = new System.Windows.Forms.Label();
      this.cbxReviewedBy = new System.Windows.Forms.ComboBox();
      this.label7 = new System.Windows.Forms.Label();
      this.txtReviewDate = new System.Windows.Forms.TextBox();
      this.txtInitialQualityConcurrentReview = new System.Windows.Forms.TextBox();
      this.txtInitialQualityConcurrentReviewer = new System.Windows.Forms.TextBox();
      this.txtInitialQualityRetroReview = new System.Windows.Forms.TextBox();
      this.txtInitialQualityRetroReviewer = new System.Windows.Forms.TextBox();
      this.grdQualityFollowUps = new System.Windows.Forms.DataGrid();
      this.lblInitialQualityConcurrentReview = new System.Windows.Forms.Label();
      this.lblInitialQualityConcurrentReviewer = new System.Windows.Forms.Label();
      this.lblInitialQualityRetroReview = new System.Windows.Forms.Label();
      this.lblInitialQualityRetroReviewer = new System.Windows.Forms.Label();
      this.lblQualityFollowUps = new System.Windows.Forms.Label();
      this.lblQualityAdmitDate = new System.Windows.Forms.Label();
      this.lblQualityFollowUpIndicator = new System.Windows.Forms.Label();
      this.txtQualityAdmitDate = new System.Windows.Forms.TextBox();
      this.cbxQualityFollowUpIndicator = new System.Windows.Forms.CheckBox();
      this.btnAddQualityQuery = new System.Windows.Forms.Button();
      this.btnDeleteQualityQuery = new System.Windows.Forms.Button();
      this.grdQualityQueries = new System.Windows.Forms.DataGrid();
      this.grpMR.SuspendLayout();
      this.tabControl1.SuspendLayout();
      this.tabPage1.SuspendLayout();
      this.groupBox2.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.grdQuery)).BeginInit();
      this.tabPage2.SuspendLayout();
      this.tabPage3.SuspendLayout();
      this.tabPage4.SuspendLayout();
      this.tabPage5.SuspendLayout();
      this.tabPage6.SuspendLayout();
      this.tabPage7.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.grdFollowUps2)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.grdQualityFollowUps)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.grdQualityQueries)).BeginInit();
      this.SuspendLayout();
      // 
      // grpMR
      // 
      this.grpMR.Controls.Add(this.drpPCU);
      this.grpMR.Controls.Add(this.btnLookupInsurance);
      this.grpMR.Controls.Add(this.btnPrintEncounter);
      this.grpMR.Controls.Add(this.btnLookup);
      this.grpMR.Controls.Add(this.txtEncounter);
      this.grpMR.Controls.Add(this.txtPatientName);
      this.grpMR.Controls.Add(this.lblPatientName);
      this.grpMR.Controls.Add(this.drpPhysician);
      this.grpMR.Controls.Add(this.drpInsurance);
      this.grpMR.Controls.Add(this.lblPhysician);
      this.grpMR.Controls.Add(this.lblInsurance);
      this.grpMR.Controls.Add(this.txtMRN);
      this.grpMR.Controls.Add(this.lblMRN);
      this.grpMR.Controls.Add(this.lblEncounter);
      this.grpMR.Controls.Add(this.label8);
      this.grpMR.Location = new System.Drawing.Point(160, 96);
      this.grpMR.Name = "grpMR";
      this.grpMR.Size = new System.Drawing.Size(632, 104);
      this.grpMR.TabIndex = 4;
      this.grpMR.TabStop = false;
      this.grpMR.Text = "Medical Record";
      // 
      // drpPCU
      // 
      this.drpPCU.BackColor = System.Drawing.SystemColors.Window;
      this.drpPCU.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.drpPCU.Location = new System.Drawing.Point(424, 24);
      this.drpPCU.MaxDropDownItems = 40;
      this.drpPCU.Name = "drpPCU";
      this.drpPCU.Size = new System.Drawing.Size(168, 21);
      this.drpPCU.TabIndex = 8;
      // 
      // btnLookupInsurance
      // 
      this.btnLookupInsurance.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
      this.btnLookupInsurance.Image = ((System.Drawing.Image)(resources.GetObject("btnLookupInsurance.Image")));
      this.btnLookupInsurance.Location = new System.Drawing.Point(592, 72);
      this.btnLookupInsurance.Name = "btnLookupInsurance";
      this.btnLookupInsurance.Size = new System.Drawing.Size(22, 22);
      this.btnLookupInsurance.TabIndex = 12;
      this.btnLookupInsurance.Click += new System.EventHandler(this.btnLookupInsurance_Click);
      // 
      // btnPrintEncounter
      // 
      this.btnPrintEncounter.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
      this.btnPrintEncounter.Image = ((System.Drawing.Image)(resources.GetObject("btnPrintEncounter.Image")));
      this.btnPrintEncounter.Location = new System.Drawing.Point(288, 24);
      this.btnPrintEncounter.Name = "btnPrintEncounter";
      this.btnPrintEncounter.Size = new System.Drawing.Size(22, 22);
      this.btnPrintEncounter.TabIndex = 15;
      this.btnPrintEncounter.TabStop = false;
      this.btnPrintEncounter.Text = "...";
      this.btnPrintEncounter.Click += new System.EventHandler(this.btnPrintEncounter_Click);
      // 
      // btnLookup
      // 
      this.btnLookup.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
      this.btnLookup.Image = ((System.Drawing.Image)(resources.GetObject("btnLookup.Image")));
      this.btnLookup.Location = new System.Drawing.Point(592, 48);
      this.btnLookup.Name = "btnLookup";
      this.btnLookup.Size = new System.Drawing.Size(22, 22);
      this.btnLookup.TabIndex = 10;
      this.btnLookup.Click += new System.EventHandler(this.btnLookup_Click);
      // 
      // txtEncounter
      // 
      this.txtEncounter.BackColor = System.Drawing.SystemColors.Info;
      this.txtEncounter.Location = new System.Drawing.Point(120, 24);
      this.txtEncounter.MaxLength = 20;
      this.txtEncounter.Name = "txtEncounter";
      this.txtEncounter.Size = new System.Drawing.Size(168, 20);
      this.txtEncounter.TabIndex = 5;
      this.txtEncounter.LostFocus += new System.EventHandler(this.txtEncounter_LostFocus);
      // 
      // txtPatientName
      // 
      this.txtPatientName.BackColor = System.Drawing.SystemColors.Info;
      this.txtPatientName.Location = new System.Drawing.Point(120, 72);
      this.txtPatientName.MaxLength = 30;
      this.txtPatientName.Name = "txtPatientName";
      this.txtPatientName.Size = new System.Drawing.Size(168, 20);
      this.txtPatientName.TabIndex = 7;
      // 
      // lblPatientName
      // 
      this.lblPatientName.Location = new System.Drawing.Point(16, 72);
      this.lblPatientName.Name = "lblPatientName";
      this.lblPatientName.Size = new System.Drawing.Size(104, 24);
      this.lblPatientName.TabIndex = 12;
      this.lblPatientName.Text = "Patient Name:";
      // 
      // drpPhysician
      // 
      this.drpPhysician.BackColor = System.Drawing.SystemColors.Info;
      this.drpPhysician.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.drpPhysician.Location = new System.Drawing.Point(424, 48);
      this.drpPhysician.MaxDropDownItems = 40;
      this.drpPhysician.Name = "drpPhysician";
      this.drpPhysician.Size = new System.Drawing.Size(168, 21);
      this.drpPhysician.TabIndex = 9;
      this.drpPhysician.SelectedIndexChanged += new System.EventHandler(this.drpPhysician_SelectedIndexChanged);
      // 
      // drpInsurance
      // 
      this.drpInsurance.BackColor = System.Drawing.SystemColors.Info;
      this.drpInsurance.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.drpInsurance.Location = new System.Drawing.Point(424, 72);
      this.drpInsurance.Name = "drpInsurance";
      this.drpInsurance.Size = new System.Drawing.Size(168, 21);
      this.drpInsurance.TabIndex = 11;
      this.drpInsurance.SelectedIndexChanged += new System.EventHandler(this.drpInsurance_SelectedIndexChanged);
      // 
      // lblPhysician
      // 
      this.lblPhysician.Location = new System.Drawing.Point(320, 48);
      this.lblPhysician.Name = "lblPhysician";
      this.lblPhysician.Size = new System.Drawing.Size(80, 24);
      this.lblPhysician.TabIndex = 5;
      this.lblPhysician.Text = "Physician:";
      // 
      // lblInsurance
      // 
      this.lblInsurance.Location = new System.Drawing.Point(320, 72);
      this.lblInsurance.Name = "lblInsurance";
      this.lblInsurance.Size = new System.Drawing.Size(80, 24);
      this.lblInsurance.TabIndex = 4;
      this.lblInsurance.Text = "Insurance:";
      // 
      // txtMRN
      // 
      this.txtMRN.Location = new System.Drawing.Point(120, 48);
      this.txtMRN.MaxLength = 20;
      this.txtMRN.Name = "txtMRN";
      this.txtMRN.Size = new System.Drawing.Size(168, 20);
      this.txtMRN.TabIndex = 6;
      // 
      // lblMRN
      // 
      this.lblMRN.Location = new System.Drawing.Point(16, 48);
      this.lblMRN.Name = "lblMRN";
      this.lblMRN.Size = new System.Drawing.Size(104, 24);
      this.lblMRN.TabIndex = 0;
      this.lblMRN.Text = "Medical Record #:";
      // 
      // lblEncounter
      // 
      this.lblEncounter.Location = new System.Drawing.Point(16, 24);
      this.lblEncounter.Name = "lblEncounter";
      this.lblEncounter.Size = new System.Drawing.Size(104, 24);
      this.lblEncounter.TabIndex = 13;
      this.lblEncounter.Text = "Encounter #:";
      // 
      // label8
      // 
      this.label8.Location = new System.Drawing.Point(320, 24);
      this.label8.Name = "label8";
      this.label8.Size = new System.Drawing.Size(136, 16);
      this.label8.TabIndex = 15;
      this.label8.Text = "Patient Care Unit:";
      // 
      // drpFacility
      // 
      this.drpFacility.BackColor = System.Drawing.SystemColors.Info;
      this.drpFacility.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.drpFacility.Location = new System.Drawing.Point(240, 32);
      this.drpFacility.Name = "drpFacility";
      this.drpFacility.Size = new System.Drawing.Size(168, 21);
      this.drpFacility.TabIndex = 1;
      this.drpFacility.Tag = "";
      this.drpFacility.SelectedIndexChanged += new System.EventHandler(this.drpFacility_SelectedIndexChanged);
      // 
      // lblFacility
      // 
      this.lblFacility.Location = new System.Drawing.Point(168, 32);
      this.lblFacility.Name = "lblFacility";
      this.lblFacility.Size = new System.Drawing.Size(72, 16);
      this.lblFacility.TabIndex = 14;
      this.lblFacility.Text = "Facility:";
      // 
      // tabControl1
      // 
      this.tabControl1.Controls.Add(this.tabPage5);
      this.tabControl1.Controls.Add(this.tabPage6);
      this.tabControl1.Controls.Add(this.tabPage7);
      this.tabControl1.Controls.Add(this.tabPage1);
      this.tabControl1.Controls.Add(this.tabPage3);
      this.tabControl1.Controls.Add(this.tabPage4);
      this.tabControl1.Controls.Add(this.tabPage2);
      this.tabControl1.Location = new System.Drawing.Point(160, 208);
      this.tabControl1.Multiline = true;
      this.tabControl1.Name = "tabControl1";
      this.tabControl1.SelectedIndex = 0;
      this.tabControl1.Size = new System.Drawing.Size(632, 288);
      this.tabControl1.TabIndex = 13;
      // 
      // tabPage1
      // 
      this.tabPage1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.tabPage1.Controls.Add(this.groupBox2);
      this.tabPage1.Controls.Add(this.btnWeightLookup);
      this.tabPage1.Controls.Add(this.drpLevelFinal);
      this.tabPage1.Controls.Add(this.drpLevelCoder);
      this.tabPage1.Controls.Add(this.drpLevelWorking);
      this.tabPage1.Controls.Add(this.drpLevelCDS);
      this.tabPage1.Controls.Add(this.txtAdmitDate);
      this.tabPage1.Controls.Add(this.lblAdmitDate);
      this.tabPage1.Controls.Add(this.txtDischargeDate);
      this.tabPage1.Controls.Add(this.lblDischargeDate);
      this.tabPage1.Controls.Add(this.lblDRGWorking);
      this.tabPage1.Controls.Add(this.lblDRGCDS);
      this.tabPage1.Controls.Add(this.drpDRGWorking);
      this.tabPage1.Controls.Add(this.drpDRGCDS);
      this.tabPage1.Controls.Add(this.lblDRGCoder);
      this.tabPage1.Controls.Add(this.drpDRGCoder);
      this.tabPage1.Controls.Add(this.lblDRGFinal);
      this.tabPage1.Controls.Add(this.drpDRGFinal);
      this.tabPage1.Location = new System.Drawing.Point(4, 22);
      this.tabPage1.Name = "tabPage1";
      this.tabPage1.Size = new System.Drawing.Size(624, 262);
      this.tabPage1.TabIndex = 3;
      this.tabPage1.Text = "CDI DRG Assignment";
      // 
      // groupBox2
      // 
      this.groupBox2.Controls.Add(this.grdQuery);
      this.groupBox2.Controls.Add(this.btnAddQuery);
      this.groupBox2.Controls.Add(this.btnDeleteQuery);
      this.groupBox2.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.groupBox2.Location = new System.Drawing.Point(0, 82);
      this.groupBox2.Name = "groupBox2";
      this.groupBox2.Size = new System.Drawing.Size(620, 176);
      this.groupBox2.TabIndex = 47;
      this.groupBox2.TabStop = false;
      this.groupBox2.Text = "Queries";
      // 
      // grdQuery
      // 
      this.grdQuery.CaptionText = "Queries";
      this.grdQuery.CaptionVisible = false;
      this.grdQuery.DataMember = "";
      this.grdQuery.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.grdQuery.HeaderForeColor = System.Drawing.SystemColors.ControlText;
      this.grdQuery.Location = new System.Drawing.Point(3, 37);
      this.grdQuery.Name = "grdQuery";
      this.grdQuery.Size = new System.Drawing.Size(614, 136);
      this.grdQuery.TabIndex = 11;
      // 
      // btnAddQuery
      // 
      this.btnAddQuery.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
      this.btnAddQuery.Image = ((System.Drawing.Image)(resources.GetObject("btnAddQuery.Image")));
      this.btnAddQuery.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.btnAddQuery.Location = new System.Drawing.Point(56, 12);
      this.btnAddQuery.Name = "btnAddQuery";
      this.btnAddQuery.Size = new System.Drawing.Size(96, 20);
      this.btnAddQuery.TabIndex = 12;
      this.btnAddQuery.Text = "&Add Query";
      this.btnAddQuery.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      this.btnAddQuery.Click += new System.EventHandler(this.btnAddQuery_Click);
      // 
      // btnAddQualityQuery
      // 
      this.btnAddQualityQuery.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
      this.btnAddQualityQuery.Image = ((System.Drawing.Image)(resources.GetObject("btnAddQuery.Image")));
      this.btnAddQualityQuery.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.btnAddQualityQuery.Location = new System.Drawing.Point(5, 32);
      this.btnAddQualityQuery.Name = "btnAddQualityQuery";
      this.btnAddQualityQuery.Size = new System.Drawing.Size(96, 20);
      this.btnAddQualityQuery.TabIndex = 12;
      this.btnAddQualityQuery.Text = "Add Query";
      this.btnAddQualityQuery.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      this.btnAddQualityQuery.Click += new System.EventHandler(this.btnAddQualityQuery_Click);
      // 
      // btnDeleteQualityQuery
      // 
      this.btnDeleteQualityQuery.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
      this.btnDeleteQualityQuery.Image = ((System.Drawing.Image)(resources.GetObject("btnDeleteQuery.Image")));
      this.btnDeleteQualityQuery.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.btnDeleteQualityQuery.Location = new System.Drawing.Point(112, 32);
      this.btnDeleteQualityQuery.Name = "btnDeleteQualityQuery";
      this.btnDeleteQualityQuery.Size = new System.Drawing.Size(96, 20);
      this.btnDeleteQualityQuery.TabIndex = 12;
      this.btnDeleteQualityQuery.Text = "Delete Query";
      this.btnDeleteQualityQuery.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      this.btnDeleteQualityQuery.Click += new System.EventHandler(this.btnDeleteQualityQuery_Click);
      // 
      // grdQualityQueries
      // 
      this.grdQualityQueries.CaptionText = "Quality Queries";
      this.grdQualityQueries.CaptionVisible = false;
      this.grdQualityQueries.DataMember = "";
      this.grdQualityQueries.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.grdQualityQueries.HeaderForeColor = System.Drawing.SystemColors.ControlText;
      this.grdQualityQueries.Location = new System.Drawing.Point(3, 37);
      this.grdQualityQueries.Name = "grdQualityQueries";
      this.grdQualityQueries.Size = new System.Drawing.Size(614, 200);
      this.grdQualityQueries.TabIndex = 11;
      this.grdQualityQueries.MouseMove += new System.Windows.Forms.MouseEventHandler(this.grdQualityQueries_MouseMove);
      // 
      // btnDeleteQuery
      // 
      this.btnDeleteQuery.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
      this.btnDeleteQuery.Image = ((System.Drawing.Image)(resources.GetObject("btnDeleteQuery.Image")));
      this.btnDeleteQuery.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.btnDeleteQuery.Location = new System.Drawing.Point(160, 12);
      this.btnDeleteQuery.Name = "btnDeleteQuery";
      this.btnDeleteQuery.Size = new System.Drawing.Size(96, 20);
      this.btnDeleteQuery.TabIndex = 13;
      this.btnDeleteQuery.Text = "&Delete Query";
      this.btnDeleteQuery.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      this.btnDeleteQuery.Click += new System.EventHandler(this.btnDeleteQuery_Click);
      // 
      // btnWeightLookup
      // 
      this.btnWeightLookup.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
      this.btnWeightLookup.Image = ((System.Drawing.Image)(resources.GetObject("btnWeightLookup.Image")));
      this.btnWeightLookup.ImageAlign = System.Drawing.ContentAlignment.BottomLeft;
      this.btnWeightLookup.Location = new System.Drawing.Point(552, 56);
      this.btnWeightLookup.Name = "btnWeightLookup";
      this.btnWeightLookup.Size = new System.Drawing.Size(56, 24);
      this.btnWeightLookup.TabIndex = 15;
      this.btnWeightLookup.TabStop = false;
      this.btnWeightLookup.Text = "DRG";
      this.btnWeightLookup.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      this.btnWeightLookup.Click += new System.EventHandler(this.btnWeightLookup_Click);
      // 
      // drpLevelFinal
      // 
      this.drpLevelFinal.BackColor = System.Drawing.Color.White;
      this.drpLevelFinal.Location = new System.Drawing.Point(496, 56);
      this.drpLevelFinal.Name = "drpLevelFinal";
      this.drpLevelFinal.Size = new System.Drawing.Size(48, 21);
      this.drpLevelFinal.TabIndex = 10;
      this.drpLevelFinal.Visible = false;
      // 
      // drpLevelCoder
      // 
      this.drpLevelCoder.BackColor = System.Drawing.Color.White;
      this.drpLevelCoder.Location = new System.Drawing.Point(496, 32);
      this.drpLevelCoder.Name = "drpLevelCoder";
      this.drpLevelCoder.Size = new System.Drawing.Size(48, 21);
      this.drpLevelCoder.TabIndex = 8;
      this.drpLevelCoder.Visible = false;
      // 
      // drpLevelWorking
      // 
      this.drpLevelWorking.BackColor = System.Drawing.Color.White;
      this.drpLevelWorking.Location = new System.Drawing.Point(192, 32);
      this.drpLevelWorking.Name = "drpLevelWorking";
      this.drpLevelWorking.Size = new System.Drawing.Size(48, 21);
      this.drpLevelWorking.TabIndex = 4;
      this.drpLevelWorking.Visible = false;
      // 
      // drpLevelCDS
      // 
      this.drpLevelCDS.BackColor = System.Drawing.Color.White;
      this.drpLevelCDS.Location = new System.Drawing.Point(192, 56);
      this.drpLevelCDS.Name = "drpLevelCDS";
      this.drpLevelCDS.Size = new System.Drawing.Size(48, 21);
      this.drpLevelCDS.TabIndex = 5;
      this.drpLevelCDS.Visible = false;
      // 
      // txtAdmitDate
      // 
      this.txtAdmitDate.BackColor = System.Drawing.SystemColors.Info;
      this.txtAdmitDate.Location = new System.Drawing.Point(112, 8);
      this.txtAdmitDate.MaxLength = 20;
      this.txtAdmitDate.Name = "txtAdmitDate";
      this.txtAdmitDate.Size = new System.Drawing.Size(128, 20);
      this.txtAdmitDate.TabIndex = 1;
      this.txtAdmitDate.Leave += new System.EventHandler(this.txtDRGSystemDate_TextChanged);
      // 
      // txtQualityAdmitDate
      // 
      this.txtQualityAdmitDate.BackColor = System.Drawing.SystemColors.Info;
      this.txtQualityAdmitDate.Location = new System.Drawing.Point(112, 8);
      this.txtQualityAdmitDate.MaxLength = 20;
      this.txtQualityAdmitDate.Name = "txtQualityAdmitDate";
      this.txtQualityAdmitDate.Size = new System.Drawing.Size(128, 20);
      this.txtQualityAdmitDate.TabIndex = 1;
      // 
      // lblAdmitDate
      // 
      this.lblAdmitDate.Location = new System.Drawing.Point(8, 8);
      this.lblAdmitDate.Name = "lblAdmitDate";
      this.lblAdmitDate.Size = new System.Drawing.Size(88, 16);
      this.lblAdmitDate.TabIndex = 45;
      this.lblAdmitDate.Text = "Admit Date:";
      // 
      // lblQualityAdmitDate
      // 
      this.lblQualityAdmitDate.Location = new System.Drawing.Point(8, 8);
      this.lblQualityAdmitDate.Name = "lblQualityAdmitDate";
      this.lblQualityAdmitDate.Size = new System.Drawing.Size(88, 16);
      this.lblQualityAdmitDate.TabIndex = 45;
      this.lblQualityAdmitDate.Text = "Admit Date:";
      // 
      // txtDischargeDate
      // 
      this.txtDischargeDate.BackColor = System.Drawing.Color.White;
      this.txtDischargeDate.Location = new System.Drawing.Point(416, 8);
      this.txtDischargeDate.MaxLength = 20;
      this.txtDischargeDate.Name = "txtDischargeDate";
      this.txtDischargeDate.Size = new System.Drawing.Size(128, 20);
      this.txtDischargeDate.TabIndex = 6;
      this.txtDischargeDate.Leave += new System.EventHandler(this.txtDRGSystemDate_TextChanged);
      // 
      // cbxQualityFollowUpIndicator
      // 
      this.cbxQualityFollowUpIndicator.BackColor = System.Drawing.SystemColors.Control;
      this.cbxQualityFollowUpIndicator.Name = "cbxQualityFollowUpIndicator";
      this.cbxQualityFollowUpIndicator.Location = new System.Drawing.Point(416, 8);
      this.cbxQualityFollowUpIndicator.TabIndex = 6;
      // 
      // lblDischargeDate
      // 
      this.lblDischargeDate.Location = new System.Drawing.Point(312, 8);
      this.lblDischargeDate.Name = "lblDischargeDate";
      this.lblDischargeDate.Size = new System.Drawing.Size(96, 16);
      this.lblDischargeDate.TabIndex = 43;
      this.lblDischargeDate.Text = "Discharge Date:";
      // 
      // lblQualityFollowUpIndicator
      // 
      this.lblQualityFollowUpIndicator.Location = new System.Drawing.Point(312, 8);
      this.lblQualityFollowUpIndicator.Name = "lblQualityFollowUpIndicator";
      this.lblQualityFollowUpIndicator.Size = new System.Drawing.Size(96, 16);
      this.lblQualityFollowUpIndicator.TabIndex = 43;
      this.lblQualityFollowUpIndicator.Text = "Follow-Up:";
      // 
      // lblDRGWorking
      // 
      this.lblDRGWorking.Location = new System.Drawing.Point(5, 32);
      this.lblDRGWorking.Name = "lblDRGWorking";
      this.lblDRGWorking.Size = new System.Drawing.Size(107, 16);
      this.lblDRGWorking.TabIndex = 24;
      this.lblDRGWorking.Text = "Working DRG:";
      // 
      // lblDRGCDS
      // 
      this.lblDRGCDS.Location = new System.Drawing.Point(8, 56);
      this.lblDRGCDS.Name = "lblDRGCDS";
      this.lblDRGCDS.Size = new System.Drawing.Size(104, 16);
      this.lblDRGCDS.TabIndex = 24;
      this.lblDRGCDS.Text = "CDS DRG:";
      // 
      // drpDRGWorking
      // 
      this.drpDRGWorking.BackColor = System.Drawing.Color.White;
      this.drpDRGWorking.ItemHeight = 13;
      this.drpDRGWorking.Location = new System.Drawing.Point(112, 32);
      this.drpDRGWorking.Name = "drpDRGWorking";
      this.drpDRGWorking.Size = new System.Drawing.Size(72, 21);
      this.drpDRGWorking.TabIndex = 3;
      this.drpDRGWorking.Leave += new System.EventHandler(this.drpDRGWorking_Leave);
      // 
      // drpDRGCDS
      // 
      this.drpDRGCDS.BackColor = System.Drawing.Color.White;
      this.drpDRGCDS.ItemHeight = 13;
      this.drpDRGCDS.Location = new System.Drawing.Point(112, 56);
      this.drpDRGCDS.Name = "drpDRGCDS";
      this.drpDRGCDS.Size = new System.Drawing.Size(72, 21);
      this.drpDRGCDS.TabIndex = 4;
      this.drpDRGCDS.Leave += new System.EventHandler(this.drpDRGCDS_Leave);
      // 
      // lblDRGCoder
      // 
      this.lblDRGCoder.Location = new System.Drawing.Point(312, 32);
      this.lblDRGCoder.Name = "lblDRGCoder";
      this.lblDRGCoder.Size = new System.Drawing.Size(96, 16);
      this.lblDRGCoder.TabIndex = 25;
      this.lblDRGCoder.Text = "Coder DRG:";
      // 
      // drpDRGCoder
      // 
      this.drpDRGCoder.BackColor = System.Drawing.Color.White;
      this.drpDRGCoder.ItemHeight = 13;
      this.drpDRGCoder.Location = new System.Drawing.Point(416, 32);
      this.drpDRGCoder.Name = "drpDRGCoder";
      this.drpDRGCoder.Size = new System.Drawing.Size(72, 21);
      this.drpDRGCoder.TabIndex = 7;
      this.drpDRGCoder.Leave += new System.EventHandler(this.drpDRGCoder_Leave);
      // 
      // lblDRGFinal
      // 
      this.lblDRGFinal.Location = new System.Drawing.Point(312, 56);
      this.lblDRGFinal.Name = "lblDRGFinal";
      this.lblDRGFinal.Size = new System.Drawing.Size(96, 16);
      this.lblDRGFinal.TabIndex = 26;
      this.lblDRGFinal.Text = "Final DRG:";
      // 
      // drpDRGFinal
      // 
      this.drpDRGFinal.BackColor = System.Drawing.Color.White;
      this.drpDRGFinal.ItemHeight = 13;
      this.drpDRGFinal.Location = new System.Drawing.Point(416, 56);
      this.drpDRGFinal.Name = "drpDRGFinal";
      this.drpDRGFinal.Size = new System.Drawing.Size(72, 21);
      this.drpDRGFinal.TabIndex = 9;
      this.drpDRGFinal.Leave += new System.EventHandler(this.drpDRGFinal_Leave);
      // 
      // tabPage2
      // 
      this.tabPage2.Controls.Add(this.txtPaymentAmount);
      this.tabPage2.Controls.Add(this.lblPaymentAmount);
      this.tabPage2.Controls.Add(this.drpPaymentSeverity);
      this.tabPage2.Controls.Add(this.txtPaymentDate);
      this.tabPage2.Controls.Add(this.lblPaymentDate);
      this.tabPage2.Controls.Add(this.lblPaymentDRG);
      this.tabPage2.Controls.Add(this.drpPaymentDRG);
      this.tabPage2.Location = new System.Drawing.Point(4, 22);
      this.tabPage2.Name = "tabPage2";
      this.tabPage2.Size = new System.Drawing.Size(624, 262);
      this.tabPage2.TabIndex = 4;
      this.tabPage2.Text = "CDI Payment";
      // 
      // txtPaymentAmount
      // 
      this.txtPaymentAmount.BackColor = System.Drawing.Color.White;
      this.txtPaymentAmount.Location = new System.Drawing.Point(112, 64);
      this.txtPaymentAmount.MaxLength = 20;
      this.txtPaymentAmount.Name = "txtPaymentAmount";
      this.txtPaymentAmount.Size = new System.Drawing.Size(96, 20);
      this.txtPaymentAmount.TabIndex = 40;
      // 
      // lblPaymentAmount
      // 
      this.lblPaymentAmount.Location = new System.Drawing.Point(16, 64);
      this.lblPaymentAmount.Name = "lblPaymentAmount";
      this.lblPaymentAmount.Size = new System.Drawing.Size(104, 16);
      this.lblPaymentAmount.TabIndex = 41;
      this.lblPaymentAmount.Text = "Payment Amount:";
      // 
      // drpPaymentSeverity
      // 
      this.drpPaymentSeverity.BackColor = System.Drawing.Color.White;
      this.drpPaymentSeverity.Location = new System.Drawing.Point(192, 40);
      this.drpPaymentSeverity.Name = "drpPaymentSeverity";
      this.drpPaymentSeverity.Size = new System.Drawing.Size(48, 21);
      this.drpPaymentSeverity.TabIndex = 37;
      this.drpPaymentSeverity.Visible = false;
      // 
      // txtPaymentDate
      // 
      this.txtPaymentDate.BackColor = System.Drawing.Color.White;
      this.txtPaymentDate.Location = new System.Drawing.Point(112, 16);
      this.txtPaymentDate.MaxLength = 20;
      this.txtPaymentDate.Name = "txtPaymentDate";
      this.txtPaymentDate.Size = new System.Drawing.Size(96, 20);
      this.txtPaymentDate.TabIndex = 35;
      // 
      // lblPaymentDate
      // 
      this.lblPaymentDate.Location = new System.Drawing.Point(16, 16);
      this.lblPaymentDate.Name = "lblPaymentDate";
      this.lblPaymentDate.Size = new System.Drawing.Size(104, 16);
      this.lblPaymentDate.TabIndex = 39;
      this.lblPaymentDate.Text = "Payment Date:";
      // 
      // lblPaymentDRG
      // 
      this.lblPaymentDRG.Location = new System.Drawing.Point(16, 40);
      this.lblPaymentDRG.Name = "lblPaymentDRG";
      this.lblPaymentDRG.Size = new System.Drawing.Size(96, 16);
      this.lblPaymentDRG.TabIndex = 38;
      this.lblPaymentDRG.Text = "Payment DRG:";
      // 
      // drpPaymentDRG
      // 
      this.drpPaymentDRG.BackColor = System.Drawing.Color.White;
      this.drpPaymentDRG.ItemHeight = 13;
      this.drpPaymentDRG.Location = new System.Drawing.Point(112, 40);
      this.drpPaymentDRG.Name = "drpPaymentDRG";
      this.drpPaymentDRG.Size = new System.Drawing.Size(72, 21);
      this.drpPaymentDRG.TabIndex = 36;
      // 
      // tabPage3
      // 
      this.tabPage3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.tabPage3.Controls.Add(this.btnInsertSignature);
      this.tabPage3.Controls.Add(this.txtNotes);
      this.tabPage3.Location = new System.Drawing.Point(4, 22);
      this.tabPage3.Name = "tabPage3";
      this.tabPage3.Size = new System.Drawing.Size(624, 262);
      this.tabPage3.TabIndex = 5;
      this.tabPage3.Text = "CDI Notes";
      this.tabPage3.Visible = false;
      // 
      // btnInsertSignature
      // 
      this.btnInsertSignature.Location = new System.Drawing.Point(8, 8);
      this.btnInsertSignature.Name = "btnInsertSignature";
      this.btnInsertSignature.Size = new System.Drawing.Size(136, 23);
      this.btnInsertSignature.TabIndex = 17;
      this.btnInsertSignature.Text = "Insert Signature";
      this.btnInsertSignature.Click += new System.EventHandler(this.btnCoderNote_Click);
      // 
      // txtNotes
      // 
      this.txtNotes.BackColor = System.Drawing.Color.White;
      this.txtNotes.Location = new System.Drawing.Point(8, 40);
      this.txtNotes.MaxLength = 3000;
      this.txtNotes.Multiline = true;
      this.txtNotes.Name = "txtNotes";
      this.txtNotes.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
      this.txtNotes.Size = new System.Drawing.Size(608, 232);
      this.txtNotes.TabIndex = 16;
      this.txtNotes.Text = "Encounter Notes.";
      this.txtNotes.TextChanged += new System.EventHandler(this.txtNotes_TextChanged);
      // 
      // tabPage4
      // 
      this.tabPage4.Controls.Add(this.grdFollowUps2);
      this.tabPage4.Controls.Add(this.label4);
      this.tabPage4.Controls.Add(this.txtCoderReviewDate);
      this.tabPage4.Controls.Add(this.label3);
      this.tabPage4.Controls.Add(this.txtInitialCoderReview);
      this.tabPage4.Controls.Add(this.label2);
      this.tabPage4.Controls.Add(this.txtInitialCDSReview);
      this.tabPage4.Controls.Add(this.label1);
      this.tabPage4.Controls.Add(this.txtCDSReviewDate);
      this.tabPage4.Controls.Add(this.CDSReviewDate);
      this.tabPage4.Location = new System.Drawing.Point(4, 22);
      this.tabPage4.Name = "tabPage4";
      this.tabPage4.Size = new System.Drawing.Size(624, 262);
      this.tabPage4.TabIndex = 6;
      this.tabPage4.Text = "CDI Rvw History";
      // 
      // tabPage5
      // 
      this.tabPage5.Location = new System.Drawing.Point(4, 22);
      this.tabPage5.Name = "tabPage5";
      this.tabPage5.Size = new System.Drawing.Size(624, 262);
      this.tabPage5.TabIndex = 1;
      this.tabPage5.Text = "Quality Review";
      this.tabPage5.Controls.Add(this.lblQualityFollowUpIndicator);
      this.tabPage5.Controls.Add(this.lblQualityAdmitDate);
      this.tabPage5.Controls.Add(this.txtQualityAdmitDate);
      this.tabPage5.Controls.Add(this.cbxQualityFollowUpIndicator);
      this.tabPage5.Controls.Add(this.btnAddQualityQuery);
      this.tabPage5.Controls.Add(this.btnDeleteQualityQuery);
      this.tabPage5.Controls.Add(this.grdQualityQueries);
      // 
      // tabPage6
      // 
      this.tabPage6.Location = new System.Drawing.Point(4, 22);
      this.tabPage6.Name = "tabPage6";
      this.tabPage6.Size = new System.Drawing.Size(624, 262);
      this.tabPage6.TabIndex = 2;
      this.tabPage6.Text = "Quality Notes";
      this.tabPage6.Controls.Add(this.txtQualityNotes);
      this.tabPage6.Controls.Add(this.btnInsertQualitySignature);
      //
      // tabPage7
      // 
      this.tabPage7.Location = new System.Drawing.Point(4, 22);
      this.tabPage7.Name = "tabPage7";
      this.tabPage7.Size = new System.Drawing.Size(624, 262);
      this.tabPage7.TabIndex = 2;
      this.tabPage7.Text = "Quality Rvw History";
      this.tabPage7.Controls.Add(this.txtInitialQualityConcurrentReview);
      this.tabPage7.Controls.Add(this.txtInitialQualityConcurrentReviewer);
      this.tabPage7.Controls.Add(this.txtInitialQualityRetroReview);
      this.tabPage7.Controls.Add(this.txtInitialQualityRetroReviewer);
      this.tabPage7.Controls.Add(this.grdQualityFollowUps);
      this.tabPage7.Controls.Add(this.lblQualityFollowUps);
      this.tabPage7.Controls.Add(this.lblInitialQualityConcurrentReview);
      this.tabPage7.Controls.Add(this.lblInitialQualityConcurrentReviewer);
      this.tabPage7.Controls.Add(this.lblInitialQualityRetroReview);
      this.tabPage7.Controls.Add(this.lblInitialQualityRetroReviewer);

      // 
      // txtQualityNotes
      // 
      this.txtQualityNotes.BackColor = System.Drawing.Color.White;
      this.txtQualityNotes.Location = new System.Drawing.Point(8, 40);
      this.txtQualityNotes.MaxLength = 3000;
      this.txtQualityNotes.Multiline = true;
      this.txtQualityNotes.Name = "txtQualityNotes";
      this.txtQualityNotes.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
      this.txtQualityNotes.Size = new System.Drawing.Size(608, 232);
      this.txtQualityNotes.TabIndex = 2;
      this.txtQualityNotes.Text = "Quality Notes.";
      this.txtQualityNotes.TextChanged += new System.EventHandler(this.txtQualityNotes_TextChanged);
      // 
      // btnInsertQualitySignature
      // 
      this.btnInsertQualitySignature.Location = new System.Drawing.Point(8, 8);
      this.btnInsertQualitySignature.Name = "btnInsertQualitySignature";
      this.btnInsertQualitySignature.Size = new System.Drawing.Size(136, 23);
      this.btnInsertQualitySignature.TabIndex = 1;
      this.btnInsertQualitySignature.Text = "Insert Signature";
      this.btnInsertQualitySignature.Click += new System.EventHandler(this.btnQualityNote_Click);
      // 
      // grdFollowUps2
      // 
      this.grdFollowUps2.CaptionVisible = false;
      this.grdFollowUps2.DataMember = "";
      this.grdFollowUps2.HeaderForeColor = System.Drawing.SystemColors.ControlText;
      this.grdFollowUps2.Location = new System.Drawing.Point(136, 88);
      this.grdFollowUps2.Name = "grdFollowUps2";
      this.grdFollowUps2.ReadOnly = true;
      this.grdFollowUps2.Size = new System.Drawing.Size(464, 192);
      this.grdFollowUps2.TabIndex = 48;
      // 
      // grdQualityFollowUps
      // 
      this.grdQualityFollowUps.CaptionVisible = false;
      this.grdQualityFollowUps.DataMember = "";
      this.grdQualityFollowUps.HeaderForeColor = System.Drawing.SystemColors.ControlText;
      this.grdQualityFollowUps.Location = new System.Drawing.Point(136, 88);
      this.grdQualityFollowUps.Name = "grdQualityFollowUps";
      this.grdQualityFollowUps.ReadOnly = true;
      this.grdQualityFollowUps.Size = new System.Drawing.Size(464, 192);
      this.grdQualityFollowUps.TabIndex = 48;
      // 
      // label4
      // 
      this.label4.Location = new System.Drawing.Point(24, 96);
      this.label4.Name = "label4";
      this.label4.Size = new System.Drawing.Size(104, 16);
      this.label4.TabIndex = 47;
      this.label4.Text = "Follow-Up Reviews:";
      // 
      // lblQualityFollowUps
      // 
      this.lblQualityFollowUps.Location = new System.Drawing.Point(24, 96);
      this.lblQualityFollowUps.Name = "lblQualityFollowUps";
      this.lblQualityFollowUps.Size = new System.Drawing.Size(104, 16);
      this.lblQualityFollowUps.TabIndex = 47;
      this.lblQualityFollowUps.Text = "Follow-Up Reviews:";
      // 
      // txtCoderReviewDate
      // 
      this.txtCoderReviewDate.BackColor = System.Drawing.Color.White;
      this.txtCoderReviewDate.Location = new System.Drawing.Point(440, 52);
      this.txtCoderReviewDate.MaxLength = 20;
      this.txtCoderReviewDate.Name = "txtCoderReviewDate";
      this.txtCoderReviewDate.ReadOnly = true;
      this.txtCoderReviewDate.Size = new System.Drawing.Size(160, 20);
      this.txtCoderReviewDate.TabIndex = 45;
      // 
      // txtInitialQualityRetroReview
      // 
      this.txtInitialQualityRetroReview.BackColor = System.Drawing.Color.White;
      this.txtInitialQualityRetroReview.Location = new System.Drawing.Point(440, 52);
      this.txtInitialQualityRetroReview.MaxLength = 20;
      this.txtInitialQualityRetroReview.Name = "txtInitialQualityRetroReview";
      this.txtInitialQualityRetroReview.ReadOnly = true;
      this.txtInitialQualityRetroReview.Size = new System.Drawing.Size(160, 20);
      this.txtInitialQualityRetroReview.TabIndex = 45;
      // 
      // label3
      // 
      this.label3.Location = new System.Drawing.Point(328, 56);
      this.label3.Name = "label3";
      this.label3.Size = new System.Drawing.Size(112, 16);
      this.label3.TabIndex = 46;
      this.label3.Text = "Coder Review Date:";
      // 
      // lblInitialQualityRetroReview
      // 
      this.lblInitialQualityRetroReview.Location = new System.Drawing.Point(328, 56);
      this.lblInitialQualityRetroReview.Name = "lblInitialQualityRetroReview";
      this.lblInitialQualityRetroReview.Size = new System.Drawing.Size(112, 16);
      this.lblInitialQualityRetroReview.TabIndex = 46;
      this.lblInitialQualityRetroReview.Text = "Retro Review Date:";
      // 
      // txtInitialCoderReview
      // 
      this.txtInitialCoderReview.BackColor = System.Drawing.Color.White;
      this.txtInitialCoderReview.Location = new System.Drawing.Point(440, 20);
      this.txtInitialCoderReview.MaxLength = 20;
      this.txtInitialCoderReview.Name = "txtInitialCoderReview";
      this.txtInitialCoderReview.ReadOnly = true;
      this.txtInitialCoderReview.Size = new System.Drawing.Size(160, 20);
      this.txtInitialCoderReview.TabIndex = 44;
      this.txtInitialCoderReview.Leave += new System.EventHandler(this.txtDRGSystemDate_TextChanged);
      // 
      // txtInitialQualityRetroReviewer
      // 
      this.txtInitialQualityRetroReviewer.BackColor = System.Drawing.Color.White;
      this.txtInitialQualityRetroReviewer.Location = new System.Drawing.Point(440, 20);
      this.txtInitialQualityRetroReviewer.MaxLength = 20;
      this.txtInitialQualityRetroReviewer.Name = "txtInitialQualityRetroReviewer";
      this.txtInitialQualityRetroReviewer.ReadOnly = true;
      this.txtInitialQualityRetroReviewer.Size = new System.Drawing.Size(160, 20);
      this.txtInitialQualityRetroReviewer.TabIndex = 44;
      // 
      // label2
      // 
      this.label2.Location = new System.Drawing.Point(328, 24);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(120, 16);
      this.label2.TabIndex = 43;
      this.label2.Text = "Initial Coder Review:";
      // 
      // lblInitialQualityRetroReviewer
      // 
      this.lblInitialQualityRetroReviewer.Location = new System.Drawing.Point(328, 24);
      this.lblInitialQualityRetroReviewer.Name = "lblInitialQualityRetroReviewer";
      this.lblInitialQualityRetroReviewer.Size = new System.Drawing.Size(120, 16);
      this.lblInitialQualityRetroReviewer.TabIndex = 43;
      this.lblInitialQualityRetroReviewer.Text = "Initial Retro Reviewer:";
      // 
      // txtInitialCDSReview
      // 
      this.txtInitialCDSReview.BackColor = System.Drawing.Color.White;
      this.txtInitialCDSReview.Location = new System.Drawing.Point(136, 20);
      this.txtInitialCDSReview.MaxLength = 20;
      this.txtInitialCDSReview.Name = "txtInitialCDSReview";
      this.txtInitialCDSReview.ReadOnly = true;
      this.txtInitialCDSReview.Size = new System.Drawing.Size(160, 20);
      this.txtInitialCDSReview.TabIndex = 42;
      this.txtInitialCDSReview.Leave += new System.EventHandler(this.txtDRGSystemDate_TextChanged);
      // 
      // txtInitialQualityConcurrentReviewer
      // 
      this.txtInitialQualityConcurrentReviewer.BackColor = System.Drawing.Color.White;
      this.txtInitialQualityConcurrentReviewer.Location = new System.Drawing.Point(136, 20);
      this.txtInitialQualityConcurrentReviewer.MaxLength = 20;
      this.txtInitialQualityConcurrentReviewer.Name = "txtInitialQualityConcurrentReviewer";
      this.txtInitialQualityConcurrentReviewer.ReadOnly = true;
      this.txtInitialQualityConcurrentReviewer.Size = new System.Drawing.Size(160, 20);
      this.txtInitialQualityConcurrentReviewer.TabIndex = 42;
      // 
      // label1
      // 
      this.label1.Location = new System.Drawing.Point(24, 24);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(112, 16);
      this.label1.TabIndex = 41;
      this.label1.Text = "Initial CDS Review:";
      // 
      // lblInitialQualityConcurrentReviewer
      // 
      this.lblInitialQualityConcurrentReviewer.Location = new System.Drawing.Point(24, 24);
      this.lblInitialQualityConcurrentReviewer.Name = "lblInitialQualityConcurrentReviewer";
      this.lblInitialQualityConcurrentReviewer.Size = new System.Drawing.Size(112, 16);
      this.lblInitialQualityConcurrentReviewer.TabIndex = 41;
      this.lblInitialQualityConcurrentReviewer.Text = "Initial Concurrent Reviewer:";
      // 
      // txtCDSReviewDate
      // 
      this.txtCDSReviewDate.BackColor = System.Drawing.Color.White;
      this.txtCDSReviewDate.Location = new System.Drawing.Point(136, 52);
      this.txtCDSReviewDate.MaxLength = 20;
      this.txtCDSReviewDate.Name = "txtCDSReviewDate";
      this.txtCDSReviewDate.ReadOnly = true;
      this.txtCDSReviewDate.Size = new System.Drawing.Size(160, 20);
      this.txtCDSReviewDate.TabIndex = 36;
      // 
      // txtInitialQualityConcurrentReview
      // 
      this.txtInitialQualityConcurrentReview.BackColor = System.Drawing.Color.White;
      this.txtInitialQualityConcurrentReview.Location = new System.Drawing.Point(136, 52);
      this.txtInitialQualityConcurrentReview.MaxLength = 20;
      this.txtInitialQualityConcurrentReview.Name = "txtInitialQualityConcurrentReview";
      this.txtInitialQualityConcurrentReview.ReadOnly = true;
      this.txtInitialQualityConcurrentReview.Size = new System.Drawing.Size(160, 20);
      this.txtInitialQualityConcurrentReview.TabIndex = 36;
      // 
      // CDSReviewDate
      // 
      this.CDSReviewDate.Location = new System.Drawing.Point(24, 56);
      this.CDSReviewDate.Name = "CDSReviewDate";
      this.CDSReviewDate.Size = new System.Drawing.Size(104, 16);
      this.CDSReviewDate.TabIndex = 40;
      this.CDSReviewDate.Text = "CDS Review Date:";
      // 
      // lblInitialQualityConcurrentReview
      // 
      this.lblInitialQualityConcurrentReview.Location = new System.Drawing.Point(24, 56);
      this.lblInitialQualityConcurrentReview.Name = "lblInitialQualityConcurrentReview";
      this.lblInitialQualityConcurrentReview.Size = new System.Drawing.Size(104, 16);
      this.lblInitialQualityConcurrentReview.TabIndex = 40;
      this.lblInitialQualityConcurrentReview.Text = "Concurrent Review Date:";
      // 
      // cbxReviewType
      // 
      this.cbxReviewType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cbxReviewType.ForeColor = System.Drawing.Color.Black;
      this.cbxReviewType.Location = new System.Drawing.Point(240, 64);
      this.cbxReviewType.Name = "cbxReviewType";
      this.cbxReviewType.Size = new System.Drawing.Size(128, 21);
      this.cbxReviewType.TabIndex = 2;
      this.cbxReviewType.SelectedIndexChanged += new System.EventHandler(this.cbxReviewType_SelectedIndexChanged_1);
      // 
      // label5
      // 
      this.label5.Location = new System.Drawing.Point(168, 64);
      this.label5.Name = "label5";
      this.label5.Size = new System.Drawing.Size(80, 16);
      this.label5.TabIndex = 4;
      this.label5.Text = "Review Type:";
      // 
      // label6
      // 
      this.label6.Location = new System.Drawing.Point(376, 64);
      this.label6.Name = "label6";
      this.label6.Size = new System.Drawing.Size(80, 16);
      this.label6.TabIndex = 5;
      this.label6.Text = "Reviewed By:";
      // 
      // cbxReviewedBy
      // 
      this.cbxReviewedBy.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cbxReviewedBy.Location = new System.Drawing.Point(448, 64);
      this.cbxReviewedBy.Name = "cbxReviewedBy";
      this.cbxReviewedBy.Size = new System.Drawing.Size(152, 21);
      this.cbxReviewedBy.TabIndex = 3;
      this.cbxReviewedBy.SelectedIndexChanged += new System.EventHandler(this.cbxReviewedBy_SelectedIndexChanged);
      // 
      // label7
      // 
      this.label7.Location = new System.Drawing.Point(608, 64);
      this.label7.Name = "label7";
      this.label7.Size = new System.Drawing.Size(72, 16);
      this.label7.TabIndex = 7;
      this.label7.Text = "Review Date:";
      // 
      // txtReviewDate
      // 
      this.txtReviewDate.Location = new System.Drawing.Point(680, 64);
      this.txtReviewDate.Name = "txtReviewDate";
      this.txtReviewDate.Size = new System.Drawing.Size(96, 20);
      this.txtReviewDate.TabIndex = 4;
      this.txtReviewDate.Leave += new System.EventHandler(this.txtReviewDate_Leave);
      this.txtReviewDate.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtReviewDate_KeyPress);
      // 
      // frmCDI2
      // 
      this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
      this.ClientSize = new System.Drawing.Size(792, 494);
      this.Controls.Add(this.txtReviewDate);
      this.Controls.Add(this.label7);
      this.Controls.Add(this.cbxReviewedBy);
      this.Controls.Add(this.label6);
      this.Controls.Add(this.cbxReviewType);
      this.Controls.Add(this.label5);
      this.Controls.Add(this.tabControl1);
      this.Controls.Add(this.grpMR);
      this.Controls.Add(this.drpFacility);
      this.Controls.Add(this.lblFacility);
      this.Name = "frmCDI2";
      this.grpMR.ResumeLayout(false);
      this.grpMR.PerformLayout();
      this.tabControl1.ResumeLayout(false);
      this.tabPage1.ResumeLayout(false);
      this.tabPage1.PerformLayout();
      this.groupBox2.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.grdQuery)).EndInit();
      this.tabPage2.ResumeLayout(false);
      this.tabPage2.PerformLayout();
      this.tabPage3.ResumeLayout(false);
      this.tabPage3.PerformLayout();
      this.tabPage4.ResumeLayout(false);
      this.tabPage4.PerformLayout();
      this.tabPage5.ResumeLayout(false);
      this.tabPage5.PerformLayout();
      this.tabPage6.ResumeLayout(false);
      this.tabPage6.PerformLayout();
      this.tabPage7.ResumeLayout(false);
      this.tabPage7.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.grdFollowUps2)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.grdQualityFollowUps)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.grdQualityQueries)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();

		}
		#endregion

    #region DRG changed logic

    /// <summary>
    /// Attached to Leave events, not TextChanged. Leaving a date box re-checks which DRG system
    /// applies.
    /// </summary>
    private void txtDRGSystemDate_TextChanged(object sender, System.EventArgs e)
		{
			LoadDRGDropdowns();
		}

		/// <summary>
		/// Looks up the DRG system for the record's facility, insurance and GetVersionDate result.
		/// When it differs from the one already loaded, it refills the DRG and level dropdowns,
		/// carries severity levels across systems with and without APR severity, and relabels the
		/// fields. In every case it reattaches the DRG bindings.
		/// </summary>
		private void LoadDRGDropdowns()
		{
			// Pushes pending edits from the bound boxes into cdi first, so the lookup uses the
			// facility, insurance and dates the user just entered.
			this.BindingContext[this.GetBusinessObject()].EndCurrentEdit();

			//if the drgsystemID has changed, then change the dropdowns
			int drgSystemID = DRGSystem.GetDRGSystemID(dbAccess,
				this.cdi.FacilityRecID,this.cdi.InsuranceRecID,cdi.GetVersionDate());
			
			// Level dropdown visibility stands for the previous system's APR flag, because
			// visibility is set at the end of this same branch.
			if (drgSystemID != this.currentDRGSystemID)
			{
				DRGSystem currentDRGSystem = new DRGSystem(drgSystemID,dbAccess);

				//change the SOI to zero if it wasn't visible
				//and just went invisible or was visible and now invisible
				if (this.drpLevelCDS.Visible && !currentDRGSystem.APRSeverityIndicator)
				{
					// For example, LevelCDS 3 under an APR system is stashed as 3 and zeroed when
					// a non-APR system is chosen. Returning to an APR system restores 3 if the
					// level is still 0.
					this.tempSOIWorking =this.cdi.LevelWorking;
					this.tempSOICDS = this.cdi.LevelCDS;
					this.tempSOICoder = this.cdi.LevelCoder;
					this.tempSOIFinal= this.cdi.LevelFinal;
					cdi.LevelWorking = 0;
					cdi.LevelCDS = 0;
					cdi.LevelCoder = 0;
					cdi.LevelFinal = 0;
				}

				if (!this.drpLevelCDS.Visible && currentDRGSystem.APRSeverityIndicator)
				{
					if(this.tempSOIWorking > 0 && cdi.LevelWorking == 0)
						cdi.LevelWorking = this.tempSOIWorking;
					if(this.tempSOICDS > 0 && cdi.LevelCDS == 0)
						cdi.LevelCDS = this.tempSOICDS;
					if(this.tempSOICoder > 0 && cdi.LevelCoder == 0)
						cdi.LevelCoder = this.tempSOICoder;
					if(this.tempSOIFinal > 0 && cdi.LevelFinal == 0)
						cdi.LevelFinal = this.tempSOIFinal;
				}

				//set it, remove binding!!
				this.currentDRGSystemID = drgSystemID;
				// Bindings are detached while the item lists are rebuilt and reattached
				// afterwards, so the Text binding shows cdi's DRG codes against the new lists.
				this.drpDRGWorking.DataBindings.Clear();
				this.drpDRGCDS.DataBindings.Clear();
				this.drpDRGCoder.DataBindings.Clear();
				this.drpDRGFinal.DataBindings.Clear();
				this.drpPaymentDRG.DataBindings.Clear();
				
				cdi.GetVersionDate();
				List<string> drgList = DRGSystem.GetUniqueSystemDRGs(dbAccess,drgSystemID);
				drpDRGWorking.Items.Clear();
				drpDRGCDS.Items.Clear();
				drpDRGCoder.Items.Clear();
				drpDRGFinal.Items.Clear();
				drpPaymentDRG.Items.Clear();
				// The leading empty item lets each DRG field be cleared back to no code.
				drpDRGWorking.Items.Add("");
				drpDRGCDS.Items.Add("");
				drpDRGCoder.Items.Add("");
				drpDRGFinal.Items.Add("");
				drpPaymentDRG.Items.Add("");
				foreach (string drg in drgList)
				{
					drpDRGWorking.Items.Add(drg);
					drpDRGCDS.Items.Add(drg);
					drpDRGCoder.Items.Add(drg);
					drpDRGFinal.Items.Add(drg);
					drpPaymentDRG.Items.Add(drg);
				}	
				//make the level dropdowns
				drpLevelWorking.Items.Clear();
				// Severity levels are the fixed values 0 to 4 in every level dropdown.
				drpLevelWorking.Items.Add(0);
				drpLevelWorking.Items.Add(1);
				drpLevelWorking.Items.Add(2);
				drpLevelWorking.Items.Add(3);
				drpLevelWorking.Items.Add(4);

				drpLevelCDS.Items.Clear();
				drpLevelCDS.Items.Add(0);
				drpLevelCDS.Items.Add(1);
				drpLevelCDS.Items.Add(2);
				drpLevelCDS.Items.Add(3);
				drpLevelCDS.Items.Add(4);

				drpLevelCoder.Items.Clear();
				drpLevelCoder.Items.Add(0);
				drpLevelCoder.Items.Add(1);
				drpLevelCoder.Items.Add(2);
				drpLevelCoder.Items.Add(3);
				drpLevelCoder.Items.Add(4);

				drpLevelFinal.Items.Clear();
				drpLevelFinal.Items.Add(0);
				drpLevelFinal.Items.Add(1);
				drpLevelFinal.Items.Add(2);
				drpLevelFinal.Items.Add(3);
				drpLevelFinal.Items.Add(4);

				drpPaymentSeverity.Items.Clear();
				drpPaymentSeverity.Items.Add(0);
				drpPaymentSeverity.Items.Add(1);
				drpPaymentSeverity.Items.Add(2);
				drpPaymentSeverity.Items.Add(3);
				drpPaymentSeverity.Items.Add(4);

				// The restored levels are also selected in the dropdowns that were refilled just
				// above.
				if (!this.drpLevelCDS.Visible && currentDRGSystem.APRSeverityIndicator)
				{
					if(this.tempSOIWorking > 0)
						this.drpLevelWorking.SelectedItem = cdi.LevelWorking;
					if(this.tempSOICDS > 0)
						this.drpLevelCDS.SelectedItem = cdi.LevelCDS;
					if(this.tempSOICoder > 0)
						this.drpLevelCoder.SelectedItem = cdi.LevelCoder;
					if(this.tempSOIFinal > 0)
						this.drpLevelFinal.SelectedItem = cdi.LevelFinal;
				}

				this.drpDRGWorking.DataBindings.Add("Text", cdi, "DRGInitial");
				this.drpDRGCDS.DataBindings.Add("Text", cdi, "DRGCDS");
				this.drpDRGCoder.DataBindings.Add("Text", cdi, "DRGCoder");
				this.drpDRGFinal.DataBindings.Add("Text", cdi, "DRGFinal");
				this.drpPaymentDRG.DataBindings.Add("Text", cdi, "DRGPayment");

				//swap visibility based on severity indicator
				if (currentDRGSystem.APRSeverityIndicator)
				{
					// APR systems show the level dropdowns beside each DRG and relabel the fields
					// APR/SOI. Other systems hide the levels and use the DRG labels.
					this.drpLevelWorking.Visible = true;
					this.drpLevelCDS.Visible = true;
					this.drpLevelCoder.Visible = true;
					this.drpLevelFinal.Visible = true;
					this.drpPaymentSeverity.Visible = true;
					this.lblDRGWorking.Text = "Working APR/SOI:";
					this.lblDRGCDS.Text = "CDS APR/SOI:";
					this.lblDRGCoder.Text = "Coder APR/SOI:";
					this.lblDRGFinal.Text = "Final APR/SOI:";
					this.lblPaymentDRG.Text = "Payment APR/SOI:";
				}
				else
				{
					this.drpLevelWorking.Visible = false;
					this.drpLevelCDS.Visible = false;
					this.drpLevelCoder.Visible = false;
					this.drpLevelFinal.Visible = false;
					this.drpPaymentSeverity.Visible = false;
					this.lblDRGWorking.Text = "Working DRG:";
					this.lblDRGCDS.Text = "CDS DRG:";
					this.lblDRGCoder.Text = "Coder DRG:";
					this.lblDRGFinal.Text = "Final DRG:";
					this.lblPaymentDRG.Text = "Payment DRG:";
				}
			}
			else
			{				
				// The same system stays loaded, so only the DRG bindings are renewed, for example
				// against a cdi that was just replaced.
				this.drpDRGWorking.DataBindings.Clear();
				this.drpDRGCDS.DataBindings.Clear();
				this.drpDRGCoder.DataBindings.Clear();
				this.drpDRGFinal.DataBindings.Clear();
				this.drpPaymentDRG.DataBindings.Clear();
				this.drpDRGWorking.DataBindings.Add("Text", cdi, "DRGInitial");
				this.drpDRGCDS.DataBindings.Add("Text", cdi, "DRGCDS");
				this.drpDRGCoder.DataBindings.Add("Text", cdi, "DRGCoder");
				this.drpDRGFinal.DataBindings.Add("Text", cdi, "DRGFinal");
				this.drpPaymentDRG.DataBindings.Add("Text", cdi, "DRGPayment");
			}
		}

		/// <summary>
		/// Left-pads one- or two-character DRG codes with zeros to three characters. For example, 7
		/// becomes 007 and 42 becomes 042, while 123 and an empty string are returned unchanged.
		/// </summary>
		private string getMaskedDRGText(string drgText)
		{
			string maskedText = drgText;
			if (drgText.Length == 1)
			{
				maskedText = "00" + drgText;
			}
			if (drgText.Length == 2)
			{
				maskedText = "0" + drgText;
			}
			return maskedText;
		}

		/// <summary>
		/// Each DRG leave handler normalizes the typed code and writes it straight to the matching
		/// cdi property, without waiting for the binding.
		/// </summary>
		private void drpDRGWorking_Leave(object sender, System.EventArgs e)
		{
			drpDRGWorking.Text = getMaskedDRGText(drpDRGWorking.Text);
			cdi.DRGInitial = drpDRGWorking.Text;
		}

		private void drpDRGCDS_Leave(object sender, System.EventArgs e)
		{
			drpDRGCDS.Text = getMaskedDRGText(drpDRGCDS.Text);
			cdi.DRGCDS = drpDRGCDS.Text;
		}

		private void drpDRGCoder_Leave(object sender, System.EventArgs e)
		{
			drpDRGCoder.Text = getMaskedDRGText(drpDRGCoder.Text);
			cdi.DRGCoder = drpDRGCoder.Text;
		}

		private void drpDRGFinal_Leave(object sender, System.EventArgs e)
		{
			drpDRGFinal.Text = getMaskedDRGText(drpDRGFinal.Text);
			cdi.DRGFinal = drpDRGFinal.Text;
		}
		#endregion

		#region Abstract Methods
		protected override void SetFocusControl()
		{
			txtEncounter.Focus();
		}

		public override int GetRecID()
		{
			return this.cdi.RecID;
		}

		public override VELLETRA.Data.BaseItem GetBusinessObject()
		{
			return this.cdi;
		}

		/// <summary>
		/// Only the CDI query list is exposed as the child list. The quality queries and both
		/// follow-up lists are not returned here.
		/// </summary>
		public override VELLETRA.Collections.BaseList GetChildList()
		{
			return this.cdi.CDIQueries;
		}

    /// <summary>
    /// A fresh record. SetBindings must follow before the controls reflect it.
    /// </summary>
    public override void SetNewBusinessObject()
    {
      cdi = new CDI(dbAccess);
    }

    public override void SetExistingBusinessObject(int recID)
		{
			cdi = new CDI(recID,dbAccess);
		}

		public override string GetGridDisplayColumnName()
		{
			return "Encounter";
		}
		public override string GetGridDisplayValue()
		{
			return this.cdi.Encounter;
		}

		/// <summary>
		/// Builds a WHERE fragment from the search field and text. Text fields become prefix LIKE
		/// matches, and dates become one-day ranges. Parse failures and unknown fields return an
		/// empty string, which GetGridCount turns into 99999.
		/// </summary>
		public override string FilterSQL()
		{
			string searchSQL="";
			switch (this.cbxSearchField.Text)
			{
				case "Encounter":
					// Single quotes are doubled for SQL. For example, O'Brien becomes Encounter
					// LIKE 'O''Brien%'.
					searchSQL = string.Format("Encounter LIKE '{0}%'",this.txtSearchFor.Text.Replace("'", "''"));
					break;
				case "Patient Name":
					searchSQL = string.Format("PatientLastName LIKE '{0}%'",this.txtSearchFor.Text.Replace("'", "''"));
					break;
				case "Medical Record #":
					searchSQL = string.Format("MedicalRecordNumber LIKE '{0}%'",this.txtSearchFor.Text.Replace("'", "''"));
					break;
				case "Discharge Date":
					try
					{
						// The range is half-open, covering the typed day up to the next day. For
						// example, 3/5 matches Discharged >= 3/5 and < 3/6 of the current year,
						// each value formatted by dbAccess.FormatDate.
						searchSQL = string.Format("Discharged >= {0} and Discharged < {1}"
							,dbAccess.FormatDate(Convert.ToDateTime(this.txtSearchFor.Text).ToShortDateString())
							,dbAccess.FormatDate(Convert.ToDateTime(this.txtSearchFor.Text).AddDays(1).ToShortDateString()));
					}
					catch (System.Exception)
					{
						searchSQL = "";
					}
					break;
				case "Admit Date":
					try
					{
						searchSQL = string.Format("Admitted >= {0} and Admitted < {1}"
							,dbAccess.FormatDate(Convert.ToDateTime(this.txtSearchFor.Text).ToShortDateString())
							,dbAccess.FormatDate(Convert.ToDateTime(this.txtSearchFor.Text).AddDays(1).ToShortDateString()));
					}
					catch (System.Exception)
					{
						searchSQL = "";
					}
					break;
			}
			return searchSQL;
		}
		#endregion

  }
}
