using System;
using System.Data;
using VELLETRA.Data;

namespace CDIMonitorReporting
{
	public partial class ReportData
	{
		#region Encounter and Performance Data Sets

		/// <summary>
		/// One row per encounter whose date of the given type falls in the range, at the listed
		/// facilities, with the names behind its ids, the four DRG/level/RW stages, the base rate
		/// and the CDS and coder query counts. FinancialVariance is (RW_Final - RW_Initial) times
		/// the base rate. drgType is not used by the query, as in GetEncounterQueryDataSet.
		/// </summary>
		public static DataSet GetEncounterDataSet(DatabaseAccess dbAccess, DateTime startDate, DateTime endDate, string facilityIDList, string drgType, string dateType,
			bool financialVarianceEncountersOnly, bool includeIncomplete)
		{
			DataSet ds = dbAccess.ExecuteDataSet("SELECT ED.*, (ED.RW_Final - ED.RW_Initial) * ED.BaseRate AS FinancialVariance FROM (" +
				GetEncounterSelect(dbAccess, startDate, endDate, facilityIDList, dateType, financialVarianceEncountersOnly, includeIncomplete) + ") ED ORDER BY ED.Facility, ED.Encounter");
			ds.Tables[0].TableName = "Encounter";
			return ds;
		}

		/// <summary>
		/// One row per facility and CDS over the encounters GetEncounterDataSet selects, counting
		/// only encounters that have a CDS.
		/// </summary>
		public static DataSet GetCDSPerformanceDataSet(DatabaseAccess dbAccess, DateTime startDate, DateTime endDate, string facilityIDList, string drgType, string dateType,
			bool financialVarianceEncountersOnly, bool includeIncomplete)
		{
			DataSet ds = dbAccess.ExecuteDataSet("SELECT ED.Facility, ED.CDSName, COUNT(ED.RecID) AS Encounters, SUM(ED.RW_Initial) AS RW_Initial, SUM(ED.RW_CDS) AS RW_CDS, SUM(ED.RW_Final) AS RW_Final, SUM((ED.RW_Final - ED.RW_Initial) * ED.BaseRate) AS FinancialVariance, SUM(ED.CDSQueries) AS Queries, SUM(ED.CDSAgreeQueries) AS AgreeQueries FROM (" +
				GetEncounterSelect(dbAccess, startDate, endDate, facilityIDList, dateType, financialVarianceEncountersOnly, includeIncomplete) + ") ED WHERE ED.CDSName IS NOT NULL GROUP BY ED.Facility, ED.CDSName ORDER BY ED.Facility, ED.CDSName");
			ds.Tables[0].TableName = "CDSPerformance";
			return ds;
		}

		/// <summary>
		/// One row per facility and coder over the encounters GetEncounterDataSet selects, counting
		/// only encounters that have a coder.
		/// </summary>
		public static DataSet GetCoderPerformanceDataSet(DatabaseAccess dbAccess, DateTime startDate, DateTime endDate, string facilityIDList, string drgType, string dateType,
			bool financialVarianceEncountersOnly, bool includeIncomplete)
		{
			DataSet ds = dbAccess.ExecuteDataSet("SELECT ED.Facility, ED.CoderName, COUNT(ED.RecID) AS Encounters, SUM(ED.RW_Initial) AS RW_Initial, SUM(ED.RW_Coder) AS RW_Coder, SUM(ED.RW_Final) AS RW_Final, SUM((ED.RW_Final - ED.RW_Initial) * ED.BaseRate) AS FinancialVariance, SUM(ED.CoderQueries) AS Queries, SUM(ED.CoderAgreeQueries) AS AgreeQueries FROM (" +
				GetEncounterSelect(dbAccess, startDate, endDate, facilityIDList, dateType, financialVarianceEncountersOnly, includeIncomplete) + ") ED WHERE ED.CoderName IS NOT NULL GROUP BY ED.Facility, ED.CoderName ORDER BY ED.Facility, ED.CoderName");
			ds.Tables[0].TableName = "CoderPerformance";
			return ds;
		}

		/// <summary>
		/// One row per facility and queried physician (with specialty) counting the queries on
		/// the encounters GetEncounterDataSet selects, by response.
		/// </summary>
		public static DataSet GetPhysicianPerformanceDataSet(DatabaseAccess dbAccess, DateTime startDate, DateTime endDate, string facilityIDList, string drgType, string dateType,
			bool financialVarianceEncountersOnly, bool includeIncomplete)
		{
			DataSet ds = GetQueryResponseDataSet(dbAccess, GetEncounterSelect(dbAccess, startDate, endDate, facilityIDList, dateType, financialVarianceEncountersOnly, includeIncomplete),
				"Physician.LastName AS PhysicianName, Specialty.[Name] AS PhysicianSpecialty", "((CDIQuery INNER JOIN ({0}) ED ON CDIQuery.CDIRecID = ED.RecID) LEFT OUTER JOIN Physician ON CDIQuery.PhysicianRecID = Physician.RecID) LEFT OUTER JOIN Specialty ON Physician.SpecialtyRecID = Specialty.RecID",
				"Physician.LastName, Specialty.[Name]");
			ds.Tables[0].TableName = "PhysicianPerformance";
			return ds;
		}

		/// <summary>
		/// One row per facility and query name counting the queries on the encounters
		/// GetEncounterDataSet selects, by response.
		/// </summary>
		public static DataSet GetQueryPerformanceDataSet(DatabaseAccess dbAccess, DateTime startDate, DateTime endDate, string facilityIDList, string drgType, string dateType,
			bool financialVarianceEncountersOnly, bool includeIncomplete)
		{
			DataSet ds = GetQueryResponseDataSet(dbAccess, GetEncounterSelect(dbAccess, startDate, endDate, facilityIDList, dateType, financialVarianceEncountersOnly, includeIncomplete),
				"Query.[Name] AS QueryName", "(CDIQuery INNER JOIN ({0}) ED ON CDIQuery.CDIRecID = ED.RecID) LEFT OUTER JOIN Query ON CDIQuery.QueryRecID = Query.RecID", "Query.[Name]");
			ds.Tables[0].TableName = "QueryPerformance";
			return ds;
		}

