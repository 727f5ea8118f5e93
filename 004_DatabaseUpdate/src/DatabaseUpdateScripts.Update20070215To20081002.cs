/*
 * Runs a series of dated schema and data update steps against the SQL Server database. Each step
 * queues SQL statements as SqlPackage items in an ArrayList, adds a final UPDATE that sets the
 * Params row VELLETRA_DB_VER to its own date stamp, and passes the whole list to
 * dbAccess.ExecuteSQL in a single call. Seed rows come from pipe-delimited strings returned by
 * helper data classes; these are split and formatted into INSERT statements. Some steps first
 * query for existing rows and skip the inserts when data is already present, while others run
 * unconditionally. Any exception is written to the error log with the step's date and turns into a
 * false return; otherwise the step returns true.
 */
namespace DatabaseUpdate
{
    using System;
    using System.Collections;
    using VELLETRA.Data;
    using VELLETRA;

    partial class DatabaseUpdateScripts
    {
        #region Database Update Methods
        /// <summary>
        /// Finalizes the process of updating the APR DRG Weights and RW
        /// </summary>
        /// <param name="dbAccess">Database access layer object to execute against a Sql Server Database</param>
        /// <param name="errorLogFilePath">File path to the Error Log</param>
        /// <returns>True - Database updated succeeded.  False - Database update failed.</returns>
        public static bool Update20070215(VELLETRA.Data.DatabaseAccess dbAccess, string errorLogFilePath)
        {
            ArrayList arlDBUpdater;
            ArrayList aclDataSets;
            string[] strDataSet;
            bool blnReturned;
            try
            {
                // Statements are only collected here; nothing reaches the database until
                // ExecuteSQL runs at the end of the try block.
                arlDBUpdater = new ArrayList();
                // Closes the version 21 APR weights with an end date before the version 22 rows
                // below are added.
                arlDBUpdater.Add(new SqlPackage("UPDATE Weights_APR SET End_Date = '6/30/2006' WHERE Version='21'"));

                // Each entry is a pipe-delimited string whose first four fields map to
                // Description, RW, DRG and Severity in that order.
                aclDataSets = DataUpdateWeightsSeverity22.GetSeverity2007UpdatedWeights();
                foreach (string dataSet in aclDataSets)
                {
                    // An entry with fewer than four fields makes the indexing below throw
                    // IndexOutOfRangeException, which the catch turns into a false return.
                    strDataSet = dataSet.Split("|".ToCharArray());
                    // The RW, DRG and Severity fields go into the SQL unquoted, so they must be
                    // numeric text; for example "Name|0.85|12|3" becomes Values('Name', 0.85, 12,
                    // 3, '22', '7/1/2006', '1/1/2010', 0).
                    arlDBUpdater.Add(new SqlPackage(
                        String.Format("INSERT INTO Weights_APR([Description], RW, DRG, Severity, Version, Effective_Date, End_Date, Inactive) " +
                        "Values('{0}', {1}, {2}, {3}, '22', '7/1/2006', '1/1/2010', 0)", strDataSet[0].ToString(), strDataSet[1].ToString(), strDataSet[2].ToString(), strDataSet[3].ToString())));
                }
                // The version stamp is the last statement queued, after every other change in the
                // batch.
                arlDBUpdater.Add(new SqlPackage("UPDATE Params SET Value1 = '20070215' WHERE ParameterName='VELLETRA_DB_VER'"));

                // The whole batch is sent in one call; a failure in any statement surfaces as an
                // exception and the method returns false.
                dbAccess.ExecuteSQL(arlDBUpdater);
                blnReturned = true;
            }
            catch (Exception ex)
            {
                // The message carries the step's date so the log shows which update failed.
                ErrorLog.LogError(errorLogFilePath, "CDI Monitor Database Update", "The following error occurred while running database update 20070215:  " + ex.Message);
                blnReturned = false;
            }
            return blnReturned;
        }

