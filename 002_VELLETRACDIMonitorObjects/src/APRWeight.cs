/*
 * Holds one row of the Weights_APR table as an editable object that tracks its own changes. Each
 * field has a paired Old copy. BackUpValues snapshots the current values, property setters set
 * ItemChanged when a value differs from its snapshot, and RestoreValues copies the snapshot back.
 * Instances come from a field-by-field constructor, a load by RecID, or a lookup by DRG and
 * severity for a date inside the effective range. Validate collects user-facing messages in Error,
 * Save inserts or updates only when ItemChanged is set, and Delete marks the row inactive instead
 * of removing it.
 */
using System;
using System.Data;
using System.Data.OleDb;
using VELLETRA.Data;

namespace VELLETRA.CDIMonitorObjects
{
	public class APRWeight : BaseItem
	{
		int parentID;

		/// <summary>
		/// Each field below has an Old twin holding its value at the last BackUpValues call, and
		/// the setters compare against that twin to decide whether the item changed.
		/// </summary>
		string description = "";
		string descriptionOld = "";
		float rW;
		float rWOld;
		string dRG = "";
		string dRGOld = "";
		int severity;
		int severityOld;
		string version = "";
		string versionOld = "";
		/// <summary>
		/// 1900-01-01 is the "no date" sentinel: the loaders substitute it for DBNull, and Validate
		/// rejects it as a missing date.
		/// </summary>
		DateTime effective_Date = new DateTime(1900, 1, 1);
		DateTime effective_DateOld = new DateTime(1900, 1, 1);
		DateTime end_Date = new DateTime(1900, 1, 1);
		DateTime end_DateOld = new DateTime(1900, 1, 1);
		string potentialDRG = "";
		string potentialDRGOld = "";
		int potentialSeverity;
		int potentialSeverityOld;
		/// <summary>
		/// recID is the Weights_APR key; the DRG lookup constructor leaves it at 0 when no row
		/// matches.
		/// </summary>
		int recID;
		int recIDOld;
		float potentialRW;
		float potentialRWOld;
		bool inactive;
		bool inactiveOld;
		
		#region Constructors

		public APRWeight()
		{
		}

		public APRWeight(int parentID)
		{
			this.parentID = 0;
		}

		/// <summary>
		/// Builds an item from values that were already read, as APRWeights does for each row. No
		/// query runs here, dbAccess is not assigned, and no Old copy is set.
		/// </summary>
		public APRWeight(string description, float rW, string dRG, int severity, string version, DateTime effective_Date, DateTime end_Date, string potentialDRG, int potentialSeverity, float potentialRW, int recID, bool inactive)
		{
			this.description = description;
			this.rW = rW;
			this.dRG = dRG;
			this.severity = severity;
			this.version = version;
			this.effective_Date = effective_Date;
			this.end_Date = end_Date;
			this.potentialDRG = potentialDRG;
			this.potentialSeverity = potentialSeverity;
			this.potentialRW = potentialRW;
			this.recID = recID;
			this.inactive = inactive;
		}

		/// <summary>
		/// Creates an empty item bound to a database; nothing is loaded.
		/// </summary>
		public APRWeight(DatabaseAccess dbAccess)
		{
			this.dbAccess = dbAccess;

			parentID = 0;
		}

