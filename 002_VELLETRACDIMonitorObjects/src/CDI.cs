/*
 * Holds one row of the CDI table as an editable record: the keyed constructor reads every column
 * into private fields, and the property setters write new values back into those fields. Each
 * field has an Old twin. Setters compare against that twin to raise ItemChanged; BackUpValues
 * fills the twins and RestoreValues copies them back. Key and name pairs for the CDS, Coder and
 * QualityReviewer tables are kept in step by single-value lookups that close the connection
 * afterwards. Validate gathers every rule failure into Error. Save recalculates the relative
 * weights, inserts or updates the row, and then saves the lazily loaded child lists under the
 * row's RecID.
 */
using System;
using System.Data;
using System.Data.OleDb;
using VELLETRA.Data;

namespace VELLETRA.CDIMonitorObjects
{
	/// <summary>
	/// Summary description for CDI object.
	/// </summary>
	public class CDI : BaseItem
	{
		/// <summary>
		/// Set only through the two constructors that take it and through SetParentID, and returned
		/// by GetParentID; no SQL in this class uses it.
		/// </summary>
		private int parentID;
		/// <summary>
		/// Zero until the keyed constructor assigns it or Save reads back the identity of a new
		/// row; GetObjectID hands it to the base class, and the child lists receive it when they
		/// are created and again when they are saved.
		/// </summary>
		private int recID = 0;
		/// <summary>
		/// Each field named with Old is the snapshot taken by BackUpValues; setters compare against
		/// it to decide whether to raise ItemChanged, and RestoreValues copies it back.
		/// </summary>
		private int recIDOld = 0;
		/// <summary>
		/// The relative-weight fields are overwritten by RecalculateWeights at the start of every
		/// Save, so values assigned through the properties or constructors do not survive a save
		/// unchanged.
		/// </summary>
		private double rW_Initial = 0;
		private double rW_InitialOld = 0;
		private double rW_Coder = 0;
		private double rW_CoderOld = 0;
		private double rW_Final = 0;
		private double rW_FinalOld = 0;
		private int level_Working = 0;
		private int level_WorkingOld = 0;
		private int level_Coder = 0;
		private int level_CoderOld = 0;
		private int level_Final = 0;
		private int level_FinalOld = 0;
		private int facilityRecID = 0;
		private int facilityRecIDOld = 0;
		private int insuranceRecID = 0;
		private int insuranceRecIDOld = 0;
		private int physicianRecID = 0;
		private int physicianRecIDOld = 0;
		private int patientCareUnitRecID = 0;
		private int patientCareUnitRecIDOld = 0;
		private int cDSRecID = 0;
		private int cDSRecIDOld = 0;
		private int coderRecID = 0;
		private int coderRecIDOld = 0;
		/// <summary>
		/// Created on the first Validate call and reused afterwards; it supplies the archive date,
		/// the MRN requirement and the DRG mode used by the rules.
		/// </summary>
		private Parameters parameters = null;
		/// <summary>
		/// The four child collections stay null until their property getter is first read;
		/// Validate, Save, Delete and IsChanged all skip a collection that is still null.
		/// </summary>
		private CDIQueries cDIQueries = null;
		private CDIQueries cDIQueriesOld = null;
		private FollowUpReviews followUpReviews = null;
		private FollowUpReviews followUpReviewsOld = null;
		private int level_CDS = 0;
		private int level_CDSOld = 0;
		private double rW_CDS = 0;
		private double rW_CDSOld = 0;
		private int level_Payment = 0;
		private int level_PaymentOld = 0;
		/// <summary>
		/// Validate rejects negative amounts; zero is accepted.
		/// </summary>
		private double paymentAmount = 0;
		private double paymentAmountOld = 0;
		private int qualityConcurrentReviewerRecID = 0;
		private int qualityConcurrentReviewerRecIDOld = 0;
		private int qualityRetroReviewerRecID = 0;
		private int qualityRetroReviewerRecIDOld = 0;
		private bool qualityFollowUpIndicator = false;
		private bool qualityFollowUpIndicatorOld = false;
		private QualityQueries qualityQueries = null;
		private QualityQueries qualityQueriesOld = null;
		private QualityFollowUpReviews qualityFollowUpReviews = null;
		private QualityFollowUpReviews qualityFollowUpReviewsOld = null;
		/// <summary>
		/// Text fields start as empty strings, which Validate treats as not entered and which the
		/// Replace calls in Save can work on directly.
		/// </summary>
		private string medicalRecordNumber = "";
		private string medicalRecordNumberOld = "";
		private string patientLastName = "";
		private string patientLastNameOld = "";
		/// <summary>
		/// The date fields start at 1900-01-01, the value this class uses for no date; Validate,
		/// GetVersionDate and the loader all treat it that way.
		/// </summary>
		private DateTime admitted = new DateTime(1900, 1, 1);
		private DateTime admittedOld = new DateTime(1900, 1, 1);
		private DateTime discharged = new DateTime(1900, 1, 1);
		private DateTime dischargedOld = new DateTime(1900, 1, 1);
		private string dRGInitial = "";
		private string dRGInitialOld = "";
		private string dRGCoder = "";
		private string dRGCoderOld = "";
		private DateTime cDSReview = new DateTime(1900, 1, 1);
		private DateTime cDSReviewOld = new DateTime(1900, 1, 1);
		private DateTime coderReviewDate = new DateTime(1900, 1, 1);
		private DateTime coderReviewDateOld = new DateTime(1900, 1, 1);
		private string dRGFinal = "";
		private string dRGFinalOld = "";
		private string notes = "";
		private string notesOld = "";
		private string encounter = "";
		private string encounterOld = "";
		private string cDSText = "";
		private string cDSTextOld = "";
		private string coderText = "";
		private string coderTextOld = "";
		private DateTime importDate = new DateTime(1900, 1, 1);
		private DateTime importDateOld = new DateTime(1900, 1, 1);
		private string dRGCDS = "";
		private string dRGCDSOld = "";
		private DateTime billingImportDate = new DateTime(1900, 1, 1);
		private DateTime billingImportDateOld = new DateTime(1900, 1, 1);
		private string dRGPayment = "";
		private string dRGPaymentOld = "";
		private DateTime paymentDate = new DateTime(1900, 1, 1);
		private DateTime paymentDateOld = new DateTime(1900, 1, 1);
		private DateTime paymentImportDate = new DateTime(1900, 1, 1);
		private DateTime paymentImportDateOld = new DateTime(1900, 1, 1);
		private DateTime qualityConcurrentReviewDate = new DateTime(1900, 1, 1);
		private DateTime qualityConcurrentReviewDateOld = new DateTime(1900, 1, 1);
		private string qualityConcurrentReviewerText = "";
		private string qualityConcurrentReviewerTextOld = "";
		private DateTime qualityRetroReviewDate = new DateTime(1900, 1, 1);
		private DateTime qualityRetroReviewDateOld = new DateTime(1900, 1, 1);
		private string qualityRetroReviewerText = "";
		private string qualityRetroReviewerTextOld = "";
		private string qualityNotes = "";
		private string qualityNotesOld = "";

		#region Constructors
		/// <summary>
		/// Constructor for provider class
		/// </summary>
		public CDI() 
		{	}
		