        /// <summary>
        /// Finalizes the process of updating the
        /// CMS DRG Weights and RW
        /// </summary>
        /// <param name="dbAccess">Database access layer object to execute against a Sql Server Database</param>
        /// <param name="errorLogFilePath">File path to the Error Log</param>
        /// <returns>True - Database updated succeeded.  False - Database update failed.</returns>
        public static bool Update20070915(VELLETRA.Data.DatabaseAccess dbAccess, string errorLogFilePath)
        {
            ArrayList arlDBUpdater;
            ArrayList aclDataSets;
            string[] strDataSet;
            bool blnReturned;
            try
            {
                arlDBUpdater = new ArrayList();

                // ExecuteScalar's result is compared with the string "0". The version 25 CMS
                // weights are queued only when no version 25 rows exist, so running the step again
                // does not insert them twice.
                if (dbAccess.ExecuteScalar("SELECT COUNT(RecID) FROM Weight WHERE Version = '25'") == "0")
                {
                    aclDataSets = DatabaseUpdateWeightsCMSVersion25.GetCMSVersion25UpdatedWeights();
                    foreach (string dataSet in aclDataSets)
                    {
                        // Only fields 3 through 8 of each entry are used (DRG, MDC, Medical,
                        // Surgical, Description, RW); fields 0 to 2 are ignored.
                        strDataSet = dataSet.Split("|".ToCharArray());
                        // Fields 5 and 6 pass through dbAccess.FormatBool before going into the
                        // Medical and Surgical columns. PotentialDRG is always an empty string and
                        // PotentialRW is always 0.
                        arlDBUpdater.Add(new SqlPackage(
                            String.Format("INSERT INTO Weight(EffectiveDate, EndDate, [Version], DRG, MDC, Medical, Surgical, [Description], RW, PotentialDRG, PotentialRW, Inactive) VALUES ('10/1/2007', '9/30/2008', '25', '{0}', '{1}', {2}, {3}, '{4}', {5}, '', 0, 0)",
                            strDataSet[3], strDataSet[4], dbAccess.FormatBool(strDataSet[5]), dbAccess.FormatBool(strDataSet[6]), strDataSet[7], strDataSet[8])));
                    }
                }

                // Turning IDENTITY_INSERT on lets the fixed RecIDs 100 to 103 be written
                // explicitly. SQL Server allows this on only one table per session at a time, so
                // it must be switched off again at the end of the block.
                arlDBUpdater.Add(new SqlPackage("SET IDENTITY_INSERT ReportParameters ON"));
                // Unlike the weight inserts, these report parameter rows are not guarded by an
                // existence check.
                arlDBUpdater.Add(new SqlPackage("INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) VALUES(100, 1, 'Include Incomplete Records', 'IncludeIncompleteRecords', 'Boolean')"));
                arlDBUpdater.Add(new SqlPackage("INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) VALUES(101, 5, 'Include Incomplete Records', 'IncludeIncompleteRecords', 'Boolean')"));
                arlDBUpdater.Add(new SqlPackage("INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) VALUES(102, 7, 'Include Incomplete Records', 'IncludeIncompleteRecords', 'Boolean')"));
                // C# does not treat && inside a string literal as an operator, so two ampersands
                // are stored in the Name column.
                arlDBUpdater.Add(new SqlPackage("INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) VALUES(103, 29, 'Ignore Missing Coder && Coder DRG', 'IgnoreMissingCoder', 'Boolean')"));
                arlDBUpdater.Add(new SqlPackage("SET IDENTITY_INSERT ReportParameters OFF"));

                arlDBUpdater.Add(new SqlPackage("UPDATE Params SET Value1 = '20070915' WHERE ParameterName='VELLETRA_DB_VER'"));

                dbAccess.ExecuteSQL(arlDBUpdater);
                blnReturned = true;
            }
            catch (Exception ex)
            {
                ErrorLog.LogError(errorLogFilePath, "CDI Monitor Database Update", "The following error occurred while running database update 20070915:  " + ex.Message);
                blnReturned = false;
            }
            return blnReturned;
        }

