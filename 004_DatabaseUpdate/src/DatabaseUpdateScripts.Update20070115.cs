/*
 * Resets the report catalogue tables to a fixed set of rows and then stamps the database version.
 * It does this in one method that queues SQL statements and hands them to the data-access object
 * in a single call. Existing category links, options, parameters and reports are deleted
 * child-first, and two report folders are removed by name. Then 32 reports, their parameters, the
 * choice lists for the radio-button parameters and the category links are inserted, with the fixed
 * identifiers that later rows point at. The version row is updated last; success returns true, and
 * any exception is logged to the given file and turns into false.
 */
using System;
using System.Data.SqlClient;
using System.Collections;

using VELLETRA;
using VELLETRA.Data;

namespace DatabaseUpdate
{
	internal partial class DatabaseUpdateScripts
	{
        /// <summary>
        /// Returns true once ExecuteSQL returns without throwing, and false after logging any
        /// exception, so callers get a pass/fail flag rather than an exception. dbAccess must be
        /// non-null: a null value throws NullReferenceException at the ExecuteSQL call, which the
        /// catch turns into false with a log entry. errorLogFilePath is used only on failure and is
        /// passed straight to ErrorLog.LogError.
        /// </summary>
        public static bool Update20070115(DatabaseAccess dbAccess, string errorLogFilePath)
        {
            // The try covers both building the list and executing it, so an exception while
            // constructing a SqlPackage is logged and reported the same way as a database error.
            try
            {
                // Every statement is collected as a SqlPackage before anything touches the
                // database; nothing runs until the single ExecuteSQL call near the end. The
                // sequence depends on the packages running in list order: deletes before inserts,
                // each IDENTITY_INSERT ON before its inserts, and parent rows before the rows that
                // name them.
                ArrayList al = new ArrayList();

                // Link rows are deleted first, then options, then parameters, and only then
                // Reports. Removing rows that name a report or parameter before the row they name
                // means a foreign key from these tables, if one exists, cannot block the later
                // deletes. None of the four deletes has a WHERE clause, so every row in these
                // tables goes, including any row this method does not recreate.
                al.Add(new SqlPackage(@"DELETE FROM ReportCategoriesToReports"));
                // Options hang off parameters through ReportParameterRecID, so they go before
                // ReportParameters. In SQL Server, DELETE does not reset a table's identity
                // counter, so the options reinserted below receive new RecID values that continue
                // from the old counter rather than starting again at 1.
                al.Add(new SqlPackage(@"DELETE FROM ReportParameterOptions"));
                // Parameters are removed before Reports, whose rows they name through ReportRecID;
                // once this runs, parameter RecIDs 1 to 90 are free for the explicit inserts
                // below.
                al.Add(new SqlPackage(@"DELETE FROM ReportParameters"));
                // Reports is emptied last among the four, so nothing left in the other tables
                // still refers to a report RecID. The inserts below then rebuild it with RecIDs 1
                // to 32.
                al.Add(new SqlPackage(@"DELETE FROM Reports"));
                // Clears the parent link of the folder named 'Query' before the two folder deletes
                // run. If that folder's parent were one of the folders removed next, it would
                // otherwise point at a row that no longer exists, or a constraint would stop the
                // delete. Every folder with this name is changed, because the WHERE matches on
                // [Name] alone.
                al.Add(new SqlPackage(@"UPDATE ReportFolders SET ParentReportFolderRecID = NULL WHERE [Name] = 'Query'"));
                // Folder rows are matched by name, not RecID, so a database where these names
                // differ keeps those folders. A name that matches no row deletes nothing and
                // raises no error.
                al.Add(new SqlPackage(@"DELETE FROM ReportFolders WHERE [Name] = 'Forecast Estimate'"));
                al.Add(new SqlPackage(@"DELETE FROM ReportFolders WHERE [Name] = 'Advanced'"));

                // SQL Server accepts explicit RecID values only while IDENTITY_INSERT is ON for
                // the table, and only one table per session may have it ON at a time. That is why
                // it is switched OFF after the last report insert, before ReportParameters gets
                // it. The setting belongs to the session, so the ON, the inserts and the OFF must
                // all reach the database on the same connection.
                al.Add(new SqlPackage(@"SET IDENTITY_INSERT Reports ON"));
                // Reports get fixed RecIDs because the parameter rows and category links below
                // name them by number; with generated identities, those numbers would not be
                // guaranteed to match. The last column points at ReportFolders rows that this
                // method does not create. Folders 1, 4, 5, 6 and 7 are expected to exist and to
                // survive the two folder deletes above.
                al.Add(new SqlPackage(@"INSERT INTO Reports (RecID, [Name], FileName, ReportFolderRecID) VALUES (1, 'CDI Report Card', 'CDIReportCard.rpt', 1)"));
                al.Add(new SqlPackage(@"INSERT INTO Reports (RecID, [Name], FileName, ReportFolderRecID) VALUES (2, 'Executive Financial Summary', 'ExecutiveFinancialSummary.rpt', 1)"));
                al.Add(new SqlPackage(@"INSERT INTO Reports (RecID, [Name], FileName, ReportFolderRecID) VALUES (3, 'Executive Financial Detail', 'ExecutiveFinancialDetail.rpt', 1)"));
                al.Add(new SqlPackage(@"INSERT INTO Reports (RecID, [Name], FileName, ReportFolderRecID) VALUES (4, 'Financial Variance', 'FinancialVariance.rpt', 1)"));
                al.Add(new SqlPackage(@"INSERT INTO Reports (RecID, [Name], FileName, ReportFolderRecID) VALUES (5, 'Productivity', 'Productivity.rpt', 1)"));
                al.Add(new SqlPackage(@"INSERT INTO Reports (RecID, [Name], FileName, ReportFolderRecID) VALUES (6, 'DRG Analysis', 'DRGAnalysis.rpt', 1)"));
                // From here the folder number changes from 1 to 4. Reports are grouped only
                // through this value; the order of the inserts has no effect on which folder a
                // report lands in.
                al.Add(new SqlPackage(@"INSERT INTO Reports (RecID, [Name], FileName, ReportFolderRecID) VALUES (7, 'Summary Response Rate by Specialty', 'ResponseRateBySpecialty.rpt', 4)"));
                al.Add(new SqlPackage(@"INSERT INTO Reports (RecID, [Name], FileName, ReportFolderRecID) VALUES (8, 'Response Time By Physician', 'ResponseTimeByPhysician.rpt', 4)"));
                al.Add(new SqlPackage(@"INSERT INTO Reports (RecID, [Name], FileName, ReportFolderRecID) VALUES (9, 'Query Status', 'QueryStatus.rpt', 4)"));
                // Reports 10 to 17 in folder 6 receive no rows in ReportParameters below, and
                // neither does report 28. Report 18 is the only report in this folder that gets a
                // parameter, with RecID 44.
                al.Add(new SqlPackage(@"INSERT INTO Reports (RecID, [Name], FileName, ReportFolderRecID) VALUES (10, 'Base Rates', 'BaseRate.rpt', 6)"));
                al.Add(new SqlPackage(@"INSERT INTO Reports (RecID, [Name], FileName, ReportFolderRecID) VALUES (11, 'CDS', 'CDS.rpt', 6)"));
                al.Add(new SqlPackage(@"INSERT INTO Reports (RecID, [Name], FileName, ReportFolderRecID) VALUES (12, 'Coders', 'Coder.rpt', 6)"));
                al.Add(new SqlPackage(@"INSERT INTO Reports (RecID, [Name], FileName, ReportFolderRecID) VALUES (13, 'Facilities', 'Facility.rpt', 6)"));
                al.Add(new SqlPackage(@"INSERT INTO Reports (RecID, [Name], FileName, ReportFolderRecID) VALUES (14, 'Insurance', 'Insurance.rpt', 6)"));
                al.Add(new SqlPackage(@"INSERT INTO Reports (RecID, [Name], FileName, ReportFolderRecID) VALUES (15, 'Physicians', 'Physician.rpt', 6)"));
                al.Add(new SqlPackage(@"INSERT INTO Reports (RecID, [Name], FileName, ReportFolderRecID) VALUES (16, 'Queries', 'Query.rpt', 6)"));
                al.Add(new SqlPackage(@"INSERT INTO Reports (RecID, [Name], FileName, ReportFolderRecID) VALUES (17, 'Physician Specialties', 'Specialty.rpt', 6)"));
                al.Add(new SqlPackage(@"INSERT INTO Reports (RecID, [Name], FileName, ReportFolderRecID) VALUES (18, 'Weights', 'Weight.rpt', 6)"));
                // Reports 19 to 26 share folder 7. Each of them that has a start date stores
                // 'BeginDate' as its second name, as do reports 29 to 32.
                al.Add(new SqlPackage(@"INSERT INTO Reports (RecID, [Name], FileName, ReportFolderRecID) VALUES (19, 'Security Activity', 'ActivitiesSecurity.rpt', 7)"));
                al.Add(new SqlPackage(@"INSERT INTO Reports (RecID, [Name], FileName, ReportFolderRecID) VALUES (20, 'Encounter Activity', 'ActivitiesEncounter.rpt', 7)"));
                al.Add(new SqlPackage(@"INSERT INTO Reports (RecID, [Name], FileName, ReportFolderRecID) VALUES (21, 'Registry Update Activity', 'ActivitiesRegistry.rpt', 7)"));
                al.Add(new SqlPackage(@"INSERT INTO Reports (RecID, [Name], FileName, ReportFolderRecID) VALUES (22, 'Data Upload Activity', 'ActivitiesUpload.rpt', 7)"));
                al.Add(new SqlPackage(@"INSERT INTO Reports (RecID, [Name], FileName, ReportFolderRecID) VALUES (23, 'Report View Activity', 'ActivitiesReportView.rpt', 7)"));
                al.Add(new SqlPackage(@"INSERT INTO Reports (RecID, [Name], FileName, ReportFolderRecID) VALUES (24, 'Data Export Activity', 'ActivitiesExport.rpt', 7)"));
                al.Add(new SqlPackage(@"INSERT INTO Reports (RecID, [Name], FileName, ReportFolderRecID) VALUES (25, 'Database Update Activity', 'ActivitiesDB.rpt', 7)"));
                al.Add(new SqlPackage(@"INSERT INTO Reports (RecID, [Name], FileName, ReportFolderRecID) VALUES (26, 'Activity Summary', 'ActivitiesSummary.rpt', 7)"));
                // Reports 27 to 32 share folder 5. Report 28 gets no parameter rows below, and
                // report 27 gets only a single 'Encounter' string parameter.
                al.Add(new SqlPackage(@"INSERT INTO Reports (RecID, [Name], FileName, ReportFolderRecID) VALUES (27, 'CDI Encounter Form', 'CDIEncounterForm.rpt', 5)"));
                al.Add(new SqlPackage(@"INSERT INTO Reports (RecID, [Name], FileName, ReportFolderRecID) VALUES (28, 'CDI Data Form', 'CDIDataForm.rpt', 5)"));
                al.Add(new SqlPackage(@"INSERT INTO Reports (RecID, [Name], FileName, ReportFolderRecID) VALUES (29, 'Incomplete Records', 'IncompleteRecords.rpt', 5)"));
                al.Add(new SqlPackage(@"INSERT INTO Reports (RecID, [Name], FileName, ReportFolderRecID) VALUES (30, 'CDS Exceptions', 'CDSException.rpt', 5)"));
                al.Add(new SqlPackage(@"INSERT INTO Reports (RecID, [Name], FileName, ReportFolderRecID) VALUES (31, 'CDI Monitor Imported Records', 'CDIMonitorImportedRecords.rpt', 5)"));
                // RecID 32 is the highest explicit value for Reports. After these inserts, SQL
                // Server raises the table's current identity to the largest inserted value when
                // that is higher. With a positive increment, a later insert that omits RecID
                // therefore gets a number above 32 and cannot collide with these rows.
                al.Add(new SqlPackage(@"INSERT INTO Reports (RecID, [Name], FileName, ReportFolderRecID) VALUES (32, 'Enterprise Import Service Records', 'EnterpriseImportServiceRecords.rpt', 5)"));
                // Must run before the ON for ReportParameters. SQL Server rejects turning
                // IDENTITY_INSERT on for a second table while another table in the same session
                // still has it on, and the batch would fail at that statement.
                al.Add(new SqlPackage(@"SET IDENTITY_INSERT Reports OFF"));

                // Parameters also get explicit RecIDs, because the option rows below attach to
                // them by ReportParameterRecID. Every RadioButton parameter written here receives
                // an option list, and every option row below names a RadioButton parameter.
                al.Add(new SqlPackage(@"SET IDENTITY_INSERT ReportParameters ON"));
                // Each row ties a parameter to its report through ReportRecID and gives a display
                // name and a second name in CrystalName. DataType holds one of 'RadioButton',
                // 'DateTime', 'Boolean' or 'String', the only four values used in this method.
                // Example: RecID 1 belongs to report 1 and, as a RadioButton, gets the four
                // date-type options inserted further down with ReportParameterRecID 1.
                al.Add(new SqlPackage(@"INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) VALUES(1, 1, 'Date Type', 'DateType', 'RadioButton')"));
                // Report 1 stores 'BeginDate' as the second name of its start date, while reports
                // 2 to 9 store 'StartDate' under the same display name. Only that second value
                // tells the two apart.
                al.Add(new SqlPackage(@"INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) VALUES(2, 1, 'Start Date', 'BeginDate', 'DateTime')"));
                al.Add(new SqlPackage(@"INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) VALUES(3, 1, 'End Date', 'EndDate', 'DateTime')"));
                al.Add(new SqlPackage(@"INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) VALUES(4, 1, 'Frequency', 'Frequency', 'RadioButton')"));
                al.Add(new SqlPackage(@"INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) VALUES(5, 2, 'Date Type', 'DateType', 'RadioButton')"));
                al.Add(new SqlPackage(@"INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) VALUES(6, 2, 'Start Date', 'StartDate', 'DateTime')"));
                al.Add(new SqlPackage(@"INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) VALUES(7, 2, 'End Date', 'EndDate', 'DateTime')"));
                al.Add(new SqlPackage(@"INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) VALUES(8, 2, 'Frequency', 'Frequency', 'RadioButton')"));
                al.Add(new SqlPackage(@"INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) VALUES(9, 3, 'Date Type', 'DateType', 'RadioButton')"));
                al.Add(new SqlPackage(@"INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) VALUES(10, 3, 'Start Date', 'StartDate', 'DateTime')"));
                al.Add(new SqlPackage(@"INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) VALUES(11, 3, 'End Date', 'EndDate', 'DateTime')"));
                al.Add(new SqlPackage(@"INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) VALUES(12, 3, 'Frequency', 'Frequency', 'RadioButton')"));
                al.Add(new SqlPackage(@"INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) VALUES(13, 4, 'Date Type', 'DateType', 'RadioButton')"));
                al.Add(new SqlPackage(@"INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) VALUES(14, 4, 'Start Date', 'StartDate', 'DateTime')"));
                al.Add(new SqlPackage(@"INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) VALUES(15, 4, 'End Date', 'EndDate', 'DateTime')"));
                al.Add(new SqlPackage(@"INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) VALUES(16, 4, 'Variance By', 'VarianceBy', 'RadioButton')"));
                // RecIDs need not follow insertion order. 21 is written here, between 16 and 17,
                // and 22 comes after report 5's first parameters, so report 4 owns 13 to 16 plus
                // 21. With explicit values the order affects nothing, but each RecID is written
                // exactly once; a repeated value would collide with the earlier row wherever RecID
                // is a key.
                al.Add(new SqlPackage(@"INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) VALUES(21, 4, 'Show Detail', 'ShowDetail', 'Boolean')"));
                al.Add(new SqlPackage(@"INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) VALUES(17, 5, 'Date Type', 'DateType', 'RadioButton')"));
                al.Add(new SqlPackage(@"INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) VALUES(18, 5, 'Start Date', 'StartDate', 'DateTime')"));
                al.Add(new SqlPackage(@"INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) VALUES(19, 5, 'End Date', 'EndDate', 'DateTime')"));
                al.Add(new SqlPackage(@"INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) VALUES(20, 5, 'Productivity By', 'Productivity By', 'RadioButton')"));
                al.Add(new SqlPackage(@"INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) VALUES(22, 5, 'Show Detail', 'ShowDetail', 'Boolean')"));
                al.Add(new SqlPackage(@"INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) VALUES(23, 6, 'Date Type', 'DateType', 'RadioButton')"));
                al.Add(new SqlPackage(@"INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) VALUES(24, 6, 'Start Date', 'StartDate', 'DateTime')"));
                al.Add(new SqlPackage(@"INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) VALUES(25, 6, 'End Date', 'EndDate', 'DateTime')"));
                al.Add(new SqlPackage(@"INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) VALUES(26, 6, 'Productivity By', 'DRG Type', 'RadioButton')"));
                al.Add(new SqlPackage(@"INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) VALUES(27, 6, 'Show Detail', 'ShowDetail', 'Boolean')"));
                al.Add(new SqlPackage(@"INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) VALUES(28, 7, 'Date Type', 'DateType', 'RadioButton')"));
                al.Add(new SqlPackage(@"INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) VALUES(29, 7, 'Start Date', 'StartDate', 'DateTime')"));
                al.Add(new SqlPackage(@"INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) VALUES(30, 7, 'End Date', 'EndDate', 'DateTime')"));
                al.Add(new SqlPackage(@"INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) VALUES(31, 7, 'Show Detail', 'ShowDetail', 'Boolean')"));
                al.Add(new SqlPackage(@"INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) VALUES(32, 8, 'Date Type', 'DateType', 'RadioButton')"));
                al.Add(new SqlPackage(@"INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) VALUES(33, 8, 'Start Date', 'StartDate', 'DateTime')"));
                al.Add(new SqlPackage(@"INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) VALUES(34, 8, 'End Date', 'EndDate', 'DateTime')"));
                // Report 8 ends with a Boolean instead of a RadioButton, so none of its parameters
                // gets option rows; only its 'Date Type', RecID 32, does.
                al.Add(new SqlPackage(@"INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) VALUES(35, 8, 'Group By Specialty', 'GroupBySpecialty', 'Boolean')"));
                al.Add(new SqlPackage(@"INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) VALUES(36, 9, 'Date Type', 'DateType', 'RadioButton')"));
                al.Add(new SqlPackage(@"INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) VALUES(37, 9, 'Start Date', 'StartDate', 'DateTime')"));
                al.Add(new SqlPackage(@"INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) VALUES(38, 9, 'End Date', 'EndDate', 'DateTime')"));
                // Report 9 has one RadioButton (RecID 36) followed by five Boolean switches. The
                // Booleans take no rows in ReportParameterOptions.
                al.Add(new SqlPackage(@"INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) VALUES(39, 9, 'Include Agree Queries', 'Agree', 'Boolean')"));
                al.Add(new SqlPackage(@"INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) VALUES(40, 9, 'Include Disagree Queries', 'Disagree', 'Boolean')"));
                al.Add(new SqlPackage(@"INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) VALUES(41, 9, 'Include Awaiting Queries', 'Awaiting', 'Boolean')"));
                al.Add(new SqlPackage(@"INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) VALUES(42, 9, 'Include No Response Queries', 'NoResponse', 'Boolean')"));
                al.Add(new SqlPackage(@"INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) VALUES(43, 9, 'Include Patient Name', 'PatientName', 'Boolean')"));
                // This is the only parameter of report 18. Its two choices are inserted below
                // under ReportParameterRecID 44.
                al.Add(new SqlPackage(@"INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) VALUES(44, 18, 'DRG Type', 'DRGType', 'RadioButton')"));
                // Report 19 starts a run of activity reports whose first parameter is a 'String'
                // user name. String, Boolean and DateTime parameters have no rows in
                // ReportParameterOptions.
                al.Add(new SqlPackage(@"INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) VALUES(45, 19, 'User Name', 'Username', 'String')"));
                al.Add(new SqlPackage(@"INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) VALUES(46, 19, 'Start Date', 'BeginDate', 'DateTime')"));
                al.Add(new SqlPackage(@"INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) VALUES(47, 19, 'End Date', 'EndDate', 'DateTime')"));
                al.Add(new SqlPackage(@"INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) VALUES(48, 19, 'User Successfully Authenticated', 'AuthenticationSuccess', 'Boolean')"));
                al.Add(new SqlPackage(@"INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) VALUES(49, 19, 'User Failed to Authenticate', 'AuthenticationFailed', 'Boolean')"));
                al.Add(new SqlPackage(@"INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) VALUES(50, 19, 'User Failed to Logon', 'LoginFailed', 'Boolean')"));
                al.Add(new SqlPackage(@"INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) VALUES(51, 19, 'User was Locked Out of Application', 'UserLockout', 'Boolean')"));
                // Report 20's only parameter is a String, so this report has no option rows at
                // all; report 27 below has the same single 'Encounter' parameter.
                al.Add(new SqlPackage(@"INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) VALUES(52, 20, 'Encounter', 'Encounter', 'String')"));
                al.Add(new SqlPackage(@"INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) VALUES(53, 21, 'User Name', 'UserName', 'String')"));
                al.Add(new SqlPackage(@"INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) VALUES(54, 21, 'Start Date', 'BeginDate', 'DateTime')"));
                al.Add(new SqlPackage(@"INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) VALUES(55, 21, 'End Date', 'EndDate', 'DateTime')"));
                al.Add(new SqlPackage(@"INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) VALUES(56, 22, 'User Name', 'UserName', 'String')"));
                al.Add(new SqlPackage(@"INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) VALUES(57, 22, 'Start Date', 'BeginDate', 'DateTime')"));
                al.Add(new SqlPackage(@"INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) VALUES(58, 22, 'End Date', 'EndDate', 'DateTime')"));
                al.Add(new SqlPackage(@"INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) VALUES(59, 23, 'User Name', 'UserName', 'String')"));
                al.Add(new SqlPackage(@"INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) VALUES(60, 23, 'Start Date', 'BeginDate', 'DateTime')"));
                al.Add(new SqlPackage(@"INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) VALUES(61, 23, 'End Date', 'EndDate', 'DateTime')"));
                al.Add(new SqlPackage(@"INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) VALUES(62, 24, 'User Name', 'UserName', 'String')"));
                al.Add(new SqlPackage(@"INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) VALUES(63, 24, 'Start Date', 'BeginDate', 'DateTime')"));
                al.Add(new SqlPackage(@"INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) VALUES(64, 24, 'End Date', 'EndDate', 'DateTime')"));
                // Report 24 has two Boolean parameters and no RadioButton, so none of its
                // parameters appears among the option rows.
                al.Add(new SqlPackage(@"INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) VALUES(65, 24, 'Export to CSV', 'ExportToCSV', 'Boolean')"));
                al.Add(new SqlPackage(@"INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) VALUES(66, 24, 'Export to Excel', 'ExportToExcel', 'Boolean')"));
                al.Add(new SqlPackage(@"INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) VALUES(67, 25, 'User Name', 'UserName', 'String')"));
                al.Add(new SqlPackage(@"INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) VALUES(68, 25, 'Start Date', 'BeginDate', 'DateTime')"));
                al.Add(new SqlPackage(@"INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) VALUES(69, 25, 'End Date', 'EndDate', 'DateTime')"));
                al.Add(new SqlPackage(@"INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) VALUES(70, 25, 'Inserts', 'ShowInserSql', 'Boolean')"));
                al.Add(new SqlPackage(@"INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) VALUES(71, 25, 'Updates', 'ShowUpdateSql', 'Boolean')"));
                al.Add(new SqlPackage(@"INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) VALUES(72, 25, 'Deletes', 'ShowDeleteSql', 'Boolean')"));
                // This is the only RadioButton among report 25's parameters. The three options
                // inserted below under ReportParameterRecID 73 are its choices.
                al.Add(new SqlPackage(@"INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) VALUES(73, 25, 'Encounter Activity', 'EncounterFilter', 'RadioButton')"));
                al.Add(new SqlPackage(@"INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) VALUES(74, 26, 'User Name', 'UserName', 'String')"));
                al.Add(new SqlPackage(@"INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) VALUES(75, 26, 'Start Date', 'BeginDate', 'DateTime')"));
                al.Add(new SqlPackage(@"INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) VALUES(76, 26, 'End Date', 'EndDate', 'DateTime')"));
                al.Add(new SqlPackage(@"INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) VALUES(77, 27, 'Encounter', 'Encounter', 'String')"));
                // Reports 29, 30 and 31 each open with a RadioButton 'Date Type' (RecIDs 78, 81
                // and 84), which is why those three numbers appear in the option block below.
                al.Add(new SqlPackage(@"INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) VALUES(78, 29, 'Date Type', 'DateType', 'RadioButton')"));
                al.Add(new SqlPackage(@"INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) VALUES(79, 29, 'Start Date', 'BeginDate', 'DateTime')"));
                al.Add(new SqlPackage(@"INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) VALUES(80, 29, 'End Date', 'EndDate', 'DateTime')"));
                al.Add(new SqlPackage(@"INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) VALUES(81, 30, 'Date Type', 'DateType', 'RadioButton')"));
                al.Add(new SqlPackage(@"INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) VALUES(82, 30, 'Start Date', 'BeginDate', 'DateTime')"));
                al.Add(new SqlPackage(@"INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) VALUES(83, 30, 'End Date', 'EndDate', 'DateTime')"));
                al.Add(new SqlPackage(@"INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) VALUES(84, 31, 'Date Type', 'DateType', 'RadioButton')"));
                al.Add(new SqlPackage(@"INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) VALUES(85, 31, 'Start Date', 'BeginDate', 'DateTime')"));
                al.Add(new SqlPackage(@"INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) VALUES(86, 31, 'End Date', 'EndDate', 'DateTime')"));
                // These are the last explicit parameter RecIDs: 87 gets three options below, while
                // 88 to 90 get none. 90 is the highest value written, so by the same identity rule
                // as Reports, a later generated RecID for this table comes above 90.
                al.Add(new SqlPackage(@"INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) VALUES(87, 32, 'Import Type', 'ImportType', 'RadioButton')"));
                al.Add(new SqlPackage(@"INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) VALUES(88, 32, 'Processing Start Date', 'BeginDate', 'DateTime')"));
                al.Add(new SqlPackage(@"INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) VALUES(89, 32, 'Processing End Date', 'EndDate', 'DateTime')"));
                al.Add(new SqlPackage(@"INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) VALUES(90, 32, 'Include Errors Only', 'ErrorsOnly', 'Boolean')"));
                // Switched OFF before the option inserts, which omit RecID and let the database
                // generate it. It must be OFF before IDENTITY_INSERT can be enabled for any other
                // table in the same session.
                al.Add(new SqlPackage(@"SET IDENTITY_INSERT ReportParameters OFF"));

                // Options take no RecID and get one from the table's identity. Each row only names
                // its parent parameter, so these numbers must match RecIDs written above; here 1
                // is report 1's 'Date Type'. The same four date choices repeat for parameters 1,
                // 5, 9, 13, 17, 23, 28, 32, 36, 78 and 81.
                al.Add(new SqlPackage(@"INSERT INTO ReportParameterOptions([Name], CrystalName, ReportParameterRecID) VALUES('Admit Date', 'Admit', 1)"));
                al.Add(new SqlPackage(@"INSERT INTO ReportParameterOptions([Name], CrystalName, ReportParameterRecID) VALUES('CDS Review Date', 'CDSReview', 1)"));
                al.Add(new SqlPackage(@"INSERT INTO ReportParameterOptions([Name], CrystalName, ReportParameterRecID) VALUES('Coder Review Date', 'CoderReview', 1)"));
                al.Add(new SqlPackage(@"INSERT INTO ReportParameterOptions([Name], CrystalName, ReportParameterRecID) VALUES('Discharge Date', 'Discharge', 1)"));
                // Parameter 4 is report 1's 'Frequency'. The same four frequency choices are
                // repeated for parameters 8 and 12, the 'Frequency' RadioButtons of reports 2 and
                // 3.
                al.Add(new SqlPackage(@"INSERT INTO ReportParameterOptions([Name], CrystalName, ReportParameterRecID) VALUES('Weekly', 'Weekly', 4)"));
                al.Add(new SqlPackage(@"INSERT INTO ReportParameterOptions([Name], CrystalName, ReportParameterRecID) VALUES('Monthly', 'Monthly', 4)"));
                al.Add(new SqlPackage(@"INSERT INTO ReportParameterOptions([Name], CrystalName, ReportParameterRecID) VALUES('Quarterly', 'Quarterly', 4)"));
                al.Add(new SqlPackage(@"INSERT INTO ReportParameterOptions([Name], CrystalName, ReportParameterRecID) VALUES('Yearly', 'Yearly', 4)"));
                al.Add(new SqlPackage(@"INSERT INTO ReportParameterOptions([Name], CrystalName, ReportParameterRecID) VALUES('Admit Date', 'Admit', 5)"));
                al.Add(new SqlPackage(@"INSERT INTO ReportParameterOptions([Name], CrystalName, ReportParameterRecID) VALUES('CDS Review Date', 'CDSReview', 5)"));
                al.Add(new SqlPackage(@"INSERT INTO ReportParameterOptions([Name], CrystalName, ReportParameterRecID) VALUES('Coder Review Date', 'CoderReview', 5)"));
                al.Add(new SqlPackage(@"INSERT INTO ReportParameterOptions([Name], CrystalName, ReportParameterRecID) VALUES('Discharge Date', 'Discharge', 5)"));
                al.Add(new SqlPackage(@"INSERT INTO ReportParameterOptions([Name], CrystalName, ReportParameterRecID) VALUES('Weekly', 'Weekly', 8)"));
                al.Add(new SqlPackage(@"INSERT INTO ReportParameterOptions([Name], CrystalName, ReportParameterRecID) VALUES('Monthly', 'Monthly', 8)"));
                al.Add(new SqlPackage(@"INSERT INTO ReportParameterOptions([Name], CrystalName, ReportParameterRecID) VALUES('Quarterly', 'Quarterly', 8)"));
                al.Add(new SqlPackage(@"INSERT INTO ReportParameterOptions([Name], CrystalName, ReportParameterRecID) VALUES('Yearly', 'Yearly', 8)"));
                al.Add(new SqlPackage(@"INSERT INTO ReportParameterOptions([Name], CrystalName, ReportParameterRecID) VALUES('Admit Date', 'Admit', 9)"));
                al.Add(new SqlPackage(@"INSERT INTO ReportParameterOptions([Name], CrystalName, ReportParameterRecID) VALUES('CDS Review Date', 'CDSReview', 9)"));
                al.Add(new SqlPackage(@"INSERT INTO ReportParameterOptions([Name], CrystalName, ReportParameterRecID) VALUES('Coder Review Date', 'CoderReview', 9)"));
                al.Add(new SqlPackage(@"INSERT INTO ReportParameterOptions([Name], CrystalName, ReportParameterRecID) VALUES('Discharge Date', 'Discharge', 9)"));
                al.Add(new SqlPackage(@"INSERT INTO ReportParameterOptions([Name], CrystalName, ReportParameterRecID) VALUES('Weekly', 'Weekly', 12)"));
                al.Add(new SqlPackage(@"INSERT INTO ReportParameterOptions([Name], CrystalName, ReportParameterRecID) VALUES('Monthly', 'Monthly', 12)"));
                al.Add(new SqlPackage(@"INSERT INTO ReportParameterOptions([Name], CrystalName, ReportParameterRecID) VALUES('Quarterly', 'Quarterly', 12)"));
                al.Add(new SqlPackage(@"INSERT INTO ReportParameterOptions([Name], CrystalName, ReportParameterRecID) VALUES('Yearly', 'Yearly', 12)"));
                al.Add(new SqlPackage(@"INSERT INTO ReportParameterOptions([Name], CrystalName, ReportParameterRecID) VALUES('Admit Date', 'Admit', 13)"));
                al.Add(new SqlPackage(@"INSERT INTO ReportParameterOptions([Name], CrystalName, ReportParameterRecID) VALUES('CDS Review Date', 'CDSReview', 13)"));
                al.Add(new SqlPackage(@"INSERT INTO ReportParameterOptions([Name], CrystalName, ReportParameterRecID) VALUES('Coder Review Date', 'CoderReview', 13)"));
                al.Add(new SqlPackage(@"INSERT INTO ReportParameterOptions([Name], CrystalName, ReportParameterRecID) VALUES('Discharge Date', 'Discharge', 13)"));
                // Parameter 16 is report 4's 'Variance By'. Parameter 20, report 5's 'Productivity
                // By', receives the same four choices further down.
                al.Add(new SqlPackage(@"INSERT INTO ReportParameterOptions([Name], CrystalName, ReportParameterRecID) VALUES('CDS', 'CDS', 16)"));
                al.Add(new SqlPackage(@"INSERT INTO ReportParameterOptions([Name], CrystalName, ReportParameterRecID) VALUES('Coder', 'Coder', 16)"));
                al.Add(new SqlPackage(@"INSERT INTO ReportParameterOptions([Name], CrystalName, ReportParameterRecID) VALUES('Physician', 'Physician', 16)"));
                al.Add(new SqlPackage(@"INSERT INTO ReportParameterOptions([Name], CrystalName, ReportParameterRecID) VALUES('Query', 'Query', 16)"));
                al.Add(new SqlPackage(@"INSERT INTO ReportParameterOptions([Name], CrystalName, ReportParameterRecID) VALUES('Admit Date', 'Admit', 17)"));
                al.Add(new SqlPackage(@"INSERT INTO ReportParameterOptions([Name], CrystalName, ReportParameterRecID) VALUES('CDS Review Date', 'CDSReview', 17)"));
                al.Add(new SqlPackage(@"INSERT INTO ReportParameterOptions([Name], CrystalName, ReportParameterRecID) VALUES('Coder Review Date', 'CoderReview', 17)"));
                al.Add(new SqlPackage(@"INSERT INTO ReportParameterOptions([Name], CrystalName, ReportParameterRecID) VALUES('Discharge Date', 'Discharge', 17)"));
                al.Add(new SqlPackage(@"INSERT INTO ReportParameterOptions([Name], CrystalName, ReportParameterRecID) VALUES('CDS', 'CDS', 20)"));
                al.Add(new SqlPackage(@"INSERT INTO ReportParameterOptions([Name], CrystalName, ReportParameterRecID) VALUES('Coder', 'Coder', 20)"));
                al.Add(new SqlPackage(@"INSERT INTO ReportParameterOptions([Name], CrystalName, ReportParameterRecID) VALUES('Physician', 'Physician', 20)"));
                al.Add(new SqlPackage(@"INSERT INTO ReportParameterOptions([Name], CrystalName, ReportParameterRecID) VALUES('Query', 'Query', 20)"));
                al.Add(new SqlPackage(@"INSERT INTO ReportParameterOptions([Name], CrystalName, ReportParameterRecID) VALUES('Admit Date', 'Admit', 23)"));
                al.Add(new SqlPackage(@"INSERT INTO ReportParameterOptions([Name], CrystalName, ReportParameterRecID) VALUES('CDS Review Date', 'CDSReview', 23)"));
                al.Add(new SqlPackage(@"INSERT INTO ReportParameterOptions([Name], CrystalName, ReportParameterRecID) VALUES('Coder Review Date', 'CoderReview', 23)"));
                al.Add(new SqlPackage(@"INSERT INTO ReportParameterOptions([Name], CrystalName, ReportParameterRecID) VALUES('Discharge Date', 'Discharge', 23)"));
                // Parameter 26 belongs to report 6. Its two choices differ from the four used for
                // parameter 20, even though both parameters have the display name 'Productivity
                // By'.
                al.Add(new SqlPackage(@"INSERT INTO ReportParameterOptions([Name], CrystalName, ReportParameterRecID) VALUES('Working DRG', 'WorkingDRG', 26)"));
                al.Add(new SqlPackage(@"INSERT INTO ReportParameterOptions([Name], CrystalName, ReportParameterRecID) VALUES('Final DRG', 'FinalDRG', 26)"));
                al.Add(new SqlPackage(@"INSERT INTO ReportParameterOptions([Name], CrystalName, ReportParameterRecID) VALUES('Admit Date', 'Admit', 28)"));
                al.Add(new SqlPackage(@"INSERT INTO ReportParameterOptions([Name], CrystalName, ReportParameterRecID) VALUES('CDS Review Date', 'CDSReview', 28)"));
                al.Add(new SqlPackage(@"INSERT INTO ReportParameterOptions([Name], CrystalName, ReportParameterRecID) VALUES('Coder Review Date', 'CoderReview', 28)"));
                al.Add(new SqlPackage(@"INSERT INTO ReportParameterOptions([Name], CrystalName, ReportParameterRecID) VALUES('Discharge Date', 'Discharge', 28)"));
                al.Add(new SqlPackage(@"INSERT INTO ReportParameterOptions([Name], CrystalName, ReportParameterRecID) VALUES('Admit Date', 'Admit', 32)"));
                al.Add(new SqlPackage(@"INSERT INTO ReportParameterOptions([Name], CrystalName, ReportParameterRecID) VALUES('CDS Review Date', 'CDSReview', 32)"));
                al.Add(new SqlPackage(@"INSERT INTO ReportParameterOptions([Name], CrystalName, ReportParameterRecID) VALUES('Coder Review Date', 'CoderReview', 32)"));
                al.Add(new SqlPackage(@"INSERT INTO ReportParameterOptions([Name], CrystalName, ReportParameterRecID) VALUES('Discharge Date', 'Discharge', 32)"));
                al.Add(new SqlPackage(@"INSERT INTO ReportParameterOptions([Name], CrystalName, ReportParameterRecID) VALUES('Admit Date', 'Admit', 36)"));
                al.Add(new SqlPackage(@"INSERT INTO ReportParameterOptions([Name], CrystalName, ReportParameterRecID) VALUES('CDS Review Date', 'CDSReview', 36)"));
                al.Add(new SqlPackage(@"INSERT INTO ReportParameterOptions([Name], CrystalName, ReportParameterRecID) VALUES('Coder Review Date', 'CoderReview', 36)"));
                al.Add(new SqlPackage(@"INSERT INTO ReportParameterOptions([Name], CrystalName, ReportParameterRecID) VALUES('Discharge Date', 'Discharge', 36)"));
                // These are the options for parameter 44, the single 'DRG Type' parameter of
                // report 18.
                al.Add(new SqlPackage(@"INSERT INTO ReportParameterOptions([Name], CrystalName, ReportParameterRecID) VALUES('CMS', 'CMS', 44)"));
                al.Add(new SqlPackage(@"INSERT INTO ReportParameterOptions([Name], CrystalName, ReportParameterRecID) VALUES('AP', 'AP', 44)"));
                // Three choices for parameter 73, the 'Encounter Activity' RadioButton of report
                // 25; here each second value differs from the display name beside it.
                al.Add(new SqlPackage(@"INSERT INTO ReportParameterOptions([Name], CrystalName, ReportParameterRecID) VALUES('All Activity', 'AnyEncounters', 73)"));
                al.Add(new SqlPackage(@"INSERT INTO ReportParameterOptions([Name], CrystalName, ReportParameterRecID) VALUES('Include Encounter Activities', 'WithEncounters', 73)"));
                al.Add(new SqlPackage(@"INSERT INTO ReportParameterOptions([Name], CrystalName, ReportParameterRecID) VALUES('Exclude Encounter Activities', 'WithoutEncounters', 73)"));
                al.Add(new SqlPackage(@"INSERT INTO ReportParameterOptions([Name], CrystalName, ReportParameterRecID) VALUES('Admit Date', 'Admit', 78)"));
                al.Add(new SqlPackage(@"INSERT INTO ReportParameterOptions([Name], CrystalName, ReportParameterRecID) VALUES('CDS Review Date', 'CDSReview', 78)"));
                al.Add(new SqlPackage(@"INSERT INTO ReportParameterOptions([Name], CrystalName, ReportParameterRecID) VALUES('Coder Review Date', 'CoderReview', 78)"));
                al.Add(new SqlPackage(@"INSERT INTO ReportParameterOptions([Name], CrystalName, ReportParameterRecID) VALUES('Discharge Date', 'Discharge', 78)"));
                al.Add(new SqlPackage(@"INSERT INTO ReportParameterOptions([Name], CrystalName, ReportParameterRecID) VALUES('Admit Date', 'Admit', 81)"));
                al.Add(new SqlPackage(@"INSERT INTO ReportParameterOptions([Name], CrystalName, ReportParameterRecID) VALUES('CDS Review Date', 'CDSReview', 81)"));
                al.Add(new SqlPackage(@"INSERT INTO ReportParameterOptions([Name], CrystalName, ReportParameterRecID) VALUES('Coder Review Date', 'CoderReview', 81)"));
                al.Add(new SqlPackage(@"INSERT INTO ReportParameterOptions([Name], CrystalName, ReportParameterRecID) VALUES('Discharge Date', 'Discharge', 81)"));
                // Parameter 84 is the 'Date Type' of report 31, but it gets its own four choices
                // instead of the shared date list.
                al.Add(new SqlPackage(@"INSERT INTO ReportParameterOptions([Name], CrystalName, ReportParameterRecID) VALUES('Admit Data Import Date', 'AdmitImportDate', 84)"));
                al.Add(new SqlPackage(@"INSERT INTO ReportParameterOptions([Name], CrystalName, ReportParameterRecID) VALUES('Billing Data Import Date', 'BillingImportDate', 84)"));
                al.Add(new SqlPackage(@"INSERT INTO ReportParameterOptions([Name], CrystalName, ReportParameterRecID) VALUES('Payment Data Import Date', 'PaymentImportDate', 84)"));
                // This 'Admit Date' row stores 'AdmitDate' as its second value, whereas the shared
                // date lists above store 'Admit' under the same display name. The two are
                // therefore not interchangeable when matched by that value.
                al.Add(new SqlPackage(@"INSERT INTO ReportParameterOptions([Name], CrystalName, ReportParameterRecID) VALUES('Admit Date', 'AdmitDate', 84)"));
                // Parameter 87 is report 32's 'Import Type'. These three rows complete the option
                // lists, leaving no RadioButton parameter from above without choices.
                al.Add(new SqlPackage(@"INSERT INTO ReportParameterOptions([Name], CrystalName, ReportParameterRecID) VALUES('Encounter Data', 'Encounter', 87)"));
                al.Add(new SqlPackage(@"INSERT INTO ReportParameterOptions([Name], CrystalName, ReportParameterRecID) VALUES('Insurance Data', 'Insurance', 87)"));
                al.Add(new SqlPackage(@"INSERT INTO ReportParameterOptions([Name], CrystalName, ReportParameterRecID) VALUES('Physician Data', 'Physician', 87)"));

                
                // Links report categories to reports. Category 1 is not created here and must
                // already exist. Every report from RecID 1 to 32 is attached to it, one row each,
                // and no other category is used.
                al.Add(new SqlPackage(@"INSERT INTO ReportCategoriesToReports (ReportCategoryRecID, ReportRecID) VALUES(1, 1)"));
                al.Add(new SqlPackage(@"INSERT INTO ReportCategoriesToReports (ReportCategoryRecID, ReportRecID) VALUES(1, 2)"));
                al.Add(new SqlPackage(@"INSERT INTO ReportCategoriesToReports (ReportCategoryRecID, ReportRecID) VALUES(1, 3)"));
                al.Add(new SqlPackage(@"INSERT INTO ReportCategoriesToReports (ReportCategoryRecID, ReportRecID) VALUES(1, 4)"));
                al.Add(new SqlPackage(@"INSERT INTO ReportCategoriesToReports (ReportCategoryRecID, ReportRecID) VALUES(1, 5)"));
                al.Add(new SqlPackage(@"INSERT INTO ReportCategoriesToReports (ReportCategoryRecID, ReportRecID) VALUES(1, 6)"));
                al.Add(new SqlPackage(@"INSERT INTO ReportCategoriesToReports (ReportCategoryRecID, ReportRecID) VALUES(1, 7)"));
                al.Add(new SqlPackage(@"INSERT INTO ReportCategoriesToReports (ReportCategoryRecID, ReportRecID) VALUES(1, 8)"));
                al.Add(new SqlPackage(@"INSERT INTO ReportCategoriesToReports (ReportCategoryRecID, ReportRecID) VALUES(1, 9)"));
                al.Add(new SqlPackage(@"INSERT INTO ReportCategoriesToReports (ReportCategoryRecID, ReportRecID) VALUES(1, 10)"));
                al.Add(new SqlPackage(@"INSERT INTO ReportCategoriesToReports (ReportCategoryRecID, ReportRecID) VALUES(1, 11)"));
                al.Add(new SqlPackage(@"INSERT INTO ReportCategoriesToReports (ReportCategoryRecID, ReportRecID) VALUES(1, 12)"));
                al.Add(new SqlPackage(@"INSERT INTO ReportCategoriesToReports (ReportCategoryRecID, ReportRecID) VALUES(1, 13)"));
                al.Add(new SqlPackage(@"INSERT INTO ReportCategoriesToReports (ReportCategoryRecID, ReportRecID) VALUES(1, 14)"));
                al.Add(new SqlPackage(@"INSERT INTO ReportCategoriesToReports (ReportCategoryRecID, ReportRecID) VALUES(1, 15)"));
                al.Add(new SqlPackage(@"INSERT INTO ReportCategoriesToReports (ReportCategoryRecID, ReportRecID) VALUES(1, 16)"));
                al.Add(new SqlPackage(@"INSERT INTO ReportCategoriesToReports (ReportCategoryRecID, ReportRecID) VALUES(1, 17)"));
                al.Add(new SqlPackage(@"INSERT INTO ReportCategoriesToReports (ReportCategoryRecID, ReportRecID) VALUES(1, 18)"));
                al.Add(new SqlPackage(@"INSERT INTO ReportCategoriesToReports (ReportCategoryRecID, ReportRecID) VALUES(1, 19)"));
                al.Add(new SqlPackage(@"INSERT INTO ReportCategoriesToReports (ReportCategoryRecID, ReportRecID) VALUES(1, 20)"));
                al.Add(new SqlPackage(@"INSERT INTO ReportCategoriesToReports (ReportCategoryRecID, ReportRecID) VALUES(1, 21)"));
                al.Add(new SqlPackage(@"INSERT INTO ReportCategoriesToReports (ReportCategoryRecID, ReportRecID) VALUES(1, 22)"));
                al.Add(new SqlPackage(@"INSERT INTO ReportCategoriesToReports (ReportCategoryRecID, ReportRecID) VALUES(1, 23)"));
                al.Add(new SqlPackage(@"INSERT INTO ReportCategoriesToReports (ReportCategoryRecID, ReportRecID) VALUES(1, 24)"));
                al.Add(new SqlPackage(@"INSERT INTO ReportCategoriesToReports (ReportCategoryRecID, ReportRecID) VALUES(1, 25)"));
                al.Add(new SqlPackage(@"INSERT INTO ReportCategoriesToReports (ReportCategoryRecID, ReportRecID) VALUES(1, 26)"));
                al.Add(new SqlPackage(@"INSERT INTO ReportCategoriesToReports (ReportCategoryRecID, ReportRecID) VALUES(1, 27)"));
                al.Add(new SqlPackage(@"INSERT INTO ReportCategoriesToReports (ReportCategoryRecID, ReportRecID) VALUES(1, 28)"));
                al.Add(new SqlPackage(@"INSERT INTO ReportCategoriesToReports (ReportCategoryRecID, ReportRecID) VALUES(1, 29)"));
                al.Add(new SqlPackage(@"INSERT INTO ReportCategoriesToReports (ReportCategoryRecID, ReportRecID) VALUES(1, 30)"));
                al.Add(new SqlPackage(@"INSERT INTO ReportCategoriesToReports (ReportCategoryRecID, ReportRecID) VALUES(1, 31)"));
                // This is the final link row. A report added above without a matching row here
                // would have no category link, because the delete at the top removed all existing
                // ones.
                al.Add(new SqlPackage(@"INSERT INTO ReportCategoriesToReports (ReportCategoryRecID, ReportRecID) VALUES(1, 32)"));

                // Records the database version as '20070115', the same number that appears in the
                // method name and the error text. It is queued last, so it is the final statement
                // sent. Only the row whose ParameterName matches changes; if no such row exists,
                // the UPDATE affects nothing and raises no error.
                al.Add(new SqlPackage(@"UPDATE Params SET Value1 = '20070115' WHERE ParameterName='VELLETRA_DB_VER'"));
                
                // Sends the whole list in one call, and this method only observes whether it
                // throws. Whether statements that already ran stay applied after a later one fails
                // is decided inside ExecuteSQL. Any exception raised here lands in the catch
                // below.
                dbAccess.ExecuteSQL(al);

                // Reached only when ExecuteSQL returned without throwing.
                return true;
            }
            catch (Exception exception)
            {
                // Only exception.Message is logged, with a fixed source label and the update
                // number in front, so the stack trace and any inner exception are not recorded. If
                // LogError itself throws, that exception leaves this method and false is never
                // returned.
                ErrorLog.LogError(errorLogFilePath, "CDI Monitor Database Update", "The following error occurred while running database update 20070115:  " + exception.Message);
                // False tells the caller this update did not complete, although the database may
                // still hold whatever the batch applied before the exception.
                return false;
            }
        }

	}
}
