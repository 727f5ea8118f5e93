/*
 * Maps one row of the Physician table to an editable object and writes it back. Values arrive
 * through a constructor, either passed in or read by RecID. Property setters raise ItemChanged
 * whenever a value differs from the snapshot taken by BackUpValues, and RestoreValues copies that
 * snapshot back. Validate gathers every problem into Error and asks the database whether another
 * physician has the same ID at the same facility. Save writes an INSERT or UPDATE only when
 * ItemChanged is set, and Delete marks the row inactive rather than removing it.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Text.RegularExpressions;

using VELLETRA;
using VELLETRA.Data;
using VELLETRA.Collections;

namespace VELLETRA.CDIMonitorObjects
{
	public class Physician : VELLETRA.Data.BaseItem
	{
		private int parentID = 0;

		/// <summary>
		/// Each value field has an Old twin that holds its value from the last BackUpValues call,
		/// and each setter compares against that twin.
		/// </summary>
		private int recID, recIDOld;

		private string lastName = "";
		private string lastNameOld = "";

		private bool inactive, inactiveOld;

		private string iD = "";
		private string iDOld = "";

		private int specialtyRecID, specialtyRecIDOld;

		private string email = "";
		private string emailOld = "";

		private int facilityRecID, facilityRecIDOld;

		#region Constructors
		public Physician()
		{
			//default constructor
		}	//end of public Physician constructor

		public Physician(int parentID)
		{
			this.parentID = 0;
		}

		/// <summary>
		/// Builds an item from values already read, as Physicians does for each row. It touches no
		/// database and does not assign dbAccess, which Validate queries.
		/// </summary>
		public Physician(int recID, string lastName, bool inactive, string id, int specialtyRecID, string email, int facilityRecID)
		{
			this.recID = recID;
			this.lastName = lastName;
			this.inactive = inactive;
			this.iD = id;
			this.specialtyRecID = specialtyRecID;
			this.email = email;
			this.facilityRecID = facilityRecID;
		}	//end of constructor

		/// <summary>
		/// Creates a blank physician bound to a database, ready to be filled in and validated as a
		/// new record.
		/// </summary>
		public Physician(DatabaseAccess dbAccess)
		{
			this.dbAccess = dbAccess;
			this.parentID = 0;
		}	//end of Physician(dbAccess) constructor

		/// <summary>
		/// Loads the physician whose RecID is physicianID. If no row matches, RecID keeps the given
		/// value and every other field stays at its default: empty string, false or 0.
		/// </summary>
		public Physician(int physicianID, DatabaseAccess dbAccess)
		{
			this.dbAccess = dbAccess;
			this.recID = physicianID;


            OleDbDataReader reader = this.dbAccess.ExecuteDataReader("SELECT LastName, Inactive, ID, SpecialtyRecID, Email, FacilityRecID FROM Physician WHERE RecID = " + this.recID);

            if (reader.HasRows)
            {
                reader.Read();

                // i walks the columns in SELECT order, so the query's column list and these lines
                // must change together. A DBNull column becomes an empty string, false or 0.
                int i = 0;
                this.lastName = (reader[i].GetType() == typeof(System.DBNull)) ? "" : reader.GetString(i); i++;
                this.inactive = (reader[i].GetType() == typeof(System.DBNull)) ? false : reader.GetBoolean(i); i++;
                this.iD = (reader[i].GetType() == typeof(System.DBNull)) ? "" : reader.GetString(i); i++;
                this.specialtyRecID = (reader[i].GetType() == typeof(System.DBNull)) ? 0 : reader.GetInt32(i); i++;
                this.email = (reader[i].GetType() == typeof(System.DBNull)) ? "" : reader.GetString(i); i++;
                this.facilityRecID = (reader[i].GetType() == typeof(System.DBNull)) ? 0 : reader.GetInt32(i); i++;
            }
            reader.Close();
		}	//end of exists Physician(id, dbAccess) constructor
		#endregion

		#region Properties
		public int RecID
		{
			get
			{
				return this.recID;
			}
		}	//end of RecID property

		public string LastName
		{
			get
			{
				return this.lastName;
			}
			// ItemChanged is only ever set to true here and never cleared, so a value changed and
			// then changed back still leaves the item marked changed.
			set
			{
				this.lastName = value;
				if (this.lastName != this.lastNameOld)
				{
					this.ItemChanged = true;
				}
			}
		}	//end of LastName property

		public bool Inactive
		{
			get
			{
				return this.inactive;
			}
			set
			{
				this.inactive = value;
				if (this.inactive != this.inactiveOld)
				{
					this.ItemChanged = true;
				}
			}
		}	//end of Inactive property

		/// <summary>
		/// Exposes the iD field, which is stored in the ID column. Validate requires it to be
		/// non-empty and unique within one FacilityRecID.
		/// </summary>
		public string ClientID
		{
			get
			{
				return this.iD;
			}
			set
			{
				this.iD = value;
				if (this.iD != this.iDOld)
				{
					this.ItemChanged = true;
				}
			}
		}	//end of ClientID property

		public int SpecialtyRecID
		{
			get
			{
				return this.specialtyRecID;
			}
			set
			{
				this.specialtyRecID = value;
				if (this.specialtyRecID != this.specialtyRecIDOld)
				{
					this.ItemChanged = true;
				}
			}
		}	//end of SpecialtyRecID property

		public string Email
		{
			get
			{
				return this.email;
			}
			set
			{
				this.email = value;
				if (this.email != this.emailOld)
				{
					this.ItemChanged = true;
				}
			}
		}	//end of Email property

		public int FacilityRecID
		{
			get
			{
				return this.facilityRecID;
			}
			set
			{
				this.facilityRecID = value;
				if (this.facilityRecID != this.facilityRecIDOld)
				{
					this.ItemChanged = true;
				}
			}
		}	//end of FacilityRecID property

		#endregion

		#region Overrides
		/// <summary>
		/// Runs every check instead of stopping at the first failure, and returns false if any
		/// check failed. Example: an empty LastName together with SpecialtyRecID 0 adds two
		/// messages and returns false.
		/// </summary>
		public override bool Validate()
		{
			bool returnValue = true;
			Error = "";

			if (this.lastName == "")
			{
				Error += "Please enter a Name.\n";
				returnValue = false;
			}	//end of if null check

			if (this.iD == "")
			{
				Error += "Please enter a unique Client ID for this physician at this facility.";
				returnValue = false;
			}

			// Counts other rows (a different RecID) with the same ID at the same facility, so a
			// saved physician does not match its own row. Rows flagged inactive by Delete are
			// still counted.
			int duplicateCount = 0;
			duplicateCount = System.Convert.ToInt32(dbAccess.ExecuteScalar(
				"SELECT COUNT(*) " +
				"FROM Physician " +
				"WHERE RecID <> " + RecID + " " +
				"AND ID = '" + ClientID.ToString().Replace("'", "''") + "' " + 
				"AND FacilityRecID = " + facilityRecID.ToString()));

			if (duplicateCount > 0)
			{
				Error += "The Physician you are adding already exists at this facility.\n";
				returnValue = false;
			}

			// A DBNull SpecialtyRecID is read as 0, so 0 means no specialty has been chosen.
			if (this.specialtyRecID == 0)
			{
				Error += "Please enter a specialty.\n";
				returnValue = false;
			}	//end of if null check

			// allow the email to be empty
			if (this.email != "")
			{
				// Only a non-empty email is tested against the shared EmailRFC2822 pattern.
				Regex regex = new Regex(VELLETRA.Text.RegularExpressions.EmailRFC2822);
				if (!regex.IsMatch(this.email))
				{
					Error += "Please enter a valid email address.\n";
					returnValue = false;
				}	//end of !regex.IsMatch()
			}	//end of this.email != ""

			return returnValue;
		}

		protected override int GetObjectID()
		{
			return this.recID;
		}	//end of protected override int GetObjectID()

		public override int GetParentID()
		{
			return this.parentID;
		}	//end of public override int GetParentID()

		public override void SetParentID(int parentID)
		{
			this.parentID = parentID;
		}	//end of public override void SetParentID(int parentID)

		/// <summary>
		/// Does nothing unless ItemChanged is set; IsNewObject chooses between INSERT and UPDATE.
		/// Text values have their single quotes doubled so they stay inside the SQL literals, and
		/// FormatBool writes Inactive in the form that databaseType needs.
		/// </summary>
		public override void Save(OleDbCommand command, DatabaseType databaseType, string userName)
		{
			if (this.ItemChanged)
			{

				if (this.IsNewObject())
				{
					command.CommandText =
						"INSERT INTO Physician(LastName, Inactive, ID, SpecialtyRecID, Email, FacilityRecID) " +
						"VALUES('" +
						this.lastName.ToString().Replace("'", "''") + "', " +
						DatabaseAccess.FormatBool(this.inactive, databaseType) + ", '" +
						this.iD.ToString().Replace("'", "''") + "', " +
						this.specialtyRecID.ToString() + ", '" +
						this.email.Replace("'", "''") + "', " +
						this.facilityRecID.ToString() + ")";

					command.ExecuteNonQuery();
					// Keeps the INSERT text before CommandText is reused, so the log records the
					// INSERT and not the identity query.
					string insertText = command.CommandText;
					// SELECT @@IDENTITY on the same command returns the identity that the INSERT
					// just produced on this connection, and it becomes RecID.
					command.CommandText = "SELECT @@IDENTITY";
					this.recID = System.Convert.ToInt32(command.ExecuteScalar());
                    Activity.LogDatabaseActivity(Activity.ActivityType.Database.DatabaseInsert, command, insertText);
				}
				else
				{
					command.CommandText =
						"UPDATE Physician SET " + 
						" LastName = '" + this.lastName.ToString().Replace("'", "''") +
						"', Inactive = " + DatabaseAccess.FormatBool(this.inactive, databaseType) +
						", ID = '" + this.iD.ToString().Replace("'", "''") +
						"', SpecialtyRecID = " + this.specialtyRecID.ToString() +
						", Email = '" + this.email.Replace("'", "''") +
						"', FacilityRecID = " + this.facilityRecID.ToString() +
						" WHERE RecID = " + this.recID;

					command.ExecuteNonQuery();
                    Activity.LogDatabaseActivity(Activity.ActivityType.Database.DatabaseUpdate, command, command.CommandText.ToString());
				}

			}
		}	//end of public override void Save(command, databaseType, userName)

		/// <summary>
		/// Because the row is only flagged, the physician's ID still blocks duplicates in Validate.
		/// A physician that has never been saved is skipped.
		/// </summary>
		public override void Delete(OleDbCommand command, DatabaseType databaseType, string userName)
		{
			if (!this.IsNewObject())
			{
				command.CommandText = "UPDATE Physician SET Inactive = " + DatabaseAccess.FormatBool(true, databaseType) + " WHERE RecID = " + this.recID;

				command.ExecuteNonQuery();
                Activity.LogDatabaseActivity(Activity.ActivityType.Database.DatabaseUpdate, command, command.CommandText.ToString());
			}
		}	//end of public void Delete(command, databaseType, userName)

		public override bool IsChanged()
		{
			return ItemChanged;
		}	//end of public void IsChanged()

		/// <summary>
		/// Snapshots the current values into the Old fields that the setters compare against.
		/// </summary>
		protected override void BackUpValues()
		{
			this.recIDOld = this.recID;
			this.lastNameOld = this.lastName;
			this.inactiveOld = this.inactive;
			this.iDOld = this.iD;
			this.specialtyRecIDOld = this.specialtyRecID;
			this.emailOld = this.email;
			this.facilityRecIDOld = this.facilityRecID;
		}	//end of Physician BackupValues()

		/// <summary>
		/// Undoes edits made since the last BackUpValues, RecID included, and leaves ItemChanged as
		/// it is.
		/// </summary>
		public override void RestoreValues()
		{
			this.recID = this.recIDOld;
			this.lastName = this.lastNameOld;
			this.inactive = this.inactiveOld;
			this.iD = this.iDOld;
			this.specialtyRecID = this.specialtyRecIDOld;
			this.email = this.emailOld;
			this.facilityRecID = this.facilityRecIDOld;
		}	//end of Physician RestoreValues()
		#endregion

	}	//end of Physician class
}	//end of namespace
