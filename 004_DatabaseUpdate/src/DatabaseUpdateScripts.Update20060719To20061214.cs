/*
 * Upgrades the application database one version at a time, with one static method per version date
 * from 20060719 to 20061214. The steps copy CDI record IDs into CDIQuery, reload the version '24'
 * DRG weights, add patient care units, make Insurance, Physician, Coder, CDS and CDI unique per
 * facility, copy physicians and insurers into every facility, create the import service tables,
 * and remove zero-weight rows. Nothing here calls the steps in sequence, but later steps need
 * columns that earlier ones add: Update20061101 must run before Update20061102 and Update20061103.
 * Some steps branch on DatabaseType because SQL Server and Access accept different UPDATE-join and
 * CREATE TABLE syntax.
 */
namespace DatabaseUpdate
{
	using System;
	using System.Collections;
    using System.Data;
    using VELLETRA.Data;
    using VELLETRA;

	/// <summary>
	/// A class for doing version updates of the database
	/// </summary>
	internal partial class DatabaseUpdateScripts
	{

        /// <summary>
        /// Each UpdateYYYYMMDD step queues its statements and runs them in one ExecuteSQL call. It
        /// returns false and logs the message instead of throwing, and the last statement in every
        /// batch records the step's date as VELLETRA_DB_VER.
        /// </summary>
        public static bool Update20060719( DatabaseAccess dbAccess, string errorLogFilePath )
        {

            // build the version update   
            try
            {
                // Statements only queue here; none touches the database until ExecuteSQL runs the
                // whole list in order.
                ArrayList arr = new ArrayList();
                // Both IDs are zeroed first, so any CDIQuery row the joins below skip ends at 0
                // rather than keeping an old value. That covers rows with no matching CDI, a null
                // source ID, or the other CDS flag.
                arr.Add( new SqlPackage( "UPDATE CDIQuery SET CDIQuery.CDSRecID = 0, CDIQuery.CoderRecID = 0" ) );

                // Every type other than SQLServer takes the else branch, which uses the Access
                // form of a joined UPDATE.
                if ( dbAccess.GetDatabaseType() == DatabaseType.SQLServer )
                {
                    // Only rows flagged CDS = 1 take the CDS ID from CDI. A row with CDS = 1 ends
                    // with CDSRecID from CDI and CoderRecID still 0.
                    arr.Add( new SqlPackage( "UPDATE CDIQuery SET CDIQuery.CDSRecID = CDI.CDSRecID FROM CDIQuery INNER JOIN CDI ON CDIQuery.CDIRecID = CDI.RecID WHERE CDI.CDSRecID IS NOT NULL AND CDIQuery.CDS = 1" ) );
                    // The complementary case: rows with CDS = 0 take the coder ID, so each row
                    // gets at most one of the two IDs.
                    arr.Add( new SqlPackage( "UPDATE CDIQuery SET CDIQuery.CoderRecID = CDI.CoderRecID FROM CDIQuery INNER JOIN CDI ON CDIQuery.CDIRecID = CDI.RecID WHERE CDI.CoderRecID IS NOT NULL AND CDIQuery.CDS = 0" ) );
                }
                else
                {
                    // Access puts the JOIN before SET and compares CDS to true rather than 1.
                    arr.Add( new SqlPackage( "UPDATE CDIQuery INNER JOIN CDI ON CDIQuery.CDIRecID = CDI.RecID SET CDIQuery.CDSRecID = CDI.CDSRecID WHERE CDI.CDSRecID IS NOT NULL AND CDIQuery.CDS = true" ) );
                    // Same coder copy as the SQL Server branch, with false in place of 0.
                    arr.Add( new SqlPackage( "UPDATE CDIQuery INNER JOIN CDI ON CDIQuery.CDIRecID = CDI.RecID SET CDIQuery.CoderRecID = CDI.CoderRecID WHERE CDI.CoderRecID IS NOT NULL AND CDIQuery.CDS = false" ) );
                }

                arr.Add( new SqlPackage( "UPDATE Params SET Value1 = '20060719' WHERE ParameterName='VELLETRA_DB_VER'" ) );                
    
			        // run the update
			        dbAccess.ExecuteSQL( arr );
			
			        // return success
			        return true;

            }
            catch (Exception ex)
            {
                // log the error
                ErrorLog.LogError( errorLogFilePath, "CDI Monitor Database Update", "The following error occurred while running database update 20060719:  " + ex.Message );
                // return the error
                return false;
            }
	    }

