using System;
using System.Data;
using System.Data.OleDb;

using VELLETRA.Data;
using VELLETRA.Collections;

namespace VELLETRA.CDIMonitorObjects
{
	/// <summary>
	/// Business Object that represents an insurance company.
	/// </summary>
	public class Insurance : BaseItem
	{
		private int parentID;
		private int recID;
		private int recIDOld;
		private string name = "";
		private string nameOld = "";
		private int pay_Level;
		private int pay_LevelOld;
		private string clientID = "";
		private string clientIDOld = "";
		private bool inactive;
		private bool inactiveOld;
		private bool medicareIndicator;
		private bool medicareIndicatorOld;
		private Parameters parameters;
		private ReimbursementConfigurations reimbursementConfigurations;
		private ReimbursementConfigurations reimbursementConfigurationsOld;
		private int facilityRecID;
		private int facilityRecIDOld;


		/// <summary>
		/// Initializes a new instance of the <see cref="Insurance"/> class.
		/// </summary>
		public Insurance()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="Insurance"/> class.
		/// </summary>
		public Insurance(int parentID)
		{
			// The argument is ignored and the parent is always 0, the same as SetParentID.
			this.parentID = 0;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="Insurance"/> class.
		/// </summary>
		public Insurance(int recID, string name, int pay_Level, string clientID, bool inactive, bool medicareIndicator, int facilityRecID)
		{
			this.recID = recID;
			this.name = name;
			this.pay_Level = pay_Level;
			this.clientID = clientID;
			this.inactive = inactive;
			this.medicareIndicator = medicareIndicator;
			this.facilityRecID = facilityRecID;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="Insurance"/> class.
		/// </summary>
		public Insurance(DatabaseAccess dbAccess)
		{
			this.dbAccess = dbAccess;
			parentID = 0;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="Insurance"/> class.
		/// </summary>
		public Insurance(int insuranceID, DatabaseAccess dbAccess)
		{
			this.dbAccess = dbAccess;

			recID = insuranceID;

			OleDbDataReader reader = this.dbAccess.ExecuteDataReader("SELECT Name, Pay_Level, ClientID, Inactive, MedicareIndicator, FacilityRecID FROM Insurance WHERE recID = " + recID.ToString());

			// If no row matches, recID keeps the requested ID while every other field keeps its
			// default ("" / 0 / false).
			if(reader.HasRows)
			{
				reader.Read();

				// Reads go by position and must follow the SELECT column order. A NULL becomes "",
				// 0 or false.
				int index = 0;
				name = (reader[index].GetType() == typeof(DBNull)) ? "" : reader.GetString(index);
				index++;
				pay_Level = (reader[index].GetType() == typeof(DBNull)) ? 0 : reader.GetInt32(index);
				index++;
				clientID = (reader[index].GetType() == typeof(DBNull)) ? "" : reader.GetString(index);
				index++;
				inactive = (reader[index].GetType() != typeof(DBNull) && reader.GetBoolean(index));
				index++;
				medicareIndicator = (reader[index].GetType() != typeof(DBNull) && reader.GetBoolean(index));
				index++;
				facilityRecID = (reader[index].GetType() == typeof(DBNull)) ? 0 : reader.GetInt32(index);
				index++;
			}
			reader.Close();
		}

		#region Properties
		/// <summary>
		/// Gets the RecID of this instance
		/// </summary>
		public int RecID {get {return recID;}}

		/// <summary>
		/// Gets or sets the Name.
		/// </summary>
		public string Name 
		{
			get {return name;}
			set 
			{
				name = value;
				// The comparison is against the snapshot taken by BackUpValues. Setting the value
				// back to the original does not clear ItemChanged.
				if (name != nameOld)
				{
					ItemChanged = true;
				}
			}
		}
		/// <summary>
		/// Gets or sets the PayLevel.
		/// </summary>
		public int PayLevel 
		{
			get {return pay_Level;}
			set
			{
				pay_Level = value;
				if (pay_Level != pay_LevelOld)
				{
					ItemChanged = true;
				}
			}
		}
		/// <summary>
		/// Gets or sets the ClientID.
		/// </summary>
		public string ClientID 
		{
			get {return clientID;}
			set
			{
				clientID = value;
				if (clientID != clientIDOld)
				{
					ItemChanged = true;
				}
			}
		}
		/// <summary>
		/// Gets or sets the Inactive flag.
		/// </summary>
		public bool Inactive
		{
			get {return inactive;}
			set
			{
				inactive = value;
				if (inactive != inactiveOld)
				{
					ItemChanged = true;
				}
			}
		}
		public bool MedicareIndicator
		{
			get {return medicareIndicator;}
			set
			{
				medicareIndicator = value;
				if (medicareIndicator != medicareIndicatorOld)
				{
					ItemChanged = true;
				}
			}
		}
		/// <summary>
		/// Gets the ReimbursementConfigurations.
		/// </summary>
		public ReimbursementConfigurations ReimbursementConfigurations
		{
			get 
			{
				// The list is loaded lazily on first access. The handler makes any add or remove
				// in the list mark this Insurance as changed.
				if (reimbursementConfigurations == null)
				{
					reimbursementConfigurations = new ReimbursementConfigurations(dbAccess, 0, recID);
					reimbursementConfigurations.BusinessObjectListChanged += new EventHandler(reimbursementConfigurations_BusinessObjectListChanged);
				}
				return reimbursementConfigurations;
			}
		}

		/// <summary>
		/// Gets or sets the FacilityRecID.
		/// </summary>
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
					ItemChanged = true;
				}
			}
		}
		#endregion

