/*
 * Holds one row of the Weights_CMI table as an editable object: a DRG code, a payer group, case
 * and charge figures, a relative weight, and an effective-to-end date range. It can be filled from
 * values passed in, loaded by record key, or looked up by DRG, an insurance record's pay level and
 * a date that falls inside the row's range. Each property setter compares the new value with a
 * snapshot taken by BackUpValues and flags the item as changed. Save writes an INSERT or UPDATE
 * only when that flag is set, and RestoreValues copies the snapshot back. Delete sets the Inactive
 * column instead of removing the row.
 */
using System;
using System.Data.OleDb;
using VELLETRA.Data;
using VELLETRA.Collections;

namespace VELLETRA.CDIMonitorObjects
{
	/// <summary>
	/// Summary description for CMIWeight.
	/// This class represents the DB table - Weights_CMI 
	/// </summary>
    public class CMIWeight : BaseItem
	{
		// The parent id of this object
		private int parentID;
		// This object's properties
		private int recID, recIDOld;
		/// <summary>
		/// Each field has an ...Old twin that BackUpValues fills and RestoreValues reads back;
		/// setters compare against the twin to decide whether the item changed. Strings start
		/// empty, which Validate treats as not entered.
		/// </summary>
		private string dRG = "", dRGOld = "";
		/// <summary>
		/// Validate accepts only 1 through 6 here; the DRG lookup constructor fills it from the
		/// insurance record's Pay_Level and uses 0 when that value is empty.
		/// </summary>
		private int payer_Group, payer_GroupOld;
		private float cases, casesOld;
		private float avg_Charge, avg_ChargeOld;
		/// <summary>
		/// Exposed through the RW property and written to the Weight column; Validate treats
		/// exactly 0 as not entered.
		/// </summary>
		private float weight, weightOld;
		private string version = "", versionOld  = "";
		/// <summary>
		/// The year-1900 date in both date initializers marks "no date": the loaders substitute it
		/// for NULL columns, and Validate reports a missing date while it is still present.
		/// </summary>
		private DateTime effective_Date = new DateTime(1900, 1, 1), effective_DateOld = new DateTime(1900, 1, 1);
		private string potentialDRG = "", potentialDRGOld = "";
		private float potentialRW, potentialRWOld;
		private string description = "", descriptionOld = "";
		/// <summary>
		/// The loaders have no NULL substitute for this field, so a NULL Inactive column leaves it
		/// at its default of false.
		/// </summary>
		private bool inactive, inactiveOld;
		private DateTime end_Date = new DateTime(1900, 1, 1), end_DateOld = new DateTime(1900, 1, 1); 

        #region Constructor(s)

        /// <summary>
        /// Constructs this object
        /// </summary>
        public CMIWeight():base()
		{
		}
		
		/// <summary>
		/// Constructs this object with the passed parentID
		/// </summary>
		/// <param name="parentID"></param>
		public CMIWeight(int parentID)
		{
			// The passed parentID is stored as this object's parent.
			this.parentID = parentID;
		}
		
		/// <summary>
		/// Constructs this object with the passed params
		/// </summary>
		/// <param name="recID"></param>
		/// <param name="dRG"></param>
		/// <param name="payer_Group"></param>
		/// <param name="cases"></param>
		/// <param name="avg_Charge"></param>
		/// <param name="weight"></param>
		/// <param name="version"></param>
		/// <param name="effective_Date"></param>
		/// <param name="potentialDRG"></param>
		/// <param name="potentialRW"></param>
		/// <param name="description"></param>
		/// <param name="inactive"></param>
		/// <param name="end_Date"></param>
		public CMIWeight(int recID, string dRG, int payer_Group, float cases, float avg_Charge, float weight, string version, DateTime effective_Date, string potentialDRG, float potentialRW, string description, bool inactive, DateTime end_Date)
		{
			// Stores the values as given without touching the database; no dbAccess is set and
			// parentID keeps its default of 0.
			this.recID = recID;
			this.dRG = dRG;
			this.payer_Group = payer_Group;
			this.cases = cases;
			this.avg_Charge = avg_Charge;
			this.weight = weight;
			this.version = version;
			this.effective_Date = effective_Date;
			this.potentialDRG = potentialDRG;
			this.potentialRW = potentialRW;
			this.description = description;
			this.inactive = inactive;
			this.end_Date = end_Date;
		}


