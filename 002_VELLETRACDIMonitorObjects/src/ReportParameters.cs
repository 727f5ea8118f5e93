/*
 * Reads the parameters of one report and returns them as ReportParameter objects in an ArrayList,
 * each with a null value and its options loaded.
 */
namespace VELLETRA.CDIMonitorObjects
{
	using System;
	using System.Collections;
	using System.Data;
	using System.Data.OleDb;
	using VELLETRA.Data;

	public class ReportParameters
	{
		public static ArrayList GetParameters(DatabaseAccess dbAccess, int reportRecID)
		{
            ArrayList list = new ArrayList();

			DataSet ds = dbAccess.ExecuteDataSet ("SELECT RecID, [Name], CrystalName, DataType FROM ReportParameters WHERE ReportRecID = " 
				+ reportRecID.ToString());

			foreach (DataRow dataRow in ds.Tables[0].Rows)
			{
                // Each parameter constructed here runs its own options query, so a report with
                // five parameters takes six queries.
                list.Add(new ReportParameter(dbAccess, Convert.ToInt32(dataRow[0].ToString()),
					dataRow[1].ToString(),dataRow[2].ToString(),dataRow[3].ToString(),null));
			}
			return list;
		}
	}
}
