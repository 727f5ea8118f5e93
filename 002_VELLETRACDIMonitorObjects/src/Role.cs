/*
 * Represents one security role: its name, a set of boolean system permissions, and the report
 * categories and reports it may reach. Permissions are stored as rows in RolesToSystemPermissions,
 * keyed by the numeric codes below. SetSystemPermissions reads them back, and Save rewrites them
 * in full by deleting the role's rows and inserting one row per true flag. Each editable value has
 * an Old twin filled by BackUpValues; setters compare against that twin to raise ItemChanged, and
 * RestoreValues copies the twins back. Save and Delete run their SQL through a command supplied by
 * the caller and log statements through Activity.
 */
using System;
using System.Data;
using System.Data.OleDb;
using VELLETRA.Data;
using VELLETRA.Collections;

namespace VELLETRA.CDIMonitorObjects
{
	#region Role
	/// <summary>
	/// Summary description for Role.
	/// </summary>
	public class Role : BaseItem
	{
		/// <summary>
		/// Numeric SystemPermissionRecID codes. SaveSystemPermissions writes these values and
		/// SetSystemPermissions maps them back, so each code must stay the same across both methods
		/// and the stored rows.
		/// </summary>
		private const int CAN_ADMINISTER = 1;
		private const int CAN_EXPORT = 2;
		private const int CAN_UPDATERW = 3;
		private const int CAN_VIEWSEEDDATA = 4;
		private const int CAN_UPDATEDELETESEEDDATA = 5;
		private const int CAN_VIEWENCOUNTERS = 6;
		private const int CAN_UPDATEENCOUNTERS = 7;
		private const int CAN_DELETEENCOUNTERS = 8;
		private const int CAN_VIEWQUALITY = 9;
		private const int CAN_UPDATEQUALITY = 10;
		private const int CAN_DELETEQUALITY = 11;

		//Variables ===============================================
		private int parentID;

		/// <summary>
		/// Each value field below pairs with an Old field holding the snapshot taken by
		/// BackUpValues. Setters compare against that snapshot, and RestoreValues copies it back.
		/// </summary>
		private int recID;
		private int recIDOld;

		private string name = "";
		private string nameOld = "";

		private bool canAdminister;
		private bool canAdministerOld;
		private bool canExport;
		private bool canExportOld;
		private bool canUpdateRW;
		private bool canUpdateRWOld;
		private bool canViewSeedData;
		private bool canViewSeedDataOld;
		private bool canUpdateDeleteSeedData;
		private bool canUpdateDeleteSeedDataOld;
		private bool canViewEncounters;
		private bool canViewEncountersOld;
		private bool canUpdateEncounters;
		private bool canUpdateEncountersOld;
		private bool canDeleteEncounters;
		private bool canDeleteEncountersOld;

		//these are elements that include the nested elements.
		private string reportCategoryIDList = "";
		private string reportCategoryIDListOld = "";
		/// <summary>
		/// Holds the report ids derived from the category list. It has no setter and is filled only
		/// by the constructors and RestoreValues.
		/// </summary>
		private string reportIDList = "";
		private string reportIDListOld = "";

		private bool canViewQuality;
		private bool canViewQualityOld;
		private bool canUpdateQuality;
		private bool canUpdateQualityOld;
		private bool canDeleteQuality;
		private bool canDeleteQualityOld;

		// CONSTRUCTORS ===============================================
		public Role()
		{
		}

		/// <summary>
		/// Builds a role from values already loaded elsewhere. Permissions start false and are not
		/// read here, so a caller such as Roles calls SetSystemPermissions afterward.
		/// </summary>
		public Role(int recID, string name, string reportCategoriesIDList, string reportIDList)
		{
			this.recID = recID;
			this.name = name;
			this.reportCategoryIDList = reportCategoriesIDList;
			this.reportIDList = reportIDList;
		}

		/// <summary>
		/// Starts a new, empty role bound to a database, with recID left at 0 and every permission
		/// false.
		/// </summary>
		public Role(DatabaseAccess dbAccess)
		{
			this.dbAccess = dbAccess;

			parentID = 0; //Note: Zero indicates the root folder.
		}

