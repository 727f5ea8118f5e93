/*
 * Holds three types. Query maps one row of the Query table with its email subject and message.
 * QueryEmailCCGroups lists rows of QueryEmailCCGroup, and QueryEmailCCGroup maps one such row,
 * holding a title and a semicolon-separated address list. Both item types follow one pattern:
 * values arrive through a constructor, setters mark ItemChanged when a value differs from the
 * BackUpValues snapshot, Validate gathers messages into Error, and Save issues an INSERT or UPDATE
 * only when something changed. Query's Delete only flags the row inactive, while a CC group's
 * Delete removes its row.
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
	public class Query : VELLETRA.Data.BaseItem
	{
		private int parentID = 0;

		/// <summary>
		/// Each value field has an Old twin, set by BackUpValues, that the setters compare against.
		/// </summary>
		private int recID, recIDOld;

		private string name = "";
		private string nameOld = "";

		private bool inactive, inactiveOld;

		private string emailMessage = "";
		private string emailMessageOld = "";
		
		private string emailSubject = "";
		private string emailSubjectOld = "";

		#region Constructors
		public Query()
		{
			//default constructor
		}	//end of public Query constructor

		public Query(int parentID)
		{
			this.parentID = 0;
		}

		/// <summary>
		/// Builds a Query from values already read, as Queries does for each row. dbAccess is not
		/// assigned here, although Validate reads it.
		/// </summary>
		public Query(int recID, string name, bool inactive, string emailMessage, string emailSubject)
		{
			this.recID = recID;
			this.name = name;
			this.inactive = inactive;
			this.emailMessage = emailMessage;
			this.emailSubject = emailSubject;
		}	//end of constructor

		/// <summary>
		/// Creates a blank query bound to a database, ready to be filled in and validated as a new
		/// record.
		/// </summary>
		public Query(DatabaseAccess dbAccess)
		{
			this.dbAccess = dbAccess;
			this.parentID = 0;
		}	//end of Query(dbAccess) constructor

		/// <summary>
		/// Loads the Query with this RecID. If no row matches, RecID keeps the given value and the
		/// other fields keep their defaults.
		/// </summary>
		public Query(int queryID, DatabaseAccess dbAccess)
		{
			this.dbAccess = dbAccess;
			
			this.recID = queryID;

            OleDbDataReader reader = this.dbAccess.ExecuteDataReader("SELECT Name, Inactive, EmailMessage, EmailSubject FROM Query WHERE RecID = " + this.recID);

            if (reader.HasRows)
            {
                reader.Read();
                // i follows the SELECT column order; DBNull becomes an empty string or false.
                int i = 0;
                this.name = (reader[i].GetType() == typeof(System.DBNull)) ? "" : reader.GetString(i); i++;
                this.inactive = (reader[i].GetType() == typeof(System.DBNull)) ? false : reader.GetBoolean(i); i++;
                this.emailMessage = (reader[i].GetType() == typeof(System.DBNull)) ? "" : reader.GetString(i); i++;
                this.emailSubject = (reader[i].GetType() == typeof(System.DBNull)) ? "" : reader.GetString(i); i++;
            }
            reader.Close();
		}	//end of exists Query(id, dbAccess) constructor
		#endregion

		#region Properties
		public int RecID
		{
			get
			{
				return this.recID;
			}
		}	//end of RecID property

		public string Name
		{
			get
			{
				return this.name;
			}
			// As in every setter here, ItemChanged only ever goes to true and never back to false,
			// even if the value returns to its snapshot.
			set
			{
				this.name = value;
				if (this.name != this.nameOld)
				{
					this.ItemChanged = true;
				}
			}
		}	//end of Name property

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


		public string EmailMessage
		{
			get
			{
				return this.emailMessage;
			}
			set
			{
				this.emailMessage = value;
				if (this.emailMessage != this.emailMessageOld)
				{
					this.ItemChanged = true;
				}
			}
		}	//end of EmailMessage property

		public string EmailSubject
		{
			get
			{
				return this.emailSubject;
			}
			set
			{
				this.emailSubject = value;
				if (this.emailSubject != this.emailSubjectOld)
				{
					this.ItemChanged = true;
				}
			}
		}	//end of EmailSubject property

		#endregion

		#region Overrides
		/// <summary>
		/// Gathers all failures into Error and returns false if any occurred. The empty-name check
		/// does not stop the duplicate query, which runs even for an empty name.
		/// </summary>
		public override bool Validate()
		{
			bool returnValue = true;
			Error = "";

			if (this.name == "")
			{
				Error += "Please enter a Query Name.\n";
				returnValue = false;
			}	//end of if null check

			int duplicateCount = 0;

			// Counts other rows with the same Name, excluding this RecID so a saved query does not
			// match itself. Rows flagged inactive by Delete still count, so a deleted query's name
			// stays taken.
			duplicateCount = System.Convert.ToInt32(dbAccess.ExecuteScalar(
				"SELECT COUNT(*) " +
				"FROM Query " +
				"WHERE RecID <> " + RecID + " " +
				"AND Name = '" + Name.ToString().Replace("'", "''") + "'"));

			if (duplicateCount > 0)
			{
				Error += "The Query you are adding already exists.\n";
				returnValue = false;
			}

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
		/// Does nothing unless ItemChanged is set. Text values have their single quotes doubled to
		/// stay inside the SQL literals, and FormatBool writes Inactive in the form that
		/// databaseType needs.
		/// </summary>
		public override void Save(OleDbCommand command, DatabaseType databaseType, string userName)
		{
			if (this.ItemChanged)
			{

				if (this.IsNewObject())
				{
					command.CommandText =
                        "INSERT INTO Query(Name, Inactive, EmailMessage, EmailSubject) " + 
						"VALUES('" +
						this.name.ToString().Replace("'", "''") + "', " +
						DatabaseAccess.FormatBool(this.inactive, databaseType) + ", '" +
						this.emailMessage.Replace("'", "''") + "', '" +
						this.emailSubject.Replace("'", "''") + "')";

					command.ExecuteNonQuery();
					// Keeps the INSERT text so the log entry shows it, not the identity query that
					// reuses CommandText.
					string insertText = command.CommandText;

					// SELECT @@IDENTITY on the same command reads the identity that the INSERT
					// just produced on this connection. It is stored as RecID, which later UPDATE
					// and Delete statements target.
					command.CommandText = "SELECT @@IDENTITY";
					this.recID = System.Convert.ToInt32(command.ExecuteScalar());
                    Activity.LogDatabaseActivity(Activity.ActivityType.Database.DatabaseInsert, command, insertText);
				}
				else
				{
					command.CommandText =
                        "UPDATE Query SET " + 
						" Name = '" + this.name.ToString().Replace("'", "''") +
						"', Inactive = " + DatabaseAccess.FormatBool(this.inactive, databaseType) +
						", EmailMessage = '" + emailMessage.Replace("'", "''") +
						"', EmailSubject = '" + emailSubject.Replace("'", "''") +
						"' WHERE RecID = " + this.recID;

					command.ExecuteNonQuery();
                    Activity.LogDatabaseActivity(Activity.ActivityType.Database.DatabaseUpdate, command, command.CommandText.ToString());
				}
			}
		}	//end of public override void Save(command, databaseType, userName)

		/// <summary>
		/// Marks the row inactive instead of deleting it, and logs this as an update. An object
		/// that has never been saved is skipped.
		/// </summary>
		public override void Delete(OleDbCommand command, DatabaseType databaseType, string userName)
		{
			if (!this.IsNewObject())
			{
                command.CommandText = "UPDATE Query SET Inactive = " + DatabaseAccess.FormatBool(true, databaseType) + " WHERE RecID = " + this.recID;
                command.ExecuteNonQuery();
                Activity.LogDatabaseActivity(Activity.ActivityType.Database.DatabaseUpdate, command, command.CommandText.ToString());
			}
		}	//end of public void Delete(command, databaseType, userName)

		public override bool IsChanged()
		{
			return ItemChanged;
		}	//end of public void IsChanged()

		protected override void BackUpValues()
		{
			this.recIDOld = this.recID;
			this.nameOld = this.name;
			this.inactiveOld = this.inactive;
			this.emailMessageOld = this.emailMessage;
			this.emailSubjectOld = this.emailSubject;
		}	//end of Query BackUpValues()

		/// <summary>
		/// Copies the snapshot back, RecID included; ItemChanged is left as it is.
		/// </summary>
		public override void RestoreValues()
		{
			this.recID = this.recIDOld;
			this.name = this.nameOld;
			this.inactive = this.inactiveOld;
			this.emailMessage = this.emailMessageOld;
			this.emailSubject = this.emailSubjectOld;
		}	//end of Query RestoreValues()
		#endregion
	}	//end of Query class

	/// <summary>
	/// Typed list of CC groups. Unlike the other lists here, it has no inactive filter.
	/// </summary>
	public class QueryEmailCCGroups : VELLETRA.Collections.BaseList
	{
		private int parentID = 0;	//let's just default it to this

		#region Constructors
		public QueryEmailCCGroups()
		{
			//default constructor
		}	//end of default constructor

		public QueryEmailCCGroups(int parentID)
		{
			// here because all other derived classes have one similar
			this.parentID = 0;
		}	//end of other constructor

		/// <summary>
		/// Reads every group ordered by title, mapping DBNull to empty strings. It builds a
		/// QueryEmailCCGroup for each row, then closes the reader and the connection.
		/// </summary>
		public QueryEmailCCGroups(DatabaseAccess dbAccess)
		{
			this.dbAccess = dbAccess;
			this.parentID = 0;

			string sql = "" +
				"SELECT RecID, QueryEmailCCGroup, EmailAddresses " +
				"FROM QueryEmailCCGroup";

			sql += " ORDER BY QueryEmailCCGroup";

			OleDbDataReader reader = dbAccess.ExecuteDataReader(sql);

			while (reader.Read())
			{
				int i = 0; int queryEmailCCGroupID = (reader[i].GetType() == typeof(System.DBNull)) ? 0 : reader.GetInt32(i); i++;
				string queryEmailCCGroup = (reader[i].GetType() == typeof(System.DBNull)) ? "" : reader.GetString(i); i++;
				string emailAddresses = (reader[i].GetType() == typeof(System.DBNull)) ? "" : reader.GetString(i); i++;

				QueryEmailCCGroup newObject = new QueryEmailCCGroup(queryEmailCCGroupID, queryEmailCCGroup, emailAddresses);
				this.Add(newObject);
			}	//end of while loop

			reader.Close();
			dbAccess.CloseConnection();
		}	//end of QueryEmailCCGroups(dbAccess) constructor
		#endregion

		#region Overrides
		protected override int GetParentID()
		{
			return this.parentID;
		}	//end of protected override int GetParentID()
		
		public override System.Object GetNewItem()
		{
			return new QueryEmailCCGroup();
		}	//end of public override object GetNewItem()
		
		/// <summary>
		/// Throws unless the object's exact type is QueryEmailCCGroup.
		/// </summary>
		protected override bool IsValidType(System.Object reqObject)
		{
			if (reqObject.GetType() != typeof(QueryEmailCCGroup))
			{
				throw new System.Exception("QueryEmailCCGroups only accepts QueryEmailCCGroup objects.");
			}

			return true;
		}	//end of protected override Boolean IsValidType(object reqObject)
		#endregion

		#region Static Methods
		/// <summary>
		/// whereClause is inserted verbatim after WHERE. The view shows only RecID and title and
		/// refuses edits.
		/// </summary>
		static public System.Data.DataView GetDisplayTable(DatabaseAccess dbAccess, string whereClause)
		{
			DataSet dsTemporary =
				dbAccess.ExecuteDataSet(string.Format(
				"SELECT QueryEmailCCGroup.RecID, QueryEmailCCGroup " +
				"FROM QueryEmailCCGroup " +
				"WHERE {0} " +
				"ORDER BY QueryEmailCCGroup",
				whereClause));

			dsTemporary.Tables[0].TableName = "QueryEmailCCGroup";
			
			DataView dv = new DataView(dsTemporary.Tables[0]);
			dv.AllowDelete = false;
			dv.AllowEdit = false;
			dv.AllowNew = false;

			return dv;
		}	//end of GetDisplayTable()

		/// <summary>
		/// Uses the same table and verbatim condition as GetDisplayTable, so for one whereClause
		/// the count equals the view's row count. Closes the connection afterwards.
		/// </summary>
		static public int GetDisplayTableCount(DatabaseAccess dbAccess, string whereClause)
		{
			int count = 0;
			count = System.Convert.ToInt32(dbAccess.ExecuteScalar(
				string.Format(
				"SELECT COUNT(QueryEmailCCGroup.RecID) " +
				"FROM QueryEmailCCGroup " +
				"WHERE {0}",
				whereClause)));
			
			dbAccess.CloseConnection();

			return count;
		}	//end of public int GetDisplayTableCount(whereClause)
		#endregion

		/// <summary>
		/// Subscripting.
		/// </summary>
		public QueryEmailCCGroup this[int index]
		{
			get
			{
				return ((QueryEmailCCGroup) List[index]);
			}
		}
	}	//end of QueryEmailCCGroups class

	/// <summary>
	/// Maps one QueryEmailCCGroup row: a title, plus an EmailAddresses string whose addresses are
	/// separated by semicolons, as Validate splits them.
	/// </summary>
	public class QueryEmailCCGroup : VELLETRA.Data.BaseItem
	{
		#region Data Members
		private int parentID = 0;	//let's just default it to this

		private int recID;
		private int recIDOld;

		private string queryEmailCCGroup = "";
		private string queryEmailCCGroupOld = "";

		private string emailAddresses = "";
		private string emailAddressesOld = "";
		#endregion

		#region Constructors
		public QueryEmailCCGroup()
		{
			//default constructor
		}	//end of public QueryEmailCCGroup constructor

		public QueryEmailCCGroup(int recID, string queryEmailCCGroup, string emailAddresses)
		{
			this.recID = recID;
			this.queryEmailCCGroup = queryEmailCCGroup;
			this.emailAddresses = emailAddresses;
		}	//end of public QueryEmailCCGroup constructor

		public QueryEmailCCGroup(DatabaseAccess dbAccess)
		{
			this.dbAccess = dbAccess;
			this.parentID = 0;
		}	//end of QueryEmailCCGroup(dbAccess) constructor

		/// <summary>
		/// Loads the group through a DataSet. If several rows came back the last would win, and no
		/// row leaves the fields empty. ToString turns a DBNull column into an empty string.
		/// </summary>
		public QueryEmailCCGroup(int queryEmailCCGroupID, DatabaseAccess dbAccess)
		{
			this.dbAccess = dbAccess;
			
			this.recID = queryEmailCCGroupID;

			DataSet dsTemporary =
				this.dbAccess.ExecuteDataSet("SELECT QueryEmailCCGroup, EmailAddresses FROM QueryEmailCCGroup WHERE RecID = " + this.recID);

			foreach (DataRow row in dsTemporary.Tables[0].Rows)
			{
				int i = 0;

				this.queryEmailCCGroup = row[i++].ToString();
				this.emailAddresses = row[i++].ToString();
			}	//end of foreach
		}	//end of exists QueryEmailCCGroup(id, dbAccess) constructor
		#endregion

		#region Properties
		public int RecID
		{
			get
			{
				return this.recID;
			}
		}	//end of RecID property

		/// <summary>
		/// The title property is named QueryEmailCCGroupText because C# does not allow a member to
		/// share its enclosing class's name.
		/// </summary>
		public string QueryEmailCCGroupText
		{
			get
			{
				return this.queryEmailCCGroup;
			}
			set
			{
				this.queryEmailCCGroup = value;
				if (this.queryEmailCCGroup != this.queryEmailCCGroupOld)
				{
					this.ItemChanged = true;
				}
			}
		}	//end of QueryEmailCCGroupText property

		public string EmailAddresses
		{
			get
			{
				return this.emailAddresses;
			}
			set
			{
				this.emailAddresses = value;
				if (this.emailAddresses != this.emailAddressesOld)
				{
					this.ItemChanged = true;
				}
			}
		}	//end of EmailAddresses property
		#endregion

		#region Overrides
		/// <summary>
		/// Checks that the title is non-empty and used by no other row, then checks each address.
		/// It also rewrites EmailAddresses through its setter, so validating can itself mark the
		/// item changed.
		/// </summary>
		public override bool Validate()
		{
			bool returnValue = true;
			Error = "";

			if (this.queryEmailCCGroup == "")
			{
				Error += "Please enter a Query Email CC Group Title.\n";
				returnValue = false;
			}	//end of if null check

			int duplicateCount = 0;

			// Excludes this RecID so a saved group does not match its own title.
			string sql = "" +
				"SELECT COUNT(*) FROM QueryEmailCCGroup WHERE RecID <> " +
				this.RecID.ToString() + " AND QueryEmailCCGroup = '" +
				this.queryEmailCCGroup.ToString().Replace("'", "''") +
				"'";

			duplicateCount = System.Convert.ToInt32(dbAccess.ExecuteScalar(sql));

			if (duplicateCount > 0)
			{
				Error += "The Query Email CC Group you are adding already exists.\n";
				returnValue = false;
			}

			// Only plain spaces are removed, not tabs or line breaks. Example: the text A; B
			// becomes A;B and splits into A and B, each tested on its own.
			if (this.emailAddresses != "")
			{
				// replace whitespace
				this.EmailAddresses = this.emailAddresses.Replace(" ", "");

				// split into array and validate each individual email
				string[] emails = this.emailAddresses.Split(";".ToCharArray());
				// Every piece is tested, including an empty one left by a trailing semicolon. Each
				// failure appends its own copy of the message, so Error may repeat it.
				foreach (string email in emails)
				{
					Regex regex = new Regex(VELLETRA.Text.RegularExpressions.EmailRFC2822);
					if (!regex.IsMatch(email))
					{
						Error += "One or more of the email addresses are of an incorrect format.\n";
						returnValue = false;
					}
				}
			}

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
			this.parentID = 0;
		}	//end of public override void SetParentID(int parentID)

		public override void Save(OleDbCommand command, DatabaseType databaseType, string userName)
		{
			if (this.ItemChanged)
			{

				if (this.IsNewObject())
				{
					command.CommandText =
						"INSERT INTO QueryEmailCCGroup(queryEmailCCGroup, EmailAddresses) " +
						"VALUES('" +
						this.queryEmailCCGroup.ToString().Replace("'", "''") + "', '" +
						this.emailAddresses.Replace("'", "''") + "')";

					command.ExecuteNonQuery();
					string insertText = command.CommandText;

					command.CommandText = "SELECT @@IDENTITY";
					this.recID = System.Convert.ToInt32(command.ExecuteScalar());
                    Activity.LogDatabaseActivity(Activity.ActivityType.Database.DatabaseInsert, command, insertText);
				}
				else
				{
					command.CommandText =
						"UPDATE QueryEmailCCGroup SET " + 
						"queryEmailCCGroup = '" + this.queryEmailCCGroup.ToString().Replace("'", "''") +
						"', EmailAddresses = '" + this.emailAddresses.Replace("'", "''") +
						"' WHERE RecID = " + this.recID;

					command.ExecuteNonQuery();
                    Activity.LogDatabaseActivity(Activity.ActivityType.Database.DatabaseUpdate, command, command.CommandText.ToString());
				}
			}
		}	//end of public override void Save(command, databaseType, userName)

		/// <summary>
		/// Unlike Query, this removes the row outright, though the log entry is still recorded as a
		/// DatabaseUpdate.
		/// </summary>
		public override void Delete(OleDbCommand command, DatabaseType databaseType, string userName)
		{
			if (!this.IsNewObject())
			{
				command.CommandText = "DELETE FROM QueryEmailCCGroup WHERE RecID = " + this.recID;
				command.ExecuteNonQuery();
                Activity.LogDatabaseActivity(Activity.ActivityType.Database.DatabaseUpdate, command, command.CommandText.ToString());
			}
		}	//end of public void Delete(command, databaseType, userName)

		public override bool IsChanged()
		{
			return ItemChanged;
		}	//end of public void IsChanged()

		/// <summary>
		/// Takes the snapshot that the setters compare against and that RestoreValues copies back.
		/// </summary>
		protected override void BackUpValues()
		{
			this.recIDOld = this.recID;
			this.queryEmailCCGroupOld = this.queryEmailCCGroup;
			this.emailAddressesOld = this.emailAddresses;
		}	//end of QueryEmailCCGroup BackupValues()

		public override void RestoreValues()
		{
			this.recID = this.recIDOld;
			this.queryEmailCCGroup = this.queryEmailCCGroupOld;
			this.emailAddresses = this.emailAddressesOld;
		}	//end of QueryEmailCCGroup RestoreValues()
		#endregion
	}	//end of QueryEmailCCGroup class
}	//end of namespace