		/// <summary>
		/// Constructor that sets the parent ID.
		/// </summary>
		public CDI(int parentID) 
		{			
			// Only the parent key is set; dbAccess stays unassigned, so anything that queries the
			// database needs it set by other means first.
			this.parentID = parentID;
		}
        /// <summary>
        /// Constructor that initializes all values.
        /// </summary>
        public CDI(int recID,
                    string medicalRecordNumber,
                    string patientLastName,
                    DateTime admitted,
                    DateTime discharged,
                    string dRGInitial,
                    string dRGCoder,
                    DateTime cDSReview,
                    DateTime coderReviewDate,
                    string dRGFinal,
                    string notes,
                    string encounter,
                    double rW_Initial,
                    double rW_Coder,
                    double rW_Final,
                    int level_Working,
                    int level_Coder,
                    int level_Final,
                    int facilityRecID,
                    int insuranceRecID,
                    int physicianRecID,
                    int patientCareUnitRecID,
                    int cDSRecID,
                    int coderRecID,
                    DateTime importDate,
                    string dRGCDS,
                    int level_CDS,
                    double rW_CDS,
                    DateTime billingImportDate,
                    string dRGPayment,
                    int level_Payment,
                    DateTime paymentDate,
                    double paymentAmount,
                    DateTime paymentImportDate,
                    DateTime qualityConcurrentReviewDate,
                    int qualityConcurrentReviewerRecID,
                    DateTime qualityRetroReviewDate,
                    int qualityRetroReviewerRecID,
                    bool qualityFollowUpIndicator,
                    string qualityNotes)
        {
            // Values are copied as given. The Old snapshots keep their defaults and ItemChanged is
            // not touched here, and the name fields for CDS, coder and reviewers stay empty until
            // their getters look them up by key.
            this.recID = recID;
            this.medicalRecordNumber = medicalRecordNumber;
            this.patientLastName = patientLastName;
            this.admitted = admitted;
            this.discharged = discharged;
            this.dRGInitial = dRGInitial;
            this.dRGCoder = dRGCoder;
            this.cDSReview = cDSReview;
            this.coderReviewDate = coderReviewDate;
            this.dRGFinal = dRGFinal;
            this.notes = notes;
            this.encounter = encounter;
            this.rW_Initial = rW_Initial;
            this.rW_Coder = rW_Coder;
            this.rW_Final = rW_Final;
            this.level_Working = level_Working;
            this.level_Coder = level_Coder;
            this.level_Final = level_Final;
            this.facilityRecID = facilityRecID;
            this.insuranceRecID = insuranceRecID;
            this.physicianRecID = physicianRecID;
            this.patientCareUnitRecID = patientCareUnitRecID;
            this.cDSRecID = cDSRecID;
            this.coderRecID = coderRecID;
            this.importDate = importDate;
            this.dRGCDS = dRGCDS;
            this.level_CDS = level_CDS;
            this.rW_CDS = rW_CDS;
            this.billingImportDate = billingImportDate;
            this.dRGPayment = dRGPayment;
            this.level_Payment = level_Payment;
            this.paymentDate = paymentDate;
            this.paymentAmount = paymentAmount;
            this.paymentImportDate = paymentImportDate;
            this.qualityConcurrentReviewDate = qualityConcurrentReviewDate;
            this.qualityConcurrentReviewerRecID = qualityConcurrentReviewerRecID;
            this.qualityRetroReviewDate = qualityRetroReviewDate;
            this.qualityRetroReviewerRecID = qualityRetroReviewerRecID;
            this.qualityFollowUpIndicator = qualityFollowUpIndicator;
            this.qualityNotes = qualityNotes;
        }

        /// <summary>
        /// Constructor 
		/// </summary>
        /// <param name="dbAccess">Database access object.</param>
        public CDI(DatabaseAccess dbAccess)
        { 
			// recID stays 0 and every field keeps its default, so this builds a blank record bound
			// to a connection.
			this.dbAccess = dbAccess;
            this.parentID = 0;
        }

		/// <summary>
		/// Constructor that loads an existing row in the database table using the RowID as the key.
		/// NOTE: If no rows are found it defaults to a new entry.
		/// </summary>
		public CDI(int cDIID, DatabaseAccess dbAccess) 
		{
			// Loads an existing row; recID is taken from the argument before the query, so if no
			// row matches it still holds cDIID while every other field keeps its default.
			this.dbAccess = dbAccess;
			recID = cDIID;

			// The column order in this SELECT must match the index sequence read below; a new
			// column has to be added at the same position in both places or every later field is
			// read from the wrong column.
			OleDbDataReader dr = this.dbAccess.ExecuteDataReader("SELECT MedicalRecordNumber, PatientLastName, Admitted, Discharged, DRGInitial, DRGCoder, " +
				"CDSReview, CoderReviewDate, DRGFinal, Notes, Encounter, RW_Initial, RW_Coder, RW_Final, Level_Working, Level_Coder, Level_Final, " +
				"FacilityRecID, InsuranceRecID, PhysicianRecID, PatientCareUnitRecID, CDSRecID, CoderRecID, ImportDate, DRGCDS, Level_CDS, RW_CDS, " +
				"BillingImportDate, DRGPayment, Level_Payment, PaymentDate, PaymentAmount, PaymentImportDate, QualityConcurrentReviewDate, " +
				"QualityConcurrentReviewerRecID, QualityRetroReviewDate, QualityRetroReviewerRecID, QualityFollowUpIndicator, QualityNotes " +
				"FROM CDI WHERE RecID = " + recID.ToString());

			// With no matching row nothing is read and the defaults stand; with a row, only the
			// first one is read.
			if (dr.HasRows)
			{
				dr.Read();

				// The index walks the columns in SELECT order, moving one step after each field.
				int i = 0;
				
				// A DBNull column maps to the field's own default, so a loaded record and a blank
				// one use the same sentinels: empty string, 1900-01-01, 0 or false.
				medicalRecordNumber = dr[i].GetType() == typeof(DBNull) ? "" : dr.GetString(i);
				i++;
				patientLastName = dr[i].GetType() == typeof(DBNull) ? "" : dr.GetString(i);
				i++;
				admitted = dr[i].GetType() == typeof(DBNull) ? new DateTime(1900, 1, 1) : dr.GetDateTime(i);
				i++;
				discharged = dr[i].GetType() == typeof(DBNull) ? new DateTime(1900, 1, 1) : dr.GetDateTime(i);
				i++;
				dRGInitial = dr[i].GetType() == typeof(DBNull) ? "" : dr.GetString(i);
				i++;
				dRGCoder = dr[i].GetType() == typeof(DBNull) ? "" : dr.GetString(i);
				i++;
				cDSReview = dr[i].GetType() == typeof(DBNull) ? new DateTime(1900, 1, 1) : dr.GetDateTime(i);
				i++;
				coderReviewDate = dr[i].GetType() == typeof(DBNull) ? new DateTime(1900, 1, 1) : dr.GetDateTime(i);
				i++;
				dRGFinal = dr[i].GetType() == typeof(DBNull) ? "" : dr.GetString(i);
				i++;
				notes = dr[i].GetType() == typeof(DBNull) ? "" : dr.GetString(i);
				i++;
				encounter = dr[i].GetType() == typeof(DBNull) ? "" : dr.GetString(i);
				i++;
				// The weight goes through its string form and Convert.ToSingle before being
				// widened to double, so only about seven significant digits survive the load.
				rW_Initial = (dr[i].GetType() == typeof(DBNull)) ? 0.0f : Convert.ToSingle(dr[i].ToString());
				i++;
				rW_Coder = (dr[i].GetType() == typeof(DBNull)) ? 0.0f : Convert.ToSingle(dr[i].ToString());
				i++;
				rW_Final = (dr[i].GetType() == typeof(DBNull)) ? 0.0f : Convert.ToSingle(dr[i].ToString());
				i++;
				level_Working = dr[i].GetType() == typeof(DBNull) ? 0 : dr.GetInt32(i);
				i++;
				level_Coder = dr[i].GetType() == typeof(DBNull) ? 0 : dr.GetInt32(i);
				i++;
				level_Final = dr[i].GetType() == typeof(DBNull) ? 0 : dr.GetInt32(i);
				i++;
				facilityRecID = dr[i].GetType() == typeof(DBNull) ? 0 : dr.GetInt32(i);
				i++;
				insuranceRecID = dr[i].GetType() == typeof(DBNull) ? 0 : dr.GetInt32(i);
				i++;
				physicianRecID = dr[i].GetType() == typeof(DBNull) ? 0 : dr.GetInt32(i);
				i++;
				patientCareUnitRecID = dr[i].GetType() == typeof(DBNull) ? 0 : dr.GetInt32(i);
				i++;
				cDSRecID = dr[i].GetType() == typeof(DBNull) ? 0 : dr.GetInt32(i);
				i++;
				coderRecID = dr[i].GetType() == typeof(DBNull) ? 0 : dr.GetInt32(i);
				i++;
				importDate = dr[i].GetType() == typeof(DBNull) ? new DateTime(1900, 1, 1) : dr.GetDateTime(i);
				i++;
				dRGCDS = dr[i].GetType() == typeof(DBNull) ? "" : dr.GetString(i);
				i++;
				level_CDS = dr[i].GetType() == typeof(DBNull) ? 0 : dr.GetInt32(i);
				i++;
				rW_CDS = (dr[i].GetType() == typeof(DBNull)) ? 0.0f : Convert.ToSingle(dr[i].ToString());
				i++;
				billingImportDate = dr[i].GetType() == typeof(DBNull) ? new DateTime(1900, 1, 1) : dr.GetDateTime(i);
				i++;
				dRGPayment = dr[i].GetType() == typeof(DBNull) ? "" : dr.GetString(i);
				i++;
				level_Payment = dr[i].GetType() == typeof(DBNull) ? 0 : dr.GetInt32(i);
				i++;
				paymentDate = dr[i].GetType() == typeof(DBNull) ? new DateTime(1900, 1, 1) : dr.GetDateTime(i);
				i++;
				paymentAmount = (dr[i].GetType() == typeof(DBNull)) ? 0.0f : Convert.ToDouble(dr[i].ToString());
				i++;
				paymentImportDate = dr[i].GetType() == typeof(DBNull) ? new DateTime(1900, 1, 1) : dr.GetDateTime(i);
				i++;
				qualityConcurrentReviewDate = dr[i].GetType() == typeof(DBNull) ? new DateTime(1900, 1, 1) : dr.GetDateTime(i);
				i++;
				qualityConcurrentReviewerRecID = dr[i].GetType() == typeof(DBNull) ? 0 : dr.GetInt32(i);
				i++;
				qualityRetroReviewDate = dr[i].GetType() == typeof(DBNull) ? new DateTime(1900, 1, 1) : dr.GetDateTime(i);
				i++;
				qualityRetroReviewerRecID = dr[i].GetType() == typeof(DBNull) ? 0 : dr.GetInt32(i);
				i++;
				// A null flag reads as false, matching the field's default.
				qualityFollowUpIndicator = dr[i].GetType() == typeof(DBNull) ? false : dr.GetBoolean(i);
				i++;
				qualityNotes = dr[i].GetType() == typeof(DBNull) ? "" : dr.GetString(i);
				i++;
			}

			// The reader is closed on both paths, whether or not a row was found.
			dr.Close();
		}
		#endregion