        /// <summary>
        /// Finalizes the process of updating the
        /// APR DRG Weights and RW
        /// </summary>
        /// <param name="dbAccess">Database access layer object to execute against a Sql Server Database</param>
        /// <param name="errorLogFilePath">File path to the Error Log</param>
        /// <returns>True - Database updated succeeded.  False - Database update failed.</returns>
        public static bool Update20071220(VELLETRA.Data.DatabaseAccess dbAccess, string errorLogFilePath)
        {
            ArrayList arlDBUpdater;
            ArrayList aclDataSets;
            string[] strDataSet;
            bool blnReturned;
            try
            {
                arlDBUpdater = new ArrayList();

                // Everything inside this block, including the end-dating of version 22, is skipped
                // once version 23 rows exist, so a rerun leaves the existing data as it is.
                if (dbAccess.ExecuteScalar("SELECT COUNT(RecID) FROM Weights_APR WHERE Version = '23'") == "0")
                {
                    // Version 22 is end-dated just before version 23 takes effect on 7/1/2007.
                    arlDBUpdater.Add(new SqlPackage("UPDATE weights_apr SET End_Date = '6/30/2007' WHERE Version = '22'"));

                    aclDataSets = DataSeedAPR2008.getAPRVersion23();
                    foreach (string dataSet in aclDataSets)
                    {
                        // The field order differs from the 20070215 step: field 0 is DRG, 1 is
                        // Severity, 2 is Description and 3 is RW. DRG is inserted here as a quoted
                        // string.
                        strDataSet = dataSet.Split("|".ToCharArray());
                        arlDBUpdater.Add(new SqlPackage(
                            String.Format("INSERT INTO Weights_APR ([Description], RW, DRG, Severity, Version, Effective_Date, End_Date, Inactive) " +
                            "VALUES ('{0}', {1}, '{2}', {3}, '23', '7/1/2007', '1/1/2010', 0)", 
                            strDataSet[2], strDataSet[3], strDataSet[0], strDataSet[1])));
                    }
                }

                arlDBUpdater.Add(new SqlPackage("UPDATE Params SET Value1 = '20071220' WHERE ParameterName='VELLETRA_DB_VER'"));

                dbAccess.ExecuteSQL(arlDBUpdater);
                blnReturned = true;
            }
            catch (Exception ex)
            {
                ErrorLog.LogError(errorLogFilePath, "CDI Monitor Database Update", "The following error occurred while running database update 20071220:  " + ex.Message);
                blnReturned = false;
            }
            return blnReturned;
        }

