/*
 * Upgrades the database one version at a time, from 20040514 to 20050325, by adding parameters,
 * columns, tables and seed data and then setting the database version parameter to that step's
 * number. Most steps queue SqlPackage statements in an ArrayList and pass the whole list to
 * dbAccess.ExecuteSQL at the end, so nothing is written until every statement has been built. A
 * concurrentRebuildClientID of zero selects the local path, which in some steps reads and decrypts
 * the client ID parameter and archives client-tagged copies of the SQL. A non-zero value writes
 * that ID straight into HP3ClientID. Update20040916 works differently: it opens its own OleDb
 * connection and commits one transaction per seeded weight row. Every step catches any exception,
 * logs it to errorLogFilePath with its version number and returns false instead of throwing.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Collections;
using VELLETRA;
using VELLETRA.Data;
using VELLETRA.Security.Cryptography;

namespace DatabaseUpdate
{
	internal partial class DatabaseUpdateScripts
	{
		#region Private Methods

		/// <summary>
		/// DB Version:  20040514
		/// Added VELLETRA_ConcurrentUploadEnabled parameter to the DB.
		/// Added VELLETRA_WebServiceCompleteDatabaseUploadPath parameter to the DB.
		/// </summary>
		/// <param name="dbAccess"></param>
		/// <param name="errorLogFilePath"></param>
		/// <returns></returns>
		static private bool Update20040514(DatabaseAccess dbAccess, string errorLogFilePath, int concurrentRebuildClientID)
		{
			// A zero concurrentRebuildClientID is the local path: the stored client ID is read and
			// decrypted so the archive rows can carry it. Any other value is written straight into
			// HP3ClientID, and no archive rows are queued.
			try
			{
				ArrayList sqlPackageArray = new ArrayList();

				if(concurrentRebuildClientID == 0)
				{
					//add the new DB parameters
					//need to decrypt velletra_clientid
					string clientID = "";
					// Decrypt must yield plain numeric text, because it is spliced unquoted into
					// the archived SQL; a decrypted value of 42, for example, ends that text with
					// ''false'', 42)'.
					clientID = dbAccess.ExecuteScalar("SELECT Value1 FROM Params WHERE ParameterName = 'VELLETRA_ClientID'");

					Decryptor dec = new Decryptor();

					clientID = dec.Decrypt(clientID);
			
					//add the new DB parameters
					sqlPackageArray.Add(new SqlPackage("INSERT INTO Params (ParameterName, Value1) VALUES('VELLETRA_ConcurrentUploadEnabled', 'false')"));
					// The archive row stores, as text, the client-scoped form of the insert just
					// queued; doubled quotes keep the inner literals inside the outer [SQL]
					// string. NOW() is used for Access and GETDATE() otherwise, so the database
					// supplies the timestamp.
					sqlPackageArray.Add(new SqlPackage("INSERT INTO SQLArchive (SQLDateTime, DatabaseVersion, UserName, [SQL]) VALUES (" + (dbAccess.GetDatabaseType() == DatabaseType.Access ? "NOW()" : "GETDATE()") + ", 20040514, 'System', 'INSERT INTO Params (ParameterName, Value1, HP3ClientID) VALUES(''VELLETRA_ConcurrentUploadEnabled'', ''false'', " + clientID + ")')"));

					sqlPackageArray.Add(new SqlPackage("INSERT INTO Params (ParameterName, Value1) VALUES('VELLETRA_WebServiceCompleteDatabaseUploadPath', '/WebServices/CDIMonitor/ConcurrentDatabaseUpload.asmx')"));
					sqlPackageArray.Add(new SqlPackage("INSERT INTO SQLArchive (SQLDateTime, DatabaseVersion, UserName, [SQL]) VALUES (" + (dbAccess.GetDatabaseType() == DatabaseType.Access ? "NOW()" : "GETDATE()") + ", 20040514, 'System', 'INSERT INTO Params (ParameterName, Value1, HP3ClientID) VALUES(''VELLETRA_WebServiceCompleteDatabaseUploadPath'', ''/WebServices/CDIMonitor/ConcurrentDatabaseUpload.asmx'', " + clientID + ")')"));

					//update the database version
					sqlPackageArray.Add(new SqlPackage("INSERT INTO SQLArchive (SQLDateTime, DatabaseVersion, UserName, [SQL]) VALUES (" + (dbAccess.GetDatabaseType() == DatabaseType.Access ? "NOW()" : "GETDATE()") + ", 20040514, 'System', 'UPDATE Params SET Value1 = ''20040514'' WHERE ParameterName=''VELLETRA_DB_VER'' AND HP3ClientID = " + clientID + "')"));
				}
				else
				{
					// In the rebuild path both parameters are inserted directly with the given
					// client ID.
					sqlPackageArray.Add(new SqlPackage("INSERT INTO Params (ParameterName, Value1, HP3ClientID) VALUES('VELLETRA_ConcurrentUploadEnabled', 'false', " + concurrentRebuildClientID.ToString() + ")"));

					sqlPackageArray.Add(new SqlPackage("INSERT INTO Params (ParameterName, Value1, HP3ClientID) VALUES('VELLETRA_WebServiceCompleteDatabaseUploadPath', '/WebServices/CDIMonitor/ConcurrentDatabaseUpload.asmx', " + concurrentRebuildClientID.ToString() + ")"));
				}

				// This runs in both branches and sets every VELLETRA_DB_VER row, with no client filter.
				sqlPackageArray.Add(new SqlPackage("UPDATE Params SET Value1 = '20040514' WHERE ParameterName='VELLETRA_DB_VER'"));

				// The queued statements go to ExecuteSQL in one call, in the order they were
				// added, so the version row is the last statement in the batch.
				dbAccess.ExecuteSQL(sqlPackageArray);
				return true;
			}
			catch(Exception ex)
			{
				// Any failure, including a failed decrypt or a rejected insert, is logged with the
				// update number and reported as false.
				ErrorLog.LogError(errorLogFilePath, "CDI Monitor Database Update", "The following error occurred while running database update 20040514:  " + ex.Message);
				return false;
			}
		}

		/// <summary>
		/// DB Version:  20040803
		/// Added VELLETRA_AutoImportEnabled parameter to the DB.
		/// </summary>
		/// <param name="dbAccess"></param>
		/// <param name="errorLogFilePath"></param>
		/// <returns></returns>
		static private bool Update20040803(DatabaseAccess dbAccess, string errorLogFilePath, int concurrentRebuildClientID)
		{
			try
			{
				ArrayList sqlPackageArray = new ArrayList();

				// Same split as 20040514: zero reads and decrypts the local client ID, and any
				// other value is used as the client ID directly.
				if(concurrentRebuildClientID == 0)
				{
					//need to decrypt velletra_clientid
					string clientID = "";
					Decryptor dec = new Decryptor();
					// Reading the encrypted client ID and decrypting it happen in one expression
					// here.
					clientID = dec.Decrypt(dbAccess.ExecuteScalar("SELECT Value1 FROM Params WHERE ParameterName = 'VELLETRA_ClientID'"));

					//add the new DB parameters
					sqlPackageArray.Add(new SqlPackage("INSERT INTO Params (ParameterName, Value1) VALUES ('VELLETRA_AutoImportEnabled', 'False')"));

					// The archived statement is first built as plain SQL, and all its quotes are
					// then doubled in one Replace so it fits inside a single string literal; the
					// text stored in [SQL] reads back as the plain statement.
					string tempSQLString = "INSERT INTO Params (ParameterName, Value1, HP3ClientID) VALUES ('VELLETRA_AutoImportEnabled', 'False', " + clientID + ")";
					tempSQLString = tempSQLString.Replace("'", "''");
					// The timestamp is DateTime.Now, formatted by the client's culture and sent as
					// a quoted string, so the database has to parse that format, unlike 20040514,
					// which asks the server for the time.
					sqlPackageArray.Add(new SqlPackage("INSERT INTO SQLArchive(SQLDateTime, DatabaseVersion, UserName, [SQL])  VALUES('" + DateTime.Now + "', 20040803, 'System', '" + tempSQLString + "')"));
				}
				else
				{
					// The rebuild path writes the parameter with the given client ID and archives
					// nothing.
					sqlPackageArray.Add(new SqlPackage("INSERT INTO Params (ParameterName, Value1, HP3ClientID) VALUES ('VELLETRA_AutoImportEnabled', 'False', " + concurrentRebuildClientID.ToString() + ")"));
				}

				//update the db
				sqlPackageArray.Add(new SqlPackage("UPDATE Params SET Value1 = '20040803' WHERE ParameterName = 'VELLETRA_DB_VER'"));

				dbAccess.ExecuteSQL(sqlPackageArray);
				return true;
			}
			catch(Exception ex)
			{
				ErrorLog.LogError(errorLogFilePath, "CDI Monitor Database Update", "The following error occurred while running database update 20040803:  " + ex.Message);
				return false;
			}
		}

		/// <summary>
		/// DB Version:  20040916
		/// Updated the DRG weights.
		/// </summary>
		/// <param name="dbAccess"></param>
		/// <param name="errorLogFilePath"></param>
		/// <param name="concurrentRebuildClientID"></param>
		/// <returns></returns>
		static private bool Update20040916(DatabaseAccess dbAccess, string errorLogFilePath, int concurrentRebuildClientID)
		{
			try
			{		
				// Weight rows are seeded only on the local path; with a rebuild client ID this
				// update only moves the version forward.
				if(concurrentRebuildClientID == 0)
				{
					Decryptor dec = new Decryptor();
					string clientID = dec.Decrypt(dbAccess.ExecuteScalar("SELECT Value1 FROM Params WHERE ParameterName = 'VELLETRA_ClientID'"));
					// The version read here is the value from before this update, and it becomes
					// the DatabaseVersion of every archive row written below.
					string dbVersion = dbAccess.ExecuteScalar("SELECT Value1 FROM Params WHERE ParameterName = 'VELLETRA_DB_VER'");

					// Each entry is a string array read by position: 0-1 dates, 2 version, 3 DRG,
					// 4 MDC, 5-6 medical and surgical flags, 7 description, 8 RW, 9 potential DRG,
					// 10 potential RW, 11 inactive flag.
					ArrayList weightsArray = DataSeedCMSVersion22.GetCMSVersion22Weights();

					// A separate connection on dbAccess's connection string lets the insert, the
					// MAX(RecID) lookup and the archive insert share one command and one
					// transaction per row.
					OleDbConnection generalConnection = new OleDbConnection(dbAccess.ConnectionString);
					generalConnection.Open();
					OleDbCommand command = new OleDbCommand();
					command.Connection = generalConnection;

					// The version/DRG lookup goes through dbAccess, outside any transaction; an
					// empty result means the pair is missing, and a pair that returns a RecID is
					// skipped, so rerunning adds only absent pairs.
					foreach(string[] recordRow in weightsArray)
					{
						//lookup version and drg to see if we get a return
						if(dbAccess.ExecuteScalar("SELECT RecID FROM Weight WHERE Version = '" + recordRow[2] + "' AND DRG = '" + recordRow[3] + "'") == "")
						{
							// Each missing pair gets its own transaction, begun here and committed
							// only after its archive row is written.
							command.Transaction = command.Connection.BeginTransaction();

							//there are no records with this version drg combination, so...
							//first, add new record to the weights table
							string sqlString = "INSERT INTO Weight (EffectiveDate, EndDate, Version, DRG, MDC, Medical, Surgical, Description, RW, PotentialDRG, PotentialRW, Inactive) VALUES (";
							// Dates and flags are rendered by dbAccess.FormatDate and FormatBool
							// for the database type, text fields have their quotes doubled, and RW
							// at index 8 is spliced unquoted, so it must already be numeric text.
							sqlString += dbAccess.FormatDate(recordRow[0]) + ", ";
							sqlString += dbAccess.FormatDate(recordRow[1]) + ", ";
							sqlString += "'" + recordRow[2].Replace("'", "''") + "', ";
							sqlString += "'" + recordRow[3].Replace("'", "''") + "', ";
							sqlString += "'" + recordRow[4].Replace("'", "''") + "', ";
							sqlString += dbAccess.FormatBool(recordRow[5]) + ", ";
							sqlString += dbAccess.FormatBool(recordRow[6]) + ", ";
							sqlString += "'" + recordRow[7].Replace("'", "''") + "', ";
							sqlString += recordRow[8] + ", ";
							sqlString += "'" + recordRow[9].Replace("'", "''") + "', ";
							// An empty potential RW is written as 0; a seed value of "" stores 0,
							// while "1.25" stores 1.25.
							sqlString += (recordRow[10]=="" ? "0" : recordRow[10]) + ", ";
							sqlString += dbAccess.FormatBool(recordRow[11]);
							sqlString += ")";

							command.CommandText = sqlString;
							command.ExecuteNonQuery();

							//then get recid from the weights table
							command.CommandText = "SELECT MAX(RecID) FROM Weight";
							// Run on the same command and so inside the open transaction,
							// MAX(RecID) is taken as the ID of the row just inserted. It is then
							// written into the archived statement so a replay reproduces that
							// RecID.
							string weightRecID = command.ExecuteScalar().ToString();

							//thirdly, add the insert to the SQL Archive
							System.Text.StringBuilder localSQLString = new System.Text.StringBuilder();
							// The archived copy names RecID and HP3ClientID explicitly, and its
							// boolean columns take the raw seed text rather than FormatBool
							// output.
							localSQLString.Append("INSERT INTO Weight (RecID, EffectiveDate, EndDate, Version, DRG, MDC, Medical, Surgical, Description, RW, PotentialDRG, PotentialRW, Inactive, HP3ClientID) VALUES (");
							localSQLString.Append(weightRecID);
							localSQLString.Append(", ");
							localSQLString.Append(dbAccess.FormatDate(recordRow[0]));
							localSQLString.Append(", ");
							localSQLString.Append(dbAccess.FormatDate(recordRow[1]));
							localSQLString.Append(", '");
							localSQLString.Append(recordRow[2].Replace("'", "''"));	//replace single quotes with double single quotes to not error 'sql' inserts
							localSQLString.Append("', '");
							localSQLString.Append(recordRow[3].Replace("'", "''"));
							localSQLString.Append("', '");
							localSQLString.Append(recordRow[4].Replace("'", "''"));
							localSQLString.Append("', ");
							localSQLString.Append(recordRow[5]);
							localSQLString.Append(", ");
							localSQLString.Append(recordRow[6]);
							localSQLString.Append(", '");
							localSQLString.Append(recordRow[7].Replace("'", "''"));
							localSQLString.Append("', ");
							localSQLString.Append(recordRow[8]);
							localSQLString.Append(", '");
							localSQLString.Append(recordRow[9].Replace("'", "''"));
							localSQLString.Append("', ");
							// The same empty-to-0 rule as the live insert keeps the archived
							// statement consistent with the row actually stored.
							localSQLString.Append(recordRow[10]==""?"0":recordRow[10]);
							localSQLString.Append(", ");
							localSQLString.Append(recordRow[11]);
							localSQLString.Append(", ");
							localSQLString.Append(clientID.ToString());
							localSQLString.Append(")");

							System.Text.StringBuilder serverLocalSQLString = new System.Text.StringBuilder();
							serverLocalSQLString.Append("INSERT INTO SQLArchive (SQLDateTime, DatabaseVersion, UserName, [SQL]) VALUES (");
							// This timestamp is the client clock, passed through FormatDate, and
							// not a server function.
							serverLocalSQLString.Append(dbAccess.FormatDate(DateTime.Now.ToString()));
							serverLocalSQLString.Append(", ");
							serverLocalSQLString.Append(dbVersion.ToString());
							serverLocalSQLString.Append(", 'System', '");
							// Quotes are doubled a second time because the whole statement becomes
							// a literal: a description O'Brien is O''Brien in the local text,
							// O''''Brien here, and reads back as O''Brien, a valid literal, when
							// the archived SQL is taken out.
							serverLocalSQLString.Append(localSQLString.ToString().Replace("'", "''"));
							serverLocalSQLString.Append("')");

							command.CommandText = serverLocalSQLString.ToString();
							command.ExecuteNonQuery();

							// Commit closes this row's transaction, so rows seeded before a later
							// failure remain in the database.
							command.Transaction.Commit();
						}
					}

					// The connection is closed only after the loop has processed every seed row.
					generalConnection.Close();
				}

				// The version bump runs on both paths, through the single-statement ExecuteSQL
				// call, after the seeding connection is closed.
				dbAccess.ExecuteSQL("UPDATE Params SET Value1 = '20040916' WHERE ParameterName = 'VELLETRA_DB_VER'");
				return true;
			}
			catch(Exception ex)
			{
				ErrorLog.LogError(errorLogFilePath, "CDI Monitor Database Update", "The following error occurred while running database update 20040916:  " + ex.Message);
				return false;
			}
		}

		/// <summary>
		/// DB Version:  20041105
		/// Rebuilds the RW_Initial, RW_Coder, RW_Final DB fields based upon new DRG weights.
		/// </summary>
		/// <param name="dbAccess"></param>
		/// <param name="errorLogFilePath"></param>
		/// <param name="concurrentRebuildClientID"></param>
		/// <returns></returns>
		static private bool Update20041105(DatabaseAccess dbAccess, string errorLogFilePath, int concurrentRebuildClientID)
		{
			try
			{
				ArrayList sqlPackageArray = new ArrayList();

				//need to decrypt velletra_clientid
				string clientID = dbAccess.ExecuteScalar("SELECT Value1 FROM Params WHERE ParameterName = 'VELLETRA_ClientID'");
				Decryptor dec = new Decryptor();
				clientID = dec.Decrypt(clientID);
				// Convert.ToInt32 throws if the decrypted text is not an integer, which sends this
				// update to the catch and makes it return false before anything is queued for
				// execution.
				int iClientID = Convert.ToInt32(clientID);

				// Only a DRG type of exactly CMI rebuilds the weights; for any other value, only
				// the version row is updated.
				string drgType = dbAccess.ExecuteScalar("SELECT Value1 FROM Params WHERE ParameterName = 'VELLETRA_DRG_Type'");

                //!!!only CMI rebuilding is supported...!!!
				if(drgType == "CMI")
				{
					// Temp1 copies each CDI row's three DRGs together with the pay level of its
					// insurance; the left join keeps CDI rows that have no insurance match, and
					// their Insurance value is NULL.
					sqlPackageArray.Add(new SqlPackage("SELECT CDI.RecID, DRGInitial, DRGCoder, DRGFinal, Insurance.Pay_Level AS Insurance INTO Temp1 FROM CDI LEFT OUTER JOIN Insurance ON CDI.InsuranceRecID = Insurance.RecID"));
					// The three weight columns start out NULL and are then filled one DRG at a
					// time by the joins below.
					sqlPackageArray.Add(new SqlPackage("ALTER TABLE Temp1 ADD RW_Initial FLOAT,\tRW_Coder FLOAT,\tRW_Final FLOAT"));
				
					// Access and SQL Server need different forms of an UPDATE with a join: Access
					// puts the join before SET, while SQL Server uses UPDATE ... FROM. Both
					// branches fill the same columns from Weights_CMI on DRG and Payer_Group.
					if(dbAccess.GetDatabaseType() == DatabaseType.Access)
					{
						//initial
						sqlPackageArray.Add(new SqlPackage("UPDATE Temp1 LEFT OUTER JOIN Weights_CMI ON Temp1.DRGInitial = Weights_CMI.DRG AND Temp1.Insurance = Weights_CMI.Payer_Group SET Temp1.RW_Initial = Weights_CMI.Weight"));
						
						//coder
						sqlPackageArray.Add(new SqlPackage("UPDATE Temp1 LEFT OUTER JOIN Weights_CMI ON Temp1.DRGCoder = Weights_CMI.DRG AND Temp1.Insurance = Weights_CMI.Payer_Group SET Temp1.RW_Coder = Weights_CMI.Weight"));
						
						//final
						sqlPackageArray.Add(new SqlPackage("UPDATE Temp1 LEFT OUTER JOIN Weights_CMI ON Temp1.DRGFinal = Weights_CMI.DRG AND Temp1.Insurance = Weights_CMI.Payer_Group SET Temp1.RW_Final = Weights_CMI.Weight"));
						
						//base temp table back onto cdi
						sqlPackageArray.Add(new SqlPackage("UPDATE CDI LEFT OUTER JOIN Temp1 ON CDI.RecID = Temp1.RecID SET CDI.RW_Initial = Temp1.RW_Initial, CDI.RW_Coder = Temp1.RW_Coder, CDI.RW_Final = Temp1.RW_Final"));
					}
					else //SQL Server
					{
						//initial
						sqlPackageArray.Add(new SqlPackage("UPDATE Temp1 SET Temp1.RW_Initial = Weights_CMI.Weight FROM Temp1 LEFT OUTER JOIN Weights_CMI ON Temp1.DRGInitial = Weights_CMI.DRG AND Temp1.Insurance = Weights_CMI.Payer_Group"));
						
						//coder
						sqlPackageArray.Add(new SqlPackage("UPDATE Temp1 SET Temp1.RW_Coder = Weights_CMI.Weight FROM Temp1 LEFT OUTER JOIN Weights_CMI ON Temp1.DRGCoder = Weights_CMI.DRG AND Temp1.Insurance = Weights_CMI.Payer_Group"));
						
						//final
						sqlPackageArray.Add(new SqlPackage("UPDATE Temp1 SET Temp1.RW_Final = Weights_CMI.Weight FROM Temp1 LEFT OUTER JOIN Weights_CMI ON Temp1.DRGFinal = Weights_CMI.DRG AND Temp1.Insurance = Weights_CMI.Payer_Group"));
						
						//base temp table back onto cdi
						sqlPackageArray.Add(new SqlPackage("UPDATE CDI SET CDI.RW_Initial = Temp1.RW_Initial, CDI.RW_Coder = Temp1.RW_Coder, CDI.RW_Final = Temp1.RW_Final FROM CDI LEFT OUTER JOIN Temp1 ON CDI.RecID = Temp1.RecID"));
					}

					// Temp1 is dropped before the NULL cleanup; a row whose DRG and payer group
					// have no match in Weights_CMI, or whose DRG is NULL, still holds a NULL
					// weight after the copy back.
					sqlPackageArray.Add(new SqlPackage("DROP TABLE Temp1"));

					//clean up null's until all fixed
					sqlPackageArray.Add(new SqlPackage("UPDATE CDI SET RW_Initial = 0 WHERE RW_Initial IS NULL"));
					// After cleanup, every CDI weight is numeric; for example, a row with a
					// matched final weight of 1.5 and no coder match ends with RW_Final 1.5 and
					// RW_Coder 0.
					sqlPackageArray.Add(new SqlPackage("UPDATE CDI SET RW_Coder = 0 WHERE RW_Coder IS NULL"));
					sqlPackageArray.Add(new SqlPackage("UPDATE CDI SET RW_Final = 0 WHERE RW_Final IS NULL"));
				}

				// This line is reached whatever the DRG type, so non-CMI databases also advance to
				// 20041105.
				sqlPackageArray.Add(new SqlPackage("UPDATE Params SET Value1 = '20041105' WHERE ParameterName = 'VELLETRA_DB_VER'"));

				dbAccess.ExecuteSQL(sqlPackageArray);
				return true;
			}
			catch(Exception ex)
			{
				ErrorLog.LogError(errorLogFilePath, "CDI Monitor Database Update", "The following error occurred while running database update 20041105:  " + ex.Message);
				return false;
            }
        }

        /// <summary>
        /// DB Version:  20050110
        /// Add Severity of Illness query to system tables.
        /// </summary>
        /// <param name="dbAccess"></param>
        /// <param name="errorLogFilePath"></param>
        /// <returns></returns>
        static private bool Update20050110(DatabaseAccess dbAccess, string errorLogFilePath, int concurrentRebuildClientID)
        {
            try
            {
                // The query is added only when no row named Severity of Illness exists, so reruns
                // do not duplicate it; the count is compared as text against "0".
                ArrayList sqlPackageArray = new ArrayList();

                //verify that this query doesn't already exist
                if (dbAccess.ExecuteScalar("SELECT COUNT(*) FROM Query WHERE [Name] = 'Severity of Illness'") == "0")
                {
                    //insert the query
                    if (concurrentRebuildClientID == 0)
                    {
                        // On the local path the database assigns RecID, and FormatBool renders
                        // false for the database type.
                        sqlPackageArray.Add(new SqlPackage("INSERT INTO Query ([Name], Inactive) VALUES ('Severity of Illness', " + dbAccess.FormatBool("false") + ")"));
                    }
                    else
                    {
                        // The rebuild path fixes RecID at 1200 and writes Inactive as literal 0,
                        // tagged with the given client ID.
                        sqlPackageArray.Add(new SqlPackage("INSERT INTO Query ([RecID], [Name], Inactive, HP3ClientID) VALUES (1200, 'Severity of Illness', 0, " + concurrentRebuildClientID + ")"));
					}
				}				

				// The version advances whether or not the insert was queued.
				sqlPackageArray.Add(new SqlPackage("UPDATE Params SET Value1 = '20050110' WHERE ParameterName = 'VELLETRA_DB_VER'"));

				dbAccess.ExecuteSQL(sqlPackageArray);
                return true;
            }
            catch (Exception ex)
            {
				ErrorLog.LogError(errorLogFilePath, "CDI Monitor Database Update", "The following error occurred while running database update 20050110:  " + ex.Message);
				return false;
			}
		}

		/// <summary>
		/// DB Version:  20050223
		/// Add email address columns.
		/// </summary>
		/// <param name="dbAccess"></param>
		/// <param name="errorLogFilePath"></param>
		/// <returns></returns>
		static private bool Update20050223(DatabaseAccess dbAccess, string errorLogFilePath, int concurrentRebuildClientID)
		{
			try
			{
				// No existence checks are made: on a database that already has any of these
				// columns, the matching ADD fails and the update returns false through the catch.
				ArrayList sqlPackageArray = new ArrayList();

				//add new email address columns
				sqlPackageArray.Add(new SqlPackage("ALTER TABLE Physician ADD Email VARCHAR(128) NULL"));
				sqlPackageArray.Add(new SqlPackage("ALTER TABLE CDS ADD Email VARCHAR(128) NULL"));
				sqlPackageArray.Add(new SqlPackage("ALTER TABLE Coder ADD Email VARCHAR(128) NULL"));

				//add the email date to the cdiquery table
				sqlPackageArray.Add(new SqlPackage("ALTER TABLE CDIQuery ADD EmailDate DATETIME NULL"));

				// SQL Server gets VARCHAR(2056) message columns and a widened Params.Value1; any
				// other database type takes the else branch.
				if(dbAccess.GetDatabaseType() == DatabaseType.SQLServer)
				{
					//add the email message columns and widen the parameter value
					sqlPackageArray.Add(new SqlPackage("ALTER TABLE Query ADD [EmailMessage] VARCHAR(2056) NULL, EmailSubject VARCHAR(255) NULL"));
					sqlPackageArray.Add(new SqlPackage("ALTER TABLE CDIQuery ADD [SentEmailMessage] VARCHAR(2056) NULL"));
					sqlPackageArray.Add(new SqlPackage("ALTER TABLE Params ALTER COLUMN [Value1] VARCHAR(2056) NULL"));
				}
				else
				{
					//add the email message columns, then turn them and the parameter value into text fields
					sqlPackageArray.Add(new SqlPackage("ALTER TABLE Query ADD [EmailMessage] VARCHAR(10) NULL, EmailSubject VARCHAR(255) NULL"));
					sqlPackageArray.Add(new SqlPackage("ALTER TABLE CDIQuery ADD [SentEmailMessage] VARCHAR(10) NULL"));
					// On that branch the message columns are first created as VARCHAR(10) and then
					// altered to TEXT, so these ALTERs must stay after the ADDs that create the
					// columns; Params.Value1 becomes TEXT as well.
					sqlPackageArray.Add(new SqlPackage("ALTER TABLE Query ALTER COLUMN [EmailMessage] TEXT NULL"));
					sqlPackageArray.Add(new SqlPackage("ALTER TABLE CDIQuery ALTER COLUMN [SentEmailMessage] TEXT NULL"));
					sqlPackageArray.Add(new SqlPackage("ALTER TABLE Params ALTER COLUMN [Value1] TEXT NULL"));
				}
				
				//update the version
				sqlPackageArray.Add(new SqlPackage("UPDATE Params SET Value1 = '20050223' WHERE ParameterName = 'VELLETRA_DB_VER'"));

				dbAccess.ExecuteSQL(sqlPackageArray);
				return true;
			}
			catch(Exception ex)
			{
				ErrorLog.LogError(errorLogFilePath, "CDI Monitor Database Update", "The following error occurred while running database update 20050223:  " + ex.Message);
				return false;
			}
		}

		/// <summary>
		/// DB Version:  20050304
		/// Alter password field for encryption.
		/// </summary>
		/// <param name="dbAccess"></param>
		/// <param name="errorLogFilePath"></param>
		/// <returns></returns>
		static private bool Update20050304(DatabaseAccess dbAccess, string errorLogFilePath, int concurrentRebuildClientID)
		{
			try
			{
				ArrayList sqlPackageArray = new ArrayList();

				//add new password expiration date and change password indicator to security table
				sqlPackageArray.Add(new SqlPackage("ALTER TABLE Security ADD PasswordExpirationDate DATETIME NULL"));
				// Both new Security columns allow NULL, so existing users start with no expiration
				// date and no change flag.
				sqlPackageArray.Add(new SqlPackage("ALTER TABLE Security ADD MustChangePasswordIndicator BIT NULL"));

				//alter the password column to support larger, encrypted value
				if(dbAccess.GetDatabaseType() == DatabaseType.SQLServer)
				{
					// SQL Server widens Password to VARCHAR(256); other database types switch it
					// to TEXT.
					sqlPackageArray.Add(new SqlPackage("ALTER TABLE Security ALTER COLUMN [Password] VARCHAR (256) NULL"));
				}
				else
				{
					sqlPackageArray.Add(new SqlPackage("ALTER TABLE Security ALTER COLUMN [Password] TEXT NULL"));
				}

				//insert a param specifying if the application should use security
				if(dbAccess.ExecuteScalar("SELECT COUNT(*) FROM Security") != "0")
				{
					//security users exist, so use security
					sqlPackageArray.Add(new SqlPackage("INSERT INTO PARAMS (ParameterName, Value1) VALUES('UseApplicationSecurityIndicator', 'True')"));
				}
				else
				{
					//no security users exist, so don't use it
					sqlPackageArray.Add(new SqlPackage("INSERT INTO PARAMS (ParameterName, Value1) VALUES('UseApplicationSecurityIndicator', 'False')"));
				}

				//update the database version
				sqlPackageArray.Add(new SqlPackage("UPDATE Params SET Value1 = '20050304' WHERE ParameterName = 'VELLETRA_DB_VER'"));

				// The COUNT(*) that picked the security indicator ran before this batch, so the
				// indicator reflects the users present before the upgrade: 3 Security rows give
				// 'True', and none give 'False'.
				dbAccess.ExecuteSQL(sqlPackageArray);
				return true;
			}
			catch(Exception ex)
			{
				ErrorLog.LogError(errorLogFilePath, "CDI Monitor Database Update", "The following error occurred while running database update 20050304:  " + ex.Message);
				return false;
			}
		}

		/// <summary>
		/// DB Version:  20050305
		/// Alter password field for encryption.
		/// </summary>
		/// <param name="dbAccess"></param>
		/// <param name="errorLogFilePath"></param>
		/// <returns></returns>
		static private bool Update20050305(DatabaseAccess dbAccess, string errorLogFilePath, int concurrentRebuildClientID)
		{
			try
			{
				ArrayList sqlPackageArray = new ArrayList();

				//alter the password column to support larger, encrypted value
				if(dbAccess.GetDatabaseType() == DatabaseType.SQLServer)
				{
					// This repeats the Password alteration of 20050304 as its own version step,
					// with the same per-database-type choice.
					sqlPackageArray.Add(new SqlPackage("ALTER TABLE Security ALTER COLUMN [Password] VARCHAR (256) NULL"));
				}
				else
				{
					sqlPackageArray.Add(new SqlPackage("ALTER TABLE Security ALTER COLUMN [Password] TEXT NULL"));
				}

				//update the database version
				sqlPackageArray.Add(new SqlPackage("UPDATE Params SET Value1 = '20050305' WHERE ParameterName = 'VELLETRA_DB_VER'"));

				dbAccess.ExecuteSQL(sqlPackageArray);
				return true;
			}
			catch(Exception ex)
			{
				ErrorLog.LogError(errorLogFilePath, "CDI Monitor Database Update", "The following error occurred while running database update 20050305:  " + ex.Message);
				return false;
			}
		}

		/// <summary>
		/// DB Version:  20050309
		/// Encrypt all existing passwords (in users table).
		/// </summary>
		/// <param name="dbAccess"></param>
		/// <param name="errorLogFilePath"></param>
		/// <returns></returns>
		static private bool Update20050309(DatabaseAccess dbAccess, string errorLogFilePath, int concurrentRebuildClientID)
		{
			try
			{
				ArrayList sqlPackageArray = new ArrayList();

				//encrypt the user's passwords
				Encryptor enc = new Encryptor();

				// Each Security row yields one UPDATE keyed by RecID; its stored password is read,
				// encrypted and quote-doubled before being spliced into the statement.
				OleDbDataReader reader = dbAccess.ExecuteDataReader("SELECT RecID, Password FROM Security");
				while(reader.Read())
				{
					// GetString and GetInt32 need a non-NULL text Password and an integer RecID; a
					// NULL password throws, and the catch returns false before any statement has
					// run.
					sqlPackageArray.Add(new SqlPackage("UPDATE Security SET [Password] = '" + enc.Encrypt(reader.GetString(1)).Replace("'","''") + "' WHERE RecID = " + reader.GetInt32(0).ToString()));
				}
				// The reader is closed before the batch is executed, so no reads are still open
				// while the updates are written.
				reader.Close();

				//update the database version
				sqlPackageArray.Add(new SqlPackage("UPDATE Params SET Value1 = '20050309' WHERE ParameterName = 'VELLETRA_DB_VER'"));

				// The encrypted passwords go in the same batch as the version row; an empty
				// Security table still advances the version.
				dbAccess.ExecuteSQL(sqlPackageArray);
				return true;
			}
			catch(Exception ex)
			{
				ErrorLog.LogError(errorLogFilePath, "CDI Monitor Database Update", "The following error occurred while running database update 20050309:  " + ex.Message);
				return false;
			}
		}

		/// <summary>
		/// DB Version:  20050324
		/// Add Weights_AP and BaseRate tables.
		/// </summary>
		/// <param name="dbAccess"></param>
		/// <param name="errorLogFilePath"></param>
		/// <returns></returns>
		static private bool Update20050324(DatabaseAccess dbAccess, string errorLogFilePath, int concurrentRebuildClientID)
		{
			try
			{
				ArrayList sqlPackageArray = new ArrayList();

				//add the two new tables
				sqlPackageArray.Add(new SqlPackage("CREATE TABLE Weights_AP ([RecID] int NOT NULL IDENTITY (1, 1), [StartDate] DATETIME NULL, [EndDate] DATETIME NULL, [Version] VARCHAR(20) NULL, [DRG] VARCHAR(3) NULL, [MDC] VARCHAR(2) NULL, [MedicalIndicator] BIT NULL, [Specialty] VARCHAR(20) NULL, [Description] VARCHAR(100) NULL, [RW] FLOAT NULL, [LOS] INT NULL, [PotentialDRG] VARCHAR(3) NULL, [PotentialRW] FLOAT NULL, [Inactive] BIT NULL)"));
				// Both tables use IDENTITY(1,1) RecIDs, and the same CREATE text is sent for
				// either database type. If either table already exists, its CREATE fails and the
				// update returns false; BaseRate is filled by 20050325.
				sqlPackageArray.Add(new SqlPackage("CREATE TABLE BaseRate ([RecID] int NOT NULL IDENTITY (1, 1), [StartDate] DATETIME NULL, [EndDate] DATETIME NULL, [DRGType] VARCHAR(3) NULL, [Rate] FLOAT NULL, FacilityRecID INT NULL)"));
				
				//update dbversion
				sqlPackageArray.Add(new SqlPackage("UPDATE Params SET Value1 = '20050324' WHERE ParameterName = 'VELLETRA_DB_VER'"));

				dbAccess.ExecuteSQL(sqlPackageArray);
				return true;
			}
			catch(Exception ex)
			{
				ErrorLog.LogError(errorLogFilePath, "CDI Monitor Database Update", "The following error occurred while running database update 20050324:  " + ex.Message);
				return false;
			}
		}

		/// <summary>
		/// DB Version:  20050325
		/// Insert AP weights data and basic baserates.
		/// </summary>
		/// <param name="dbAccess"></param>
		/// <param name="errorLogFilePath"></param>
		/// <returns></returns>
		static private bool Update20050325(DatabaseAccess dbAccess, string errorLogFilePath, int concurrentRebuildClientID)
		{
			try
			{
				ArrayList sqlPackageArray = new ArrayList();

				// Seed rows are read by position: 0-1 dates, 2 version, 3 DRG, 4 MDC, 5 medical
				// marker, 6 specialty, 7 description, 8 RW, 9 LOS; the last two are spliced
				// unquoted.
				ArrayList apWeightsArray = DataSeedAPWeights.GetDataSeedAPWeights();
				foreach(string[] recordRow in apWeightsArray)
				{
					//set medical indicator
					bool medInd = false;
					// Only the exact text MED sets the medical indicator; any other value stores
					// false.
					if(recordRow[5] == "MED")
						medInd = true;
						
					//insert the data into the database
					sqlPackageArray.Add(new SqlPackage("INSERT INTO Weights_AP ([StartDate], [EndDate], [Version], [DRG], [MDC], [MedicalIndicator], [Specialty], [Description], [RW], [LOS]) VALUES(" + dbAccess.FormatDate(recordRow[0]) + ", " + dbAccess.FormatDate(recordRow[1]) + ", '" + recordRow[2].Replace("'", "''") + "', '" + recordRow[3].Replace("'", "''") + "', '" + recordRow[4].Replace("'", "''") + "', " + dbAccess.FormatBool(medInd) + ", '" + recordRow[6].Replace("'", "''") + "', '" + recordRow[7].Replace("'", "''") +  "', " + recordRow[8] + ", " + recordRow[9] + ")"));
				}

				//reset all weights to active
				sqlPackageArray.Add(new SqlPackage("UPDATE Weights_AP SET Inactive = " + dbAccess.FormatBool(false)));

				//grab base rate and version from params
				string br = dbAccess.ExecuteScalar("SELECT Value1 FROM Params WHERE ParameterName = 'VELLETRA_Base_Rate'");
				// VELLETRA_DRG_Type becomes the DRGType of each base-rate row. The VELLETRA_Base_Rate value
				// goes in unquoted, so it must be numeric.
				string version = dbAccess.ExecuteScalar("SELECT Value1 FROM Params WHERE ParameterName = 'VELLETRA_DRG_Type'");

				//insert base rate row in the database for the AP DRG type per each facility
				DataSet ds = new DataSet();
				// One base-rate row is queued per facility, covering 1/1/2000 to 1/1/2010 and
				// carrying the DRG type parameter and the base rate; with no facilities, no
				// base-rate rows are added.
				ds = dbAccess.ExecuteDataSet("SELECT RecID FROM Facility");
				foreach(DataRow recordRow in ds.Tables[0].Rows)
				{
					// When the DRG type is AP, a second row typed CMS with the same rate follows,
					// so 3 facilities give 6 rows under AP and 3 under any other type.
					sqlPackageArray.Add(new SqlPackage("INSERT INTO BaseRate (StartDate, EndDate, DRGType, Rate, FacilityRecID) VALUES (" + dbAccess.FormatDate("1/1/2000") + ", " + dbAccess.FormatDate("1/1/2010") + ", '" + version.Replace("'","''") + "', " + br + ", " + recordRow["RecID"].ToString() + ")"));

					//do the same for CMS DRG's when version is AP
					if(version == "AP")
						sqlPackageArray.Add(new SqlPackage("INSERT INTO BaseRate (StartDate, EndDate, DRGType, Rate, FacilityRecID) VALUES (" + dbAccess.FormatDate("1/1/2000") + ", " + dbAccess.FormatDate("1/1/2010") + ", 'CMS', " + br + ", " + recordRow["RecID"].ToString() + ")"));
				}

				//update dbversion
				sqlPackageArray.Add(new SqlPackage("UPDATE Params SET Value1 = '20050325' WHERE ParameterName = 'VELLETRA_DB_VER'"));

				// The weight inserts, the Inactive reset, the base rates and the version row all
				// go in this one call; the Params and Facility reads above have already run.
				dbAccess.ExecuteSQL(sqlPackageArray);
				return true;
			}
			catch(Exception ex)
			{
				ErrorLog.LogError(errorLogFilePath, "CDI Monitor Database Update", "The following error occurred while running database update 20050325:  " + ex.Message);
				return false;
			}
		}

		#endregion
	}
}
