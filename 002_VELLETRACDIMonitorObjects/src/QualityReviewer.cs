/*
 * Represents one quality reviewer row (name, inactive flag, facility, email) as a change-tracked
 * business object, working against the QualityReviewer table and its bracketed [Name] column.
 * Setters raise ItemChanged when a value differs from the baseline that BackUpValues stores in the
 * *Old fields. Validate gathers every rule failure into Error, and Save inserts or updates through
 * the caller's command and logs the SQL. Delete only sets Inactive. A static lookup finds a
 * reviewer's RecID by name.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Text.RegularExpressions;

using VELLETRA.Data;

namespace VELLETRA.CDIMonitorObjects
{
	/// <summary>
	/// Define class for each instance of a Quality Reviewer object.
	/// </summary>
	public class QualityReviewer : BaseItem
	{
		#region fields
		private int parentID;
		private int recID;
		/// <summary>
		/// The *Old fields are the baseline written by BackUpValues and read by the setters and
		/// RestoreValues.
		/// </summary>
		private int recIDOld;
		private bool inactive;
		private bool inactiveOld;
		private int facilityRecID;
		private int facilityRecIDOld;
		private string name = "";
		private string nameOld = "";
		private string email = "";
		private string emailOld = "";
		#endregion

		#region constructors
		public QualityReviewer()
		{
		}
		/// <summary>
		/// Value constructor for a row already read; it does not assign dbAccess.
		/// </summary>
		public QualityReviewer(int recID, string name, bool inactive, int facilityRecID, string email)
		{
			this.recID = recID;
			this.name = name;
			this.inactive = inactive;
			this.facilityRecID = facilityRecID;
			this.email = email;
		}
		/// <summary>
		/// Blank reviewer that carries a database handle, so Validate can run its uniqueness query
		/// through it.
		/// </summary>
		public QualityReviewer(DatabaseAccess dbAccess)
		{
			this.dbAccess = dbAccess;
			this.parentID = 0;
		}
		public QualityReviewer(int qualityReviewerID, DatabaseAccess dbAccess)
		{
			this.dbAccess = dbAccess;
			this.recID = qualityReviewerID;

			// Columns are read by position, so the SELECT order must match the assignments below.
			// With no matching RecID, the loop body never runs and the defaults remain: empty name
			// and email, active, facility 0.
			DataSet ds = this.dbAccess.ExecuteDataSet("SELECT [Name], Inactive, FacilityRecID, Email FROM QualityReviewer WHERE RecID = " + this.recID.ToString()) ;
			int x;

			foreach (DataRow row in ds.Tables[0].Rows)
			{
				x = 0;

				this.name = row[x].ToString();
				x++;

				// A NULL reads as an empty string and maps to false, or to 0 for the facility; any
				// other text is converted.
				this.inactive = ((row[x].ToString() == "") ? false : System.Convert.ToBoolean(row[x].ToString()));
				x++;

				this.facilityRecID = (row[x].ToString() == "") ? 0 : System.Convert.ToInt32(row[x].ToString());
				x++;

				this.email = row[x].ToString();
				x++;
			}
		}
		#endregion

		#region properties
		public int RecID
		{
			get{return this.recID;}
		}
		public string Name
		{
			get{return this.name;}
			set
			{
				this.name = value;

				// The comparison is against the baseline, not the previous value. Reverting a name
				// does not clear ItemChanged.
				if(this.name != this.nameOld)
				{
					this.ItemChanged = true;
				}
			}
		}
		public bool Inactive
		{
			get{return this.inactive;}
			set
			{
				this.inactive = value;

				if(this.inactive != this.inactiveOld)
				{
					this.ItemChanged = true;
				}
			}
		}
		public int FacilityRecID
		{
			get{return this.facilityRecID;}
			set
			{
				this.facilityRecID = value;

				if(this.facilityRecID != this.facilityRecIDOld)
				{
					this.ItemChanged = true;
				}
			}
		}
		public string Email
		{
			get{return this.email;}
			set
			{
				this.email = value;

				if(this.email != this.emailOld)
				{
					this.ItemChanged = true;
				}
			}
		}
		#endregion

		#region BaseItem members
		//Validate the object
		public override bool Validate()
		{
			//Process all the Business Rules for the class
			bool valid = true;
			// Error is cleared, then each failing rule appends its own line, so the caller
			// receives every problem at once.
			this.Error = "";

			if(this.Name == "")
			{
				this.Error += "Please enter a Name.\n";
				valid = false;
			}

			//	Check Name is a unique
			int count = 0;
			// The own RecID is excluded, so an edit that keeps the name passes. The check is per
			// facility: "Lee" may exist at facilities 1 and 4, but a second "Lee" at facility 1 is
			// counted. Quotes are doubled inside the literal.
			string SQL = "SELECT COUNT(*) FROM QualityReviewer WHERE RecID <> " + this.RecID.ToString() + " AND [Name] = '" + this.Name.ToString().Replace("'", "''") + "' AND FacilityRecID = " + this.facilityRecID.ToString();
			count = System.Convert.ToInt32(this.dbAccess.ExecuteScalar(SQL));

			if(count > 0)
			{
				this.Error += "The Quality Reviewer you are adding already exists at that facility.\n";
				valid = false;
			}

			// Facility 0 is the default when none has been chosen, so it is reported as missing.
			// The uniqueness query above has already run with that 0 by this point.
			if(this.facilityRecID == 0)
			{
				this.Error += "Please enter a facility.\n";
				valid = false;
			}

			// Validate the email address
			if(this.email != "")
			{
				// Only a non-empty email is checked against the shared email pattern; leaving it
				// blank is accepted.
				Regex re = new Regex(VELLETRA.Text.RegularExpressions.EmailRFC2822);

				if(!re.IsMatch(this.email))
				{
					this.Error += "Please enter a valid email address.\n";
					valid = false;
				}
			}
								
			return valid;
		}
		//Get the Unique Object ID
		protected override int GetObjectID()
		{
			return this.recID;
		}
		//Get the Parent ID of this object
		public override int GetParentID()
		{
			return this.parentID;
		}
		//Set the Parent ID of this object
		public override void SetParentID(int parentID)
		{
			//This item does not require a parentID yet
			this.parentID = 0;
		}
		//	Save this object to database.
		public override void Save(OleDbCommand command, DatabaseType databaseType, string userName)
		{
			// Nothing is written unless a setter flagged a change, and IsNewObject decides between
			// INSERT and UPDATE.
			if(this.ItemChanged)
			{
				if(this.IsNewObject())
				{
					command.CommandText = "INSERT INTO QualityReviewer([Name], Inactive, FacilityRecID, Email) VALUES('" + this.name.ToString().Replace("'", "''") + "', " + DatabaseAccess.FormatBool(this.inactive, databaseType) + ", " + this.facilityRecID.ToString() + ", '" + this.Email.Replace("'", "''") + "')";
					command.ExecuteNonQuery();
					// The INSERT text is captured before the identity query overwrites
					// CommandText, so the log records the INSERT and not the SELECT.
					string insertText = command.CommandText;

					//	Set the RecID on the new quality reviewer
                    command.CommandText = "SELECT @@IDENTITY";
					// @@IDENTITY returns the last identity value generated on this connection, so
					// it runs on the same command right after the INSERT. The result becomes
					// recID, so the next save issues an UPDATE.
					this.recID = System.Convert.ToInt32(command.ExecuteScalar());

					Activity.LogDatabaseActivity(Activity.ActivityType.Database.DatabaseInsert, command, insertText);
				}
				else
				{
					command.CommandText = "UPDATE QualityReviewer SET  [Name] = '" + this.Name.ToString().Replace("'", "''") + "', Inactive = " + DatabaseAccess.FormatBool(this.inactive, databaseType) + ", FacilityRecID = " + this.facilityRecID.ToString() + ", Email = '" + this.Email.Replace("'", "''") + "' WHERE RecID = " + this.recID;
					command.ExecuteNonQuery();
					Activity.LogDatabaseActivity(Activity.ActivityType.Database.DatabaseUpdate, command, command.CommandText.ToString());
				}
			}
		}
		public override void Delete(OleDbCommand command, DatabaseType databaseType, string userName)
		{
			if(!this.IsNewObject())
			{
				// Soft delete: the row stays and only Inactive becomes true, while the in-memory
				// inactive field is left unchanged. A new reviewer sends nothing.
				command.CommandText = "UPDATE QualityReviewer SET Inactive = " + DatabaseAccess.FormatBool(true, databaseType) + " WHERE RecID = " + this.recID.ToString();
				command.ExecuteNonQuery();
				Activity.LogDatabaseActivity(Activity.ActivityType.Database.DatabaseUpdate, command, command.CommandText.ToString());
			}
		}
		//Return true if this object needs to be saved.
		public override bool IsChanged()
		{
			return this.ItemChanged;
		}
		#endregion

		#region other members
		/// <summary>
		/// Looks up by name alone, across all facilities, and closes the connection afterwards. An
		/// empty result maps to 0.
		/// </summary>
		public static int GetQualityReviewerRecID(DatabaseAccess dbAccess, string qualityReviewerName)
		{
			int qualityReviewerID = 0;

            string recIDString = dbAccess.ExecuteScalar("SELECT RecID FROM QualityReviewer WHERE [Name] = '" + qualityReviewerName.Replace("'", "''") + "'");
			dbAccess.CloseConnection();
			qualityReviewerID = (recIDString == "") ? 0 : System.Convert.ToInt32(recIDString);

			return qualityReviewerID;		
		}
		//	Backup the current state of all fields in this instance.
		protected override void BackUpValues()
		{
			// Makes the current values the new baseline for the setters. RestoreValues copies them
			// back, recID included.
			this.recIDOld = this.recID;
			this.nameOld = this.name;
			this.inactiveOld = this.inactive;
			this.facilityRecIDOld = this.facilityRecID;
			this.emailOld = this.email;
		}
		//	Restore the old state (before the last last Save(...) operation) of all fields in this instance.
		public override void RestoreValues()
		{
			this.recID = this.recIDOld;
			this.name = this.nameOld;
			this.inactive = this.inactiveOld;
			this.facilityRecID = this.facilityRecIDOld;
			this.email = this.emailOld;
		}
		#endregion
	}
}
