/*
 * Builds SQL query text and runs it to produce DataSets for several reports: activity-log reports,
 * an encounter form, data-quality checks and import reports. Each public static method puts
 * together a statement from fixed column and join lists plus filters made from its parameters. It
 * runs that statement through the DatabaseAccess object's ExecuteDataSet, or runs a batch through
 * ExecuteSQL for the CDS exception report, and usually renames the first returned table. Dates
 * pass through dbAccess.FormatDate, and user names and encounters pass through
 * DatabaseAccess.FormatSingleQuote, before they are added to the text. FormatIdList and
 * ConvertDateTypeToColumn turn a facility id list and a date-type name into SQL fragments. These
 * methods use only locals and parameters, so no state carries between calls.
 */
using System;
using System.Collections;
using System.Data;
using System.Globalization;
using VELLETRA.Data;

namespace CDIMonitorReporting
{
	public partial class ReportData
	{
		#region Constructors
		/// <summary>
		/// Empty constructor
		/// </summary>
		public ReportData()
		{
		}
		#endregion

		#region Upload Activities
		/// <summary>
		/// Returns ActivityLog rows whose ActivityId is 5000–5999 within the date range, newest
		/// first, in a table named UploadActivities. The LEFT JOINs keep log rows that have no
		/// ActivityUploads or Activities match; those columns come back null.
		/// </summary>
		public static DataSet GetActivityUploadActivities(DatabaseAccess dbAccess, string userName, DateTime startDate, DateTime endDate)
		{
			string fromDetails			= "SELECT";
			string fromFields		= "";
			string fromLocation		= "FROM";
			string fromTable		= "";
			string	wheredetails		= "WHERE";
			string	whereFields				= "";
			string	orderByDetails			= "ORDER BY";
			string orderByFields			= "";
			string sqlStatement		= "";

			DataSet ds = null;

            fromFields = "ActivityLog.[DateTime], ActivityLog.RecId, ActivityLog.UserName, ActivityLog.ActivityId, Activities.Description, ActivityUploads.DestinationUrl, ActivityUploads.ProcessMessage";
    		fromTable = "(ActivityLog LEFT JOIN ActivityUploads ON ActivityLog.RecId = ActivityUploads.ActivityLogRecId) LEFT JOIN Activities ON ActivityLog.ActivityId = Activities.ActivityId";

            // Covers whole days: the upper bound is midnight after endDate. For example, start 3/1
            // and end 3/5 give BETWEEN 3/1 00:00:00 and 3/6 00:00:00, so every entry logged on 3/5
            // is included.
            whereFields = "ActivityLog.ActivityId BETWEEN 5000 AND 5999 AND ActivityLog.[DateTime] BETWEEN " + dbAccess.FormatDate(startDate.ToShortDateString() + " 00:00:00 AM") + " AND " + dbAccess.FormatDate(endDate.AddDays(1).ToShortDateString() + " 00:00:00 AM");
            orderByFields = "ActivityLog.[DateTime] DESC, ActivityLog.Recid DESC, ActivityLog.UserName ASC";

			// An empty userName adds no user clause, so all users are returned.
			if (userName != "")
			{
				userName = DatabaseAccess.FormatSingleQuote(userName);

				// When the quoted result is exactly two single quotes, it is cleared, and the
				// clause then compares UserName with an empty string.
				if (userName == "''")
				    userName = "";

				whereFields += " AND ActivityLog.UserName = '" + userName + "'";
			}

            // sqlStatement starts empty, so += acts as plain assignment. Keywords and fragments
            // are joined with single spaces in SELECT, FROM, WHERE, ORDER BY order.
            sqlStatement += fromDetails + " " + fromFields + " " + fromLocation + " " + fromTable + " " + wheredetails + " " + whereFields + " " + orderByDetails + " " + orderByFields;
			ds = (DataSet) dbAccess.ExecuteDataSet(sqlStatement);
			// Assumes ExecuteDataSet returned a DataSet with at least one table; the rename gives
			// the report a fixed table name to bind to.
			ds.Tables[0].TableName = "UploadActivities";

			return ds;
		}
		#endregion