        /// <summary>
        /// Replaces every version '24' weight row with the list from DataUpdateWeightsCMS2007, all
        /// stamped with one fixed effective range.
        /// </summary>
        public static bool Update20060819(DatabaseAccess dbAccess, string errorLogFilePath)
        {
            // build the version update   
            try
            {
                ArrayList arr = new ArrayList();
                // Deleting first means a rerun of this step does not leave duplicate version '24'
                // rows beside the new inserts.
                arr.Add(new SqlPackage("DELETE FROM Weight WHERE Version = '24'"));
                // Each entry is a string array of one weight row's fields, read here by position:
                // 0 DRG, 1 MDC, 2 description, 3 RW, 4 medical flag, 5 surgical flag, 6 potential
                // DRG, 7 potential RW.
                ArrayList wgts = DataUpdateWeightsCMS2007.GetCMS2007UpdatedWeights();
                // Each list entry becomes one INSERT in the same batch, so a large list makes a
                // long batch.
                foreach (object o in wgts)
                {
                    // The cast throws if an entry is not a string array; the catch then logs and
                    // the step returns false.
                    string[] row = (string[])o;
                    // Dates go through FormatDate and flags through FormatBool, so the literal
                    // text suits the current engine. Only the description has its quotes doubled,
                    // and RW and potential RW go in unquoted, so they must be numeric text. A null
                    // potential DRG is stored as ''.
                    arr.Add(new SqlPackage("INSERT INTO Weight(EffectiveDate, EndDate, Version, DRG, MDC, Medical, Surgical, [Description], RW, PotentialDRG, PotentialRW, Inactive) VALUES(" + dbAccess.FormatDate("10/1/2006") + ", " + dbAccess.FormatDate("9/30/2007") + ", '24', '" + row[0].ToString() + "', '" + row[1].ToString() + "', " + dbAccess.FormatBool(row[4].ToString()) + ", " + dbAccess.FormatBool(row[5].ToString()) + ", '" + row[2].Replace("'", "''") + "', " + row[3].ToString() + ", '" + (row[6] == null ? "" : row[6].ToString()) + "', " + row[7].ToString() + ", " + dbAccess.FormatBool("false") + ")"));
                }

                arr.Add(new SqlPackage("UPDATE Params SET Value1 = '20060819' WHERE ParameterName='VELLETRA_DB_VER'"));

                // run the update
                dbAccess.ExecuteSQL(arr);

                // return success
                return true;

            }
            catch (Exception ex)
            {
                // log the error
                ErrorLog.LogError(errorLogFilePath, "CDI Monitor Database Update", "The following error occurred while running database update 20060819:  " + ex.Message);
                // return the error
                return false;
            }
        }