        /// <summary>
        /// Constructs this object with the dbAccess object. Sets the parentId to 0 as it is not passed
        /// </summary>
        /// <param name="dbAccess"></param>
        public CMIWeight(DatabaseAccess dbAccess)
            : base(dbAccess)
        {
            // The DatabaseAccess reference is kept on this object as well as passed to the base
            // constructor.
            this.dbAccess = dbAccess;
            this.parentID = 0;
        }

        /// <summary>
        /// Constructs this object with the CMIWeight id and the dbAccess obejct passed
        /// </summary>
        /// <param name="cmiWeightID"></param>
        /// <param name="dbAccess"></param>
        public CMIWeight(int cmiWeightID, DatabaseAccess dbAccess)
            : base(dbAccess)
        {
            // recID is kept even when no row matches; in that case every other field keeps its
            // initializer value.
            this.dbAccess = dbAccess;

            // Get our keys in
            this.recID = cmiWeightID;

            // Get the list
            OleDbDataReader dr = this.dbAccess.ExecuteDataReader(
                "SELECT DRG, Payer_Group, Cases, Avg_Charge, Weight, Version, Effective_Date, PotentialDRG, PotentialRW, Description, Inactive, End_Date FROM Weights_CMI WHERE RecID = " + this.recID.ToString());

            // If a row was found
            if (dr.HasRows)
            {
                // Get the first row
                dr.Read();

                // DRG
                int i = 0;
                // Columns are read by position, so i must follow the SELECT list: DRG is 0,
                // Payer_Group 1, and so on up to End_Date at 11. Adding or reordering a column in
                // the query means shifting every index after it. Fields are assigned directly, not
                // through the properties, so loading never sets ItemChanged.
                if (dr[i].GetType() == typeof(System.DBNull))
                    this.dRG = "";
                else
                    this.dRG = dr.GetString(i);
                i++;

                // Payer Group
                if (dr[i].GetType() == typeof(System.DBNull))
                    this.payer_Group = 0;
                else
                    this.payer_Group = Convert.ToInt32(dr[i].ToString());
                // The value goes through its string form, so any integer column width works; text
                // with a fractional part such as 2.5 would make Convert.ToInt32 throw a
                // FormatException.
                i++;

                // Cases
                if (dr[i].GetType() == typeof(System.DBNull))
                    this.cases = 0;
                else
                    this.cases = Convert.ToSingle(dr[i].ToString());
                // Converting through the string form lets a decimal or double column both end up
                // as a float.
                i++;

                //Avg Charge
                if (dr[i].GetType() == typeof(System.DBNull))
                    this.avg_Charge = 0;
                else
                    this.avg_Charge = Convert.ToSingle(dr[i].ToString());
                i++;

                // Weight
                if (dr[i].GetType() == typeof(System.DBNull))
                    this.weight = 0;
                else
                    this.weight = Convert.ToSingle(dr[i].ToString());
                i++;

                // Version
                if (dr[i].GetType() == typeof(System.DBNull))
                    this.version = "";
                else
                    this.version = dr.GetString(i);
                i++;

                // Effective Date
                if (dr[i].GetType() == typeof(System.DBNull))
                    this.effective_Date = new DateTime(1900, 1, 1);
                else
                    this.effective_Date = dr.GetDateTime(i);
                i++;

                // Potential DRG
                if (dr[i].GetType() == typeof(System.DBNull))
                    this.potentialDRG = "";
                else
                    this.potentialDRG = dr.GetString(i);
                i++;

                // Potential Weight
                if (dr[i].GetType() == typeof(System.DBNull))
                    this.potentialRW = 0;
                else
                    this.potentialRW = Convert.ToSingle(dr[i].ToString());
                i++;

                // Description
                if (dr[i].GetType() == typeof(System.DBNull))
                    this.description = "";
                else
                    this.description = dr.GetString(i);
                i++;

                // Inactive
                if (dr[i].GetType() != typeof(System.DBNull))
                    this.inactive = dr.GetBoolean(i);
                // Only assigned when the column is not NULL; otherwise the field stays false for a
                // freshly built object.
                i++;

                // End Date
                if (dr[i].GetType() == typeof(System.DBNull))
                    this.end_Date = new DateTime(1900, 1, 1);
                else
                    this.end_Date = dr.GetDateTime(i);
                i++;
            }

            // Close the reader
            dr.Close();
        }


