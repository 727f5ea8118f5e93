/*
 * Holds one row of the Weight table as an editable item that tracks its own changes, and writes
 * that row back through a command the caller supplies. Each field has a twin ending in Old.
 * BackUpValues copies the current values into the twins, the setters compare against them to raise
 * ItemChanged, and RestoreValues copies them back. An instance is filled from explicit arguments,
 * from a row looked up by RecID, or from the row for a DRG whose date range covers a given date.
 * Save inserts or updates only when ItemChanged is set, and Delete marks the stored row inactive.
 */
using System;
using System.Data;
using System.Data.OleDb;
using VELLETRA.Collections;
using VELLETRA.Data;

namespace VELLETRA.CDIMonitorObjects
{
	public class CMSWeight : BaseItem
	{
		/// <summary>
		/// Parent link used by the base collection. It stays 0 unless SetParentID assigns another
		/// value.
		/// </summary>
		private int parentID = 0;
		private int recID;
		private int recIDOld;
		/// <summary>
		/// 1 January 1900 marks a date as not set. NULL dates load as this value, and Validate
		/// reports it as missing.
		/// </summary>
		private DateTime effectiveDate = new DateTime(1900,1,1);
		private DateTime effectiveDateOld = new DateTime(1900,1,1);
		private DateTime endDate = new DateTime(1900,1,1);
		private DateTime endDateOld = new DateTime(1900,1,1);
		private string version = "";
		private string versionOld = "";
		private string dRG = "";
		private string dRGOld = "";
		private string mDC = "";
		private string mDCOld = "";
		private bool medical;
		private bool medicalOld;
		private bool surgical;
		private bool surgicalOld;
		private string description = "";
		private string descriptionOld = "";
		private float rW = 0;
		private float rWOld = 0;
		private string potentialDRG = "";
		private string potentialDRGOld = "";
		private float potentialRW = 0;
		private float potentialRWOld = 0;
		private bool inactive;
		private bool inactiveOld;

		public CMSWeight()
		{}

		public CMSWeight(int parentID)
		{
			this.parentID = 0;
		}

		/// <summary>
		/// Copies each argument into its field unchanged, while parentID keeps its initial 0.
		/// </summary>
		public CMSWeight(int recID, DateTime effectiveDate, DateTime endDate, string version, string drg, string mdc, bool medical, bool surgical, string description, float rW, string potentialDRG, float potentialRW, bool inactive)
		{
			this.recID = recID;
			this.effectiveDate = effectiveDate;
			this.endDate = endDate;
			this.version = version;
			this.dRG = drg;
			this.mDC = mdc;
			this.medical = medical;
			this.surgical = surgical;
			this.description = description;
			this.rW = rW;
			this.potentialDRG = potentialDRG;
			this.potentialRW = potentialRW;
			this.inactive = inactive;
		}

		public CMSWeight(DatabaseAccess dbAccess)
		{
			this.dbAccess = dbAccess;
			this.parentID = 0;
		}

		public CMSWeight(int cmsWeightID, DatabaseAccess dbAccess)
		{
			this.dbAccess = dbAccess;
			this.recID = cmsWeightID;
			// If no row has this RecID, every field except recID keeps its default. The columns
			// are read in the order of this SELECT list.
			OleDbDataReader dr = this.dbAccess.ExecuteDataReader("SELECT RW, EffectiveDate, EndDate, Version, DRG, MDC, Medical, Surgical, Description, PotentialDRG, PotentialRW, Inactive FROM Weight WHERE RecID = " + this.recID.ToString());
			if (dr.HasRows)
			{
				dr.Read();
				int col = 0;
				this.rW = (dr[col].GetType() == typeof(DBNull)) ? 0 : Convert.ToSingle(dr[col].ToString());
				col++;
				this.effectiveDate = (dr[col].GetType() == typeof(DBNull)) ? new DateTime(1900,1,1) : dr.GetDateTime(col);
				col++;
				this.endDate = (dr[col].GetType() == typeof(DBNull)) ? new DateTime(1900,1,1) : dr.GetDateTime(col);
				col++;
				this.version = (dr[col].GetType() == typeof(DBNull)) ? "" : dr.GetString(col);
				col++;
				this.dRG = (dr[col].GetType() == typeof(DBNull)) ? "" : dr.GetString(col);
				col++;
				this.mDC = (dr[col].GetType() == typeof(DBNull)) ? "" : dr.GetString(col);
				col++;
				this.medical = (dr[col].GetType() == typeof(DBNull)) ? false : dr.GetBoolean(col);
				col++;
				this.surgical = (dr[col].GetType() == typeof(DBNull)) ? false : dr.GetBoolean(col);
				col++;
				this.description = (dr[col].GetType() == typeof(DBNull)) ? "" : dr.GetString(col);
				col++;
				this.potentialDRG = (dr[col].GetType() == typeof(DBNull)) ? "" : dr.GetString(col);
				col++;
				this.potentialRW = (dr[col].GetType() == typeof(DBNull)) ? 0 : Convert.ToSingle(dr[col].ToString());
				col++;
				this.inactive = (dr[col].GetType() == typeof(DBNull)) ? false : dr.GetBoolean(col);
				col++;


			}	
			dr.Close();
		}