		/// <summary>
		/// Loads a role by id in three steps: the name, then the permission flags, then the
		/// category list and the report list. The report list must come after the category list
		/// because it is computed from it.
		/// </summary>
		public Role(int roleID, DatabaseAccess dbAccess)
		{
			this.dbAccess = dbAccess;
			this.recID = roleID;

			OleDbDataReader reader = this.dbAccess.ExecuteDataReader("SELECT [Name] FROM Roles WHERE RecID = " + RecID.ToString());

			// If no Roles row matches, the name stays empty, while permissions and report lists
			// are still looked up for the id.
			if( reader.HasRows )
			{
				reader.Read();

				//don't use indexing since these may return null values.
				int index = 0;

				name = reader[index].GetType() == typeof(System.DBNull) ? "" : reader.GetString(index);
				index++;
			}

			reader.Close();

			SetSystemPermissions( dbAccess );

			//set the static elements of the report access tree.
			reportCategoryIDList = ReportCategories.GetReportCategoriesIDList(dbAccess, recID);
			reportIDList = ReportCategories.GetReportIDListFromReportCategoriesIDList(dbAccess, reportCategoryIDList);
		}

		/// <summary>
		/// This is the record ID for the role.
		/// </summary>
		public int RecID
		{
			get{return recID;}
		}
		
		public string Name
		{
			get { return name; }
			set 
			{
				name = value; 
				
				// ItemChanged is set only when the new value differs from the backed-up one, and
				// no setter clears it. Setting a value back to its original therefore still leaves
				// the role marked as changed.
				if( name != nameOld )
				{
					ItemChanged = true;
				}
			}
		}
		
		/// <summary>
		/// Every permission setter below follows the same rule as Name and compares against its own
		/// Old field.
		/// </summary>
		public bool CanAdminister
		{
			get { return canAdminister; }
			set 
			{
				canAdminister = value; 
				
				if( canAdminister != canAdministerOld )
				{
					ItemChanged = true;
				}
			}
		}
		
		public bool CanExport
		{
			get { return canExport; }
			set 
			{
				canExport = value; 
				
				if( canExport != canExportOld )
				{
					ItemChanged = true;
				}
			}
		}
		
		public bool CanUpdateRW
		{
			get { return canUpdateRW; }
			set 
			{
				canUpdateRW = value; 
				
				if( canUpdateRW != canUpdateRWOld )
				{
					ItemChanged = true;
				}
			}
		}
		
		public bool CanViewSeedData
		{
			get { return canViewSeedData; }
			set 
			{
				canViewSeedData = value; 
				
				if( canViewSeedData != canViewSeedDataOld )
				{
					ItemChanged = true;
				}
			}
		}
		
		public bool CanUpdateDeleteSeedData
		{
			get { return canUpdateDeleteSeedData; }
			set 
			{
				canUpdateDeleteSeedData = value; 
				
				if( canUpdateDeleteSeedData != canUpdateDeleteSeedDataOld )
				{
					ItemChanged = true;
				}
			}
		}
		
		public bool CanViewEncounters
		{
			get { return canViewEncounters; }
			set 
			{
				canViewEncounters = value; 
				
				if( canViewEncounters != canViewEncountersOld )
				{
					ItemChanged = true;
				}
			}
		}
		
		public bool CanUpdateEncounters
		{
			get { return canUpdateEncounters; }
			set 
			{
				canUpdateEncounters = value; 
				
				if( canUpdateEncounters != canUpdateEncountersOld )
				{
					ItemChanged = true;
				}
			}
		}
		
		public bool CanDeleteEncounters
		{
			get { return canDeleteEncounters; }
			set 
			{
				canDeleteEncounters = value; 
				
				if( canDeleteEncounters != canDeleteEncountersOld )
				{
					ItemChanged = true;
				}
			}
		}