		#region Properties
		/// <summary>
		/// Read-only to callers; it changes only in the keyed constructor, after an insert in Save,
		/// and in RestoreValues.
		/// </summary>
		public int RecID
		{
			get { return recID; }
		}

		public string MedicalRecordNumber
		{
			get { return medicalRecordNumber; }
			// This is the pattern every plain setter follows: store the value, then raise
			// ItemChanged only if it differs from the backed-up copy. Setting a field back to its
			// original value does not clear ItemChanged once it is set.
			set { medicalRecordNumber = value; if (medicalRecordNumber != medicalRecordNumberOld) { ItemChanged = true; } }
		}

		public string PatientLastName
		{
			get { return patientLastName; }
			set { patientLastName = value; if (patientLastName != patientLastNameOld) { ItemChanged = true; } }
		}

		public DateTime AdmitDate
		{
			get { return admitted; }
			set { admitted = value; if (admitted != admittedOld) { ItemChanged = true; } }
		}

		public DateTime DischargeDate
		{
			get { return discharged; }
			set { discharged = value; if (discharged != dischargedOld) { ItemChanged = true; } }
		}

		public string DRGInitial
		{
			get { return dRGInitial; }
			set { dRGInitial = value; if (dRGInitial != dRGInitialOld) { ItemChanged = true; } }
		}

		public string DRGCoder
		{
			get { return dRGCoder; }
			set { dRGCoder = value; if (dRGCoder != dRGCoderOld) { ItemChanged = true; } }
		}

		public DateTime CDSReviewDate
		{
			get { return cDSReview; }
			set { cDSReview = value; if (cDSReview != cDSReviewOld) { ItemChanged = true; } }
		}

		public DateTime CoderReviewDate
		{
			get { return coderReviewDate; }
			set { coderReviewDate = value; if (coderReviewDate != coderReviewDateOld) { ItemChanged = true; } }
		}

		public string DRGFinal
		{
			get { return dRGFinal; }
			set { dRGFinal = value; if (dRGFinal != dRGFinalOld) { ItemChanged = true; } }
		}

		public string Notes
		{
			get { return notes; }
			set { notes = value; if (notes != notesOld) { ItemChanged = true; } }
		}
		
		public string Encounter
		{
			get { return encounter; }
			set { encounter = value; if (encounter != encounterOld) { ItemChanged = true; } }
		}

		/// <summary>
		/// RecalculateWeights assigns through these setters, so a newly computed weight that
		/// differs from the snapshot marks the record changed and makes Save write it.
		/// </summary>
		public double RW_Initial
		{
			get { return rW_Initial; }
			set { rW_Initial = value; if (rW_Initial != rW_InitialOld) { ItemChanged = true; } }
		}

		public double RW_Coder
		{
			get { return rW_Coder; }
			set { rW_Coder = value; if (rW_Coder != rW_CoderOld) { ItemChanged = true; } }
		}

		public double RW_Final
		{
			get { return rW_Final; }
			set { rW_Final = value; if (rW_Final != rW_FinalOld) { ItemChanged = true; } }
		}

		public int LevelWorking
		{
			get { return level_Working; }
			set { level_Working = value; if (level_Working != level_WorkingOld) { ItemChanged = true; } }
		}

		public int LevelCoder
		{
			get { return level_Coder; }
			set { level_Coder = value; if (level_Coder != level_CoderOld) { ItemChanged = true; } }
		}

		public int LevelFinal
		{
			get { return level_Final; }
			set { level_Final = value; if (level_Final != level_FinalOld) { ItemChanged = true; } }
		}

		/// <summary>
		/// Facility and insurance, together with the version date, select the DRG system used by
		/// RecalculateWeights, isDRGValid and the severity checks in Validate.
		/// </summary>
		public int FacilityRecID
		{
			get { return facilityRecID; }
			set 
			{ 
				facilityRecID = value; 
				if (facilityRecID != facilityRecIDOld) { ItemChanged = true; }
			}
		}

		public int InsuranceRecID
		{
			get { return insuranceRecID; }
			set { insuranceRecID = value; if (insuranceRecID != insuranceRecIDOld) { ItemChanged = true; } }
		}

		public int PhysicianRecID
		{
			get { return physicianRecID; }
			set { physicianRecID = value; if (physicianRecID != physicianRecIDOld) { ItemChanged = true; } }
		}

		public int PatientCareUnitRecID
		{
			get { return patientCareUnitRecID; }
			set { patientCareUnitRecID = value; if (patientCareUnitRecID != patientCareUnitRecIDOld) { ItemChanged = true; } }
		}

		public int CDSRecID
		{
			get { return cDSRecID; }
			set 
			{
				cDSRecID = value; 

                // Only a real change triggers the lookup, so assigning the same key twice costs no
                // query.
                if (cDSRecID != cDSRecIDOld)
                {
                    ItemChanged = true;
                    // The CDS last name is written straight into the field rather than through
                    // CDSText, so the name-to-key lookup in that setter is not run in reverse.
                    cDSText = dbAccess.ExecuteScalar("SELECT [LastName] FROM CDS WHERE RecID = " + cDSRecID);
                    dbAccess.CloseConnection();
                }
			}
		}

		public string CDSText
		{
			get 
			{
				// Lazily fills the name when a key is present but no name is cached yet; a key of
				// 0 or below never queries, and the result is kept for later reads.
				if ((cDSRecID > 0) && (cDSText == ""))
				{
					cDSText = dbAccess.ExecuteScalar("SELECT LastName FROM CDS WHERE RecID = " + cDSRecID);
					dbAccess.CloseConnection();
				}
				return cDSText; 
			}
			set 
			{
				// Assigning a name resolves the key by LastName. Quotes are doubled for the SQL
				// literal, so a name typed with an apostrophe is sent with that apostrophe written
				// twice.
				cDSText = value; 
				if (cDSText != cDSTextOld) 
				{
					ItemChanged = true;
					string cDSRecIDText = dbAccess.ExecuteScalar("SELECT RecID FROM CDS WHERE [LastName] = '" + 
						cDSText.Replace("'","''") + "'");
					// An empty lookup result is treated as no match and gives key 0; any other
					// result must parse as an integer.
					cDSRecID = (cDSRecIDText == "") ? 0 : Convert.ToInt32(cDSRecIDText);
                    dbAccess.CloseConnection();
				} 
			}
		}

		public int CoderRecID
		{
			get { return coderRecID; }
			set 
			{
				// Same scheme as CDSRecID, but against the Coder table.
				coderRecID = value; 
                if (coderRecID != coderRecIDOld)
                {
                    ItemChanged = true;
    				coderText = dbAccess.ExecuteScalar("SELECT [LastName] FROM Coder WHERE RecID = " + coderRecID);
				    dbAccess.CloseConnection();                    
                }
			}
		}

		public string CoderText
		{
			get 
			{
				// Same lazy fill as CDSText: only when the key is positive and no name is cached.
				if ((coderRecID > 0) && (coderText == ""))
				{
					coderText = dbAccess.ExecuteScalar("SELECT LastName FROM Coder WHERE RecID = " + coderRecID);
					dbAccess.CloseConnection();
				}
				return coderText; 
			}
			set 
			{
				coderText = value;
				if (coderText != coderTextOld) 
				{
					ItemChanged = true;
					// Resolves the coder key from the last name; if nothing matches, the empty
					// result below sets the key to 0.
					string coderRecIDText = dbAccess.ExecuteScalar("SELECT RecID FROM Coder WHERE [LastName] = '" + 
						coderText.Replace("'","''") + "'");
					coderRecID = (coderRecIDText == "") ? 0 : Convert.ToInt32(coderRecIDText);
					dbAccess.CloseConnection();
				}
			}
		}

