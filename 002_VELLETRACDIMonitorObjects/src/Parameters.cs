/*
 * Loads the application's settings into typed fields when constructed, and writes any changed
 * setting back. Most settings come from a Params name/value table, and two come from the current
 * Windows user's registry. The constructor reads each setting by name with GetParameterValue and
 * converts the text to int, bool, float or DateTime. For most settings, empty text leaves the
 * field's initial value in place. Each property setter updates its field and then calls
 * SetParameterValue or SetRegistryValue; the write-back setters insert or update the row and log
 * it through the static Activity class. The client ID and the FTP passwords inside the import XML
 * are stored encrypted and decrypted on read, and nothing is reread from the table after
 * construction.
 */
using System;
using System.Collections;
using Microsoft.Win32;
using VELLETRA.Data;
using VELLETRA.Security.Cryptography;
using VELLETRA.CDIMonitorObjects;

namespace VELLETRA.CDIMonitorObjects 
{
  /// <summary>
  /// Each instance holds its own snapshot of the settings, so a change made through another
  /// instance or directly in Params is only seen by constructing a new one.
  /// </summary>
  public class Parameters
  {
    /// <summary>
    /// Each member's name equals the Params key of one of the six security settings that also has a
    /// stored "...Default" companion read in the constructor.
    /// </summary>
    public enum Parameter
    {
      AutomaticLogoffEnabled,
      InactivityThresholdTime,
      SecurityLogRecordStorageTime,
      ActivityLogRecordStorageTime,
      PasswordRegularExpression,
      PasswordRequirementsDescription,
    }

    /// <summary>
    /// Used for every read and write; its ConnectionString is also copied into Activity before each
    /// write so the log entry goes to the same database.
    /// </summary>
    private DatabaseAccess dbAccess;
    private string         userName;
    private string         applicationPath;

    /// <summary>
    /// Used by the ClientID setter; EncryptImportConfigFtpPassword replaces it with a new instance
    /// on every call.
    /// </summary>
    private Encryptor encryptor;
    /// <summary>
    /// DecryptImportConfigFtpPassword replaces this with a new instance on each non-empty call; the
    /// constructor's client ID read uses its own local Decryptor instead.
    /// </summary>
    private Decryptor decryptor;

    // General Parameters
    private bool           mRNRequired;
    /// <summary>
    /// Stored encrypted in Params and decrypted once in the constructor; it stays 0 when the stored
    /// text is empty.
    /// </summary>
    private int            clientID;
    private int            databaseVersion;
    private bool           hL7ImportEnabled;
    private bool           autoImportEnabled;
    private bool           concurrentUploadEnabled;
    /// <summary>
    /// Loaded from the same key as concurrentUploadEnabled, and both setters write that key, but
    /// each setter updates only its own field, so the other property keeps its old value until a
    /// new instance is built.
    /// </summary>
    private bool           enableDSS;

    // Input Data Parameters
    private string hL7ImportConnectionString = "";
    private string webServiceSiteURL = "";
    private string webServiceSitePort = "";
    private string webServiceBulkDatabaseUploadPath = "";
    private string webServiceConcurrentDatabaseUploadPath = "";

    // DRG Parameters
    private DRGType        drg;
    /// <summary>
    /// These initial values are what the properties return when the matching Params text is empty,
    /// e.g. queryNoResponseDays stays 14.
    /// </summary>
    private float          baseRate = 1;
    private int            queryNoResponseDays = 14;
    private int            recordSelectionRecentDays = 120;
    private int            concurrentReviewsPerDay = 1;
    private int            concurrentQueryRate = 1;
    private int            retrospectiveQueryRate = 1;
    private int            physicianResponseRate = 1;
    private int            physicianAgreementRate = 1;
    private int            coderReviewsPerDay = 1;
    private int            cdsFollowUpReviewsPerDay = 1;
    private int            coderFollowUpReviewsPerDay = 1;

    // E-mail Parameters
    private bool           emailQueryIndicator;
    private bool           smtpEmailIndicator;
    private string         smtpServer       = "";
    private string         mapiProfile      = "";
    /// <summary>
    /// Read from and written to the registry as given, not through Params and not encrypted by this
    /// class.
    /// </summary>
    private string         mapiPassword     = "";
    /// <summary>
    /// Kept at 120 unless the UserPasswordExpirationDays row has non-empty text.
    /// </summary>
    private int            userPasswordExpirationDays = 120;
    private string         emailQueryGlobalHeader = "";
    private string         emailQueryGlobalFooter = "";

    // Application Security Parameters
    private bool           useApplicationSecurityIndicator;
    private bool           useWindowsUserNameIndicator;
    private bool           userPasswordAgingIndicator;
    private bool           automaticLogoffEnabled = true;
    private bool           automaticLogoffEnabledDefault = true;
    /// <summary>
    /// The value, its Default, Min and Max are four separate rows; only the value has a setter, and
    /// the setter stores whatever it receives without comparing it to Min or Max.
    /// </summary>
    private int            inactivityThresholdTime;
    private int            inactivityThresholdTimeDefault;
    private int            inactivityThresholdTimeMin;
    private int            inactivityThresholdTimeMax;
    private int            securityLogRecordStorageTime;
    private int            securityLogRecordStorageTimeDefault;
    private int            securityLogRecordStorageTimeMin;
    private int            securityLogRecordStorageTimeMax;
    /// <summary>
    /// Unlike the inactivity and security log groups, this group's Default also has a setter that
    /// writes back to Params.
    /// </summary>
    private int            activityLogRecordStorageTime;
    private int            activityLogRecordStorageTimeDefault;
    private int            activityLogRecordStorageTimeMin;
    private int            activityLogRecordStorageTimeMax;
    private string         passwordRegularExpression = "";
    private string         passwordRegularExpressionDefault = "";
    private string         passwordRequirementsDescription = "";
    private string         passwordRequirementsDescriptionDefault = "";

    // Query Parameters
    private string         defaultQueryType = "Coder";

    // Import Parameters
    private string         importConfigurationXml = "";
    private bool           billingImportEnabledIndicator;
    private bool           paymentImportEnabledIndicator;
    private bool           admissionImportEnabledIndicator;
    private bool           touchlessImportEnabledIndicator;
    private DateTime       archiveDate = new DateTime(1900, 1, 1);
    private DateTime       archiveDateOld = new DateTime(1900, 1, 1);

    // Other Parameters
    private string         clientNameDisplayForReports = "";
    private string         clientNameDisplayForReportsOld = "";