		/// <summary>
		/// Counts the queries of the joined encounters per facility and the given group, by
		/// response. The {0} in fromClause takes the encounter select.
		/// </summary>
		private static DataSet GetQueryResponseDataSet(DatabaseAccess dbAccess, string encounterSelect, string groupColumns, string fromClause, string groupBy)
		{
			return dbAccess.ExecuteDataSet("SELECT ED.Facility, " + groupColumns + ", COUNT(CDIQuery.RecID) AS Queries, SUM(CASE WHEN CDIQuery.Response = 'Agree' THEN 1 ELSE 0 END) AS AgreeQueries, SUM(CASE WHEN CDIQuery.Response = 'Disagree' THEN 1 ELSE 0 END) AS DisagreeQueries, SUM(CASE WHEN CDIQuery.Response = 'Awaiting' THEN 1 ELSE 0 END) AS AwaitingQueries, SUM(CASE WHEN CDIQuery.Response = 'No Response' THEN 1 ELSE 0 END) AS NoResponseQueries FROM " +
				string.Format(fromClause, encounterSelect) + " GROUP BY ED.Facility, " + groupBy + " ORDER BY ED.Facility, " + groupBy);
		}

		/// <summary>
		/// The encounter rows the five builders above share. Without includeIncomplete the rows
		/// the Incomplete Records report would list (a missing DRG, CDS, coder or discharge date)
		/// are left out; with financialVarianceEncountersOnly only encounters whose final RW
		/// differs from the initial RW are kept. The base rate is the reimbursement mapping of the
		/// encounter's insurance at its discharge date, else that of its facility, else 0.
		/// </summary>
		private static string GetEncounterSelect(DatabaseAccess dbAccess, DateTime startDate, DateTime endDate, string facilityIDList, string dateType,
			bool financialVarianceEncountersOnly, bool includeIncomplete)
		{
			string whereClause = string.Format("CDI.{0} >= {1} AND CDI.{0} <= {2} AND CDI.FacilityRecID IN ({3})",
				ConvertDateTypeToColumn(dateType), dbAccess.FormatDate(startDate), dbAccess.FormatDate(endDate), (facilityIDList == "" ? "0" : FormatIdList(facilityIDList)));

			if (!includeIncomplete)
				whereClause += " AND CDI.DRGInitial <> '' AND CDI.DRGCDS <> '' AND CDI.DRGCoder <> '' AND CDI.DRGFinal <> '' AND CDI.CDSRecID > 0 AND CDI.CoderRecID > 0 AND CDI.Discharged > " + dbAccess.FormatDate("1/1/1900");

			if (financialVarianceEncountersOnly)
				whereClause += " AND CDI.RW_Final <> CDI.RW_Initial";

			string queryCount = "(SELECT COUNT(CDIQuery.RecID) FROM CDIQuery WHERE CDIQuery.CDIRecID = CDI.RecID AND CDIQuery.{0}RecID > 0{1})";
			string baseRate = "(SELECT MAX(ReimbursementMapping.BaseRate) FROM ReimbursementMapping WHERE ReimbursementMapping.StartDate <= CDI.Discharged AND ReimbursementMapping.EndDate >= CDI.Discharged AND ";

			return "SELECT CDI.RecID, CDI.Encounter, CDI.MedicalRecordNumber, CDI.PatientLastName AS PatientName, CDI.Admitted, CDI.Discharged, CDI.CDSReview AS CDSReviewDate, CDI.CoderReviewDate, " +
				"Facility.[Name] AS Facility, Insurance.[Name] AS Insurance, Physician.LastName AS PhysicianName, CDS.LastName AS CDSName, Coder.LastName AS CoderName, " +
				"CDI.DRGInitial, CDI.Level_Working, CDI.RW_Initial, CDI.DRGCDS, CDI.Level_CDS, CDI.RW_CDS, CDI.DRGCoder, CDI.Level_Coder, CDI.RW_Coder, CDI.DRGFinal, CDI.Level_Final, CDI.RW_Final, " +
				"COALESCE(" + baseRate + "ReimbursementMapping.InsuranceRecID = CDI.InsuranceRecID AND ReimbursementMapping.InsuranceRecID > 0), " + baseRate + "ReimbursementMapping.FacilityRecID = CDI.FacilityRecID AND ReimbursementMapping.InsuranceRecID = 0), 0) AS BaseRate, " +
				string.Format(queryCount, "CDS", "") + " AS CDSQueries, " + string.Format(queryCount, "CDS", " AND CDIQuery.Response = 'Agree'") + " AS CDSAgreeQueries, " +
				string.Format(queryCount, "Coder", "") + " AS CoderQueries, " + string.Format(queryCount, "Coder", " AND CDIQuery.Response = 'Agree'") + " AS CoderAgreeQueries " +
				"FROM ((((CDI LEFT OUTER JOIN Facility ON CDI.FacilityRecID = Facility.RecID) LEFT OUTER JOIN Insurance ON CDI.InsuranceRecID = Insurance.RecID) LEFT OUTER JOIN Physician ON CDI.PhysicianRecID = Physician.RecID) " +
				"LEFT OUTER JOIN CDS ON CDI.CDSRecID = CDS.RecID) LEFT OUTER JOIN Coder ON CDI.CoderRecID = Coder.RecID WHERE " + whereClause;
		}

		#endregion
	}
}