		public CMSWeight(string drg, DateTime versionDate, DatabaseAccess dbAccess)
		{
			this.dbAccess = dbAccess;
			this.dRG = drg;
			// Selects the row for this DRG whose EffectiveDate to EndDate range includes
			// versionDate, inclusive at both ends. Doubling the quotes keeps a DRG such as A'B
			// inside the string literal.
			OleDbDataReader dr = this.dbAccess.ExecuteDataReader("SELECT RecID, RW, EffectiveDate, EndDate, Version, MDC, Medical, Surgical, Description, PotentialDRG, PotentialRW, Inactive FROM Weight WHERE DRG = '" + this.dRG.Replace("'", "''") + "' AND EffectiveDate <= " + this.dbAccess.FormatDate(versionDate) + " AND EndDate >= " + this.dbAccess.FormatDate(versionDate));
			if (dr.HasRows)
			{
				// Only the first matching row is read, so if two date ranges overlap, the result
				// depends on the order in which the database returns the rows.
				dr.Read();
				int col = 0;
				this.recID = dr.GetInt32(col++);
				this.rW = (dr[col].GetType() == typeof(DBNull)) ? 0 : Convert.ToSingle(dr[col].ToString());
				col++;
				this.effectiveDate = (dr[col].GetType() == typeof(DBNull)) ? new DateTime(1900,1,1) : dr.GetDateTime(col);
				col++;
				this.endDate = (dr[col].GetType() == typeof(DBNull)) ? new DateTime(1900,1,1) : dr.GetDateTime(col);
				col++;
				this.version = (dr[col].GetType() == typeof(DBNull)) ? "" : dr.GetString(col);
				col++;
				this.mDC = (dr[col].GetType() == typeof(DBNull)) ? "" : dr.GetString(col);
				col++;
				this.medical = (dr[col].GetType() == typeof(DBNull)) ? false : dr.GetBoolean(col);
				col++;
				this.surgical = (dr[col].GetType() == typeof(DBNull)) ? false : dr.GetBoolean(col);
				col++;
				this.description = (dr[col].GetType() == typeof(DBNull)) ? "" : dr.GetString(col);
				col++;
				this.potentialDRG = (dr[col].GetType() == typeof(DBNull)) ? "" : dr.GetString(col);
				col++;
				this.potentialRW = (dr[col].GetType() == typeof(DBNull)) ? 0 : Convert.ToSingle(dr[col].ToString());
				col++;
				this.inactive = (dr[col].GetType() == typeof(DBNull)) ? false : dr.GetBoolean(col);
				col++;
			}
			dr.Close();

		}

		public int RecID
		{
			get{return this.recID;}
		}

		public DateTime EffectiveDate
		{
			get{return this.effectiveDate;}
			// ItemChanged is only ever set in these setters, never cleared. Changing a value and
			// then putting the old one back still leaves the item marked as changed.
			set
			{
				this.effectiveDate = value;
				if (this.effectiveDate != this.effectiveDateOld)
					this.ItemChanged = true;
			}
		}

		public DateTime EndDate
		{
			get{return this.endDate;}
			set
			{
				this.endDate = value;
				if (this.endDate != this.endDateOld)
					this.ItemChanged = true;
			}
		}

		public string Version
		{
			get{return this.version;}
			set
			{
				this.version = value;
				if (this.version != this.versionOld)
					this.ItemChanged = true;
			}
		}

		public string DRG
		{
			get{return this.dRG;}
			set
			{
				this.dRG = value;
				if (this.dRG != this.dRGOld)
					this.ItemChanged = true;
			}
		}