    // Quality Measure Parameters
    private bool           qualityMeasureEnabled;
    private bool           qualityMeasureEnabledOld;

    // Quality Measure Query E-mail Parameters
    private bool           qualityMeasureQueryEmailEnabled;
    private bool           qualityMeasureQueryEmailEnabledOld;
    /// <summary>
    /// Stays 0 when the stored text is empty; there is no non-zero initial value as there is for
    /// the DRG counts.
    /// </summary>
    private int            qualityMeasureQueryExpirationDays;
    private int            qualityMeasureQueryExpirationDaysOld;
    private string         qualityMeasureQueryEmailDefaultHeader = "";
    private string         qualityMeasureQueryEmailDefaultHeaderOld = "";
    private string         qualityMeasureQueryEmailDefaultFooter = "";
    private string         qualityMeasureQueryEmailDefaultFooterOld = "";

    #region Parameters
    /// <summary>
    /// Performs one query per setting in a fixed order, and any conversion failure aborts
    /// construction with no object returned. The DRG type is checked first, so a bad DRG row fails
    /// before anything else is read.
    /// </summary>
    public Parameters(DatabaseAccess dbAccess, string userName)
    {
      // Save database object
      this.dbAccess = dbAccess;
      this.userName = userName;

      // Save application path
      applicationPath = applicationPath;

      // Create Encryptor/Decryptor objects
      encryptor = new Encryptor();
      decryptor = new Decryptor();

      // The switch is case-sensitive and exact: "CMS" loads, but "cms", " CMS" or empty text all
      // fall to default and make the constructor throw.
      string valueDRG = GetParameterValue("VELLETRA_DRG_Type");
      bool   failDRG = false;

      switch (valueDRG)
      {
        case "CMS":
          this.drg = DRGType.CMS;
          break;
        case "APR":
          this.drg = DRGType.APR;
          break;
        case "CMI":
          this.drg = DRGType.CMI;
          break;
        case "AP":
          this.drg = DRGType.AP;
          break;
        default:
          failDRG = true;
          break;
      }

      if (failDRG) {
        // The thrown exception carries only this fixed message, not the stored text that failed to
        // match.
        throw new Exception("An error occurred loading the CDI Monitor Parameters object.  DRG Type failed to load.");
      }


      string valueClientID = GetParameterValue("VELLETRA_ClientID");
      if (valueClientID != "") {
        // This local shadows the decryptor field for the rest of this block.
        Decryptor decryptor = new Decryptor();
        // Throws FormatException if the decrypted text is not a whole number, which stops
        // construction.
        this.clientID = Convert.ToInt32(decryptor.Decrypt(valueClientID));
      }

      string valueMRNRequired = GetParameterValue("VELLETRA_MedicalRecordRequired");
      if (valueMRNRequired != "") {
        // Convert.ToBoolean accepts "True" or "False" in any case, which matches what
        // bool.ToString writes in the setters; text such as "1" or "yes" throws FormatException.
        this.mRNRequired = Convert.ToBoolean(valueMRNRequired);
      }

      string valueDatabaseVersion = GetParameterValue("VELLETRA_DB_VER");
      if (valueDatabaseVersion != "") {
	      this.databaseVersion = Convert.ToInt32(valueDatabaseVersion);
      }

      string valueHL7ImportEnabled = GetParameterValue("VELLETRA_HL7ImportEnabled");
      if (valueHL7ImportEnabled != "") {
        this.hL7ImportEnabled = Convert.ToBoolean(valueHL7ImportEnabled);
      }

      // Plain string settings are assigned with no empty check, so they take whatever
      // GetParameterValue returns.
      this.hL7ImportConnectionString = GetParameterValue("VELLETRA_HL7ImportConnectionString");

      this.webServiceSiteURL = GetParameterValue("VELLETRA_WebServiceSiteURL");
      this.webServiceSitePort = GetParameterValue("VELLETRA_WebServiceSitePort");
      this.webServiceBulkDatabaseUploadPath = GetParameterValue("VELLETRA_WebServiceBulkDatabaseUploadPath");
      // The key's name differs from the property's name; the setter writes the same key, so both
      // places must change together if the key is renamed.
      this.webServiceConcurrentDatabaseUploadPath = GetParameterValue("VELLETRA_WebServiceCompleteDatabaseUploadPath");

      string valueAutoImportEnabled = GetParameterValue("VELLETRA_AutoImportEnabled");
      if (valueAutoImportEnabled != "") {
        this.autoImportEnabled = Convert.ToBoolean(valueAutoImportEnabled);
      }

      string valueConcurrentUploadEnabled = GetParameterValue("VELLETRA_ConcurrentUploadEnabled");
      if (valueConcurrentUploadEnabled != "") {
	      // One stored flag feeds two fields, which begin equal but can drift apart once either
	      // setter is used.
	      this.enableDSS = Convert.ToBoolean(valueConcurrentUploadEnabled);
	      this.concurrentUploadEnabled = this.enableDSS;
      }

      string valueBaseRate = GetParameterValue("VELLETRA_Base_Rate");
      if (valueBaseRate != "") {
	      // Parsed with the machine's current culture, as is the setter's value.ToString(); a
	      // value saved as "1,5" under a comma-decimal culture reads back as 15 under an English
	      // culture, where the comma is taken as a group separator.
	      this.baseRate = Convert.ToSingle(valueBaseRate);
      }

      string valueQueryNoResponseDays = GetParameterValue("VELLETRA_No_Response");
      if (valueQueryNoResponseDays != "") {
	      this.queryNoResponseDays = Convert.ToInt32(valueQueryNoResponseDays);
      }

      string valueRecordSelectionRecentDays = GetParameterValue("VELLETRA_RecordSelectionRecentDays");
      if (valueRecordSelectionRecentDays != "") {
	      this.recordSelectionRecentDays = Convert.ToInt32(valueRecordSelectionRecentDays);
      }

      // The key names are abbreviated and differ from the field and property names; the setters
      // use the same strings.
      string valueCDSReviewsPerDay = GetParameterValue("VELLETRA_RvwDayCon");
      if (valueCDSReviewsPerDay != "") {
	      this.concurrentReviewsPerDay = Convert.ToInt32(valueCDSReviewsPerDay);
      }

      string valueCoderReviewsPerDay = GetParameterValue("VELLETRA_CoderReviewsPerDay");
      if (valueCoderReviewsPerDay != "") {
	      this.coderReviewsPerDay = Convert.ToInt32(valueCoderReviewsPerDay);
      }

      string valueCDSFollowUpReviewsPerDay = GetParameterValue("VELLETRA_CDSFollowUpReviewsPerDay");
      if (valueCDSFollowUpReviewsPerDay != "") {
        this.cdsFollowUpReviewsPerDay = Convert.ToInt32(valueCDSFollowUpReviewsPerDay);
      }

      string valueCoderFollowUpReviewsPerDay = GetParameterValue("VELLETRA_CoderFollowUpReviewsPerDay");
      if (valueCoderFollowUpReviewsPerDay != "") {
	      this.coderFollowUpReviewsPerDay = Convert.ToInt32(valueCoderFollowUpReviewsPerDay);
      }

      string valueConcurrentQueryRate = GetParameterValue("VELLETRA_QryDayCon");
      if (valueConcurrentQueryRate != "") {
	      this.concurrentQueryRate = Convert.ToInt32(valueConcurrentQueryRate);
      }

      string valueRetrospectiveQueryRate = GetParameterValue("VELLETRA_QryDayRetro");
      if (valueRetrospectiveQueryRate != "") {
	      this.retrospectiveQueryRate = Convert.ToInt32(valueRetrospectiveQueryRate);
      }

      string valuePhysicianResponseRate = GetParameterValue("VELLETRA_PhysicianResponseRate");
      if (valuePhysicianResponseRate != "") {
	      this.physicianResponseRate = Convert.ToInt32(valuePhysicianResponseRate);
      }

      string valuePhysicianAgreementRate = GetParameterValue("VELLETRA_PhysicianAgreementRate");
      if (valuePhysicianAgreementRate != "") {
	      this.physicianAgreementRate = Convert.ToInt32(valuePhysicianAgreementRate);
      }

      string valueEmailQueryIndicator = GetParameterValue("VELLETRA_EmailQueryIndicator");
      if (valueEmailQueryIndicator != "") {
	      this.emailQueryIndicator = Convert.ToBoolean(valueEmailQueryIndicator);
      }

      string valueSmtpEmailIndicator = GetParameterValue("VELLETRA_SmtpEmailIndicator");
      if (valueSmtpEmailIndicator != "") {
	      this.smtpEmailIndicator = Convert.ToBoolean(valueSmtpEmailIndicator);
      }

      this.smtpServer = GetParameterValue("VELLETRA_SmtpServer");
      this.emailQueryGlobalHeader = GetParameterValue("EmailQueryGlobalHeader");
      this.emailQueryGlobalFooter = GetParameterValue("EmailQueryGlobalFooter");

      // Registry values are per Windows user, so different users on one machine can hold different
      // MAPI settings while sharing the same database settings.
      this.mapiProfile = GetRegistryValue("CDIMonitorMAPIProfile");
      this.mapiPassword = GetRegistryValue("CDIMonitorMAPIPassword");

      string valueUseApplicationSecurityIndicator = GetParameterValue("UseApplicationSecurityIndicator");
      if (valueUseApplicationSecurityIndicator != "") {
        this.useApplicationSecurityIndicator = Convert.ToBoolean(valueUseApplicationSecurityIndicator);
      }

      string valueUseWindowsUserNameIndicator = GetParameterValue("UseWindowsUserNameIndicator");
      if (valueUseWindowsUserNameIndicator != "") {
        this.useWindowsUserNameIndicator = Convert.ToBoolean(valueUseWindowsUserNameIndicator);
      }

      string valueUserPasswordAgingIndicator = GetParameterValue("UserPasswordAgingIndicator");
      if (valueUserPasswordAgingIndicator != "") {
        this.userPasswordAgingIndicator = Convert.ToBoolean(valueUserPasswordAgingIndicator);
      }

      string valueUserPasswordExpirationDays = GetParameterValue("UserPasswordExpirationDays");
      if (valueUserPasswordExpirationDays != "") {
        this.userPasswordExpirationDays = Convert.ToInt32(valueUserPasswordExpirationDays);
      }

      // The security timing settings use Convert.ToInt32, so non-numeric text throws; empty text
      // leaves the value at 0 because these fields have no initializer.
      string valueInactivityThresholdTime = GetParameterValue("InactivityThresholdTime");
      if (valueInactivityThresholdTime != "") {
        this.inactivityThresholdTime = Convert.ToInt32(valueInactivityThresholdTime);
      }

      string valueInactivityThresholdTimeDefault = GetParameterValue("InactivityThresholdTimeDefault");
      if (valueInactivityThresholdTimeDefault != "") {
        this.inactivityThresholdTimeDefault = Convert.ToInt32(valueInactivityThresholdTimeDefault);
      }

      string valueInactivityThresholdTimeMin = GetParameterValue("InactivityThresholdTimeMin");
      if (valueInactivityThresholdTimeMin != "") {
        this.inactivityThresholdTimeMin = Convert.ToInt32(valueInactivityThresholdTimeMin);
      }
  
      string valueInactivityThresholdTimeMax = GetParameterValue("InactivityThresholdTimeMax");
      if (valueInactivityThresholdTimeMax != "") {
        this.inactivityThresholdTimeMax = Convert.ToInt32(valueInactivityThresholdTimeMax);
      }
  
      string valueSecurityLogRecordStorageTime = GetParameterValue("SecurityLogRecordStorageTime");
      if (valueSecurityLogRecordStorageTime != "") {
        this.securityLogRecordStorageTime = Convert.ToInt32(valueSecurityLogRecordStorageTime);
      }

      string valueSecurityLogRecordStorageTimeDefault = GetParameterValue("SecurityLogRecordStorageTimeDefault");
      if (valueSecurityLogRecordStorageTimeDefault != "") {
        this.securityLogRecordStorageTimeDefault = Convert.ToInt32(valueSecurityLogRecordStorageTimeDefault);
      }

      string valueSecurityLogRecordStorageTimeMin = GetParameterValue("SecurityLogRecordStorageTimeMin");
      if (valueSecurityLogRecordStorageTimeMin != "") {
        this.securityLogRecordStorageTimeMin = Convert.ToInt32(valueSecurityLogRecordStorageTimeMin);
      }

      string valueSecurityLogRecordStorageTimeMax = GetParameterValue("SecurityLogRecordStorageTimeMax");
      if (valueSecurityLogRecordStorageTimeMax != "") {
        this.securityLogRecordStorageTimeMax = Convert.ToInt32(valueSecurityLogRecordStorageTimeMax);
      }

      string valueActivityLogRecordStorageTime = GetParameterValue("ActivityLogRecordStorageTime");
      if (valueActivityLogRecordStorageTime != "") {
        this.activityLogRecordStorageTime = Convert.ToInt32(valueActivityLogRecordStorageTime);
      }

      string valueActivityLogRecordStorageTimeDefault = GetParameterValue("ActivityLogRecordStorageTimeDefault");
      if (valueActivityLogRecordStorageTimeDefault != "") {
        this.activityLogRecordStorageTimeDefault = Convert.ToInt32(valueActivityLogRecordStorageTimeDefault);
      }

      string valueActivityLogRecordStorageTimeMin = GetParameterValue("ActivityLogRecordStorageTimeMin");
      if (valueActivityLogRecordStorageTimeMin != "") {
        this.activityLogRecordStorageTimeMin = Convert.ToInt32(valueActivityLogRecordStorageTimeMin);
      }

      string valueActivityLogRecordStorageTimeMax = GetParameterValue("ActivityLogRecordStorageTimeMax");
      if (valueActivityLogRecordStorageTimeMax != "") {
        this.activityLogRecordStorageTimeMax = Convert.ToInt32(valueActivityLogRecordStorageTimeMax);
      }

      // Empty text keeps the initial true for both the setting and its default.
      string valueAutomaticLogoffEnabled = GetParameterValue("AutomaticLogoffEnabled");
      if (valueAutomaticLogoffEnabled != "") {
        this.automaticLogoffEnabled = Convert.ToBoolean(valueAutomaticLogoffEnabled);
      }

      string valueAutomaticLogoffEnabledDefault = GetParameterValue("AutomaticLogoffEnabledDefault");
      if (valueAutomaticLogoffEnabledDefault != "") {
        this.automaticLogoffEnabledDefault = Convert.ToBoolean(valueAutomaticLogoffEnabledDefault);
      }

      // The password rule strings are taken as stored; this class never compiles or checks the
      // expression.
      this.passwordRegularExpression = GetParameterValue("PasswordRegularExpression");
      this.passwordRegularExpressionDefault = GetParameterValue("PasswordRegularExpressionDefault");
      this.passwordRequirementsDescription = GetParameterValue("PasswordRequirementsDescription");
      this.passwordRequirementsDescriptionDefault = GetParameterValue("PasswordRequirementsDescriptionDefault");

      // Overwrites the "Coder" initializer unconditionally, so the initializer only applies until
      // this line runs.
      this.defaultQueryType = GetParameterValue("DefaultQueryType");
      // The field keeps the stored form, with FTP passwords encrypted; they are decrypted only
      // when ImportConfigurationXml is read.
      this.importConfigurationXml = GetParameterValue("ImportConfigurationXML").Trim();

      // These four flags and the archive date have no empty check: Convert.ToBoolean and
      // Convert.ToDateTime throw FormatException on empty text, so each of these rows must hold a
      // parseable value for construction to succeed.
      this.billingImportEnabledIndicator    = Convert.ToBoolean(GetParameterValue("BillingImportEnabled"));
      this.paymentImportEnabledIndicator    = Convert.ToBoolean(GetParameterValue("PaymentImportEnabled"));
      this.admissionImportEnabledIndicator  = Convert.ToBoolean(GetParameterValue("AdmissionImportEnabled"));
      this.touchlessImportEnabledIndicator  = Convert.ToBoolean(GetParameterValue("TouchlessImportEnabled"));
      // Parsed with the current culture, matching ArchiveDate's setter; a date saved as
      // "03/04/2020" reads as March 4 under en-US but April 3 under en-GB.
      this.archiveDate = Convert.ToDateTime(GetParameterValue("ArchiveDate"));

      // Trimmed on load, but the setter stores the value untrimmed.
      this.clientNameDisplayForReports = GetParameterValue("ClientNameDisplayForReports").Trim();

      // Quality Measure Parameters
      string valueQualityMeasureEnabled = GetParameterValue("QualityMeasureEnabled");
      // The quality measure flags keep false and the expiration days keep 0 when their rows are
      // empty.
      if (valueQualityMeasureEnabled != "") {
        this.qualityMeasureEnabled = Convert.ToBoolean(valueQualityMeasureEnabled);
      }

      string valueQualityMeasureQueryEmailEnabled = GetParameterValue("QualityMeasureQueryEmailEnabled");
      if (valueQualityMeasureQueryEmailEnabled != "") {
        this.qualityMeasureQueryEmailEnabled = Convert.ToBoolean(valueQualityMeasureQueryEmailEnabled);
      }

      string valueQualityMeasureQueryExpirationDays = GetParameterValue("QualityMeasureQueryExpirationDays");
      if (valueQualityMeasureQueryExpirationDays != "") {
        this.qualityMeasureQueryExpirationDays = Convert.ToInt32(valueQualityMeasureQueryExpirationDays);
      }

      this.qualityMeasureQueryEmailDefaultHeader = GetParameterValue("QualityMeasureQueryEmailDefaultHeader");
      this.qualityMeasureQueryEmailDefaultFooter = GetParameterValue("QualityMeasureQueryEmailDefaultFooter");
    }