        /// <summary>
        /// Widens the patient care unit name column and moves any temporary names into it
        /// </summary>
        /// <param name="dbAccess">Database access layer object to execute against a Sql Server Database</param>
        /// <param name="errorLogFilePath">File path to the Error Log</param>
        /// <returns>True - Database updated succeeded.  False - Database update failed.</returns>
        public static bool Update20080920(VELLETRA.Data.DatabaseAccess dbAccess, string errorLogFilePath)
        {
            try
            {
                ArrayList arlDBUpdater = new ArrayList();
                // This ALTER runs immediately rather than through the batch, so the wider column
                // stays in place even if the later batch fails.
                dbAccess.ExecuteSQL("alter table PatientCareUnit alter column [Name] VARCHAR(50)");
                try
                {
                    // This acts as a probe: if the TempName column does not exist, the query
                    // throws, the empty catch swallows the error, and the copy and drop below are
                    // not queued.
                    dbAccess.ExecuteScalar("select count([TempName]) from PatientCareUnit");
                    // Non-empty temporary names are copied into Name before the column is dropped.
                    // Reversing these two statements would lose the values.
                    arlDBUpdater.Add(new SqlPackage("update PatientCareUnit set [Name] = [TempName] where [TempName] <> '' and [TempName] is not null"));
                    arlDBUpdater.Add(new SqlPackage("alter table PatientCareUnit drop column [TempName]"));
                }
                catch (Exception)
                {
                }
                // The version stamp is written whether or not the TempName column existed.
                arlDBUpdater.Add(new SqlPackage("UPDATE Params SET Value1 = '20080920' WHERE ParameterName='VELLETRA_DB_VER'"));
                dbAccess.ExecuteSQL(arlDBUpdater);
                return true;
            }
            catch (Exception ex)
            {
                ErrorLog.LogError(errorLogFilePath, "CDI Monitor Database Update", "The following error occurred while running database update 20080920:  " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Updates the Data Base to 20081001 by creating the DRG system and DRG tables
        /// </summary>
        /// <param name="dbAccess">Database access layer object to execute against a Sql Server Database</param>
        /// <param name="errorLogFilePath">File path to the Error Log</param>
        /// <returns>True - Database updated succeeded.  False - Database update failed.</returns>
        public static bool Update20081001(VELLETRA.Data.DatabaseAccess dbAccess, string errorLogFilePath)
        {
            try
            {
                ArrayList arlDBUpdater = new ArrayList();
                // DRGSystem holds one row per DRG grouping, with two bit flags for each system.
                arlDBUpdater.Add(new SqlPackage("CREATE TABLE dbo.DRGSystem(RecID int NOT NULL IDENTITY (1, 1), DRGSystemName varchar(250) NOT NULL, CDIMonitorDRGSet bit NOT NULL, APRSeverityIndicator bit NOT NULL )  ON [PRIMARY]"));
                // The primary key has to exist before the foreign key added below can reference
                // DRGSystem.RecID.
                arlDBUpdater.Add(new SqlPackage("ALTER TABLE dbo.DRGSystem ADD CONSTRAINT PK_DRGSystem PRIMARY KEY NONCLUSTERED (RecID)"));
                // Names are unique, so inserting a DRG system name twice fails.
                arlDBUpdater.Add(new SqlPackage("CREATE UNIQUE NONCLUSTERED INDEX IX_DRGSystem ON dbo.DRGSystem (DRGSystemName)"));
                // DRG rows carry their system's RecID in DRGSystemID, plus a DRG code, SOI,
                // description and RW.
                arlDBUpdater.Add(new SqlPackage("CREATE TABLE dbo.DRG (RecID int NOT NULL IDENTITY(1, 1), DRGSystemID int NOT NULL, DRG varchar(50) NOT NULL, SOI int NOT NULL, Description varchar(250) NOT NULL, RW float(53) NOT NULL)  ON [PRIMARY]"));
                arlDBUpdater.Add(new SqlPackage("ALTER TABLE dbo.DRG ADD CONSTRAINT PK_DRG PRIMARY KEY CLUSTERED (RecID)"));
                // Within one system, each combination of DRG code and SOI can appear only once.
                arlDBUpdater.Add(new SqlPackage("CREATE UNIQUE NONCLUSTERED INDEX IX_DRG ON dbo.DRG (DRGSystemID, DRG, SOI)"));
                // With cascade enabled, deleting or renumbering a DRGSystem row deletes or updates
                // its DRG rows as well.
                arlDBUpdater.Add(new SqlPackage("ALTER TABLE dbo.DRG ADD CONSTRAINT FK_DRGSystem_DRG FOREIGN KEY (DRGSystemID) REFERENCES dbo.DRGSystem (RecID) ON UPDATE  CASCADE ON DELETE  CASCADE "));
                arlDBUpdater.Add(new SqlPackage("UPDATE Params SET Value1 = '20081001' WHERE ParameterName='VELLETRA_DB_VER'"));
                dbAccess.ExecuteSQL(arlDBUpdater);
                return true;
            }
            catch (Exception ex)
            {
                ErrorLog.LogError(errorLogFilePath, "CDI Monitor Database Update", "The following error occurred while running database update 20081001:  " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Left-pads existing DRG codes in CDI to three characters, seeds DRGSystem with fixed IDs,
        /// fills the DRG table from GetDRGDataSets, adds a default insurance row with RecID 0, and
        /// stamps version 20081002. The DRG inserts rely on the DRGSystem rows being queued ahead
        /// of them in the same batch.
        /// </summary>
        public static bool Update20081002(VELLETRA.Data.DatabaseAccess dbAccess, string errorLogFilePath)
        {
            ArrayList arlDBUpdater;
            ArrayList aclDataSets;
            string[] strDataSet;
            bool blnReturned;
            try
            {
                arlDBUpdater = new ArrayList();

                // Codes of length 1 get two zeros and codes of length 2 get one, so "5" becomes
                // "005" and "42" becomes "042". A padded single-digit code is then three
                // characters long and is not touched again by the next statement.
                arlDBUpdater.Add(new SqlPackage("update CDI set DRGInitial = '00' + DRGInitial where LEN(DRGInitial) = 1"));
                arlDBUpdater.Add(new SqlPackage("update CDI set DRGInitial = '0' + DRGInitial where LEN(DRGInitial) = 2"));

                arlDBUpdater.Add(new SqlPackage("update CDI set DRGCoder = '00' + DRGCoder where LEN(DRGCoder) = 1"));
                arlDBUpdater.Add(new SqlPackage("update CDI set DRGCoder = '0' + DRGCoder where LEN(DRGCoder) = 2"));

                arlDBUpdater.Add(new SqlPackage("update CDI set DRGFinal = '00' + DRGFinal where LEN(DRGFinal) = 1"));
                arlDBUpdater.Add(new SqlPackage("update CDI set DRGFinal = '0' + DRGFinal where LEN(DRGFinal) = 2"));

                arlDBUpdater.Add(new SqlPackage("update CDI set DRGCDS = '00' + DRGCDS where LEN(DRGCDS) = 1"));
                arlDBUpdater.Add(new SqlPackage("update CDI set DRGCDS = '0' + DRGCDS where LEN(DRGCDS) = 2"));

                arlDBUpdater.Add(new SqlPackage("update CDI set DRGPayment = '00' + DRGPayment where LEN(DRGPayment) = 1"));
                arlDBUpdater.Add(new SqlPackage("update CDI set DRGPayment = '0' + DRGPayment where LEN(DRGPayment) = 2"));

                // Fixed RecIDs are inserted so that the numeric first field of each DRG data entry
                // points to the intended system.
                arlDBUpdater.Add(new SqlPackage("set identity_insert DRGSystem on"));
                arlDBUpdater.Add(new SqlPackage("insert into DRGSystem(RecID, DRGSystemName, CDIMonitorDRGSet, APRSeverityIndicator) values (1, 'CMS Version 18', 1, 0)"));
                arlDBUpdater.Add(new SqlPackage("insert into DRGSystem(RecID, DRGSystemName, CDIMonitorDRGSet, APRSeverityIndicator) values (2, 'CMS Version 19', 1, 0)"));
                arlDBUpdater.Add(new SqlPackage("insert into DRGSystem(RecID, DRGSystemName, CDIMonitorDRGSet, APRSeverityIndicator) values (3, 'CMS Version 20', 1, 0)"));
                arlDBUpdater.Add(new SqlPackage("insert into DRGSystem(RecID, DRGSystemName, CDIMonitorDRGSet, APRSeverityIndicator) values (4, 'CMS Version 21', 1, 0)"));
                arlDBUpdater.Add(new SqlPackage("insert into DRGSystem(RecID, DRGSystemName, CDIMonitorDRGSet, APRSeverityIndicator) values (5, 'CMS Version 22', 1, 0)"));
                arlDBUpdater.Add(new SqlPackage("insert into DRGSystem(RecID, DRGSystemName, CDIMonitorDRGSet, APRSeverityIndicator) values (6, 'CMS Version 23', 1, 0)"));
                arlDBUpdater.Add(new SqlPackage("insert into DRGSystem(RecID, DRGSystemName, CDIMonitorDRGSet, APRSeverityIndicator) values (7, 'CMS Version 24', 1, 0)"));
                arlDBUpdater.Add(new SqlPackage("insert into DRGSystem(RecID, DRGSystemName, CDIMonitorDRGSet, APRSeverityIndicator) values (8, 'CMS Version 25', 1, 0)"));
                arlDBUpdater.Add(new SqlPackage("insert into DRGSystem(RecID, DRGSystemName, CDIMonitorDRGSet, APRSeverityIndicator) values (9, 'CMS Version 26', 1, 0)"));
                // The HSCRC APR systems are the only rows with APRSeverityIndicator set to 1;
                // every row sets CDIMonitorDRGSet to 1.
                arlDBUpdater.Add(new SqlPackage("insert into DRGSystem(RecID, DRGSystemName, CDIMonitorDRGSet, APRSeverityIndicator) values (10, 'HSCRC APR 7/2003-6/2004', 1, 1)"));
                arlDBUpdater.Add(new SqlPackage("insert into DRGSystem(RecID, DRGSystemName, CDIMonitorDRGSet, APRSeverityIndicator) values (11, 'HSCRC APR 7/2004-6/2005', 1, 1)"));
                arlDBUpdater.Add(new SqlPackage("insert into DRGSystem(RecID, DRGSystemName, CDIMonitorDRGSet, APRSeverityIndicator) values (12, 'HSCRC APR 7/2005-6/2006', 1, 1)"));
                arlDBUpdater.Add(new SqlPackage("insert into DRGSystem(RecID, DRGSystemName, CDIMonitorDRGSet, APRSeverityIndicator) values (13, 'HSCRC APR 7/2006-6/2007', 1, 1)"));
                arlDBUpdater.Add(new SqlPackage("insert into DRGSystem(RecID, DRGSystemName, CDIMonitorDRGSet, APRSeverityIndicator) values (14, 'HSCRC APR 7/2007-6/2008', 1, 1)"));
                arlDBUpdater.Add(new SqlPackage("insert into DRGSystem(RecID, DRGSystemName, CDIMonitorDRGSet, APRSeverityIndicator) values (15, 'NY All Payor 1/2000-12/2005', 1, 0)"));
                arlDBUpdater.Add(new SqlPackage("insert into DRGSystem(RecID, DRGSystemName, CDIMonitorDRGSet, APRSeverityIndicator) values (16, 'NY All Payor 1/2006-12/2007', 1, 0)"));
                arlDBUpdater.Add(new SqlPackage("insert into DRGSystem(RecID, DRGSystemName, CDIMonitorDRGSet, APRSeverityIndicator) values (17, 'NY All Payor 1/2008-6/2008', 1, 0)"));
                arlDBUpdater.Add(new SqlPackage("insert into DRGSystem(RecID, DRGSystemName, CDIMonitorDRGSet, APRSeverityIndicator) values (18, 'NY All Payor 7/2008-12/2008', 1, 0)"));
                arlDBUpdater.Add(new SqlPackage("insert into DRGSystem(RecID, DRGSystemName, CDIMonitorDRGSet, APRSeverityIndicator) values (19, 'MA All Payor', 1, 0)"));
                arlDBUpdater.Add(new SqlPackage("insert into DRGSystem(RecID, DRGSystemName, CDIMonitorDRGSet, APRSeverityIndicator) values (20, 'NY All Payor 1/2009-12/2009', 1, 0)"));
                // The IDs jump from 20 to 30, so RecIDs 21 to 29 are left unused by this seed.
                arlDBUpdater.Add(new SqlPackage("insert into DRGSystem(RecID, DRGSystemName, CDIMonitorDRGSet, APRSeverityIndicator) values (30, 'HSCRC APR 7/2008-6/2009', 1, 1)"));
                arlDBUpdater.Add(new SqlPackage("set identity_insert DRGSystem off"));

                // Each entry holds DRGSystemID, DRG code, SOI, description and RW, separated by
                // pipes.
                aclDataSets = GetDRGDataSets();
                foreach (string dataSet in aclDataSets)
                {
                    strDataSet = dataSet.Split("|".ToCharArray());
                    // Apostrophes in the description are doubled so the SQL literal stays intact;
                    // for example "Crohn's" is written as 'Crohn''s'. The other fields are
                    // inserted as they are.
                    arlDBUpdater.Add(new SqlPackage(
                        String.Format(@"insert into DRG (DRGSystemID, DRG, SOI, [Description], RW) values ({0}, '{1}', {2}, '{3}', {4})",
                        strDataSet[0], strDataSet[1], strDataSet[2], strDataSet[3].Replace("'", "''"), strDataSet[4])));
                }

                // A row with RecID 0 named SYSTEM DEFAULT is written explicitly, which requires
                // IDENTITY_INSERT to be on for Insurance and then switched off again.
                arlDBUpdater.Add(new SqlPackage("set identity_insert Insurance on"));
                arlDBUpdater.Add(new SqlPackage(@"insert into insurance(RecID, [name], clientid, inactive, medicareindicator, facilityrecid) values(0, 'SYSTEM DEFAULT', 'SYSTEM DEFAULT', 0, 0, 0)"));
                arlDBUpdater.Add(new SqlPackage("set identity_insert Insurance off"));

                arlDBUpdater.Add(new SqlPackage("UPDATE Params SET Value1 = '20081002' WHERE ParameterName='VELLETRA_DB_VER'"));

                // The CDI padding, the system and DRG seeds, the insurance row and the version
                // stamp are all sent together in this single call.
                dbAccess.ExecuteSQL(arlDBUpdater);
                blnReturned = true;
            }
            catch (Exception ex)
            {
                ErrorLog.LogError(errorLogFilePath, "CDI Monitor Database Update", "The following error occurred while running database update 20081002:  " + ex.Message);
                blnReturned = false;
            }
            return blnReturned;
        }
        #endregion
    }
}
