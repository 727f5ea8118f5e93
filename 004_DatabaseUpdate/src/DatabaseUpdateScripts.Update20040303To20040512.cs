/*
 * Applies a series of dated schema and data upgrades to the application database, one static
 * method per upgrade. Every method except Update20040510 works the same way. It queues SqlPackage
 * statements in an ArrayList, puts a final UPDATE of the VELLETRA_DB_VER row in Params at the end,
 * and hands the whole list to one ExecuteSQL call. Several methods ask GetDatabaseType and emit
 * Access join-update syntax or the UPDATE ... FROM form for other engines. Every method catches
 * any exception, writes its message to the log at errorLogFilePath and returns false. Later
 * upgrades depend on columns and names that earlier ones created.
 */
using System;
using System.Collections;

using VELLETRA.Security.Cryptography;

namespace DatabaseUpdate
{
	partial class DatabaseUpdateScripts
	{
		/// <summary>
		/// Extends Weights_CMI with a potential DRG and its weight, creates and seeds Weights_APR
		/// if it is missing, and gives Weights_APR potential DRG, severity and weight columns.
		/// Apart from the existence probe, nothing runs until the queued list is passed to
		/// ExecuteSQL at the end.
		/// </summary>
		public static bool Update20040303(VELLETRA.Data.DatabaseAccess dbAccess, string errorLogFilePath)
		{
			try
			{
				ArrayList sqlPackageList = new ArrayList();
				// The UPDATEs queued below write these two columns, so this ALTER has to sit ahead
				// of them in the list.
				sqlPackageList.Add(new VELLETRA.Data.SqlPackage("ALTER TABLE Weights_CMI " +
					" ADD PotentialDRG VARCHAR(50), PotentialRW FLOAT"));

				// Access does not accept UPDATE ... FROM, so it gets the join-before-SET form.
				// Other engines get the UPDATE ... FROM form, which fills the same columns.
				if (dbAccess.GetDatabaseType() == VELLETRA.Data.DatabaseType.Access)
				{
					// Only Weight rows with Version '21' supply PotentialDRG. Weights_CMI rows
					// whose DRG has no such row keep a NULL PotentialDRG.
					sqlPackageList.Add(new VELLETRA.Data.SqlPackage("UPDATE Weights_CMI " +
						" INNER JOIN Weight ON Weights_CMI.DRG = Weight.DRG " +
						" SET Weights_CMI.PotentialDRG = Weight.PotentialDRG " +
						" WHERE Weight.Version = '21'"));
		
					// Self-join that has to run after the previous statement. Row a takes the
					// Weight of row b whose DRG equals a's PotentialDRG in the same Payer_Group.
					// Example: a has DRG 'X', PotentialDRG 'Y' and payer group P, so it receives
					// the weight of the row with DRG 'Y' in group P. With no such row, the inner
					// join skips a and PotentialRW stays NULL.
					sqlPackageList.Add(new VELLETRA.Data.SqlPackage("UPDATE Weights_CMI AS a " +
						" INNER JOIN Weights_CMI AS b ON a.PotentialDRG = b.DRG AND a.Payer_Group = b.Payer_Group " +
						" SET a.PotentialRW = b.Weight"));
				}
				else
				{
					sqlPackageList.Add(new VELLETRA.Data.SqlPackage("UPDATE Weights_CMI " +
						" SET Weights_CMI.PotentialDRG = Weight.PotentialDRG " +
						" FROM Weights_CMI INNER JOIN Weight ON Weights_CMI.DRG = Weight.DRG " +
						" WHERE Weight.Version = '21'"));

					// Same self-join as the Access branch, written as UPDATE alias ... FROM.
					sqlPackageList.Add(new VELLETRA.Data.SqlPackage("UPDATE a " +
						" SET a.PotentialRW = b.Weight " +
						" FROM Weights_CMI AS a INNER JOIN Weights_CMI AS b " +
						" ON a.PotentialDRG = b.DRG AND a.Payer_Group = b.Payer_Group"));
				}


				#region check to see if Weights_APR exists
				
				// Check to see if the APR table has been created
				try
				{
					// This probe runs immediately rather than being queued. Any failure of the
					// SELECT is taken to mean the table is absent, and the CREATE and seed inserts
					// are then queued. If the table exists, no seed rows are added.
					dbAccess.ExecuteScalar("Select count(*) from Weights_APR");
				}
				catch (Exception)
				{
					// exception is good here since it means that the Weights_APR
					// table does not exist
					sqlPackageList.Add(new VELLETRA.Data.SqlPackage("CREATE TABLE Weights_APR "+
						" (Description varchar(255) NULL," + 
						"	RW float NULL," +
						" DRG varchar(3) NULL," +
						" Severity int NULL," +
						" Version varchar(50) NULL," +
						" Effective_Date datetime NULL," +
						" End_Date datetime NULL)"));

					// Each seed row is read by position: 0 Description, 1 RW, 2 DRG, 3 Severity, 4
					// Version, 5 Effective_Date, 6 End_Date. Indexes 1 and 3 go in unquoted as
					// numbers and the rest go in single quotes, so each row needs at least seven
					// elements.
					foreach (string[] weight in DataSeedWeights_APR.GetWeights_APRSeedData())
					{
						string sql = "INSERT INTO Weights_APR (Description, RW, DRG, Severity, Version, Effective_Date, End_Date) " +
							" VALUES ('{0}', {1}, '{2}', {3}, '{4}', '{5}', '{6}')";
	
						sql = String.Format(sql, weight[0], weight[1], weight[2], weight[3], weight[4], weight[5], weight[6]);
	
						sqlPackageList.Add(new VELLETRA.Data.SqlPackage(sql));
					}

				}

				#endregion check to see if Weights_APR exists

				#region Adding PotentialSeverity and PotentialRW to Weights_APR and updating their data

				// Queued whether or not the table already existed. When it was just created, its
				// CREATE and seed inserts come earlier in the list, so this ALTER follows them.
				sqlPackageList.Add(new VELLETRA.Data.SqlPackage("ALTER TABLE Weights_APR " +
					" ADD PotentialDRG VARCHAR(50), PotentialSeverity INT, PotentialRW FLOAT"));

				// TrimStart with '0' strips every leading zero. For example, "012" becomes "12",
				// "005" becomes "5", and "000" becomes an empty string.
				char[] trimChars = new char[] {Convert.ToChar("0")};

				// Each row is read as 0 DRG, 1 Severity, 2 PotentialDRG, 3 PotentialSeverity.
				// Example: {"012","2","013","3"} yields SET PotentialDRG = '13', PotentialSeverity
				// = 3 WHERE DRG = '12' AND Severity = 2. The two severities are inserted unquoted
				// as numbers.
				foreach (string[] weight in DataPotentialAPRDRG.GetPotentialAPRDRGUpdateData())
				{
					sqlPackageList.Add(new VELLETRA.Data.SqlPackage("UPDATE Weights_APR " +
						" SET PotentialDRG = '" + weight[2].TrimStart(trimChars) + "', " +
						" PotentialSeverity = " + weight[3] + 
						" WHERE DRG = '" + weight[0].TrimStart(trimChars) + "'" +
						" AND Severity = " + weight[1]));
				}

				// Must follow the per-row updates above. PotentialRW is the RW of the row matching
				// both PotentialDRG and PotentialSeverity. Rows with no match are skipped by the
				// inner join and keep a NULL PotentialRW.
				if (dbAccess.GetDatabaseType() == VELLETRA.Data.DatabaseType.Access)
				{
					sqlPackageList.Add(new VELLETRA.Data.SqlPackage("UPDATE Weights_APR " +
						" INNER JOIN Weights_APR AS Weights_APR1 ON (Weights_APR.PotentialDRG = Weights_APR1.DRG) AND (Weights_APR.PotentialSeverity = Weights_APR1.Severity) " +
						" SET Weights_APR.PotentialRW = Weights_APR1.RW;"));
				}
				else
				{
					sqlPackageList.Add(new VELLETRA.Data.SqlPackage("UPDATE Weights_APR " +
						" SET Weights_APR.PotentialRW = Weights_APR1.RW " +
						" FROM Weights_APR INNER JOIN Weights_APR AS Weights_APR1 " +
						" ON (Weights_APR.PotentialDRG = Weights_APR1.DRG AND Weights_APR.PotentialSeverity = Weights_APR1.Severity)"));
				}

				#endregion Adding PotentialSeverity and PotentialRW to Weights_APR and updating their data

				// Before we execute the database architecture changes as a package,
				// lets update the database version to avoid duplicate upgrade attempts
				sqlPackageList.Add(new VELLETRA.Data.SqlPackage("UPDATE Params SET Value1 = '20040303' "+
					"WHERE ParameterName='VELLETRA_DB_VER'"));

				
				// The CREATE, every ALTER and UPDATE, and the version stamp all reach the database
				// through this single call. Any exception it raises ends in the catch below.
				dbAccess.ExecuteSQL(sqlPackageList);
				return true;
			}
			catch (Exception e)
			{
				// Only e.Message is logged. The false return is the only failure signal to the
				// caller.
				VELLETRA.ErrorLog.LogError(errorLogFilePath, "CDI Monitor Database Update",
					"The following error occurred while running database update 20040303:  " + e.Message);
				return false;
			}
		}

