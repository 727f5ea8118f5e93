/*
 * Brings a database schema forward through five version steps, each a static method of the shared
 * partial class that returns true on success and false on failure. Every method fills a local list
 * with SQL statements in the order they must run, then hands the whole list to one ExecuteSQL call
 * on the supplied DatabaseAccess, with the last statement writing that step's version string into
 * the VELLETRA_DB_VER row of Params. The steps depend on each other: the quality criteria need the
 * measure rows seeded just before them, and the reports added in the fourth step sit in the report
 * folder created by the third. Any exception is caught, written to the error log file with the
 * version string, and turned into a false return, so callers never see the exception itself. The
 * fifth step queries the database before building its list and adds its insert only when the row
 * it checks for is absent.
 */
using System;
using System.Collections;
using VELLETRA.Data;
using VELLETRA;

namespace DatabaseUpdate
{
    partial class DatabaseUpdateScripts
    {
        /// <summary>
        /// Updates database to version 20090601.
        /// </summary>
        public static bool Update20090601(
            DatabaseAccess dbAccess,
            String errorLogFilePath)
        {
            // Building the list and running it both sit inside this try, so a failure anywhere,
            // including inside ExecuteSQL, ends in the catch below rather than reaching the
            // caller.
            try
            {
                // Statements are collected here in execution order; nothing is sent to the
                // database until the list is complete, so an exception while the list is being
                // built leaves the database untouched.
                ArrayList pkgs =
                    new ArrayList();

                //Add parameters.
                pkgs.Add(new SqlPackage(
                    "insert into Params (ParameterName, Value1, Value2) " +
                    "values('QualityMeasureEnabled', 'False', '')"));
                // Settings are stored as text in Value1, here 'False' and below '14', with Value2
                // left empty, so whatever reads them has to convert the string itself.
                pkgs.Add(new SqlPackage(
                    "insert into Params(ParameterName, Value1, Value2) " +
                    "values('QualityMeasureQueryEmailEnabled', 'False', '')"));
                // The expiration setting is a count of days held as the string '14', not as a
                // numeric column value.
                pkgs.Add(new SqlPackage(
                    "insert into Params(ParameterName, Value1, Value2) " +
                    "values('QualityMeasureQueryExpirationDays', " +
                    "'14', '')"));
                // The header is a template whose markers in double angle brackets, such as
                // <<PatientName>>, are stored here only as literal text inside one Value1 string;
                // any edit must avoid an unescaped single quote, since the whole template sits
                // inside one SQL string literal and a stray quote would end it early.
                pkgs.Add(new SqlPackage(
                    "insert into Params(ParameterName, Value1, Value2) " +
                    "values('QualityMeasureQueryEmailDefaultHeader', " +
                    "'Medical Record Number: <<MedicalRecordNumber>>  " +
                    "Account Number: <<AccountNumber>>  " +
                    "Patient Name: <<PatientName>>    " +
                    "Queried Physician: <<QueriedPhysician>>  " +
                    "Query Date: <<QueryDate>>  " +
                    "Query: <<QueryName>>', '')"));
                //Add tables.
                pkgs.Add(new SqlPackage(
                    "CREATE TABLE dbo.QualityMeasure\t" +
                    "(RecID int NOT NULL IDENTITY (1, 1), QualityMeasure varchar(200) NULL, " +
                    "Inactive bit NULL) ON [PRIMARY]"));
                // The primary key is added by a separate statement, so it must stay after the
                // CREATE TABLE for the same table; NONCLUSTERED keeps this key from becoming the
                // table's clustered index.
                pkgs.Add(new SqlPackage(
                    "ALTER TABLE dbo.QualityMeasure ADD CONSTRAINT " +
                    "PK_QualityMeasure PRIMARY KEY NONCLUSTERED (RecID)"));
                // QualityMeasureRecID is nullable, so a criterion row may exist without a measure;
                // the constraint added two statements later is what ties non-null values to
                // QualityMeasure.
                pkgs.Add(new SqlPackage(
                    "CREATE TABLE dbo.QualityCriteria" +
                    "(RecID int NOT NULL IDENTITY (1, 1), Criteria varchar(200) NULL, " +
                    "QualityMeasureRecID int NULL, StartDate datetime NULL, EndDate datetime NULL, " +
                    "Inactive bit NULL, EmailMessage varchar(2056) NULL, EmailSubject varchar(255) NULL) ON [PRIMARY]"));
                // Same pattern as the measure table: the key comes after the table it belongs to
                // and before any constraint that refers to it.
                pkgs.Add(new SqlPackage(
                    "ALTER TABLE dbo.QualityCriteria ADD CONSTRAINT PK_QualityCriteria " + 
                    "PRIMARY KEY NONCLUSTERED (RecID)"));
                // This foreign key needs both tables and the QualityMeasure primary key already in
                // place, which is why it follows all of them; from here on every non-null
                // QualityMeasureRecID inserted must match an existing QualityMeasure row.
                pkgs.Add(new SqlPackage(
                    "ALTER TABLE dbo.QualityCriteria ADD CONSTRAINT " +
                    "FK_QualityCriteria_QualityMeasure FOREIGN KEY(QualityMeasureRecID) " +
                    "REFERENCES dbo.QualityMeasure(RecID)"));
                // QueryEmailCCGroup has no foreign keys; EmailAddresses is one varchar(2000)
                // field, so all of a group's addresses are held together in a single string rather
                // than one row per address.
                pkgs.Add(new SqlPackage(
                    "CREATE TABLE dbo.QueryEmailCCGroup" +
                    "\t(RecID int NOT NULL IDENTITY (1, 1), QueryEmailCCGroup varchar(200) NULL, " +
                    "EmailAddresses varchar(2000) NULL) ON [PRIMARY]"));
                pkgs.Add(new SqlPackage(
                    "ALTER TABLE dbo.QueryEmailCCGroup ADD CONSTRAINT " +
                    "PK_QueryEmailCCGroup PRIMARY KEY NONCLUSTERED (RecID)"));
                // QualityReviewer carries a nullable FacilityRecID that the constraint at the end
                // of this block links to the Facility table.
                pkgs.Add(new SqlPackage(
                    "CREATE TABLE dbo.QualityReviewer" +
                    "(RecID int NOT NULL IDENTITY (1, 1), Name varchar(200) NULL, " +
                    "FacilityRecID int NULL, Inactive bit NULL, Email varchar(200) NULL)  ON [PRIMARY]"));
                pkgs.Add(new SqlPackage(
                    "ALTER TABLE dbo.QualityReviewer ADD CONSTRAINT PK_QualityReviewer " +
                    "PRIMARY KEY NONCLUSTERED (RecID)"));
                // This step does not create dbo.Facility, so the constraint depends on that table
                // already existing with a RecID key; on a database without it this statement fails
                // and the whole step returns false.
                pkgs.Add(new SqlPackage(
                    "ALTER TABLE dbo.QualityReviewer ADD CONSTRAINT FK_QualityReviewer_Facility " +
                    "FOREIGN KEY(FacilityRecID) REFERENCES dbo.Facility(RecID)"));

                //Add system permissions.
                pkgs.Add(new SqlPackage(
                    "set identity_insert SystemPermissions on"));
                // With identity_insert on, SQL Server accepts explicit values for the RecID
                // identity column, so the three permissions get the fixed RecIDs 9, 10 and 11
                // instead of the next generated numbers.
                pkgs.Add(new SqlPackage(
                    "insert into SystemPermissions(RecID, [Name]) " +
                    "values(9, 'View Quality Data')"));
                pkgs.Add(new SqlPackage(
                    "insert into SystemPermissions(RecID, [Name]) " +
                    "values(10, 'Update Quality Data')"));
                pkgs.Add(new SqlPackage(
                    "insert into SystemPermissions(RecID, [Name]) " +
                    "values(11, 'Delete Quality Data')"));
                // Switched off straight after its inserts because SQL Server lets identity_insert
                // be on for only one table per session; leaving it on would make the ON for
                // QualityMeasure below fail.
                pkgs.Add(new SqlPackage(
                    "set identity_insert SystemPermissions off"));

                //Add quality measures.
                pkgs.Add(new SqlPackage(
                    "set identity_insert QualityMeasure on"));
                // The measures get fixed RecIDs 1 through 6 because every criterion below names
                // its measure by one of those literal numbers in QualityMeasureRecID.
                pkgs.Add(new SqlPackage(
                    "insert into QualityMeasure(RecID, QualityMeasure, Inactive) " +
                    "values(1, 'AMI', 0)"));
                pkgs.Add(new SqlPackage(
                    "insert into QualityMeasure(RecID, QualityMeasure, Inactive) " +
                    "values(2, 'HF', 0)"));
                pkgs.Add(new SqlPackage(
                    "insert into QualityMeasure(RecID, QualityMeasure, Inactive) " +
                    "values(3, 'PN', 0)"));
                pkgs.Add(new SqlPackage(
                    "insert into QualityMeasure(RecID, QualityMeasure, Inactive) " +
                    "values(4, 'SCIP-Inf', 0)"));
                pkgs.Add(new SqlPackage(
                    "insert into QualityMeasure(RecID, QualityMeasure, Inactive) " +
                    "values(5, 'SCIP-VTE', 0)"));
                pkgs.Add(new SqlPackage(
                    "insert into QualityMeasure(RecID, QualityMeasure, Inactive) " +
                    "values(6, 'SCIP-CardioVascular', 0)"));
                // Turned off before the criteria inserts, which leave RecID out and let
                // QualityCriteria number its rows through its own identity column.
                pkgs.Add(new SqlPackage(
                    "set identity_insert QualityMeasure off"));

                //Add quality criteria.
                pkgs.Add(new SqlPackage(
                    "insert into QualityCriteria([Criteria], QualityMeasureRecID, StartDate, " +
                    "EndDate, Inactive, EmailMessage, EmailSubject) " +
                    "values('Aspirin at arrival', 1, '1/1/2009', '1/1/2015', 0, '', '')"));
                // Each criterion row names its measure by the literal RecID set above, here 1, and
                // every row in this block shares the same start and end date literals, Inactive 0
                // and empty EmailMessage and EmailSubject values.
                pkgs.Add(new SqlPackage(
                    "insert into QualityCriteria([Criteria], QualityMeasureRecID, StartDate, " +
                    "EndDate, Inactive, EmailMessage, EmailSubject) " +
                    "values('Aspirin prescribed at discharge', 1, '1/1/2009', '1/1/2015', 0, '', '')"));
                pkgs.Add(new SqlPackage(
                    "insert into QualityCriteria([Criteria], QualityMeasureRecID, StartDate, " +
                    "EndDate, Inactive, EmailMessage, EmailSubject) " +
                    "values('ACE-I or ARB for left ventricular systolic dysfunction', 1, '1/1/2009', " +
                    "'1/1/2015', 0, '', '')"));
                pkgs.Add(new SqlPackage(
                    "insert into QualityCriteria([Criteria], QualityMeasureRecID, StartDate, " +
                    "EndDate, Inactive, EmailMessage, EmailSubject) " +
                    "values('Adult smoking cessation advice/counseling', 1, '1/1/2009', " +
                    "'1/1/2015', 0, '', '')"));
                pkgs.Add(new SqlPackage(
                    "insert into QualityCriteria([Criteria], QualityMeasureRecID, StartDate, " +
                    "EndDate, Inactive, EmailMessage, EmailSubject) " +
                    "values('Beta blocker prescribed at discharge', 1, '1/1/2009', '1/1/2015', " +
                    "0, '', '')"));
                pkgs.Add(new SqlPackage(
                    "insert into QualityCriteria([Criteria], QualityMeasureRecID, StartDate, " +
                    "EndDate, Inactive, EmailMessage, EmailSubject) " +
                    "values('Fibrinolytic (thrombolytic) agent received within 30 minutes of " +
                    "hospital arrival', 1, '1/1/2009', '1/1/2015', 0, '', '')"));
                pkgs.Add(new SqlPackage(
                    "insert into QualityCriteria([Criteria], QualityMeasureRecID, StartDate, " +
                    "EndDate, Inactive, EmailMessage, EmailSubject) " +
                    "values('Primary Percutaneous Coronary Intervention (PCI) within 90 minutes', " +
                    "1, '1/1/2009', '1/1/2015', 0, '', '')"));
                // From here the rows move on to measure 2; criterion text already used under
                // measure 1, such as the ACE-I or ARB and smoking cessation entries, is inserted
                // again as separate rows with their own RecIDs, since nothing on the Criteria
                // column prevents repeated text.
                pkgs.Add(new SqlPackage(
                    "insert into QualityCriteria([Criteria], QualityMeasureRecID, StartDate, EndDate, " +
                    "Inactive, EmailMessage, EmailSubject) " +
                    "values('Discharge instructions', 2, '1/1/2009', '1/1/2015', 0, '', '')"));
                pkgs.Add(new SqlPackage(
                    "insert into QualityCriteria([Criteria], QualityMeasureRecID, StartDate, EndDate, " +
                    "Inactive, EmailMessage, EmailSubject) " +
                    "values('Left ventricular function assessment', 2, '1/1/2009', '1/1/2015', 0, " +
                    "'', '')"));
                pkgs.Add(new SqlPackage(
                    "insert into QualityCriteria([Criteria], QualityMeasureRecID, StartDate, EndDate, " +
                    "Inactive, EmailMessage, EmailSubject) " +
                    "values('ACE-I or ARB for left ventricular systolic dysfunction', 2, '1/1/2009', " +
                    "'1/1/2015', 0, '', '')"));
                pkgs.Add(new SqlPackage(
                    "insert into QualityCriteria([Criteria], QualityMeasureRecID, StartDate, EndDate, " +
                    "Inactive, EmailMessage, EmailSubject) " +
                    "values('Adult smoking cessation advice/counseling', 2, '1/1/2009', '1/1/2015', 0, " +
                    "'', '')"));
                // The six rows for measure 3 start here and again repeat the smoking cessation
                // text as an independent row.
                pkgs.Add(new SqlPackage(
                    "insert into QualityCriteria([Criteria], QualityMeasureRecID, StartDate, EndDate, " +
                    "Inactive, EmailMessage, EmailSubject) " +
                    "values('Pneumococcal vaccination', 3, '1/1/2009', '1/1/2015', 0, " +
                    "'', '')"));
                pkgs.Add(new SqlPackage(
                    "insert into QualityCriteria([Criteria], QualityMeasureRecID, StartDate, EndDate, " +
                    "Inactive, EmailMessage, EmailSubject) " +
                    "values('Blood culture performed before first antibiotic received in hospital', 3, " +
                    "'1/1/2009', '1/1/2015', 0, '', '')"));
                pkgs.Add(new SqlPackage(
                    "insert into QualityCriteria([Criteria], QualityMeasureRecID, StartDate, EndDate, " +
                    "Inactive, EmailMessage, EmailSubject) " +
                    "values('Adult smoking cessation advice/counseling', 3, '1/1/2009', '1/1/2015', 0, '', '')"));
                pkgs.Add(new SqlPackage(
                    "insert into QualityCriteria([Criteria], QualityMeasureRecID, StartDate, EndDate, " +
                    "Inactive, EmailMessage, EmailSubject) " +
                    "values('Initial antibiotic following hospital arrival received within 6 hours', " +
                    "3, '1/1/2009', '1/1/2015', 0, '', '')"));
                pkgs.Add(new SqlPackage(
                    "insert into QualityCriteria([Criteria], QualityMeasureRecID, StartDate, EndDate, " +
                    "Inactive, EmailMessage, EmailSubject) " +
                    "values('Appropriate initial antibiotic selection', 3, '1/1/2009', '1/1/2015', 0, '', '')"));
                pkgs.Add(new SqlPackage(
                    "insert into QualityCriteria([Criteria], QualityMeasureRecID, StartDate, EndDate, " +
                    "Inactive, EmailMessage, EmailSubject) " +
                    "values('Influenza vaccination', 3, '1/1/2009', '1/1/2015', 0, '', '')"));
                // The seven rows for measure 4 start here.
                pkgs.Add(new SqlPackage(
                    "insert into QualityCriteria([Criteria], QualityMeasureRecID, StartDate, EndDate, " +
                    "Inactive, EmailMessage, EmailSubject) " +
                    "values('Prophylactic antibiotic received within 1 hour prior to surgical incision', " +
                    "4, '1/1/2009', '1/1/2015', 0, '', '')"));
                pkgs.Add(new SqlPackage(
                    "insert into QualityCriteria([Criteria], QualityMeasureRecID, StartDate, EndDate, " +
                    "Inactive, EmailMessage, EmailSubject) " +
                    "values('Prophylactic antibiotics discontinued within 24 hours after surgery end time', " +
                    "4, '1/1/2009', '1/1/2015', 0, '', '')"));
                pkgs.Add(new SqlPackage(
                    "insert into QualityCriteria([Criteria], QualityMeasureRecID, StartDate, EndDate, " +
                    "Inactive, EmailMessage, EmailSubject) " +
                    "values('Prophylactic antibiotic selection for surgical patients', 4, '1/1/2009', " +
                    "'1/1/2015', 0, '', '')"));
                pkgs.Add(new SqlPackage(
                    "insert into QualityCriteria([Criteria], QualityMeasureRecID, StartDate, EndDate, " +
                    "Inactive, EmailMessage, EmailSubject) " +
                    "values('Cardiac Surgery Patients with Controlled 6AM Postoperative Serum Glucose', " +
                    "4, '1/1/2009', '1/1/2015', 0, '', '')"));
                pkgs.Add(new SqlPackage(
                    "insert into QualityCriteria([Criteria], QualityMeasureRecID, StartDate, EndDate, " +
                    "Inactive, EmailMessage, EmailSubject) " +
                    "values('Surgery Patients with Appropriate Hair Removal', 4, '1/1/2009', '1/1/2015', " +
                    "0, '', '')"));
                pkgs.Add(new SqlPackage(
                    "insert into QualityCriteria([Criteria], QualityMeasureRecID, StartDate, EndDate, " +
                    "Inactive, EmailMessage, EmailSubject) " +
                    "values('Postoperative Urinary Catheter Removal on Post Operative Day 1 or 2', 4, " +
                    "'1/1/2009', '1/1/2015', 0, '', '')"));
                pkgs.Add(new SqlPackage(
                    "insert into QualityCriteria([Criteria], QualityMeasureRecID, StartDate, EndDate, " +
                    "Inactive, EmailMessage, EmailSubject) " +
                    "values('Perioperative Temperature Management', 4, '1/1/2009', '1/1/2015', 0, '', '')"));
                // Measure 5 gets two rows; adding a criterion for a new measure needs that measure
                // inserted above, inside the identity_insert block, or the foreign key rejects the
                // row.
                pkgs.Add(new SqlPackage(
                    "insert into QualityCriteria([Criteria], QualityMeasureRecID, StartDate, EndDate, " +
                    "Inactive, EmailMessage, EmailSubject) " +
                    "values('VTE prophylaxis ordered for surgery patients', 5, '1/1/2009', '1/1/2015', " +
                    "0, '', '')"));
                pkgs.Add(new SqlPackage(
                    "insert into QualityCriteria([Criteria], QualityMeasureRecID, StartDate, EndDate, " +
                    "Inactive, EmailMessage, EmailSubject) " +
                    "values('VTE prophylaxis within 24 hours pre/post surgery', 5, '1/1/2009', '1/1/2015', " +
                    "0, '', '')"));
                // Measure 6 has this single criterion, the last data row before the version
                // update.
                pkgs.Add(new SqlPackage(
                    "insert into QualityCriteria([Criteria], QualityMeasureRecID, StartDate, EndDate, " +
                    "Inactive, EmailMessage, EmailSubject) " +
                    "values('Surgery Patients on a Beta Blocker Prior to Arrival Who Received a Beta Blocker " +
                    "During the Perioperative Period', 6, '1/1/2009', '1/1/2015', 0, '', '')"));

                //Update version in Params table.
                pkgs.Add(new SqlPackage(
                    "UPDATE Params SET Value1 = '20090601' WHERE ParameterName='VELLETRA_DB_VER'"));

                //Run transaction.
                dbAccess.ExecuteSQL(pkgs);

                //We are done. No errors.
                return true;
            }
            catch (Exception e)
            {
                // Only e.Message is logged, with the fixed source label and the version string in
                // the text, so the exception type and stack trace are not kept; the exception
                // stops here and the caller learns of the failure only through the false return.
                ErrorLog.LogError(errorLogFilePath, "CDI Monitor Database Update",
                    "The following error occurred while running database update 20090601:  " +
                    e.Message);
                // A false return does not say which statement failed or how many ran; the state
                // the database is left in depends on how ExecuteSQL handles the failure.
                return false;
            }
        }