		public DateTime ImportDate
		{
			get { return importDate; }
			set { importDate = value; if (importDate != importDateOld) { ItemChanged = true; } }
		}

		/// <summary>
		/// Returns an instance of a <see cref="CDIQueries">CDI Query</see> object.
		/// </summary>
		public CDIQueries CDIQueries
		{
			// The list is built with the recID current at first access, so a new record hands it
			// 0; Save later passes the real key to the list's Save.
			get 
			{ 
				if (this.cDIQueries == null) 
				{ 
					cDIQueries = new CDIQueries(dbAccess, recID);
					// Subscribing here means any change inside the list raises ItemChanged on this
					// record as well.
					cDIQueries.BusinessObjectListChanged += new EventHandler(cDIQueries_BusinessObjectListChanged);
				} 
				return cDIQueries; 
			}
		}

		/// <summary>
		/// Returns an instance of a <see cref="FollowUpReviews">Follow-up Review</see> object.
		/// </summary>
		public FollowUpReviews FollowUpReviews
		{
			get 
			{ 
				if (this.followUpReviews == null) 
				{ 
					// Same lazy creation as CDIQueries; changes in the list mark this record
					// changed through the handler near the end of the class.
					followUpReviews = new FollowUpReviews(dbAccess, recID);
					followUpReviews.BusinessObjectListChanged += new EventHandler(followUpReviews_BusinessObjectListChanged);
				} 
				return followUpReviews; 
			}
		}

		public string DRGCDS
		{
			get { return dRGCDS; }
			set { dRGCDS = value; if (dRGCDS != dRGCDSOld) { ItemChanged = true; } }
		}

		public int LevelCDS
		{
			get { return level_CDS; }
			set { level_CDS = value; if (level_CDS != level_CDSOld) { ItemChanged = true; } }
		}

		public double RW_CDS
		{
			get { return rW_CDS; }
			set { rW_CDS = value; if (rW_CDS != rW_CDSOld) { ItemChanged = true; } }
		}

		public DateTime BillingImportDate
		{
			get { return billingImportDate; }
			set { billingImportDate = value; if (billingImportDate != billingImportDateOld) { ItemChanged = true; } }
		}

		public DateTime PaymentDate
		{
			get { return paymentDate; }
			set { paymentDate = value; if (paymentDate != paymentDateOld) { ItemChanged = true; } }
		}

		public DateTime PaymentImportDate
		{
			get { return paymentImportDate; }
			set { paymentImportDate = value; if (paymentImportDate != paymentImportDateOld) { ItemChanged = true; } }
		}

		public string DRGPayment
		{
			get { return dRGPayment; }
			set { dRGPayment = value; if (dRGPayment != dRGPaymentOld) { ItemChanged = true; } }
		}

		public double PaymentAmount
		{
			get { return paymentAmount; }
			set { paymentAmount = value; if (paymentAmount != paymentAmountOld) { ItemChanged = true; } }
		}

		public int LevelPayment
		{
			get { return level_Payment; }
			set { level_Payment = value; if (level_Payment != level_PaymentOld) { ItemChanged = true; } }
		}

		public DateTime QualityConcurrentReviewDate
		{
			get { return qualityConcurrentReviewDate; }
			set { qualityConcurrentReviewDate = value; if (qualityConcurrentReviewDate != qualityConcurrentReviewDateOld) { ItemChanged = true; } }
		}

		public int QualityConcurrentReviewerRecID
		{

			get { return qualityConcurrentReviewerRecID; }
			set 
			{ 
				qualityConcurrentReviewerRecID = value; 
				// A changed reviewer key refreshes the cached reviewer name from the
				// QualityReviewer Name column.
				if (qualityConcurrentReviewerRecID != qualityConcurrentReviewerRecIDOld) 
				{
					ItemChanged = true; 
					qualityConcurrentReviewerText = dbAccess.ExecuteScalar("SELECT [Name] FROM QualityReviewer WHERE RecID = " + qualityConcurrentReviewerRecID); 
					dbAccess.CloseConnection();
				}
			}
		}

		public string QualityConcurrentReviewerText
		{
			get 
			{
				// Fills the name on first read when a reviewer key is set and nothing is cached.
				if ((qualityConcurrentReviewerRecID > 0) && (qualityConcurrentReviewerText == ""))
				{
					qualityConcurrentReviewerText = dbAccess.ExecuteScalar("SELECT [Name] FROM QualityReviewer WHERE RecID = " + qualityConcurrentReviewerRecID);
					dbAccess.CloseConnection();
				}
				return qualityConcurrentReviewerText; 
			}
			set 
			{
				qualityConcurrentReviewerText = value; 
				if (qualityConcurrentReviewerText != qualityConcurrentReviewerTextOld) 
				{
					ItemChanged = true;
					// The key is resolved from the reviewer name. When no row matches, the key is 0.
					string qualityConcurrentReviewerRecIDText = dbAccess.ExecuteScalar("SELECT RecID FROM QualityReviewer WHERE [Name] = '" + 
						qualityConcurrentReviewerText.Replace("'","''") + "'");
					// Reviewer text that matches no row leaves the key at 0, which Validate then
					// reports if a concurrent review date is set.
					qualityConcurrentReviewerRecID = (qualityConcurrentReviewerRecIDText == "") ? 0 : Convert.ToInt32(qualityConcurrentReviewerRecIDText);
					dbAccess.CloseConnection();
				} 
			}
		}

		public DateTime QualityRetroReviewDate
		{
			get { return qualityRetroReviewDate; }
			set { qualityRetroReviewDate = value; if (qualityRetroReviewDate != qualityRetroReviewDateOld) { ItemChanged = true; } }
		}

		public int QualityRetroReviewerRecID
		{
			get { return qualityRetroReviewerRecID; }
			set 
			{ 
				qualityRetroReviewerRecID = value;
				// Same key-to-name refresh as the concurrent reviewer, against the same
				// QualityReviewer table.
				if (qualityRetroReviewerRecID != qualityRetroReviewerRecIDOld) 
				{
					ItemChanged = true;
					qualityRetroReviewerText = dbAccess.ExecuteScalar("SELECT [Name] FROM QualityReviewer WHERE RecID = " + qualityRetroReviewerRecID);
					dbAccess.CloseConnection();
				} 
			}
		}

		public string QualityRetroReviewerText
		{
			// Lazy fill of the retrospective reviewer name, as for the concurrent reviewer.
			get { if ((qualityRetroReviewerRecID > 0) && (qualityRetroReviewerText == ""))
				{
					qualityRetroReviewerText = dbAccess.ExecuteScalar("SELECT [Name] FROM QualityReviewer WHERE RecID = " + qualityRetroReviewerRecID);
					dbAccess.CloseConnection();
				}
				return qualityRetroReviewerText; 
			}
			set 
			{
				qualityRetroReviewerText = value; 
				if (qualityRetroReviewerText != qualityRetroReviewerTextOld) 
				{
					ItemChanged = true;
					string qualityRetroReviewerRecIDText = dbAccess.ExecuteScalar("SELECT RecID FROM QualityReviewer WHERE [Name] = '" + 
						qualityRetroReviewerText.Replace("'","''") + "'");
					// An empty result gives key 0; otherwise the result is parsed as an integer.
					qualityRetroReviewerRecID = (qualityRetroReviewerRecIDText == "") ? 0 : Convert.ToInt32(qualityRetroReviewerRecIDText);
					dbAccess.CloseConnection();
				} 
			}
		}

		public bool QualityFollowUpIndicator
		{

			get { return qualityFollowUpIndicator; }
			set { qualityFollowUpIndicator = value; if (qualityFollowUpIndicator != qualityFollowUpIndicatorOld) { ItemChanged = true; } }
		}

		public string QualityNotes
		{
			get { return qualityNotes; }
			set { qualityNotes = value; if (qualityNotes != qualityNotesOld) { ItemChanged = true; } }
		}

		/// <summary>
		/// Returns an instance of a <see cref="QualityQueries">Quality Query</see> object.
		/// </summary>
		public QualityQueries QualityQueries
		{
			get 
			{ 
				if (qualityQueries == null) 
				{ 
					// Lazily built with the current recID; its change event is wired to
					// qualityQueries_BusinessObjectListChanged just below.
					qualityQueries = new QualityQueries(dbAccess, recID);
					qualityQueries.BusinessObjectListChanged += new EventHandler(qualityQueries_BusinessObjectListChanged); 
				} 
				return qualityQueries; 
			}
		}