		/// <summary>
		/// Adds a nullable ClientID column to Facility and to Insurance, then stamps version
		/// 20040312.
		/// </summary>
		public static bool Update20040312(VELLETRA.Data.DatabaseAccess dbAccess, string errorLogFilePath)
		{
			try
			{
				ArrayList sqlPackageList = new ArrayList();
				sqlPackageList.Add(new VELLETRA.Data.SqlPackage("ALTER TABLE Facility ADD ClientID varchar(50) NULL"));
				sqlPackageList.Add(new VELLETRA.Data.SqlPackage("ALTER TABLE Insurance ADD ClientID varchar(50) NULL"));

				// Before we execute the database architecture changes as a package,
				// lets update the database version to avoid duplicate upgrade attempts
				sqlPackageList.Add(new VELLETRA.Data.SqlPackage("UPDATE Params SET Value1 = '20040312' "+
					"WHERE ParameterName='VELLETRA_DB_VER'"));
				
				//execute all statements
				dbAccess.ExecuteSQL(sqlPackageList);
				return true;
			}
			catch (Exception e)
			{
				VELLETRA.ErrorLog.LogError(errorLogFilePath, "CDI Monitor Database Update",
					"The following error occurred while running database update 20040312:  " + e.Message);
				return false;
			}
		}