    /// <summary>
    /// The setter maps each enum value back to the exact string the constructor accepts, so a saved
    /// value reloads to the same type. An enum value outside the four cases stores empty text,
    /// which the constructor rejects on the next load.
    /// </summary>
    public DRGType DRG
    {
      get
      {
        return this.drg;
      }
      set
      {
        string valueDRG = "";

        switch (value)
        {
          case DRGType.CMS:
            valueDRG = "CMS";
            break;
          case DRGType.APR:
            valueDRG = "APR";
            break;
          case DRGType.CMI:
            valueDRG = "CMI";
            break;
          case DRGType.AP:
            valueDRG = "AP";
            break;
        }

        SetParameterValue("VELLETRA_DRG_Type", valueDRG);
        // The field changes only after the write returns, so if SetParameterValue throws, the
        // property keeps its previous type.
        this.drg = value;
      }
    }

    public int ClientID
    {
      get
      {
        return this.clientID;
      }
      set
      {
        // The number is encrypted as decimal text; the constructor reverses this with Decrypt and
        // Convert.ToInt32.
        string valueClientID = encryptor.Encrypt(value.ToString());
        SetParameterValue("VELLETRA_ClientID", valueClientID);
        this.clientID = value;
      }
    }

    public bool MRNRequired
    {
      get
      {
        return this.mRNRequired;
      }
      set
      {
	      // Here the field changes before the write, so if SetParameterValue throws, the in-memory
	      // value and the stored row disagree; most setters below follow this same order.
	      this.mRNRequired = value;
        SetParameterValue("VELLETRA_MedicalRecordRequired", value.ToString());
      }
    }