		#region Report Activities
		/// <summary>
		/// Same shape as GetActivityUploadActivities, but covers ActivityId 4000–4999 joined to
		/// ActivityReports, returning the Report and Criteria columns in a table named
		/// ReportActivities.
		/// </summary>
		public static DataSet GetActivityReportActivities(DatabaseAccess dbAccess, string userName, DateTime startDate, DateTime endDate)
		{
			string fromDetails			= "SELECT";
			string fromFields		= "";
			string fromLocation		= "FROM";
			string fromTable		= "";
			string	wheredetails		= "WHERE";
			string	whereFields				= "";
			string	orderByDetails			= "ORDER BY";
			string orderByFields			= "";
			string sqlStatement		= "";

            DataSet ds = null;

            fromFields = "ActivityLog.[DateTime], ActivityLog.RecId, ActivityLog.UserName, ActivityLog.ActivityId, Activities.Description, ActivityReports.Report, ActivityReports.Criteria";
            fromTable = "(ActivityLog LEFT JOIN ActivityReports ON ActivityLog.RecId = ActivityReports.ActivityLogRecId ) LEFT JOIN Activities ON ActivityLog.ActivityId = Activities.ActivityId";

            // Same whole-day range as the upload query: the end bound is midnight after endDate.
            whereFields = "ActivityLog.ActivityId BETWEEN 4000 AND 4999 AND ActivityLog.[DateTime] BETWEEN " + dbAccess.FormatDate(startDate.ToShortDateString() + " 00:00:00 AM") + " AND " + dbAccess.FormatDate(endDate.AddDays(1).ToShortDateString() + " 00:00:00 AM");
            orderByFields = "ActivityLog.[DateTime] DESC, ActivityLog.Recid DESC, ActivityLog.UserName ASC";

			if (userName != "")
			{
				userName = DatabaseAccess.FormatSingleQuote(userName);

				if (userName == "''")
				    userName = "";

				// Adds the user filter only when a name was given; see the quoting rule above.
				whereFields += " AND ActivityLog.UserName = '" + userName + "'";
			}

            sqlStatement += fromDetails + " " + fromFields + " " + fromLocation + " " + fromTable + " " + wheredetails + " " + whereFields + " " + orderByDetails + " " + orderByFields;

			ds = (DataSet) dbAccess.ExecuteDataSet(sqlStatement);
			ds.Tables[0].TableName = "ReportActivities";

			return ds;
		}
		#endregion

		#region Export Activities
		/// <summary>
		/// Returns ActivityId 3000–3999 log rows with their ActivityExports destination, narrowed
		/// by the two format flags, in a table named ExportActivities.
		/// </summary>
		public static DataSet GetActivityExportActivities(DatabaseAccess dbAccess, string userName, DateTime startDate, DateTime endDate, bool csvIndicator,
			bool excelIndicator)
		{
			string fromDetails			= "SELECT";
			string fromFields		= "";
			string fromLocation		= "FROM";
			string fromTable		= "";
			string	wheredetails		= "WHERE";
			string	whereFields				= "";
			string	orderByDetails			= "ORDER BY";
			string orderByFields			= "";
			string sqlStatement		= "";

            DataSet ds = null;

            fromFields = "ActivityLog.RecId, ActivityLog.[DateTime], ActivityLog.UserName, ActivityLog.ActivityId, Activities.Description, ActivityExports.Destination";
            fromTable = "(ActivityLog LEFT JOIN ActivityExports ON ActivityLog.RecId = ActivityExports.ActivityLogRecId) LEFT JOIN Activities ON ActivityLog.ActivityID = Activities.ActivityId";

			// Exactly one flag set picks one id: csv only gives 3001, excel only gives 3002. Both
			// set or neither set fall through to the whole 3000–3999 range, so asking for nothing
			// returns everything.
			if (csvIndicator && !excelIndicator)
				whereFields = "Activities.ActivityId = 3001";
			else if (!csvIndicator && excelIndicator)
				whereFields = "Activities.ActivityId = 3002";
			else
				whereFields = "ActivityLog.ActivityId BETWEEN 3000 AND 3999";

			// The date clause is appended after the id choice, so it applies to all three
			// branches.
			whereFields += " AND ActivityLog.[DateTime] BETWEEN " + dbAccess.FormatDate(startDate.ToShortDateString() + " 00:00:00 AM") + " AND " + dbAccess.FormatDate(endDate.AddDays(1).ToShortDateString() + " 00:00:00 AM");
			orderByFields = "ActivityLog.[DateTime] DESC, ActivityLog.Recid DESC, ActivityLog.UserName ASC";

			if (userName != "")
			{
				userName = DatabaseAccess.FormatSingleQuote(userName);

				if (userName == "''")
				   userName = "";

				whereFields += " AND ActivityLog.UserName = '" + userName + "'";
			}

            sqlStatement += fromDetails + " " + fromFields + " " + fromLocation + " " + fromTable + " " + wheredetails + " " + whereFields + " " + orderByDetails + " " + orderByFields;

			ds = (DataSet) dbAccess.ExecuteDataSet(sqlStatement);
			ds.Tables[0].TableName = "ExportActivities";

			return ds;
		}
		#endregion