		/// <summary>
		/// Strips the " New!" suffix from query names in both CDIQuery.QRYNAME and Query.Name.
		/// Renaming both tables keeps them equal, which Update20040427 relies on when it matches
		/// CDIQuery.QRYNAME to Query.Name. Example: 'Malnutrition New!' becomes 'Malnutrition'.
		/// </summary>
		private static bool Update20040315(VELLETRA.Data.DatabaseAccess dbAccess, string errorLogFilePath)
		{
			try
			{
				ArrayList sqlPackageList = new ArrayList();

				if (dbAccess.GetDatabaseType() == VELLETRA.Data.DatabaseType.Access)
				{
					// The Access branch renames only the five listed names. Any other name that
					// carries the suffix is left as it is.
					sqlPackageList.Add(new VELLETRA.Data.SqlPackage("UPDATE CDIQuery SET CDIQuery.QRYNAME = 'Abnormal Labs' WHERE CDIQuery.QRYNAME='Abnormal Labs New!'"));
					sqlPackageList.Add(new VELLETRA.Data.SqlPackage("UPDATE CDIQuery SET CDIQuery.QRYNAME = 'Carotid Stenosis' WHERE CDIQuery.QRYNAME='Carotid Stenosis New!'"));
					sqlPackageList.Add(new VELLETRA.Data.SqlPackage("UPDATE CDIQuery SET CDIQuery.QRYNAME = 'Cerebral Infarction' WHERE CDIQuery.QRYNAME='Cerebral Infarction New!'"));
					sqlPackageList.Add(new VELLETRA.Data.SqlPackage("UPDATE CDIQuery SET CDIQuery.QRYNAME = 'Malnutrition' WHERE CDIQuery.QRYNAME='Malnutrition New!'"));
					sqlPackageList.Add(new VELLETRA.Data.SqlPackage("UPDATE CDIQuery SET CDIQuery.QRYNAME = 'Surgical Debridement' WHERE CDIQuery.QRYNAME='Surgical Debridement New!'"));

					sqlPackageList.Add(new VELLETRA.Data.SqlPackage("UPDATE Query SET Query.Name = 'Abnormal Labs' WHERE Query.Name='Abnormal Labs New!'"));
					sqlPackageList.Add(new VELLETRA.Data.SqlPackage("UPDATE Query SET Query.Name = 'Carotid Stenosis' WHERE Query.Name='Carotid Stenosis New!'"));
					sqlPackageList.Add(new VELLETRA.Data.SqlPackage("UPDATE Query SET Query.Name = 'Cerebral Infarction' WHERE Query.Name='Cerebral Infarction New!'"));
					sqlPackageList.Add(new VELLETRA.Data.SqlPackage("UPDATE Query SET Query.Name = 'Malnutrition' WHERE Query.Name='Malnutrition New!'"));
					sqlPackageList.Add(new VELLETRA.Data.SqlPackage("UPDATE Query SET Query.Name = 'Surgical Debridement' WHERE Query.Name='Surgical Debridement New!'"));
				}
				else
				{
					// REPLACE runs over every row and removes " New!" wherever it appears in a
					// name. Rows without that text are written back unchanged.
					sqlPackageList.Add(new VELLETRA.Data.SqlPackage("UPDATE CDIQuery SET CDIQuery.QRYName = REPLACE(CDIQuery.QRYNAME, ' New!', '');"));
					sqlPackageList.Add(new VELLETRA.Data.SqlPackage("UPDATE Query SET Query.Name = REPLACE(Query.Name, ' New!', '');"));
				}

				// Before we execute the database architecture changes as a package,
				// lets update the database version to avoid duplicate upgrade attempts
				sqlPackageList.Add(new VELLETRA.Data.SqlPackage("UPDATE Params SET Value1 = '20040315' "+
					"WHERE ParameterName='VELLETRA_DB_VER'"));
				
				//execute all statements
				dbAccess.ExecuteSQL(sqlPackageList);
				return true;
			}
			catch(Exception e)
			{
				VELLETRA.ErrorLog.LogError(errorLogFilePath, "CDI Monitor Update Database", "The following error occurred while running database update 20040315:  " + e.Message);
				return false;
			}
		}