    public int DatabaseVersion
    {
      get
      {
        return this.databaseVersion;
      }
      set
      {
	      this.databaseVersion = value;
        SetParameterValue("VELLETRA_DB_VER", value.ToString());
      }
    }

    public bool HL7ImportEnabled
    {
      get
      {
        return this.hL7ImportEnabled;
      }
      set
      {
	      this.hL7ImportEnabled = value;
        SetParameterValue("VELLETRA_HL7ImportEnabled", value.ToString());
      }
    }

    public string HL7ImportConnectionString
    {
      get
      {
        return this.hL7ImportConnectionString;
      }
      set
      {
        this.hL7ImportConnectionString = value;
        // value.ToString() on a null string throws NullReferenceException after the field has
        // already been set to null.
        SetParameterValue("VELLETRA_HL7ImportConnectionString", value.ToString());
      }
    }

    public bool AutoImportEnabled
    {
      get
      {
        return this.autoImportEnabled;
      }
      set
      {
        this.autoImportEnabled = value;
        SetParameterValue("VELLETRA_AutoImportEnabled", value.ToString());
      }
    }

    /// <summary>
    /// Writes the same key as EnableDSS but leaves the enableDSS field unchanged.
    /// </summary>
    public bool ConcurrentUploadEnabled
    {
      get
      {
        return this.concurrentUploadEnabled;
      }
      set
      {
        this.concurrentUploadEnabled = value;
        SetParameterValue("VELLETRA_ConcurrentUploadEnabled", value.ToString());
      }
    }

