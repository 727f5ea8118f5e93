/*
 * Loads every role, ordered by name, into a typed list. Each role is filled with its report
 * category list, the report list derived from it and its permission flags, using extra queries per
 * role. Static helpers return read-only views of role names: either all roles with RecID above
 * zero, or only those mapped to one report category.
 */
using System;
using System.Data;
using VELLETRA.Data;
using VELLETRA.Collections;
using System.Data.OleDb;

namespace VELLETRA.CDIMonitorObjects
{
	/// <summary>
	/// Summary description for Roles.
	/// </summary>
	public class Roles : BaseList
	{
		// variables
		private int parentID;

		public Roles()
		{
		}

		public Roles(int parentID)
		{
			this.parentID = 0; //Note: Zero indicates the root folder.
		}

		public Roles(DatabaseAccess dbAccess)
		{
			this.dbAccess = dbAccess;

			parentID = 0; //Note: Zero indicates the root folder.

			string sQuery = "SELECT RecID, [Name] FROM Roles ORDER BY [Name]";

			DataSet dsRoles = dbAccess.ExecuteDataSet(sQuery);

			//loop through all of the roles and add them to a list.
			foreach (DataRow row in dsRoles.Tables[0].Rows)
			{
				// Each role costs further queries: one for its categories, one for the reports
				// derived from them, and one more inside SetSystemPermissions.
				int recID = Convert.ToInt32(row[0].ToString());
				string name = row[1].ToString();
				string reportCategoryElements = ReportCategories.GetReportCategoriesIDList(dbAccess, recID);
				string reportIDElements = ReportCategories.GetReportIDListFromReportCategoriesIDList(dbAccess, reportCategoryElements);

				Role newItem = new Role(recID, name, reportCategoryElements, reportIDElements);
				newItem.SetSystemPermissions( dbAccess );
				Add(newItem);
			}

			// Closed once, after the loop, because every per-role lookup uses the same access
			// object.
			dbAccess.CloseConnection();
		}

		//base class variable overrides:
		protected override int GetParentID()
		{
			return parentID;
		}

		public override object GetNewItem()
		{
			return new Role();
		}

		protected override bool IsValidType(object reqObject)
		{
			// Exact runtime type check, so a subclass of Role is rejected. A mismatch throws
			// instead of returning false.
			if( reqObject.GetType() != typeof(Role) )
			{
				throw new System.Exception("ReportingCategories only accepts Role objects.");
			}

			return(true);
		}

		//Static methods
		public static DataView GetDisplayTable(DatabaseAccess dbAccess)
		{
			// RecID > 0 leaves out any role stored with an id of zero or below.
			DataSet dsData = dbAccess.ExecuteDataSet("SELECT RecID, Name FROM Roles WHERE RecID > 0 ORDER BY [Name]");
			dsData.Tables[0].TableName = "Roles";

			DataView dvOUT = new DataView( dsData.Tables[0] );
			dvOUT.AllowDelete = false;
			dvOUT.AllowEdit = false;
			dvOUT.AllowNew = false;

			return dvOUT;
		}

		public static DataView GetRoleNameDisplayTableByReportCategory(DatabaseAccess dbAccess, int reportCategoryRecID)
		{
			// Returns only the names of roles that have a RolesToReportCategories row for the
			// given category.
			DataSet dsData = dbAccess.ExecuteDataSet("SELECT [Name] FROM Roles INNER JOIN RolesToReportCategories ON Roles.RecID = RolesToReportCategories.RoleRecID WHERE ReportCategoryRecID = " + reportCategoryRecID.ToString() + " ORDER BY [Name]");
			dsData.Tables[0].TableName = "Roles";

			DataView dvOUT = new DataView( dsData.Tables[0] );
			dvOUT.AllowDelete = false;
			dvOUT.AllowEdit = false;
			dvOUT.AllowNew = false;

			return dvOUT;
		}

		public Role this[int index]
		{
			get {return (Role)List[index];}
		}
	}
}