		/// <summary>
		/// Adds a Description column to Weights_CMI and fills it from the CMI update data, one
		/// UPDATE per data row, then stamps version 20040318.
		/// </summary>
		public static bool Update20040318(VELLETRA.Data.DatabaseAccess dbAccess, string errorLogFilePath)
		{
			try
			{
				ArrayList sqlPackageList = new ArrayList();

				// Add description to the APR Weights
				sqlPackageList.Add(new VELLETRA.Data.SqlPackage("ALTER TABLE Weights_CMI ADD [Description] VARCHAR(100)"));

				char[] trimChars = new char[] {Convert.ToChar("0")};

				// Element 0 is the DRG and element 1 the description, and double quotes are
				// removed from both. Quotes are removed before the zeros are trimmed because a
				// leading quote would otherwise stop TrimStart, so "\"003\"" becomes "003" and
				// then "3". Every Weights_CMI row with that DRG receives the description, whatever
				// its payer group.
				foreach (string[] weight in DataUpdateWeights_CMI.GetWeights_CMIUpdateData())
				{
					sqlPackageList.Add(new VELLETRA.Data.SqlPackage("UPDATE Weights_CMI SET " +
						"[Description] = '" + weight[1].Replace("\"", "") + "' " +
						"WHERE DRG = '" + weight[0].Replace("\"", "").TrimStart(trimChars) + "'"));
				}

				// Before we execute the database architecture changes as a package,
				// lets update the database version to avoid duplicate upgrade attempts
				sqlPackageList.Add(new VELLETRA.Data.SqlPackage("UPDATE Params SET Value1 = '20040318' "+
					"WHERE ParameterName='VELLETRA_DB_VER'"));
				
				//execute all statements
				dbAccess.ExecuteSQL(sqlPackageList);
				return true;
			}
			catch (Exception e)
			{
				VELLETRA.ErrorLog.LogError(errorLogFilePath, "CDI Monitor Database Update",
					"The following error occurred while running database update 20040318:  " + e.Message);
				return false;
			}
		}

		/// <summary>
		/// Adds an auto-numbered RecID column, starting at 1 and stepping by 1, to Weights_APR.
		/// Existing rows receive numbers when the column is added. The same statement is sent
		/// whatever the database type.
		/// </summary>
		private static bool Update20040405(VELLETRA.Data.DatabaseAccess dbAccess, string errorLogFilePath)
		{
			try
			{
				ArrayList sqlPackageList = new ArrayList();

				//we forgot to add this to the primary key on the Weights_APR table
				sqlPackageList.Add(new VELLETRA.Data.SqlPackage("ALTER TABLE Weights_APR ADD"+ 
					"	RecID int NOT NULL IDENTITY (1, 1)"));
				

				// Before we execute the database architecture changes as a package,
				// lets update the database version to avoid duplicate upgrade attempts
				sqlPackageList.Add(new VELLETRA.Data.SqlPackage("UPDATE Params SET Value1 = '20040405' "+
					"WHERE ParameterName='VELLETRA_DB_VER'"));
				
				//execute all statements
				dbAccess.ExecuteSQL(sqlPackageList);
				return true;
			}
			catch(Exception e)
			{
				VELLETRA.ErrorLog.LogError(errorLogFilePath, "CDI Monitor Database Update", "The following error occurred while running database update 20040405:  " + e.Message);
				return false;
			}
		}


		/// <summary>
		/// Inserts three Params rows holding the web service site location, an empty port value and
		/// the bulk upload service path, then stamps version 20040406. The inserts are not guarded
		/// by any existence check.
		/// </summary>
		private static bool Update20040406(VELLETRA.Data.DatabaseAccess dbAccess, string errorLogFilePath)
		{
			try
			{
				ArrayList sqlPackageList = new ArrayList();

				sqlPackageList.Add(new VELLETRA.Data.SqlPackage("INSERT INTO Params (ParameterName, Value1) "+
					" VALUES('VELLETRA_WebServiceSiteURL', 'https://www.cdi-services.example')"));

				sqlPackageList.Add(new VELLETRA.Data.SqlPackage("INSERT INTO Params (ParameterName, Value1) "+
					" VALUES('VELLETRA_WebServiceSitePort', '')"));

				sqlPackageList.Add(new VELLETRA.Data.SqlPackage("INSERT INTO Params (ParameterName, Value1) "+
					" VALUES('VELLETRA_WebServiceBulkDatabaseUploadPath', '/WebServices/CDIMonitor/BulkDatabaseUpload.asmx')"));


				// Before we execute the database architecture changes as a package,
				// lets update the database version to avoid duplicate upgrade attempts
				sqlPackageList.Add(new VELLETRA.Data.SqlPackage("UPDATE Params SET Value1 = '20040406' "+
					"WHERE ParameterName='VELLETRA_DB_VER'"));
				
				//execute all statements
				dbAccess.ExecuteSQL(sqlPackageList);
				return true;
			}
			catch (Exception e)
			{
				VELLETRA.ErrorLog.LogError(errorLogFilePath, "CDI Monitor Database Update",
					"The following error occurred while running database update 20040406:  " + e.Message);
				return false;
			}
		}