    public string WebServiceSiteURL
    {
      get
      {
        return this.webServiceSiteURL;
      }
      set
      {
        this.webServiceSiteURL = value;
        SetParameterValue("VELLETRA_WebServiceSiteURL", value);
      }
    }

    public string WebServiceSitePort
    {
      get
      {
        return this.webServiceSitePort;
      }
      set
      {
        this.webServiceSitePort = value;
        SetParameterValue("VELLETRA_WebServiceSitePort", value);
      }
    }

    public string WebServiceBulkDatabaseUploadPath
    {
      get
      {
        return this.webServiceBulkDatabaseUploadPath;
      }
      set
      {
        this.webServiceBulkDatabaseUploadPath = value;
        SetParameterValue("VELLETRA_WebServiceBulkDatabaseUploadPath", value);
      }
    }

    public string WebServiceConcurrentDatabaseUploadPath
    {
      get
      {
        return this.webServiceConcurrentDatabaseUploadPath;
      }
      set
      {
        this.webServiceConcurrentDatabaseUploadPath = value;
        SetParameterValue("VELLETRA_WebServiceCompleteDatabaseUploadPath", value);
      }
    }

    /// <summary>
    /// Writes the ConcurrentUploadEnabled key, so the next load sets both EnableDSS and
    /// ConcurrentUploadEnabled to this value.
    /// </summary>
    public bool EnableDSS
    {
      get
      {
        return this.enableDSS;
      }
      set
      {
	      this.enableDSS = value;
        SetParameterValue("VELLETRA_ConcurrentUploadEnabled", value.ToString());
      }
    }

    public float BaseRate
    {
      get
      {
        return this.baseRate;
      }
      set
      {
	      this.baseRate = value;
        // float.ToString uses the current culture, so the stored text reloads correctly only where
        // the same decimal separator is in effect.
        SetParameterValue("VELLETRA_Base_Rate", value.ToString());
      }
    }

    public int QueryNoResponseDays
    {
      get
      {
        return this.queryNoResponseDays;
      }
      set
      {
	      this.queryNoResponseDays = value;
        SetParameterValue("VELLETRA_No_Response", value.ToString());
      }
    }

    public int RecordSelectionRecentDays
    {
      get
      {
        return this.recordSelectionRecentDays;
      }
      set
      {
	      this.recordSelectionRecentDays = value;
        SetParameterValue("VELLETRA_RecordSelectionRecentDays", value.ToString());
      }
    }

    public int CDSReviewsPerDay
    {
      get
      {
        return this.concurrentReviewsPerDay;
      }
      set
      {
	      this.concurrentReviewsPerDay = value;
        SetParameterValue("VELLETRA_RvwDayCon", value.ToString());
      }
    }

    public int CoderReviewsPerDay
    {
      get
      {
        return this.coderReviewsPerDay;
      }
      set
      {
	      this.coderReviewsPerDay = value;
        SetParameterValue("VELLETRA_CoderReviewsPerDay", value.ToString());
      }
    }

    public int CDSFollowUpReviewsPerDay
    {
      get
      {
        return this.cdsFollowUpReviewsPerDay;
      }
      set
      {
        this.cdsFollowUpReviewsPerDay = value;
        SetParameterValue("VELLETRA_CDSFollowUpReviewsPerDay", value.ToString());
      }
    }

    public int CoderFollowUpReviewsPerDay
    {
      get
      {
        return this.coderFollowUpReviewsPerDay;
      }
      set
      {
	      this.coderFollowUpReviewsPerDay = value;
        SetParameterValue("VELLETRA_CoderFollowUpReviewsPerDay", value.ToString());
      }
    }

    public int ConcurrentQueryRate
    {
      get
      {
        return this.concurrentQueryRate;
      }
      set
      {
	      this.concurrentQueryRate = value;
        SetParameterValue("VELLETRA_QryDayCon", value.ToString());
      }
    }

    public int RetrospectiveQueryRate
    {
      get
      {
        return this.retrospectiveQueryRate;
      }
      set
      {
	      this.retrospectiveQueryRate = value;
        SetParameterValue("VELLETRA_QryDayRetro", value.ToString());
      }
    }

    public int PhysicianResponseRate
    {
      get
      {
        return this.physicianResponseRate;
      }
      set
      {
	      this.physicianResponseRate = value;
        SetParameterValue("VELLETRA_PhysicianResponseRate", value.ToString());
      }
    }

    public int PhysicianAgreementRate
    {
      get
      {
        return this.physicianAgreementRate;
      }
      set
      {
	      this.physicianAgreementRate = value;
        SetParameterValue("VELLETRA_PhysicianAgreementRate", value.ToString());
      }
    }

    public bool EmailQueryIndicator
    {
      get
      {
        return this.emailQueryIndicator;
      }
      set
      {
	      this.emailQueryIndicator = value;
        SetParameterValue("VELLETRA_EmailQueryIndicator", value.ToString());
      }
    }

    public bool SmtpEmailIndicator
    {
      get
      {
        return this.smtpEmailIndicator;
      }
      set
      {
	      this.smtpEmailIndicator = value;
        SetParameterValue("VELLETRA_SmtpEmailIndicator", value.ToString());
      }
    }

