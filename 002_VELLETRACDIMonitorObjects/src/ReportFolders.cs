/*
 * Static helpers over the report folder tree. Root folders are those with no parent, and each is
 * built with its full subtree. A role's comma-separated report ID list can be tested against a
 * folder.
 */
using System;
using System.Data;
using System.Collections;

using VELLETRA.Data;

namespace VELLETRA.CDIMonitorObjects
{
	public class ReportFolders
	{
		public ReportFolders()
		{
		}

		public static ArrayList GetReportFolders(DatabaseAccess dbAccess)
		{
			ArrayList reportFolders=new ArrayList();
			DataSet ds=dbAccess.ExecuteDataSet("SELECT RecID, [Name] FROM ReportFolders WHERE ParentReportFolderRecID IS NULL");

			foreach(DataRow dr in ds.Tables[0].Rows)
			{
				reportFolders.Add(new ReportFolder(dr[1].ToString(), Convert.ToInt32(dr[0].ToString()), dbAccess));
			}
			return reportFolders;
		}

		public static ArrayList GetReportSubFolders(DatabaseAccess dbAccess, int reportFolderID)
		{
			ArrayList reportFolders=new ArrayList();
			DataSet ds=dbAccess.ExecuteDataSet("SELECT RecID, [Name] FROM ReportFolders WHERE ParentReportFolderRecID = " + reportFolderID.ToString());

			foreach(DataRow dr in ds.Tables[0].Rows)
			{
				reportFolders.Add(new ReportFolder(dr[1].ToString(), Convert.ToInt32(dr[0].ToString()),  dbAccess));
			}
			return reportFolders;
		}

		/// <summary>
		/// Returns true when any report in the folder or in its direct subfolders has an ID in the
		/// list; deeper subfolders are not searched. IDs are compared as text, so "5" matches RecID
		/// 5 but " 5" does not. An empty list splits to a single "" and matches nothing.
		/// </summary>
		public static bool FolderContainsReportsInRoleIndicator(ReportFolder folder, string roleReportIDList)
		{
			bool retVal=false;

			string[] arrayReportIDs=roleReportIDList.Split(",".ToCharArray());

			for (int i=0;i<arrayReportIDs.Length;i++)
			{
				foreach (Report report in folder.Reports)
				{
					if (report.RecID.ToString()==arrayReportIDs[i])
					{
						retVal=true;
						break;
					}
				}

				if (retVal)
					break;

				foreach (ReportFolder subFolder in folder.Folders)
				{
					foreach (Report report in subFolder.Reports)
					{
						if (report.RecID.ToString()==arrayReportIDs[i])
						{
							retVal=true;
							break;
						}
					}
					if (retVal)
						break;
				}

				if (retVal)
					break;
			}
			return retVal;
		}
	}
}
