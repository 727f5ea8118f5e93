/*
 * Holds one row of the Weights_AP table: a DRG with its relative weight, an optional potential DRG
 * and weight, a validity date range and an inactive flag. An object is built empty, from values a
 * list loader has already read, by record ID, or by DRG plus a date that must fall inside the
 * row's range. Property setters raise ItemChanged by comparing against a backed-up copy of every
 * field. Validate collects user-facing messages in Error, Save writes an INSERT or UPDATE through
 * a caller-supplied OleDbCommand and logs it, and Delete only marks the row inactive.
 */
using System;
using VELLETRA.Collections;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;
using VELLETRA.Data;

namespace VELLETRA.CDIMonitorObjects
{
	public class APWeight : VELLETRA.Data.BaseItem
	{
		#region Declarations

		/// <summary>
		/// Returned by GetParentID and set by SetParentID; none of the constructors shown give it a
		/// value other than 0.
		/// </summary>
		private	int			parentID;
		#endregion

		#region Initialization
		public APWeight() 
		{
		}

		public APWeight(int parentID) 
		{
			this.parentID = 0;
		}

		// From database reader
		public APWeight(int recID, DateTime startDate, DateTime endDate, string drg, string description, float rW, string potentialDRG, float potentialRW, bool inactive)
		{
			// Fields are assigned directly rather than through the setters, so ItemChanged is not
			// raised and dbAccess is not assigned; APWeights builds one object per row this way.
			this.recID = recID;
			this.startDate = startDate;
			this.endDate = endDate;
			this.drg = drg;
			this.description = description;
			this.rW = rW;
			this.potentialDRG = potentialDRG;
			this.potentialRW = potentialRW;
			this.inactive = inactive;
		}

		// New
		public APWeight(VELLETRA.Data.DatabaseAccess dbAccess) 
		{
			// All other fields keep their declared defaults (1900-01-01 dates, empty strings, zero
			// weights), which Validate reports as missing until the caller fills them in.
			this.dbAccess = dbAccess;
			this.parentID = 0;
		}

		// Existing
		public APWeight(int apWeightID, VELLETRA.Data.DatabaseAccess dbAccess) 
		{
			this.dbAccess = dbAccess;
			// The ID is stored before the query, so if no row matches, the object keeps the
			// requested ID while every other field stays at its default.
			recID = apWeightID;

			// Get Weight
			OleDbDataReader drAPWeight = this.dbAccess.ExecuteDataReader("SELECT StartDate, EndDate, DRG, [Description], RW, PotentialDRG, PotentialRW, Inactive FROM Weights_AP WHERE RecID = " + recID.ToString());

			// Only the first row is read. Columns are taken by position, so the fieldPos order
			// must match the SELECT list exactly.
			if(drAPWeight.HasRows)
			{
				drAPWeight.Read();
				int fieldPos = 0;

				// A NULL date becomes 1900-01-01, the same value the field defaults to and
				// Validate treats as not entered.
				this.startDate = (drAPWeight[fieldPos].GetType() == typeof(System.DBNull) ? new DateTime(1900, 1, 1) : drAPWeight.GetDateTime(fieldPos));
				fieldPos++;

				this.endDate = (drAPWeight[fieldPos].GetType() == typeof(System.DBNull)? new DateTime(1900, 1, 1): drAPWeight.GetDateTime(fieldPos));
				fieldPos++;

				this.drg = drAPWeight[fieldPos].GetType() == typeof(System.DBNull) ? "" : drAPWeight.GetString(fieldPos);
				fieldPos++;

				this.description = drAPWeight[fieldPos].GetType() == typeof(System.DBNull) ? "" : drAPWeight.GetString(fieldPos);
				fieldPos++;

				// The weight is converted through its string form, so the column's numeric type
				// need not be float; NULL becomes 0, which Validate rejects.
				this.rW = drAPWeight[fieldPos].GetType() == typeof(System.DBNull) ? 0 : Convert.ToSingle(drAPWeight[fieldPos].ToString());
				fieldPos++;

				potentialDRG = drAPWeight[fieldPos].GetType() == typeof(System.DBNull) ? "" : drAPWeight.GetString(fieldPos);
				fieldPos++;
				
				potentialRW = drAPWeight[fieldPos].GetType() == typeof(System.DBNull) ? 0 : Convert.ToSingle(drAPWeight[fieldPos].ToString());
				fieldPos++;
				
				inactive = drAPWeight[fieldPos].GetType() == typeof(System.DBNull) ? false : drAPWeight.GetBoolean(fieldPos);
				fieldPos++;
			}

			drAPWeight.Close();
		}

