/*
 * Adds to the partial ReportData class a seven-argument query performance overload that forwards
 * to an eight-argument version.
 */
using System;
using System.Data;
using VELLETRA.Data;


namespace CDIMonitorReporting
{
	public partial class ReportData
	{
		#region Get Data Methods for Query Performance Report

		public static DataSet GetQueryPerformanceDataSet(DatabaseAccess dbAccess, DateTime startDate, DateTime endDate, 
														string facilityIDList, string drgType, string dateType, 
														bool financialVarianceEncountersOnly)
		{
			// Passes every argument through unchanged and fixes the extra eighth argument at
			// false.
			return GetQueryPerformanceDataSet(dbAccess, startDate, endDate, facilityIDList, drgType, dateType, 
				financialVarianceEncountersOnly, false);
		}

		#endregion
	}
}