		/// <summary>
		/// Adds integer RecID reference columns beside the existing text columns in CDI, CDS,
		/// Coder, Physician and CDIQuery. It then fills them by matching the text to names in the
		/// lookup tables, and finally stamps version 20040427.
		/// </summary>
		private static bool Update20040427(VELLETRA.Data.DatabaseAccess dbAccess, string errorLogFilePath)
		{
			try
			{
				ArrayList sqlPackageList = new ArrayList();

				// Add new columns to tables
				sqlPackageList.Add(new VELLETRA.Data.SqlPackage("ALTER TABLE CDI ADD FacilityRecID INT, InsuranceRecID INT, PhysicianRecID INT, CDSRecID INT, CoderRecID INT"));
				sqlPackageList.Add(new VELLETRA.Data.SqlPackage("ALTER TABLE CDS ADD FacilityRecID INT"));
				sqlPackageList.Add(new VELLETRA.Data.SqlPackage("ALTER TABLE Coder ADD FacilityRecID INT"));
				sqlPackageList.Add(new VELLETRA.Data.SqlPackage("ALTER TABLE Physician ADD SpecialtyRecID INT"));
				sqlPackageList.Add(new VELLETRA.Data.SqlPackage("ALTER TABLE CDIQuery ADD QueryRecID INT, PhysicianRecID INT"));


				// Populate the new columns with the proper values
				if (dbAccess.GetDatabaseType() == VELLETRA.Data.DatabaseType.Access)
				{
					// Facility, Insurance, Specialty and Query are matched on Name, while
					// Physician, CDS and Coder are matched on LastName only. The LEFT OUTER JOIN
					// sets the new column to NULL when no lookup row matches. When several lookup
					// rows share a name, these statements do not determine which RecID is taken.
					sqlPackageList.Add(new VELLETRA.Data.SqlPackage("UPDATE CDI LEFT OUTER JOIN Facility ON CDI.Facility = Facility.Name SET CDI.FacilityRecID = Facility.RecID"));
					sqlPackageList.Add(new VELLETRA.Data.SqlPackage("UPDATE CDI LEFT OUTER JOIN Insurance ON CDI.Insurance = Insurance.Name SET CDI.InsuranceRecID = Insurance.RecID"));
					sqlPackageList.Add(new VELLETRA.Data.SqlPackage("UPDATE CDI LEFT OUTER JOIN Physician ON CDI.Physician = Physician.LastName SET CDI.PhysicianRecID = Physician.RecID"));
					sqlPackageList.Add(new VELLETRA.Data.SqlPackage("UPDATE CDI LEFT OUTER JOIN CDS ON CDI.CDS = CDS.LastName SET CDI.CDSRecID = CDS.RecID"));
					sqlPackageList.Add(new VELLETRA.Data.SqlPackage("UPDATE CDI LEFT OUTER JOIN Coder ON CDI.Coder = Coder.LastName SET CDI.CoderRecID = Coder.RecID"));
					sqlPackageList.Add(new VELLETRA.Data.SqlPackage("UPDATE CDS LEFT OUTER JOIN Facility ON CDS.Facility = Facility.Name SET CDS.FacilityRecID = Facility.RecID"));
					sqlPackageList.Add(new VELLETRA.Data.SqlPackage("UPDATE Coder LEFT OUTER JOIN Facility ON Coder.Facility = Facility.Name SET Coder.FacilityRecID = Facility.RecID"));
					sqlPackageList.Add(new VELLETRA.Data.SqlPackage("UPDATE Physician LEFT OUTER JOIN Specialty ON Physician.Specialty = Specialty.Name SET Physician.SpecialtyRecID = Specialty.RecID"));
					sqlPackageList.Add(new VELLETRA.Data.SqlPackage("UPDATE CDIQuery LEFT OUTER JOIN Query ON CDIQuery.QRYNAME = Query.Name SET CDIQuery.QueryRecID = Query.RecID"));
					sqlPackageList.Add(new VELLETRA.Data.SqlPackage("UPDATE CDIQuery LEFT OUTER JOIN Physician ON CDIQuery.Physician = Physician.LastName SET CDIQuery.PhysicianRecID = Physician.RecID"));
				}
				else
				{
					// Same ten assignments as the Access branch, written as UPDATE ... FROM.
					sqlPackageList.Add(new VELLETRA.Data.SqlPackage("UPDATE CDI SET CDI.FacilityRecID = Facility.RecID FROM CDI LEFT OUTER JOIN Facility ON CDI.Facility = Facility.Name"));
					sqlPackageList.Add(new VELLETRA.Data.SqlPackage("UPDATE CDI SET CDI.InsuranceRecID = Insurance.RecID FROM CDI LEFT OUTER JOIN Insurance ON CDI.Insurance = Insurance.Name"));
					sqlPackageList.Add(new VELLETRA.Data.SqlPackage("UPDATE CDI SET CDI.PhysicianRecID = Physician.RecID FROM CDI LEFT OUTER JOIN Physician ON CDI.Physician = Physician.LastName"));
					sqlPackageList.Add(new VELLETRA.Data.SqlPackage("UPDATE CDI SET CDI.CDSRecID = CDS.RecID FROM CDI LEFT OUTER JOIN CDS ON CDI.CDS = CDS.LastName"));
					sqlPackageList.Add(new VELLETRA.Data.SqlPackage("UPDATE CDI SET CDI.CoderRecID = Coder.RecID FROM CDI LEFT OUTER JOIN Coder ON CDI.Coder = Coder.LastName"));
					sqlPackageList.Add(new VELLETRA.Data.SqlPackage("UPDATE CDS SET CDS.FacilityRecID = Facility.RecID FROM CDS LEFT OUTER JOIN Facility ON CDS.Facility = Facility.Name"));
					sqlPackageList.Add(new VELLETRA.Data.SqlPackage("UPDATE Coder SET Coder.FacilityRecID = Facility.RecID FROM Coder LEFT OUTER JOIN Facility ON Coder.Facility = Facility.Name"));
					sqlPackageList.Add(new VELLETRA.Data.SqlPackage("UPDATE Physician SET Physician.SpecialtyRecID = Specialty.RecID FROM Physician LEFT OUTER JOIN Specialty ON Physician.Specialty = Specialty.Name"));
					sqlPackageList.Add(new VELLETRA.Data.SqlPackage("UPDATE CDIQuery SET CDIQuery.QueryRecID = Query.RecID FROM CDIQuery LEFT OUTER JOIN Query ON CDIQuery.QRYNAME = Query.Name"));
					sqlPackageList.Add(new VELLETRA.Data.SqlPackage("UPDATE CDIQuery SET CDIQuery.PhysicianRecID = Physician.RecID FROM CDIQuery LEFT OUTER JOIN Physician ON CDIQuery.Physician = Physician.LastName"));
				}

				// Update database version
				sqlPackageList.Add(new VELLETRA.Data.SqlPackage("UPDATE Params SET Value1 = '20040427' "+
					"WHERE ParameterName='VELLETRA_DB_VER'"));
				
				//execute all statements
				dbAccess.ExecuteSQL(sqlPackageList);
				return true;
			}
			catch (Exception e)
			{
				VELLETRA.ErrorLog.LogError(errorLogFilePath, "CDI Monitor Database Update",
					"The following error occurred while running database update 20040427:  " + e.Message);
				return false;
			}
		}