		/// <summary>
		/// Loads the row whose RecID matches. recID is set first so the query can use it, and if no
		/// row exists the object keeps that ID with every other field at its default.
		/// </summary>
		public APRWeight(int aprWeightID, DatabaseAccess dbAccess)
		{
			this.dbAccess = dbAccess;

			this.recID = aprWeightID;
			System.Data.OleDb.OleDbDataReader dataReader = this.dbAccess.ExecuteDataReader("SELECT Description, RW, DRG, Severity, Version, Effective_Date, End_Date, PotentialDRG, PotentialSeverity, PotentialRW, Inactive " +
				"FROM Weights_APR WHERE RecID = " + recID.ToString());
			if (dataReader.HasRows)
			{
				dataReader.Read();

				int i = 0;
				// Columns are read by a running index i that must advance in the same order as the
				// SELECT list. A DBNull column becomes the field's default: an empty string, 0,
				// false or 1900-01-01.
				description = dataReader[i].GetType() == typeof(DBNull) ? "" : dataReader.GetString(i);
				++i;
				// RW is converted through its string form, so it is read whichever numeric type
				// the provider returns for the column.
				rW = dataReader[i].GetType() == typeof(System.DBNull) ? 0F : System.Convert.ToSingle(dataReader[i].ToString());
				++i;
				dRG = dataReader[i].GetType() == typeof(System.DBNull) ? "" : dataReader.GetString(i);
				++i;
				// Severity comes back as a 16-bit integer from Access and as a 32-bit integer
				// otherwise. The typed getter must match the database type, because GetInt16 and
				// GetInt32 do not convert and would throw an invalid cast.
				if (this.dbAccess.GetDatabaseType() == DatabaseType.Access) {
					severity = dataReader[i].GetType() == typeof(System.DBNull) ? System.Convert.ToInt16(0) : dataReader.GetInt16(i);
					++i;
				}
				else {
					severity = dataReader[i].GetType() == typeof(System.DBNull) ? System.Convert.ToInt32(0) : dataReader.GetInt32(i);
					++i;
				}
				version = dataReader[i].GetType() == typeof(System.DBNull) ? "" : dataReader.GetString(i);
				++i;
				effective_Date = dataReader[i].GetType() == typeof(System.DBNull) ? new DateTime(1900, 1, 1) : dataReader.GetDateTime(i);
				++i;
				end_Date = dataReader[i].GetType() == typeof(System.DBNull) ? new DateTime(1900, 1, 1) : dataReader.GetDateTime(i);
				++i;
				potentialDRG = dataReader[i].GetType() == typeof(System.DBNull) ? "" : dataReader.GetString(i);
				++i;
				potentialSeverity = dataReader[i].GetType() == typeof(System.DBNull) ? 0 : dataReader.GetInt32(i);
				++i;
				potentialRW = dataReader[i].GetType() == typeof(System.DBNull) ? 0F : System.Convert.ToSingle(dataReader[i].ToString());
				++i;
				inactive = dataReader[i].GetType() == typeof(System.DBNull) ? false : dataReader.GetBoolean(i);
				++i;
			}

			dataReader.Close();
		}

		/// <summary>
		/// Finds the weight for a DRG and severity that is in force on versionDate, where
		/// Effective_Date &lt;= versionDate &lt;= End_Date with both ends inclusive. Quotes in the
		/// DRG are doubled inside the SQL literal, so O'X becomes 'O''X'. Only the first returned
		/// row is read, and if none match recID stays 0.
		/// </summary>
		public APRWeight(string drg, int severity, DateTime versionDate, DatabaseAccess dbAccess)
		{
			this.dbAccess = dbAccess;

			dRG = drg;
			this.severity = severity;
			System.Data.OleDb.OleDbDataReader dataReader = this.dbAccess.ExecuteDataReader("SELECT RecID, Description, RW, Version, Effective_Date, End_Date, PotentialDRG, PotentialSeverity, PotentialRW, Inactive " +
				"FROM Weights_APR WHERE DRG = '" + dRG.Replace("'","''") + "' AND Severity = " + this.severity + " AND Effective_Date <= " + this.dbAccess.FormatDate(versionDate) + " AND End_Date >= " + this.dbAccess.FormatDate(versionDate));
			if (dataReader.HasRows)
			{
				dataReader.Read();

				int i = 0;
				// The column order here differs from the RecID constructor: RecID comes first, and
				// DRG and Severity are absent because they are the search keys. The two index
				// sequences are therefore not interchangeable.
				recID = dataReader[i].GetType() == typeof(System.DBNull) ? 0 : dataReader.GetInt32(i);
				++i;
				description = dataReader[i].GetType() == typeof(System.DBNull) ? "" : dataReader.GetString(i);
				++i;
				rW = dataReader[i].GetType() == typeof(System.DBNull) ? 0F : System.Convert.ToSingle(dataReader[i].ToString());
				++i;
				version = dataReader[i].GetType() == typeof(System.DBNull) ? "" : dataReader.GetString(i);
				++i;
				effective_Date = dataReader[i].GetType() == typeof(System.DBNull) ? new DateTime(1900, 1, 1) : dataReader.GetDateTime(i);
				++i;
				end_Date = dataReader[i].GetType() == typeof(System.DBNull) ? new DateTime(1900, 1, 1) : dataReader.GetDateTime(i);
				++i;
				potentialDRG = dataReader[i].GetType() == typeof(System.DBNull) ? "" : dataReader.GetString(i);
				++i;
				potentialSeverity = dataReader[i].GetType() == typeof(System.DBNull) ? 0 : dataReader.GetInt32(i);
				++i;
				potentialRW = dataReader[i].GetType() == typeof(System.DBNull) ? 0F : System.Convert.ToSingle(dataReader[i].ToString());
				++i;
				inactive = dataReader[i].GetType() == typeof(System.DBNull) ? false : dataReader.GetBoolean(i);
				++i;
			}

			dataReader.Close();
		}

		#endregion
		
		#region Class Properties

		/// <summary>
		/// Read-only. recID is assigned only by the loading constructors, by Save after an insert,
		/// and by RestoreValues.
		/// </summary>
		public int RecID
		{
			get
			{
				return recID;
			}
		}