		private void qualityQueries_BusinessObjectListChanged(object sender, EventArgs e)
		{
			ItemChanged = true;
		}

		/// <summary>
		/// Returns an instance of a <see cref="QualityFollowUpReviews">Quality Follow-up Review</see> object.
		/// </summary>
		public QualityFollowUpReviews QualityFollowUpReviews
		{
			get 
			{ 
				if (qualityFollowUpReviews == null) 
				{ 
					// Lazily built; its change event goes to the handler with the 3 suffix near
					// the end of the class.
					qualityFollowUpReviews = new QualityFollowUpReviews(dbAccess, recID);
					qualityFollowUpReviews.BusinessObjectListChanged += new EventHandler(qualityFollowUpReviews_BusinessObjectListChanged3); 
				} 
				return qualityFollowUpReviews; 
			}
		}
		#endregion

		#region ValidateEntry
		/// <summary>
		/// Validate entries.
		/// </summary>
		/// <returns>
		/// true - The rules pass, false - Some or all of the rules failed.
		/// </returns>
		public override bool Validate()
		{
			// Checks do not stop at the first failure: each one appends its message to Error and
			// clears isValid, so the caller gets every problem at once.
			bool isValid = true;
			// Error is cleared first so messages from an earlier call do not carry over.
			Error = "";

			// Parameters are loaded once per object and then reused on later calls.
			if ((parameters == null) && (this.dbAccess.ConnectionString != ""))
			{
				parameters = new Parameters(this.dbAccess, "");
			}

            // The admit date must be strictly after the configured archive date; a date equal to
            // it also fails.
            if (admitted <= parameters.ArchiveDate)
			{
                Error += "Please enter an Admit Date greater than the archive date of " + parameters.ArchiveDate.ToShortDateString() + ".\n";
                isValid = false;
            }
			
			if (this.encounter == "")
			{
				Error += "Please enter an Encounter.\n";
				isValid = false;
			}

			int intTester = 0;
			// Counts other rows with the same facility and encounter. Excluding this RecID means
			// editing a saved record never collides with itself. For example, RecID 42 with
			// encounter E1 at facility 3 fails only if some row other than 42 also holds E1 at
			// facility 3.
			intTester = Convert.ToInt32(this.dbAccess.ExecuteScalar("SELECT COUNT(*) FROM CDI WHERE RecID <> " + this.RecID + " AND FacilityRecID = " + facilityRecID.ToString() + " AND Encounter = '" + this.encounter.Replace("'","''") + "'"));
				
			if (intTester > 0)
			{
				this.Error += "The Encounter you are adding already exists.\n";
				isValid = false;
			}

			// The medical record number is required only when the parameters say so.
			if ((parameters.MRNRequired) && (medicalRecordNumber == "") )
			{
				Error += "Please enter a Medical Record Number.\n";
				isValid = false;
			}
			
			if (patientLastName == "")
			{
				Error += "Please enter a Patient Name.\n";
				isValid = false;
			}

			if (physicianRecID == 0)
			{
				Error += "Please select an attending Physician.\n";
				isValid = false;
			}

			if (facilityRecID == 0)
			{
				Error += "Please select an Facility.\n";
				isValid = false;
			}

			if (insuranceRecID == 0)
			{
				Error += "Please select an Insurance type.\n";
				isValid = false;
			}

			// In CMI mode the chosen insurance must carry a pay level from 1 to 6. A level of 0 or
			// 7 gives the error, and so does a lookup that converts to 0.
			if (parameters.DRG == DRGType.CMI)
			{
				int PayLevel = Convert.ToInt32(dbAccess.ExecuteScalar("SELECT PAY_LEVEL FROM Insurance WHERE RecID = " + 
					insuranceRecID));
				if ((PayLevel < 1) || (PayLevel > 6)) 
				{
					Error += "Invalid Insurance Pay Level.  Please select a different Insurance Type or set the Insurance Pay Level.\n";
					isValid = false;
				}
			}
			
			// A CDS DRG cannot be entered without choosing a CDS.
			if ((cDSRecID == 0) && (dRGCDS != ""))
			{
				Error += "You must select a CDS if the CDS DRG is selected.\n";
				isValid = false;
			}

			// The sentinel or anything earlier counts as no admit date.
			if (admitted <= new DateTime(1900, 1, 1))
			{
				Error += "Please enter an Admit Date.\n";
				isValid = false;
			}
			// Admit dates must fall from 1900-01-01 to 2079-01-01 inclusive; the same bounds are
			// applied to every other date below.
			if (admitted < new DateTime(1900, 1, 1) ||
				admitted > new DateTime(2079, 1, 1))
			{
				Error += "Admit Date is outside the acceptable range.\n";
				isValid = false;
			}
			// Compared against the current local time, so an admit date later today is still
			// accepted.
			if (admitted > DateTime.Now)
			{
				Error += "Admit Date can not be later than today.\n";
				isValid = false;
			}
			// Review dates are optional; they are compared with the admit date only once they are
			// later than the sentinel.
			if ((cDSReview > new DateTime(1900,1,1)) &&
				(cDSReview < admitted))
			{
				Error += "Please enter a CDS Review Date greater than or equal to the Admit Date.\n";
				isValid = false;
			}
			if (cDSReview < new DateTime(1900,1,1) ||
				cDSReview > new DateTime(2079, 1, 1))
			{
				Error += "CDS Review Date is outside the acceptable range.\n";
				isValid = false;
			}
			if ((coderReviewDate > new DateTime(1900,1,1)) &&
				(coderReviewDate < admitted))
			{
				Error += "Please enter a Coder Review Date greater than or equal to the Admit Date.\n";
				isValid = false;
			}
			if (coderReviewDate < new DateTime(1900, 1, 1) || 
				coderReviewDate > new DateTime(2079, 1, 1))
			{
				Error += "Coder Review Date is outside the acceptable range.\n";
				isValid = false;
			}
			
			// A set discharge date may not precede admission; the sentinel skips this check.
			if ((discharged != new DateTime(1900,1,1)) &&
				(discharged < admitted))
			{
				Error += "Please enter a Discharge Date greater than or equal to the Admit Date.\n";
				isValid = false;
			}
			if (discharged < new DateTime(1900, 1, 1) ||
				discharged > new DateTime(2079, 1, 1))
			{
				Error += "Discharge Date is outside the acceptable range.\n";
				isValid = false;
			}

			// Payment must not precede discharge. While discharge is still the sentinel, any
			// payment date from 1900-01-01 on passes this check.
			if ((paymentDate != new DateTime(1900,1,1)) &&
				(paymentDate < discharged))
			{
				Error += "Please enter a Payment Date greater than or equal to the Discharge Date.\n";
				isValid = false;
			}
			if (paymentDate < new DateTime(1900, 1, 1) ||
				paymentDate > new DateTime(2079, 1, 1))
			{
				Error += "Payment Date is outside the acceptable range.\n";
				isValid = false;
			}

			// Each DRG code and severity pair is checked separately; an empty code with level 0
			// passes without a database call.
			if (isDRGValid(dRGInitial, level_Working) == false)
			{
				Error += "You have selected an invalid Working DRG.  Please reenter.\n";
				isValid = false;
			}
			if (isDRGValid(dRGCDS, level_CDS) == false)
			{
				Error += "You have selected an invalid CDS DRG.  Please reenter.\n";
				isValid = false;
			}
			if (isDRGValid(dRGCoder, level_Coder) == false)
			{
				Error += "You have selected an invalid Coder DRG.  Please reenter.\n";
				isValid = false;
			}
			if (isDRGValid(dRGFinal, level_Final) == false)
			{
				Error += "You have selected an invalid Final DRG.  Please reenter.\n";
				isValid = false;
			}
			if (isDRGValid(dRGPayment, level_Payment) == false)
			{
				Error += "You have selected an invalid Payment DRG.  Please reenter.\n";
				isValid = false;
			}

			// The DRG system is chosen from facility, insurance and GetVersionDate, the same
			// inputs RecalculateWeights uses.
			DRGSystem drgSystem = new DRGSystem(DRGSystem.GetDRGSystemID(dbAccess, facilityRecID, insuranceRecID, GetVersionDate()), dbAccess);
			
			// When the system uses severity indicators, every DRG that is set (neither empty nor
			// "0") needs a level from 1 to 4; a level of 0 or 5 fails.
			if (drgSystem.APRSeverityIndicator)
			{
				if ((dRGInitial != "") && (dRGInitial != "0"))
				{
					if ((level_Working < 1) || (level_Working > 4))
					{
						Error += "Please enter an Initial DRG Severity required for the Initial DRG.\n";
						isValid = false;
					}
				}
				if ((dRGCDS != "") && (dRGCDS != "0"))
				{
					if ((level_CDS < 1) || (level_CDS > 4))
					{
						Error += "Please enter a CDS DRG Severity required for the CDS DRG.\n";
						isValid = false;
					}
				}
				if ((dRGCoder != "") && (dRGCoder != "0"))
				{
					if ((level_Coder < 1) || (level_Coder > 4))
					{
						Error += "Please enter a Working DRG Severity required for the Working DRG.\n";
						isValid = false;
					}
				}
				if ((dRGFinal != "") && (dRGFinal != "0"))
				{
					if ((level_Final < 1) || (level_Final > 4))
					{
						Error += "Please enter a Final DRG Severity required for the Final DRG.\n";
						isValid = false;
					}
				}
				if ((dRGPayment != "") && (dRGPayment != "0"))
				{
					if ((level_Payment < 1) || (level_Payment > 4))
					{
						Error += "Please enter a Payment DRG Severity required for the Payment DRG.\n";
						isValid = false;
					}
				}
			}

			// The quality review dates follow the same rules as the CDS and coder dates, plus a
			// reviewer requirement.
			if ((qualityConcurrentReviewDate > new DateTime(1900,1,1)) &&
				(qualityConcurrentReviewDate < admitted))
			{
				Error += "Please enter a Quality Concurrent Review Date greater than or equal to the Admit Date.\n";
				isValid = false;
			}
			if (qualityConcurrentReviewDate < new DateTime(1900, 1, 1) ||
				qualityConcurrentReviewDate > new DateTime(2079, 1, 1))
			{
				Error += "Quality Concurrent Review Date is outside the acceptable range.\n";
				isValid = false;
			}
			// A set concurrent review date needs a reviewer key of at least 1; a name that matched
			// no row leaves 0 and fails here.
			if ((qualityConcurrentReviewDate > new DateTime(1900,1,1)) && (qualityConcurrentReviewerRecID < 1))
			{
				Error += "Please choose a Quality Concurrent Reviewer.\n";
				isValid = false;
			}
			if ((qualityRetroReviewDate > new DateTime(1900,1,1)) &&
				(qualityRetroReviewDate < admitted))
			{
				Error += "Please enter a Quality Retrospective Review Date greater than or equal to the Admit Date.\n";
				isValid = false;
			}
			if (qualityRetroReviewDate < new DateTime(1900, 1, 1) || 
				qualityRetroReviewDate > new DateTime(2079, 1, 1))
			{
				Error += "Quality Retrospective Review Date is outside the acceptable range.\n";
				isValid = false;
			}
			if ((qualityRetroReviewDate > new DateTime(1900,1,1)) && (qualityRetroReviewerRecID < 1))
			{
				Error += "Please choose a Quality Retrospective Reviewer.\n";
				isValid = false;
			}
			
			// Negative payments are rejected; zero is allowed.
			if (paymentAmount < 0) 
			{
				Error += "Please enter a Payment amount greater than or equal to 0.\n";
				isValid = false;
			}
			// Only the CDI query and follow-up review lists are validated here, and only if they
			// have been loaded.
			if ((cDIQueries != null) && (!cDIQueries.Validate()))
			{
				Error += "There was an error in the CDI Queries.\n";
				isValid = false;
			}
			if ((followUpReviews != null) && (!followUpReviews.Validate()))
			{
				Error += "There was an error in the Follow-up reviews.\n";
				isValid = false;
			}

			return isValid;
		}
		#endregion
		