		/// <summary>
		/// Adds an Inactive flag to seven lookup and weight tables and an End_Date to Weights_CMI.
		/// It then sets every existing row to active, gives every Weights_CMI row the end date
		/// 1/1/2010, and stamps version 20040428.
		/// </summary>
		private static bool Update20040428(VELLETRA.Data.DatabaseAccess dbAccess, string errorLogFilePath)
		{
			try
			{
				ArrayList sqlPackageList = new ArrayList();

				// Add new columns to tables
				sqlPackageList.Add(new VELLETRA.Data.SqlPackage("ALTER TABLE Facility ADD [Inactive] BIT NULL DEFAULT 0"));
				sqlPackageList.Add(new VELLETRA.Data.SqlPackage("ALTER TABLE Insurance ADD [Inactive] BIT NULL DEFAULT 0"));
				sqlPackageList.Add(new VELLETRA.Data.SqlPackage("ALTER TABLE Query ADD [Inactive] BIT NULL DEFAULT 0"));
				sqlPackageList.Add(new VELLETRA.Data.SqlPackage("ALTER TABLE Specialty ADD [Inactive] BIT NULL DEFAULT 0"));
				sqlPackageList.Add(new VELLETRA.Data.SqlPackage("ALTER TABLE Weight ADD [Inactive] BIT NULL DEFAULT 0"));
				sqlPackageList.Add(new VELLETRA.Data.SqlPackage("ALTER TABLE Weights_APR ADD [Inactive] BIT NULL DEFAULT 0"));
				sqlPackageList.Add(new VELLETRA.Data.SqlPackage("ALTER TABLE Weights_CMI ADD [Inactive] BIT NULL DEFAULT 0, End_Date DATETIME NULL"));

				// Populate the new columns with the proper values
				if (dbAccess.GetDatabaseType() == VELLETRA.Data.DatabaseType.Access)
				{
					// On SQL Server, adding a nullable column with a DEFAULT leaves existing rows
					// NULL unless WITH VALUES is used, so these UPDATEs set existing rows
					// explicitly. Access uses the false literal and a #...# date.
					sqlPackageList.Add(new VELLETRA.Data.SqlPackage("UPDATE Facility SET Inactive = false"));
					sqlPackageList.Add(new VELLETRA.Data.SqlPackage("UPDATE Insurance SET Inactive = false"));
					sqlPackageList.Add(new VELLETRA.Data.SqlPackage("UPDATE Query SET Inactive = false"));
					sqlPackageList.Add(new VELLETRA.Data.SqlPackage("UPDATE Specialty SET Inactive = false"));
					sqlPackageList.Add(new VELLETRA.Data.SqlPackage("UPDATE Weight SET Inactive = false"));
					sqlPackageList.Add(new VELLETRA.Data.SqlPackage("UPDATE Weights_APR SET Inactive = false"));
					sqlPackageList.Add(new VELLETRA.Data.SqlPackage("UPDATE Weights_CMI SET Inactive = false, End_Date = #1/1/2010#"));
				}
				else
				{
					// Here the bit is written as 0 and the date is passed as a quoted string,
					// which the server converts using its own date format settings.
					sqlPackageList.Add(new VELLETRA.Data.SqlPackage("UPDATE Facility SET Inactive = 0"));
					sqlPackageList.Add(new VELLETRA.Data.SqlPackage("UPDATE Insurance SET Inactive = 0"));
					sqlPackageList.Add(new VELLETRA.Data.SqlPackage("UPDATE Query SET Inactive = 0"));
					sqlPackageList.Add(new VELLETRA.Data.SqlPackage("UPDATE Specialty SET Inactive = 0"));
					sqlPackageList.Add(new VELLETRA.Data.SqlPackage("UPDATE Weight SET Inactive = 0"));
					sqlPackageList.Add(new VELLETRA.Data.SqlPackage("UPDATE Weights_APR SET Inactive = 0"));
					sqlPackageList.Add(new VELLETRA.Data.SqlPackage("UPDATE Weights_CMI SET Inactive = 0, End_Date = '1/1/2010'"));
				}

				// Update database version
				sqlPackageList.Add(new VELLETRA.Data.SqlPackage("UPDATE Params SET Value1 = '20040428' "+
					"WHERE ParameterName='VELLETRA_DB_VER'"));
				
				//execute all statements
				dbAccess.ExecuteSQL(sqlPackageList);
				return true;
			}
			catch (Exception e)
			{
				VELLETRA.ErrorLog.LogError(errorLogFilePath, "CDI Monitor Database Update",
					"The following error occurred while running database update 20040428:  " + e.Message);
				return false;
			}
		}