		/// <summary>
		/// Finds the weight in force for a DRG on versionDate: StartDate &lt;= versionDate &lt;=
		/// EndDate, with both ends inclusive, so a date equal to EndDate still matches. Quotes in
		/// the DRG are doubled for the SQL literal, so O'X is sent as O''X.
		/// </summary>
		public APWeight(string drg, DateTime versionDate, VELLETRA.Data.DatabaseAccess dbAccess) 
		{
			this.dbAccess = dbAccess;
			this.drg = drg;

			// Get Weight
			OleDbDataReader drAPWeight = this.dbAccess.ExecuteDataReader("SELECT RecID, StartDate, EndDate, [Description], RW, PotentialDRG, PotentialRW, Inactive FROM Weights_AP WHERE DRG = '" + this.drg.Replace("'", "''") +
				"' AND startDate <= " + this.dbAccess.FormatDate(versionDate) + " AND EndDate >= " + this.dbAccess.FormatDate(versionDate));
			// If several rows cover the date, only the first one returned is used. If none does,
			// recID stays 0 and the other fields keep their defaults.
			if(drAPWeight.HasRows)
			{
				drAPWeight.Read();
				int fieldPos = 0;

				// DRG is not in this SELECT because it is the lookup key and was already stored,
				// so every column position shifts by one compared with the by-ID constructor.
				this.recID = drAPWeight.GetInt32(fieldPos++);

				this.startDate = (drAPWeight[fieldPos].GetType() == typeof(System.DBNull) ? new DateTime(1900, 1, 1) : drAPWeight.GetDateTime(fieldPos));
				fieldPos++;

				this.endDate = (drAPWeight[fieldPos].GetType() == typeof(System.DBNull)? new DateTime(1900, 1, 1): drAPWeight.GetDateTime(fieldPos));
				fieldPos++;

				this.description = drAPWeight[fieldPos].GetType() == typeof(System.DBNull) ? "" : drAPWeight.GetString(fieldPos);
				fieldPos++;
				
				this.rW = drAPWeight[fieldPos].GetType() == typeof(System.DBNull) ? 0 : Convert.ToSingle(drAPWeight[fieldPos].ToString());
				fieldPos++;
								
				this.potentialDRG = drAPWeight[fieldPos].GetType() == typeof(System.DBNull) ? "" : drAPWeight.GetString(fieldPos);
				fieldPos++;
												
				this.potentialRW = drAPWeight[fieldPos].GetType() == typeof(System.DBNull) ? 0 : Convert.ToSingle(drAPWeight[fieldPos].ToString());
				fieldPos++;
												
				this.inactive = drAPWeight[fieldPos].GetType() == typeof(System.DBNull) ? false : drAPWeight.GetBoolean(fieldPos);
				fieldPos++;
			}

			drAPWeight.Close();
		}
		#endregion

		#region Properties
		public int RecID
		{
			get {return this.recID;}
		}

		public DateTime StartDate
		{
			get {return this.startDate;}
			set 
			{
				// The setters only ever set ItemChanged to true when the new value differs from
				// the backed-up copy. Setting a field back to its old value does not clear the
				// flag.
				this.startDate = value;
				if(this.startDate != this.startDateOld)
					this.ItemChanged = true;
			} 
		}

		public DateTime EndDate
		{
			get {return this.endDate;}
			set 
			{
				this.endDate = value;
				if(this.endDate != this.endDateOld)
					this.ItemChanged = true;
			} 
		}

		public string DRG
		{
			get {return this.drg;}
			set 
			{
				this.drg = value;
				if(this.drg != this.drgOld)
					this.ItemChanged = true;
			} 
		}