		#region Encounter Activities
        /// <summary>
        /// Returns every logged activity tied to one encounter, with no date or user limit, in a
        /// table named EncounterActivities. The INNER JOIN to ActivityEncounters drops log rows
        /// that have no encounter row. The last two LEFT JOINs bring in archived SQL text when a
        /// link exists.
        /// </summary>
        public static DataSet GetActivityEncounterActivities(DatabaseAccess dbAccess, string encounter)
        {
            string fromDetails = "SELECT";
            string fromFields = "";
            string fromLocation = "FROM";
            string fromTable = "";
            string wheredetails = "WHERE";
            string whereFields = "";
            string orderByDetails = "ORDER BY";
            string orderByFields = "";
            string sqlStatement = "";

            DataSet ds = null;

            // Quotes the encounter before it goes into the literal. A result of exactly two quotes
            // is cleared, and the later Trim then removes surrounding spaces from the quoted
            // value.
            encounter = DatabaseAccess.FormatSingleQuote(encounter);

            if (encounter == "''")
                encounter = "";

            fromFields = "ActivityLog.[DateTime], ActivityLog.RecId, ActivityLog.UserName, ActivityLog.ActivityId, Activities.Description, ActivityEncounters.Encounter, SQLArchive.[SQL]";
            fromTable = "(((( ActivityLog LEFT JOIN Activities ON ActivityLog.ActivityID = Activities.ActivityId) INNER JOIN ActivityEncounters ON ActivityLog.RecID = ActivityEncounters.ActivityLogRecId) LEFT JOIN ActivityLogToSqlArchive ON ActivityLog.RecID = ActivityLogToSqlArchive.ActivityLogRecId) LEFT JOIN SQLArchive ON ActivityLogToSqlArchive.SqlArchiveRecId = SqlArchive.RecId)";
            whereFields = "ActivityEncounters.Encounter = '" + encounter.Trim() + "'";
            orderByFields = "ActivityLog.[DateTime] DESC, ActivityLog.Recid DESC, ActivityLog.UserName ASC";

            sqlStatement += fromDetails + " " + fromFields + " " + fromLocation + " " + fromTable + " " + wheredetails + " " + whereFields + " " + orderByDetails + " " + orderByFields;

            ds = (DataSet)dbAccess.ExecuteDataSet(sqlStatement);
            ds.Tables[0].TableName = "EncounterActivities";

            return ds;
        }
		#endregion