    public string SmtpServer
    {
      get
      {
        return this.smtpServer;
      }
      set
      {
	      this.smtpServer = value;
        SetParameterValue("VELLETRA_SmtpServer", value);
      }
    }

    public string MapiProfile
    {
      get
      {
        return this.mapiProfile;
      }
      set
      {
	      this.mapiProfile = value;
        // Writes to the current user's registry, not to Params, so the change does not reach other
        // users of the database.
        SetRegistryValue("CDIMonitorMAPIProfile", value);
      }
    }

    public string MapiPassword
    {
      get
      {
        return this.mapiPassword;
      }
      set
      {
	      this.mapiPassword = value;
        SetRegistryValue("CDIMonitorMAPIPassword", value);
      }
    }

    public string EmailQueryGlobalHeader
    {
      get
      {
        return this.emailQueryGlobalHeader;
      }
      set
      {
	      this.emailQueryGlobalHeader = value;
        SetParameterValue("EmailQueryGlobalHeader", value);
      }
    }

    public string EmailQueryGlobalFooter
    {
      get
      {
        return this.emailQueryGlobalFooter;
      }
      set
      {
	      this.emailQueryGlobalFooter = value;
        SetParameterValue("EmailQueryGlobalFooter", value);
      }
    }

    public bool UseApplicationSecurityIndicator
    {
      get
      {
        return this.useApplicationSecurityIndicator;
      }
      set
      {
	      this.useApplicationSecurityIndicator = value;
        SetParameterValue("UseApplicationSecurityIndicator", value.ToString());
      }
    }

    public bool UseWindowsUserNameIndicator
    {
      get
      {
        return this.useWindowsUserNameIndicator;
      }
      set
      {
	      this.useWindowsUserNameIndicator = value;
        SetParameterValue("UseWindowsUserNameIndicator", value.ToString());
      }
    }

    public int UserPasswordExpirationDays
    {
      get
      {
        return this.userPasswordExpirationDays;
      }
      set
      {
	      this.userPasswordExpirationDays = value;
        SetParameterValue("UserPasswordExpirationDays", value.ToString());
      }
    }
    
    public bool UserPasswordAgingIndicator
    {
      get
      {
        return this.userPasswordAgingIndicator;
      }
      set
      {
        this.userPasswordAgingIndicator = value;
        SetParameterValue("UserPasswordAgingIndicator", value.ToString());
      }
    }

    public bool AutomaticLogoffEnabled
    {
      get
      {
        return this.automaticLogoffEnabled;
      }
      set
      {
        this.automaticLogoffEnabled = value;
        SetParameterValue("AutomaticLogoffEnabled", value.ToString());
      }
    }

    /// <summary>
    /// This and the other read-only Default, Min and Max properties come only from the table at
    /// construction and cannot be changed through this class.
    /// </summary>
    public bool AutomaticLogoffEnabledDefault
    {
      get
      {
        return this.automaticLogoffEnabledDefault;
      }
    }

    public int InactivityThresholdTime
    {
      get
      {
        return this.inactivityThresholdTime;
      }
      set
      {
        this.inactivityThresholdTime = value;
        SetParameterValue("InactivityThresholdTime", value.ToString());
      }
    }

    public int InactivityThresholdTimeDefault
    {
      get
      {
        return this.inactivityThresholdTimeDefault;
      }
    }

    public int InactivityThresholdTimeMin
    {
      get
      {
        return this.inactivityThresholdTimeMin;
      }
    }

    public int InactivityThresholdTimeMax
    {
      get
      {
        return this.inactivityThresholdTimeMax;
      }
    }

    public int SecurityLogRecordStorageTime
    {
      get
      {
        return this.securityLogRecordStorageTime;
      }
      set
      {
        this.securityLogRecordStorageTime = value;
        SetParameterValue("SecurityLogRecordStorageTime", value.ToString());
      }
    }

    public int SecurityLogRecordStorageTimeDefault
    {
      get
      {
        return this.securityLogRecordStorageTimeDefault;
      }
    }

    public int SecurityLogRecordStorageTimeMin
    {
      get
      {
        return this.securityLogRecordStorageTimeMin;
      }
    }
   
    public int SecurityLogRecordStorageTimeMax
    {
      get
      {
        return this.securityLogRecordStorageTimeMax;
      }
    }

    public int ActivityLogRecordStorageTime
    {
      get
      {
        return this.activityLogRecordStorageTime;
      }
      set
      {
        this.activityLogRecordStorageTime = value;
        SetParameterValue("ActivityLogRecordStorageTime", value.ToString());
      }
    }

    public int ActivityLogRecordStorageTimeDefault
    {
      get
      {
        return this.activityLogRecordStorageTimeDefault;
      }
      // Writes back to Params, unlike the other Default properties, so the next load uses the new
      // default.
      set
      {
        this.activityLogRecordStorageTimeDefault = value;
        SetParameterValue("ActivityLogRecordStorageTimeDefault", value.ToString());
      }
    }

    public int ActivityLogRecordStorageTimeMin
    {
      get
      {
        return this.activityLogRecordStorageTimeMin;
      }
    }
   
    public int ActivityLogRecordStorageTimeMax
    {
      get
      {
        return this.activityLogRecordStorageTimeMax;
      }
    }

    public string PasswordRegularExpression
    {
      get
      {
        return this.passwordRegularExpression;
      }
      set
      {
        this.passwordRegularExpression = value;
        SetParameterValue("PasswordRegularExpression", value.ToString());
      }
    }

    public string PasswordRegularExpressionDefault
    {
      get
      {
        return this.passwordRegularExpressionDefault;
      }
    }

    public string PasswordRequirementsDescription
    {
      get
      {
        return this.passwordRequirementsDescription;
      }
      set
      {
        this.passwordRequirementsDescription = value;
        SetParameterValue("PasswordRequirementsDescription", value.ToString());
      }
    }

    public string PasswordRequirementsDescriptionDefault
    {
      get
      {
        return this.passwordRequirementsDescriptionDefault;
      }
    }

    public string DefaultQueryType
    {
      get
      {
        return this.defaultQueryType;
      }
      set
      {
        this.defaultQueryType = value;
        SetParameterValue("DefaultQueryType", value);
      }
    }