        /// <summary>
        /// Updates database to version 20090602.
        /// </summary>
        public static bool Update20090602(
            DatabaseAccess dbAccess,
            String errorLogFilePath)
        {
            // Same try, log and return pattern as the previous step, with its own version string
            // in the log text.
            try
            {
                // Statements are again collected first and sent together by the single ExecuteSQL
                // call at the end of the try.
                ArrayList pkgs =
                    new ArrayList();

                //Update CDI tables.
                pkgs.Add(new SqlPackage(
                    "ALTER TABLE dbo.CDI ADD\tQualityConcurrentReviewDate datetime NULL, " +
                    "QualityConcurrentReviewerRecID int NULL, QualityRetroReviewDate datetime NULL, " +
                    "QualityRetroReviewerRecID int NULL, QualityFollowUpIndicator bit NULL, " +
                    "QualityNotes nvarchar(3000) NULL"));
                // CDIArchive receives the same six columns as CDI so the live and archive tables
                // match for these fields; all are nullable, so existing rows simply take NULL and
                // neither ALTER needs default values.
                pkgs.Add(new SqlPackage(
                    "ALTER TABLE dbo.CDIArchive ADD\tQualityConcurrentReviewDate datetime NULL, " +
                    "QualityConcurrentReviewerRecID int NULL, QualityRetroReviewDate datetime NULL, " +
                    "QualityRetroReviewerRecID int NULL, QualityFollowUpIndicator bit NULL, " +
                    "QualityNotes nvarchar(3000) NULL"));                

                //Add tables.
                pkgs.Add(new SqlPackage(
                    "CREATE TABLE dbo.QualityFollowUpReviews" +
                    "\t(RecID int NOT NULL IDENTITY (1, 1), CDIRecID int NOT NULL, " +
                    "QualityReviewerRecID int NULL, ReviewDate datetime NULL, " +
                    "ConcurrentReviewIndicator bit NULL)  ON [PRIMARY]"));
                // The live follow-up table numbers RecID by identity and requires CDIRecID, but no
                // foreign key is declared for CDIRecID or QualityReviewerRecID, so the database
                // does not check that they point at existing rows.
                pkgs.Add(new SqlPackage(
                    "ALTER TABLE dbo.QualityFollowUpReviews ADD CONSTRAINT " +
                    "PK_QualityFollowUpReviews PRIMARY KEY NONCLUSTERED (RecID)"));
                // The archive table declares RecID without IDENTITY, so each insert must supply
                // RecID itself, and the primary key added next rejects a second archive row with
                // the same RecID.
                pkgs.Add(new SqlPackage(
                    "CREATE TABLE dbo.QualityFollowUpReviewsArchive" +
                    "(RecID int NOT NULL, CDIRecID int NOT NULL, QualityReviewerRecID int NULL, " +
                    "ReviewDate datetime NULL, ConcurrentReviewIndicator bit NULL)  ON [PRIMARY]"));
                // The archive key is added after its table in the same way as the live table's
                // key.
                pkgs.Add(new SqlPackage(
                    "ALTER TABLE dbo.QualityFollowUpReviewsArchive ADD CONSTRAINT " +
                    "PK_QualityFollowUpReviewsArchive PRIMARY KEY NONCLUSTERED (RecID)")); ;
                // CDIRecID is the only required column; reviewer, physician and criterion are
                // nullable integer references with no declared foreign keys, alongside the
                // response and email fields.
                pkgs.Add(new SqlPackage(
                    "CREATE TABLE dbo.QualityQuery (" +
                    "RecID int NOT NULL IDENTITY (1, 1), " +
                    "CDIRecID int NOT NULL, " +
                    "QueryDate datetime NULL, " +
                    "QualityReviewerRecID int NULL, " +
                    "ConcurrentQueryIndicator bit NULL, " +
                    "PhysicianRecID int NULL, " +
                    "QualityCriteriaRecID int NULL, " +
                    "CriteriaNotMetIndicator bit NULL, " +
                    "Note varchar(400) NULL, " +
                    "Response varchar(50) NULL, " +
                    "ResponseDate datetime NULL, " +
                    "EmailDate datetime NULL, " +
                    "SentEmailMessage varchar(2056) NULL" +
                    ")  ON [PRIMARY]"));
                pkgs.Add(new SqlPackage(
                    "ALTER TABLE dbo.QualityQuery ADD CONSTRAINT " +
                    "PK_QualityQuery PRIMARY KEY NONCLUSTERED (RecID)"));
                // The archive layout differs from QualityQuery: it has no ConcurrentQueryIndicator
                // and sizes Note at 200 characters instead of 400, so moving rows from the live
                // table has to list columns explicitly and fit Note into the shorter column; RecID
                // again has no IDENTITY.
                pkgs.Add(new SqlPackage(
                    "CREATE TABLE dbo.QualityQueryArchive (" +
                    "RecID int NOT NULL, " +
                    "CDIRecID int NOT NULL, " +
                    "QueryDate datetime NULL, " +
                    "QualityReviewerRecID int NULL, " +
                    "PhysicianRecID int NULL, " +
                    "QualityCriteriaRecID int NULL, " +
                    "CriteriaNotMetIndicator bit NULL, " +
                    "Note varchar(200) NULL, " +
                    "Response varchar(50) NULL, " +
                    "ResponseDate datetime NULL, " +
                    "EmailDate datetime NULL, " +
                    "SentEmailMessage varchar(2056) NULL" +
                    ")  ON [PRIMARY]"));
                // As with the other archive table, this key makes RecID unique among archived
                // queries.
                pkgs.Add(new SqlPackage(
                    "ALTER TABLE dbo.QualityQueryArchive ADD CONSTRAINT " +
                    "PK_QualityQueryArchive PRIMARY KEY NONCLUSTERED (RecID)"));

                //Update version in Params table.
                pkgs.Add(new SqlPackage(
                    "UPDATE Params SET Value1 = '20090602' WHERE ParameterName='VELLETRA_DB_VER'"));

                //Run transaction.
                dbAccess.ExecuteSQL(pkgs);

                //We are done. No errors.
                return true;
            }
            catch (Exception e)
            {
                // Logged and swallowed the same way as in the first step; the caller only sees
                // false.
                ErrorLog.LogError(errorLogFilePath, "CDI Monitor Database Update",
                    "The following error occurred while running database update 20090602:  " +
                    e.Message);
                return false;
            }
        }