        /// <summary>
        /// Adds the PatientCareUnit table and a column on CDI that refers to it.
        /// </summary>
        public static bool Update20061010(DatabaseAccess dbAccess, string errorLogFilePath)
        {
            // build the version update   
            try
            {
                ArrayList arr = new ArrayList();

                // tables
                if (dbAccess.GetDatabaseType() == DatabaseType.Access)
                {
                    // For Access the table name goes in without a schema prefix.
                    arr.Add(new SqlPackage("CREATE TABLE PatientCareUnit (RecID int NOT NULL IDENTITY (1, 1) PRIMARY KEY, FacilityRecID int NOT NULL DEFAULT 0, [Name] varchar(20) NOT NULL DEFAULT '', ClientID varchar(20) NOT NULL DEFAULT '', Inactive BIT NOT NULL DEFAULT 0)"));
                }
                else
                {
                    // Other engines create the table under the dbo schema.
                    arr.Add(new SqlPackage("CREATE TABLE dbo.PatientCareUnit (RecID int NOT NULL IDENTITY (1, 1) PRIMARY KEY, FacilityRecID int NOT NULL DEFAULT 0, [Name] varchar(20) NOT NULL DEFAULT '', ClientID varchar(20) NOT NULL DEFAULT '', Inactive BIT NOT NULL DEFAULT 0)"));
                } 
                // Uniqueness covers the facility and name together, so two facilities may each
                // have a unit with the same name, but one facility may not repeat a name.
                arr.Add(new SqlPackage("ALTER TABLE PatientCareUnit ADD CONSTRAINT IX_PatientCareUnit UNIQUE (FacilityRecID, Name)"));
                // A NOT NULL column added to a table that has rows needs a default. Every existing
                // CDI row gets 0.
                arr.Add(new SqlPackage("ALTER TABLE CDI ADD PatientCareUnitRecID INT NOT NULL DEFAULT 0"));
                arr.Add(new SqlPackage("UPDATE Params SET Value1 = '20061010' WHERE ParameterName='VELLETRA_DB_VER'"));

                // run the update
                dbAccess.ExecuteSQL(arr);

                // return success
                return true;

            }
            catch (Exception ex)
            {
                // log the error
                ErrorLog.LogError(errorLogFilePath, "CDI Monitor Database Update", "The following error occurred while running database update 20061010:  " + ex.Message);
                // return the error
                return false;
            }
        }

        /// <summary>
        /// Adds a FacilityRecID column to Insurance and Physician. Existing rows are left with no
        /// value; Update20061102 sets them to 0.
        /// </summary>
        public static bool Update20061101(DatabaseAccess dbAccess, string errorLogFilePath)
        {
            // build the version update   
            try
            {
                ArrayList arr = new ArrayList();
                
                // tables
                arr.Add(new SqlPackage("ALTER TABLE Insurance ADD FacilityRecID INT"));
                // Update20061102 fills this column and Update20061103 sets its real facility
                // values.
                arr.Add(new SqlPackage("ALTER TABLE Physician ADD FacilityRecID INT"));

                arr.Add(new SqlPackage("UPDATE Params SET Value1 = '20061101' WHERE ParameterName='VELLETRA_DB_VER'"));

                // run the update
                dbAccess.ExecuteSQL(arr);

                // return success
                return true;

            }
            catch (Exception ex)
            {
                // log the error
                ErrorLog.LogError(errorLogFilePath, "CDI Monitor Database Update", "The following error occurred while running database update 20061101:  " + ex.Message);
                // return the error
                return false;
            }
        }