		#region Save & Delete Methods
		/// <summary>
		/// Overrides the Parent GetObjectID method
		/// </summary>
		/// <returns></returns>
		protected override int GetObjectID()
		{
			// Supplies the record key to the base class.
			return recID;
		}

		/// <summary>
		/// Overrides the parent GetParentID method
		/// </summary>
		/// <returns></returns>
		public override int GetParentID()
		{
			return parentID;
		}

		/// <summary>
		/// Overrides the parent SetParentID method.
		/// </summary>
		/// <param name="parentID"></param>
		public override void SetParentID(int parentID)
		{
			this.parentID = parentID;
		}
		
		/// <summary>
		/// Save method.
		/// </summary>
		/// <param name="command">OleDbCommand object</param>
		public override void Save(OleDbCommand command, DatabaseType databaseType, string userName)
		{
			// Weights are recalculated before the change test, because the weight setters can
			// raise ItemChanged; a change in the DRG tables can therefore cause an otherwise
			// untouched row to be written.
			RecalculateWeights();

			// When nothing changed, the row itself is not written, but the child lists below are
			// still saved.
			if (ItemChanged)
			{
				if (IsNewObject())
				{
					// One timestamp is used for both CreateDate and ModifyDate so the two match on
					// a new row.
					DateTime SaveTime = DateTime.Now;

					// Values are inlined as SQL literals, and the VALUES order must match the
					// column list. Strings have quotes doubled. Weights and amount use the
					// invariant culture, so 1.5 is written with a point even where the culture
					// uses a comma. Some dates go through the static FormatDate with databaseType,
					// others through the instance formatter.
					command.CommandText = "INSERT INTO CDI(MedicalRecordNumber, PatientLastName, "
						+ "Admitted, Discharged, DRGInitial, DRGCoder, CDSReview, CoderReviewDate, "
						+ "DRGFinal, Notes, Encounter, RW_Initial, RW_Coder, RW_Final, "
						+ "Level_Working, Level_Coder, Level_Final, FacilityRecID, InsuranceRecID, "
						+ "PhysicianRecID, PatientCareUnitRecID, CDSRecID, CoderRecID, ImportDate, "
						+ "DRGCDS, Level_CDS, RW_CDS, BillingImportDate, DRGPayment, Level_Payment, "
                        + "PaymentDate, PaymentAmount, PaymentImportDate, CreateDate, ModifyDate, "
                        + "QualityConcurrentReviewDate, QualityConcurrentReviewerRecID, QualityRetroReviewDate, "
						+ "QualityRetroReviewerRecID, QualityFollowUpIndicator, QualityNotes) VALUES('"
						+ medicalRecordNumber.Replace("'","''") + "', '" + 
						patientLastName.Replace("'","''") + "', " + 
						DatabaseAccess.FormatDate(admitted, databaseType) + ", " + 
						DatabaseAccess.FormatDate(discharged, databaseType) + ", '" + 
						dRGInitial.Replace("'","''") + "', '" +
						dRGCoder.Replace("'","''") + "', " +
						DatabaseAccess.FormatDate(cDSReview, databaseType) + ", " +
						DatabaseAccess.FormatDate(coderReviewDate, databaseType) + ", '" + 
						dRGFinal.Replace("'","''") + "', '" +
						notes.Replace("'","''") + "', '" +
						encounter.Replace("'","''") + "', " +
						rW_Initial.ToString(System.Globalization.CultureInfo.InvariantCulture) + ", " + 
						rW_Coder.ToString(System.Globalization.CultureInfo.InvariantCulture) + ", " + 
						rW_Final.ToString(System.Globalization.CultureInfo.InvariantCulture) + ", " +
						level_Working.ToString() + ", " + 
						level_Coder.ToString() + ", " + 
						level_Final.ToString() + ", " + 
						facilityRecID.ToString() + ", " + 
						insuranceRecID.ToString() + ", " + 
						physicianRecID.ToString() + ", " +
						patientCareUnitRecID.ToString() + ", " + 
						cDSRecID.ToString() + ", " + 
						coderRecID.ToString() + ", " + 
						dbAccess.FormatDate(importDate) + ", '" + 
						dRGCDS.Replace("'","''") + "', " + 
						level_CDS + ", " +
						rW_CDS.ToString(System.Globalization.CultureInfo.InvariantCulture) + ", " +
						dbAccess.FormatDate(billingImportDate) + ", '" + 
						dRGPayment.Replace("'","''") + "', " +
						level_Payment.ToString() + ", " + 
						dbAccess.FormatDate(paymentDate) + ", " +
						paymentAmount.ToString(System.Globalization.CultureInfo.InvariantCulture) + ", " + 
						dbAccess.FormatDate(paymentImportDate) + ", " + dbAccess.FormatDateTime(SaveTime) + ", " + dbAccess.FormatDateTime(SaveTime) + ", " +
						dbAccess.FormatDate(qualityConcurrentReviewDate) + ", " + 
						qualityConcurrentReviewerRecID.ToString() + ", " + 
						dbAccess.FormatDate(qualityRetroReviewDate) + ", " +
						qualityRetroReviewerRecID + ", " +
						dbAccess.FormatBool(qualityFollowUpIndicator) + ", '" + 
						qualityNotes.Replace("'","''") + "')";
					command.ExecuteNonQuery();
					// The insert text is kept because CommandText is overwritten by the identity
					// query next, and the activity log needs the insert statement.
					string insertText = command.CommandText;
					// The new key is the identity value generated by this insert on this connection.
					command.CommandText = "SELECT @@IDENTITY";
					// Runs on the same command as the insert and replaces recID with the value it
					// returns, so the child saves below receive the new row's key.
					recID = Convert.ToInt32(command.ExecuteScalar());
                    Activity.LogDatabaseActivity(Activity.ActivityType.Database.DatabaseInsert, command, insertText, encounter.ToString().Replace("'", "''"));
				}
				else 
				{
					// The update rewrites every column and sets ModifyDate to the current time,
					// leaving CreateDate as it was.
					command.CommandText = "UPDATE CDI SET MedicalRecordNumber = '" + 
						medicalRecordNumber.Replace("'","''") + 
						"', PatientLastName = '" + patientLastName.Replace("'","''") + 
						"', Admitted = " + DatabaseAccess.FormatDate(admitted, databaseType) +
						", Discharged = " + DatabaseAccess.FormatDate(discharged, databaseType) + 
						", DRGInitial = '" + dRGInitial.Replace("'","''") + 
						"', DRGCoder = '" + dRGCoder.Replace("'","''") + 
						"', CDSReview = " + DatabaseAccess.FormatDate(cDSReview, databaseType) + 
						", CoderReviewDate = " + DatabaseAccess.FormatDate(coderReviewDate, databaseType) + 
						", DRGFinal = '" + dRGFinal.Replace("'","''") + 
						"', Notes = '" + notes.Replace("'","''") + 
						"', Encounter = '" + encounter.Replace("'","''") +
						"', RW_Initial = " + rW_Initial.ToString(System.Globalization.CultureInfo.InvariantCulture) +
						", RW_Coder = " + rW_Coder.ToString(System.Globalization.CultureInfo.InvariantCulture) +
						", RW_Final = " + rW_Final.ToString(System.Globalization.CultureInfo.InvariantCulture) +
						", Level_Working = " + level_Working.ToString() +
						", Level_Coder = " + level_Coder.ToString() +
						", Level_Final = " + level_Final.ToString() +
						", FacilityRecID = " + facilityRecID.ToString() +
						", InsuranceRecID = " + insuranceRecID.ToString() +
						", PhysicianRecID = " + physicianRecID.ToString() +
						", PatientCareUnitRecID = " + patientCareUnitRecID.ToString() +
						", CDSRecID = " + cDSRecID.ToString() +
						", CoderRecID = " + coderRecID.ToString() +
						", ImportDate = " + DatabaseAccess.FormatDate(importDate, databaseType) +
						", DRGCDS = '" + dRGCDS.Replace("'","''") +
						"', Level_CDS = " + level_CDS.ToString() +
						", RW_CDS = " + rW_CDS.ToString(System.Globalization.CultureInfo.InvariantCulture) +
						", BillingImportDate = " + dbAccess.FormatDate(billingImportDate) +
						", DRGPayment = '" + dRGPayment.Replace("'","''") +
						"', Level_Payment = " + level_Payment +
						", PaymentDate = " + dbAccess.FormatDate(paymentDate) +
						", PaymentAmount = " + paymentAmount.ToString(System.Globalization.CultureInfo.InvariantCulture) +
						", PaymentImportDate = " + dbAccess.FormatDate(paymentImportDate) +
						", ModifyDate = " + dbAccess.FormatDateTime(DateTime.Now) +
						", QualityConcurrentReviewDate = " + dbAccess.FormatDate(qualityConcurrentReviewDate) +
						", QualityConcurrentReviewerRecID = " + qualityConcurrentReviewerRecID.ToString() +
						", QualityRetroReviewDate = " + dbAccess.FormatDate(qualityRetroReviewDate) +
						", QualityRetroReviewerRecID = " + qualityRetroReviewerRecID.ToString() +
						", QualityFollowUpIndicator = " + dbAccess.FormatBool(qualityFollowUpIndicator) +
						", QualityNotes = '" + qualityNotes.Replace("'","''") +
						"' WHERE RecID = " + recID;
					command.ExecuteNonQuery();
                    // The logged text is the UPDATE statement just run, tagged with the encounter.
                    Activity.LogDatabaseActivity(Activity.ActivityType.Database.DatabaseUpdate, command, command.CommandText.ToString(), encounter.ToString().Replace("'", "''"));
                }
			}
			
			// Children are saved after the parent row, using the same command and the final recID,
			// so a newly inserted record passes its fresh key to every list.
			if (cDIQueries != null)
			{
				cDIQueries.Save(command, databaseType, recID, userName);
			}

			if (followUpReviews != null)
			{
				followUpReviews.Save(command, databaseType, recID, userName);
			}
			
			if (qualityQueries != null)
			{
				qualityQueries.Save(command, databaseType, recID, userName);
			}

			if (qualityFollowUpReviews != null)
			{
				qualityFollowUpReviews.Save(command, databaseType, recID, userName);
			}
		}
		
