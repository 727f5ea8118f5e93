/*
 * Represents one row of the Users table as an editable item, loaded by record ID, by user name and
 * password, or from values passed in, and written back through Save and Delete on a
 * caller-supplied OleDbCommand. The password field holds the encrypted form: the logon constructor
 * and the Password setter encrypt, and the Password getter decrypts. Each setter compares the new
 * value with a snapshot taken by BackUpValues and raises ItemChanged when they differ, and Save
 * writes only when that flag is set. IsValidUser checks credentials according to the Parameters
 * settings, counts failed attempts against LOGONCOUNTLIMIT and loads the user's facility lists on
 * success. Assigning RoleRecID also reloads Role when a DatabaseAccess is attached.
 */
namespace VELLETRA.CDIMonitorObjects
{
	using System;
	using System.Data;
	using System.Data.OleDb;
	using VELLETRA.Collections;
	using VELLETRA.Data;
	using VELLETRA.Security.Cryptography;

	/// <summary>
	///	A CDIMonitorUser object.
	/// </summary>
	public class  CDIMonitorUser : VELLETRA.Data.BaseItem
	{
		/// <summary>
		/// Number of failed logons at which LogonLimitReachedIndicator turns true; with 3, the
		/// third failure on this object blocks later IsValidUser calls.
		/// </summary>
		private const int LOGONCOUNTLIMIT = 3;

		/// <summary>
		/// Created lazily by Validate with the "Validation" section or by IsValidUser with the
		/// "System" section; whichever runs first creates it, and the other reuses that same
		/// instance.
		/// </summary>
		private Parameters parameters = null;

		private Encryptor encryptor = new Encryptor();
		private Decryptor decryptor = new Decryptor();
		private int parentID;
		private int recID;

		private string userName = "";
		/// <summary>
		/// Holds encrypted text, not the plain password; passwordOld is a snapshot of this same
		/// encrypted value.
		/// </summary>
		private string password = "";
		/// <summary>
		/// 1900-01-01 is the placeholder used here and in the readers below when no expiration date
		/// is known.
		/// </summary>
		private DateTime passwordExpirationDate = new DateTime (1900,1,1);
		private bool mustChangePasswordIndicator = true;
		private string facilityIDList = "";
		private string facilityNameList = "";
		private int roleRecID;

		/// <summary>
		/// Snapshot fields filled by BackUpValues; the setters compare against them to decide
		/// whether the item changed, and RestoreValues copies them back.
		/// </summary>
		private int recIDOld;
		private string userNameOld = "";
		private string passwordOld = "";
		private DateTime passwordExpirationDateOld = new DateTime (1900,1,1);
		private bool mustChangePasswordIndicatorOld = true;
		private string facilityIDListOld = "";
		private string facilityNameListOld = "";
		private int roleRecIDOld;

		private Role role;
		private Role roleOld;
		
		/// <summary>
		/// Counts failures only for the life of this object; it is neither read from nor written to
		/// the database.
		/// </summary>
		private int failedLogonCount;

		public CDIMonitorUser()
		{
			// An empty password is replaced by its encrypted form, so the Password getter, which
			// decrypts, has encrypted text to work on.
			if (password == "")
			{
				password = encryptor.Encrypt (password);
			}
		}

		/// <summary>
		/// Builds a user from values already read, as CDIMonitorUsers does, so password is taken in
		/// its stored form. No dbAccess is set here, so the RoleRecID assignment cannot load Role,
		/// which stays null until SetRole(Role) is called.
		/// </summary>
		public CDIMonitorUser(int recID, string userName, string password, DateTime passwordExpirationDate, bool mustChangePasswordIndicator, string facilityIDList, string facilityNameList, int roleRecID)
		{
			this.recID = recID;
			this.userName = userName;
			this.password = password;
			this.passwordExpirationDate = passwordExpirationDate;
			this.mustChangePasswordIndicator = mustChangePasswordIndicator;
			this.facilityIDList = facilityIDList;
			this.facilityNameList = facilityNameList;
			// Goes through the property so SetRole runs; it also compares against roleRecIDOld,
			// which is still 0, so any nonzero role marks the item changed.
			this.RoleRecID = roleRecID;

			if (this.password == "")
			{
				this.password = encryptor.Encrypt (this.password);
			}
		}