        /// <summary>
        /// Updates database to version 20090812.
        /// </summary>
        public static bool Update20090812(
            DatabaseAccess dbAccess,
            String errorLogFilePath)
        {
            // Same pattern again, except that some statements are included only for certain
            // database types.
            try
            {
                // The list's contents vary with GetDatabaseType, which is called once for each
                // conditional block below.
                ArrayList pkgs =
                    new ArrayList();

                //Add report folder.
                if(dbAccess.GetDatabaseType() == DatabaseType.SQLServer)
                {
                    // On SQL Server the folder's explicit RecID 8 needs identity_insert; for any
                    // other database type this ON/OFF pair is left out of the list and the insert
                    // is sent with RecID as given.
                    pkgs.Add(new SqlPackage(
                        "SET IDENTITY_INSERT ReportFolders ON"));
                }
                // Folder RecID 8 is fixed because report 41 below, and the three reports added in
                // Update20090813, name it literally in ReportFolderRecID.
                pkgs.Add(new SqlPackage(
                    "INSERT INTO ReportFolders(RecID, [Name]) VALUES(8, 'Quality Measure')"));
                if (dbAccess.GetDatabaseType() == DatabaseType.SQLServer)
                {
                    pkgs.Add(new SqlPackage(
                        "SET IDENTITY_INSERT ReportFolders OFF"));
                }

                //Add reports.
                pkgs.Add(new SqlPackage(
                    "SET IDENTITY_INSERT Reports ON"));
                // Report 41 is inserted with a fixed RecID because its four parameters below carry
                // 41 as ReportRecID; the ON/OFF pair around it is added without checking the
                // database type.
                pkgs.Add(new SqlPackage(
                    "INSERT INTO Reports (RecID, [Name], FileName, ReportFolderRecID) VALUES " +
                    "(41, 'Quality Measure Follow-up', 'QualityMeasureFollowUp.rpt', 8)"));
                // Reports must be switched off before ReportParameters is switched on, since SQL
                // Server refuses identity_insert ON for a second table in the same session.
                pkgs.Add(new SqlPackage(
                    "SET IDENTITY_INSERT Reports OFF"));

                //Add report parameters.
                if (dbAccess.GetDatabaseType() == DatabaseType.SQLServer)
                {
                    pkgs.Add(new SqlPackage(
                        "SET IDENTITY_INSERT ReportParameters ON"));
                }
                // Parameter RecIDs 120 to 123 are fixed because the option rows below point at
                // them: 120 ('Date Type') gets four date choices and 123 ('Sort By') three sort
                // choices, while 121 and 122 are plain DateTime values with no options.
                pkgs.Add(new SqlPackage(
                    "INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) " +
                    "VALUES(120, 41, 'Date Type', 'DateType', 'RadioButton')"));
                pkgs.Add(new SqlPackage(
                    "INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) " +
                    "VALUES(121, 41, 'Start Date', 'StartDate', 'DateTime')"));
                pkgs.Add(new SqlPackage(
                    "INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) " +
                    "VALUES(122, 41, 'End Date', 'EndDate', 'DateTime')"));
                pkgs.Add(new SqlPackage(
                    "INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) " +
                    "VALUES(123, 41, 'Sort By', 'SortBy', 'RadioButton')"));
                if (dbAccess.GetDatabaseType() == DatabaseType.SQLServer)
                {
                    // Turned off before the option inserts, which leave RecID out and let the
                    // table number those rows.
                    pkgs.Add(new SqlPackage(
                        "SET IDENTITY_INSERT ReportParameters OFF"));
                }

                //Add report parameter options.
                pkgs.Add(new SqlPackage(
                    "INSERT INTO ReportParameterOptions([Name], CrystalName, ReportParameterRecID) " +
                    "VALUES('Admit Date', 'AdmitDate', 120)"));
                // Options attach to their parameter through ReportParameterRecID; Name holds the
                // display text and CrystalName the same words with spaces removed, for example
                // 'Discharge Date' and 'DischargeDate'.
                pkgs.Add(new SqlPackage(
                    "INSERT INTO ReportParameterOptions([Name], CrystalName, ReportParameterRecID) " +
                    "VALUES('Discharge Date', 'DischargeDate', 120)"));
                pkgs.Add(new SqlPackage(
                    "INSERT INTO ReportParameterOptions([Name], CrystalName, ReportParameterRecID) " +
                    "VALUES('Concurrent Review Date', 'ConcurrentReviewDate', 120)"));
                pkgs.Add(new SqlPackage(
                    "INSERT INTO ReportParameterOptions([Name], CrystalName, ReportParameterRecID) " +
                    "VALUES('Retrospective Review Date', 'RetrospectiveReviewDate', 120)"));
                // This and the next two options belong to parameter 123, so changing that
                // parameter's RecID above means changing all three values here as well.
                pkgs.Add(new SqlPackage(
                    "INSERT INTO ReportParameterOptions([Name], CrystalName, ReportParameterRecID) " +
                    "VALUES('Concurrent Quality Reviewer', 'ConcurrentQualityReviewer', 123)"));
                pkgs.Add(new SqlPackage(
                    "INSERT INTO ReportParameterOptions([Name], CrystalName, ReportParameterRecID) " +
                    "VALUES('Retrospective Quality Reviewer', 'RetrospectiveQualityReviewer', 123)"));
                pkgs.Add(new SqlPackage(
                    "INSERT INTO ReportParameterOptions([Name], CrystalName, ReportParameterRecID) " +
                    "VALUES('Patient Care Unit', 'PatientCareUnit', 123)"));
                if (dbAccess.GetDatabaseType() == DatabaseType.SQLServer)
                {
                    pkgs.Add(new SqlPackage(
                        "SET IDENTITY_INSERT ReportParameterOptions OFF"));
                }

                //Update version in Params table.
                pkgs.Add(new SqlPackage(
                    "UPDATE Params SET Value1 = '20090812' WHERE ParameterName='VELLETRA_DB_VER'"));

                //Run transaction.
                dbAccess.ExecuteSQL(pkgs);

                //We are done. No errors.
                return true;
            }
            catch (Exception e)
            {
                // Logged and swallowed as in the earlier steps, with this step's version string in
                // the message.
                ErrorLog.LogError(errorLogFilePath, "CDI Monitor Database Update",
                    "The following error occurred while running database update 20090812:  " +
                    e.Message);
                return false;
            }
        }