		/// <summary>
		/// Delete method.
		/// </summary>
		/// <param name="command">OleDbCommand object</param>
		public override void Delete(OleDbCommand command, DatabaseType databaseType, string userName)
		{
			// The row is deleted by key only if the base class does not treat the record as new;
			// the child lists below are handled either way.
			if (!IsNewObject())
			{
				command.CommandText = "DELETE FROM CDI WHERE RecID = " + recID;
				command.ExecuteNonQuery();
                Activity.LogDatabaseActivity(Activity.ActivityType.Database.DatabaseDelete, command, command.CommandText.ToString(), encounter.ToString().Replace("'", "''"));
			}

			// Only child lists that have been loaded are deleted here; lists never read through
			// their properties are not touched by this method.
			if (cDIQueries != null)
			{
				cDIQueries.Delete(command, databaseType, userName);
			}

			if (followUpReviews != null)
			{
				followUpReviews.Delete(command, databaseType, userName);
			}

			if (qualityQueries != null)
			{
				qualityQueries.Delete(command, databaseType, userName);
			}

			if (qualityFollowUpReviews != null)
			{
				qualityFollowUpReviews.Delete(command, databaseType, userName);
			}
		}

        #endregion

        #region Methods

		/// <summary>
		/// Returns a singel DateTime value used when checking against multiple factors.
		/// </summary>
		/// <returns>
		/// DateTime objkect
		/// </returns>
        public DateTime GetVersionDate() 
        {
            // Defaults to now when none of the record's dates is set.
            DateTime versionDate = DateTime.Now;

            // The first set date in this order wins: discharge, CDS review, coder review, quality
            // concurrent, quality retrospective, then admit. For example, with no discharge date
            // but both review dates set, the CDS review date is used even if the coder review came
            // later.
            if (discharged > new DateTime(1900, 1, 1)) 
            {
                versionDate = discharged;
            }
			else if (cDSReview > new DateTime(1900, 1, 1))
			{
				versionDate = cDSReview;
			}
			else if (coderReviewDate > new DateTime(1900, 1, 1))
			{
				versionDate = coderReviewDate;
			}
			else if (qualityConcurrentReviewDate > new DateTime(1900, 1, 1))
			{
				versionDate = qualityConcurrentReviewDate;
			}
			else if (qualityRetroReviewDate > new DateTime(1900, 1, 1))
			{
				versionDate = qualityRetroReviewDate;
			}
			else if (admitted > new DateTime(1900, 1, 1))
			{
				versionDate = admitted;
			}

			return versionDate;
        }
        
        /// <summary>
        /// Recalculates the 4 different RWs based on combination of DRG and severity level
        /// </summary>
        public void RecalculateWeights()
        {
			// One version date and DRG system are resolved, and all four weights are looked up
			// against that same system.
			DateTime versionDate = GetVersionDate();
            int drgSystemID = DRGSystem.GetDRGSystemID(dbAccess, facilityRecID, insuranceRecID, versionDate);
			// Assigning through the properties rather than the fields lets a changed weight raise
			// ItemChanged. The payment DRG has no weight field and is not recalculated.
			RW_Initial = DRG.GetRW(dbAccess, drgSystemID, dRGInitial, level_Working);
			RW_CDS = DRG.GetRW(dbAccess, drgSystemID, dRGCDS, level_CDS);
			RW_Coder = DRG.GetRW(dbAccess, drgSystemID, dRGCoder, level_Coder);
			RW_Final = DRG.GetRW(dbAccess, drgSystemID, dRGFinal, level_Final);
        }