		/// <summary>
		/// Creates an empty user bound to a database, ready to be filled in and saved as a new row.
		/// </summary>
		public CDIMonitorUser(DatabaseAccess dbAccess)
		{
			this.dbAccess = dbAccess;
			this.parentID = 0;
			if (password == "")
			{
				password = encryptor.Encrypt (password);
			}
		}

		/// <summary>
		/// Loads the user with the given RecID. If no row matches, the fields keep their defaults
		/// and the facility lists are set empty instead of being queried.
		/// </summary>
		public CDIMonitorUser(int cdiMonitorUserID, DatabaseAccess dbAccess)
		{
			this.dbAccess = dbAccess;
			this.recID = cdiMonitorUserID;

			// The Password column is read as stored, so it is not passed through the encryptor
			// again.
			DataSet ds = this.dbAccess.ExecuteDataSet (	"SELECT UserName, Password, PasswordExpirationDate, MustChangePasswordIndicator, RoleRecID FROM Users"
														+ " WHERE RecID = " + this.RecID.ToString());

			foreach (DataRow dataRow in ds.Tables[0].Rows)
			{
				int i = 0;
				this.userName = dataRow[i].ToString ();
				i = i + 1;
				this.password = dataRow[i].ToString ();
				i = i + 1;
				this.passwordExpirationDate = Convert.ToDateTime (dataRow[i].ToString ());
				i = i + 1;
				this.mustChangePasswordIndicator = Convert.ToBoolean (dataRow[i].ToString ());
				i = i + 1;
				// Assigning through the property with dbAccess already set builds the Role object
				// and closes the connection.
				this.RoleRecID = Convert.ToInt32 (dataRow[i].ToString ());
				i = i + 1;
			}

			if (ds.Tables[0].Rows.Count == 0)
			{
				this.facilityIDList = "";
				this.facilityNameList = "";
			}
			else
			{
				// The ID list is fetched first because the name list is derived from it.
				this.facilityIDList = Facilities.GetUserFacilityIDDelimitedList (dbAccess, recID);
				this.facilityNameList = Facilities.GetUserFacilityNameDelimitedList (dbAccess, this.facilityIDList);
			}

			if (password == "")
			{
				password = encryptor.Encrypt (password);
			}
		}

		/// <summary>
		/// Gets a CDIMonitorUser object by the UserName and Password.
		/// </summary>
		/// <param name="userName">Not encrypted.</param>
		/// <param name="password">Not encrypted.</param>
		public CDIMonitorUser(string userName, string password, DatabaseAccess dbAccess)
		{
			// The plain password is encrypted and compared with the stored value; when no row
			// matches name and password, an exception is thrown and nothing further is loaded.
			this.dbAccess = dbAccess;
			this.userName = userName;
			this.password = encryptor.Encrypt (password);

			// Quotes are doubled in both values so an apostrophe in a name or password stays
			// inside the string literal.
			OleDbDataReader r = dbAccess.ExecuteDataReader (@"SELECT RecID, PasswordExpirationDate, MustChangePasswordIndicator, RoleRecID" +
															@" FROM Users" +
															@" WHERE UserName = '" + this.userName.Replace ("'", "''") +
															@"' AND Password = '" + this.password.Replace ("'", "''") + @"'");
			// The reader is closed before throwing so it is not left open on the connection.
			if (r.HasRows == false)
			{
				r.Close();
				throw new Exception ("Invalid user name or password");
			}
			r.Read();

			int i = 0; 
			// Each column falls back to a default when DBNull: RecID 0, expiration 1900-01-01,
			// flag false, role 0.
			this.recID = (r[i].GetType () == typeof (System.DBNull)) ? 0 : r.GetInt32(i);
			i = i + 1;
			this.passwordExpirationDate = (r[i].GetType () == typeof (System.DBNull)) ? new DateTime (1900, 1, 1) : r.GetDateTime (i);
			i = i + 1;
			this.mustChangePasswordIndicator = (r[i].GetType () == typeof (System.DBNull)) ? false : r.GetBoolean (i);
			i = i + 1;
			this.RoleRecID = (r[i].GetType () == typeof (System.DBNull)) ? 0 : r.GetInt32(i);
			i = i + 1;

			// The reader is closed before the facility lookups, which query through the same
			// dbAccess.
			r.Close();

			this.facilityIDList = Facilities.GetUserFacilityIDDelimitedList (dbAccess, recID);
			this.facilityNameList = Facilities.GetUserFacilityNameDelimitedList (dbAccess, this.facilityIDList);
			
			if (this.password == "")
			{
				this.password = encryptor.Encrypt (this.password);
			}
		}