    /// <summary>
    /// Each get parses the stored XML again and decrypts every non-empty FTPPassword; an empty
    /// stored value returns "" without parsing.
    /// </summary>
    public string ImportConfigurationXml
    {
      get
      {
        return DecryptImportConfigFtpPassword(this.importConfigurationXml);
      }
      set
      {
        // Callers must pass the decrypted form the getter returns, because passing text that is
        // already encrypted would encrypt it twice. Empty text makes LoadXml throw XmlException
        // before anything is stored.
        this.importConfigurationXml = EncryptImportConfigFtpPassword(value);
        SetParameterValue("ImportConfigurationXML", this.importConfigurationXml);
      }
    }

    public bool BillingImportEnabledIndicator
    {
      get
      {
        return this.billingImportEnabledIndicator;
      }
      set
      {
        this.billingImportEnabledIndicator = value;
        SetParameterValue("BillingImportEnabled", value.ToString());
      }
    }

    public bool PaymentImportEnabledIndicator
    {
      get
      {
        return this.paymentImportEnabledIndicator;
      }
      set
      {
        this.paymentImportEnabledIndicator = value;
        SetParameterValue("PaymentImportEnabled", value.ToString());
      }
    }

    public bool AdmissionImportEnabledIndicator
    {
      get
      {
        return this.admissionImportEnabledIndicator;
      }
      set
      {
        this.admissionImportEnabledIndicator = value;
        SetParameterValue("AdmissionImportEnabled", value.ToString());
      }
    }

    public bool TouchlessImportEnabledIndicator
    {
      get
      {
        return this.touchlessImportEnabledIndicator;
      }
      set
      {
        this.touchlessImportEnabledIndicator = value;
        SetParameterValue("TouchlessImportEnabled", value.ToString());
      }
    }

    public DateTime ArchiveDate
    {
      get
      {
        return this.archiveDate;
      }
      set
      {
        this.archiveDate = value;
        // DateTime.ToString writes the current culture's format, which the constructor later
        // parses with Convert.ToDateTime under whatever culture is then in effect.
        SetParameterValue("ArchiveDate", value.ToString());
      }
    }

    public string ClientNameDisplayForReports
    {
      get
      {
        return this.clientNameDisplayForReports;
      }
      set
      {
        this.clientNameDisplayForReports = value;
        // Stored untrimmed; the constructor trims it on the next load.
        SetParameterValue("ClientNameDisplayForReports", value.ToString());
      }
    }

    public bool QualityMeasureEnabled
    {
      get
      {
        return this.qualityMeasureEnabled;
      }
      set
      {
        this.qualityMeasureEnabled = value;
        SetParameterValue("QualityMeasureEnabled", value.ToString());
      }
    }

    public bool QualityMeasureQueryEmailEnabled
    {
      get
      {
        return this.qualityMeasureQueryEmailEnabled;
      }
      set
      {
        this.qualityMeasureQueryEmailEnabled = value;
        SetParameterValue("QualityMeasureQueryEmailEnabled", value.ToString());
      }
    }

    public int QualityMeasureQueryExpirationDays
    {
      get
      {
        return this.qualityMeasureQueryExpirationDays;
      }
      set
      {
        this.qualityMeasureQueryExpirationDays = value;
        // Stored as decimal text that the constructor reads back with Convert.ToInt32.
        SetParameterValue("QualityMeasureQueryExpirationDays", value.ToString());
      }
    }

    public string QualityMeasureQueryEmailDefaultHeader
    {
      get
      {
        return this.qualityMeasureQueryEmailDefaultHeader;
      }
      set
      {
        this.qualityMeasureQueryEmailDefaultHeader = value;
        SetParameterValue("QualityMeasureQueryEmailDefaultHeader", value.ToString());
      }
    }

    public string QualityMeasureQueryEmailDefaultFooter
    {
      get
      {
        return this.qualityMeasureQueryEmailDefaultFooter;
      }
      set
      {
        this.qualityMeasureQueryEmailDefaultFooter = value;
        SetParameterValue("QualityMeasureQueryEmailDefaultFooter", value.ToString());
      }
    }
#endregion

    /// <summary>
    /// Get parameter value from database
    /// </summary>
    /// <param name="parameterName">Parameter name to get value for</param>
    /// <returns>Parameter value</returns>
    private string GetParameterValue(string parameterName)
    {
      string parameterValue = "";

      // Single quotes in the name are doubled so a name containing an apostrophe does not end the
      // SQL string literal early.
      parameterValue = dbAccess.ExecuteScalar("SELECT Value1 FROM Params WHERE ParameterName = '" + parameterName.Replace("'", "''") + "'");

      return parameterValue;
    }

    /// <summary>
    /// Set parameter value to database
    /// </summary>
    /// <param name="parameterName">Parameter name to set value for</param>
    /// <param name="parameterValue">Parameter value to set</param>
    private void SetParameterValue(string parameterName, string parameterValue)
    {
      // Holds one statement, because ExecuteSQL takes a list.
      ArrayList sqlStatements = new ArrayList(2);

      // Ensure ConnectionString is set for Activity object
      Activity.ConnectionString = dbAccess.ConnectionString;

      // Counts rows for the name and compares the returned text to "0"; any other count, such as
      // "2", takes the update path, which rewrites every row with that name.
      if (dbAccess.ExecuteScalar("SELECT COUNT(*) FROM Params WHERE ParameterName = '" + parameterName.Replace("'", "''") + "'") == "0") {
        try {
          // Both name and value have their single quotes doubled before being placed in the SQL
          // literal, e.g. O'Neil becomes O''Neil.
          string sqlInsert = "INSERT INTO Params (ParameterName, Value1) VALUES('" + parameterName.Replace("'", "''") + "', '" + parameterValue.Replace("'", "''") + "')";
          sqlStatements.Add(new VELLETRA.Data.SqlPackage(sqlInsert));
          dbAccess.ExecuteSQL(sqlStatements);
          // Logging runs only after ExecuteSQL returns, so a failed insert is not logged; the full
          // SQL text, including the stored value, is what gets logged.
          VELLETRA.CDIMonitorObjects.Activity.LogDatabaseActivity(Activity.ActivityType.Database.DatabaseInsert, sqlInsert);
        }
        catch(Exception e) {
          // The wrapper adds the parameter name but keeps only the inner message, not the inner
          // exception.
          throw new Exception("An error occured while adding parameter " + parameterName + ": " + e.Message);
        }
      }
      else {
        try {
          // Updates by name only; the update path does not compare the new value with the old one.
          string sqlUpdate = "UPDATE Params SET Value1 = '" + parameterValue.Replace("'", "''") + "' WHERE ParameterName = '" + parameterName.Replace("'", "''") + "'";
          sqlStatements.Add(new VELLETRA.Data.SqlPackage(sqlUpdate));
          dbAccess.ExecuteSQL(sqlStatements);
          VELLETRA.CDIMonitorObjects.Activity.LogDatabaseActivity(Activity.ActivityType.Database.DatabaseUpdate, sqlUpdate);
        }
        catch(Exception e) {
          throw new Exception("An error occured while updating parameter " + parameterName + ": " + e.Message);
        }
      }
    }