        /// <summary>
        /// Checks if the DRGnSoi combination is a valid one
        /// </summary>
        /// <param name="drgValue">string of the DRG value: XYYZ. XYY = DRG, Z=SOI</param>
        /// <param name="soi">Separately stored "extracted" SOI Value</param>
        /// <returns>Boolean of valid or invalid result</returns>

        private bool isDRGValid(string drgValue, int soi)
        {
			// An empty code with severity 0 counts as valid without a query; an empty code with a
			// nonzero severity still goes to the database check.
			if ((drgValue == "") && (soi == 0))
			{
				return true;
			}
			// The version date and DRG system are resolved again on each call, so Validate does
			// one system lookup for each of its five DRG checks.
			DateTime versionDate = GetVersionDate();
			int drgSystemID = DRGSystem.GetDRGSystemID(dbAccess, facilityRecID, insuranceRecID, versionDate);
			return DRG.isValidDRG(dbAccess, drgSystemID, drgValue, soi);
        }
        		
		public override bool IsChanged()
		{
			// ItemChanged alone answers true at once; otherwise the record counts as changed if
			// any loaded child list reports a change.
			bool changed = false;

			if (ItemChanged) 
			{
				changed = true;
				return changed;
			}

			if (cDIQueries != null)
			{
				if (cDIQueries.IsChanged())
				{
					changed = true;
				}
			}

			if (followUpReviews != null)
			{
				if (followUpReviews.IsChanged())
				{
					changed = true;
				}
			}
			
			if (qualityQueries != null)
			{
				if (qualityQueries.IsChanged())
				{
					changed = true;
				}
			}

			if (qualityFollowUpReviews != null)
			{
				if (qualityFollowUpReviews.IsChanged())
				{
					changed = true;
				}
			}

			return changed;
		}

		/// <summary>
		/// The snapshot copies scalar values. For the child collections it copies references only,
		/// so restoring brings back the same list objects, not their earlier contents.
		/// </summary>
		protected override void BackUpValues() 
		{
			recIDOld = recID;
			medicalRecordNumberOld = medicalRecordNumber;
			patientLastNameOld = patientLastName;
			admittedOld = admitted;
			dischargedOld = discharged;
			dRGInitialOld = dRGInitial;
			dRGCoderOld = dRGCoder;
			cDSReviewOld = cDSReview;
			coderReviewDateOld = coderReviewDate;
			dRGFinalOld = dRGFinal;
			notesOld = notes;
			encounterOld = encounter;
			rW_InitialOld = rW_Initial;
			rW_CoderOld = rW_Coder;
			rW_FinalOld = rW_Final;
			level_WorkingOld = level_Working;
			level_CoderOld = level_Coder;
			level_FinalOld = level_Final;
			facilityRecIDOld = facilityRecID;
			insuranceRecIDOld = insuranceRecID;
			physicianRecIDOld = physicianRecID;
			patientCareUnitRecIDOld = patientCareUnitRecID;
			cDSRecIDOld = cDSRecID;
			// The cached names are backed up with their keys so that the name setters' comparisons
			// start from the loaded state.
			cDSTextOld = cDSText;
			coderRecIDOld = coderRecID;
			coderTextOld = coderText;
			importDateOld = importDate;
			cDIQueriesOld = cDIQueries;
			followUpReviewsOld = followUpReviews;
			dRGCDSOld  = dRGCDS;
			level_CDSOld = level_CDS;
			rW_CDSOld = rW_CDS;
			billingImportDateOld = billingImportDate;
			dRGPaymentOld = dRGPayment;
			level_PaymentOld = level_Payment;
			paymentDateOld = paymentDate;
			paymentAmountOld = paymentAmount;
			paymentImportDateOld = paymentImportDate;
			qualityConcurrentReviewDateOld = qualityConcurrentReviewDate;
			qualityConcurrentReviewerRecIDOld = qualityConcurrentReviewerRecID;
			qualityConcurrentReviewerTextOld = qualityConcurrentReviewerText;
			qualityRetroReviewDateOld = qualityRetroReviewDate;
			qualityRetroReviewerRecIDOld = qualityRetroReviewerRecID;
			qualityRetroReviewerTextOld = qualityRetroReviewerText;
			qualityFollowUpIndicatorOld = qualityFollowUpIndicator;
			qualityNotesOld = qualityNotes;
			qualityQueriesOld = qualityQueries;
			followUpReviewsOld = followUpReviews;
		}

		/// <summary>
		/// Puts every snapshotted field back, including recID and the child list references; it
		/// does not reset ItemChanged.
		/// </summary>
		public override void RestoreValues() 
		{
			recID = recIDOld;
			medicalRecordNumber = medicalRecordNumberOld;
			patientLastName = patientLastNameOld;
			admitted = admittedOld;
			discharged = dischargedOld;
			dRGInitial = dRGInitialOld;
			dRGCoder = dRGCoderOld;
			cDSReview = cDSReviewOld;
			coderReviewDate = coderReviewDateOld;
			dRGFinal = dRGFinalOld;
			notes = notesOld;
			encounter = encounterOld;
			rW_Initial = rW_InitialOld;
			rW_Coder = rW_CoderOld;
			rW_Final = rW_FinalOld;
			level_Working = level_WorkingOld;
			level_Coder = level_CoderOld;
			level_Final = level_FinalOld;
			facilityRecID = facilityRecIDOld;
			insuranceRecID = insuranceRecIDOld;
			physicianRecID = physicianRecIDOld;
			patientCareUnitRecID = patientCareUnitRecIDOld;
			cDSRecID = cDSRecIDOld;
			cDSText = cDSTextOld;
			coderRecID = coderRecIDOld;
			coderText = coderTextOld;
			importDate = importDateOld;
			cDIQueries = cDIQueriesOld;
			followUpReviews = followUpReviewsOld;
			dRGCDS = dRGCDSOld;
			level_CDS = level_CDSOld;
			rW_CDS = rW_CDSOld;
			billingImportDate = billingImportDateOld;
			dRGPayment = dRGPaymentOld;
			level_Payment = level_PaymentOld;
			paymentDate = paymentDateOld;
			paymentAmount = paymentAmountOld;
			paymentImportDate = paymentImportDateOld;
			qualityConcurrentReviewDate = qualityConcurrentReviewDateOld;
			qualityConcurrentReviewerRecID = qualityConcurrentReviewerRecIDOld;
			qualityConcurrentReviewerText = qualityConcurrentReviewerTextOld;
			qualityRetroReviewDate = qualityRetroReviewDateOld;
			qualityRetroReviewerRecID = qualityRetroReviewerRecIDOld;
			qualityRetroReviewerText = qualityRetroReviewerTextOld;
			qualityFollowUpIndicator = qualityFollowUpIndicatorOld;
			qualityNotes = qualityNotesOld;
			qualityQueries = qualityQueriesOld;
			followUpReviews = followUpReviewsOld;
		}

		/// <summary>
		/// Raised by the CDI query list subscribed in the CDIQueries getter; any list change marks
		/// this record changed.
		/// </summary>
		private void cDIQueries_BusinessObjectListChanged(object sender, EventArgs e)
		{
			ItemChanged = true;
		}

		private void followUpReviews_BusinessObjectListChanged(object sender, EventArgs e)
		{
			ItemChanged = true;
		}
		
		private void qualityQueries_BusinessObjectListChanged2(object sender, EventArgs e)
		{
			ItemChanged = true;
		}
		/// <summary>
		/// Wired in the QualityFollowUpReviews getter; marks this record changed whenever that list
		/// changes.
		/// </summary>
		private void qualityFollowUpReviews_BusinessObjectListChanged3(object sender, EventArgs e)
		{
			ItemChanged = true;
		}

		#endregion

        #region StaticMethods
		/// <summary>
		/// Looks up an encounter at a facility without needing a loaded record.
		/// </summary>
		public static int EncounterExistsIndicator(DatabaseAccess dbAccess, string encounter, int facilityRecID)
		{
			int encounterExistsIndicator = 0;
			// Unlike the duplicate check in Validate, no RecID is excluded, so a saved record's
			// own row is found too.
			string encounterExists = dbAccess.ExecuteScalar("SELECT RecID FROM CDI WHERE FacilityRecID = " +
				facilityRecID + " AND Encounter = '" + encounter.Replace("'","''") + "'");
			// Returns the RecID of the matching row, or 0 when the lookup comes back empty.
			encounterExistsIndicator = (encounterExists == "") ? 0 : 
				Convert.ToInt32(encounterExists);
			return encounterExistsIndicator;
		}
		#endregion
	}
}
