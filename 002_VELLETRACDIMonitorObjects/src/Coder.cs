/*
 * Represents one row of the Coder table, using the same snapshot-based change tracking as the
 * other items. Each field has an Old copy; BackUpValues fills the copies, setters flag ItemChanged
 * on a difference, and RestoreValues copies them back. An instance is either filled from values
 * already read or loaded by RecID through dbAccess. Validate checks the required fields, the email
 * format and, with a query, that the ClientID is unique within the facility. Save writes only when
 * something changed, Delete only marks the row inactive, and GetCoderRecID resolves a RecID from a
 * last name.
 */
using System;
using System.Data;
using System.Data.OleDb;
using VELLETRA.Data;

namespace VELLETRA.CDIMonitorObjects
{
	public class Coder : BaseItem
	{
		int parentID;

		int recID;
		int recIDOld;
		string lastName = "";
		string lastNameOld = "";
		bool inactive;
		bool inactiveOld;
		int facilityRecID;
		int facilityRecIDOld;
		string email = "";
		string emailOld = "";
		string clientID = "";
		string clientIDOld = "";

		#region Constructors

		public Coder()
		{
		}

		public Coder(int recID, string lastName, bool inactive, int facilityRecID, string email, string clientID)
		{	
			this.recID = recID;
			this.lastName = lastName;
			this.inactive = inactive;
			this.facilityRecID = facilityRecID;
			this.email = email;
			this.clientID = clientID;
		}

		public Coder(DatabaseAccess dbAccess)
		{
			this.dbAccess = dbAccess;

			parentID = 0;
		}

		/// <summary>
		/// Loads by RecID through a DataSet, reading each column through its string form, where
		/// DBNull gives an empty string. If no row matches, the fields keep their defaults; if
		/// several matched, the last one would win.
		/// </summary>
		public Coder(int coderID, DatabaseAccess dbAccess)
		{
			this.dbAccess = dbAccess;

			recID = coderID;
			DataSet dataSet = this.dbAccess.ExecuteDataSet("SELECT LastName, Inactive, FacilityRecID, Email, ClientID " +
				"FROM Coder WHERE RecID = " + this.RecID);
			int i;
			foreach (DataRow dataRow in dataSet.Tables[0].Rows)
			{
				i = 0;
				lastName = dataRow[i].ToString();
				++i;
				// Inactive and FacilityRecID are parsed from strings, so an empty value maps to
				// false or 0 before any conversion is attempted.
				inactive = dataRow[i].ToString() == "" ? false : System.Convert.ToBoolean(dataRow[i].ToString());
				++i;
				facilityRecID = dataRow[i].ToString() == "" ? 0 : System.Convert.ToInt32(dataRow[i].ToString());
				++i;
				email = dataRow[i].ToString();
				++i;
				clientID = dataRow[i].ToString();
				++i;
			}
		}

		#endregion

		#region Class Properties

		public int RecID
		{
			get
			{
				return recID;
			}
		}

		public string LastName
		{
			get
			{
				return lastName;
			}
			set
			{
				lastName = value;

				if (lastName != lastNameOld)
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

				if (this.inactive != inactiveOld)
				{
					base.ItemChanged = true;
				}
			}
		}

		public int FacilityRecID 
		{
			get
			{
				return facilityRecID;
			}
			set
			{
				facilityRecID = value;

				if (facilityRecID != facilityRecIDOld)
				{
					base.ItemChanged = true;
				}
			}
		}

		public string Email
		{
			get
			{
				return email;
			}
			set
			{
				email = value;

				if (email != emailOld)
				{
					base.ItemChanged = true;
				}
			}
		}

		public string ClientID
		{
			get
			{
				return clientID;
			}
			set
			{
				clientID = value;

				if (clientID != clientIDOld)
				{
					base.ItemChanged = true;
				}
			}
		}


		#endregion

		#region Class Overrides

