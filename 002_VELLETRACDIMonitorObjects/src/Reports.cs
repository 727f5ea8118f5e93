/*
 * Static helpers that build Report objects from the Reports table. They also read and rewrite the
 * links between a report category and its reports as a comma-separated ID string.
 */
using System;
using VELLETRA.Data;
using System.Collections;
using System.Data;
using System.Data.OleDb;

namespace VELLETRA.CDIMonitorObjects
{
	public class Reports
	{
		public static ArrayList GetReports(DatabaseAccess dbAccess, int reportFolderRecID)
		{
			ArrayList reports = new ArrayList();
			DataSet ds = dbAccess.ExecuteDataSet("SELECT RecID, [Name], [FileName] FROM Reports WHERE ReportFolderRecID = " + reportFolderRecID.ToString());
			foreach(DataRow dr in ds.Tables[0].Rows)
			{
				// Each Report constructor queries its own parameters, so this adds one query per
				// row.
				reports.Add(new Report(dbAccess, System.Convert.ToInt32(dr[0].ToString()), dr[1].ToString(), dr[2].ToString()));
			}

			return reports;
		}

		public static ArrayList GetReports(DatabaseAccess dbAccess)
		{
			ArrayList reports = new ArrayList();
			DataSet ds = dbAccess.ExecuteDataSet("SELECT RecID, [Name], [FileName] FROM Reports");
			foreach(DataRow dr in ds.Tables[0].Rows)
			{
				reports.Add(new Report(dbAccess, System.Convert.ToInt32(dr[0].ToString()), dr[1].ToString(), dr[2].ToString()));
			}

			return reports;
		}

		public static string GetReportIDList(DatabaseAccess dbAccess, int reportCategoryRecID)
		{
			// Starting with 0 keeps the list non-empty after the trailing comma is cut off below.
			// For example, rows 4 and 7 give 0,4,7, and no rows give 0.
			string reportsIDList = "0,";
			DataSet ds = dbAccess.ExecuteDataSet("SELECT ReportRecID FROM ReportCategoriesToReports WHERE ReportCategoryRecID = " + reportCategoryRecID.ToString());
			foreach(DataRow dr in ds.Tables[0].Rows)
			{
				reportsIDList += dr[0].ToString() + ",";
			}
			reportsIDList = reportsIDList.Substring(0, reportsIDList.Length-1);
			return reportsIDList;
		}

		public static void SaveReportsIDDelimitedList(OleDbCommand command, int reportCategoryRecID, string reportsIDList)
		{
			string[] reportIDs = reportsIDList.Split(",".ToCharArray());
			command.CommandType = CommandType.Text;
			command.Parameters.Clear();
			// All existing links for the category are removed first, so the stored set becomes
			// exactly the IDs inserted below.
			command.CommandText = "DELETE FROM ReportCategoriesToReports WHERE ReportCategoryRecID = " + reportCategoryRecID.ToString();
			command.ExecuteNonQuery();

            // An empty string or a lone 0 means no reports. The guard also keeps int.Parse away
            // from the single empty element that Split returns for an empty string.
            if ((reportsIDList != "") && (reportsIDList != "0"))
            {
                for (int i = 0; i < reportIDs.Length; i++)
                {
                    // int.Parse turns each entry into an integer before it goes into the SQL, and
                    // throws FormatException on any non-numeric entry.
                    command.CommandText = "INSERT INTO ReportCategoriesToReports (ReportCategoryRecID, ReportRecID) VALUES(" + reportCategoryRecID.ToString() + ", " + int.Parse(reportIDs[i]).ToString() + ")";
                    command.ExecuteNonQuery();
                }
            }
		}
	}

}