		#region DB Activities
		/// <summary>
		/// Returns ActivityId 2000–2999 log rows within the date range, optionally narrowed by
		/// operation flags, user and encounter presence, in a table named DBActivities.
		/// ActivityEncounters is LEFT JOINed here, unlike the encounter query, so rows without an
		/// encounter remain.
		/// </summary>
		public static DataSet GetActivityDBActivities(DatabaseAccess dbAccess, string userName, DateTime startDate, DateTime endDate, bool insertIndicator, bool updateIndicator,
			bool deleteIndicator, int encounterFilter)
		{
			string fromDetails			= "SELECT";
			string fromFields		= "";
			string fromLocation		= "FROM";
			string fromTable		= "";
			string	wheredetails		= "WHERE";
			string	whereFields			= "";
			string	orderByDetails			= "ORDER BY";
			string orderByFields			= "";
			string sqlStatement		= "";
			string matchCriteria	= "";

			DataSet ds = null;

            fromFields = "ActivityLog.[DateTime], ActivityLog.RecId, ActivityLog.UserName, ActivityLog.ActivityId, Activities.Description, ActivityEncounters.Encounter, SQLArchive.[SQL]";
			fromTable = "(((( ActivityLog LEFT JOIN Activities ON ActivityLog.ActivityID = Activities.ActivityId) LEFT JOIN ActivityEncounters ON ActivityLog.RecID = ActivityEncounters.ActivityLogRecId) LEFT JOIN ActivityLogToSqlArchive ON ActivityLog.RecID = ActivityLogToSqlArchive.ActivityLogRecId) LEFT JOIN SQLArchive ON ActivityLogToSqlArchive.SqlArchiveRecId = SqlArchive.RecId)";
			whereFields = "ActivityLog.ActivityId BETWEEN 2000 AND 2999 AND ActivityLog.[DateTime] BETWEEN " + dbAccess.FormatDate(startDate.ToShortDateString() + " 00:00:00 AM") + " AND " + dbAccess.FormatDate(endDate.AddDays(1).ToShortDateString() + " 00:00:00 AM");

			// Each set flag appends an OR term, so matchCriteria either stays empty or begins with
			// " OR ".
			if (insertIndicator)
				matchCriteria += " OR Activities.ActivityId = 2001";

			if (updateIndicator)
				matchCriteria += " OR Activities.ActivityId = 2002";

			if (deleteIndicator)
				matchCriteria += " OR Activities.ActivityId = 2003";
		
			// Strips the leading OR and wraps the rest in parentheses. For example, insert and
			// delete give " OR Activities.ActivityId = 2001 OR Activities.ActivityId = 2003".
			// IndexOf finds "OR " at 1 and Substring(4) leaves "Activities.ActivityId = 2001 OR
			// Activities.ActivityId = 2003". With no flags set, no AND is added, and the whole
			// 2000–2999 range stays.
			if (matchCriteria.Trim() != "" && matchCriteria.Trim().Substring(0,3).ToUpper() == "OR ")
			{
					int matchRow = matchCriteria.ToString().IndexOf("OR ", 0);
					whereFields += " AND (" + matchCriteria.Substring(matchRow + 3) + ")";
			}

			if (userName != "")
			{
				userName = DatabaseAccess.FormatSingleQuote(userName);

				if (userName == "''")
				   userName = "";

				whereFields += " AND ActivityLog.UserName = '" + userName + "'";
			}

			// 1 keeps only rows linked to an encounter and 2 keeps only unlinked rows; any other
			// value applies no encounter filter.
			switch(encounterFilter)
			{
				case 1:
					whereFields += " AND ActivityEncounters.Encounter IS NOT NULL";
					break;
				case 2:
					whereFields += " AND ActivityEncounters.Encounter IS NULL";
					break;
				default:
					// Do nothing
					break;
			}

			orderByFields = "ActivityLog.[DateTime] DESC, ActivityLog.Recid DESC, ActivityLog.UserName ASC";
            sqlStatement += fromDetails + " " + fromFields + " " + fromLocation + " " + fromTable + " " + wheredetails + " " + whereFields + " " + orderByDetails + " " + orderByFields;

			ds = (DataSet) dbAccess.ExecuteDataSet(sqlStatement);
			ds.Tables[0].TableName = "DBActivities";

			return ds;
		}
		#endregion

		#region Data set for Encounter Form
		/// <summary>
		/// Get two table dataset containing cdirecorddata, 
		/// </summary>
		/// <returns></returns>
		public static DataSet GetEncounterFormDataSet(DatabaseAccess dbAccess, string encounter)
		{
			DataSet ds		= new DataSet();

			// A null encounter becomes an empty string before quoting, so FormatSingleQuote is
			// never given null.
			encounter = DatabaseAccess.FormatSingleQuote(encounter ?? "");

			// Get CDI Record Info & Clean Up the Dataset
			ds = (DataSet) dbAccess.ExecuteDataSet(string.Format("SELECT CDI.[RecID], [MedicalRecordNumber], [PatientFirstName], [PatientLastName], [Admitted], [Discharged], [DRGInitial], [DRGCDS], [DRGCoder], [CDSReview], [DRGFinal], [Notes], [Encounter], [RW_Initial], [RW_CDS], [RW_Coder], [RW_Final], [Level_Working], [Level_CDS], [Level_Coder], [Level_Final], Facility.[Name] AS Facility, Insurance.[Name] AS Insurance, Physician.LastName AS Physician, CDS.LastName AS CDS,	Coder.LastName AS Coder FROM ((((CDI LEFT OUTER JOIN Facility ON CDI.FacilityRecID = Facility.RecID) LEFT OUTER JOIN Insurance ON CDI.InsuranceRecID = Insurance.RecID) LEFT OUTER JOIN Physician ON CDI.PhysicianRecID = Physician.RecID) LEFT OUTER JOIN CDS ON CDI.CDSRecID = CDS.RecID) LEFT OUTER JOIN Coder ON CDI.CoderRecID = Coder.RecID WHERE CDI.ENCOUNTER = '{0}'", encounter));
			ds.DataSetName = "CDIRecordData";
			// The first table is renamed before the merge. Merge matches tables by name, so the
			// differently named CDIQueryTable is added as a second table instead of being merged
			// into CDI.
			ds.Tables[0].TableName = "CDI";

			// Get Any CDI Q&A Statements & Clean Up the Dataset
			DataSet cDIQueryDataSet = (DataSet)dbAccess.ExecuteDataSet(string.Format("SELECT CDI.Encounter, CDI.Discharged, CDIQuery.RESPONSE, CDIQuery.ResponseDate, CDIQuery.QRYDATE, CDIQuery.CDSRecID, Query.[Name] AS QRYNAME, Physician.LastName AS Physician FROM ((CDI LEFT OUTER JOIN CDIQuery ON CDI.RecID = CDIQuery.CDIRecID)	LEFT OUTER JOIN Query ON CDIQuery.QueryRecID = Query.RecID) LEFT OUTER JOIN Physician ON CDIQuery.PhysicianRecID = Physician.RecID  WHERE (CDI.Encounter) = '{0}'", encounter));
			cDIQueryDataSet.Tables[0].TableName = "CDIQueryTable";
			ds.Merge(cDIQueryDataSet);

			return ds;
		}
		#endregion