		#region -------------- GETTERS / SETTERS ----------------------------------

		public int RecID
		{
			get 
			{
				return this.recID;
			}
		}

		public string UserName
		{
			get
			{
				return this.userName;
			}
			set
			{
				this.userName = value;
				// Within this class ItemChanged is only ever set to true, so changing a value and
				// then changing it back still leaves the item marked changed.
				if (this.userName != this.userNameOld)
				{
					base.ItemChanged = true;
				}
			}
		}

		public string Password
		{
			get
			{
				// Returns the decrypted text; the field itself stays encrypted.
				return this.decryptor.Decrypt (this.password);
			}
			set
			{
				// Encrypted before the comparison because passwordOld is a snapshot of the
				// encrypted field.
				this.password = this.encryptor.Encrypt (value);
				if (this.password != this.passwordOld)
				{
					base.ItemChanged = true;
				}
			}
		}

		public DateTime PasswordExpirationDate
		{
			get
			{
				return this.passwordExpirationDate;
			}
			set
			{
				this.passwordExpirationDate = value;
				if (this.passwordExpirationDate != this.passwordExpirationDateOld)
				{
					base.ItemChanged = true;
				}
			}
		}

		public bool MustChangePasswordIndicator
		{
			get
			{
				return this.mustChangePasswordIndicator;
			}
			set
			{
				this.mustChangePasswordIndicator = value;
				if (this.mustChangePasswordIndicator != this.mustChangePasswordIndicatorOld)
				{
					base.ItemChanged = true;
				}
			}
		}

		public string FacilityIDList
		{
			get
			{
				return this.facilityIDList;
			}
			set
			{
				this.facilityIDList = value;
				if (this.facilityIDList != this.facilityIDListOld)
				{
					// The name list is rebuilt only when the ID list differs from the snapshot;
					// assigning the value the snapshot already holds leaves facilityNameList
					// untouched.
					this.facilityNameList = Facilities.GetUserFacilityNameDelimitedList (this.dbAccess, this.facilityIDList);
					base.ItemChanged = true;
				}
			}
		}

		public string FacilityNameList
		{
			get
			{
				return facilityNameList;
			}
		}

		public int RoleRecID
		{
			get
			{
				return roleRecID;
			}
			set
			{
				roleRecID = value;
				if (roleRecID != roleRecIDOld)
				{
					base.ItemChanged = true;
				}

				//Set the role attribute
				SetRole ();
			}
		}

		public Role Role
		{
			get
			{
				return role;
			}
		}

		public int FailedLogonCount
		{
			get
			{
				return failedLogonCount;
			}
		}
#endregion -------------- GETTERS / SETTERS ----------------------------------


		#region -------------- PUBLIC ATTRIBUTES ----------------------------------

		public bool LogonLimitReachedIndicator
		{
			get
			{
				// With the limit of 3, counts 0 to 2 give false and 3 or more give true.
				return this.FailedLogonCount >= LOGONCOUNTLIMIT;
			}
		}

		#endregion -------------- PUBLIC ATTRIBUTES ----------------------------------
		
		#region -------------- BASEITEM INTERFACE METHODS -------------------------

