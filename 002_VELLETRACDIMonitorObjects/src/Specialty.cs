using System;
using System.Data.OleDb;
using VELLETRA.Data;

namespace VELLETRA.CDIMonitorObjects
{
	/// <summary>
	/// Specialty is a business layer class that holds the individual values for specialties
	/// from the Specialty table.
	/// </summary>
	public class Specialty : BaseItem
	{
		#region Private member variables and Constructors

		private int		parentID;						// the id of the parent object
		private int		recID;							// data value for the col 'RecId'
		/// <summary>
		/// The Old fields hold the snapshot from BackUpValues. The setters compare against them to
		/// raise ItemChanged.
		/// </summary>
		private int		recIDOld;						// data value for the col 'RecId'
		private string	name = "";						// data value for the col 'Name'
		private string	nameOld = "";					// data value for the col 'Name'
		private bool	inactive;						// data value for the col 'Inactive'
		private bool	inactiveOld;					// data value for the col 'Inactive'

		/// <summary>
		/// Constructor
		/// </summary>
		public Specialty()
		{
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="parentID"></param>
		public Specialty(int parentID)
		{
			this.parentID = 0;
		}

		/// <summary>
		/// Constructor
		/// </summary>
		public Specialty(int recID, string name, bool inactive)
		{
			this.recID = recID;
			this.name = name;
			this.inactive = inactive;
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="dbAccess"></param>
		public Specialty(DatabaseAccess dbAccess)
		{
			this.dbAccess = dbAccess;
			this.parentID = 0;
		}

		/// <summary>
		/// Constructor - Gets a specific specialty from the Specialty table
		/// and assigns the values to the exposed public variables of the class.
		/// </summary>
		/// <param name="specialtyID"></param>
		public Specialty(int specialtyID, DatabaseAccess dbAccess)
		{
			
			this.dbAccess = dbAccess;
			this.recID = specialtyID;

			// If no row matches, the name stays empty and Inactive stays false. The instance keeps
			// the requested RecID either way.
			OleDbDataReader rdr = this.dbAccess.ExecuteDataReader(
									"SELECT Name, Inactive FROM Specialty WHERE RecID = " + recID);

			if (rdr.HasRows) 
			{
				rdr.Read();
				int i = 0;
				// A null Name becomes an empty string, and a stored name is trimmed of surrounding
				// spaces.
				this.name = (rdr[i].GetType() == typeof(System.DBNull)) ? "" : rdr.GetString(i).Trim(); i ++;
				this.inactive = (rdr[i].GetType() == typeof(System.DBNull)) ? false : rdr.GetBoolean(i); i ++;
			}
			rdr.Close();

		}
		#endregion
		#region Public properties

		public int RecID 
		{
			get { return recID; }
		}

		public string Name 
		{
			get { return name; }
			set 
			{
				name = value;
				// ItemChanged is only ever set here, never cleared. Setting the value back to its
				// original does not undo the flag.
				if(name != this.nameOld) base.ItemChanged = true;
			}
		}

		public bool Inactive 
		{
			get { return inactive; }
			set 
			{
				inactive = value;
				if(inactive != this.inactiveOld) base.ItemChanged = true;
			}
		}
		#endregion
		#region Overwritten BaseItem methods

		/// <summary>
		/// Validates the local object.
		/// </summary>
		public override bool Validate() 
		{
			
			bool valid = true;
			int cnt = 0;
			// Errors accumulate one line each, so an empty duplicate name can report both
			// messages.
			base.Error = "";

			if(this.Name == "")
			{
				base.Error += "Please enter a Specialty Name.\n";
				valid = false;
			}

			// Check for an existing specialty - unique
			cnt = System.Convert.ToInt32(this.dbAccess.ExecuteScalar(
						"SELECT COUNT(*) FROM Specialty " +
							"WHERE RecID <> " + this.RecID + " AND Name = '" + this.Name.ToString().Replace("'", "''") + "'"));
			if(cnt > 0)
			{
				base.Error += "The Specialty you are adding already exists.\n";
				valid = false;
			}


			return valid;
		}

		/// <summary>
		/// Gets the recId.  This values is not expected to change during the life of the
		/// class instance, since the instance is not created if the recId is not found.
		/// </summary>
		protected override int GetObjectID()
		{
			return this.recID;
		}

		/// <summary>
		/// Gets the parent ID.  Not used since this class does not have a parent.
		/// </summary>
		public override int GetParentID()
		{
			return this.parentID;
		}

		/// <summary>
		/// Sets the parent ID.  Not used since this class does not have a parent.
		/// </summary>
		/// <param name="parentID"></param>
		public override void SetParentID(int parentID)
		{
			this.parentID = 0;
		}

		/// <summary>
		/// Saves changes to the current object in the database. 
		/// </summary>
		/// <param name="command">An OleDbCommand for database actions</param>                  
		/// <param name="databaseType">The ENUM containing the type of database being connected too.</param>
		/// <param name="userName">The user name that performed the action.</param>
		public override void Save(OleDbCommand command, DatabaseType databaseType, string userName)
		{

			// Nothing is written or logged unless a setter has raised ItemChanged.
			if(base.ItemChanged)
			{
				if(base.IsNewObject())
				{
					command.CommandText = "INSERT INTO Specialty(Name, Inactive) " + 
						"VALUES('" + 
						this.Name.ToString().Replace("'", "''") + "', " +
						DatabaseAccess.FormatBool(Inactive, databaseType) + ")"; 
					command.ExecuteNonQuery();
					string insertText = command.CommandText;
					// The identity is read on this connection before logging inserts any other rows,
					// so it is the RecID of the row just inserted.
					command.CommandText = "SELECT @@IDENTITY";
					recID = Convert.ToInt32(command.ExecuteScalar());
					// This logs on the same command, inside the caller's transaction. The
					// statement text passed in is the insert just executed.
					Activity.LogDatabaseActivity(Activity.ActivityType.Database.DatabaseInsert, command, insertText);
				}
				else
				{
					command.CommandText = "UPDATE Specialty SET " + 
						" Name = '" + this.Name.ToString().Replace("'", "''") + 
						"', Inactive = " + DatabaseAccess.FormatBool(Inactive, databaseType) +
						" WHERE RecID = " + recID;
					command.ExecuteNonQuery();
					Activity.LogDatabaseActivity(Activity.ActivityType.Database.DatabaseUpdate, command, command.CommandText.ToString());

				}
			}

		}


		/// <summary>
		/// Database "deletes" a specialty.  Actually soft deletes - indicating that it cannot be used.
		/// </summary>
		public override void Delete(OleDbCommand command, DatabaseType databaseType, string userName)
		{
			
			// Records not yet saved are ignored. Rows are only ever flagged inactive and never
			// removed, and the change is logged as an update.
			if(!this.IsNewObject())
			{
				command.CommandText = "UPDATE Specialty SET Inactive = " + 
					DatabaseAccess.FormatBool(true, databaseType) + " WHERE RecID = " + this.recID;
				command.ExecuteNonQuery();
				Activity.LogDatabaseActivity(Activity.ActivityType.Database.DatabaseUpdate, command, command.CommandText.ToString());

			}
			
		}


		/// <summary>
		/// Indicates whether the class instance has neen changed.
		/// </summary>
		public override bool IsChanged()
		{
			return base.ItemChanged;
		}


		/// <summary>
		/// Stores the local private variables in temporary containers - to be used to restore a value.
		/// </summary>
		protected override void BackUpValues()
		{			
			// This snapshot is the baseline for change detection and the values RestoreValues
			// returns to.
			this.recIDOld = recID;
			this.nameOld = name;
			this.inactiveOld = inactive;
		}

		/// <summary>
		/// Restores local values from backup.
		/// </summary>
		public override void RestoreValues()
		{
			this.recID = recIDOld;
			this.name = nameOld;
			this.inactive = inactiveOld;
		}
		#endregion
	}
}