        #region Incomplete Records Report
		/// <summary>
		/// Gets the dataset containing reviewed records with missing DRGs, reviewers or discharge dates
		/// </summary>
		/// <param name="dbAccess"></param>
		/// <param name="startDate"></param>
		/// <param name="endDate"></param>
		/// <param name="facilityIDList"></param>
		/// <param name="dateType"></param>
		/// <param name="ignoreMissingCoder"></param>
		/// <returns></returns>
        public static DataSet GetIncompleteRecordsDataSet(DatabaseAccess dbAccess, DateTime startDate, DateTime endDate, string facilityIDList, string dateType, bool ignoreMissingCoder)
        {
            DataSet ds = null;

            // Placeholder {4} inside this text is filled by the string.Format below, because the
            // text is concatenated into the format string first. It stands for the formatted
            // 1/1/1900 date that the query uses as an empty date. With ignoreMissingCoder set, a
            // blank DRGCoder or a CoderRecID of 0 no longer counts as missing.
            string missingCriteria = ignoreMissingCoder
                ? "DRGInitial = '' OR DRGCDS = '' OR DRGFinal = '' OR CDSRecID = 0 OR Discharged = {4}"
                : "DRGInitial = '' OR DRGCDS = '' OR DRGCoder = '' OR DRGFinal = '' OR CDSRecID = 0 OR CoderRecID = 0 OR Discharged = {4}";

            // {0} is the validated facility list, {1} and {2} the date bounds, {3} the column
            // picked by dateType, and {4} the 1/1/1900 date. A row qualifies when it has a CDS or
            // coder review date after 1/1/1900 and at least one of the missing conditions holds.
            ds = (DataSet)dbAccess.ExecuteDataSet(string.Format("SELECT CDI.[RecID], CDI.Encounter, CDI.[MedicalRecordNumber], CDI.[Admitted] AS AdmitDate, CDI.[Discharged] AS DischargeDate, [DRGInitial], CDI.DRGCDS, [DRGCoder], CDI.DRGFinal, [Level_Working], [Level_CDS], [Level_Coder], [Level_Final], Facility.[Name] AS Facility, CDS.LastName AS CDS, Coder.LastName AS Coder FROM ((CDI LEFT OUTER JOIN Facility ON CDI.FacilityRecID = Facility.RecID) LEFT OUTER JOIN CDS ON CDI.CDSRecID = CDS.RecID) LEFT OUTER JOIN Coder ON CDI.CoderRecID = Coder.RecID WHERE CDI.FacilityRecID IN ({0}) AND {3} >= {1} AND {3} <= {2} AND (CDI.CDSReview > {4} OR CDI.CoderReviewDate > {4}) AND (" + missingCriteria + ") ORDER BY Facility.[Name], CDI.Encounter",
                FormatIdList(facilityIDList), dbAccess.FormatDate(startDate), dbAccess.FormatDate(endDate), ConvertDateTypeToColumn(dateType), dbAccess.FormatDate("1/1/1900")));
            ds.Tables[0].TableName = "CDI";

            return ds;
        }
        #endregion