        /// <summary>
        /// Fills the facility columns and blank identifiers, then rebuilds the uniqueness
        /// constraints so each covers FacilityRecID.
        /// </summary>
        public static bool Update20061102(DatabaseAccess dbAccess, string errorLogFilePath)
        {
            // build the version update   
            try
            {
                ArrayList arr = new ArrayList();
                // Every row needs a FacilityRecID value before the constraints below include that
                // column.
                arr.Add(new SqlPackage("UPDATE Insurance SET FacilityRecID = 0"));
                arr.Add(new SqlPackage("UPDATE Physician SET FacilityRecID = 0"));
                // A blank or null ClientID takes the coder's LastName so the new (ClientID,
                // FacilityRecID) constraint has a value to check. If two such coders share a
                // LastName, both get the same ClientID and the constraint below rejects it.
                arr.Add(new SqlPackage("UPDATE Coder SET ClientID = LastName WHERE ClientID = '' OR ClientID IS NULL"));
                // The same fill for insurers, using Name.
                arr.Add(new SqlPackage("UPDATE Insurance SET ClientID = [Name] WHERE ClientID = '' OR ClientID IS NULL"));
                // The same fill for physicians, filling [ID] from LastName.
                arr.Add(new SqlPackage("UPDATE Physician SET [ID] = LastName WHERE [ID] = '' OR [ID] IS NULL"));

                // stop here if they are using MS Access
                if (dbAccess.GetDatabaseType() == DatabaseType.Access) throw new Exception();

                // On Access the exception just above jumps to the catch before ExecuteSQL, so none
                // of the queued statements run and the step logs and returns false. The drops must
                // come before the adds because the same constraint names are reused.
                arr.Add(new SqlPackage("ALTER TABLE CDI DROP IX_CDI_1"));
                arr.Add(new SqlPackage("ALTER TABLE CDS DROP IX_CDS"));
                arr.Add(new SqlPackage("ALTER TABLE Coder DROP IX_Coder"));
                arr.Add(new SqlPackage("ALTER TABLE Insurance DROP IX_Insurance"));
                arr.Add(new SqlPackage("ALTER TABLE Physician DROP IX_Physician"));
                // From here on, each constraint allows repeats across facilities but not within
                // one. For example, two CDS rows with the same LastName are allowed only if their
                // FacilityRecID values differ.
                arr.Add(new SqlPackage("ALTER TABLE CDS ADD CONSTRAINT IX_CDS UNIQUE (LastName, FacilityRecID)"));
                // Encounter numbers become unique within a facility rather than across the whole
                // table.
                arr.Add(new SqlPackage("ALTER TABLE CDI ADD CONSTRAINT IX_CDI_1 UNIQUE (Encounter, FacilityRecID)"));
                arr.Add(new SqlPackage("ALTER TABLE Coder ADD CONSTRAINT IX_Coder UNIQUE (ClientID, FacilityRecID)"));
                arr.Add(new SqlPackage("ALTER TABLE Physician ADD CONSTRAINT IX_Physician UNIQUE (ID, FacilityRecID)"));
                // Relies on the ClientID fill above, so that rows formerly blank get a value.
                arr.Add(new SqlPackage("ALTER TABLE Insurance ADD CONSTRAINT IX_Insurance UNIQUE (ClientID, FacilityRecID)"));
                
                // done
                arr.Add(new SqlPackage("UPDATE Params SET Value1 = '20061102' WHERE ParameterName='VELLETRA_DB_VER'"));
                
                // run the update
                dbAccess.ExecuteSQL(arr);

                // return success
                return true;

            }
            catch (Exception ex)
            {
                // log the error
                ErrorLog.LogError(errorLogFilePath, "CDI Monitor Database Update", "The following error occurred while running database update 20061102:  " + ex.Message);
                // return the error
                return false;
            }
        }