		public string MDC
		{
			get{return this.mDC;}
			set
			{
				this.mDC = value;
				if (this.mDC != this.mDCOld)
					this.ItemChanged = true;
			}
		}

		public bool Medical
		{
			get{return this.medical;}
			set
			{
				// Assigning Medical, true or false, always clears Surgical, and the Surgical
				// setter does the reverse, so both flags can't be true after a setter runs. For
				// example, Medical = true followed by Surgical = true leaves Medical false. Only
				// the flag being assigned is compared against its Old twin.
				this.medical = value;
				this.surgical = false;
				if (this.medical != this.medicalOld)
					this.ItemChanged = true;
			}
		}

		public bool Surgical
		{
			get{return this.surgical;}
			set
			{
				this.surgical = value;
				this.medical = false;
				if (this.surgical != this.surgicalOld)
					this.ItemChanged = true;
			}
		}

		public string Description
		{
			get{return this.description;}
			set
			{
				this.description = value;
				if (this.description != this.descriptionOld)
					this.ItemChanged = true;
			}
		}

		public float RW
		{
			get{return this.rW;}
			set
			{
				this.rW = value;
				if (this.rW != this.rWOld)
					this.ItemChanged = true;
			}
		}

		public string PotentialDRG
		{
			get{return this.potentialDRG;}
			set
			{
				this.potentialDRG = value;
				if (this.potentialDRG != this.potentialDRGOld)
					this.ItemChanged = true;
			}
		}

		public float PotentialRW
		{
			get{return this.potentialRW;}
			set
			{
				this.potentialRW = value;
				if (this.potentialRW != this.potentialRWOld)
					this.ItemChanged = true;
			}
		}

		public bool Inactive
		{
			get{return this.inactive;}
			set
			{
				this.inactive = value;
				if (this.inactive != this.inactiveOld)
					this.ItemChanged = true;
			}
		}

		public override bool Validate()
		{
			// The checks run in order and their messages are appended with no separator. An item
			// with no dates, DRG "1234" and RW 0 gets four messages in one string: both dates, the
			// length rule and RW.
			bool itemValidates = true;
			this.Error = "";
			if (this.effectiveDate == new DateTime(1900,1,1))
			{
				this.Error = this.Error + "Please enter an Effective Date.";
				itemValidates = false;
			}
			if (this.endDate == new DateTime(1900,1,1))
			{
				this.Error = this.Error + "Please enter an End Date.";
				itemValidates = false;
			}
			if (this.dRG == "")
			{
				this.Error = this.Error + "Please enter a DRG.";
				itemValidates = false;
			}
			// Only the upper bound is checked here, since the empty case is caught above, so a DRG
			// that passes has one to three characters.
			if (this.dRG.Length > 3)
			{
				this.Error = this.Error + "Please enter a DRG with between 1 and 3 characters.";
				itemValidates = false;
			}
			// RW only has to be nonzero, so a negative weight passes.
			if (this.rW == 0f)
			{
				this.Error = this.Error + "Please enter the Relative Weight.";
				itemValidates = false;
			}
			return itemValidates;
		}

		protected override int GetObjectID()
		{
			return this.recID;
		}

		public override int GetParentID()
		{
			return this.parentID;
		}

		public override void SetParentID(int parentID)
		{
			this.parentID = parentID;
		}