		public string Description
		{
			get {return this.description;}
			set 
			{
				this.description = value;
				if(this.description != this.descriptionOld)
					this.ItemChanged = true;
			} 
		}

		public float RW
		{
			get {return this.rW;}
			set 
			{
				this.rW = value;
				// Float comparison is exact, so any different bit pattern counts as a change.
				if(this.rW != rWOld)
					this.ItemChanged = true;
			} 
		}
		
		public string PotentialDRG
		{
			get {return this.potentialDRG;}
			set 
			{
				this.potentialDRG = value;
				if(this.potentialDRG != this.potentialDRGOld)
					this.ItemChanged = true;
			} 
		}

		public float PotentialRW
		{
			get {return this.potentialRW;}
			set 
			{
				this.potentialRW = value;
				if(this.potentialRW != this.potentialRWOld)
					this.ItemChanged = true;
			} 
		}

		public bool Inactive
		{
			get {return this.inactive;}
			set 
			{
				this.inactive = value;
				if(this.inactive != this.inactiveOld)
					this.ItemChanged = true;
			} 
		}
		#endregion

		#region Methods
		/// <summary>
		/// Checks every rule instead of stopping at the first failure and appends one line per
		/// failure to Error, so the caller can show all problems at once. PotentialDRG, PotentialRW
		/// and Inactive are not checked.
		/// </summary>
		public override bool Validate()
		{
			bool valid = true;
			this.Error = "";

			if(this.startDate == new DateTime(1900, 1, 1))
			{
				this.Error += "Please enter a Start Date.\n";
				valid = false;
			}

			if(this.endDate == new DateTime(1900, 1, 1))
			{
				this.Error += "Please enter an End Date.\n";
				valid = false;
			}

			if(this.drg == "")
			{
				this.Error += "Please enter a DRG.\n";
				valid = false;
			}

			// Together with the empty check, this limits the DRG to 1–3 characters: "" gets only
			// the first message, and "1234" gets only this one.
			if(this.drg.Length > 3)
			{
				this.Error += "Please enter a DRG with between 1 and 3 characters.\n";
				valid = false;
			}

			// Zero is treated as not entered, so a weight of 0 cannot pass validation, while a
			// negative weight does.
			if(this.rW == 0)
			{
				this.Error += "Please enter the Relative Weight.\n";
				valid = false;
			}

			if(this.description == "")
			{
				this.Error += "Please enter a Description.\n";
				valid = false;
			}

			return valid;
		}

		protected override int GetObjectID() {return this.recID;}

		public override int GetParentID() {return this.parentID;}

		public override void SetParentID(int parentID) {this.parentID = parentID;}

		public override void Save(OleDbCommand command, DatabaseType databaseType, string userName)
		{ 
			// Nothing is written unless a setter raised ItemChanged. Strings have their quotes
			// doubled, and floats use the invariant culture, so 1.5 is written as 1.5 even where
			// the current culture uses a comma. Dates and booleans are formatted for the given
			// databaseType.
			if(base.ItemChanged)
			{
				if (IsNewObject())
				{
					command.CommandText = "INSERT INTO Weights_AP(StartDate, EndDate, DRG, [Description], RW, PotentialDRG, PotentialRW, Inactive) VALUES(" 
						+ DatabaseAccess.FormatDate(this.startDate, databaseType) + ", " 
						+ DatabaseAccess.FormatDate(this.endDate, databaseType) + ", '" 
						+ this.drg.Replace("'", "''") + "', '" 
						+ this.description.Replace("'", "''") + "', " 
						+ this.rW.ToString(System.Globalization.CultureInfo.InvariantCulture) + ", '" 
						+ this.potentialDRG.Replace("'", "''") + "', " 
						+ this.potentialRW.ToString(System.Globalization.CultureInfo.InvariantCulture) + ", "
						+ DatabaseAccess.FormatBool(this.inactive, databaseType) + ")";
					command.ExecuteNonQuery();
					// The INSERT text is kept because CommandText is overwritten by the identity
					// query before logging.
					string insertText = command.CommandText;
				
					// New item, we'll need to retrieve it's ID
					command.CommandText = "SELECT @@IDENTITY";
					this.recID = Convert.ToInt32(command.ExecuteScalar());
				
					// Log
					Activity.LogDatabaseActivity(Activity.ActivityType.Database.DatabaseInsert, command, insertText);	
				}
				else
				{	// Existing item - just need to update
					command.CommandText = 
						"UPDATE Weights_AP SET " 
						+ " StartDate = " + DatabaseAccess.FormatDate(this.startDate, databaseType) 
						+ ", EndDate = " + DatabaseAccess.FormatDate(this.endDate, databaseType) 
						+ ", DRG = '" + this.drg.Replace("'", "''") 
						+ "', [Description] = '" + this.description.Replace("'", "''") 
						+ "', RW = " + this.rW.ToString(System.Globalization.CultureInfo.InvariantCulture) 
						+ ", PotentialDRG = '" + this.potentialDRG.Replace("'", "''") 
						+ "', PotentialRW = " + this.potentialRW.ToString(System.Globalization.CultureInfo.InvariantCulture) 
						+ ", Inactive = " + DatabaseAccess.FormatBool(this.inactive, databaseType) 
						+ " WHERE RecID = " + this.recID;
					command.ExecuteNonQuery();

					// Log
					Activity.LogDatabaseActivity(Activity.ActivityType.Database.DatabaseUpdate, command, command.CommandText.ToString());	
				}
			}
		}