		/// <summary>
		/// Collects every failing rule into Error, each message ending in a newline, and returns
		/// false if any rule failed; Error is cleared first so messages from earlier calls do not
		/// remain.
		/// </summary>
		public override bool Validate()
		{
			//assume success
			bool validated = true;

			this.Error = "";

			if (parameters == null)
			{
				parameters = new Parameters (this.dbAccess, "Validation");
			}

			//check for required fields
			if (this.userName == "")
			{
				this.Error += "A user name is required.\n";
				validated = false;
			}

			//check to make sure a user with the name entered does not already exist
			int recCount = 0;
			// RecID <> own ID leaves out this row, so saving an existing user under its current
			// name passes, while a new object with RecID 0 is checked against every row whose
			// RecID is not 0.
			recCount = Convert.ToInt32 (dbAccess.ExecuteScalar ("SELECT COUNT(*) FROM Users"
																	+ " WHERE RecID <> " + this.RecID
																	+ " AND UserName = '" + this.userName.ToString().Replace("'", "''") + "'"));

			if (recCount > 0)
			{
				this.Error += "The user you are adding already exists.\n";
				validated = false;
			}

			// Password rules apply only when application security is on and Windows user names are
			// not used; an empty password skips the pattern check but not the two checks below.
			if (parameters.UseApplicationSecurityIndicator && !(parameters.UseWindowsUserNameIndicator) && this.Password != "")
			{
				try
				{
					// The pattern comes from the Parameters settings; an invalid pattern or any
					// other error here is rethrown as a new exception carrying only the message.
					System.Text.RegularExpressions.Regex regexp = new System.Text.RegularExpressions.Regex(parameters.PasswordRegularExpression);
					System.Text.RegularExpressions.Match match = regexp.Match(this.Password);
					if (!(match.Success))
					{
						this.Error += "The password format is incorrect, the format must be: \n\n"
							+ parameters.PasswordRequirementsDescription;
						validated = false;
					}
				}
				catch (Exception e)
				{
					throw new Exception ("Error occured while validating password: " + e.Message);
				}
			}

			//check for special password words
			if (parameters.UseApplicationSecurityIndicator && !(parameters.UseWindowsUserNameIndicator))
			{
				// Exact matches only, so a different casing such as "PASSWORD" passes this check.
				if (this.Password == "Password" || this.Password == "password")
				{
					this.Error += "The password format is incorrect, the format must be: \n\n"
						+ parameters.PasswordRequirementsDescription;
					validated = false;
				}
			}

			//check if password is same as user name
			if (parameters.UseApplicationSecurityIndicator && !(parameters.UseWindowsUserNameIndicator))
			{
				if (this.Password == this.UserName)
				{
					this.Error += "The password format is incorrect, the format must be: \n\n"
						+ parameters.PasswordRequirementsDescription;
					validated = false;
				}
			}

			return validated;
		}

