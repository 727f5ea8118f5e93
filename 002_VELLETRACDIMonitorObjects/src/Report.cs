/*
 * Holds one report's ID, display name, file name and parameter list. It also finds a report by
 * folder name and report name within a tree of report folders.
 */
using VELLETRA.Data;
using System.Collections;

namespace VELLETRA.CDIMonitorObjects
{
	public class Report
	{
		private int recID;
		private string reportName = "";
		private string fileName = "";
		private ArrayList parameters = new ArrayList();

		public Report(DatabaseAccess dbAccess, int recID, string reportName, string fileName)
		{
			this.recID = recID;
			this.reportName = reportName;
			this.fileName = fileName;
			// Parameters are read from the database as soon as the report is built, which costs
			// one query per report.
			this.parameters = ReportParameters.GetParameters(dbAccess, this.recID);
		}

		/// <summary>
		/// Searches each top-level folder and its direct subfolders only, not deeper levels. When
		/// several reports match, the last one found is returned; when none matches, the result is
		/// null.
		/// </summary>
		public static Report GetReport(string folderName, string reportName, ArrayList folders)
		{
			Report report = null;
			foreach(ReportFolder reportFolder in folders)
			{
				if(reportFolder.FolderName == folderName)
				{
					foreach(Report rpt in reportFolder.Reports)
					{
						if(rpt.ReportName == reportName)
						{
							report = rpt;
						}
					}
				}
				foreach(ReportFolder rf in reportFolder.Folders)
				{
					if(rf.FolderName == folderName)
					{
						foreach(Report rpt in rf.Reports)
						{
							if(rpt.ReportName == reportName)
							{
								report = rpt;
							}
						}
					}
				}
			}
			return report;
		}

		public int RecID
		{
			get{return recID;}
			set{recID = value;}
		}//eom

		public string ReportName
		{
			get{return reportName;}
			set{reportName = value;}
		}//eom

		public string FileName
		{
			get{return fileName;}
			set{fileName = value;}
		}//eom

		public ArrayList Parameters
		{
			get{return parameters;}
			set{parameters = value;}
		}//eom

	}//eoc
}//ens
