/*
 * Manages report categories through a BaseList that loads every category with its report IDs.
 * Static helpers read and rewrite the role-to-category links stored in RolesToReportCategories. ID
 * sets pass between these helpers as comma-separated strings with no trailing comma.
 */
using System;
using System.Data;
using System.Data.OleDb;

using VELLETRA.Data;
using VELLETRA.Collections;

namespace VELLETRA.CDIMonitorObjects
{
	public class ReportCategories : BaseList
	{
		private int parentID;

		public ReportCategories()
		{
		}

		/// <summary>
		/// Loads all categories sorted by name, running an extra query per category through
		/// Reports.GetReportIDList, then closes the connection.
		/// </summary>
		public ReportCategories(DatabaseAccess dbAccess)
		{
			this.dbAccess=dbAccess;
			this.parentID=0;
			string selectStatement="SELECT RecID, [Name] FROM ReportCategories ORDER BY [Name]";

			DataSet ds=dbAccess.ExecuteDataSet(selectStatement);

			foreach(DataRow dr in ds.Tables[0].Rows)
			{
				int recID=Convert.ToInt32(dr[0].ToString());
				string name=dr[1].ToString();

				string reportIDList=Reports.GetReportIDList(dbAccess, recID);

				ReportCategory rpt=new ReportCategory(recID, name, reportIDList);
				this.Add(rpt);
			}
			dbAccess.CloseConnection();
		}

		protected override int GetParentID()
		{
			return this.parentID;
		}

		public override object GetNewItem()
		{
			return new ReportCategory();
		}

		protected override bool IsValidType(object reqObject)
		{
			if (reqObject.GetType()!=typeof(ReportCategory))
				throw new Exception("ReportCategories only accepts ReportCategory objects.");
			else
				return true;
		}

		/// <summary>
		/// Returns a read-only view over RecID and Name, with the table named ReportCategory.
		/// </summary>
		public static DataView GetDisplayTable(DatabaseAccess dbAccess)
		{
			DataSet ds=dbAccess.ExecuteDataSet("SELECT RecID, Name FROM ReportCategories ORDER BY [Name]");
			ds.Tables[0].TableName="ReportCategory";
			DataView dv=new DataView(ds.Tables[0]);
			dv.AllowDelete=false;
			dv.AllowEdit=false;
			dv.AllowNew=false;
			return dv;
		}

		public static string GetReportCategoriesIDList(DatabaseAccess dbAccess, int roleRecID)
		{
			string idList="";
			DataSet ds=dbAccess.ExecuteDataSet("SELECT ReportCategoryRecID FROM RolesToReportCategories WHERE RoleRecID = " + roleRecID.ToString());

			foreach (DataRow dr in ds.Tables[0].Rows)
			{
				// Rows 3 and 7 build "3,7,", and the trailing comma is cut below to give "3,7"; no
				// rows gives "".
				idList+=dr[0].ToString() + ",";
			}
			if (idList!="")
				idList=idList.Substring(0, (idList.Length-1));

			return idList;
		}

		public static string GetReportIDListFromReportCategoriesIDList(DatabaseAccess dbAccess, string reportCategoriesIDList)
		{
			string idList="";

			if (reportCategoriesIDList!="")
			{
				string[] reportCategoriesIDArray=reportCategoriesIDList.Split(",".ToCharArray());
				foreach (string id in reportCategoriesIDArray)
				{
					// Each ID loads a full ReportCategory, so this costs at least one query per
					// category. A report ID shared by two categories appears twice in the result.
					ReportCategory reportCategory=new ReportCategory(Convert.ToInt32(id), dbAccess);
					idList+=reportCategory.ReportIDList + ",";
				}
				if (idList!="")
					idList=idList.Substring(0, (idList.Length-1));
			}
			return idList;
		}

		public static void SaveRolesReportCategoriesIDDelimitedList(OleDbCommand command, int roleRecID, string reportCategoriesIDList)
		{
			// Replaces the role's links by deleting every existing row and then inserting one row
			// per ID. Both "" and "0" mean no categories and leave the role with none. Everything
			// runs on the caller's command, so it joins whatever transaction that command carries.
			string[] reportCategoriesIDArray=reportCategoriesIDList.Split(",".ToCharArray());

			command.CommandType=CommandType.Text;
			// The shared command may still carry parameters from an earlier statement, and they
			// are cleared before these plain-text statements run.
			command.Parameters.Clear();

			command.CommandText="DELETE FROM RolesToReportCategories WHERE RoleRecID = " + roleRecID.ToString();

			command.ExecuteNonQuery();

			if (reportCategoriesIDList!="" && reportCategoriesIDList!="0")
			{
				for (int i=0; i<reportCategoriesIDArray.Length; i++)
				{
					command.CommandText="INSERT INTO RolesToReportCategories (RoleRecID, ReportCategoryRecID) VALUES(" + roleRecID.ToString() + ", " + reportCategoriesIDArray[i] + ")";
					command.ExecuteNonQuery();
				}
			}
		}

		public ReportCategory this[int index]
		{
			get
			{
				return (ReportCategory)this.List[index];
			}
		}
	}
}