        /// <summary>
        /// Constructs this object with the (the drg, a version date, the insuranceRecID) and the dbAccess obejct passed.
        /// </summary>
        /// <param name="drg"></param>
        /// <param name="versionDate"></param>
        /// <param name="insuranceRecID"></param>
        /// <param name="dbAccess"></param>
        public CMIWeight(string drg, DateTime versionDate, int insuranceRecID, DatabaseAccess dbAccess)
            : base(dbAccess)
        {
            // Finds the weight row that applies to a DRG for a given insurance record on a given
            // date.
            this.dbAccess = dbAccess;
            // Assigning the field directly bypasses the DRG setter, so this lookup does not set
            // ItemChanged.
            this.dRG = drg;

            // The insurance record's Pay_Level picks the payer group. An empty result becomes
            // payer group 0; any other text must parse as an integer or Convert.ToInt32 throws.
            string payGroup = this.dbAccess.ExecuteScalar("SELECT Pay_Level FROM Insurance WHERE RecID = " + insuranceRecID.ToString());
            // The group read here is used in the query and is stored in payer_Group.
            int payerGroup = (payGroup == "" ? 0 : Convert.ToInt32(payGroup));
            // payer_Group keeps the group used in the query even when no weight row is found.
            this.payer_Group = payerGroup;
            
            // Get the list
            OleDbDataReader dr = this.dbAccess.ExecuteDataReader(
                "SELECT RecID, Cases, Avg_Charge, Weight, Version, Effective_Date, PotentialDRG, PotentialRW, Description, Inactive, End_Date " +
                "FROM Weights_CMI " +
                "WHERE DRG = '" + this.DRG.Replace("'", "''") + "' AND Payer_Group = " + payerGroup + " AND Effective_Date <= " + this.dbAccess.FormatDate(versionDate) + " AND End_Date >= " + this.dbAccess.FormatDate(versionDate));

            // If a row was found
            if (dr.HasRows)
            {
                // The date test is inclusive at both ends, so a versionDate equal to
                // Effective_Date or End_Date still matches. If several rows cover that date, only
                // the first row the reader returns is used.
                dr.Read();

                // This query starts with RecID and leaves out DRG and Payer_Group, which are
                // already known, so the positions differ from the key constructor: RecID is 0,
                // Cases 1, and End_Date 10.
                int i = 0;
                // When no row matches, this whole block is skipped: recID stays 0 while dRG and
                // payer_Group hold the lookup inputs.
                if (dr[i].GetType() == typeof(DBNull))
                    this.recID = 0;
                else
                    this.recID = Convert.ToInt32(dr[i].ToString());
                i++;

                // Cases
                if (dr[i].GetType() == typeof(System.DBNull))
                    this.cases = 0;
                else
                    this.cases = Convert.ToSingle(dr[i].ToString());
                i++;

                //Avg Charge
                if (dr[i].GetType() == typeof(System.DBNull))
                    this.avg_Charge = 0;
                else
                    this.avg_Charge = Convert.ToSingle(dr[i].ToString());
                i++;

                // Weight
                if (dr[i].GetType() == typeof(System.DBNull))
                    this.weight = 0;
                else
                    this.weight = Convert.ToSingle(dr[i].ToString());
                i++;

                // Version
                if (dr[i].GetType() == typeof(System.DBNull))
                    this.version = "";
                else
                    this.version = dr.GetString(i);
                i++;

                // Effective Date
                if (dr[i].GetType() == typeof(System.DBNull))
                    this.effective_Date = new DateTime(1900, 1, 1);
                else
                    this.effective_Date = dr.GetDateTime(i);
                i++;

                // Potential DRG
                if (dr[i].GetType() == typeof(System.DBNull))
                    this.potentialDRG = "";
                else
                    this.potentialDRG = dr.GetString(i);
                i++;

                // Potential Weight
                if (dr[i].GetType() == typeof(System.DBNull))
                    this.potentialRW = 0;
                else
                    this.potentialRW = Convert.ToSingle(dr[i].ToString());
                i++;

                // Description
                if (dr[i].GetType() == typeof(System.DBNull))
                    this.description = "";
                else
                    this.description = dr.GetString(i);
                i++;

                // Inactive
                if (dr[i].GetType() != typeof(System.DBNull))
                    this.inactive = dr.GetBoolean(i);
                i++;

                // End Date
                if (dr[i].GetType() == typeof(System.DBNull))
                    this.end_Date = new DateTime(1900, 1, 1);
                else
                    this.end_Date = dr.GetDateTime(i);
                i++;
            }

            // Close the reader
            dr.Close();
        }
        #endregion

