/*
 * Builds the DataSets behind the CDI monitoring reports and setup listings by sending SQL batches
 * through DatabaseAccess. The encounter, quality and configuration methods share one pattern: a
 * list of SqlPackage statements creates a scratch table with SELECT INTO or CREATE TABLE, adds and
 * fills display columns through UPDATE joins, selects the table into a package that carries a
 * DataSet, and then drops it. After ExecuteSQL runs, the result is read back from that package.
 * The lookup listings send a single SELECT package, while the admit count and activity-log methods
 * call ExecuteDataSet with one assembled query string.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using VELLETRA.Data;

namespace CDIMonitorReporting
{
	public partial class ReportData
	{
		/// <summary>
		/// Passes an empty extra filter to the full overload, so rows are limited only by the date
		/// range and the facility list.
		/// </summary>
		public static DataSet GetEncounterQueryDataSet(DatabaseAccess dbAccess, DateTime startDate, DateTime endDate, string facilityIDList, string drgType, string dateType)
		{
			return GetEncounterQueryDataSet(dbAccess, startDate, endDate, facilityIDList, drgType, dateType, "");
		}

		/// <summary>
		/// whereClause is inserted verbatim after the facility filter, so a non-empty value must
		/// begin with its own connective such as AND. facilityIDList becomes the body of an IN
		/// (...) list, so it must be a comma-separated list of facility ids; an empty list leaves
		/// IN (), which SQL Server rejects.
		/// </summary>
		public static DataSet GetEncounterQueryDataSet(DatabaseAccess dbAccess, DateTime startDate, DateTime endDate, string facilityIDList, string drgType, string dateType, string whereClause)
		{
			DataSet dsResult = new DataSet();

			ArrayList alSql = new ArrayList();

			// Both date bounds are inclusive and apply to the CDI column chosen by
			// ConvertDateTypeToColumn. SELECT INTO creates QDS1 from the joined query and
			// encounter rows, so each query raised on a matching encounter becomes one row.
			alSql.Add(new SqlPackage(string.Format("SELECT CDIQuery.QRYDATE AS QueryDate, CDIQuery.QueryRecID, CDIQuery.PhysicianRecID,  CDIQuery.Response, CDIQuery.ResponseDate, CDIQuery.CDSRecID, CDIQuery.CoderRecID, CDI.RecID, CDI.Encounter, CDI.MedicalRecordNumber, CDI.PatientLastName AS PatientName, Admitted, CDSReview AS CDSInitialReviewDate, CoderReviewDate AS CoderInitialReviewDate, Discharged, FacilityRecID, PatientCareUnitRecID, InsuranceRecID INTO QDS1 FROM CDIQuery INNER JOIN CDI ON CDIQuery.CDIRecID = CDI.RecID WHERE CDI.{0} >= {1} and CDI.{0} <= {2} AND FacilityRecID IN ({3}) {4}",
							ConvertDateTypeToColumn(dateType), dbAccess.FormatDate(startDate), dbAccess.FormatDate(endDate), facilityIDList, whereClause)));

			alSql.Add(new SqlPackage(string.Format("ALTER TABLE QDS1 ADD QueryName VARCHAR(50), PhysicianName VARCHAR(50), SpecialtyRecID INT, PhysicianSpecialty VARCHAR(50), CDSName VARCHAR(50), CDSResponseDays INT, CoderName VARCHAR(50), CoderResponseDays INT, Facility VARCHAR(50), PatientCareUnit VARCHAR(50), Insurance VARCHAR(50), InsuranceMedicareIndicator BIT")));			
			// The UPDATE joins below are inner joins and skip rows with no matching lookup record.
			// These defaults therefore make unmatched names and day counts come out as '' or 0,
			// while QueryName, PhysicianName, Facility, Insurance and InsuranceMedicareIndicator
			// stay NULL when unmatched.
			alSql.Add(new SqlPackage("UPDATE QDS1 SET CDSName = '', CDSResponseDays = 0, CoderName = '', CoderResponseDays = 0, PatientCareUnit = '', PhysicianSpecialty = ''"));

			alSql.Add(new SqlPackage(string.Format("UPDATE QDS1 SET QDS1.QueryName = Query.[Name] FROM QDS1 INNER JOIN Query ON QDS1.QueryRecID = Query.RecID")));
			// This must run before the Specialty update, because that update joins on the
			// SpecialtyRecID filled here.
			alSql.Add(new SqlPackage(string.Format("UPDATE QDS1 SET QDS1.PhysicianName = Physician.[LastName], QDS1.SpecialtyRecID = Physician.SpecialtyRecID FROM QDS1 INNER JOIN Physician ON QDS1.PhysicianRecID = Physician.RecID")));
			alSql.Add(new SqlPackage(string.Format("UPDATE QDS1 SET QDS1.PhysicianSpecialty = Specialty.[Name] FROM QDS1 INNER JOIN Specialty ON QDS1.SpecialtyRecID = Specialty.RecID")));
			alSql.Add(new SqlPackage(string.Format("UPDATE QDS1 SET QDS1.CDSName = CDS.[LastName] FROM QDS1 INNER JOIN CDS ON QDS1.CDSRecID = CDS.RecID")));
			alSql.Add(new SqlPackage(string.Format("UPDATE QDS1 SET QDS1.CoderName = Coder.[LastName] FROM QDS1 INNER JOIN Coder ON QDS1.CoderRecID = Coder.RecID")));
			alSql.Add(new SqlPackage(string.Format("UPDATE QDS1 SET QDS1.Facility = Facility.[Name] FROM QDS1 INNER JOIN Facility ON QDS1.FacilityRecID = Facility.RecID")));
			alSql.Add(new SqlPackage(string.Format("UPDATE QDS1 SET QDS1.PatientCareUnit = PatientCareUnit.[Name] FROM QDS1 INNER JOIN PatientCareUnit ON QDS1.PatientCareUnitRecID = PatientCareUnit.RecID")));
			alSql.Add(new SqlPackage(string.Format("UPDATE QDS1 SET QDS1.Insurance = Insurance.[Name], QDS1.InsuranceMedicareIndicator = Insurance.MedicareIndicator FROM QDS1 INNER JOIN Insurance ON QDS1.InsuranceRecID = Insurance.RecID")));
		
			// DATEDIFF(d, ...) counts day boundaries crossed, so a query at 23:00 on one day
			// answered at 01:00 the next gives 1. The value is computed only for rows with a CDS
			// (or, in the next line, a coder) id above zero; other rows keep the 0 default. A NULL
			// ResponseDate writes NULL over the default.
			alSql.Add(new SqlPackage(string.Format("UPDATE QDS1 SET QDS1.CDSResponseDays = DATEDIFF(d, QueryDate, ResponseDate) WHERE CDSRecID > 0")));
			alSql.Add(new SqlPackage(string.Format("UPDATE QDS1 SET QDS1.CoderResponseDays = DATEDIFF(d, QueryDate, ResponseDate) WHERE CoderRecID > 0")));

			// The id columns can only be dropped after every UPDATE join and DATEDIFF has used
			// them. SpecialtyRecID is not in this list, so it stays in the returned rows.
			alSql.Add(new SqlPackage(string.Format("ALTER TABLE QDS1 DROP COLUMN QueryRecID, COLUMN PhysicianRecID, COLUMN CDSRecID, COLUMN CoderRecID, COLUMN FacilityRecID, COLUMN PatientCareUnitRecID, COLUMN InsuranceRecID")));
			
			// The result SELECT must stay directly before the DROP. The read-back below takes the
			// package at Count - 2, so inserting a statement after this one would change which
			// package is read.
			alSql.Add(new SqlPackage("SELECT * FROM QDS1 ORDER BY Facility, Encounter, QueryDate", dsResult));
			alSql.Add(new SqlPackage("DROP TABLE QDS1"));

			dbAccess.ExecuteSQL(alSql);

			// Takes the DataSet from the SELECT package, which is second to last because the DROP
			// was appended after it.
			dsResult = ((SqlPackage)alSql[alSql.Count - 2]).DataSet;

			return dsResult;
		}			

		/// <summary>
		/// Same scratch-table flow as the encounter query, but built from QualityQuery rows. It
		/// uses the same QDS1 table name and the same inclusive date and facility filters, and
		/// whereClause is appended verbatim.
		/// </summary>
		public static DataSet GetEncounterQualityQueryDataSet(DatabaseAccess dbAccess, DateTime startDate, DateTime endDate, string facilityIDList, string dateType, string whereClause)
		{
			DataSet dsResult = new DataSet();

			ArrayList alSql = new ArrayList();

			alSql.Add(new SqlPackage(string.Format("SELECT QualityQuery.RecID as QualityQueryRecID, QueryDate, QualityQuery.QualityReviewerRecID, ConcurrentQueryIndicator, QualityQuery.PhysicianRecID, QualityCriteriaRecID, CriteriaNotMetIndicator, QualityQuery.Note, Response, ResponseDate, CDI.RecID, CDI.Encounter, CDI.MedicalRecordNumber, Admitted, Discharged, FacilityRecID, PatientCareUnitRecID INTO QDS1 FROM QualityQuery INNER JOIN CDI ON QualityQuery.CDIRecID = CDI.RecID WHERE CDI.{0} >= {1} and CDI.{0} <= {2} AND FacilityRecID IN ({3}) {4}",
				ConvertDateTypeToColumn(dateType), dbAccess.FormatDate(startDate), dbAccess.FormatDate(endDate), facilityIDList, whereClause)));

			alSql.Add(new SqlPackage(string.Format("ALTER TABLE QDS1 ADD QualityReviewerName VARCHAR(200), PhysicianName VARCHAR(50), SpecialtyRecID INT, PhysicianSpecialty VARCHAR(50), QualityMeasure VARCHAR(200), QualityCriteria VARCHAR(200), QualityMeasureRecID INT, Facility VARCHAR(50), PatientCareUnit VARCHAR(50), ResponseDays INT")));
			// Every added column gets a default here, so a row that misses any of the inner-join
			// lookups below shows '' or 0 rather than NULL.
			alSql.Add(new SqlPackage("UPDATE QDS1 SET QualityReviewerName = '', PhysicianName = '', SpecialtyRecID = 0, PhysicianSpecialty = '', QualityMeasure = '', QualityCriteria = '', QualityMeasureRecID = 0, Facility = '', PatientCareUnit = '', ResponseDays = 0"));

			alSql.Add(new SqlPackage(string.Format("UPDATE QDS1 SET QDS1.QualityReviewerName = QualityReviewer.[Name] FROM QDS1 INNER JOIN QualityReviewer ON QDS1.QualityReviewerRecID = QualityReviewer.RecID")));
			alSql.Add(new SqlPackage(string.Format("UPDATE QDS1 SET QDS1.PhysicianName = Physician.[LastName], QDS1.SpecialtyRecID = Physician.SpecialtyRecID FROM QDS1 INNER JOIN Physician ON QDS1.PhysicianRecID = Physician.RecID")));
			alSql.Add(new SqlPackage(string.Format("UPDATE QDS1 SET QDS1.PhysicianSpecialty = Specialty.[Name] FROM QDS1 INNER JOIN Specialty ON QDS1.SpecialtyRecID = Specialty.RecID")));
			// This fills QualityMeasureRecID, which the next update joins on, so the two lines
			// must keep this order.
			alSql.Add(new SqlPackage(string.Format("UPDATE QDS1 SET QDS1.QualityCriteria = QualityCriteria.Criteria, QDS1.QualityMeasureRecID = QualityCriteria.QualityMeasureRecID FROM QDS1 INNER JOIN QualityCriteria ON QDS1.QualityCriteriaRecID = QualityCriteria.RecID")));
			alSql.Add(new SqlPackage(string.Format("UPDATE QDS1 SET QDS1.QualityMeasure = QualityMeasure.QualityMeasure FROM QDS1 INNER JOIN QualityMeasure ON QDS1.QualityMeasureRecID = QualityMeasure.RecID")));
			alSql.Add(new SqlPackage(string.Format("UPDATE QDS1 SET QDS1.Facility = Facility.[Name] FROM QDS1 INNER JOIN Facility ON QDS1.FacilityRecID = Facility.RecID")));
			alSql.Add(new SqlPackage(string.Format("UPDATE QDS1 SET QDS1.PatientCareUnit = PatientCareUnit.[Name] FROM QDS1 INNER JOIN PatientCareUnit ON QDS1.PatientCareUnitRecID = PatientCareUnit.RecID")));
		
			// Runs for every row with no reviewer condition. Rows without a ResponseDate therefore
			// get NULL, replacing the 0 default.
			alSql.Add(new SqlPackage(string.Format("UPDATE QDS1 SET QDS1.ResponseDays = DATEDIFF(d, QueryDate, ResponseDate)")));

			// Unlike the encounter query, SpecialtyRecID and QualityMeasureRecID are dropped too,
			// so only names reach the caller.
			alSql.Add(new SqlPackage(string.Format("ALTER TABLE QDS1 DROP COLUMN QualityReviewerRecID, COLUMN PhysicianRecID, COLUMN SpecialtyRecID, COLUMN QualityCriteriaRecID, COLUMN QualityMeasureRecID, COLUMN FacilityRecID, COLUMN PatientCareUnitRecID")));
			
			alSql.Add(new SqlPackage("SELECT * FROM QDS1 ORDER BY Facility, Encounter, QueryDate", dsResult));
			alSql.Add(new SqlPackage("DROP TABLE QDS1"));

			dbAccess.ExecuteSQL(alSql);

			dsResult = ((SqlPackage)alSql[alSql.Count - 2]).DataSet;

			return dsResult;
		}
		
		/// <summary>
		/// Lists CDI encounters flagged for quality follow-up in the date and facility range.
		/// sortBy picks both the column used after facility name in the ORDER BY and an optional
		/// reviewer filter.
		/// </summary>
		public static DataSet GetQualityFollowUpDataSet(DatabaseAccess dbAccess, DateTime startDate, DateTime endDate, string facilityIDList, string dateType, string sortBy)
		{
			DataSet dsResult = new DataSet();

			ArrayList alSql = new ArrayList();

			// The defaults apply to any sortBy value other than the two checked below: order by
			// concurrent reviewer and keep only encounters that have one assigned.
			string qualityFollowUpReviewerColumnName = "ConcurrentReviewer";
			string reviewTypeWhereClause = " and QualityConcurrentReviewerRecID > 0 ";

			if (sortBy == "RetrospectiveQualityReviewer")
			{
				qualityFollowUpReviewerColumnName = "RetroReviewer";
				reviewTypeWhereClause = " and QualityRetroReviewerRecID > 0 ";
			}

			// Sorting by care unit removes the reviewer filter entirely, so encounters with no
			// reviewer of either kind are included.
			if (sortBy == "PatientCareUnit")
			{
				qualityFollowUpReviewerColumnName = "PatientCareUnit";
				reviewTypeWhereClause = "";
			}

			// The facility join is inner, so encounters whose FacilityRecID has no Facility row
			// are left out. The reviewer and care-unit joins are outer and yield NULL names when
			// unmatched. The reviewer filter ({5}) goes before ORDER BY, which uses {4}.
			alSql.Add(new SqlPackage(string.Format("select c.Encounter, c.MedicalRecordNumber, c.Admitted, f.[Name] as Facility, q1.[Name] as ConcurrentReviewer, c.QualityConcurrentReviewDate, q2.[Name] as RetroReviewer, c.QualityRetroReviewDate, p.[Name] as PatientCareUnit into QualityTemp1 from cdi c inner join facility f on c.FacilityRecID = f.RecID left outer join QualityReviewer q1 on c.QualityConcurrentReviewerRecID = q1.RecID left outer join QualityReviewer q2 on c.QualityRetroReviewerRecID = q2.RecID left outer join PatientCareUnit p on c.PatientCareUnitRecID = p.RecID where {0} >= {1} and {0} <= {2} and c.FacilityRecID in ({3}) and QualityFollowUpIndicator = 1 {5} order by f.[Name], {4}", 
				ConvertDateTypeToColumn(dateType), dbAccess.FormatDate(startDate), dbAccess.FormatDate(endDate), facilityIDList, qualityFollowUpReviewerColumnName, reviewTypeWhereClause)));

			// These three updates turn the NULLs from the outer joins into empty strings.
			alSql.Add(new SqlPackage(string.Format("update QualityTemp1 set ConcurrentReviewer = '' where ConcurrentReviewer is null")));
			alSql.Add(new SqlPackage(string.Format("update QualityTemp1 set RetroReviewer = '' where RetroReviewer is null")));
			alSql.Add(new SqlPackage(string.Format("update QualityTemp1 set PatientCareUnit = '' where PatientCareUnit is null")));

			alSql.Add(new SqlPackage("select * from QualityTemp1", dsResult));
			alSql.Add(new SqlPackage("drop table QualityTemp1"));

			dbAccess.ExecuteSQL(alSql);

			dsResult = ((SqlPackage)alSql[alSql.Count - 2]).DataSet;

			return dsResult;
		}

		public static DataSet GetBaseRateDataSet(DatabaseAccess dbAccess)
		{
			DataSet dsResult = new DataSet();

			ArrayList alSql = new ArrayList();

			// Both joins are outer, so a rate with no matching facility or insurance is still
			// listed with a NULL name.
			alSql.Add(new SqlPackage("SELECT BaseRate.StartDate, BaseRate.EndDate, BaseRate.DRGType, BaseRate.Rate, Facility.[Name] AS Facility, Insurance.[Name] AS Insurance INTO BR1 FROM (BaseRate LEFT OUTER JOIN Facility ON BaseRate.FacilityRecID = Facility.RecID) LEFT OUTER JOIN Insurance ON BaseRate.InsuranceRecID = Insurance.RecID ORDER BY Facility.[Name], Insurance.[Name], DRGType, StartDate"));
			// Only Insurance is blanked, so a rate whose facility is missing still comes back with
			// Facility as NULL.
			alSql.Add(new SqlPackage("UPDATE BR1 SET Insurance = '' WHERE Insurance IS NULL"));
			alSql.Add(new SqlPackage("SELECT * FROM BR1", dsResult));
			alSql.Add(new SqlPackage("DROP TABLE BR1"));

			dbAccess.ExecuteSQL(alSql);

			dsResult = ((SqlPackage)alSql[alSql.Count - 2]).DataSet;

			return dsResult;
		}

		public static DataSet GetReimbursementConfigurationDataSet(DatabaseAccess dbAccess)
		{
			DataSet dsResult = new DataSet();

			ArrayList alSql = new ArrayList();

			// RC1 is created with explicit column types so the two inserts below, which draw from
			// different join shapes, land in one table.
			alSql.Add(new SqlPackage("create table RC1 (Facility VARCHAR(50), Insurance VARCHAR(50), StartDate DATETIME, EndDate DATETIME, DRGSystemName VARCHAR(250), BaseRate FLOAT)"));
			// Facility-wide mappings: an InsuranceRecID of 0 marks no insurance, so Insurance is
			// written as ''. Rows with FacilityRecID of 0 or below are excluded.
			alSql.Add(new SqlPackage("insert into RC1 select Facility.[Name] as Facility, '' as Insurance, StartDate, EndDate, DRGSystem.DRGSystemName, BaseRate FROM ReimbursementMapping inner join facility on ReimbursementMapping.FacilityRecID = Facility.RecID inner join DRGSystem on ReimbursementMapping.DRGSystemRecID = DRGSystem.RecID where ReimbursementMapping.FacilityRecID > 0 and ReimbursementMapping.InsuranceRecID = 0"));
			// Insurance-specific mappings. The inner joins to facility and insurance drop any
			// mapping whose ids have no matching row. A negative InsuranceRecID matches neither
			// insert.
			alSql.Add(new SqlPackage("insert into RC1 select Facility.[Name] as Facility, Insurance.[Name] as Insurance, StartDate, EndDate, DRGSystem.DRGSystemName, BaseRate FROM ReimbursementMapping inner join facility on ReimbursementMapping.FacilityRecID = Facility.RecID inner join DRGSystem on ReimbursementMapping.DRGSystemRecID = DRGSystem.RecID inner join insurance on ReimbursementMapping.InsuranceRecID = Insurance.RecID where ReimbursementMapping.InsuranceRecID > 0"));
			alSql.Add(new SqlPackage("select * from RC1", dsResult));
			alSql.Add(new SqlPackage("drop table RC1"));

			dbAccess.ExecuteSQL(alSql);

			dsResult = ((SqlPackage)alSql[alSql.Count - 2]).DataSet;

			return dsResult;
		}


		/// <summary>
		/// Single-statement listing: with one package in the list, the result is read back from
		/// index Count - 1. The outer join keeps staff who have no facility, with Facility as NULL.
		/// The coder, insurance, physician, query, specialty and weights getters below follow the
		/// same pattern.
		/// </summary>
		public static DataSet GetCDSDataSet(DatabaseAccess dbAccess)
		{
			DataSet dsResult = new DataSet();

			ArrayList alSql = new ArrayList();

			alSql.Add(new SqlPackage("SELECT CDS.LastName AS CDSName, CDS.Inactive, CDS.Email, Facility.[Name] AS Facility FROM CDS LEFT OUTER JOIN Facility ON CDS.FacilityRecID = Facility.RecID ORDER BY Facility, CDS.LastName", dsResult));			
			dbAccess.ExecuteSQL(alSql);

			dsResult = ((SqlPackage)alSql[alSql.Count - 1]).DataSet;

			return dsResult;
		}

		public static DataSet GetCoderDataSet(DatabaseAccess dbAccess)
		{
			DataSet dsResult = new DataSet();

			ArrayList alSql = new ArrayList();

			alSql.Add(new SqlPackage("SELECT LastName AS CoderName, Coder.Inactive, Coder.Email, Facility.[Name] AS Facility, Coder.ClientID As ClientIdentifier FROM Coder LEFT OUTER JOIN Facility ON Coder.FacilityRecID = Facility.RecID ORDER BY Facility, Coder.LastName", dsResult));			
			dbAccess.ExecuteSQL(alSql);

			dsResult = ((SqlPackage)alSql[alSql.Count - 1]).DataSet;

			return dsResult;			
		}

		public static DataSet GetFacilityDataSet(DatabaseAccess dbAccess)
		{
			DataSet dsResult = new DataSet();

			ArrayList alSql = new ArrayList();

			alSql.Add(new SqlPackage("SELECT Facility.[Name] AS Facility, ClientID AS ClientIdentifier, Inactive FROM Facility ORDER BY Facility.[Name]", dsResult));			
			dbAccess.ExecuteSQL(alSql);

			dsResult = ((SqlPackage)alSql[alSql.Count - 1]).DataSet;

			return dsResult;			
		}	
	
		public static DataSet GetInsuranceDataSet(DatabaseAccess dbAccess)
		{
			DataSet dsResult = new DataSet();

			ArrayList alSql = new ArrayList();

			alSql.Add(new SqlPackage("SELECT Insurance.[Name] AS Insurance, Insurance.ClientID AS ClientIdentifier, Insurance.Inactive, MedicareIndicator, Facility.[Name] AS Facility FROM Insurance LEFT OUTER JOIN Facility ON Insurance.FacilityRecID = Facility.RecID ORDER BY Facility.[Name], Insurance.[Name]", dsResult));			
			dbAccess.ExecuteSQL(alSql);

			dsResult = ((SqlPackage)alSql[alSql.Count - 1]).DataSet;

			return dsResult;						
		}

		public static DataSet GetPhysicianDataSet(DatabaseAccess dbAccess)
		{
			DataSet dsResult = new DataSet();

			ArrayList alSql = new ArrayList();

			alSql.Add(new SqlPackage("SELECT Physician.LastName AS PhysicianName, Physician.Inactive, [ID] AS ClientIdentifier, Specialty.[Name] AS Specialty, Email, Facility.[Name] AS Facility FROM Physician LEFT OUTER JOIN Specialty ON Physician.SpecialtyRecID = Specialty.RecID LEFT OUTER JOIN Facility ON Physician.FacilityRecID = Facility.RecID ORDER BY Facility.[Name], Physician.[LastName]", dsResult));			
			dbAccess.ExecuteSQL(alSql);

			dsResult = ((SqlPackage)alSql[alSql.Count - 1]).DataSet;

			return dsResult;									
		}

		/// <summary>
		/// Returns one row per admission in the inclusive range, not a count; the inner join skips
		/// encounters with no matching facility. It queries directly without a scratch table.
		/// </summary>
		public static DataSet GetAdmitCountDataSet(DatabaseAccess dbAccess, DateTime startDate, DateTime endDate)
		{
			DataSet dsResult = new DataSet();

			dsResult = dbAccess.ExecuteDataSet(string.Format("select Facility.[Name] as Facility, Admitted as AdmitDate from CDI inner join Facility on CDI.FacilityRecID = Facility.RecID where Admitted >= {0} and Admitted <= {1}", dbAccess.FormatDate(startDate), dbAccess.FormatDate(endDate)));

			return dsResult;
		}
		
		public static DataSet GetQueryDataSet(DatabaseAccess dbAccess)
		{
			DataSet dsResult = new DataSet();

			ArrayList alSql = new ArrayList();

			alSql.Add(new SqlPackage("SELECT [Name] AS Query, Inactive FROM Query ORDER BY [Name]", dsResult));			
			dbAccess.ExecuteSQL(alSql);

			dsResult = ((SqlPackage)alSql[alSql.Count - 1]).DataSet;

			return dsResult;												
		}

		public static DataSet GetSpecialtyDataSet(DatabaseAccess dbAccess)
		{
			DataSet dsResult = new DataSet();

			ArrayList alSql = new ArrayList();

			alSql.Add(new SqlPackage("SELECT [Name] AS Specialty, Inactive FROM Specialty ORDER BY [Name]", dsResult));			
			dbAccess.ExecuteSQL(alSql);

			dsResult = ((SqlPackage)alSql[alSql.Count - 1]).DataSet;

			return dsResult;																
		}

		public static DataSet GetWeightsDataSet(DatabaseAccess dbAccess)
		{
			DataSet dsResult = new DataSet();

			ArrayList alSql = new ArrayList();

			// The inner join omits DRG rows whose DRGSystemID has no matching system.
			alSql.Add(new SqlPackage("select ds.DRGSystemName, d.DRG, d.SOI, d.[Description], d.RW from DRG d inner join DRGSystem ds on d.DRGSystemID = ds.RecID order by ds.DRGSystemName, DRG, SOI", dsResult));			
			dbAccess.ExecuteSQL(alSql);

			dsResult = ((SqlPackage)alSql[alSql.Count - 1]).DataSet;

			return dsResult;							
		}

		/// <summary>
		/// Builds one SELECT over the activity log from separate keyword and clause strings,
		/// optionally filtered by user name, with newest entries first.
		/// </summary>
		public static DataSet GetActivitySummary(DatabaseAccess dbAccess, string userName, DateTime startDate, DateTime endDate)
		{
			string s_SQL;
			string s_Select;
			string s_FROM;
			string s_Columns;
			string s_Tables;
			string s_Where;
			string s_OrderBy;
			string s_WhereClause;
			string s_OrderByClause;

			DataSet ds_Result = null;

			s_Select = "SELECT";
			s_FROM   = "FROM";
			s_Where  = "WHERE";
			s_OrderBy  = "ORDER BY";


			s_Columns   = "ActivityLog.[DateTime], ActivityLog.RecId, ActivityLog.UserName, ActivityLog.ActivityId, Activities.Description";
			s_Tables    = "ActivityLog LEFT JOIN Activities ON ActivityLog.ActivityId = Activities.ActivityId";
			// The window runs from midnight of startDate to midnight of the day after endDate, so
			// the whole end day is covered. For example, a start of 3/1 and an end of 3/31 give
			// BETWEEN 3/1 00:00 and 4/1 00:00. BETWEEN is inclusive, so a row stamped exactly at
			// that final midnight also matches.
			s_WhereClause = "ActivityLog.[DateTime] BETWEEN " + dbAccess.FormatDate(startDate.ToShortDateString()+" 00:00:00 AM") + " AND " + dbAccess.FormatDate((endDate.AddDays(1)).ToShortDateString()+" 00:00:00 AM");
			s_OrderByClause = "ActivityLog.[DateTime] DESC, ActivityLog.Recid DESC, ActivityLog.UserName ASC";

			// An empty userName adds no filter and returns all users. If the formatted name comes
			// back as exactly two single quotes, it is cleared, so the filter compares against an
			// empty name.
			if ( userName != "" ) 
			{   
				userName = DatabaseAccess.FormatSingleQuote( userName );
                if ( userName == "''" )
                {
		            userName = "";
                }
				s_WhereClause += " AND ActivityLog.UserName = '" + userName + "'";
			}



			s_SQL       = "" + s_Select + " " + s_Columns + " " + s_FROM + " " + s_Tables + " " + s_Where + " " + s_WhereClause + " " + s_OrderBy + " " + s_OrderByClause;

			ds_Result = dbAccess.ExecuteDataSet(s_SQL);
			// Renames the first table of the returned set, which assumes ExecuteDataSet returned
			// at least one table.
			ds_Result.Tables[0].TableName = "ActivitiesSummary";

			return ds_Result;
		}

		/// <summary>
		/// Each true flag adds one ActivityId to an OR list that is ANDed onto the date and user
		/// filter. When all four flags are false, no activity filter is added and every logged
		/// security activity in range is returned.
		/// </summary>
		public static DataSet GetActivitySecurityActivities (DatabaseAccess dbAccess, string userName, DateTime startDate, DateTime endDate,
			bool authSuccessIndicator , bool authFailIndicator , bool logonFailIndicator , bool userLockoutIndicator)
		{
			string s_SQL;
			string s_Select;
			string s_FROM;
			string s_Columns;
			string s_Tables;
			string s_Where;
			string s_OrderBy;
			string s_WhereClause;
			string s_OrderByClause;
			string s_Clause ="";
			int nIndex = 0;

			DataSet ds_Result = null;

			s_Select = "SELECT";
			s_FROM   = "FROM";
			s_Where  = "WHERE";
			s_OrderBy  = "ORDER BY";


			s_Columns   = "SecurityLog.RecId, SecurityLog.[DateTime], SecurityLog.UserName, SecurityLog.ActivityId, Activities.Description";
			s_Tables    = @"SecurityLog LEFT JOIN Activities ON SecurityLog.ActivityID = Activities.ActivityId";
			s_WhereClause = "SecurityLog.[DateTime] BETWEEN " + dbAccess.FormatDate(startDate.ToShortDateString()+" 00:00:00 AM") + " AND " + dbAccess.FormatDate((endDate.AddDays(1)).ToShortDateString()+" 00:00:00 AM");
			s_OrderByClause = "SecurityLog.[DateTime] DESC, SecurityLog.Recid DESC, SecurityLog.UserName ASC";

			if ( userName != "" ) 
			{
				userName = DatabaseAccess.FormatSingleQuote( userName );
                if ( userName == "''" )
                {
		            userName = "";
                }
				s_WhereClause += " AND SecurityLog.UserName = '" + userName + "'";
			}

			// Every condition is built with a leading " OR ", so the string always starts with one
			// that must be removed before use.
			if (authSuccessIndicator 
				== true) s_Clause += " OR Activities.ActivityId = 1003" ;

			if  (authFailIndicator
				== true) s_Clause += " OR Activities.ActivityId = 1005" ;

			if (logonFailIndicator
				== true) s_Clause += " OR Activities.ActivityId = 1006" ;

			if	(userLockoutIndicator
				== true) s_Clause += " OR Activities.ActivityId = 1007" ;

			// Example: if the auth-success and logon-fail flags are set, s_Clause is " OR
			// Activities.ActivityId = 1003 OR Activities.ActivityId = 1006". The trimmed text
			// starts with "OR ", IndexOf finds it at index 1, and Substring(4) leaves
			// "Activities.ActivityId = 1003 OR Activities.ActivityId = 1006". That text is then
			// wrapped as " AND (...)".
			if (s_Clause.Trim() != "")
			{
				if (s_Clause.Trim().Substring(0,3).ToUpper()
					== "OR ")
				{
					nIndex = s_Clause.ToString().IndexOf("OR ",0);
					s_WhereClause += " AND (" + s_Clause.Substring(nIndex+3) + ")";
				}

			}


			s_SQL       = "" + s_Select + " " + s_Columns + " " + s_FROM + " " + s_Tables + " " + s_Where + " " + s_WhereClause + " " + s_OrderBy + " " + s_OrderByClause;

			ds_Result = dbAccess.ExecuteDataSet(s_SQL);
			ds_Result.Tables[0].TableName = "SecurityActivities";

			return ds_Result;
		}

		/// <summary>
		/// Same window, user filter and ordering as the activity summary, limited to ActivityId
		/// 6000 through 6999 inclusive. The inner join to ActivityRegistry keeps only log entries
		/// that have a registry row. A log entry with several registry rows appears once per row,
		/// each with its RegistryName.
		/// </summary>
		public static DataSet GetActivityRegistryActivities(DatabaseAccess dbAccess, string userName, DateTime startDate, DateTime endDate)
		{
			string s_SQL;
			string s_Select;
			string s_FROM;
			string s_Columns;
			string s_Tables;
			string s_Where;
			string s_OrderBy;
			string s_WhereClause;
			string s_OrderByClause;

			DataSet ds_Result = null;

			s_Select = "SELECT";
			s_FROM   = "FROM";
			s_Where  = "WHERE";
			s_OrderBy  = "ORDER BY";


			s_Columns   = "ActivityLog.[DateTime], ActivityLog.RecId, ActivityLog.UserName, ActivityLog.ActivityId, Activities.Description, ActivityRegistry.RegistryName";
			s_Tables    = @"(ActivityLog INNER JOIN ActivityRegistry ON ActivityLog.RecId = ActivityRegistry.ActivityLogRecId) LEFT JOIN Activities ON ActivityLog.ActivityId = Activities.ActivityId";
			s_WhereClause = @"ActivityLog.ActivityId BETWEEN 6000 AND 6999 AND ActivityLog.[DateTime] BETWEEN " + dbAccess.FormatDate(startDate.ToShortDateString()+" 00:00:00 AM") + " AND " + dbAccess.FormatDate((endDate.AddDays(1)).ToShortDateString()+" 00:00:00 AM");
			s_OrderByClause = "ActivityLog.[DateTime] DESC, ActivityLog.Recid DESC, ActivityLog.UserName ASC";

			if ( userName != "" ) 
			{
				userName = DatabaseAccess.FormatSingleQuote( userName );
				if ( userName == "''" )
				{
					userName = "";
				}
				s_WhereClause += " AND ActivityLog.UserName = '" + userName + "'";
			}


			s_SQL       = "" + s_Select + " " + s_Columns + " " + s_FROM + " " + s_Tables + " " + s_Where + " " + s_WhereClause + " " + s_OrderBy + " " + s_OrderByClause;

			ds_Result = dbAccess.ExecuteDataSet(s_SQL);
			ds_Result.Tables[0].TableName = "RegistryActivities";

			return ds_Result;
		}
	}
}