        /// <summary>
        /// Gives every existing physician and insurer to the first facility returned, then queues a
        /// copy of each one for every other facility.
        /// </summary>
        public static bool Update20061103(DatabaseAccess dbAccess, string errorLogFilePath)
        {
            // build the version update   
            try
            {
                ArrayList arr = new ArrayList();

                // Facility IDs are read directly. The SELECT has no ORDER BY, so "first" is
                // whatever row the engine returns first.
                DataSet facDs = dbAccess.ExecuteDataSet("SELECT RecID FROM Facility");
                // Physicians are read before any statement runs, so the copies come only from rows
                // that existed before this step.
                DataSet phyDs = dbAccess.ExecuteDataSet("SELECT * FROM Physician");
                // With no facilities nothing is queued for physicians, and they keep the
                // FacilityRecID 0 set by Update20061102.
                if (facDs.Tables[0].Rows.Count > 0)
                {
                    // Existing rows are assigned to the first facility rather than copied. For
                    // example, with 3 facilities and 10 physicians this queues 1 UPDATE and then
                    // 20 INSERTs.
                    arr.Add(new SqlPackage("UPDATE Physician SET FacilityRecID = " + facDs.Tables[0].Rows[0][0].ToString()));
                    if (facDs.Tables[0].Rows.Count > 1)
                    {
                        // The loop starts at 1 because facility 0 already owns the original rows.
                        for (int i = 1; i < facDs.Tables[0].Rows.Count; i++)
                        {
                            foreach (DataRow row in phyDs.Tables[0].Rows)
                            {
                                // Copies keep LastName, Inactive, ID, SpecialtyRecID and Email.
                                // FirstName and Specialty are written as ''. Text values have
                                // quotes doubled, and SpecialtyRecID goes in unquoted. Each copy's
                                // (ID, FacilityRecID) pair is new because the facility differs.
                                arr.Add(new SqlPackage(string.Format("INSERT INTO Physician (FirstName, LastName, Specialty, Inactive, ID, SpecialtyRecID, Email, FacilityRecID) VALUES('', '{0}', '', {1}, '{2}', {3}, '{4}', {5})",
                                        row["LastName"].ToString().Replace("'", "''"), dbAccess.FormatBool(row["Inactive"].ToString()), row["ID"].ToString().Replace("'", "''"), row["SpecialtyRecID"], row["Email"].ToString().Replace("'", "''"), facDs.Tables[0].Rows[i]["RecID"])));
                            }
                        }
                    }
                }

                // Also read before ExecuteSQL, so the copies come only from the original insurers.
                DataSet insDs = dbAccess.ExecuteDataSet("SELECT * FROM Insurance");
                if (facDs.Tables[0].Rows.Count > 0)
                {
                    // Same assignment as for physicians, using the first facility's RecID.
                    arr.Add(new SqlPackage("UPDATE Insurance SET FacilityRecID = " + facDs.Tables[0].Rows[0][0].ToString()));
                    if (facDs.Tables[0].Rows.Count > 1)
                    {
                        for (int i = 1; i < facDs.Tables[0].Rows.Count; i++)
                        {
                            // One copy of each original insurer for each facility after the first.
                            foreach (DataRow row in insDs.Tables[0].Rows)
                            {
                                // Pay_Level is set to 0 on every copy rather than copied. Name,
                                // ClientID and both flags are carried over.
                                arr.Add(new SqlPackage(string.Format("INSERT INTO Insurance (Name, Pay_Level, ClientID, Inactive, MedicareIndicator, FacilityRecID) VALUES('{0}', 0, '{1}', {2}, {3}, {4})",
                                    row["Name"].ToString().Replace("'", "''"), row["ClientID"].ToString().Replace("'", "''"), dbAccess.FormatBool(row["Inactive"].ToString()), dbAccess.FormatBool(row["MedicareIndicator"].ToString()), facDs.Tables[0].Rows[i]["RecID"])));
                            }
                        }
                    }
                }

                // Stamping the version in the same batch means a failed batch leaves the version
                // unchanged, so the step can be tried again.
                arr.Add(new SqlPackage("UPDATE Params SET Value1 = '20061103' WHERE ParameterName='VELLETRA_DB_VER'"));

                // run the update
                dbAccess.ExecuteSQL(arr);

                // return success
                return true;

            }
            catch (Exception ex)
            {
                // log the error
                ErrorLog.LogError(errorLogFilePath, "CDI Monitor Database Update", "The following error occurred while running database update 20061103:  " + ex.Message);
                // return the error
                return false;
            }
        }