		public string Description
		{
			get
			{
				return description;
			}
			set
			{
				description = value;

				// Setters only ever set ItemChanged to true; assigning the original value back
				// does not clear it.
				if (this.Description != descriptionOld)
				{
					base.ItemChanged = true;
				}
			}
		}

		public float RW
		{
			get
			{
				return rW;
			}
			set
			{
				rW = value;

				if (rW != rWOld)
				{
					base.ItemChanged = true;
				}
			}
		}

		public string DRG
		{
			get
			{
				return dRG;
			}
			set
			{
				dRG = value;

				if (dRG != dRGOld)
				{
					base.ItemChanged = true;
				}
			}
		}

		public int Severity
		{
			get
			{
				return severity;
			}
			set
			{
				severity = value;

				if (severity != severityOld)
				{
					base.ItemChanged = true;
				}
			}
		}

		public string Version
		{
			get
			{
				return version;
			}
			set
			{
				version = value;

				if (version != versionOld)
				{
					base.ItemChanged = true;
				}
			}
		}

		public DateTime EffectiveDate
		{
			get
			{
				return	effective_Date;
			}
			set
			{
				effective_Date = value;

				if (effective_Date != effective_DateOld)
				{
					base.ItemChanged = true;
				}
			}
		}

		public DateTime EndDate
		{
			get
			{
				return	end_Date;
			}
			set
			{
				end_Date = value;

				if (end_Date != end_DateOld)
				{
					base.ItemChanged = true;
				}
			}
		}

		public string PotentialDRG
		{
			get
			{
				return potentialDRG;
			}
			set
			{
				potentialDRG = value;

				if (potentialDRG != potentialDRGOld)
				{
					base.ItemChanged = true;
				}
			}
		}

		public int PotentialSeverity
		{
			get
			{
				return potentialSeverity;
			}
			set
			{
				potentialSeverity = value;

				if (potentialSeverity != potentialSeverityOld)
				{
					base.ItemChanged = true;
				}
			}
		}

		public float PotentialRW
		{
			get
			{
				return potentialRW;
			}
			set
			{
				potentialRW = value;

				if (potentialRW != potentialRWOld)
				{
					base.ItemChanged = true;
				}
			}
		}

		public bool Inactive 
		{
			get
			{
				return inactive;
			}
			set
			{
				inactive = value;

				if (inactive != inactiveOld)
				{
					base.ItemChanged = true;
				}
			}
		}
		#endregion

		#region Class Overrides

		/// <summary>
		/// Rebuilds Error from scratch and appends one line for each failed rule, so every problem
		/// is reported at once instead of stopping at the first. A relative weight of exactly 0
		/// counts as missing and severity must be 1 through 4. Version and the Potential fields are
		/// not checked.
		/// </summary>
		public override bool Validate() 
		{
			bool isValid = true;
			base.Error = "";

			if (description == "")
			{
				base.Error = base.Error + "Please enter a Description.\n";
				isValid = false;
			}

			if (rW == 0)
			{
				base.Error = base.Error + "Please enter a Relative Weight.\n";
				isValid = false;
			}

			if (dRG == "")
			{
				base.Error = base.Error + "Please enter a DRG.\n";
				isValid = false;
			}
			
			if (severity < 1 || severity > 4)
			{
				base.Error = base.Error + "Please enter a Severity between 1 and 4.\n";
				isValid = false;
			}

			if (effective_Date == new DateTime(1900, 1, 1))
			{
				base.Error = base.Error + "Please enter an Effective Date.\n";
				isValid = false;
			}

			if (end_Date == new DateTime(1900, 1, 1))
			{
				base.Error = base.Error + "Please enter an End Date.\n";
				isValid = false;
			}
			return isValid;
		}

		/// <summary>
		/// Exposes recID to the base class as the object's identity.
		/// </summary>
		protected override int GetObjectID()
		{
			return recID;
		}

		public override int GetParentID()
		{
			return parentID;
		}

		public override void SetParentID(int parentID)
		{
			this.parentID = parentID;
		}

		#endregion

		#region Data Operations