		public string ReportCategoriesIDList
		{
			get { return reportCategoryIDList; }
			set 
			{
				reportCategoryIDList = value; 
				
				if( reportCategoryIDList != reportCategoryIDListOld )
				{
					ItemChanged = true;
				}
			}
		}

		/// <summary>
		/// Read-only. Assigning ReportCategoriesIDList does not recompute this list.
		/// </summary>
		public string ReportIDList
		{
			get { return reportIDList; }
		}

		public bool CanViewQuality
		{
			get { return canViewQuality; }
			set 
			{
				canViewQuality = value; 
				
				if( canViewQuality != canViewQualityOld )
				{
					ItemChanged = true;
				}
			}
		}
		
		public bool CanUpdateQuality
		{
			get { return canUpdateQuality; }
			set 
			{
				canUpdateQuality = value; 
				
				if( canUpdateQuality != canUpdateQualityOld )
				{
					ItemChanged = true;
				}
			}
		}
		
		public bool CanDeleteQuality
		{
			get { return canDeleteQuality; }
			set 
			{
				canDeleteQuality = value; 
				
				if( canDeleteQuality != canDeleteQualityOld )
				{
					ItemChanged = true;
				}
			}
		}

		/// <summary>
		/// Collects every problem rather than stopping at the first, adding one line per message to
		/// Error. Returns false if any check failed.
		/// </summary>
		public override bool Validate()
		{
			bool success = true;
			Error = ""; //clear any error message before checking.

			if(name == "")
			{
				Error = Error + "Please enter a Role Name.\n";
				success= false;
			}

			//check for duplicates.
			int iDup = 0;

			// Excluding the role's own RecID lets an existing role keep its name when saved.
			// Quotes are doubled, so Nurse's Aide is matched as 'Nurse''s Aide'. The duplicate
			// check also runs when the name is empty.
			iDup = Convert.ToInt32(dbAccess.ExecuteScalar("SELECT COUNT(*) FROM Roles WHERE RecID <> " + RecID + " AND [Name] = '" + name.Replace("'","''") + "'"));
			if( iDup > 0 )
			{
				Error = Error + "The Role you are adding already exists.\n";
				success= false;
			}

			return(success);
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
			//ignore the parameter since this is a root object.
			this.parentID = 0;
		}

		/// <summary>
		/// Does nothing unless ItemChanged is set. A new role is inserted and an existing one is
		/// updated; both then rewrite their permissions and, last, the report category mapping.
		/// </summary>
		public override void Save(OleDbCommand command, DatabaseType databaseType, string userName)
		{
			if(ItemChanged)
			{
				if(IsNewObject())
				{
					command.CommandText = "INSERT INTO Roles([Name]) VALUES('" + name.Replace("'", "''") + "')";

					command.ExecuteNonQuery();
					// Kept because the identity query overwrites CommandText next, and the log
					// below must record the INSERT text.
					string insertText = command.CommandText;

					//Get the new Rec ID
					command.CommandText = "SELECT @@IDENTITY";

					// The new identity becomes recID before SaveSystemPermissions and the category
					// save run, since both write rows keyed by recID.
					recID = Convert.ToInt32(command.ExecuteScalar());

					//ACTIVITYDATABASE
					Activity.LogDatabaseActivity(Activity.ActivityType.Database.DatabaseInsert, command, insertText);

					//save system permissions attached
					SaveSystemPermissions(command);

				} //end changed and new object
				else //not a new object
				{
					command.CommandText = "UPDATE Roles SET [Name] = '" + name.Replace("'", "''") + "' WHERE RecID = " + RecID;

					command.ExecuteNonQuery();

					//ACTIVITYDATABASE
					Activity.LogDatabaseActivity(Activity.ActivityType.Database.DatabaseUpdate, command, command.CommandText.ToString());

					//save system permissions attached
					SaveSystemPermissions( command );
				}

				//Save mapped report categories.
				ReportCategories.SaveRolesReportCategoriesIDDelimitedList(command, recID, reportCategoryIDList);

			} //end object changed
		}