		#region CDS Exception Report
		/// <summary>
		/// Runs one ordered batch against a work table named TempReport1, then returns its
		/// surviving rows as CDSExceptions. The batch copies matching CDI rows, keeps those with an
		/// agreed CDS query, labels DRG or level mismatches, and drops the table.
		/// </summary>
		public static DataSet GetCDSExceptionDataSet(DatabaseAccess dbAccess, DateTime startDate, DateTime endDate, string facilityIDList, string dateType)
		{
            ArrayList arrayList = new ArrayList();
            DataSet ds = new DataSet();

			// Create Temp table of data to work with
            arrayList.Add(new SqlPackage(string.Format("SELECT CDI.RecID, CDI.Encounter, CDI.MedicalRecordNumber, CDI.DRGInitial, CDI.DRGCDS, CDI.DRGCoder, CDI.DRGFinal, CDI.Level_Working, CDI.Level_CDS, CDI.Level_Coder, CDI.Level_Final, CDS.LastName AS CDSName, Coder.LastName AS CoderName, Facility.[Name] AS Facility INTO TempReport1 FROM ((CDI LEFT OUTER JOIN CDS ON CDI.CDSRecID = CDS.RecID) LEFT OUTER JOIN Coder ON CDI.CoderRecID = Coder.RecID) LEFT OUTER JOIN Facility ON CDI.FacilityRecID = Facility.RecID WHERE CDI.{0} >= " + dbAccess.FormatDate(startDate) + " AND CDI.{0} <= " + dbAccess.FormatDate(endDate) + " AND CDI.FacilityRecID IN (" + (facilityIDList == "" ? "0" : FormatIdList(facilityIDList)) + ") ORDER BY CDI.MedicalRecordNumber, CDI.Encounter", ConvertDateTypeToColumn(dateType))));
			arrayList.Add(new SqlPackage("ALTER TABLE TempReport1 ADD YesQueryExists INT"));
			arrayList.Add(new SqlPackage("ALTER TABLE TempReport1 ADD ExceptionMessage VARCHAR(200)"));

			// The two branches set the same column with each engine's own UPDATE-with-join syntax:
			// SQL Server uses UPDATE…FROM, and Access puts the join before SET.
			if (dbAccess.GetDatabaseType() == DatabaseType.SQLServer) // Is SQL Server
			{
				// The WHERE on CDIQuery columns leaves rows with no agreed query untouched, so
				// their YesQueryExists stays null.
				arrayList.Add(new SqlPackage("UPDATE TempReport1 SET YesQueryExists = CDIQuery.RecID FROM TempReport1 LEFT OUTER JOIN CDIQuery ON TempReport1.RecID = CDIQuery.CDIRecID WHERE CDIQuery.CDSRecID > 0 AND CDIQuery.Response = 'Agree'"));
			}
			else  // Is Access
			{
				arrayList.Add(new SqlPackage("UPDATE TempReport1 LEFT OUTER JOIN CDIQuery ON TempReport1.RecID = CDIQuery.CDIRecID SET YesQueryExists = CDIQuery.RecID  WHERE CDIQuery.CDSRecID > 0 AND CDIQuery.Response = 'Agree'"));
			}

			arrayList.Add(new SqlPackage("UPDATE TempReport1 SET CDSName = '' WHERE CDSName IS NULL"));
			arrayList.Add(new SqlPackage("UPDATE TempReport1 SET CoderName = '' WHERE CoderName IS NULL"));
			// Removes rows without an agreed CDS query before any message is set.
			arrayList.Add(new SqlPackage("DELETE FROM TempReport1 WHERE YesQueryExists IS NULL"));
			// The four updates run in order, so a row matching more than one keeps the message of
			// the last statement that matched. For example, DRGInitial X, DRGCDS empty and
			// DRGCoder Y match both the first and third updates and end with 'Missing CDS DRG.'.
			arrayList.Add(new SqlPackage("UPDATE TempReport1 SET ExceptionMessage = 'CDS DRG does not equal the Coder DRG.' WHERE (DRGInitial <> DRGCDS OR Level_Working <> Level_CDS) AND (DRGCDS <> DRGCoder OR Level_CDS <> Level_Coder) AND DRGCoder <> ''"));
			arrayList.Add(new SqlPackage("UPDATE TempReport1 SET ExceptionMessage = 'CDS DRG does not equal the Final DRG.' WHERE (DRGInitial <> DRGCDS OR Level_Working <> Level_CDS) AND (DRGCDS <> DRGFinal OR Level_CDS <> Level_Final) AND DRGCoder = '' AND DRGFinal <> ''"));
			arrayList.Add(new SqlPackage("UPDATE TempReport1 SET ExceptionMessage = 'Missing CDS DRG.' WHERE (DRGInitial <> DRGCoder OR Level_Working <> Level_Coder) AND DRGCDS = '' AND DRGCoder <> ''"));
			arrayList.Add(new SqlPackage("UPDATE TempReport1 SET ExceptionMessage = 'Missing CDS DRG.' WHERE (DRGInitial <> DRGFinal OR Level_Working <> Level_Final) AND DRGCDS = '' AND DRGCoder = '' AND DRGFinal <> ''"));
			// Rows that no rule labelled are removed, leaving only exceptions.
			arrayList.Add(new SqlPackage("DELETE FROM TempReport1 WHERE ExceptionMessage IS NULL OR ExceptionMessage = ''"));
			// This package is given ds so the executor can fill it with the query's result.
			arrayList.Add(new SqlPackage("SELECT * FROM TempReport1", ds));
			arrayList.Add(new SqlPackage("DROP TABLE TempReport1"));
			dbAccess.ExecuteSQL(arrayList);
			// Index 12 is the SELECT * package, counting from zero across the fourteen packages
			// added above. Adding or removing a statement before it changes which package this
			// reads.
			ds = ((SqlPackage)arrayList[12]).DataSet;

			ds.Tables[0].TableName = "CDSExceptions";
			return ds;
		}