		/// <summary>
		/// Reads the stored VELLETRA_ClientID value from Params and decrypts it. It returns false
		/// when the decrypted text is empty and true otherwise. It changes no schema, writes no
		/// version stamp and logs nothing in the empty case; only exceptions, including decryption
		/// failures, are logged.
		/// </summary>
		private static bool Update20040510(VELLETRA.Data.DatabaseAccess dbAccess, string errorLogFilePath)
		{
			try
			{
				string clientID = "";
				clientID = dbAccess.ExecuteScalar("SELECT Value1 FROM Params WHERE ParameterName = 'VELLETRA_ClientID'");
				
				// Decrypt ClientID
				VELLETRA.Security.Cryptography.Decryptor decryptor = new Decryptor();
				
				clientID = decryptor.Decrypt(clientID);

				if (clientID == "")
				{
					return false;
				}

				return true;
			}
			catch (Exception e)
			{
				VELLETRA.ErrorLog.LogError(errorLogFilePath, "CDI Monitor Database Update", "The following error occurred while running database update 20040510:  " + e.Message);
				return false;
			}
		}


		/// <summary>
		/// Adds a ResponseDate column to CDIQuery and an ImportDate column to CDI, then stamps
		/// version 20040511.
		/// </summary>
		private static bool Update20040511(VELLETRA.Data.DatabaseAccess dbAccess, string errorLogFilePath)
		{
			try
			{
				ArrayList sqlPackageList = new ArrayList();
				sqlPackageList.Add(new VELLETRA.Data.SqlPackage("ALTER TABLE CDIQuery ADD ResponseDate DATETIME"));
				sqlPackageList.Add(new VELLETRA.Data.SqlPackage("ALTER TABLE CDI ADD ImportDate DATETIME"));
				sqlPackageList.Add(new VELLETRA.Data.SqlPackage("UPDATE Params SET Value1 = '20040511' WHERE ParameterName = 'VELLETRA_DB_VER'"));
				
				dbAccess.ExecuteSQL(sqlPackageList);
				return true;
			}
			catch (Exception e)
			{
				VELLETRA.ErrorLog.LogError(errorLogFilePath, "CDI Monitor Database Update", "The following error occurred while running database update 20040511:  " + e.Message);
				return false;
			}
		}