        /// <summary>
        /// Updates database to version 20090813.
        /// </summary>
        public static bool Update20090813(
            DatabaseAccess dbAccess,
            String errorLogFilePath)
        {
            // Same pattern; this step adds to the report folder and parameter tables filled by the
            // previous step.
            try
            {
                // All statements for this step are gathered here before the single ExecuteSQL
                // call.
                ArrayList pkgs =
                    new ArrayList();

                // Reports again gets an ON/OFF pair added for every database type, around three
                // inserts with fixed RecIDs.
                pkgs.Add(new SqlPackage(
                    "SET IDENTITY_INSERT Reports ON"));
                // All three reports go into folder 8, so this step only works after Update20090812
                // has inserted that folder; RecIDs 40, 42 and 43 sit on either side of the 41 used
                // there and must not repeat it.
                pkgs.Add(new SqlPackage(
                    "INSERT INTO Reports (RecID, [Name], FileName, ReportFolderRecID) VALUES " +
                    "(40, 'Quality Measure Form', 'QualityMeasureForm.rpt', 8)"));
                pkgs.Add(new SqlPackage(
                    "INSERT INTO Reports (RecID, [Name], FileName, ReportFolderRecID) VALUES " +
                    "(42, 'Quality Measure Dashboard', 'QualityMeasureDashboard.rpt', 8)"));
                pkgs.Add(new SqlPackage(
                    "INSERT INTO Reports (RecID, [Name], FileName, ReportFolderRecID) VALUES " +
                    "(43, 'Quality Measure Query Status', 'QualityMeasureQueryStatus.rpt', 8)"));
                pkgs.Add(new SqlPackage(
                    "SET IDENTITY_INSERT Reports OFF"));

                // As in the previous step, ReportParameters identity_insert is toggled only when
                // GetDatabaseType reports SQL Server.
                if (dbAccess.GetDatabaseType() == DatabaseType.SQLServer)
                {
                    pkgs.Add(new SqlPackage(
                        "SET IDENTITY_INSERT ReportParameters ON"));
                }
                // Report 42 gets only an admit date range, parameters 125 and 126, and these reuse
                // the CrystalName values StartDate and EndDate that report 41's parameters also
                // use, so CrystalName values repeat across reports.
                pkgs.Add(new SqlPackage(
                    "INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) " +
                    "VALUES(125, 42, 'Admit Start Date', 'StartDate', 'DateTime')"));
                pkgs.Add(new SqlPackage(
                    "INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) " +
                    "VALUES(126, 42, 'Admit End Date', 'EndDate', 'DateTime')"));
                // Because RecID is explicit, the position of 124 in the list does not affect
                // numbering; it is the date-type choice for report 43 and receives four options
                // below.
                pkgs.Add(new SqlPackage(
                    "INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) " +
                    "VALUES(124, 43, 'Date Type', 'DateType', 'RadioButton')"));
                pkgs.Add(new SqlPackage(
                    "INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) " +
                    "VALUES(127, 43, 'Start Date', 'StartDate', 'DateTime')"));
                pkgs.Add(new SqlPackage(
                    "INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) " +
                    "VALUES(128, 43, 'End Date', 'EndDate', 'DateTime')"));
                pkgs.Add(new SqlPackage(
                    "INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) " +
                    "VALUES(129, 43, 'Sort By', 'SortBy', 'RadioButton')"));
                // The four 'Include' parameters, 130 to 133, use DataType 'Boolean' and get no
                // option rows, unlike the RadioButton parameters 124 and 129.
                pkgs.Add(new SqlPackage(
                    "INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) " +
                    "VALUES(130, 43, 'Include Awaiting', 'Awaiting', 'Boolean')"));
                pkgs.Add(new SqlPackage(
                    "INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) " +
                    "VALUES(131, 43, 'Include Documentation Updated', 'DocumentationUpdated', 'Boolean')"));
                pkgs.Add(new SqlPackage(
                    "INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) " +
                    "VALUES(132, 43, 'Include Documentation Not Updated', 'DocumentationNotUpdated', " +
                    "'Boolean')"));
                pkgs.Add(new SqlPackage(
                    "INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) " +
                    "VALUES(133, 43, 'Include No Response', 'NoResponse', 'Boolean')"));
                if (dbAccess.GetDatabaseType() == DatabaseType.SQLServer)
                {
                    pkgs.Add(new SqlPackage(
                        "SET IDENTITY_INSERT ReportParameters OFF"));
                }

                // The options for 124 repeat the four date choices given to parameter 120 in the
                // previous step, as separate rows tied to the new parameter.
                pkgs.Add(new SqlPackage(
                    "INSERT INTO ReportParameterOptions([Name], CrystalName, ReportParameterRecID) " +
                    "VALUES('Admit Date', 'AdmitDate', 124)"));
                pkgs.Add(new SqlPackage(
                    "INSERT INTO ReportParameterOptions([Name], CrystalName, ReportParameterRecID) " +
                    "VALUES('Discharge Date', 'DischargeDate', 124)"));
                pkgs.Add(new SqlPackage(
                    "INSERT INTO ReportParameterOptions([Name], CrystalName, ReportParameterRecID) " +
                    "VALUES('Concurrent Review Date', 'ConcurrentReviewDate', 124)"));
                pkgs.Add(new SqlPackage(
                    "INSERT INTO ReportParameterOptions([Name], CrystalName, ReportParameterRecID) " +
                    "VALUES('Retrospective Review Date', 'RetrospectiveReviewDate', 124)"));
                // Parameter 129 gets two sort choices, against three for parameter 123 in the
                // previous step: a single 'Quality Reviewer' option stands in place of the
                // concurrent and retrospective pair.
                pkgs.Add(new SqlPackage(
                    "INSERT INTO ReportParameterOptions([Name], CrystalName, ReportParameterRecID) " +
                    "VALUES('Quality Reviewer', 'QualityReviewer', 129)"));
                pkgs.Add(new SqlPackage(
                    "INSERT INTO ReportParameterOptions([Name], CrystalName, ReportParameterRecID) " +
                    "VALUES('Patient Care Unit', 'PatientCareUnit', 129)"));
                if (dbAccess.GetDatabaseType() == DatabaseType.SQLServer)
                {
                    pkgs.Add(new SqlPackage(
                        "SET IDENTITY_INSERT ReportParameterOptions OFF"));
                }

                //Update version in Params table.
                pkgs.Add(new SqlPackage(
                    "UPDATE Params SET Value1 = '20090813' WHERE ParameterName='VELLETRA_DB_VER'"));

                //Run transaction.
                dbAccess.ExecuteSQL(pkgs);

                //We are done. No errors.
                return true;
            }
            catch (Exception e)
            {
                // Logged and swallowed the same way as the other steps.
                ErrorLog.LogError(errorLogFilePath, "CDI Monitor Database Update",
                    "The following error occurred while running database update 20090813:  " +
                    e.Message);
                return false;
            }
        }