		#endregion

		#region Auto Import Activity Report
		/// <summary>
		/// Gets the dataset containing the imported records
		/// </summary>
		/// <param name="dbAccess"></param>
		/// <param name="startDate"></param>
		/// <param name="endDate"></param>
		/// <returns></returns>
		public static DataSet GetCDIMonitorImportedRecordsDataSet(DatabaseAccess dbAccess, DateTime startDate, DateTime endDate, string  dateType, string facilityIDList)
		{
			DataSet ds = new DataSet();
			ds.DataSetName = "ImportedRecords";
			// Validates and normalises the list up front; an invalid id throws before any SQL
			// runs.
			facilityIDList = FormatIdList(facilityIDList);
			string sql = "";
			// The billing and payment branches alias their column as ImportDate, so every branch
			// returns the same column names. The fallback also requires ImportDate after 1/1/1900,
			// which keeps only records that have an import date.
			if (dateType  == "AdmitImportDate")
				sql = "SELECT MedicalRecordNumber, Encounter, ImportDate, Admitted, Facility.[Name] AS Facility FROM CDI LEFT OUTER JOIN Facility ON CDI.FacilityRecID = Facility.RecID WHERE FacilityRecID IN (" + facilityIDList + ") AND ImportDate >= " + dbAccess.FormatDate(startDate.ToShortDateString()) + " AND ImportDate <= "+ dbAccess.FormatDate(endDate.ToShortDateString()) +  " ORDER BY ImportDate, Encounter";
			else if (dateType == "BillingImportDate")
				sql = "SELECT MedicalRecordNumber, Encounter, BillingImportDate AS ImportDate, Admitted, Facility.[Name] AS Facility FROM CDI LEFT OUTER JOIN Facility ON CDI.FacilityRecID = Facility.RecID WHERE FacilityRecID IN (" + facilityIDList + ") AND BillingImportDate >= " + dbAccess.FormatDate(startDate.ToShortDateString()) + " AND BillingImportDate <= "+ dbAccess.FormatDate(endDate) +  " ORDER BY BillingImportDate, Encounter";
			else if (dateType == "PaymentImportDate")
				sql = "SELECT MedicalRecordNumber, Encounter, PaymentImportDate AS ImportDate, Admitted, Facility.[Name] AS Facility FROM CDI LEFT OUTER JOIN Facility ON CDI.FacilityRecID = Facility.RecID WHERE FacilityRecID IN (" + facilityIDList + ") AND PaymentImportDate >= " + dbAccess.FormatDate(startDate.ToShortDateString()) + " AND PaymentImportDate <= "+ dbAccess.FormatDate(endDate.ToShortDateString()) +  " ORDER BY PaymentImportDate, Encounter";
			else
				sql = "SELECT MedicalRecordNumber, Encounter, ImportDate, Admitted, Facility.[Name] AS Facility FROM CDI LEFT OUTER JOIN Facility ON CDI.FacilityRecID = Facility.RecID WHERE FacilityRecID IN (" + facilityIDList + ") AND Admitted >= " + dbAccess.FormatDate(startDate.ToShortDateString()) + " AND Admitted <= "+ dbAccess.FormatDate(endDate.ToShortDateString()) + " AND ImportDate > " + dbAccess.FormatDate("1/1/1900") +  " ORDER BY Admitted, Encounter";
					
			ds = (DataSet) dbAccess.ExecuteDataSet(sql);
			
			return ds;
		}
		#endregion