		/// <summary>
		/// Needs dbAccess because the uniqueness check queries the database; only the constructors
		/// that take a DatabaseAccess assign it.
		/// </summary>
		public override bool Validate() 
		{
			bool isValid = true;
			base.Error = "";

			if (lastName == "")
			{
				base.Error = base.Error + "Please enter a Name.\n";
				isValid = false;
			}

			if (clientID == "")
			{
				base.Error += "Please enter a unique Client ID for this Coder at this facility.";
				isValid = false;
			}

			if (clientID == "")
			{
				base.Error = base.Error + "Please enter a Client ID.\n";
				isValid = false;
			}

			// Counts other coders (RecID <> this one) at the same facility with the same ClientID,
			// and any match fails validation. Excluding this coder's own RecID lets an existing
			// coder be saved again without matching itself.
			int count = Convert.ToInt32(dbAccess.ExecuteScalar("SELECT COUNT(*) FROM Coder WHERE RecID <> " + this.RecID + " AND ClientID = '" + clientID.Replace("'", "''") + "' AND FacilityRecID = " + facilityRecID));
			if (count > 0)
			{
				base.Error = base.Error + "A Coder with this Client ID already exists for this facility.\n";
				isValid = false;
			}

			if (facilityRecID == 0)
			{
				base.Error = base.Error + "Please enter a facility.\n";
				isValid = false;
			}

			// An empty email is allowed; only a non-empty one must match the RFC 2822 pattern.
			if (email != "")
			{
				System.Text.RegularExpressions.Regex emailRegex = new System.Text.RegularExpressions.Regex(VELLETRA.Text.RegularExpressions.EmailRFC2822);
				if (!emailRegex.IsMatch(email))
				{
					base.Error += "Please enter a valid email address.\n";
					isValid = false;
				}
			}
			return isValid;
		}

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
			this.parentID = 0;
		}

		#endregion

		#region Data Operations

		public override void Save(OleDbCommand command, DatabaseType databaseType, string userName)
		{
			if (base.ItemChanged)
			{
				if (base.IsNewObject())
				{
					command.CommandText = "INSERT INTO Coder(LastName, Inactive, FacilityRecID, Email, ClientID) " +
						"VALUES('" + lastName.Replace("'", "''") + "', " + DatabaseAccess.FormatBool(inactive, databaseType) + ", " + 
						facilityRecID + ", '" + email.Replace("'", "''") + "', '" + clientID.Replace("'", "''") + "')";
					command.ExecuteNonQuery();
					// Saved before CommandText is replaced, so the activity log records the
					// INSERT.
					string insertText = command.CommandText;

					command.CommandText = "SELECT @@IDENTITY";
					recID = System.Convert.ToInt32(command.ExecuteScalar());
					Activity.LogDatabaseActivity(Activity.ActivityType.Database.DatabaseInsert, command, insertText);
				}
				else
				{
					command.CommandText = "UPDATE Coder SET " +
						" LastName = '" + lastName.Replace("'", "''") + "', Inactive = " + DatabaseAccess.FormatBool(inactive, databaseType) + ", FacilityRecID = " + 
						facilityRecID + ", Email = '" + email.Replace("'", "''") + "', ClientID = '" + clientID.Replace("'", "''") + "' WHERE RecID = " + this.RecID;
					command.ExecuteNonQuery();
					Activity.LogDatabaseActivity(Activity.ActivityType.Database.DatabaseUpdate, command, command.CommandText.ToString());
				}
			}
		}
		
		/// <summary>
		/// Soft delete: sets Inactive to true on the stored row. An object that was never saved is
		/// left alone.
		/// </summary>
		public override void Delete(OleDbCommand command, DatabaseType databaseType, string userName)
		{
			if (!(this.IsNewObject()))
			{
				command.CommandText = "UPDATE Coder SET Inactive = " + DatabaseAccess.FormatBool(true, databaseType) + " WHERE RecID = " + recID;
				command.ExecuteNonQuery();
				Activity.LogDatabaseActivity(Activity.ActivityType.Database.DatabaseUpdate, command, command.CommandText.ToString());
			}
		}

		public override bool IsChanged()
		{
			return base.ItemChanged;
		}

		/// <summary>
		/// Looks up a RecID by an exact LastName match. An empty result maps to 0, and the
		/// connection is closed before the conversion.
		/// </summary>
		public static int GetCoderRecID(DatabaseAccess dbAccess, string coderName)
		{
			int recID = 0;
			string searchResult = dbAccess.ExecuteScalar("SELECT RecID FROM Coder WHERE LastName = '" + coderName.Replace("'", "''") + "'");
			dbAccess.CloseConnection();
			recID = (searchResult == "" ? 0 : Convert.ToInt32(searchResult));
			return recID;
		}

		#endregion

		#region Helper Functions

		/// <summary>
		/// Snapshots all fields, recID included; the setters compare against these copies
		/// afterwards.
		/// </summary>
		protected override void BackUpValues()
		{
			recIDOld = recID;
			lastNameOld = lastName;
			inactiveOld = inactive;
			facilityRecIDOld = facilityRecID;
			emailOld = email;
			clientIDOld = clientID;
		}

		public override void RestoreValues()
		{
			recID = recIDOld;
			lastName = lastNameOld;
			inactive = inactiveOld;
			facilityRecID = facilityRecIDOld;
			email = emailOld;
			clientID = clientIDOld;
		}


		#endregion
	}
}
