/*
 * Builds one ordered list of SQL statements and passes it to dbAccess.ExecuteSQL in a single call.
 * The list creates four linked tables for a report catalog: folders, reports, report parameters
 * and parameter options. It then fills them with fixed rows and sets the stored database version.
 * GetDatabaseType decides two things: whether table names carry the dbo. prefix, and whether
 * IDENTITY_INSERT toggles surround each table's inserts. Each table, and each batch of rows, comes
 * after the rows its foreign keys point to. Success returns true; any exception is logged to the
 * given file and returns false.
 */
using System;
using System.Collections;

using System;
using System.Data.OleDb;


namespace DatabaseUpdate
{
	partial class DatabaseUpdateScripts
	{
		/// <summary>
		/// Takes the data-access object and the path of the error log file. Nothing touches the
		/// database until ExecuteSQL near the end, so every Add below only queues a statement, in
		/// order, in sqlStatements. The result is true only if that single call returns without
		/// throwing; otherwise it is false.
		/// </summary>
		public static bool Update20060713(VELLETRA.Data.DatabaseAccess dbAccess, string errorLogFilePath)
		{
			// The try covers the database-type checks, the building of the list and the ExecuteSQL
			// call. An exception from any of them ends in the catch block, and no partial result
			// is returned.
			try
			{
				// Create a sql statement list
				ArrayList sqlStatements = new ArrayList(); 

				// Create the new tables
				if(dbAccess.GetDatabaseType() == VELLETRA.Data.DatabaseType.SQLServer)
				{
					// The folder table references itself through ParentReportFolderRecID. That
					// column is nullable and has no default, so a folder inserted without it is a
					// top-level folder. This table is created first because the Reports foreign
					// key below points at it.
					sqlStatements.Add(new VELLETRA.Data.SqlPackage("CREATE TABLE dbo.ReportFolders(RecID int IDENTITY (1, 1) PRIMARY KEY, [Name] varchar(200) NOT NULL DEFAULT '', ParentReportFolderRecID int, CONSTRAINT FK_ReportFolders_ReportFolders FOREIGN KEY(ParentReportFolderRecID) REFERENCES dbo.ReportFolders(RecID))"));
					// Must follow ReportFolders, since FK_Reports_ReportFolders references that
					// table's RecID. Every report insert below supplies ReportFolderRecID
					// explicitly, with a value from 1 to 7, and each of those matches a folder row
					// inserted earlier.
					sqlStatements.Add(new VELLETRA.Data.SqlPackage("CREATE TABLE dbo.Reports(RecID INT IDENTITY(1,1) PRIMARY KEY, [Name] VARCHAR(200) NOT NULL DEFAULT '', [FileName] VARCHAR(200) NOT NULL DEFAULT '', ReportFolderRecID INT NOT NULL DEFAULT 0, CONSTRAINT FK_Reports_ReportFolders FOREIGN KEY(ReportFolderRecID) REFERENCES dbo.ReportFolders(RecID))"));
					// Links each parameter to a report through ReportRecID, so Reports must
					// already exist. DataType is free text of up to 50 characters. The inserts
					// below use 'DateTime', 'Boolean', 'RadioButton', 'ComboBox' and 'String'.
					// Nothing in the table restricts the value to that set.
					sqlStatements.Add(new VELLETRA.Data.SqlPackage("CREATE TABLE dbo.ReportParameters(RecID INT IDENTITY(1,1) PRIMARY KEY, ReportRecID INT NOT NULL DEFAULT 0, [Name] VARCHAR(200) NOT NULL DEFAULT '', CrystalName VARCHAR(200) NOT NULL DEFAULT '', DataType VARCHAR(50) NOT NULL DEFAULT '', CONSTRAINT FK_ReportParameters_Reports FOREIGN KEY(ReportRecID) REFERENCES Reports(RecID))"));
					// Created last because its foreign key targets ReportParameters. Unlike
					// ReportParameters, its link column comes after Name and CrystalName. The
					// inserts list their columns explicitly, so column position does not matter to
					// them.
					sqlStatements.Add(new VELLETRA.Data.SqlPackage("CREATE TABLE dbo.ReportParameterOptions(RecID INT IDENTITY(1, 1) PRIMARY KEY, [Name] VARCHAR(200) NOT NULL DEFAULT '', CrystalName VARCHAR(200) NOT NULL DEFAULT '', ReportParameterRecID INT NOT NULL DEFAULT 0, CONSTRAINT FK_ReportParameterOptions_ReportParameters FOREIGN KEY(ReportParameterRecID) REFERENCES ReportParameters(RecID))"));
				}
				else
				{
					// Same four definitions as the SQL Server branch, but table names have no dbo.
					// prefix. The creation order is the same, so each foreign key's target table
					// already exists when the referencing table is created.
					sqlStatements.Add(new VELLETRA.Data.SqlPackage("CREATE TABLE ReportFolders(RecID int IDENTITY (1, 1) PRIMARY KEY, [Name] varchar(200) NOT NULL DEFAULT '', ParentReportFolderRecID int, CONSTRAINT FK_ReportFolders_ReportFolders FOREIGN KEY(ParentReportFolderRecID) REFERENCES ReportFolders(RecID))"));
					sqlStatements.Add(new VELLETRA.Data.SqlPackage("CREATE TABLE Reports(RecID INT IDENTITY(1,1) PRIMARY KEY, [Name] VARCHAR(200) NOT NULL DEFAULT '', [FileName] VARCHAR(200) NOT NULL DEFAULT '', ReportFolderRecID INT NOT NULL DEFAULT 0, CONSTRAINT FK_Reports_ReportFolders FOREIGN KEY(ReportFolderRecID) REFERENCES ReportFolders(RecID))"));
					sqlStatements.Add(new VELLETRA.Data.SqlPackage("CREATE TABLE ReportParameters(RecID INT IDENTITY(1,1) PRIMARY KEY, ReportRecID INT NOT NULL DEFAULT 0, [Name] VARCHAR(200) NOT NULL DEFAULT '', CrystalName VARCHAR(200) NOT NULL DEFAULT '', DataType VARCHAR(50) NOT NULL DEFAULT '', CONSTRAINT FK_ReportParameters_Reports FOREIGN KEY(ReportRecID) REFERENCES Reports(RecID))"));
					sqlStatements.Add(new VELLETRA.Data.SqlPackage("CREATE TABLE ReportParameterOptions(RecID INT IDENTITY(1, 1) PRIMARY KEY, [Name] VARCHAR(200) NOT NULL DEFAULT '', CrystalName VARCHAR(200) NOT NULL DEFAULT '', ReportParameterRecID INT NOT NULL DEFAULT 0, CONSTRAINT FK_ReportParameterOptions_ReportParameters FOREIGN KEY(ReportParameterRecID) REFERENCES ReportParameters(RecID))"));
				}

				// Turn on Identity Inserts
				if(dbAccess.GetDatabaseType() == VELLETRA.Data.DatabaseType.SQLServer)
				{
					// SQL Server rejects an explicit value for an IDENTITY column unless
					// IDENTITY_INSERT is ON for that table. The setting is per session, and only
					// one table per session can have it ON at a time. That is why each table's ON
					// is paired with an OFF before the next table's ON. It only takes effect if
					// ExecuteSQL runs the list on one connection. For the other database type, the
					// same inserts are queued with no toggle.
					sqlStatements.Add(new VELLETRA.Data.SqlPackage("SET IDENTITY_INSERT ReportFolders ON"));
				}

				// Insert the some folders
				sqlStatements.Add(new VELLETRA.Data.SqlPackage("INSERT INTO ReportFolders(RecID, [Name]) VALUES(1, 'Core')"));
				// Folder RecIDs are fixed because the report rows below hard-code them as
				// ReportFolderRecID. Folder 2 must be inserted before rows 3 and 4, which name it
				// as their parent; otherwise FK_ReportFolders_ReportFolders would reject them.
				sqlStatements.Add(new VELLETRA.Data.SqlPackage("INSERT INTO ReportFolders(RecID, [Name]) VALUES(2, 'Advanced')"));
				// Nests folder 3 under folder 2. For example, report 6 is in folder 3, whose
				// parent is 2, whose parent is null. So a tree walk from report 6 reaches the root
				// in two steps.
				sqlStatements.Add(new VELLETRA.Data.SqlPackage("INSERT INTO ReportFolders(RecID, [Name], ParentReportFolderRecID) VALUES(3, 'Forecast Estimate', 2)"));
				// Folder 4 is the second child of folder 2. Reports 10 through 15 are placed in it
				// below.
				sqlStatements.Add(new VELLETRA.Data.SqlPackage("INSERT INTO ReportFolders(RecID, [Name], ParentReportFolderRecID) VALUES(4, 'Query', 2)"));
				// Folders 1, 2, 5, 6 and 7 omit ParentReportFolderRecID, so they stay null and are
				// the top level. Folder 5 receives reports 16 to 19 and also 37.
				sqlStatements.Add(new VELLETRA.Data.SqlPackage("INSERT INTO ReportFolders(RecID, [Name]) VALUES(5, 'Utility')"));
				sqlStatements.Add(new VELLETRA.Data.SqlPackage("INSERT INTO ReportFolders(RecID, [Name]) VALUES(6, 'Database')"));
				sqlStatements.Add(new VELLETRA.Data.SqlPackage("INSERT INTO ReportFolders(RecID, [Name]) VALUES(7, 'Activity')"));

				// Turn off Identity Inserts
				if(dbAccess.GetDatabaseType() == VELLETRA.Data.DatabaseType.SQLServer)
				{
					// Closes folder identity inserts before Reports opens its own, as SQL Server
					// requires. After explicit values, SQL Server moves the identity past the
					// highest inserted value. Here that is 7, so a later folder inserted without a
					// RecID gets 8.
					sqlStatements.Add(new VELLETRA.Data.SqlPackage("SET IDENTITY_INSERT ReportFolders OFF"));
				}

				// Turn on Identity Inserts
				if(dbAccess.GetDatabaseType() == VELLETRA.Data.DatabaseType.SQLServer)
				{
					// Opens explicit RecID inserts for Reports. ReportParameters rows later refer
					// to these exact numbers through ReportRecID.
					sqlStatements.Add(new VELLETRA.Data.SqlPackage("SET IDENTITY_INSERT Reports ON"));
				}

				// Insert the some reports
				sqlStatements.Add(new VELLETRA.Data.SqlPackage("INSERT INTO Reports(RecID, [Name], [FileName], ReportFolderRecID) VALUES(1, 'CDI Report Card', 'rptDashBoard.rpt', 1)"));
				// Reports 1 to 5 go into folder 1. Each report's RecID is the key that its
				// parameter rows below use, so renumbering a report here means changing those rows
				// as well.
				sqlStatements.Add(new VELLETRA.Data.SqlPackage("INSERT INTO Reports(RecID, [Name], [FileName], ReportFolderRecID) VALUES(2, 'Executive Financial Summary', 'rptCFO.rpt', 1)"));
				sqlStatements.Add(new VELLETRA.Data.SqlPackage("INSERT INTO Reports(RecID, [Name], [FileName], ReportFolderRecID) VALUES(3, 'Financial Variance', 'rptCDSFinImpact.rpt', 1)"));
				sqlStatements.Add(new VELLETRA.Data.SqlPackage("INSERT INTO Reports(RecID, [Name], [FileName], ReportFolderRecID) VALUES(4, 'Productivity', 'rptCDSProd.rpt', 1)"));
				sqlStatements.Add(new VELLETRA.Data.SqlPackage("INSERT INTO Reports(RecID, [Name], [FileName], ReportFolderRecID) VALUES(5, 'DRG Analysis', 'rptWorkingDRG.rpt', 1)"));
				// First report in folder 3. Reports 6 to 9 all point at that nested folder.
				sqlStatements.Add(new VELLETRA.Data.SqlPackage("INSERT INTO Reports(RecID, [Name], [FileName], ReportFolderRecID) VALUES(6, 'Concurrent Query Value', 'rptEVConcurrentQueriesByWeek.rpt', 3)"));
				sqlStatements.Add(new VELLETRA.Data.SqlPackage("INSERT INTO Reports(RecID, [Name], [FileName], ReportFolderRecID) VALUES(7, 'Retrospective Query Value by Coder', 'rptEVRetrospectiveQueriesByCoder.rpt', 3)"));
				sqlStatements.Add(new VELLETRA.Data.SqlPackage("INSERT INTO Reports(RecID, [Name], [FileName], ReportFolderRecID) VALUES(8, 'Concurrent Query Response Rate', 'rptResponseRateConcurrent.rpt', 3)"));
				sqlStatements.Add(new VELLETRA.Data.SqlPackage("INSERT INTO Reports(RecID, [Name], [FileName], ReportFolderRecID) VALUES(9, 'Retrospective Query Response Rate', 'rptResponseRateRetrospective.rpt', 3)"));
				// Reports 10 to 15 point at folder 4, the other child of folder 2.
				sqlStatements.Add(new VELLETRA.Data.SqlPackage("INSERT INTO Reports(RecID, [Name], [FileName], ReportFolderRecID) VALUES(10, 'Summary Physician Response Rate by Specialty', 'rptSummaryResponseRateBySpecialty.rpt', 4)"));
				sqlStatements.Add(new VELLETRA.Data.SqlPackage("INSERT INTO Reports(RecID, [Name], [FileName], ReportFolderRecID) VALUES(11, 'Concurrent Query Opportunities', 'rptConcurrentQueryOpportunities.rpt', 4)"));
				sqlStatements.Add(new VELLETRA.Data.SqlPackage("INSERT INTO Reports(RecID, [Name], [FileName], ReportFolderRecID) VALUES(12, 'Response Time by Physician', 'rptResponseTimeByPhysician.rpt', 4)"));
				sqlStatements.Add(new VELLETRA.Data.SqlPackage("INSERT INTO Reports(RecID, [Name], [FileName], ReportFolderRecID) VALUES(13, 'Awaiting Response Queries', 'rptAwaitingResponse.rpt', 4)"));
				sqlStatements.Add(new VELLETRA.Data.SqlPackage("INSERT INTO Reports(RecID, [Name], [FileName], ReportFolderRecID) VALUES(14, 'No Response Queries', 'rptNoResponse.rpt', 4)"));
				sqlStatements.Add(new VELLETRA.Data.SqlPackage("INSERT INTO Reports(RecID, [Name], [FileName], ReportFolderRecID) VALUES(15, 'Query Status', 'rptQueryStatus.rpt', 4)"));
				// Reports 16 to 19 go into folder 5. Report 16 later gets one 'String' parameter,
				// row 50. Report 17 gets no parameter rows, and the parameter list skips from
				// report 16 to report 18.
				sqlStatements.Add(new VELLETRA.Data.SqlPackage("INSERT INTO Reports(RecID, [Name], [FileName], ReportFolderRecID) VALUES(16, 'CDI Encounter Form', 'rptCDIRecord.rpt', 5)"));
				sqlStatements.Add(new VELLETRA.Data.SqlPackage("INSERT INTO Reports(RecID, [Name], [FileName], ReportFolderRecID) VALUES(17, 'CDI Data Form', 'rptCDIDataForm.rpt', 5)"));
				sqlStatements.Add(new VELLETRA.Data.SqlPackage("INSERT INTO Reports(RecID, [Name], [FileName], ReportFolderRecID) VALUES(18, 'Incomplete Records', 'rptIncomplete.rpt', 5)"));
				sqlStatements.Add(new VELLETRA.Data.SqlPackage("INSERT INTO Reports(RecID, [Name], [FileName], ReportFolderRecID) VALUES(19, 'Imported Records', 'rptImportedRecords.rpt', 5)"));
				// Reports 20 to 28 go into folder 6. Of these, only report 28 receives a
				// parameter, row 56. Reports 20 to 27 have none.
				sqlStatements.Add(new VELLETRA.Data.SqlPackage("INSERT INTO Reports(RecID, [Name], [FileName], ReportFolderRecID) VALUES(20, 'Base Rates', 'rptBaseRates.rpt', 6)"));
				sqlStatements.Add(new VELLETRA.Data.SqlPackage("INSERT INTO Reports(RecID, [Name], [FileName], ReportFolderRecID) VALUES(21, 'CDS', 'rptCDS.rpt', 6)"));
				sqlStatements.Add(new VELLETRA.Data.SqlPackage("INSERT INTO Reports(RecID, [Name], [FileName], ReportFolderRecID) VALUES(22, 'Coders', 'rptCoders.rpt', 6)"));
				sqlStatements.Add(new VELLETRA.Data.SqlPackage("INSERT INTO Reports(RecID, [Name], [FileName], ReportFolderRecID) VALUES(23, 'Facilities', 'rptFacilities.rpt', 6)"));
				sqlStatements.Add(new VELLETRA.Data.SqlPackage("INSERT INTO Reports(RecID, [Name], [FileName], ReportFolderRecID) VALUES(24, 'Insurance', 'rptInsurance.rpt', 6)"));
				sqlStatements.Add(new VELLETRA.Data.SqlPackage("INSERT INTO Reports(RecID, [Name], [FileName], ReportFolderRecID) VALUES(25, 'Physicians', 'rptPhysicians.rpt', 6)"));
				sqlStatements.Add(new VELLETRA.Data.SqlPackage("INSERT INTO Reports(RecID, [Name], [FileName], ReportFolderRecID) VALUES(26, 'Queries', 'rptCDIQueries.rpt', 6)"));
				sqlStatements.Add(new VELLETRA.Data.SqlPackage("INSERT INTO Reports(RecID, [Name], [FileName], ReportFolderRecID) VALUES(27, 'Specialities', 'rptSpecialties.rpt', 6)"));
				sqlStatements.Add(new VELLETRA.Data.SqlPackage("INSERT INTO Reports(RecID, [Name], [FileName], ReportFolderRecID) VALUES(28, 'Weights', 'rptWeights.rpt', 6)"));
				// Reports 29 to 36 go into folder 7. Each of them gets parameter rows below,
				// starting with a 'User Name:' or 'Encounter:' string.
				sqlStatements.Add(new VELLETRA.Data.SqlPackage("INSERT INTO Reports(RecID, [Name], [FileName], ReportFolderRecID) VALUES(29, 'Security Activity', 'rptActivitiesSecurity.rpt', 7)"));
				sqlStatements.Add(new VELLETRA.Data.SqlPackage("INSERT INTO Reports(RecID, [Name], [FileName], ReportFolderRecID) VALUES(30, 'Encounter Activity', 'rptActivitiesEncounter.rpt', 7)"));
				sqlStatements.Add(new VELLETRA.Data.SqlPackage("INSERT INTO Reports(RecID, [Name], [FileName], ReportFolderRecID) VALUES(31, 'Registry Update Activity', 'rptActivitiesRegistry.rpt', 7)"));
				sqlStatements.Add(new VELLETRA.Data.SqlPackage("INSERT INTO Reports(RecID, [Name], [FileName], ReportFolderRecID) VALUES(32, 'Data Upload Activity', 'rptActivitiesUploads.rpt', 7)"));
				sqlStatements.Add(new VELLETRA.Data.SqlPackage("INSERT INTO Reports(RecID, [Name], [FileName], ReportFolderRecID) VALUES(33, 'Report View Activity', 'rptActivitiesReportView.rpt', 7)"));
				sqlStatements.Add(new VELLETRA.Data.SqlPackage("INSERT INTO Reports(RecID, [Name], [FileName], ReportFolderRecID) VALUES(34, 'Data Export Activity', 'rptActivitiesExport.rpt', 7)"));
				sqlStatements.Add(new VELLETRA.Data.SqlPackage("INSERT INTO Reports(RecID, [Name], [FileName], ReportFolderRecID) VALUES(35, 'Database Update Activity', 'rptActivitiesDB.rpt', 7)"));
				sqlStatements.Add(new VELLETRA.Data.SqlPackage("INSERT INTO Reports(RecID, [Name], [FileName], ReportFolderRecID) VALUES(36, 'Activity Summary', 'rptActivitiesSummary.rpt', 7)"));
				// Inserted last but placed in folder 5. Folder membership therefore does not
				// follow RecID order: folder 5 holds reports 16 to 19 and 37. Its parameters are
				// rows 89 and 90.
				sqlStatements.Add(new VELLETRA.Data.SqlPackage("INSERT INTO Reports(RecID, [Name], [FileName], ReportFolderRecID) VALUES(37, 'CDS Exceptions', 'rptCDSException.rpt', 5)"));

				// Turn off Identity Inserts
				if(dbAccess.GetDatabaseType() == VELLETRA.Data.DatabaseType.SQLServer)
				{
					// Closes Reports identity inserts. On SQL Server, the next generated report
					// RecID continues after 37, at 38.
					sqlStatements.Add(new VELLETRA.Data.SqlPackage("SET IDENTITY_INSERT Reports OFF"));
				}

				// Turn on Identity Inserts
				if(dbAccess.GetDatabaseType() == VELLETRA.Data.DatabaseType.SQLServer)
				{
					// Opens explicit RecID inserts for ReportParameters. ReportParameterOptions
					// rows later refer to these numbers.
					sqlStatements.Add(new VELLETRA.Data.SqlPackage("SET IDENTITY_INSERT ReportParameters ON"));
				}

				// Insert the some Report Parameters
				sqlStatements.Add(new VELLETRA.Data.SqlPackage("INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) VALUES(1, 1, 'Review Start Date', 'BeginDate', 'DateTime')"));
				// Parameter rows are grouped by ascending ReportRecID, and each report's rows are
				// consecutive. For example, report 1 gets rows 1 to 3: a start date, an end date
				// and a frequency choice.
				sqlStatements.Add(new VELLETRA.Data.SqlPackage("INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) VALUES(2, 1, 'Review End Date', 'EndDate', 'DateTime')"));
				// A 'RadioButton' parameter. Its choices are option rows 1 to 4, which name
				// ReportParameterRecID 3.
				sqlStatements.Add(new VELLETRA.Data.SqlPackage("INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) VALUES(3, 1, 'Frequency', 'Frequency', 'RadioButton')"));
				sqlStatements.Add(new VELLETRA.Data.SqlPackage("INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) VALUES(4, 2, 'Discharge Start Date', 'BeginDate', 'DateTime')"));
				sqlStatements.Add(new VELLETRA.Data.SqlPackage("INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) VALUES(5, 2, 'Discharge End Date', 'EndDate', 'DateTime')"));
				// The same Name and CrystalName pair appears for reports 2, 3, 4 and 5, as rows 6,
				// 11, 16 and 20. Neither column has a unique constraint, so repeats across reports
				// are accepted.
				sqlStatements.Add(new VELLETRA.Data.SqlPackage("INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) VALUES(6, 2, 'Group by Payor within each Facility', 'PayorDetail', 'Boolean')"));
				sqlStatements.Add(new VELLETRA.Data.SqlPackage("INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) VALUES(7, 2, 'Show Detail', 'ShowDetail', 'Boolean')"));
				sqlStatements.Add(new VELLETRA.Data.SqlPackage("INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) VALUES(8, 3, 'Discharge Start Date', 'BeginDate', 'DateTime')"));
				sqlStatements.Add(new VELLETRA.Data.SqlPackage("INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) VALUES(9, 3, 'Discharge End Date', 'EndDate', 'DateTime')"));
				// Name and CrystalName differ here: the display text has spaces and a colon, while
				// CrystalName has neither. Option rows 5 to 9 hang off this parameter, row 10.
				sqlStatements.Add(new VELLETRA.Data.SqlPackage("INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) VALUES(10, 3, 'Financial Variance By:', 'FinancialVarianceBy', 'RadioButton')"));
				sqlStatements.Add(new VELLETRA.Data.SqlPackage("INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) VALUES(11, 3, 'Group by Payor within each Facility', 'PayorDetail', 'Boolean')"));
				sqlStatements.Add(new VELLETRA.Data.SqlPackage("INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) VALUES(12, 3, 'Show Detail', 'ShowDetail', 'Boolean')"));
				sqlStatements.Add(new VELLETRA.Data.SqlPackage("INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) VALUES(13, 4, 'Discharge Start Date', 'BeginDate', 'DateTime')"));
				sqlStatements.Add(new VELLETRA.Data.SqlPackage("INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) VALUES(14, 4, 'Discharge End Date', 'EndDate', 'DateTime')"));
				sqlStatements.Add(new VELLETRA.Data.SqlPackage("INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) VALUES(15, 4, 'Productivity By:', 'ProductivityBy', 'RadioButton')"));
				sqlStatements.Add(new VELLETRA.Data.SqlPackage("INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) VALUES(16, 4, 'Group by Payor within each Facility', 'PayorDetail', 'Boolean')"));
				sqlStatements.Add(new VELLETRA.Data.SqlPackage("INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) VALUES(17, 5, 'Discharge Start Date', 'BeginDate', 'DateTime')"));
				sqlStatements.Add(new VELLETRA.Data.SqlPackage("INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) VALUES(18, 5, 'Discharge End Date', 'EndDate', 'DateTime')"));
				// Parameter 19 on report 5 has two options, rows 12 and 13.
				sqlStatements.Add(new VELLETRA.Data.SqlPackage("INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) VALUES(19, 5, 'DRG:', 'DRG', 'RadioButton')"));
				sqlStatements.Add(new VELLETRA.Data.SqlPackage("INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) VALUES(20, 5, 'Group by Payor within each Facility', 'PayorDetail', 'Boolean')"));
				sqlStatements.Add(new VELLETRA.Data.SqlPackage("INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) VALUES(21, 5, 'Show Detail', 'ShowDetail', 'Boolean')"));
				sqlStatements.Add(new VELLETRA.Data.SqlPackage("INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) VALUES(22, 6, 'Review Start Date', 'BeginDate', 'DateTime')"));
				sqlStatements.Add(new VELLETRA.Data.SqlPackage("INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) VALUES(23, 6, 'Review End Date', 'EndDate', 'DateTime')"));
				// Report 6 has two 'RadioButton' parameters. Row 24 gets options 15 to 18, and row
				// 25 gets options 19 to 22.
				sqlStatements.Add(new VELLETRA.Data.SqlPackage("INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) VALUES(24, 6, 'Query Value By:', 'QueryValueBy', 'RadioButton')"));
				sqlStatements.Add(new VELLETRA.Data.SqlPackage("INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) VALUES(25, 6, 'Frequency', 'Frequency', 'RadioButton')"));
				sqlStatements.Add(new VELLETRA.Data.SqlPackage("INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) VALUES(26, 7, 'Discharge Start Date', 'BeginDate', 'DateTime')"));
				sqlStatements.Add(new VELLETRA.Data.SqlPackage("INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) VALUES(27, 7, 'Discharge End Date', 'EndDate', 'DateTime')"));
				// For reports 8, 9, 11 and 12, the start date uses CrystalName 'StartDate' where
				// most reports use 'BeginDate'. The stored identifier therefore depends on the
				// report and not only on the display label.
				sqlStatements.Add(new VELLETRA.Data.SqlPackage("INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) VALUES(28, 8, 'CDS Review Start Date', 'StartDate', 'DateTime')"));
				sqlStatements.Add(new VELLETRA.Data.SqlPackage("INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) VALUES(29, 8, 'CDS Review End Date', 'EndDate', 'DateTime')"));
				sqlStatements.Add(new VELLETRA.Data.SqlPackage("INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) VALUES(30, 8, 'Query Response By:', 'QueryResponseBy', 'RadioButton')"));
				// Reports 8 and 9 use 'ShowDetailIndicator', while reports 2, 3 and 5 use
				// 'ShowDetail' for the same 'Show Detail' label.
				sqlStatements.Add(new VELLETRA.Data.SqlPackage("INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) VALUES(31, 8, 'Show Detail', 'ShowDetailIndicator', 'Boolean')"));
				sqlStatements.Add(new VELLETRA.Data.SqlPackage("INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) VALUES(32, 9, 'Discharge Start Date', 'StartDate', 'DateTime')"));
				sqlStatements.Add(new VELLETRA.Data.SqlPackage("INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) VALUES(33, 9, 'Discharge End Date', 'EndDate', 'DateTime')"));
				sqlStatements.Add(new VELLETRA.Data.SqlPackage("INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) VALUES(34, 9, 'Query Response By:', 'QueryResponseBy', 'RadioButton')"));
				sqlStatements.Add(new VELLETRA.Data.SqlPackage("INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) VALUES(35, 9, 'Show Detail', 'ShowDetailIndicator', 'Boolean')"));
				sqlStatements.Add(new VELLETRA.Data.SqlPackage("INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) VALUES(36, 10, 'Discharge Start Date', 'BeginDate', 'DateTime')"));
				sqlStatements.Add(new VELLETRA.Data.SqlPackage("INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) VALUES(37, 10, 'Discharge End Date', 'EndDate', 'DateTime')"));
				sqlStatements.Add(new VELLETRA.Data.SqlPackage("INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) VALUES(38, 11, 'CDS Review Start Date', 'StartDate', 'DateTime')"));
				sqlStatements.Add(new VELLETRA.Data.SqlPackage("INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) VALUES(39, 11, 'CDS Review End Date', 'EndDate', 'DateTime')"));
				sqlStatements.Add(new VELLETRA.Data.SqlPackage("INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) VALUES(40, 12, 'Query Start Date', 'StartDate', 'DateTime')"));
				sqlStatements.Add(new VELLETRA.Data.SqlPackage("INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) VALUES(41, 12, 'Query End Date', 'EndDate', 'DateTime')"));
				sqlStatements.Add(new VELLETRA.Data.SqlPackage("INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) VALUES(42, 13, 'Query Start Date', 'BeginDate', 'DateTime')"));
				sqlStatements.Add(new VELLETRA.Data.SqlPackage("INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) VALUES(43, 13, 'Query End Date', 'EndDate', 'DateTime')"));
				// The only 'ComboBox' parameter. Its choices are option rows 27 and 28.
				sqlStatements.Add(new VELLETRA.Data.SqlPackage("INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) VALUES(44, 13, 'Sort By', 'SortBy', 'ComboBox')"));
				sqlStatements.Add(new VELLETRA.Data.SqlPackage("INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) VALUES(45, 14, 'Query Start Date', 'BeginDate', 'DateTime')"));
				sqlStatements.Add(new VELLETRA.Data.SqlPackage("INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) VALUES(46, 14, 'Query End Date', 'EndDate', 'DateTime')"));
				sqlStatements.Add(new VELLETRA.Data.SqlPackage("INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) VALUES(47, 15, 'Query Start Date', 'BeginDate', 'DateTime')"));
				sqlStatements.Add(new VELLETRA.Data.SqlPackage("INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) VALUES(48, 15, 'Query End Date', 'EndDate', 'DateTime')"));
				sqlStatements.Add(new VELLETRA.Data.SqlPackage("INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) VALUES(49, 15, 'Show Patient', 'ShowPatient', 'Boolean')"));
				// Report 16's single parameter is a 'String'. The next row jumps to report 18, so
				// report 17 has no parameters at all.
				sqlStatements.Add(new VELLETRA.Data.SqlPackage("INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) VALUES(50, 16, 'Encounter', 'Encounter', 'String')"));
				sqlStatements.Add(new VELLETRA.Data.SqlPackage("INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) VALUES(51, 18, 'Admit Start Date', 'BeginDate', 'DateTime')"));
				sqlStatements.Add(new VELLETRA.Data.SqlPackage("INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) VALUES(52, 18, 'Admit End Date', 'EndDate', 'DateTime')"));
				// Report 19's first parameter is a 'RadioButton' with four options, rows 29 to 32,
				// followed by a date range.
				sqlStatements.Add(new VELLETRA.Data.SqlPackage("INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) VALUES(53, 19, 'Search by:', 'DateType', 'RadioButton')"));
				sqlStatements.Add(new VELLETRA.Data.SqlPackage("INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) VALUES(54, 19, 'Start Date', 'BeginDate', 'DateTime')"));
				sqlStatements.Add(new VELLETRA.Data.SqlPackage("INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) VALUES(55, 19, 'End Date', 'EndDate', 'DateTime')"));
				// The only parameter for report 28. Its options are rows 33 and 34.
				sqlStatements.Add(new VELLETRA.Data.SqlPackage("INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) VALUES(56, 28, 'DRG Type:', 'DRGType', 'RadioButton')"));
				// Reports 29, 31, 32, 33, 34, 35 and 36 all start with the same three rows. The
				// first is 'User Name:' as a 'String', followed by a start and end 'DateTime'.
				sqlStatements.Add(new VELLETRA.Data.SqlPackage("INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) VALUES(57, 29, 'User Name:', 'Username', 'String')"));
				sqlStatements.Add(new VELLETRA.Data.SqlPackage("INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) VALUES(58, 29, 'Start Date:', 'BeginDate', 'DateTime')"));
				sqlStatements.Add(new VELLETRA.Data.SqlPackage("INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) VALUES(59, 29, 'End Date:', 'EndDate', 'DateTime')"));
				// Report 29 adds four 'Boolean' flags, rows 60 to 63, after its user name and date
				// range. This gives it seven parameters, the most of any report here.
				sqlStatements.Add(new VELLETRA.Data.SqlPackage("INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) VALUES(60, 29, 'User successfully authenticated', 'AuthenticationSuccess', 'Boolean')"));
				sqlStatements.Add(new VELLETRA.Data.SqlPackage("INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) VALUES(61, 29, 'User failed to authenticate', 'AuthenticationFailed', 'Boolean')"));
				sqlStatements.Add(new VELLETRA.Data.SqlPackage("INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) VALUES(62, 29, 'User failed to logon', 'LoginFailed', 'Boolean')"));
				sqlStatements.Add(new VELLETRA.Data.SqlPackage("INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) VALUES(63, 29, 'User was locked out of application', 'UserLockout', 'Boolean')"));
				sqlStatements.Add(new VELLETRA.Data.SqlPackage("INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) VALUES(64, 30, 'Encounter:', 'Encounter', 'String')"));
				sqlStatements.Add(new VELLETRA.Data.SqlPackage("INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) VALUES(65, 31, 'User Name:', 'Username', 'String')"));
				sqlStatements.Add(new VELLETRA.Data.SqlPackage("INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) VALUES(66, 31, 'Start Date:', 'BeginDate', 'DateTime')"));
				sqlStatements.Add(new VELLETRA.Data.SqlPackage("INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) VALUES(67, 31, 'End Date:', 'EndDate', 'DateTime')"));
				sqlStatements.Add(new VELLETRA.Data.SqlPackage("INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) VALUES(68, 32, 'User Name:', 'Username', 'String')"));
				sqlStatements.Add(new VELLETRA.Data.SqlPackage("INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) VALUES(69, 32, 'Start Date:', 'BeginDate', 'DateTime')"));
				sqlStatements.Add(new VELLETRA.Data.SqlPackage("INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) VALUES(70, 32, 'End Date:', 'EndDate', 'DateTime')"));
				sqlStatements.Add(new VELLETRA.Data.SqlPackage("INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) VALUES(71, 33, 'User Name:', 'Username', 'String')"));
				sqlStatements.Add(new VELLETRA.Data.SqlPackage("INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) VALUES(72, 33, 'Start Date:', 'BeginDate', 'DateTime')"));
				sqlStatements.Add(new VELLETRA.Data.SqlPackage("INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) VALUES(73, 33, 'End Date:', 'EndDate', 'DateTime')"));
				sqlStatements.Add(new VELLETRA.Data.SqlPackage("INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) VALUES(74, 34, 'User Name:', 'Username', 'String')"));
				sqlStatements.Add(new VELLETRA.Data.SqlPackage("INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) VALUES(75, 34, 'Start Date:', 'BeginDate', 'DateTime')"));
				sqlStatements.Add(new VELLETRA.Data.SqlPackage("INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) VALUES(76, 34, 'End Date:', 'EndDate', 'DateTime')"));
				// Report 34 adds two 'Boolean' export flags, rows 77 and 78.
				sqlStatements.Add(new VELLETRA.Data.SqlPackage("INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) VALUES(77, 34, 'Export to CSV', 'ExportToCSV', 'Boolean')"));
				sqlStatements.Add(new VELLETRA.Data.SqlPackage("INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) VALUES(78, 34, 'Export to EXCEL', 'ExportToExcel', 'Boolean')"));
				sqlStatements.Add(new VELLETRA.Data.SqlPackage("INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) VALUES(79, 35, 'User Name:', 'Username', 'String')"));
				sqlStatements.Add(new VELLETRA.Data.SqlPackage("INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) VALUES(80, 35, 'Start Date:', 'BeginDate', 'DateTime')"));
				sqlStatements.Add(new VELLETRA.Data.SqlPackage("INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) VALUES(81, 35, 'End Date:', 'EndDate', 'DateTime')"));
				// Report 35 has three 'Boolean' flags, rows 82 to 84, and then the 'RadioButton'
				// row 85, whose three choices are option rows 35 to 37.
				sqlStatements.Add(new VELLETRA.Data.SqlPackage("INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) VALUES(82, 35, 'Inserts:', 'ShowInsertSql', 'Boolean')"));
				sqlStatements.Add(new VELLETRA.Data.SqlPackage("INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) VALUES(83, 35, 'Updates:', 'ShowUpdateSql', 'Boolean')"));
				sqlStatements.Add(new VELLETRA.Data.SqlPackage("INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) VALUES(84, 35, 'Deletes:', 'ShowDeleteSql', 'Boolean')"));
				sqlStatements.Add(new VELLETRA.Data.SqlPackage("INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) VALUES(85, 35, 'Encounter Activity', 'EncounterFilter', 'RadioButton')"));
				sqlStatements.Add(new VELLETRA.Data.SqlPackage("INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) VALUES(86, 36, 'User Name:', 'Username', 'String')"));
				sqlStatements.Add(new VELLETRA.Data.SqlPackage("INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) VALUES(87, 36, 'Start Date:', 'BeginDate', 'DateTime')"));
				sqlStatements.Add(new VELLETRA.Data.SqlPackage("INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) VALUES(88, 36, 'End Date:', 'EndDate', 'DateTime')"));
				sqlStatements.Add(new VELLETRA.Data.SqlPackage("INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) VALUES(89, 37, 'Discharge Start Date', 'BeginDate', 'DateTime')"));
				// Last parameter row. RecIDs run from 1 to 90 with no gap, so SQL Server's next
				// generated value is 91.
				sqlStatements.Add(new VELLETRA.Data.SqlPackage("INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) VALUES(90, 37, 'Discharge End Date', 'EndDate', 'DateTime')"));

				// Turn off Identity Inserts
				if(dbAccess.GetDatabaseType() == VELLETRA.Data.DatabaseType.SQLServer)
				{
					// Closes ReportParameters identity inserts so that ReportParameterOptions can
					// open its own.
					sqlStatements.Add(new VELLETRA.Data.SqlPackage("SET IDENTITY_INSERT ReportParameters OFF"));
				}

				// Turn on Identity Inserts
				if(dbAccess.GetDatabaseType() == VELLETRA.Data.DatabaseType.SQLServer)
				{
					// Opens explicit RecID inserts for ReportParameterOptions, the last table to
					// be filled.
					sqlStatements.Add(new VELLETRA.Data.SqlPackage("SET IDENTITY_INSERT ReportParameterOptions ON"));
				}

				// Insert the some Report Parameter Options
				sqlStatements.Add(new VELLETRA.Data.SqlPackage("INSERT INTO ReportParameterOptions(RecID, [Name], CrystalName, ReportParameterRecID) VALUES(1, 'Weekly', 'Weekly', 3)"));
				// Options are grouped by ascending ReportParameterRecID. Every 'RadioButton' or
				// 'ComboBox' parameter above gets option rows, and 'DateTime', 'Boolean' and
				// 'String' parameters get none. CrystalName usually equals Name but not always, as
				// rows 15, 27 and 29 to 32 show.
				sqlStatements.Add(new VELLETRA.Data.SqlPackage("INSERT INTO ReportParameterOptions(RecID, [Name], CrystalName, ReportParameterRecID) VALUES(2, 'Monthly', 'Monthly', 3)"));
				sqlStatements.Add(new VELLETRA.Data.SqlPackage("INSERT INTO ReportParameterOptions(RecID, [Name], CrystalName, ReportParameterRecID) VALUES(3, 'Quarterly', 'Quarterly', 3)"));
				sqlStatements.Add(new VELLETRA.Data.SqlPackage("INSERT INTO ReportParameterOptions(RecID, [Name], CrystalName, ReportParameterRecID) VALUES(4, 'Yearly', 'Yearly', 3)"));
				sqlStatements.Add(new VELLETRA.Data.SqlPackage("INSERT INTO ReportParameterOptions(RecID, [Name], CrystalName, ReportParameterRecID) VALUES(5, 'CDS', 'CDS', 10)"));
				sqlStatements.Add(new VELLETRA.Data.SqlPackage("INSERT INTO ReportParameterOptions(RecID, [Name], CrystalName, ReportParameterRecID) VALUES(6, 'Coder', 'Coder', 10)"));
				sqlStatements.Add(new VELLETRA.Data.SqlPackage("INSERT INTO ReportParameterOptions(RecID, [Name], CrystalName, ReportParameterRecID) VALUES(7, 'Physician', 'Physician', 10)"));
				sqlStatements.Add(new VELLETRA.Data.SqlPackage("INSERT INTO ReportParameterOptions(RecID, [Name], CrystalName, ReportParameterRecID) VALUES(8, 'Query', 'Query', 10)"));
				sqlStatements.Add(new VELLETRA.Data.SqlPackage("INSERT INTO ReportParameterOptions(RecID, [Name], CrystalName, ReportParameterRecID) VALUES(9, 'Payor', 'Payor', 10)"));
				sqlStatements.Add(new VELLETRA.Data.SqlPackage("INSERT INTO ReportParameterOptions(RecID, [Name], CrystalName, ReportParameterRecID) VALUES(10, 'CDS', 'CDS', 15)"));
				sqlStatements.Add(new VELLETRA.Data.SqlPackage("INSERT INTO ReportParameterOptions(RecID, [Name], CrystalName, ReportParameterRecID) VALUES(11, 'Coder', 'Coder', 15)"));
				sqlStatements.Add(new VELLETRA.Data.SqlPackage("INSERT INTO ReportParameterOptions(RecID, [Name], CrystalName, ReportParameterRecID) VALUES(12, 'Working', 'Working', 19)"));
				sqlStatements.Add(new VELLETRA.Data.SqlPackage("INSERT INTO ReportParameterOptions(RecID, [Name], CrystalName, ReportParameterRecID) VALUES(13, 'Final', 'Final', 19)"));
				// RecID 14 is never inserted. Because every value is explicit, the numbering keeps
				// that gap, and ReportParameterRecID still links each option to its parameter.
				sqlStatements.Add(new VELLETRA.Data.SqlPackage("INSERT INTO ReportParameterOptions(RecID, [Name], CrystalName, ReportParameterRecID) VALUES(15, 'Time Period', 'TimePeriod', 24)"));
				sqlStatements.Add(new VELLETRA.Data.SqlPackage("INSERT INTO ReportParameterOptions(RecID, [Name], CrystalName, ReportParameterRecID) VALUES(16, 'Physician', 'Physician', 24)"));
				sqlStatements.Add(new VELLETRA.Data.SqlPackage("INSERT INTO ReportParameterOptions(RecID, [Name], CrystalName, ReportParameterRecID) VALUES(17, 'CDS', 'CDS', 24)"));
				sqlStatements.Add(new VELLETRA.Data.SqlPackage("INSERT INTO ReportParameterOptions(RecID, [Name], CrystalName, ReportParameterRecID) VALUES(18, 'Specialty', 'Specialty', 24)"));
				sqlStatements.Add(new VELLETRA.Data.SqlPackage("INSERT INTO ReportParameterOptions(RecID, [Name], CrystalName, ReportParameterRecID) VALUES(19, 'Weekly', 'Weekly', 25)"));
				sqlStatements.Add(new VELLETRA.Data.SqlPackage("INSERT INTO ReportParameterOptions(RecID, [Name], CrystalName, ReportParameterRecID) VALUES(20, 'Monthly', 'Monthly', 25)"));
				sqlStatements.Add(new VELLETRA.Data.SqlPackage("INSERT INTO ReportParameterOptions(RecID, [Name], CrystalName, ReportParameterRecID) VALUES(21, 'Quarterly', 'Quarterly', 25)"));
				sqlStatements.Add(new VELLETRA.Data.SqlPackage("INSERT INTO ReportParameterOptions(RecID, [Name], CrystalName, ReportParameterRecID) VALUES(22, 'Yearly', 'Yearly', 25)"));
				sqlStatements.Add(new VELLETRA.Data.SqlPackage("INSERT INTO ReportParameterOptions(RecID, [Name], CrystalName, ReportParameterRecID) VALUES(23, 'Physician', 'Physician', 30)"));
				sqlStatements.Add(new VELLETRA.Data.SqlPackage("INSERT INTO ReportParameterOptions(RecID, [Name], CrystalName, ReportParameterRecID) VALUES(24, 'Specialty', 'Specialty', 30)"));
				sqlStatements.Add(new VELLETRA.Data.SqlPackage("INSERT INTO ReportParameterOptions(RecID, [Name], CrystalName, ReportParameterRecID) VALUES(25, 'Physician', 'Physician', 34)"));
				sqlStatements.Add(new VELLETRA.Data.SqlPackage("INSERT INTO ReportParameterOptions(RecID, [Name], CrystalName, ReportParameterRecID) VALUES(26, 'Specialty', 'Specialty', 34)"));
				// CrystalName drops the slash and space that appear in the display Name.
				sqlStatements.Add(new VELLETRA.Data.SqlPackage("INSERT INTO ReportParameterOptions(RecID, [Name], CrystalName, ReportParameterRecID) VALUES(27, 'CDS/Coder', 'CDSCoder', 44)"));
				sqlStatements.Add(new VELLETRA.Data.SqlPackage("INSERT INTO ReportParameterOptions(RecID, [Name], CrystalName, ReportParameterRecID) VALUES(28, 'Physician', 'Physician', 44)"));
				// Rows 29 to 32 are the four choices of parameter 53. Their CrystalName values
				// differ from the display Name.
				sqlStatements.Add(new VELLETRA.Data.SqlPackage("INSERT INTO ReportParameterOptions(RecID, [Name], CrystalName, ReportParameterRecID) VALUES(29, 'Admit Data Import Date', 'AdmitImportDate', 53)"));
				sqlStatements.Add(new VELLETRA.Data.SqlPackage("INSERT INTO ReportParameterOptions(RecID, [Name], CrystalName, ReportParameterRecID) VALUES(30, 'Billing Data Import Date', 'BillingImportDate', 53)"));
				sqlStatements.Add(new VELLETRA.Data.SqlPackage("INSERT INTO ReportParameterOptions(RecID, [Name], CrystalName, ReportParameterRecID) VALUES(31, 'Payment Data Import Date', 'PaymentImportDate', 53)"));
				sqlStatements.Add(new VELLETRA.Data.SqlPackage("INSERT INTO ReportParameterOptions(RecID, [Name], CrystalName, ReportParameterRecID) VALUES(32, 'Admit Date', 'AdmitDate', 53)"));
				// Rows 33 and 34 are the two choices of parameter 56, the only parameter of report
				// 28.
				sqlStatements.Add(new VELLETRA.Data.SqlPackage("INSERT INTO ReportParameterOptions(RecID, [Name], CrystalName, ReportParameterRecID) VALUES(33, 'AP', 'AP', 56)"));
				sqlStatements.Add(new VELLETRA.Data.SqlPackage("INSERT INTO ReportParameterOptions(RecID, [Name], CrystalName, ReportParameterRecID) VALUES(34, 'CMS', 'CMS', 56)"));
				// Rows 35 to 37 are the last rows in the data. They are the three choices of
				// parameter 85 on report 35.
				sqlStatements.Add(new VELLETRA.Data.SqlPackage("INSERT INTO ReportParameterOptions(RecID, [Name], CrystalName, ReportParameterRecID) VALUES(35, 'All Activity', 'AnyEncounters', 85)"));
				sqlStatements.Add(new VELLETRA.Data.SqlPackage("INSERT INTO ReportParameterOptions(RecID, [Name], CrystalName, ReportParameterRecID) VALUES(36, 'Include Encounter Activities', 'WithEncounters', 85)"));
				sqlStatements.Add(new VELLETRA.Data.SqlPackage("INSERT INTO ReportParameterOptions(RecID, [Name], CrystalName, ReportParameterRecID) VALUES(37, 'Exclude Encounter Activities', 'WithoutEncounters', 85)"));

				// Turn off Identity Inserts
				if(dbAccess.GetDatabaseType() == VELLETRA.Data.DatabaseType.SQLServer)
				{
					// The final OFF leaves no table with IDENTITY_INSERT ON. On SQL Server, the
					// next generated option RecID is 38.
					sqlStatements.Add(new VELLETRA.Data.SqlPackage("SET IDENTITY_INSERT ReportParameterOptions OFF"));
				}

				// Update the version number
				sqlStatements.Add(new VELLETRA.Data.SqlPackage("UPDATE Params SET Value1 = '20060713' WHERE ParameterName='VELLETRA_DB_VER'"));

				// Everything queued so far runs through one call. The version UPDATE queued just
				// before is the last item in the list, so it comes after every table and row
				// statement. An exception thrown from here, for instance when a table already
				// exists, goes to the catch block.
				dbAccess.ExecuteSQL(sqlStatements);
				
				// Reached only when ExecuteSQL returns without throwing. True is the only success
				// signal; no other result is passed back.
				return true;
			}
			catch(Exception ex)
			{
				// Records a fixed caption and a message that names update 20060713 and carries
				// ex.Message. Only the message text is written, not the exception type or stack.
				VELLETRA.ErrorLog.LogError(errorLogFilePath, "CDI Monitor Database Update", "The following error occurred while running database update 20060713:  " + ex.Message);
				// The exception is not rethrown. The caller learns of the failure only through
				// this false result and the log entry.
				return false;
			}
		}
	}
}
