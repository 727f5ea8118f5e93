/*
 * A node in the report folder tree that holds a folder's ID, name, reports and child folders. The
 * constructor fills both lists at once. ReportFolders.GetReportSubFolders builds a ReportFolder
 * for every child, so building one node loads its whole subtree, with queries for each folder.
 */
using System.Collections;

using VELLETRA.Data;

namespace VELLETRA.CDIMonitorObjects
{
	public class ReportFolder
	{
		private int recID;
		private string folderName="";
		private ArrayList reports=new ArrayList();
		private ArrayList folders=new ArrayList();

		public ReportFolder(string folderName, int folderID, DatabaseAccess dbAccess)
		{
			this.recID=folderID;
			this.folderName=folderName;
			this.reports=VELLETRA.CDIMonitorObjects.Reports.GetReports(dbAccess, folderID);
			this.folders=ReportFolders.GetReportSubFolders(dbAccess, folderID);
		}

		public int RecID
		{
			get
			{
				return recID;
			}
			set
			{
				recID=value;
			}
		}

		public string FolderName
		{
			get
			{
				return folderName;
			}
			set
			{
				folderName=value;
			}
		}

		public ArrayList Reports
		{
			get
			{
				return reports;
			}
			set
			{
				reports=value;
			}
		}

		public ArrayList Folders
		{
			get
			{
				return folders;
			}
			set
			{
				folders=value;
			}
		}
	}
}