		/// <summary>
		/// Validates the current state of an Insurance.
		/// </summary>
		/// <returns>True if state of object is valid else false.</returns>
		/// <seealso cref="BaseItem.Validate"/>
		public override bool Validate()
		{
			bool valid = true;
			Error = "";

			if (name == "")
			{
				Error += "Please enter an Insurance Name.\n";
				valid = false;
			}
			int count = 0;
			// The query excludes this instance's own RecID so that an update does not count itself
			// as a duplicate. The key is ClientID plus FacilityRecID, so an empty ClientID also
			// collides with another empty one at the same facility. Single quotes are doubled
			// before they go into the SQL literal.
			count = Convert.ToInt32(dbAccess.ExecuteScalar("SELECT COUNT(*) FROM Insurance WHERE RecID <> " + RecID + " AND ClientID = '" + clientID.ToString().Replace("'", "''") + "' AND FacilityRecID = " + facilityRecID.ToString()));
			if (count > 0)
			{
				Error += "The Insurance you are adding already exists at this facility.\n";
				valid = false;
			}

			// Parameters are loaded on the first Validate and cached for the life of this
			// instance, so later changes to the DRG setting are not seen.
			if (parameters == null)
			{
				parameters = new Parameters(dbAccess, "");
			}

			if (parameters.DRG == DRGType.CMI)
			{
				// The range is 1 to 6 inclusive and is enforced only when DRG is CMI. Otherwise
				// any value passes, including 0 from a NULL column.
				if (pay_Level < 1 || pay_Level > 6)
				{
					Error += "Please enter a Pay Level between 1 and 6.\n";
					valid = false;
				}
			}
			// Configurations that were never loaded are not validated. Touching the property here
			// would trigger a database load.
			if (reimbursementConfigurations != null && !ReimbursementConfigurations.Validate())
			{
				Error += "There was an error in the Reimbursement Configurations.\n";
				valid = false;
			}
			return valid;
		}

		/// <summary>
		/// Gets the ID of this instance.
		/// This is the <see cref="RecID"/>.
		/// </summary>
		/// <returns>The <see cref="RecID"/></returns>
		protected override int GetObjectID()
		{
			return recID;
		}

		/// <summary>
		/// Gets the ID of the collection that this instance belongs to.
		/// Since Insurance has no parent this method will always
		/// return zero.
		/// </summary>
		/// <returns>The ID of the Collection that this item belongs to.</returns>
		public override int GetParentID()
		{
			return parentID;
		}

		/// <summary>
		/// Sets the ID of the collection that this instance belongs to.
		/// Since Insurance has no parent this method always sets it to zero.
		/// </summary>
		/// <param name="parentID">The value to set the Parent ID to.</param>
		public override void SetParentID(int parentID)
		{
			this.parentID = 0;
		}