		public override void Save(OleDbCommand command, DatabaseType databaseType, string userName)
		{
			// An unchanged item issues no SQL at all, whether it is new or stored.
			if (this.ItemChanged)
			{
				if (this.IsNewObject())
				{
					// Floats are written with the invariant culture, so the SQL text always uses a
					// period as the decimal separator.
					command.CommandText = "INSERT INTO Weight(EffectiveDate, EndDate, Version, DRG, MDC, Medical, Surgical, Description, RW, PotentialDRG, PotentialRW, Inactive) VALUES(" + DatabaseAccess.FormatDate(effectiveDate, databaseType) + ", " + DatabaseAccess.FormatDate(endDate, databaseType) +", '" + version.Replace("'","''") + "', '" + dRG.Replace("'","''") + "', '" + mDC.Replace("'","''") + "', " + DatabaseAccess.FormatBool(medical, databaseType) + ", " + DatabaseAccess.FormatBool(surgical, databaseType) + ", '" + description.Replace("'","''") + "', " + rW.ToString(System.Globalization.CultureInfo.InvariantCulture) + ", '" + potentialDRG.Replace("'","''") + "', " + potentialRW.ToString(System.Globalization.CultureInfo.InvariantCulture) + ", " + DatabaseAccess.FormatBool(inactive, databaseType) + ")";
					command.ExecuteNonQuery();
					// The insert text is kept because CommandText is about to be replaced, so the
					// log entry records the INSERT rather than the identity query.
					string insertText = command.CommandText;

					// The new RecID is the identity that this insert generated on this connection,
					// read before the logging inserts its own rows.
					command.CommandText = "SELECT @@IDENTITY";
					this.recID = Convert.ToInt32(command.ExecuteScalar());
					Activity.LogDatabaseActivity(Activity.ActivityType.Database.DatabaseInsert, command, insertText);
				}
				else
				{
					// Every column is rewritten, not only the changed ones, and the row is matched
					// on recID.
					command.CommandText = "UPDATE Weight SET " + " EffectiveDate = " + DatabaseAccess.FormatDate(effectiveDate, databaseType) + ", EndDate = " + DatabaseAccess.FormatDate(endDate, databaseType) +", Version = '" + version.Replace("'","''") + "', DRG = '" + dRG.Replace("'","''") + "', MDC = '" + mDC.Replace("'","''") + "', Medical = " + DatabaseAccess.FormatBool(medical, databaseType) + ", Surgical = " + DatabaseAccess.FormatBool(surgical, databaseType) + ", [Description] = '" + description.Replace("'","''") + "', RW = " + rW.ToString(System.Globalization.CultureInfo.InvariantCulture) + ", PotentialDRG = '" + potentialDRG.Replace("'","''") + "', PotentialRW = " + potentialRW.ToString(System.Globalization.CultureInfo.InvariantCulture) + ", Inactive = " + DatabaseAccess.FormatBool(inactive, databaseType) + " WHERE RecID = " + this.recID.ToString();
					command.ExecuteNonQuery();
					Activity.LogDatabaseActivity(Activity.ActivityType.Database.DatabaseUpdate, command, command.CommandText.ToString());
				}
			}
		}

		public override void Delete(OleDbCommand command, DatabaseType databaseType, string userName)
		{
			// A new item has no stored row, so deleting it issues nothing.
			if (!this.IsNewObject())
			{
				// The row is kept and only flagged Inactive. The inactive field of this object is
				// not updated.
				command.CommandText = "UPDATE Weight SET Inactive = " + DatabaseAccess.FormatBool(true, databaseType) + " WHERE RecID = " + recID.ToString();
				command.ExecuteNonQuery();
				Activity.LogDatabaseActivity(Activity.ActivityType.Database.DatabaseUpdate, command, command.CommandText.ToString());
			}
		}

		public override bool IsChanged()
		{
			return this.ItemChanged;
		}

		/// <summary>
		/// Taking this snapshot makes the current values the baseline that the setters compare
		/// against and that RestoreValues returns to.
		/// </summary>
		protected override void BackUpValues()
		{
			this.recIDOld = this.recID;
			this.effectiveDateOld = this.effectiveDate;
			this.endDateOld = this.endDate;
			this.versionOld = this.version;
			this.dRGOld = this.dRG;
			this.mDCOld = this.mDC;
			this.medicalOld = this.medical;
			this.surgicalOld = this.surgical;
			this.descriptionOld = this.description;
			this.rWOld = this.rW;
			this.potentialDRGOld = this.potentialDRG;
			this.potentialRWOld = this.potentialRW;
			this.inactiveOld = this.inactive;
		}

		public override void RestoreValues()
		{
			// recID is restored too, so restoring after the insert in Save puts back the id that
			// was held before that insert.
			this.recID = this.recIDOld;
			this.effectiveDate = this.effectiveDateOld;
			this.endDate = this.endDateOld;
			this.version = this.versionOld;
			this.dRG = this.dRGOld;
			this.mDC = this.mDCOld;
			this.medical = this.medicalOld;
			this.surgical = this.surgicalOld;
			this.description = this.descriptionOld;
			this.rW = this.rWOld;
			this.potentialDRG = this.potentialDRGOld;
			this.potentialRW = this.potentialRWOld;
			this.inactive = this.inactiveOld;
		}
	}
}