		/// <summary>
		/// Does nothing unless ItemChanged is set. Single quotes in strings are doubled. Floats use
		/// the invariant culture, so 1.5 is written as 1.5 and not 1,5, which would add an extra
		/// value to the list. Dates and booleans are formatted by DatabaseAccess for the given
		/// databaseType.
		/// </summary>
		public override void Save(OleDbCommand command, DatabaseType databaseType, string userName)
		{
			if (base.ItemChanged)
			{
				if (base.IsNewObject())
				{
					command.CommandText = "INSERT INTO Weights_APR(Description, RW, DRG, Severity, Version, " +
						"Effective_Date, End_Date, PotentialDRG, PotentialSeverity, PotentialRW, Inactive) " +
						"VALUES('" + description.Replace("'", "''") + "', " + rW.ToString(System.Globalization.CultureInfo.InvariantCulture) + ", " +
						"'" + dRG.Replace("'", "''") + "', " + severity + ", " +
						"'" + version.Replace("'", "''") + "', " +
						DatabaseAccess.FormatDate(effective_Date, databaseType) + ", " +
						DatabaseAccess.FormatDate(end_Date, databaseType) + ", " +
						"'" + potentialDRG.Replace("'", "''") + "', " + potentialSeverity + ", " +
						potentialRW.ToString(System.Globalization.CultureInfo.InvariantCulture) + ", " + DatabaseAccess.FormatBool(inactive, databaseType) + ")";
					command.ExecuteNonQuery();
					// The INSERT text is saved before CommandText is replaced, so the log records
					// the insert and not the identity query.
					string insertText = command.CommandText;

					// SELECT @@IDENTITY runs on the same command, and so on the same connection,
					// so it returns the key generated by the insert just made, which becomes
					// recID.
					command.CommandText = "SELECT @@IDENTITY";
					recID = System.Convert.ToInt32(command.ExecuteScalar());
					Activity.LogDatabaseActivity(Activity.ActivityType.Database.DatabaseInsert, command, insertText);
				}
				else
				{
					// Rewrites every column, not only the changed ones, for the row matched by
					// recID.
					command.CommandText = "UPDATE Weights_APR SET Description = '" + description.Replace("'", "''") + "',  RW = " + rW.ToString(System.Globalization.CultureInfo.InvariantCulture) + ", DRG = '" + dRG.Replace("'", "''") + "', " +
						"Severity = " + severity + ", Version = '" + version.Replace("'", "''") + "', Effective_Date = " + DatabaseAccess.FormatDate(effective_Date, databaseType) + ", " +
						"End_Date = " + DatabaseAccess.FormatDate(end_Date, databaseType) + ", PotentialDRG = '" + potentialDRG.Replace("'", "''") + "', PotentialSeverity = " + potentialSeverity + ", " +
						"PotentialRW = " + potentialRW.ToString(System.Globalization.CultureInfo.InvariantCulture) + ", Inactive = " + DatabaseAccess.FormatBool(inactive, databaseType) + " " +
						"WHERE RecID = " + recID;
					command.ExecuteNonQuery();
					Activity.LogDatabaseActivity(Activity.ActivityType.Database.DatabaseUpdate, command, command.CommandText.ToString());
				}
			}
		}

		/// <summary>
		/// Soft delete: sets Inactive on the stored row and leaves the row in the table. An object
		/// that was never saved has no row, so nothing happens.
		/// </summary>
		public override void Delete(OleDbCommand command, DatabaseType databaseType, string userName)
		{
			if (!this.IsNewObject())
			{
				command.CommandText = "UPDATE Weights_APR SET Inactive = " + DatabaseAccess.FormatBool("True", databaseType) + " WHERE RecID = " + recID;
				command.ExecuteNonQuery();
				Activity.LogDatabaseActivity(Activity.ActivityType.Database.DatabaseUpdate, command, command.CommandText.ToString());
			}
		}

		public override bool IsChanged()
		{
			return base.ItemChanged;
		}

		#endregion

		#region Helper Functions

		/// <summary>
		/// Snapshots every field, recID included, into its Old copy; after this the setters compare
		/// against these values.
		/// </summary>
		protected override void BackUpValues()
		{
			descriptionOld = description;
			rWOld = rW;
			dRGOld = dRG;
			severityOld = severity;
			versionOld = version;
			effective_DateOld = effective_Date;
			end_DateOld = end_Date;
			potentialDRGOld = potentialDRG;
			potentialSeverityOld = potentialSeverity;
			potentialRWOld = potentialRW;
			recIDOld = recID;
			inactiveOld = inactive;
		}

		/// <summary>
		/// Copies the snapshot back over every field, undoing edits made since the last
		/// BackUpValues. ItemChanged is not reset here.
		/// </summary>
		public override void RestoreValues()
		{
			description = descriptionOld;
			rW = rWOld;
			dRG = dRGOld;
			severity = severityOld;
			version = versionOld;
			effective_Date = effective_DateOld;
			end_Date = end_DateOld;
			potentialDRG = potentialDRGOld;
			potentialSeverity = potentialSeverityOld;
			potentialRW = potentialRWOld;
			recID = recIDOld;
			inactive = inactiveOld;
		}

		#endregion
	}
}