		/// <summary>
		/// Closes the version '1' APR weights at 7/31/2004, inserts the version '20' APR seed
		/// weights, stamps version 20040512, and then deletes version '20' rows with Severity 9. A
		/// nonzero concurrentRebuildClientID is written into the HP3ClientID column of every
		/// inserted row.
		/// </summary>
		private static bool Update20040512(VELLETRA.Data.DatabaseAccess dbAccess, string errorLogFilePath, int concurrentRebuildClientID)
		{
			try
			{
				ArrayList sqlPackageList = new ArrayList();

				VELLETRA.Data.DatabaseType dbType = dbAccess.GetDatabaseType();

				//Update Version 1 weights to have end date of 7/31/2004
				if (dbType == VELLETRA.Data.DatabaseType.Access)
				{
					// The update touches only Version '1' rows, so the version '20' rows inserted
					// below keep their own End_Date whichever runs first.
					sqlPackageList.Add(new VELLETRA.Data.SqlPackage("UPDATE Weights_APR SET End_Date = #7/31/2004# WHERE Version='1'"));
				}
				else
				{
					sqlPackageList.Add(new VELLETRA.Data.SqlPackage("UPDATE Weights_APR SET End_Date = '7/31/2004' WHERE Version='1'"));
				}

				//Insert version 20 weights
				foreach (string[] weightInsert in DataSeedWeights_APR20.GetDataSeedWeights_APR20())
				{
					// Zero means the HP3ClientID column is left out of the insert. Any other
					// value, including a negative one, is written as a bare number.
					if (concurrentRebuildClientID == 0)
					{
						if (dbType == VELLETRA.Data.DatabaseType.Access)
						{
							// On Access each insert runs at once through ExecuteNonQuery, before
							// the queued End_Date update and version stamp. If the later
							// ExecuteSQL call fails, these rows have already been written. Dates
							// go in #...# delimiters, and the element positions match the seed
							// layout used in Update20040303.
							dbAccess.ExecuteNonQuery("INSERT INTO Weights_APR" +
								"([Description], RW, DRG, Severity, Version, Effective_Date, End_Date) " +
								"VALUES('" + weightInsert[0] + "', " + weightInsert[1] + ", '" + weightInsert[2] + "', " + weightInsert[3] + ", '" +
								weightInsert[4] + "', #" + weightInsert[5] + "#, #" + weightInsert[6] + "#)");
						}
						else
						{
							// On other engines the insert is queued, so it runs within the final
							// ExecuteSQL call after the End_Date update.
							sqlPackageList.Add(new VELLETRA.Data.SqlPackage("INSERT INTO Weights_APR" +
								"([Description], RW, DRG, Severity, Version, Effective_Date, End_Date) " +
								"VALUES('" + weightInsert[0] + "', " + weightInsert[1] + ", '" + weightInsert[2] + "', " + weightInsert[3] + ", '" +
								weightInsert[4] + "', '" + weightInsert[5] + "', '" + weightInsert[6] + "')"));
						}
					}
					else
					{
						// Same Access immediate insert as above, with concurrentRebuildClientID
						// appended as the HP3ClientID value.
						if (dbType == VELLETRA.Data.DatabaseType.Access)
						{
							dbAccess.ExecuteNonQuery("INSERT INTO Weights_APR" +
								"([Description], RW, DRG, Severity, Version, Effective_Date, End_Date, HP3ClientID) " +
								"VALUES('" + weightInsert[0] + "', " + weightInsert[1] + ", '" + weightInsert[2] + "', " + weightInsert[3] + ", '" +
								weightInsert[4] + "', #" + weightInsert[5] + "#, #" + weightInsert[6] + "#, " + concurrentRebuildClientID.ToString() + ")");
						}
						else
						{
							// Queued form of the insert with the HP3ClientID value, for engines
							// other than Access.
							sqlPackageList.Add(new VELLETRA.Data.SqlPackage("INSERT INTO Weights_APR" +
								"([Description], RW, DRG, Severity, Version, Effective_Date, End_Date, HP3ClientID) " +
								"VALUES('" + weightInsert[0] + "', " + weightInsert[1] + ", '" + weightInsert[2] + "', " + weightInsert[3] + ", '" +
								weightInsert[4] + "', '" + weightInsert[5] + "', '" + weightInsert[6] + "', " + concurrentRebuildClientID.ToString() + ")"));
						}
					}
				}

				// Update database version
				sqlPackageList.Add(new VELLETRA.Data.SqlPackage("UPDATE Params SET Value1 = '20040512' WHERE ParameterName = 'VELLETRA_DB_VER'"));
				// Queued after the version stamp, so it runs last. Severity 9 rows with Version
				// '20', including any just taken from the seed data, end up removed.
				sqlPackageList.Add(new VELLETRA.Data.SqlPackage("DELETE FROM Weights_APR WHERE Version = '20' and Severity = 9"));

				// On engines other than Access this call carries every insert. On Access it
				// carries only the End_Date update, the version stamp and the delete.
				dbAccess.ExecuteSQL(sqlPackageList);
				return true;
			}
			catch (Exception e)
			{
				VELLETRA.ErrorLog.LogError(errorLogFilePath, "CDI Monitor Database Update", "The following error occurred while running database update 20040512:  " + e.Message);
				return false;
			}
		}
	}
}