        #region Public methods
        /// <summary>
        /// There is no setter; recID changes only when loaded, when Save reads back the key of an
        /// inserted row, or when RestoreValues runs.
        /// </summary>
        public int RecID
		{
			get{return recID;}
		}
		public string DRG
		{
			get{return dRG;}
			// Each setter stores the value first and then compares it with the backed-up copy. The
			// flag is only ever set, never cleared, so changing a value and changing it back still
			// leaves ItemChanged true; for example, RW set from 1.2 to 1.5 and back to 1.2 still
			// leads Save to issue an UPDATE.
			set
			{
				dRG = value;
				if (dRG != dRGOld)
					ItemChanged = true;
			}
		}
		public int PayerGroup
		{
			get{return payer_Group;}
			set
			{
				payer_Group = value;
				if (payer_Group != payer_GroupOld)
					ItemChanged = true;
			}
		}
		public float Cases
		{
			get{return cases;}
			set
			{
				cases = value;
				if (cases != casesOld)
					ItemChanged = true;
			}
		}
		public float Avg_Charge
		{
			get{return avg_Charge;}
			set
			{
				avg_Charge = value;
				if (avg_Charge != avg_ChargeOld)
					ItemChanged = true;
			}
		}
		/// <summary>
		/// RW reads and writes the weight field, which Save stores in the Weight column.
		/// </summary>
		public float RW
		{
			get{return weight;}
			set
			{
				weight = value;
				if (weight != weightOld)
					ItemChanged = true;
			}
		}
		public string Version
		{
			get{return version;}
			set
			{
				version = value;
				if (version != versionOld)
					ItemChanged = true;
			}
		}
		public DateTime EffectiveDate
		{
			get{return effective_Date;}
			set
			{
				effective_Date = value;
				if (effective_Date != effective_DateOld)
					ItemChanged = true;
			}
		}
		public string PotentialDRG
		{
			get{return potentialDRG;}
			set
			{
				potentialDRG = value;
				if (potentialDRG != potentialDRGOld)
					ItemChanged = true;
			}
		}
		public float PotentialRW
		{
			get{return potentialRW;}
			set
			{
				potentialRW = value;
				if (potentialRW != potentialRWOld)
					ItemChanged = true;
			}
		}
		public string Description
		{
			get{return description;}
			set
			{
				description = value;
				if (description != descriptionOld)
					ItemChanged = true;
			}
		}
		public bool Inactive
		{
			get{return inactive;}
			set
			{
				inactive = value;
				if (inactive != inactiveOld)
					ItemChanged = true;
			}
		}
		/// <summary>
		/// The DRG lookup constructor matches rows whose End_Date is on or after the requested
		/// date.
		/// </summary>
		public DateTime EndDate
		{
			get{return end_Date;}
			set
			{
				end_Date = value;
				if (end_Date != end_DateOld)
					ItemChanged = true;
			}
		}
		#endregion

        #region Public BaseItem methods
        /// <summary>
        /// Checks the properties for valid data.
        /// </summary>
        /// <returns></returns>
        public override bool Validate()
        {
            bool isValid = true;

            // Error is cleared first, and each failed check appends its own line, so one call can
            // report several problems; isValid ends false if any check fails.
            this.Error = "";

            if (this.dRG == "")
            {
                this.Error += "Please enter a DRG.\n";
                isValid = false;
            }

            // The range is inclusive: 1 and 6 pass, 0 and 7 fail.
            if (this.payer_Group < 1 || this.payer_Group > 6)
            {
                this.Error += "Please enter a Payer Group between 1 and 6.\n";
                isValid = false;
            }

            // Only an exact zero fails this check; a negative weight passes it.
            if (this.weight == 0)
            {
                this.Error += "Please enter a Relative Weight.\n";
                isValid = false;
            }

            // This compares against the same placeholder the loaders use for NULL, so a date
            // loaded from a NULL column counts as not entered.
            if (this.effective_Date == new DateTime(1900, 1, 1))
            {
                this.Error += "Please enter an Effective Date.\n";
                isValid = false;
            }

            if (this.end_Date == new DateTime(1900, 1, 1))
            {
                this.Error += "Please enter an End Date.\n";
                isValid = false;
            }

            if (this.description == "")
            {
                this.Error += "Please enter a Description.\n";
                isValid = false;
            }

            return isValid;
        }