		/// <summary>
		/// Saves an Insurance muliple times within one DataBaseTransaction.
		/// </summary>
		/// <param name="command">The open transaction.</param>
		/// <param name="databaseType">The database type the transaction is to be saved in.</param>
		/// <param name="userName">The user currently saving the transaction.</param>
		public override void Save(OleDbCommand command, DatabaseType databaseType, string userName)
		{
			// main object
			if (ItemChanged)
			{
				if(IsNewObject())
				{
					command.CommandText = "INSERT INTO Insurance(Name, Pay_Level, ClientID, Inactive, MedicareIndicator, facilityRecID) VALUES('" + name.ToString().Replace("'", "''") + "', " + pay_Level.ToString() + ", '" + clientID.ToString().Replace("'", "''") + "', " + DatabaseAccess.FormatBool(inactive, databaseType) + ", " + DatabaseAccess.FormatBool(medicareIndicator, databaseType) + ", " + facilityRecID.ToString() + ")";
					command.ExecuteNonQuery();
					// CommandText is overwritten by the identity query next, so the INSERT text is
					// kept here for the activity log entry below.
					string insertText = command.CommandText;

					// get the inserted record's ID	
					command.CommandText = "SELECT @@IDENTITY";
					// This reads the identity from the same command, connection and transaction
					// right after the INSERT. It must stay directly after the INSERT so the child
					// configurations saved below receive the new RecID.
					recID = Convert.ToInt32(command.ExecuteScalar());

					Activity.LogDatabaseActivity(Activity.ActivityType.Database.DatabaseInsert, command, insertText);
				}
					//Performs Update
				else
				{
					command.CommandText = "UPDATE Insurance SET  Name = '" + name.ToString().Replace("'", "''") + "', Pay_Level = " + pay_Level.ToString() + ", ClientID = '" + clientID.ToString().Replace("'", "''") + "', Inactive = " + DatabaseAccess.FormatBool(inactive, databaseType) + ", MedicareIndicator = " + DatabaseAccess.FormatBool(medicareIndicator, databaseType) + ", FacilityRecID = " + facilityRecID.ToString() + " WHERE RecID = " + recID.ToString();
					command.ExecuteNonQuery();

					Activity.LogDatabaseActivity(Activity.ActivityType.Database.DatabaseUpdate, command, command.CommandText.ToString());
				}
			}

			// This runs even when ItemChanged is false, so a change to the configurations alone
			// still gets saved. Each child is stamped with the current recID and facilityRecID
			// first, which covers a freshly inserted insurance and a facility change.
			if (reimbursementConfigurations != null)
			{
				foreach(ReimbursementConfiguration reimbursementConfiguration in reimbursementConfigurations)
				{
					reimbursementConfiguration.InsuranceRecID = recID;
					reimbursementConfiguration.FacilityRecID = facilityRecID;
				}
				reimbursementConfigurations.Save(command, databaseType, 0, userName);
			}
		}

		/// <summary>
		/// Marks an Insurance as inactive.
		/// </summary>
		/// <param name="command">
		/// <see cref="Save(OleDbCommand command, DatabaseType databaseType, string userName)"/>
		/// </param>
		public override void Delete(OleDbCommand command, DatabaseType databaseType, string userName)
		{
			if (!IsNewObject())
			{
				// This is a soft delete. The row stays and only Inactive is set. A new object
				// writes nothing, but its loaded configurations are still passed to Delete.
				command.CommandText = "UPDATE Insurance SET Inactive = " + DatabaseAccess.FormatBool(true, databaseType) + " WHERE RecID = " + recID.ToString();
				command.ExecuteNonQuery();

				Activity.LogDatabaseActivity(Activity.ActivityType.Database.DatabaseUpdate, command, command.CommandText.ToString());
			}
			if (reimbursementConfigurations != null)
			{
				reimbursementConfigurations.Delete(command, databaseType, userName);
			}
		}

		/// <summary>
		/// Indicates whether changes have been made to this instance.
		/// </summary>
		/// <returns>True if the instance has changed else false.</returns>
		public override bool IsChanged()
		{
			bool isChanged = false;
			// The early return skips loading or checking the configurations once the item itself
			// is known to be changed.
			if (ItemChanged)
			{
				isChanged = true;
				return isChanged;
			}
			// reimbursement configurations
			if (reimbursementConfigurations != null && reimbursementConfigurations.IsChanged())
			{
				isChanged = true;
			}
			return isChanged;
		}

		/// <summary>
		/// Sets the Old values to the current values.
		/// </summary>
		protected override void BackUpValues()
		{
			// IDs
			recIDOld = recID;
			nameOld = name;
			pay_LevelOld = pay_Level;
			clientIDOld = clientID;
			inactiveOld = inactive;
			medicareIndicatorOld = medicareIndicator;
			// This stores the same list reference, not a copy. RestoreValues brings back the
			// reference only and does not undo edits made inside the list.
			reimbursementConfigurationsOld = reimbursementConfigurations;
			facilityRecIDOld = facilityRecID;
		}

		/// <summary>
		/// Sets the current values to the Old values.
		/// </summary>
		public override void RestoreValues()
		{
			// IDs
			recID  = recIDOld;
			name = nameOld;
			pay_Level  = pay_LevelOld;
			clientID = clientIDOld;
			inactive = inactiveOld;
			medicareIndicator = medicareIndicatorOld;
			reimbursementConfigurations = reimbursementConfigurationsOld;
			facilityRecID = facilityRecIDOld;
		}

		private void reimbursementConfigurations_BusinessObjectListChanged(object sender, EventArgs e)
		{
			// A change in the configuration list alone causes Save to rewrite the Insurance row as
			// well.
			ItemChanged = true;
		}
	}
}