		/// <summary>
		/// Asks for a user whose RoleRecID is this role. Any non-empty result means at least one
		/// user still refers to it.
		/// </summary>
		public bool UserAssociationExists()
		{
			bool iexists = false;

			//check to see if user role id is being used.
			string userRecID = dbAccess.ExecuteScalar("SELECT RecID FROM Users WHERE RoleRecID = " + recID.ToString() );
			if( userRecID != "" )
			{
				iexists = true;
			}

			return iexists;
		}

		/// <summary>
		/// Replaces rather than merges. All of the role's permission rows are deleted, then one row
		/// is inserted per true flag, so a flag turned off disappears from the table. With only
		/// CanExport and CanViewQuality true, the rows (recID, 2) and (recID, 9) remain.
		/// </summary>
		private void SaveSystemPermissions(OleDbCommand command)
		{
			//Assumes a connection is open.
			command.CommandType = CommandType.Text;

			//delete the previous permissions. This will represent an update.
			command.CommandText = "DELETE FROM RolesToSystemPermissions WHERE RoleRecID = " + recID;
			command.ExecuteNonQuery();

			//ACTIVITYDATABASE
			Activity.LogDatabaseActivity(Activity.ActivityType.Database.DatabaseDelete, command, command.CommandText.ToString());

			//now add the new ones as flagged.
			if( this.canAdminister == true )
			{
				command.CommandText = "INSERT INTO RolesToSystemPermissions (RoleRecID, SystemPermissionRecID) VALUES(" + recID + ", " + Role.CAN_ADMINISTER + ")";
				command.ExecuteNonQuery();

				//ACTIVITYDATABASE
				Activity.LogDatabaseActivity(Activity.ActivityType.Database.DatabaseInsert, command, command.CommandText.ToString());
			}

			if( this.canExport == true )
			{
				command.CommandText = "INSERT INTO RolesToSystemPermissions (RoleRecID, SystemPermissionRecID) VALUES(" + recID + ", " + Role.CAN_EXPORT + ")";
				command.ExecuteNonQuery();

				//ACTIVITYDATABASE
				Activity.LogDatabaseActivity(Activity.ActivityType.Database.DatabaseInsert, command, command.CommandText.ToString());
			}

			if( this.canUpdateRW == true )
			{
				command.CommandText = "INSERT INTO RolesToSystemPermissions (RoleRecID, SystemPermissionRecID) VALUES(" + recID + ", " + Role.CAN_UPDATERW + ")";
				command.ExecuteNonQuery();

				//ACTIVITYDATABASE
				Activity.LogDatabaseActivity(Activity.ActivityType.Database.DatabaseInsert, command, command.CommandText.ToString());
			}

			if( this.canViewSeedData == true )
			{
				command.CommandText = "INSERT INTO RolesToSystemPermissions (RoleRecID, SystemPermissionRecID) VALUES(" + recID + ", " + Role.CAN_VIEWSEEDDATA + ")";
				command.ExecuteNonQuery();

				//ACTIVITYDATABASE
				Activity.LogDatabaseActivity(Activity.ActivityType.Database.DatabaseInsert, command, command.CommandText.ToString());
			}

			if( this.canUpdateDeleteSeedData == true )
			{
				command.CommandText = "INSERT INTO RolesToSystemPermissions (RoleRecID, SystemPermissionRecID) VALUES(" + recID + ", " + Role.CAN_UPDATEDELETESEEDDATA + ")";
				command.ExecuteNonQuery();

				//ACTIVITYDATABASE
				Activity.LogDatabaseActivity(Activity.ActivityType.Database.DatabaseInsert, command, command.CommandText.ToString());
			}

			if( this.canViewEncounters == true )
			{
				command.CommandText = "INSERT INTO RolesToSystemPermissions (RoleRecID, SystemPermissionRecID) VALUES(" + recID + ", " + Role.CAN_VIEWENCOUNTERS + ")";
				command.ExecuteNonQuery();

				//ACTIVITYDATABASE
				Activity.LogDatabaseActivity(Activity.ActivityType.Database.DatabaseInsert, command, command.CommandText.ToString());
			}

			// From here the checks read the properties instead of the fields. The getters return
			// the same fields, so the outcome does not change.
			if( this.CanUpdateEncounters == true )
			{
				command.CommandText = "INSERT INTO RolesToSystemPermissions (RoleRecID, SystemPermissionRecID) VALUES(" + recID + ", " + Role.CAN_UPDATEENCOUNTERS + ")";
				command.ExecuteNonQuery();

				//ACTIVITYDATABASE
				Activity.LogDatabaseActivity(Activity.ActivityType.Database.DatabaseInsert, command, command.CommandText.ToString());
			}

			if( this.CanDeleteEncounters == true )
			{
				command.CommandText = "INSERT INTO RolesToSystemPermissions (RoleRecID, SystemPermissionRecID) VALUES(" + recID + ", " + Role.CAN_DELETEENCOUNTERS + ")";
				command.ExecuteNonQuery();

				//ACTIVITYDATABASE
				Activity.LogDatabaseActivity(Activity.ActivityType.Database.DatabaseInsert, command, command.CommandText.ToString());
			}
			if( this.CanViewQuality == true )
			{
				command.CommandText = "INSERT INTO RolesToSystemPermissions (RoleRecID, SystemPermissionRecID) VALUES(" + recID + ", " + Role.CAN_VIEWQUALITY + ")";
				command.ExecuteNonQuery();

				//ACTIVITYDATABASE
				Activity.LogDatabaseActivity(Activity.ActivityType.Database.DatabaseInsert, command, command.CommandText.ToString());
			}
			if( this.CanUpdateQuality == true )
			{
				command.CommandText = "INSERT INTO RolesToSystemPermissions (RoleRecID, SystemPermissionRecID) VALUES(" + recID + ", " + Role.CAN_UPDATEQUALITY + ")";
				command.ExecuteNonQuery();

				//ACTIVITYDATABASE
				Activity.LogDatabaseActivity(Activity.ActivityType.Database.DatabaseInsert, command, command.CommandText.ToString());
			}
			if( this.CanDeleteQuality == true )
			{
				command.CommandText = "INSERT INTO RolesToSystemPermissions (RoleRecID, SystemPermissionRecID) VALUES(" + recID + ", " + Role.CAN_DELETEQUALITY + ")";
				command.ExecuteNonQuery();

				//ACTIVITYDATABASE
				Activity.LogDatabaseActivity(Activity.ActivityType.Database.DatabaseInsert, command, command.CommandText.ToString());
			}

		}

