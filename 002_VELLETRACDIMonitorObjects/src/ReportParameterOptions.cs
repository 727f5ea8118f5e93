/*
 * Reads the options of one report parameter into an ArrayList of ReportParameterOption. The order
 * is whatever the query returns, since it has no ORDER BY, and no matching rows gives an empty
 * list.
 */
using System;
using System.Data;
using System.Collections;

using VELLETRA.Data;

namespace VELLETRA.CDIMonitorObjects
{
	public class ReportParameterOptions
	{
		public ReportParameterOptions()
		{
		}

		public static ArrayList GetParameterOptions(DatabaseAccess dbAccess, int parameterRecID)
		{
			ArrayList reportParameterOptions=new ArrayList();
			DataSet ds=dbAccess.ExecuteDataSet("SELECT RecID, [Name], CrystalName FROM ReportParameterOptions WHERE ReportParameterRecID = " + parameterRecID.ToString());

			foreach(DataRow dr in ds.Tables[0].Rows)
			{
				reportParameterOptions.Add(new ReportParameterOption(Convert.ToInt32(dr[0].ToString()), dr[1].ToString(), dr[2].ToString()));
			}
			return reportParameterOptions;
		}
	}
}