		/// <summary>
		/// Once the failure limit is reached this returns false at once, without querying or
		/// logging. With application security off every user is accepted, nothing is logged and the
		/// facility lists are left as they are. Otherwise the user is looked up by name alone in
		/// Windows user name mode, or by name and encrypted password, and the outcome goes through
		/// LogonFailed or LogonSucceeded.
		/// </summary>
		public bool IsValidUser(DatabaseAccess dbAccess)
		{
			if (this.LogonLimitReachedIndicator)
			{
				return false;
			}

			bool isValid = false;
			// Replaces any dbAccess set earlier, so the RoleRecID and facility lookups below use
			// the one passed here.
			this.dbAccess = dbAccess;

			if (this.parameters == null)
			{
				this.parameters = new Parameters (this.dbAccess, "System");
			}
			if (this.parameters.UseApplicationSecurityIndicator == false)
			{
				isValid = true;
			}
			else
			{
				//if Windows authentication is being used skip the password in the query
				if (this.parameters.UseWindowsUserNameIndicator)
				{
					DataSet dataSet = this.dbAccess.ExecuteDataSet ("SELECT RecID, PasswordExpirationDate,"
						+ " MustChangePasswordIndicator, RoleRecID FROM Users WHERE UserName = '" + this.userName.Replace ("'", "''")
						+ @"'");

					if (dataSet.Tables[0].Rows.Count == 0)
					{
						isValid = false;
					}
					else
					{
						// Values are parsed from their string form, and only the first matching
						// row is used.
						this.recID = Convert.ToInt32 (dataSet.Tables[0].Rows[0][0].ToString ());
						this.passwordExpirationDate = Convert.ToDateTime (dataSet.Tables[0].Rows[0][1].ToString ());
						this.mustChangePasswordIndicator = Convert.ToBoolean (dataSet.Tables[0].Rows[0][2].ToString ());
						this.RoleRecID = Convert.ToInt32 (dataSet.Tables[0].Rows[0][3].ToString ());
						isValid = true;
					}
				}

				else

				{
					DataSet dataSet = this.dbAccess.ExecuteDataSet ("SELECT RecID, PasswordExpirationDate,"
						+ " MustChangePasswordIndicator, RoleRecID FROM Users WHERE UserName = '" + this.userName.Replace ("'", "''")
						+ "' AND Password LIKE '" 
						+ this.password.Replace ("'", "''").Replace("%", "[%]").Replace("_", "[_]") + "'");

					if (dataSet.Tables[0].Rows.Count == 0)
					{
						isValid = false;
					}
					else
					{
						this.recID = Convert.ToInt32 (dataSet.Tables[0].Rows[0][0].ToString ());
						this.passwordExpirationDate = Convert.ToDateTime (dataSet.Tables[0].Rows[0][1].ToString ());
						this.mustChangePasswordIndicator = Convert.ToBoolean (dataSet.Tables[0].Rows[0][2].ToString ());
						this.RoleRecID = Convert.ToInt32 (dataSet.Tables[0].Rows[0][3].ToString ());
						isValid = true;
					}
				}

				//see if the logon attempt failed and if so get the failed count
				if (isValid == false)
				{
					this.LogonFailed ();
					// On failure the ID list becomes "0" and the names are cleared, so a failed
					// attempt does not keep facilities from an earlier success.
					this.facilityIDList = "0";
					this.facilityNameList = "";
				}
				else
				{
					this.LogonSucceeded ();
					this.facilityIDList = Facilities.GetUserFacilityIDDelimitedList (dbAccess, recID);
					this.facilityNameList = Facilities.GetUserFacilityNameDelimitedList (dbAccess, this.facilityIDList);
				}
			}

			return isValid;
		}

		/// <summary>
		/// Without a database nothing is loaded and the current Role is kept. After loading, the
		/// connection is closed, which also happens partway through the constructors that assign
		/// RoleRecID.
		/// </summary>
		private void SetRole()
		{
			if (this.dbAccess == null)
			{
				return;
			}
			this.role = new Role (this.roleRecID, this.dbAccess);
			dbAccess.CloseConnection ();
		}

		/// <summary>
		/// Lets a caller supply a Role directly, for example for users built without a database;
		/// roleRecID is not changed to match.
		/// </summary>
		public void SetRole(Role role)
		{
			this.role = role;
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
			this.parentID = 0;
		}

		public override void Save(OleDbCommand command, DatabaseType databaseType, string userName)
		{
			if (base.ItemChanged == true)
			{
				if (base.IsNewObject())
				{
					// The stored encrypted password is written, and the date and boolean go
					// through the DatabaseAccess formatters for the given database type.
					command.CommandText =
						"INSERT INTO Users(UserName, [Password], "
						+ "PasswordExpirationDate, MustChangePasswordIndicator, "
						+ "RoleRecID) "
						+ "VALUES('"
						+ this.userName.ToString().Replace ("'", "''") + "', '"
						+ this.password.ToString().Replace ("'", "''") + "', "
						+ DatabaseAccess.FormatDate (this.passwordExpirationDate, databaseType) + ", "
						+ DatabaseAccess.FormatBool (this.mustChangePasswordIndicator, databaseType) + ", "
						+ this.roleRecID.ToString () + ")";

					command.ExecuteNonQuery();
					// The INSERT text is kept because CommandText is about to be overwritten by
					// the identity query, and the log should record the INSERT.
					string insertText = command.CommandText;

					command.CommandText = "SELECT @@IDENTITY";
					this.recID = Convert.ToInt32 (command.ExecuteScalar());
					Activity.LogDatabaseActivity (Activity.ActivityType.Database.DatabaseInsert, command, insertText);
				}
				else
				{
					command.CommandText = 
						"UPDATE Users SET "
						+ "UserName = '" + this.userName.ToString().Replace ("'", "''")
						+ "', [Password] = '" + this.password.ToString().Replace ("'", "''")
						+ "', PasswordExpirationDate = " + DatabaseAccess.FormatDate (this.passwordExpirationDate, databaseType)
						+ ", MustChangePasswordIndicator = " + DatabaseAccess.FormatBool (this.mustChangePasswordIndicator, databaseType)
						+ ", RoleRecID = " + this.roleRecID.ToString ()
						+ " WHERE RecID = " + this.RecID.ToString();

					command.ExecuteNonQuery();
					Activity.LogDatabaseActivity (Activity.ActivityType.Database.DatabaseUpdate, command, command.CommandText.ToString());
				}

				Facilities.SaveUserFacilityIDDelimitedList (command, this.recID, this.facilityIDList);
			}
		}