        /// <summary>
        /// Updates database to version 20090914.
        /// </summary>
        public static bool Update20090914(
            DatabaseAccess dbAccess,
            String errorLogFilePath)
        {
            // Unlike the other steps, this try also covers a read from the database that decides
            // what the list contains.
            try
            {
                // The list ends up with either two statements or one, depending on the count read
                // below.
                ArrayList pkgs =
                    new ArrayList();

                // ExecuteScalar runs at once, before anything in the list, and returns the count
                // as a string, so the check below compares text rather than a number.
                String sTemp =
                    dbAccess.ExecuteScalar(
                    "select count(*) from DRGSystem where DRGSystemName = 'CMS Version 27'");

                // Only the exact text "0" adds the insert; any other result, such as "1" when the
                // row already exists, leaves the list with just the version update, so running
                // this step again does not add a second row with that name.
                if (sTemp == "0")
                {
                    // The new DRG system row sets CDIMonitorDRGSet to 1 and APRSeverityIndicator
                    // to 0 and gives no RecID.
                    pkgs.Add(new SqlPackage(
                        "insert into DRGSystem (DRGSystemName, CDIMonitorDRGSet, APRSeverityIndicator) " +
                        "values ('CMS Version 27', 1, 0)"));
                }

                //Update version in Params table.
                pkgs.Add(new SqlPackage(
                    "UPDATE Params SET Value1 = '20090914' WHERE ParameterName='VELLETRA_DB_VER'"));

                //Run transaction.
                dbAccess.ExecuteSQL(pkgs);

                //We are done. No errors.
                return true;
            }
            catch (Exception e)
            {
                // The failure of either the count query or ExecuteSQL ends here, is logged with
                // this step's version string, and is turned into false.
                ErrorLog.LogError(errorLogFilePath, "CDI Monitor Database Update",
                    "The following error occurred while running database update 20090914:  " +
                    e.Message);
                // Because the count runs outside the list, a false here may come from the read
                // before any change was sent.
                return false;
            }
        }
    }
}
