/*
 * Moves the database schema and reference data forward through five dated update steps, each a
 * static method that queues SQL text as SqlPackage objects in an ArrayList and runs them through
 * DatabaseAccess.ExecuteSQL. Every step's batch also sets the database version parameter in Params
 * to that step's date. Statements whose syntax differs between Access and SQL Server are chosen
 * with GetDatabaseType. Weight rows come from the DataUpdateWeights_APR20,
 * DataUpdateWeightsCMS2006 and DataSeedAPR2006 classes as string arrays and are spliced into
 * INSERT text with single quotes doubled. Later steps build on earlier ones: Update20051202
 * end-dates the version '20' APR rows that Update20050425 reloads, and Update20051122 fills the
 * CDS columns that Update20050721 adds. Each step logs any exception's message to the error log
 * file and returns false; true means its batches ran.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections;
using System.Text;
using VELLETRA;
using VELLETRA.Data;
using System.Xml;
using System.IO;

namespace DatabaseUpdate
{
	internal partial class DatabaseUpdateScripts
	{
		//************************************************************************************
		// 6.5 Hotfix - Changes for APR 20
		private static bool Update20050425(DatabaseAccess dbAccess, string errorLogFilePath, int concurrentRebuildClientID)
		{

			// commands is replaced after the first batch runs, so each ExecuteSQL call gets only
			// its own statements.
			ArrayList commands, weights;
			DataSet ds;
			int newSeverity;
			string relativeWeight;

			try
			{
				commands = new ArrayList();

				//Add weight updates to command list
				commands.Add(new VELLETRA.Data.SqlPackage("DELETE FROM Weights_APR WHERE Version = '20'"));
				// Each entry is a string[] read positionally: s[0] is the DRG, s[1] the
				// description, s[2] the severity and s[3] the relative weight.
				weights = DataUpdateWeights_APR20.GetAPR20UpdatedWeights();
				foreach(string[] s in weights)
				{
					// Description and DRG are quoted with embedded quotes doubled, while RW and
					// Severity go in unquoted, so those entries must already be numeric text.
					// Every row gets version '20', the same effective and end dates, and Inactive
					// false, all formatted for the current database type by dbAccess.
					commands.Add(new VELLETRA.Data.SqlPackage("INSERT INTO Weights_APR ([Description], RW, DRG, Severity, Version, Effective_Date, End_Date, Inactive) VALUES ('" + s[1].ToString().Replace("'", "''") + "', " + s[3].ToString() + ", '" + s[0].ToString().Replace("'", "''") + "', " + s[2].ToString() + ", '20', " + dbAccess.FormatDate("8/1/2004") + ", " + dbAccess.FormatDate("1/1/2010") + ", " + dbAccess.FormatBool("false") + ")"));				
				}

				// Run the delete and inserts so the select below reads the new rows
				dbAccess.ExecuteSQL(commands);
				// A fresh list keeps the second ExecuteSQL call from repeating the delete and
				// inserts that have already run.
				commands = new ArrayList();

				// Calculate potential severity and potential relative weight
				ds = dbAccess.ExecuteDataSet("SELECT RecID, DRG, Severity FROM Weights_APR WHERE Version = '20'");
				// Links each version '20' row to the row for the same DRG one severity level
				// higher, recording that row as its potential DRG, severity and weight.
				foreach(DataRow row in ds.Tables[0].Rows)
				{
					// Severity is read as an int and stepped up by one. For example, a row at
					// severity 2 looks for the same DRG at severity 3.
					newSeverity = System.Convert.ToInt32(row["Severity"]) + 1;

					// Only target severities up to 4 are looked up, so rows already at severity 4
					// get no potential values.
					if (newSeverity < 5)
					{
						// Runs one lookup query per row. The weight comes back as a string and is
						// later spliced into the UPDATE text unchanged.
						relativeWeight = dbAccess.ExecuteScalar("SELECT RW FROM Weights_APR WHERE DRG = '" + row["DRG"].ToString().Replace("'", "''") + "' AND Severity = " + newSeverity.ToString() + " AND Version = '20'");
						// The code treats an empty result as no row at the higher severity. In
						// that case the row is skipped and its potential columns keep their prior
						// values.
						if (relativeWeight != "")
							commands.Add(new VELLETRA.Data.SqlPackage("UPDATE Weights_APR SET PotentialDRG = '" + row["DRG"].ToString().Replace("'", "''") + "', PotentialSeverity = " + newSeverity.ToString() + ", PotentialRW = " + relativeWeight + " WHERE RecID = " + row["RecID"].ToString()));
					}
				}

				// Recalculate SOI values
				if (dbAccess.ExecuteScalar("SELECT Value1 FROM Params WHERE ParameterName = 'VELLETRA_DRG_TYPE'") == "APR")
				{
					// Access needs the UPDATE ... JOIN ... SET form with #-delimited date
					// literals. The other branch uses the UPDATE ... SET ... FROM form with quoted
					// dates.
					if (dbAccess.GetDatabaseType() == VELLETRA.Data.DatabaseType.Access)
					{
						// Each of the three statements pairs a DRG column and a level column in
						// CDI with DRG and Severity in Weights_APR: initial with working, coder
						// with coder, final with final. With a LEFT OUTER JOIN, a CDI row
						// discharged after the cutoff that has no matching weight gets a null RW,
						// not its old value.
						commands.Add(new VELLETRA.Data.SqlPackage("UPDATE CDI LEFT OUTER JOIN Weights_APR ON (CDI.DRGInitial = Weights_APR.DRG AND CDI.Level_Working = Weights_APR.Severity AND Weights_APR.Effective_Date > #7/31/2004#) SET CDI.RW_Initial = Weights_APR.RW WHERE CDI.Discharged > #7/31/2004#"));
						commands.Add(new VELLETRA.Data.SqlPackage("UPDATE CDI LEFT OUTER JOIN Weights_APR ON (CDI.DRGCoder = Weights_APR.DRG AND CDI.Level_Coder = Weights_APR.Severity AND Weights_APR.Effective_Date > #7/31/2004#) SET CDI.RW_Coder = Weights_APR.RW WHERE CDI.Discharged > #7/31/2004#"));
						commands.Add(new VELLETRA.Data.SqlPackage("UPDATE CDI LEFT OUTER JOIN Weights_APR ON (CDI.DRGFinal = Weights_APR.DRG AND CDI.Level_Final = Weights_APR.Severity AND Weights_APR.Effective_Date > #7/31/2004#) SET CDI.RW_Final = Weights_APR.RW WHERE CDI.Discharged > #7/31/2004#"));
					}
					else
					{
						// Same three recalculations in SQL Server syntax. Only weights with an
						// effective date after the literal cutoff can match, and only CDI rows
						// discharged after that cutoff are touched.
						commands.Add(new VELLETRA.Data.SqlPackage("UPDATE CDI SET CDI.RW_Initial = Weights_APR.RW FROM CDI LEFT OUTER JOIN Weights_APR ON (CDI.DRGInitial = Weights_APR.DRG AND CDI.Level_Working = Weights_APR.Severity AND Weights_APR.Effective_Date > '7/31/2004') WHERE CDI.Discharged > '7/31/2004'"));
						commands.Add(new VELLETRA.Data.SqlPackage("UPDATE CDI SET CDI.RW_Coder = Weights_APR.RW FROM CDI LEFT OUTER JOIN Weights_APR ON (CDI.DRGCoder = Weights_APR.DRG AND CDI.Level_Coder = Weights_APR.Severity AND Weights_APR.Effective_Date > '7/31/2004') WHERE CDI.Discharged > '7/31/2004'"));
						commands.Add(new VELLETRA.Data.SqlPackage("UPDATE CDI SET CDI.RW_Final = Weights_APR.RW FROM CDI LEFT OUTER JOIN Weights_APR ON (CDI.DRGFinal = Weights_APR.DRG AND CDI.Level_Final = Weights_APR.Severity AND Weights_APR.Effective_Date > '7/31/2004') WHERE CDI.Discharged > '7/31/2004'"));
					}
				}

				// The version update is queued after the weight recalculation, so it is applied in
				// the same batch as the potential and SOI updates.
				commands.Add(new VELLETRA.Data.SqlPackage("UPDATE Params SET Value1 = '20050425' WHERE ParameterName = 'VELLETRA_DB_VER'"));
		
				// The weight delete and inserts have already run. Every statement queued after
				// them runs at this point.
				dbAccess.ExecuteSQL(commands);
				// Returns true only after both ExecuteSQL calls have finished.
				return true;
			}
			catch(Exception exc)
			{
				// Only the exception message is logged. This method does nothing to undo the
				// weight rows written by the first ExecuteSQL call when the second call fails.
				ErrorLog.LogError(errorLogFilePath, "CDI Monitor Database Update", "The following error occurred while running database update 20050425:  " + exc.Message);
				return false;
			}
		}

		//************************************************************************************
		// 7
		// Changes for 20050510.0
		// Release changes
		private static bool Update20050510(DatabaseAccess dbAccess, string errorLogFilePath, int concurrentRebuildClientID)
		{
			try
			{
	
				//********************************************
				// Database changes
				//********************************************

				ArrayList cmds = new ArrayList();

				// The column is added as nullable so existing rows can take it. The next two
				// updates then fill it in order: rows whose Name is exactly 'Medicare' get true,
				// and every row still null after that gets false.
				cmds.Add(new SqlPackage("ALTER TABLE Insurance ADD MedicareIndicator BIT NULL"));
				cmds.Add(new SqlPackage("UPDATE Insurance SET MedicareIndicator = " + dbAccess.FormatBool(true) + " WHERE [Name] = 'Medicare'"));
				cmds.Add(new SqlPackage("UPDATE Insurance SET MedicareIndicator = " + dbAccess.FormatBool(false) + " WHERE MedicareIndicator IS NULL"));
				// The << >> tokens are placeholders in the stored header text. The \r\n sequences
				// are C# escapes, so the stored value holds real line breaks between fields.
				cmds.Add(new SqlPackage("INSERT INTO Params (ParameterName, Value1) VALUES('EmailQueryGlobalHeader', 'Medical Record Number: <<MedicalRecordNumber>>\r\nAccount Number: <<AccountNumber>>\r\nPatient Name: <<PatientName>>\r\n\r\nQueried Physician: <<QueriedPhysician>>\r\nQuery Date: <<QueryDate>>\r\nQuery: <<QueryName>>')"));

				//********************************************
				// Update database version
				//********************************************

				cmds.Add(new SqlPackage("UPDATE Params SET Value1 = '20050510' WHERE ParameterName = 'VELLETRA_DB_VER'"));

				// All five statements run as one batch, in the order they were queued.
				dbAccess.ExecuteSQL(cmds);

				return true;
			}
			catch(Exception exc)
			{
				ErrorLog.LogError(errorLogFilePath, "CDI Monitor Database Update",
					"The following error occurred while running database update 20050510:  " + exc.Message);
				return false;
			}
		}

		//************************************************************************************
		// 7
		// Changes for 20050721.0
		// Release changes
		private static bool Update20050721(DatabaseAccess dbAccess, string errorLogFilePath, int concurrentRebuildClientID)
		{
			try
			{
	
				//********************************************
				// Database changes
				//********************************************

				ArrayList cmds = new ArrayList();

				//********************************************
				// 1. Create new tables for logging activities
				//********************************************
				string sysDate = "";
				// Picks the current-time function each engine accepts. The function is used below
				// as the DEFAULT for the log tables' DateTime columns, so inserts that omit
				// DateTime get the insert time.
				if (dbAccess.GetDatabaseType() == DatabaseType.Access)
					sysDate = "Now()";
				else
					sysDate = "GetDate()";

				// Both branches create the same tables. The SQL Server branch only adds the [dbo].
				// schema prefix.
				if(dbAccess.GetDatabaseType() == DatabaseType.Access)
				{
					//Create tables
					cmds.Add( new SqlPackage("CREATE TABLE Activities ( [ActivityId] INT PRIMARY KEY, [Description] VARCHAR(255))"));
					// SecurityLog and ActivityLog reference Activities through foreign keys, so
					// Activities has to be created first. Each later table that references
					// ActivityLog(RecId) follows ActivityLog.
					cmds.Add( new SqlPackage("CREATE TABLE SecurityLog ( [RecID] INT IDENTITY(1,1) PRIMARY KEY, [DateTime] DATETIME NOT NULL DEFAULT " + sysDate + ", [UserName] VARCHAR(50) NOT NULL, [ActivityID] INT NOT NULL, CONSTRAINT FK_SecurityLog_ActivityId FOREIGN KEY (ActivityId) REFERENCES Activities(ActivityId))"));
					cmds.Add( new SqlPackage("CREATE TABLE ActivityLog ( [RecID] INT IDENTITY(1,1) PRIMARY KEY, [DateTime] DATETIME NOT NULL DEFAULT " + sysDate + ", [UserName] VARCHAR(50) NOT NULL, [ActivityID] INT NOT NULL, CONSTRAINT FK_ActivityLog_ActivityId FOREIGN KEY (ActivityId) REFERENCES Activities(ActivityId))"));
					// This table also references SQLArchive(RecId), so SQLArchive must already
					// exist when the statement runs.
					cmds.Add( new SqlPackage("CREATE TABLE ActivityLogToSQLArchive ( [ActivityLogRecId] INT NOT NULL, [SQLArchiveRecid] INT NOT NULL, CONSTRAINT FK_ActivityLogToSQLArchive_ActivityLogRecId FOREIGN KEY (ActivityLogRecId) REFERENCES ActivityLog(RecId), CONSTRAINT FK_ActivityLogToSQLArchive_SQLArchiveRecId FOREIGN KEY (SQLArchiveRecId) REFERENCES SQLArchive(RecId))"));
					cmds.Add( new SqlPackage("CREATE TABLE ActivityEncounters ( [ActivityLogRecId] INT NOT NULL, Encounter VARCHAR (20) NOT NULL, CONSTRAINT FK_ActivityEncounters_ActivityLogRecId FOREIGN KEY (ActivityLogRecId) REFERENCES ActivityLog(RecId))"));
					cmds.Add( new SqlPackage("CREATE TABLE ActivityUploads  ( [ActivityLogRecId] INT NOT NULL, DestinationUrl VARCHAR (255) NULL, ProcessMessage VARCHAR(255) NULL, CONSTRAINT FK_ActivityUploads_ActivityLogRecId FOREIGN KEY (ActivityLogRecId) REFERENCES ActivityLog(RecId))"));
					cmds.Add( new SqlPackage("CREATE TABLE ActivityExports  ( [ActivityLogRecId] INT NOT NULL, Destination VARCHAR (255) NULL, CONSTRAINT FK_ActivityExports_ActivityLogRecId FOREIGN KEY (ActivityLogRecId) REFERENCES ActivityLog(RecId))"));
					cmds.Add( new SqlPackage("CREATE TABLE ActivityRegistry ( [ActivityLogRecId] INT NOT NULL, RegistryName VARCHAR (255) NULL, CONSTRAINT FK_ActivityRegistry_ActivityLogRecId FOREIGN KEY (ActivityLogRecId) REFERENCES ActivityLog(RecId))"));
					cmds.Add( new SqlPackage("CREATE TABLE ActivityReports  ( [ActivityLogRecId] INT NOT NULL, Report VARCHAR (255) NULL, Criteria TEXT NULL, CONSTRAINT FK_ActivityReports_ActivityLogRecId FOREIGN KEY (ActivityLogRecId) REFERENCES ActivityLog(RecId))"));
				}
				else
				{
					//Create tables
					cmds.Add( new SqlPackage("CREATE TABLE [dbo].Activities ( [ActivityId] INT PRIMARY KEY, [Description] VARCHAR(255))"));
					cmds.Add( new SqlPackage("CREATE TABLE [dbo].SecurityLog ( [RecID] INT IDENTITY(1,1) PRIMARY KEY, [DateTime] DATETIME NOT NULL DEFAULT " + sysDate + ", [UserName] VARCHAR(50) NOT NULL, [ActivityID] INT NOT NULL, CONSTRAINT FK_SecurityLog_ActivityId FOREIGN KEY (ActivityId) REFERENCES Activities(ActivityId))"));
					cmds.Add( new SqlPackage("CREATE TABLE [dbo].ActivityLog ( [RecID] INT IDENTITY(1,1) PRIMARY KEY, [DateTime] DATETIME NOT NULL DEFAULT " + sysDate + ", [UserName] VARCHAR(50) NOT NULL, [ActivityID] INT NOT NULL, CONSTRAINT FK_ActivityLog_ActivityId FOREIGN KEY (ActivityId) REFERENCES Activities(ActivityId))"));
					cmds.Add( new SqlPackage("CREATE TABLE [dbo].ActivityLogToSQLArchive ( [ActivityLogRecId] INT NOT NULL, [SQLArchiveRecid] INT NOT NULL, CONSTRAINT FK_ActivityLogToSQLArchive_ActivityLogRecId FOREIGN KEY (ActivityLogRecId) REFERENCES ActivityLog(RecId), CONSTRAINT FK_ActivityLogToSQLArchive_SQLArchiveRecId FOREIGN KEY (SQLArchiveRecId) REFERENCES SQLArchive(RecId))"));
					cmds.Add( new SqlPackage("CREATE TABLE [dbo].ActivityEncounters ( [ActivityLogRecId] INT NOT NULL, Encounter VARCHAR (20) NOT NULL, CONSTRAINT FK_ActivityEncounters_ActivityLogRecId FOREIGN KEY (ActivityLogRecId) REFERENCES ActivityLog(RecId))"));
					cmds.Add( new SqlPackage("CREATE TABLE [dbo].ActivityUploads  ( [ActivityLogRecId] INT NOT NULL, DestinationUrl VARCHAR (255) NULL, ProcessMessage VARCHAR(255) NULL, CONSTRAINT FK_ActivityUploads_ActivityLogRecId FOREIGN KEY (ActivityLogRecId) REFERENCES ActivityLog(RecId))"));
					cmds.Add( new SqlPackage("CREATE TABLE [dbo].ActivityExports  ( [ActivityLogRecId] INT NOT NULL, Destination VARCHAR (255) NULL, CONSTRAINT FK_ActivityExports_ActivityLogRecId FOREIGN KEY (ActivityLogRecId) REFERENCES ActivityLog(RecId))"));
					cmds.Add( new SqlPackage("CREATE TABLE [dbo].ActivityRegistry ( [ActivityLogRecId] INT NOT NULL, RegistryName VARCHAR (255) NULL, CONSTRAINT FK_ActivityRegistry_ActivityLogRecId FOREIGN KEY (ActivityLogRecId) REFERENCES ActivityLog(RecId))"));
					cmds.Add( new SqlPackage("CREATE TABLE [dbo].ActivityReports  ( [ActivityLogRecId] INT NOT NULL, Report VARCHAR (255) NULL, Criteria TEXT NULL, CONSTRAINT FK_ActivityReports_ActivityLogRecId FOREIGN KEY (ActivityLogRecId) REFERENCES ActivityLog(RecId))"));
				}

				// Fill tables
				cmds.Add( new SqlPackage("INSERT INTO Activities VALUES(0000,'Activity tracking tables created')"));
				// This row needs the Activities row with id 0 inserted just before it, because of
				// the foreign key. RecID is an identity column and DateTime comes from the column
				// default.
				cmds.Add( new SqlPackage("INSERT INTO ActivityLog (UserName,ActivityId) VALUES('System',0000)"));

				// Activity ids are grouped by thousands: 1xxx security, 2xxx database, 3xxx
				// export, 4xxx report, 5xxx upload and 6xxx registry. The x000 id in each group is
				// that group's "unknown" entry.
				cmds.Add( new SqlPackage("INSERT INTO Activities VALUES(1000,'Unknown security-related operation')"));
				cmds.Add( new SqlPackage("INSERT INTO Activities VALUES(1001,'Application start up')"));
				cmds.Add( new SqlPackage("INSERT INTO Activities VALUES(1002,'Application shut down')"));
				cmds.Add( new SqlPackage("INSERT INTO Activities VALUES(1003,'User successfully logs on')"));
				cmds.Add( new SqlPackage("INSERT INTO Activities VALUES(1004,'User logs out')"));
				cmds.Add( new SqlPackage("INSERT INTO Activities VALUES(1005,'User fails to authenticate')"));
				cmds.Add( new SqlPackage("INSERT INTO Activities VALUES(1006,'User fails to log on after reaching the attempt limit')"));
				cmds.Add( new SqlPackage("INSERT INTO Activities VALUES(1007,'User is locked out after a period of inactivity')"));

				cmds.Add( new SqlPackage("INSERT INTO Activities VALUES(2000,'Unknown database operation')"));
				cmds.Add( new SqlPackage("INSERT INTO Activities VALUES(2001,'Row inserted')"));
				cmds.Add( new SqlPackage("INSERT INTO Activities VALUES(2002,'Row updated')"));
				cmds.Add( new SqlPackage("INSERT INTO Activities VALUES(2003,'Row deleted')"));
				cmds.Add( new SqlPackage("INSERT INTO Activities VALUES(2004,'HL7 row inserted')"));
				cmds.Add( new SqlPackage("INSERT INTO Activities VALUES(2005,'HL7 row updated')"));
				cmds.Add( new SqlPackage("INSERT INTO Activities VALUES(2006,'HL7 row deleted')"));
				cmds.Add( new SqlPackage("INSERT INTO Activities VALUES(2007,'SQL archive reset')"));
				cmds.Add( new SqlPackage("INSERT INTO Activities VALUES(2008,'Relative weight recalculation started')"));
				cmds.Add( new SqlPackage("INSERT INTO Activities VALUES(2009,'Relative weight recalculation finished')"));
				cmds.Add( new SqlPackage("INSERT INTO Activities VALUES(2010,'Relative weight recalculation failed')"));

				cmds.Add( new SqlPackage("INSERT INTO Activities VALUES(3000,'Unknown export operation')"));
				cmds.Add( new SqlPackage("INSERT INTO Activities VALUES(3001,'Data export to comma delimited file (CSV)')"));
				cmds.Add( new SqlPackage("INSERT INTO Activities VALUES(3002,'Data export to MS Excel')"));

				cmds.Add( new SqlPackage("INSERT INTO Activities VALUES(4000,'Unknown report operation')"));
				cmds.Add( new SqlPackage("INSERT INTO Activities VALUES(4001,'Report requested by user')"));

				cmds.Add( new SqlPackage("INSERT INTO Activities VALUES(5000,'Unknown upload operation')"));
				cmds.Add( new SqlPackage("INSERT INTO Activities VALUES(5001,'Upload started')"));
				cmds.Add( new SqlPackage("INSERT INTO Activities VALUES(5002,'Upload finished')"));
				cmds.Add( new SqlPackage("INSERT INTO Activities VALUES(5003,'Upload failed')"));

				cmds.Add( new SqlPackage("INSERT INTO Activities VALUES(6000,'Unknown registry operation')"));
				cmds.Add( new SqlPackage("INSERT INTO Activities VALUES(6001,'Registry update')"));

				//********************************************
				// 2. Application Settings
				//********************************************

				cmds.Add( new SqlPackage("INSERT INTO Params (ParameterName, Value1) VALUES('AutomaticLogoffEnabled',       'false')"));
				// Each setting is stored with a matching Default entry, and the numeric ones also
				// get Min and Max entries. For example, inactivity uses 10 for both value and
				// default, with a range of 1 to 60.
				cmds.Add( new SqlPackage("INSERT INTO Params (ParameterName, Value1) VALUES('AutomaticLogoffEnabledDefault','false')"));
				cmds.Add( new SqlPackage("INSERT INTO Params (ParameterName, Value1) VALUES('InactivityThresholdTime',       '10')"));
				cmds.Add( new SqlPackage("INSERT INTO Params (ParameterName, Value1) VALUES('InactivityThresholdTimeDefault','10')"));
				cmds.Add( new SqlPackage("INSERT INTO Params (ParameterName, Value1) VALUES('InactivityThresholdTimeMin','1')"));
				cmds.Add( new SqlPackage("INSERT INTO Params (ParameterName, Value1) VALUES('InactivityThresholdTimeMax','60')"));
				cmds.Add( new SqlPackage("INSERT INTO Params (ParameterName, Value1) VALUES('SecurityLogRecordStorageTime',       '9999')"));
				cmds.Add( new SqlPackage("INSERT INTO Params (ParameterName, Value1) VALUES('SecurityLogRecordStorageTimeDefault','9999')"));
				cmds.Add( new SqlPackage("INSERT INTO Params (ParameterName, Value1) VALUES('SecurityLogRecordStorageTimeMin',    '1')"));
				cmds.Add( new SqlPackage("INSERT INTO Params (ParameterName, Value1) VALUES('SecurityLogRecordStorageTimeMax',    '9999')"));
				cmds.Add( new SqlPackage("INSERT INTO Params (ParameterName, Value1) VALUES('ActivityLogRecordStorageTime',       '9999')"));
				cmds.Add( new SqlPackage("INSERT INTO Params (ParameterName, Value1) VALUES('ActivityLogRecordStorageTimeDefault','9999')"));
				cmds.Add( new SqlPackage("INSERT INTO Params (ParameterName, Value1) VALUES('ActivityLogRecordStorageTimeMin',    '1')"));
				cmds.Add( new SqlPackage("INSERT INTO Params (ParameterName, Value1) VALUES('ActivityLogRecordStorageTimeMax',    '9999')"));
				// "\\d" in the C# literal stores \d. The pattern is anchored at the start and
				// needs six letters or digits, followed by any number of further letters or
				// digits.
				cmds.Add( new SqlPackage("INSERT INTO Params (ParameterName, Value1) VALUES('PasswordRegularExpression', '^([A-Z]|[a-z]|\\d){6}([A-Z]|[a-z]|\\d)*')"));
				cmds.Add( new SqlPackage("INSERT INTO Params (ParameterName, Value1) VALUES('PasswordRegularExpressionDefault','^([A-Z]|[a-z]|\\d){6}([A-Z]|[a-z]|\\d)*')"));
				cmds.Add( new SqlPackage("INSERT INTO Params (ParameterName, Value1) VALUES('PasswordRequirementsDescription', 'A minimum of 6 characters in a combination of upper or lower case letters or numbers, not the word password, and is not the user login.')"));
				cmds.Add( new SqlPackage("INSERT INTO Params (ParameterName, Value1) VALUES('PasswordRequirementsDescriptionDefault','A minimum of 6 characters in a combination of upper or lower case letters or numbers, not the word password, and is not the user login.')"));

				//********************************************
				// 3. Change Weight platform
				//********************************************

				cmds.Add( new SqlPackage("ALTER TABLE Weight ALTER COLUMN Medical BIT NULL"));
				cmds.Add( new SqlPackage("ALTER TABLE Weight ALTER COLUMN Surgical BIT NULL"));
				// Entries are read positionally: s[0] DRG, s[1] description, s[2] weight, s[3]
				// potential DRG and s[4] potential weight. The two weights go into the SQL
				// unquoted.
				ArrayList weights = DataUpdateWeightsCMS2006.GetCMS2006UpdatedWeights();
				foreach(string[] s in weights)
				{
					StringBuilder sqlCmd = new StringBuilder();

					sqlCmd.Append("INSERT INTO Weight (");
					sqlCmd.Append("[EffectiveDate], [EndDate], [DRG], [Description], [RW], [PotentialDRG], [PotentialRW], [Inactive]");
					sqlCmd.Append(") VALUES (");
					// Every inserted row gets the same effective and end dates and Inactive false,
					// formatted for the current database type.
					sqlCmd.Append(dbAccess.FormatDate("10/1/2005"));
					sqlCmd.Append(", ");
					sqlCmd.Append(dbAccess.FormatDate("9/30/2006"));
					sqlCmd.Append(", '");
					sqlCmd.Append(s[0].ToString().Replace("'", "''"));
					sqlCmd.Append("', '");
					sqlCmd.Append(s[1].ToString().Replace("'", "''"));
					sqlCmd.Append("', ");
					sqlCmd.Append(s[2].ToString());
					sqlCmd.Append(", '");
					sqlCmd.Append(s[3].ToString().Replace("'", "''"));
					sqlCmd.Append("', ");
					sqlCmd.Append(s[4].ToString());
					sqlCmd.Append(", ");
					sqlCmd.Append(dbAccess.FormatBool(false));
					sqlCmd.Append(")");
					cmds.Add( new SqlPackage(sqlCmd.ToString()));
				}

				//********************************************
				// 4. Allow longer values in the params table
				//********************************************

				if(dbAccess.GetDatabaseType()==DatabaseType.SQLServer)
				{
					// Only SQL Server widens Value1 to TEXT. This lets the imported profile XML
					// stored below hold more than the old column size.
					cmds.Add( new SqlPackage("ALTER TABLE Params ALTER COLUMN Value1 TEXT NULL"));
				}

				//********************************************
				// 5. Convert import profiles from XML in the
				//    file system to the params table
				//********************************************

				if(System.IO.File.Exists("Profiles.xml"))
				{
					// The relative path is resolved against the process's current directory. When
					// the file is absent, the else branch records the admission import as
					// disabled.
					XmlDocument xmlDoc = new XmlDocument();
					// With a null resolver, Load does not fetch external resources such as DTDs
					// that the file refers to.
					xmlDoc.XmlResolver = null;
					xmlDoc.Load("Profiles.xml");
					// If the document has no root Profiles element, node is null and the next line
					// throws. The catch below turns that into a false return.
					XmlNode node = xmlDoc.SelectSingleNode("/Profiles");

					// make first profile named "Admission"
					XmlNodeList nodes = node.ChildNodes;
					if(nodes.Count > 1)
					{
						// Index 1 is the second child node, so nothing is renamed when Profiles
						// has fewer than two children. An indexed child without a ProfileName
						// element throws here.
						nodes[1]["ProfileName"].InnerText = "Admission";
					}

					// The whole Profiles element, including the rename, is stored as one Params
					// value with single quotes doubled.
					cmds.Add(new VELLETRA.Data.SqlPackage("INSERT INTO Params (ParameterName, Value1) VALUES ('ImportConfigurationXML', '" + node.OuterXml.Replace("'", "''") + "')"));
					// The default profile, which was earlier called the billing profile, is now called the admission profile and is enabled.
					cmds.Add(new VELLETRA.Data.SqlPackage("INSERT INTO Params (ParameterName, Value1) VALUES ('AdmissionImportEnabled', 'true')"));
				}
				else
				{
					cmds.Add(new VELLETRA.Data.SqlPackage("INSERT INTO Params (ParameterName, Value1) VALUES ('AdmissionImportEnabled', 'false')"));
				}

				// The billing, payment and touchless imports are stored as disabled whether or not
				// Profiles.xml was found.
				cmds.Add(new VELLETRA.Data.SqlPackage("INSERT INTO Params (ParameterName, Value1) VALUES ('BillingImportEnabled', 'false')"));
				cmds.Add(new VELLETRA.Data.SqlPackage("INSERT INTO Params (ParameterName, Value1) VALUES ('PaymentImportEnabled', 'false')"));
				cmds.Add(new VELLETRA.Data.SqlPackage("INSERT INTO Params (ParameterName, Value1) VALUES ('TouchlessImportEnabled', 'false')"));

				//********************************************
				// 6. Release version 7.x changes
				//********************************************

				cmds.Add(new SqlPackage("ALTER TABLE CDI ADD BillingImportDate SMALLDATETIME NULL, DRGPayment VARCHAR(3) NULL DEFAULT '', Level_Payment INT NULL DEFAULT 0, PaymentDate SMALLDATETIME NULL, PaymentAmount FLOAT NULL DEFAULT 0, PaymentImportDate SMALLDATETIME NULL"));
				cmds.Add(new SqlPackage("ALTER TABLE CDI ADD DRGCDS VARCHAR(3) NULL Default '', Level_CDS INT NULL DEFAULT 0, RW_CDS FLOAT NULL DEFAULT 0"));
				// Existing CDI rows get the CDS assessment copied from the coder assessment: DRG,
				// level and weight.
				cmds.Add(new SqlPackage("UPDATE CDI SET DRGCDS = DRGCoder, Level_CDS = Level_Coder, RW_CDS = RW_Coder"));
				cmds.Add( new SqlPackage("INSERT INTO Params (ParameterName, Value1) VALUES ('DefaultQueryType', 'Coder')"));

				//********************************************
				// Update database version
				//********************************************

				cmds.Add(new SqlPackage("UPDATE Params SET Value1 = '20050721' WHERE ParameterName = 'VELLETRA_DB_VER'"));

				// Every statement queued in this method, from table creation through the version
				// update, runs here as one batch.
				dbAccess.ExecuteSQL(cmds);

				return true;
			}
			catch(Exception exc)
			{
				ErrorLog.LogError(errorLogFilePath, "CDI Monitor Database Update",
					"The following error occurred while running database update 20050721:  " + exc.Message);
				return false;
			}
		}

		//************************************************************************************
		// 7
		// Changes for 20051122.0
		// Release changes
		public static bool Update20051122(DatabaseAccess dbAccess, string errorLogFilePath)
		{
			try
			{
	
				//********************************************
				// Database changes
				//********************************************

				ArrayList cmds = new ArrayList();

				//********************************************
				// 1. Alter coder table to add ClientID
				//********************************************
				cmds.Add(new SqlPackage("ALTER TABLE Coder ADD ClientID varchar(50) NULL"));

				//********************************************
				// Update database version
				//********************************************

				cmds.Add(new SqlPackage("UPDATE Params SET Value1 = '20051122' WHERE ParameterName='VELLETRA_DB_VER'"));

				//********************************************
				// 2. Set final assessments for all cases that
				//    will not have a CDS assessment until
				//    Admission Import is installed.
				//********************************************

				//Determine minumum date for archive records with this database version
				string minDate;
				// Finds the earliest archive timestamp recorded under database version 20050721.
				// It is used as the cutoff for the CDI update queued below.
				minDate = dbAccess.ExecuteScalar("SELECT MIN(SQLDateTime) FROM SQLArchive WHERE DatabaseVersion = 20050721");
				// An empty scalar result means no such archive rows, so today's date in the
				// current culture's short form is used instead.
				if(minDate=="")
					minDate = System.DateTime.Now.ToShortDateString();

				//Update all cdi records to have the CDS assessment that are not included
				cmds.Add(new SqlPackage("UPDATE CDI SET DRGCDS = DRGFinal, Level_CDS = Level_Final, RW_CDS = RW_Final WHERE Admitted <=" + dbAccess.FormatDate(minDate) + " AND DRGInitial <> '' AND DRGCDS = '' AND DRGCoder='' AND DRGFinal<>''"));

				// The version update and the CDS update run in the queued order. The CDS update
				// copies the final DRG, level and weight into the CDS columns for rows admitted on
				// or before the cutoff that have initial and final DRGs but empty coder and CDS
				// DRGs. For example, a row with an initial and a final DRG and nothing else set
				// takes its final values as CDS.
				dbAccess.ExecuteSQL(cmds);

				return true;
			}
			catch(Exception exc)
			{
				ErrorLog.LogError(errorLogFilePath, "CDI Monitor Database Update",
					"The following error occurred while running database update 20051122:  " + exc.Message);
				return false;
			}
		}

		//************************************************************************************
		// 7.0.2
		// For changes in 20050721.2
		// Release changes
		public static bool Update20051202(DatabaseAccess dbAccess, string errorLogFilePath)
		{
			try
			{
	
				//********************************************
				// Database changes
				//********************************************

				ArrayList cmds = new ArrayList();

				//1. Update BaseRate table to have an InsuranceRecID
				cmds.Add(new SqlPackage("ALTER TABLE BaseRate ADD InsuranceRecID INT"));

				//2. Updata Weights_APR 2006 version information
				//Only update weight displays if we didn't install them with a previous update
				bool checkForAPR;
				// An empty result from the probe means no version '21' APR rows exist yet. Only
				// then are the 2006 weights loaded, so rerunning this step does not add them
				// twice.
				checkForAPR = false;
				if (dbAccess.ExecuteScalar("SELECT RecID FROM weights_apr WHERE Version = '21'")=="")
				{
					checkForAPR = true;
				}

				//One time update of the weights for APR (Version 21)
				if (checkForAPR)
				{
					//Adjust old version info
					cmds.Add(new SqlPackage("UPDATE weights_apr SET End_Date = " + dbAccess.FormatDate("6/30/2005") + " WHERE Version = '20'"));

					// Add weight updates to command list
					ArrayList weights;
					// Entries use the same layout as the APR 20 data: s[0] DRG, s[1] description,
					// s[2] severity and s[3] weight. Severity and weight are inserted unquoted.
					weights = DataSeedAPR2006.Get2006APRWeights();
					foreach(string[] s in weights)
					{		
						//Write command
						StringBuilder sqlCmd = new StringBuilder();

						// Each row is tagged version '21' with fixed effective and end dates. The
						// version '20' end date set above is the day before this effective date,
						// so the two versions do not overlap.
						sqlCmd.Append("INSERT INTO Weights_APR ([Description], [RW], [DRG], [Severity], [Version], [Effective_Date], [End_Date], [Inactive]) VALUES (");
						sqlCmd.Append("'");
						sqlCmd.Append(s[1].Replace("'", "''"));
						sqlCmd.Append("', ");
						sqlCmd.Append(s[3]);
						sqlCmd.Append(", '");
						sqlCmd.Append(s[0].Replace("'", "''"));
						sqlCmd.Append("', ");
						sqlCmd.Append(s[2]);
						sqlCmd.Append(", '21', ");
						sqlCmd.Append(dbAccess.FormatDate("7/1/2005"));
						sqlCmd.Append(", ");
						sqlCmd.Append(dbAccess.FormatDate("1/1/2010"));
						sqlCmd.Append(", ");
						sqlCmd.Append(dbAccess.FormatBool(false));
						sqlCmd.Append(")");

						cmds.Add( new SqlPackage(sqlCmd.ToString()));
					}
				}


				//********************************************
				// Update database version
				//********************************************

				cmds.Add(new SqlPackage("UPDATE Params SET Value1 = '20051202' WHERE ParameterName='VELLETRA_DB_VER'"));

				// The end-date update, any version '21' inserts, the BaseRate column and the
				// version update all run here in one batch.
				dbAccess.ExecuteSQL(cmds);

				return true;
			}
			catch(Exception exc)
			{
				ErrorLog.LogError(errorLogFilePath, "CDI Monitor Database Update",
					"The following error occurred while running database update 20051202:  " + exc.Message);
				return false;
			}
		}

		//************************************************************************************
	}
}