		public override void Delete (OleDbCommand command, DatabaseType databaseType, string userName)
		{
			// Objects that were never saved are left alone. The UsersToFacilities rows for the
			// user are removed before the Users row, and each statement is logged after it runs.
			if (!base.IsNewObject())
			{

				command.CommandText = "DELETE FROM UsersToFacilities WHERE UserRecID = " + this.RecID.ToString();
				command.ExecuteNonQuery();
				Activity.LogDatabaseActivity (Activity.ActivityType.Database.DatabaseDelete, command, command.CommandText.ToString());

				command.CommandText = "DELETE FROM Users WHERE RecID = " + this.RecID.ToString();
				command.ExecuteNonQuery();
				Activity.LogDatabaseActivity (Activity.ActivityType.Database.DatabaseDelete, command, command.CommandText.ToString());
			}
		}

		public override bool IsChanged()
		{
			return base.ItemChanged;
		}

		protected override void BackUpValues ()
		{
			// Takes the snapshot that the setters compare against and that RestoreValues returns
			// to; Role is copied by reference.
			this.recIDOld = this.recID;
			this.userNameOld = this.userName;
			this.passwordOld = this.password;
			this.passwordExpirationDateOld = this.passwordExpirationDate;
			this.mustChangePasswordIndicatorOld = this.mustChangePasswordIndicator;
			this.facilityIDListOld = this.facilityIDList;
			this.facilityNameListOld = this.facilityNameList;
			this.roleRecIDOld = this.roleRecID;
			this.roleOld = this.role;
		}

		public override void RestoreValues ()
		{
			this.recID = this.recIDOld;
			this.userName = this.userNameOld;
			this.password = this.passwordOld;
			this.passwordExpirationDate = this.passwordExpirationDateOld;
			this.mustChangePasswordIndicator = this.mustChangePasswordIndicatorOld;
			this.facilityIDList = this.facilityIDListOld;
			this.facilityNameList = this.facilityNameListOld;
			// Goes through the property, so SetRole reloads Role when dbAccess is set, but the
			// next line replaces it with the snapshot anyway.
			this.RoleRecID = this.roleRecIDOld;
			this.role = this.roleOld;
		}
		#endregion -------------- BASEITEM INTERFACE METHODS -------------------------
		
		public void LogonFailed()
		{
			// Incremented before logging, so with the limit of 3 the third failure logs both a
			// failed authentication and a failed login. If logging throws, the count has already
			// changed and the error is rethrown with only its message.
			this.failedLogonCount++;

			try
			{
				Activity.LogSecurityActivity (Activity.ActivityType.Security.UserFailedAthentication, this.UserName);
				if (FailedLogonCount >= LOGONCOUNTLIMIT)
				{
					Activity.LogSecurityActivity(Activity.ActivityType.Security.UserFailedLogin, this.UserName);
				}
			}
			catch (Exception ex)
			{
				throw new Exception (@"Error occured when attempting to log a logon failure: " + ex.Message);
			}
		}
		
		public void LogonSucceeded()
		{
			// The count is reset before logging, so the reset holds even if logging throws.
			this.failedLogonCount = 0;

			try
			{
				Activity.LogSecurityActivity (Activity.ActivityType.Security.UserLogin, this.UserName);
			}
			catch (Exception ex)
			{
				throw new Exception (@"Error occured when attempting to log a successful logon: " + ex.Message);
			}
		}
	}
}