        /// <summary>
        /// Gets this objects unique identifier
        /// </summary>
        /// <returns></returns>
        protected override int GetObjectID()
        {
            // The base class receives recID through this method; it is 0 until a row is loaded or
            // inserted.
            return this.recID;
        }

        /// <summary>
        /// Gets this objects parent id
        /// </summary>
        /// <returns></returns>
        public override int GetParentID()
        {
            return this.parentID;
        }

        /// <summary>
        /// Sets this objects parent ID
        /// </summary>
        /// <param name="parentID"></param>
        public override void SetParentID(int parentID)
        {
            this.parentID = parentID;
        }

        /// <summary>
        /// Saves this row's data to the database
	    /// Uses the passed OleDbCommand
        /// If it's a new row, the new key is read back
        /// </summary>
        /// <param name="command">An OleDbCommand object that will be used to access the DB</param>
	    /// <param name="databaseType">The database type (Access vs SQLServer) being used</param>
	    /// <param name="userName">The current active user name</param>        
        public override void Save(OleDbCommand command, DatabaseType databaseType, string userName)
        {
            // Nothing is written unless a setter flagged a change, so an object that was built or
            // loaded but never edited sends no SQL.
            if (ItemChanged == true)
            {
                // IsNewObject comes from the base class and decides between INSERT and UPDATE.
                if (IsNewObject() == true)
                {
                    // Insert
                    command.CommandText = "INSERT INTO Weights_CMI(DRG, Payer_Group, Cases, Avg_Charge, Weight, Version, Effective_Date, PotentialDRG, PotentialRW, Description, Inactive, End_Date) " +
                        "VALUES('" + this.dRG.Replace("'", "''") + "', " + this.payer_Group + ", " + this.cases.ToString(System.Globalization.CultureInfo.InvariantCulture) + ", " + this.avg_Charge.ToString(System.Globalization.CultureInfo.InvariantCulture) + ", " + this.weight.ToString(System.Globalization.CultureInfo.InvariantCulture) + ", '" + this.version.Replace("'", "''") + "', " + 
                        DatabaseAccess.FormatDate(this.effective_Date, databaseType) + ", '" + this.potentialDRG.Replace("'", "''") + "', " + this.potentialRW.ToString(System.Globalization.CultureInfo.InvariantCulture) + ", '" + this.description.Replace("'", "''") + "', " + 
                        DatabaseAccess.FormatBool(this.inactive, databaseType) + ", " + DatabaseAccess.FormatDate(this.end_Date, databaseType) + ")";
                    // Single quotes in text values are doubled, so a description such as it's
                    // becomes it''s inside the literal. Floats use InvariantCulture, so the
                    // decimal separator is always a dot: a weight of 1.5 is written as 1.5, not
                    // 1,5, which would split into two entries of the VALUES list. Dates and the
                    // boolean go through FormatDate and FormatBool with databaseType.
                    command.ExecuteNonQuery();
                    // The insert text is copied before CommandText is replaced by the identity
                    // query, so the activity log records the INSERT and not SELECT @@IDENTITY.
                    string insertText = command.CommandText;

                    // Also set the key
                    command.CommandText = "SELECT @@IDENTITY";
                    // SELECT @@IDENTITY runs on the same command, and so on the same connection,
                    // right after the insert. It returns the key generated there, which then
                    // replaces recID.
                    this.recID = Convert.ToInt32(command.ExecuteScalar());

                    Activity.LogDatabaseActivity(Activity.ActivityType.Database.DatabaseInsert, command, insertText);
                }
                else
                {
                    // Update
                    command.CommandText = "UPDATE Weights_CMI SET DRG = '" + this.dRG.Replace("'", "''") + "', Payer_Group = " + this.payer_Group + ", Cases = " + this.cases.ToString(System.Globalization.CultureInfo.InvariantCulture) + 
                        ", Avg_Charge = " + this.avg_Charge.ToString(System.Globalization.CultureInfo.InvariantCulture) + ", Weight = " + this.weight.ToString(System.Globalization.CultureInfo.InvariantCulture) + ", Version = '" + this.version.Replace("'", "''") + "', Effective_Date = " + 
                        DatabaseAccess.FormatDate(this.effective_Date, databaseType) + ", PotentialDRG = '" + this.potentialDRG.Replace("'", "''") + "', PotentialRW = " + this.potentialRW.ToString(System.Globalization.CultureInfo.InvariantCulture) + 
                        ", Description = '" + this.description.Replace("'", "''") + "', Inactive = " + DatabaseAccess.FormatBool(this.inactive, databaseType) + ", End_Date = " + 
                        DatabaseAccess.FormatDate(this.end_Date, databaseType) + " WHERE RecID = " + this.recID;
                    // The WHERE clause uses recID, so an update never changes the row key itself.
                    command.ExecuteNonQuery();

                    Activity.LogDatabaseActivity(Activity.ActivityType.Database.DatabaseUpdate, command, command.CommandText.ToString());

                }
            }
        }