		public override void Delete(OleDbCommand command, DatabaseType databaseType, string userName)
		{ 
			// Deleting is a soft delete: the row stays and Inactive is set in the database, but
			// the in-memory inactive field is left unchanged. A new object has no row, so nothing
			// happens.
			if(!IsNewObject())
			{
				command.CommandText = "UPDATE Weights_AP SET Inactive = " + DatabaseAccess.FormatBool(true, databaseType) + " WHERE RecID = " + this.recID;
				command.ExecuteNonQuery();
				
				// Log
				Activity.LogDatabaseActivity(Activity.ActivityType.Database.DatabaseUpdate, command, command.CommandText.ToString());	
			}
		}

		public override bool IsChanged() 
		{ 
			return base.ItemChanged;
		}

		// Back up and Restore methods
		protected override void BackUpValues()
		{
			// These copies are the baseline the setters compare against. RestoreValues copies them
			// back, recID included.
			this.recIDOld = this.recID;
			this.startDateOld = this.startDate;
			this.endDateOld = this.endDate;
			this.drgOld = this.drg;
			this.descriptionOld = this.description;
			this.rWOld = this.rW;
			this.potentialDRGOld = this.potentialDRG;
			this.potentialRWOld = this.potentialRW;
			this.inactiveOld = this.inactive;
		}

		public override void RestoreValues()
		{
			this.recID = this.recIDOld;
			this.startDate = this.startDateOld;
			this.endDate = this.endDateOld;
			this.drg = this.drgOld;
			this.description = this.descriptionOld;
			this.rW = this.rWOld;
			this.potentialDRG = this.potentialDRGOld;
			this.potentialRW = this.potentialRWOld;
			this.inactive = this.inactiveOld;
		}
		#endregion

		#region Declarations
		/// <summary>
		/// The defaults double as empty markers: 1900-01-01 for dates, "" for strings and 0 for
		/// weights. The NULL handling in the constructors and the checks in Validate use the same
		/// values.
		/// </summary>
		private int					recID = 0;
		private	int					recIDOld = 0;
		
		private	DateTime			startDate = new DateTime(1900, 1, 1);
		private	DateTime			startDateOld = new DateTime(1900, 1, 1);
		
		private DateTime			endDate = new DateTime(1900, 1, 1);
		private DateTime			endDateOld= new DateTime(1900, 1, 1);
		
		private string				drg = "";
		private string				drgOld = "";	

		private string				description = "";
		private string				descriptionOld = "";	

		private float				rW = 0;
		private float				rWOld = 0;

		private string				potentialDRG = "";
		private string				potentialDRGOld = "";

		private float				potentialRW = 0;
		private float				potentialRWOld = 0;

		private bool				inactive = false;
		private bool				inactiveOld = false;	

		#endregion
	}
}