		/// <summary>
		/// Only turns flags on: each returned code sets its matching field true, and unknown codes
		/// are ignored. Fields already true stay true, and ItemChanged is not touched because the
		/// fields are set directly. For example, rows 1 and 9 give CanAdminister and
		/// CanViewQuality.
		/// </summary>
		public void SetSystemPermissions(DatabaseAccess dbAccess)
		{
			//Populate the role access level from the database
			OleDbDataReader reader = dbAccess.ExecuteDataReader("SELECT SystemPermissionRecID FROM RolesToSystemPermissions WHERE RoleRecID = " + recID.ToString());

			while( reader.Read() )
			{
				switch( reader.GetInt32(0) )
				{
					case CAN_ADMINISTER:
						canAdminister = true;
						break;
					case CAN_EXPORT:
						canExport = true;
						break;
					case CAN_UPDATERW:
						canUpdateRW = true;
						break;
					case CAN_VIEWSEEDDATA:
						canViewSeedData = true;
						break;
					case CAN_UPDATEDELETESEEDDATA:
						canUpdateDeleteSeedData = true;
						break;
					case CAN_VIEWENCOUNTERS:
						canViewEncounters = true;
						break;
					case CAN_UPDATEENCOUNTERS:
						canUpdateEncounters = true;
						break;
					case CAN_DELETEENCOUNTERS:
						canDeleteEncounters = true;
						break;
					case CAN_VIEWQUALITY:
						canViewQuality = true;
						break;
					case CAN_UPDATEQUALITY:
						canUpdateQuality = true;
						break;
					case CAN_DELETEQUALITY:
						canDeleteQuality = true;
						break;
				}//end switch
			}

			reader.Close();
		}