        /// <summary>
        /// Marks this row as inactive in the database
	    /// Uses the passed OleDbCommand
        /// </summary>
        /// <param name="command">An OleDbCommand object that will be used to access the DB</param>
	    /// <param name="databaseType">The database type (Access vs SQLServer) being used</param>
	    /// <param name="userName">The current active user name</param>        
        public override void Delete(OleDbCommand command, DatabaseType databaseType, string userName)
        {
            // A new object has no row yet, so nothing is sent.
            if (!this.IsNewObject())
            {
                // The row stays in Weights_CMI with Inactive set to true, and the action is logged
                // as an update. The in-memory inactive field and ItemChanged are not changed here.
                command.CommandText = "UPDATE Weights_CMI SET Inactive = " + DatabaseAccess.FormatBool(true, databaseType) + " WHERE RecID = " + this.recID;
                command.ExecuteNonQuery();

                Activity.LogDatabaseActivity(Activity.ActivityType.Database.DatabaseUpdate, command, command.CommandText.ToString());
            }
        }

        /// <summary>
        /// Checks if this object has been changed and is in need of saving
        /// </summary>
        /// <returns></returns>
        public override bool IsChanged()
        {
            return this.ItemChanged;
        }

        /// <summary>
        /// Backs up this objects data
        /// </summary>
        protected override void BackUpValues()
        {
            // This takes the snapshot that the setters compare against and that RestoreValues
            // copies back. Every field with an ...Old twin is included; parentID is not.
            this.recIDOld = this.recID;
            this.dRGOld = this.dRG;
            this.payer_GroupOld = this.payer_Group;
            this.casesOld = this.cases;
            this.avg_ChargeOld = this.avg_Charge;
            this.weightOld = this.weight;
            this.versionOld = this.version;
            this.effective_DateOld = this.effective_Date;
            this.potentialDRGOld = this.potentialDRG;
            this.potentialRWOld = this.potentialRW;
            this.descriptionOld = this.description;
            this.inactiveOld = this.inactive;
            this.end_DateOld = this.end_Date;
        }

        /// <summary>
        /// Restores this objects data
        /// </summary>
        public override void RestoreValues()
        {
            // Every field is put back from the snapshot, including recID, but ItemChanged is left
            // as it is.
            this.recID = this.recIDOld;
            this.dRG = this.dRGOld;
            this.payer_Group = this.payer_GroupOld;
            this.cases = this.casesOld;
            this.avg_Charge = this.avg_ChargeOld;
            this.weight = this.weightOld;
            this.version = this.versionOld;
            this.effective_Date = this.effective_DateOld;
            this.potentialDRG = this.potentialDRGOld;
            this.potentialRW = this.potentialRWOld;
            this.description = this.descriptionOld;
            this.inactive = this.inactiveOld;
            this.end_Date = this.end_DateOld;
        }
        #endregion
    }
}