        /// <summary>
        /// Adds import timestamp columns and creates the import service tables, seeding their
        /// configuration and column rules.
        /// </summary>
        public static bool Update20061120(DatabaseAccess dbAccess, string errorLogFilePath)
        {
            // build the version update   
            try
            {
                ArrayList arr = new ArrayList();

                // All six timestamp columns are nullable, so existing rows need no value.
                arr.Add(new SqlPackage("ALTER TABLE Physician ADD ImportInsertDate DATETIME NULL"));
                arr.Add(new SqlPackage("ALTER TABLE Physician ADD ImportLastUpdateDate DATETIME NULL"));
                arr.Add(new SqlPackage("ALTER TABLE Insurance ADD ImportInsertDate DATETIME NULL"));
                arr.Add(new SqlPackage("ALTER TABLE Insurance ADD ImportLastUpdateDate DATETIME NULL"));
                arr.Add(new SqlPackage("ALTER TABLE CDI ADD ImportInsertDate DATETIME NULL"));
                arr.Add(new SqlPackage("ALTER TABLE CDI ADD ImportLastUpdateDate DATETIME NULL"));

                // Each file profile has a type, a name and a file spec. LastImportDate defaults to
                // 1900-01-01 and creation time defaults to GetDate().
                arr.Add(new SqlPackage("CREATE TABLE [ImportFileProfiles] ([ImportFileProfileId] INT NOT NULL IDENTITY(1,1) CONSTRAINT PK_ImportFileProfileId PRIMARY KEY, [ActiveIndicator] BIT NOT NULL DEFAULT 1, [ImportType] VARCHAR(50) NOT NULL, [ProfileName] VARCHAR(100) NOT NULL, [FileSpec] VARCHAR(1000) NOT NULL, [LastImportDate] DATETIME NOT NULL DEFAULT '1900-01-01', [RecordCreateDate] DATETIME NOT NULL DEFAULT GetDate())"));
                // A name/value store with no key, so nothing stops a duplicate name.
                arr.Add(new SqlPackage("CREATE TABLE [ImportServiceConfiguration] ([Name] VARCHAR(100) NOT NULL, [Value] VARCHAR(1000) NOT NULL)"));
                // Field profiles reference a file profile with cascading delete and update, so
                // removing or renumbering a profile removes or updates its fields too.
                arr.Add(new SqlPackage("CREATE TABLE [ImportFileFieldProfiles] ([ImportFileFieldProfileId] INT NOT NULL IDENTITY(1,1) CONSTRAINT PK_ImportFileFieldProfileId PRIMARY KEY,[ImportFileProfileId] INT NOT NULL CONSTRAINT [FK_File_Field] FOREIGN KEY ([ImportFileProfileId]) REFERENCES [ImportFileProfiles] ([ImportFileProfileId]) ON DELETE CASCADE ON UPDATE CASCADE ,[FieldName] VARCHAR(50) NOT NULL, [StartColumn] INT NOT NULL, [EndColumn] INT NOT NULL, [RecordCreateDate] DATETIME NOT NULL DEFAULT GetDate())"));
                // Values are stored as text; readers must parse them.
                arr.Add(new SqlPackage("INSERT INTO [ImportServiceConfiguration] ([Name], [Value]) VALUES('PollingInterval','30')"));
                arr.Add(new SqlPackage("INSERT INTO [ImportServiceConfiguration] ([Name], [Value]) VALUES('ServiceLogPurgeInterval','180')"));
                arr.Add(new SqlPackage("INSERT INTO [ImportServiceConfiguration] ([Name], [Value]) VALUES('DataPurgeAge','180')"));
                arr.Add(new SqlPackage("INSERT INTO [ImportServiceConfiguration] ([Name], [Value]) VALUES('UseFlatFileImport','1')"));
                arr.Add(new SqlPackage("CREATE TABLE [ImportServiceLog] ([EntryDate] DATETIME NOT NULL DEFAULT GetDate(), [MessageType] VARCHAR(20) NULL, [Message] VARCHAR(2000) NULL)"));
                // ImportAction defaults to 'Ignore', and none of the inserts below sets it, so
                // every seeded rule starts as 'Ignore'.
                arr.Add(new SqlPackage("CREATE TABLE [ImportServiceRules] ([TableName] VARCHAR(100) NOT NULL, [ColumnName] VARCHAR(100) NOT NULL, [ImportAction] VARCHAR(35) NOT NULL DEFAULT 'Ignore')"));
                // One rule row for each data column of PublicImportEncounterData, with names
                // matching that table's columns.
                arr.Add(new SqlPackage("INSERT INTO [ImportServiceRules] (TableName, ColumnName) VALUES('PublicImportEncounterData','Encounter')"));
                arr.Add(new SqlPackage("INSERT INTO [ImportServiceRules] (TableName, ColumnName) VALUES('PublicImportEncounterData','FacilityIdentifier')"));
                arr.Add(new SqlPackage("INSERT INTO [ImportServiceRules] (TableName, ColumnName) VALUES('PublicImportEncounterData','MedicalRecordNumber')"));
                arr.Add(new SqlPackage("INSERT INTO [ImportServiceRules] (TableName, ColumnName) VALUES('PublicImportEncounterData','PatientCareUnit')"));
                arr.Add(new SqlPackage("INSERT INTO [ImportServiceRules] (TableName, ColumnName) VALUES('PublicImportEncounterData','PatientName')"));
                arr.Add(new SqlPackage("INSERT INTO [ImportServiceRules] (TableName, ColumnName) VALUES('PublicImportEncounterData','AdmitDate')"));
                arr.Add(new SqlPackage("INSERT INTO [ImportServiceRules] (TableName, ColumnName) VALUES('PublicImportEncounterData','InsuranceProviderIdentifier')"));
                arr.Add(new SqlPackage("INSERT INTO [ImportServiceRules] (TableName, ColumnName) VALUES('PublicImportEncounterData','PhysicianIdentifier')"));
                arr.Add(new SqlPackage("INSERT INTO [ImportServiceRules] (TableName, ColumnName) VALUES('PublicImportEncounterData','FinalDRG')"));
                arr.Add(new SqlPackage("INSERT INTO [ImportServiceRules] (TableName, ColumnName) VALUES('PublicImportEncounterData','FinalSOI')"));
                arr.Add(new SqlPackage("INSERT INTO [ImportServiceRules] (TableName, ColumnName) VALUES('PublicImportEncounterData','DischargeDate')"));
                arr.Add(new SqlPackage("INSERT INTO [ImportServiceRules] (TableName, ColumnName) VALUES('PublicImportEncounterData','CoderIdentifier')"));
                arr.Add(new SqlPackage("INSERT INTO [ImportServiceRules] (TableName, ColumnName) VALUES('PublicImportEncounterData','PaymentDRG')"));
                arr.Add(new SqlPackage("INSERT INTO [ImportServiceRules] (TableName, ColumnName) VALUES('PublicImportEncounterData','PaymentSOI')"));
                arr.Add(new SqlPackage("INSERT INTO [ImportServiceRules] (TableName, ColumnName) VALUES('PublicImportEncounterData','PaymentDate')"));
                arr.Add(new SqlPackage("INSERT INTO [ImportServiceRules] (TableName, ColumnName) VALUES('PublicImportEncounterData','PaymentAmount')"));
                // Rules for the columns of the insurance staging table.
                arr.Add(new SqlPackage("INSERT INTO [ImportServiceRules] (TableName, ColumnName) VALUES('PublicImportInsuranceData','InsuranceProviderIdentifier')"));
                arr.Add(new SqlPackage("INSERT INTO [ImportServiceRules] (TableName, ColumnName) VALUES('PublicImportInsuranceData','ProviderName')"));
                arr.Add(new SqlPackage("INSERT INTO [ImportServiceRules] (TableName, ColumnName) VALUES('PublicImportInsuranceData','ActiveIndicator')"));
                arr.Add(new SqlPackage("INSERT INTO [ImportServiceRules] (TableName, ColumnName) VALUES('PublicImportInsuranceData','MedicareIndicator')"));
                arr.Add(new SqlPackage("INSERT INTO [ImportServiceRules] (TableName, ColumnName) VALUES('PublicImportInsuranceData','FacilityIdentifier')"));
                // Rules for the columns of the physician staging table.
                arr.Add(new SqlPackage("INSERT INTO [ImportServiceRules] (TableName, ColumnName) VALUES('PublicImportPhysicianData','PhysicianIdentifier')"));
                arr.Add(new SqlPackage("INSERT INTO [ImportServiceRules] (TableName, ColumnName) VALUES('PublicImportPhysicianData','PhysicianName')"));
                arr.Add(new SqlPackage("INSERT INTO [ImportServiceRules] (TableName, ColumnName) VALUES('PublicImportPhysicianData','SpecialtyIdentifier')"));
                arr.Add(new SqlPackage("INSERT INTO [ImportServiceRules] (TableName, ColumnName) VALUES('PublicImportPhysicianData','EmailAddress')"));
                arr.Add(new SqlPackage("INSERT INTO [ImportServiceRules] (TableName, ColumnName) VALUES('PublicImportPhysicianData','ActiveIndicator')"));
                arr.Add(new SqlPackage("INSERT INTO [ImportServiceRules] (TableName, ColumnName) VALUES('PublicImportPhysicianData','FacilityIdentifier')"));
                // Rules are stored as plain text with no foreign key, so they can be inserted
                // before the tables they name exist. Each staging row carries processing fields:
                // creation time, source, process date, an error flag and a status message.
                arr.Add(new SqlPackage("CREATE TABLE [PublicImportEncounterData] ([DataId] INT NOT NULL IDENTITY(1,1), [Encounter] VARCHAR(20) NULL, [FacilityIdentifier] VARCHAR(100) NULL, [MedicalRecordNumber] VARCHAR(20) NULL, [PatientCareUnit] VARCHAR(100) NULL, [PatientName] VARCHAR(50) NULL, [AdmitDate] DATETIME NULL, [InsuranceProviderIdentifier] VARCHAR(100) NULL, [PhysicianIdentifier] VARCHAR(100) NULL, [FinalDRG] VARCHAR(3) NULL, [FinalSOI] INT NULL, [DischargeDate] DATETIME NULL, [CoderIdentifier] VARCHAR(100) NULL, [PaymentDRG] VARCHAR(3) NULL, [PaymentSOI] INT NULL, [PaymentDate] DATETIME NULL, [PaymentAmount] DECIMAL(9,2) NULL, [RecordCreateDate] DATETIME NOT NULL DEFAULT GetDate(), [DataSource] VARCHAR(50) NOT NULL DEFAULT 'CLIENT', [ProcessDate] DATETIME NULL, [ErrorIndicator] BIT NOT NULL DEFAULT 0, [StatusMessage] VARCHAR(500) NULL)"));
                // This one and the physician table are created under dbo, while the encounter
                // table has no schema prefix.
                arr.Add(new SqlPackage("CREATE TABLE [dbo].[PublicImportInsuranceData] ([DataId] INT NOT NULL IDENTITY(1,1), [InsuranceProviderIdentifier] VARCHAR(100) NULL, [FacilityIdentifier] VARCHAR(100) NULL, [ProviderName] VARCHAR(100) NULL, [ActiveIndicator] BIT NULL, [MedicareIndicator] BIT NULL, [RecordCreateDate] DATETIME NOT NULL DEFAULT GetDate(), [DataSource] VARCHAR(50) NOT NULL DEFAULT 'CLIENT', [ProcessDate] DATETIME NULL, [ErrorIndicator] BIT NOT NULL DEFAULT 0, [StatusMessage] VARCHAR(500) NULL)"));
                arr.Add(new SqlPackage("CREATE TABLE [dbo].[PublicImportPhysicianData] ([DataId] INT NOT NULL IDENTITY(1,1), [PhysicianIdentifier] VARCHAR(100) NULL, [FacilityIdentifier] VARCHAR(100) NULL, [PhysicianName] VARCHAR(50) NULL, [SpecialtyIdentifier] VARCHAR(100) NULL, [EmailAddress] VARCHAR(100) NULL, [ActiveIndicator] BIT NULL, [RecordCreateDate] DATETIME NOT NULL DEFAULT GetDate(), [DataSource] VARCHAR(50) NOT NULL DEFAULT 'CLIENT', [ProcessDate] DATETIME NULL, [ErrorIndicator] BIT NOT NULL DEFAULT 0, [StatusMessage] VARCHAR(500) NULL)"));

                arr.Add(new SqlPackage("UPDATE Params SET Value1 = '20061120' WHERE ParameterName='VELLETRA_DB_VER'"));

                // run the update
                dbAccess.ExecuteSQL(arr);

                // return success
                return true;

            }
            catch (Exception ex)
            {
                // log the error
                ErrorLog.LogError(errorLogFilePath, "CDI Monitor Database Update", "The following error occurred while running database update 20061120:  " + ex.Message);
                // return the error
                return false;
            }
        }


        /// <summary>
        /// Removes every weight row whose RW is 0 in all versions, not only version '24'.
        /// </summary>
        public static bool Update20061214(DatabaseAccess dbAccess, string errorLogFilePath)
        {
            // build the version update   
            try
            {
                ArrayList arr = new ArrayList();

                // Version '24' rows inserted by Update20060819 with an RW of 0 are removed here
                // too.
                arr.Add(new SqlPackage("DELETE FROM Weight WHERE RW = 0"));

                arr.Add(new SqlPackage("UPDATE Params SET Value1 = '20061214' WHERE ParameterName='VELLETRA_DB_VER'"));

                // run the update
                dbAccess.ExecuteSQL(arr);

                // return success
                return true;

            }
            catch (Exception ex)
            {
                // log the error
                ErrorLog.LogError(errorLogFilePath, "CDI Monitor Database Update", "The following error occurred while running database update 20061214:  " + ex.Message);
                // return the error
                return false;
            }
        }
    }
}