        #region Import Service EncounterActivity Report
        /// <summary>
        /// Lists PublicImportEncounterData rows processed between the two dates, ordered by
        /// facility and then date.
        /// </summary>
        public static DataSet GetImportServiceEncounterDataSet(DatabaseAccess dbAccess, DateTime startDate,
            DateTime endDate, bool errorsOnly)
        {
            DataSet ds = new DataSet();

            // {2} is empty unless errorsOnly is set. When it is set, rows whose StatusMessage
            // equals the success text are excluded, leaving only rows with any other message.
            ds = (DataSet) dbAccess.ExecuteDataSet(string.Format(@"SELECT Encounter, FacilityIdentifier, ProcessDate, DataSource, StatusMessage FROM PublicImportEncounterData WHERE ProcessDate >= {0} and ProcessDate <= {1} {2} ORDER BY FacilityIdentifier, ProcessDate", dbAccess.FormatDate(startDate), dbAccess.FormatDate(endDate), (errorsOnly ? " AND StatusMessage <> 'Record imported with no errors detected.'" : "")));
						
            return ds;
        }
        #endregion

        #region Import Service Insurance Report
        /// <summary>
        /// Same as the encounter import report, but over PublicImportInsuranceData, returning the
        /// insurance provider identifier.
        /// </summary>
        public static DataSet GetImportServiceInsuranceDataSet(DatabaseAccess dbAccess, DateTime startDate,
            DateTime endDate, bool errorsOnly)
        {
            DataSet ds = new DataSet();

            ds = (DataSet) dbAccess.ExecuteDataSet(string.Format(@"SELECT InsuranceProviderIdentifier, FacilityIdentifier, ProcessDate, DataSource, StatusMessage FROM PublicImportInsuranceData WHERE ProcessDate >= {0} and ProcessDate <= {1} {2} ORDER BY FacilityIdentifier, ProcessDate", dbAccess.FormatDate(startDate), dbAccess.FormatDate(endDate), (errorsOnly ? " AND StatusMessage <> 'Record imported with no errors detected.'" : "")));
						
            return ds;
        }
        #endregion

        #region Import Service Physician Report
        /// <summary>
        /// Same as the encounter import report, but over PublicImportPhysicianData, returning the
        /// physician identifier.
        /// </summary>
        public static DataSet GetImportServicePhysicianDataSet(DatabaseAccess dbAccess, DateTime startDate,
            DateTime endDate, bool errorsOnly)
        {
            DataSet ds = new DataSet();

            ds = (DataSet) dbAccess.ExecuteDataSet(string.Format(@"SELECT PhysicianIdentifier, FacilityIdentifier, ProcessDate, DataSource, StatusMessage FROM PublicImportPhysicianData WHERE ProcessDate >= {0} and ProcessDate <= {1} {2} ORDER BY FacilityIdentifier, ProcessDate", dbAccess.FormatDate(startDate), dbAccess.FormatDate(endDate), (errorsOnly ? " AND StatusMessage <> 'Record imported with no errors detected.'" : "")));
						
            return ds;
        }
        #endregion

        #region Text Fields
        /// <summary>
        /// Turns a comma-separated id list into a canonical list of integers for an IN clause.
        /// </summary>
        private static string FormatIdList(string idList)
        {
            // Null or blank input is returned unchanged and is not validated.
            if (idList == null || idList.Trim() == "")
                return idList;

            string[] parts = idList.Split(',');
            for (int i = 0; i < parts.Length; i++)
            {
                int id;
                // Each part must parse as an integer after trimming, or the whole call throws
                // ArgumentException. For example, " 3, 12 ,7" becomes "3,12,7", "+5" becomes "5",
                // and "3,,4" or "3,x" throw.
                if (!int.TryParse(parts[i].Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out id))
                    throw new ArgumentException("Invalid facility id list.", "idList");
                parts[i] = id.ToString(CultureInfo.InvariantCulture);
            }
            return string.Join(",", parts);
        }

        /// <summary>
        /// Maps a date-type name to a CDI column name. Several types accept both a short and a
        /// "Date" spelling, and any unlisted name returns an empty string, so callers must pass a
        /// listed name.
        /// </summary>
        private static string ConvertDateTypeToColumn(string dateType)
		{
			string column = "";
			switch (dateType)
			{
				case "Admit":
				case "AdmitDate":
				column = "Admitted";
					break;
				case "Discharge":
				case "DischargeDate":
					column = "Discharged";
					break;
				case "CDSReview":
				case "CDSReviewDate":
					column = "CDSReview";
					break;
				case "CoderReview":
				case "CoderReviewDate":
					column = "CoderReviewDate";
					break;
				case "ConcurrentReviewDate":
					column = "QualityConcurrentReviewDate";
					break;
				case "RetrospectiveReviewDate":
					column = "QualityRetroReviewDate";
					break;
			}
			return column;
		}
		#endregion
    }
}