    /// <summary>
    /// Get parameter value from windows registry
    /// </summary>
    /// <param name="registryName">Registry item name</param>
    /// <returns>Registry item value</returns>
    private string GetRegistryValue(string registryName)
    {
      string registryValue = "";
      // CreateSubKey opens the key, or creates it under the current user if absent, so even a read
      // can create the key.
      RegistryKey registry = Registry.CurrentUser.CreateSubKey("Software\\VELLETRA");

      // A missing value yields "", so the MAPI properties never return null.
      if (registry.GetValue(registryName) != null) {
        registryValue = registry.GetValue(registryName).ToString();
      }

      return registryValue;
    }

    /// <summary>
    /// Set parameter value in windows registry
    /// </summary>
    /// <param name="registryName">Registry item name</param>
    /// <param name="registryValue">Registry item value</param>
    private void SetRegistryValue(string registryName, string registryValue)
    {
      try {
        RegistryKey registry = Registry.CurrentUser.CreateSubKey("Software\\VELLETRA");

        registry.SetValue(registryName, (object)registryValue);
        // Only the value's name is logged, not its contents, so the MAPI password does not reach
        // the activity log.
        Activity.LogRegistryActivity(Activity.ActivityType.Registry.SetValue, registryName);
      }
      catch(Exception e) {
        // Rethrows with the original message only, dropping the inner exception's type.
        throw new Exception(e.Message);
      }
    }

    public void SetUserName(string userName)
    {
      // Replaces the name given to the constructor; no setting is reloaded.
      this.userName = userName;
    }

    /// <summary>
    /// Get parameter value from database
    /// </summary>
    /// <param name="dbAccess">Database access object to get value from</param>
    /// <returns>Database version number</returns>
    public static int GetDatabaseVersion(DatabaseAccess dbAccess)
    {
      // Needs no instance, so it avoids the constructor's full load and its DRG check. It returns
      // 0 when the stored text is empty, and throws FormatException on non-numeric text.
      int databaseVersionNumber = 0;

      string valueDatabaseVersion = dbAccess.ExecuteScalar("SELECT Value1 FROM Params WHERE ParameterName = 'VELLETRA_DB_VER'");

      if (valueDatabaseVersion != "") {
        databaseVersionNumber = Convert.ToInt32(valueDatabaseVersion);
      }

      return databaseVersionNumber;
    }

    /// <summary>
    /// Encrypt ftp import profile xml passwords
    /// </summary>
    /// <param name="xmlUnencrypted">XML import profile configuration with unencypted ftp password</param>
    /// <returns>XML import profile configuration with encypted ftp password that can be saved in the database</returns>
    private string EncryptImportConfigFtpPassword(string xmlUnencrypted)
    {
      string xmlEncrypted = "";
      // A fresh encryptor replaces the field on each call.
      encryptor = new Encryptor();

      System.Xml.XmlDataDocument xmlDocument = new System.Xml.XmlDataDocument();
      // With no resolver, LoadXml does not fetch any external resource that the XML refers to.
      xmlDocument.XmlResolver = null;

      xmlDocument.LoadXml(xmlUnencrypted);

      // The root must be Profiles; otherwise rootXmlNode is null and the next line throws
      // NullReferenceException.
      System.Xml.XmlNode rootXmlNode = xmlDocument.SelectSingleNode("/Profiles");
      System.Xml.XmlNodeList profileNodes = rootXmlNode.ChildNodes;

      foreach (System.Xml.XmlNode profileNode in profileNodes) {
        // Every child of Profiles must contain an FTPPassword element, or ftpPasswordNode is null
        // and the loop throws.
        System.Xml.XmlNode ftpPasswordNode = profileNode.SelectSingleNode("FTPPassword");

        // Empty passwords stay empty, so the decrypt side can skip them the same way; a non-empty
        // password such as "abc" is replaced by its encrypted text in place.
        if (ftpPasswordNode.InnerText != "") {
          ftpPasswordNode.InnerText = encryptor.Encrypt(ftpPasswordNode.InnerText);
        }
      }

      // OuterXml re-serializes the whole document, so formatting may differ from the input even
      // where no password changed.
      xmlEncrypted = xmlDocument.OuterXml;

      return xmlEncrypted;
    }

    /// <summary>
    /// Decrypt ftp import profile xml passwords
    /// </summary>
    /// <param name="xmlEncrypted">XML import profile configuration with encypted ftp password</param>
    /// <returns>XML import profile configuration with decypted ftp password that can be used in the application</returns>
    private string DecryptImportConfigFtpPassword(string xmlEncrytped)
    {
      string xmlDecrypted = "";

      // Empty input returns "" at once, which lets a missing or blank import configuration load
      // without an XML parse error.
      if (xmlEncrytped != "") {
        decryptor = new Decryptor();

        System.Xml.XmlDataDocument xmlDocument = new System.Xml.XmlDataDocument();
        xmlDocument.XmlResolver = null;

        xmlDocument.LoadXml(xmlEncrytped);

        System.Xml.XmlNode rootXmlNode = xmlDocument.SelectSingleNode("/Profiles");
        System.Xml.XmlNodeList profileNodes = rootXmlNode.ChildNodes;

        foreach (System.Xml.XmlNode profileNode in profileNodes) {
          System.Xml.XmlNode ftpPasswordNode = profileNode.SelectSingleNode("FTPPassword");

          // Only non-empty passwords are decrypted, mirroring the encrypt side.
          if (ftpPasswordNode.InnerText != "") {
            try {
              ftpPasswordNode.InnerText = decryptor.Decrypt(ftpPasswordNode.InnerText);
            }
            catch (Exception e) {
              // A password whose stored text fails with this exact Base-64 length message is left
              // as stored. Any other decryption error is rethrown with only its message. The match
              // is on the full message text, so a different message for the same error would be
              // rethrown.
              if (e.Message != "Invalid length for a Base-64 char array.") {
                throw new Exception(e.Message);
              }
            }
          }
        }

        // Returns the whole document with each decryptable password in clear text.
        xmlDecrypted = xmlDocument.OuterXml;
      }

      return xmlDecrypted;
    }
  }
}