		/// <summary>
		/// A role that was never saved has nothing stored, so it is skipped. Mapping rows in
		/// RolesToReportCategories and RolesToSystemPermissions are removed before the Roles row
		/// itself, and only the final Roles delete is logged.
		/// </summary>
		public override void Delete(OleDbCommand command, DatabaseType databaseType, string userName)
		{
			if(!IsNewObject())
			{
				command.CommandText = "DELETE FROM RolesToReportCategories WHERE RoleRecID = " + recID;
				command.ExecuteNonQuery();

				command.CommandText = "DELETE FROM RolesToSystemPermissions WHERE RoleRecID = " + recID;
				command.ExecuteNonQuery();

				command.CommandText = "DELETE FROM Roles WHERE RecID = " + recID;
				command.ExecuteNonQuery();

				//ACTIVITYDATABASE
				Activity.LogDatabaseActivity(Activity.ActivityType.Database.DatabaseDelete, command, command.CommandText.ToString());
			}
		}

		/// <summary>
		/// Splits the comma list and compares each entry as text, so entries must match exactly.
		/// With "3,12,7", 12 is found, but "3, 12" would not match 12 because of the space. An
		/// empty list splits into one empty entry and returns false.
		/// </summary>
		public bool IsReportRecIDInReportIDList(int reportRecID)
		{
			bool success = false;
			string[] reportRecIDArray = reportIDList.Split(",".ToCharArray());

			foreach(string currVal in reportRecIDArray)
			{
				if(currVal == reportRecID.ToString())
				{
					success = true;
					break;
				}
			}

			return success;
		}

		//overrides for item changed
		public override bool IsChanged()
		{
			return ItemChanged;
		}

		protected override void BackUpValues()
		{
			// Snapshots every value field for the setters to compare against. recID and the report
			// id list are included so RestoreValues can bring back the whole state.
			this.recIDOld = recID;

			this.nameOld = name;

			this.canAdministerOld = canAdminister;
			this.canExportOld = canExport;
			this.canUpdateRWOld = canUpdateRW;
			this.canViewSeedDataOld = canViewSeedData;
			this.canUpdateDeleteSeedDataOld = canUpdateDeleteSeedData;
			this.canViewEncountersOld = canViewEncounters;
			this.canUpdateEncountersOld = canUpdateEncounters;
			this.canDeleteEncountersOld = canDeleteEncounters;
			this.canViewQualityOld = canViewQuality;
			this.canUpdateQualityOld = canUpdateQuality;
			this.canDeleteQualityOld = canDeleteQuality;

			this.reportCategoryIDListOld = reportCategoryIDList;
			this.reportIDListOld = reportIDList;
		}

		public override void RestoreValues()
		{
			// Undoes edits by copying each snapshot back, including recID, which Save assigns for
			// a new role.
			this.recID = this.recIDOld;

			this.name = this.nameOld;

			this.canAdminister = this.canAdministerOld;
			this.canExport = this.canExportOld;
			this.canUpdateRW = this.canUpdateRWOld;
			this.canViewSeedData = this.canViewSeedDataOld;
			this.canUpdateDeleteSeedData = this.canUpdateDeleteSeedDataOld;
			this.canViewEncounters = this.canViewEncountersOld;
			this.canUpdateEncounters = this.canUpdateEncountersOld;
			this.canDeleteEncounters = this.canDeleteEncountersOld;
			this.canViewQuality = this.canViewQualityOld;
			this.canUpdateQuality = this.canUpdateQualityOld;
			this.canDeleteQuality = this.canDeleteQualityOld;

			this.reportCategoryIDList = this.reportCategoryIDListOld;
			this.reportIDList = this.reportIDListOld;
		}
	}
#endregion

}
