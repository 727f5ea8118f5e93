using System;
using System.Data.OleDb;
using VELLETRA.Data;

namespace VELLETRA.CDIMonitorObjects
{
	/// <summary>
	/// Activity is a part of the core library that is responsible for saving log actitiy. 
	/// The categories of activity are specified in as enums
	/// </summary>
	public class Activity
	{
		

		#region Private member variables and Constructors

		private static string 				userName = "";
		private static OleDbConnection 		databaseConnection = null;
		private static OleDbCommand			dbCommand = null;
		private static int					databaseVersion = 0;
		private static DatabaseType			databaseType = DatabaseType.Access;
		private static Parameters			appParameters = null;
		private static string				sqlArchiveTableName = "SQLArchive";
		private static string				securityLogTableName = "SecurityLog";
		private static string				activityLogTableName = "ActivityLog";
		private static string				activityLogToSqlArchiveTableName = "ActivityLogToSqlArchive";
		private static string				activityEncounterTableName = "ActivityEncounters";
		private static string				activityExportTableName = "ActivityExports";
		private static string				activityUploadTableName = "ActivityUploads";
		private static string				activityReportsTableName = "ActivityReports";
		private static string				activityRegistryTableName = "ActivityRegistry";
		private static SqlText				sqlText = new SqlText();
		#endregion
		#region Public properties

		/// <summary>
		/// The connection string of the activity logging database connection
		/// </summary>
		public static string ConnectionString
		{
			// Throws if neither Initialize with a connection string nor this setter has run,
			// because the connection is only created by SetLocalDbConnection.
			get { return databaseConnection.ConnectionString; }
			// Each assignment builds a new connection and command and replaces the previous ones.
			set { SetLocalDbConnection(value); }
		}

		/// <summary>
		/// The user the activities are logged for
		/// </summary>
		public static string UserName
		{
			get { return userName; }
		}

		/// <summary>
		/// The database version written to the sql archive
		/// </summary>
		public int DatabaseVersion
		{
			get { return databaseVersion; }
		}

		/// <summary>
		/// The type of database being connected to
		/// </summary>
		public static DatabaseType DatabaseType
		{
			get { return databaseType; }
		}

		#endregion
		#region ActivityType extended enum
		/// <summary>
		/// ActivityType is an extended enum that defines the types of activity that can be logged
		/// </summary>
		public struct ActivityType
		{
			/// <summary>
			/// Each value is its category base plus an offset, so the category can be derived from
			/// the number. For example, UserLockout is 1000 + 7 = 1007.
			/// </summary>
			public enum Security
			{
				Unknown = (int) ActivityTypeCategory.Security,
				ApplicationStart = (int)  ActivityTypeCategory.Security + 1,
				ApplicationShutdown = (int) ActivityTypeCategory.Security + 2,
				UserLogin = (int)  ActivityTypeCategory.Security + 3,
				UserLogout = (int)  ActivityTypeCategory.Security + 4,
				UserFailedAthentication = (int)  ActivityTypeCategory.Security + 5,
				UserFailedLogin = (int)  ActivityTypeCategory.Security + 6,
				UserLockout = (int)  ActivityTypeCategory.Security + 7
			}

			public enum Database
			{
				Unknown = (int)  ActivityTypeCategory.Database,
				DatabaseInsert = (int)  ActivityTypeCategory.Database + 1,
				DatabaseUpdate = (int)  ActivityTypeCategory.Database + 2,
				DatabaseDelete = (int)  ActivityTypeCategory.Database + 3,
				HL7ImportInsert = (int)  ActivityTypeCategory.Database + 4,
				HL7ImportUpdate = (int)  ActivityTypeCategory.Database + 5,
				HL7ImportDelete = (int)  ActivityTypeCategory.Database + 6,
				SQLArchiveReset = (int)  ActivityTypeCategory.Database + 7,
				RWRecalcStarted = (int) ActivityTypeCategory.Database + 8,
				RWRecalcFinished = (int) ActivityTypeCategory.Database + 9,
				RWRecalcFailed = (int) ActivityTypeCategory.Database + 10
			}

			public enum Export
			{
				Unknown = (int)  ActivityTypeCategory.Export,
				ExportToCSV = (int)  ActivityTypeCategory.Export + 1,
				ExportToExcel = (int)  ActivityTypeCategory.Export + 2
			}

			public enum Report
			{
				Unknown = (int)  ActivityTypeCategory.Report,
				ReportRequest = (int) ActivityTypeCategory.Report + 1
			}

			public enum Upload
			{
				Unknown = (int)  ActivityTypeCategory.Upload,
				UploadStarted = (int) ActivityTypeCategory.Upload + 1,
				UploadFinished = (int) ActivityTypeCategory.Upload + 2,
				UploadFailed = (int) ActivityTypeCategory.Upload + 3
			}

			public enum Registry
			{
				Unknown = (int) ActivityTypeCategory.Registry,
				SetValue = (int) ActivityTypeCategory.Registry + 1
			}

		}

		/// <summary>
		/// The category that an Activity Type belongs to
		/// </summary>
		public enum ActivityTypeCategory
		{
			Security = 1000,
			Database = 2000,
			Export = 3000,
			Report = 4000,
			Upload = 5000,
			Registry = 6000,
			/// <summary>
			/// This is not a category. It marks the 999 values each category may hold above its
			/// base before reaching the next base.
			/// </summary>
			ActivityTypeCategoryRange = 999
		}

		#endregion

		#region Initialize public method

		/// <summary>
		/// Static 
		/// </summary>
		public static void Initialize(string userID, string connectionString, int dbVersion, DatabaseType dbType, Parameters parameters)
		{

			userName = userID;
			databaseVersion = dbVersion;
			databaseType = dbType;
			appParameters = parameters;

			// An empty string keeps the existing connection, so the four-argument overload only
			// refreshes the user, version, type and parameters.
			if (connectionString != "")
			{
				SetLocalDbConnection(connectionString);
			}

		}


		/// <summary>
		/// Initializes the logging settings without changing the database connection
		/// </summary>
		public static void Initialize(string userID, int dbVersion, DatabaseType dbType, Parameters parameters)
		{

			Initialize(userID, "", dbVersion, dbType, parameters);

		}


		#endregion

		#region Activity Log public static methods


		/// <summary>
		/// Logs an activity in the database with the specific activity Category ID, e.g. SQL generated
		/// </summary>
		public static void LogSecurityActivity(ActivityType.Security activityType)
		{
			LogSecurityActivity(activityType, "");
		}


		/// <summary>
		/// A non-empty user overrides the initialized UserName for this entry only. This covers
		/// sign-in events that occur before the user is known.
		/// </summary>
		public static void LogSecurityActivity(ActivityType.Security activityType, string user)
		{

			string				userToLog = "";


			//Check if a provided user is assigned.  This is important for UserLogin and UserFailedLogin enums
			//where the NTLogin cannot be applied to the user class to start with
			if (user != "")
			{
				userToLog = user;
			}
			else
			{
				userToLog = userName;
			}

			//open database connection
			try
			{
				OpenLocalConnection();
			}
			catch (Exception se)
			{
				throw new Exception(se.Message);
			}

			try
			{

				//Log the activity in the activity log table
				dbCommand.Transaction = dbCommand.Connection.BeginTransaction();
				dbCommand.CommandText = "INSERT INTO " + securityLogTableName + " (UserName, ActivityId) " +
					"VALUES ('" + userToLog.Replace("'", "''") + "', " + (int)activityType + ")";
				dbCommand.ExecuteNonQuery();
				dbCommand.Transaction.Commit();

			}
			catch (Exception exc)
			{
				dbCommand.Transaction.Rollback();
				throw new Exception("Error occured while logging a database activity of type \"" + activityType.ToString() + "\": " + exc.Message);
			}

			finally
			{

				CloseLocalConnection();

			}

		}

		public static void LogDatabaseActivity(ActivityType.Database activityType)
		{
			LogDatabaseActivity(activityType, "");
		}


		/// <summary>
		/// This overload opens and closes the class's own connection. It writes through the shared
		/// command without starting a transaction.
		/// </summary>
		public static void LogDatabaseActivity(ActivityType.Database activityType, string sqlStatement)
		{

			//open database connection
			try
			{
				OpenLocalConnection();
			}
			catch(Exception oe)
			{
				throw new Exception(oe.Message);
			}

			try
			{
			
				//Write the log to the local database
				LogDatabaseActivity(activityType, dbCommand, sqlStatement);

			}
			catch
			{
				//Pass on the exception thrown in the called function
				throw;
			}
		
			finally
			{
				CloseLocalConnection();
			}

		}


		/// <summary>
		/// Logs an activity in the database with the specific activity Category ID, e.g. SQL generated,
		/// the sql that will have been executed and the command object used
		/// </summary>
		/// <param name="commandObject">The OleDbCommand object to be used</param>
		public static void LogDatabaseActivity(ActivityType.Database activityType, OleDbCommand commandObject, string sqlStatement)
		{
			LogDatabaseActivity(activityType, commandObject, sqlStatement, "");
		}


		/// <summary>
		/// Runs on the caller's command, so it takes part in whatever connection and transaction
		/// the caller has set. It never opens or closes that connection. The order is: archive the
		/// statement, log the activity, read both new ids, link them, then optionally link the
		/// encounter.
		/// </summary>
		public static void LogDatabaseActivity(ActivityType.Database activityType, OleDbCommand commandObject, string sqlStatement, string encounter)
		{
			int			activityLogRecID = -9999;			//activity log record to copy
			string		sqlArchiveRecID;					//sql archive record to copy
			
			try
			{
				//convert the raw sql to a sql for sqlserver for the archive
				sqlStatement = sqlText.AccessSQLToTSql(sqlStatement);

				//Log the sql that caused the activity
				commandObject.CommandText = "INSERT INTO " + sqlArchiveTableName + 
																			"(SQLDateTime, DatabaseVersion, UserName, [SQL]) " +
																				"VALUES(" + 
																				DatabaseAccess.FormatDate(System.DateTime.Now, databaseType) + ", " + 
																				databaseVersion + ", '" + userName.Replace("'", "''") + "', '" + 												
																				sqlStatement.Replace("'", "''") + "')";
				commandObject.ExecuteNonQuery();

				//Get the sql archive record id generated
				commandObject.CommandText = "SELECT @@IDENTITY";
				sqlArchiveRecID = commandObject.ExecuteScalar().ToString();
		
			}
			
			catch(Exception oe)
			{
				throw new Exception("Error occured while archiving a sql statement: " + oe.Message);
			}

			try
			{

				//Log the activity in the activity log table
				commandObject.CommandText = "INSERT INTO " + activityLogTableName + " (UserName, ActivityId) " +
												"VALUES ('" + userName.Replace("'", "''") + "', " + (int)activityType + ")";
				commandObject.ExecuteNonQuery();


				//Get the record id generated
				commandObject.CommandText = "SELECT @@IDENTITY";
				activityLogRecID = Convert.ToInt32(commandObject.ExecuteScalar().ToString());
				
			}
			catch (Exception exc)
			{
				throw new Exception("Error occured while logging a database activity of type \"" + activityType.ToString() + "\": " + exc.Message);
			}

			try
			{


				//Save the connection between the activity log and the sql archive
				commandObject.CommandText = "INSERT INTO " + activityLogToSqlArchiveTableName + "(ActivityLogRecid, SqlArchiveRecid) " +
					"VALUES (" + activityLogRecID + ", " + sqlArchiveRecID + ")";
				commandObject.ExecuteNonQuery();

			}

			catch(Exception oe)
			{
				throw new Exception("Error occured while building a relation between an activity and a database change: " + oe.Message);
			}

			// The encounter link is written only when the encounter has non-blank text. A blank
			// encounter leaves just the archive, log and link rows.
			if (encounter.Trim() != "")
			{
				try
				{
					//Save the connection between the activity log and the specified encounter
					commandObject.CommandText = "INSERT INTO " + activityEncounterTableName + " (ActivityLogRecid, Encounter) " +
						"VALUES (" + activityLogRecID + ", '" + FormatText(encounter) + "')";
					commandObject.ExecuteNonQuery();
				}

				catch(Exception oe)
				{
					throw new Exception("Error occured while building a relation between an activity and an encounter: " + oe.Message);
				}
			}
		}


		public static void LogExportActivity(ActivityType.Export activityType, string exportDestination)
		{

			int			activityLogRecID = -9999;			//activity log record to update

			//open database connection
			try
			{
				OpenLocalConnection();
			}
			catch (Exception oe)
			{
				throw new Exception(oe.Message);
			}


			try
			{
				//Log the activity in the activity log table
				dbCommand.Transaction = dbCommand.Connection.BeginTransaction();
				dbCommand.CommandText = "INSERT INTO " + activityLogTableName + " (UserName, ActivityId) " +
					"VALUES ('" + userName.Replace("'", "''") + "', " + (int)activityType + ")";
				dbCommand.ExecuteNonQuery();


				//Get the record id generated
				dbCommand.CommandText = "SELECT @@IDENTITY";
				// The identity is read on this connection right after the insert, so it is the
				// row just added.
				activityLogRecID = Convert.ToInt32(dbCommand.ExecuteScalar().ToString());

				//Log some details about the export event
				dbCommand.CommandText = "INSERT INTO " + activityExportTableName + " (ActivityLogRecId, Destination) " +
					"VALUES ('" + activityLogRecID + "', '" + FormatText(exportDestination) + "')";
				dbCommand.ExecuteNonQuery();

				dbCommand.Transaction.Commit();

			}
			catch (Exception exc)
			{
				dbCommand.Transaction.Rollback();
				throw new Exception("Error occured while logging a database activity of type \"" + activityType.ToString() + "\": " + exc.Message);
			}
			finally
			{

				CloseLocalConnection();

			}

		}

		public static void LogReportActivity(ActivityType.Report activityType, string reportName)
		{

			LogReportActivity(activityType, reportName, "");

		}

		public static void LogReportActivity(ActivityType.Report activityType, string reportName, string parameterList)
		{
			int			activityLogRecID = -9999;			//activity log record to update

			//open database connection
			try
			{
				OpenLocalConnection();
			}
			catch (Exception oe)
			{
				throw new Exception(oe.Message);
			}


			try
			{
				//Log the activity in the activity log table
				dbCommand.Transaction = dbCommand.Connection.BeginTransaction();
				dbCommand.CommandText = "INSERT INTO " + activityLogTableName + " (UserName, ActivityId) " +
					"VALUES ('" + userName.Replace("'", "''") + "', " + (int)activityType + ")";
				dbCommand.ExecuteNonQuery();


				//Get the record id generated
				dbCommand.CommandText = "SELECT @@IDENTITY";
				activityLogRecID = Convert.ToInt32(dbCommand.ExecuteScalar().ToString());

				
				//Log some details about the report event
				if (parameterList.Trim() != "")
				{
					//Replace the single-quote in a list of parameters with a two single-quote
					//for database format
					parameterList = DatabaseAccess.FormatSingleQuote(parameterList);

					//Insert the report with its parameters
					dbCommand.CommandText = "INSERT INTO " + activityReportsTableName + " (ActivityLogRecId, Report, Criteria) " +
						"VALUES ('" + activityLogRecID + "', '" + FormatText(reportName) + "', '" + parameterList + "')";

				}
				else
				{
					//Insert the report with no parameters
					dbCommand.CommandText = "INSERT INTO " + activityReportsTableName + " (ActivityLogRecId, Report) " +
						"VALUES ('" + activityLogRecID + "', '" + FormatText(reportName) + "')";
				}
					
				dbCommand.ExecuteNonQuery();

				dbCommand.Transaction.Commit();

			}
			catch (Exception exc)
			{
				dbCommand.Transaction.Rollback();
				throw new Exception("Error occured while logging a database activity of type \"" + activityType.ToString() + "\": " + exc.Message);
			}
			finally
			{

				CloseLocalConnection();

			}

		}


		public static void LogUploadActivity(ActivityType.Upload activityType, string destinationUrl, string statusMessage)
		{

			int			activityLogRecID = -9999;			//activity log record to update

			//open database connection
			try
			{
				OpenLocalConnection();
			}
			catch (Exception oe)
			{
				throw new Exception(oe.Message);
			}


			try
			{
				//Log the activity in the activity log table
				dbCommand.Transaction = dbCommand.Connection.BeginTransaction();
				dbCommand.CommandText = "INSERT INTO " + activityLogTableName + " (UserName, ActivityId) " +
					"VALUES ('" + userName.Replace("'", "''") + "', " + (int)activityType + ")";
				dbCommand.ExecuteNonQuery();


				//Get the record id generated
				dbCommand.CommandText = "SELECT @@IDENTITY";
				activityLogRecID = Convert.ToInt32(dbCommand.ExecuteScalar().ToString());

				//Log some details about the upload event
				dbCommand.CommandText = "INSERT INTO " + activityUploadTableName + " (ActivityLogRecId, DestinationUrl, ProcessMessage) " +
						"VALUES ('" + activityLogRecID + "', '" + FormatText(destinationUrl) + "', '" + FormatText(statusMessage) + "')";
				dbCommand.ExecuteNonQuery();

				dbCommand.Transaction.Commit();

			}
			catch (Exception exc)
			{
				dbCommand.Transaction.Rollback();
				throw new Exception("Error occured while logging a database activity of type \"" + activityType.ToString() + "\": " + exc.Message);
			}
			finally
			{

				CloseLocalConnection();

			}

		}

		public static void LogRegistryActivity(ActivityType.Registry activityType, string registryName)
		{
			int			activityLogRecID = -9999;			//activity log record to update

			//open database connection
			try
			{
				OpenLocalConnection();
			}
			catch (Exception oe)
			{
				throw new Exception(oe.Message);
			}


			try
			{
				//Log the activity in the activity log table
				dbCommand.Transaction = dbCommand.Connection.BeginTransaction();
				dbCommand.CommandText = "INSERT INTO " + activityLogTableName + " (UserName, ActivityId) " +
					"VALUES ('" + userName.Replace("'", "''") + "', " + (int)activityType + ")";
				dbCommand.ExecuteNonQuery();


				//Get the record id generated
				dbCommand.CommandText = "SELECT @@IDENTITY";
				activityLogRecID = Convert.ToInt32(dbCommand.ExecuteScalar().ToString());

				//Log some details about the registry event
				dbCommand.CommandText = "INSERT INTO " + activityRegistryTableName + " (ActivityLogRecId, RegistryName) " +
					"VALUES ('" + activityLogRecID + "', '" + FormatText(registryName) + "')";
				dbCommand.ExecuteNonQuery();

				dbCommand.Transaction.Commit();

			}
			catch (Exception exc)
			{
				dbCommand.Transaction.Rollback();
				throw new Exception("Error occured while logging a database activity of type \"" + activityType.ToString() + "\": " + exc.Message);
			}
			finally
			{

				CloseLocalConnection();

			}

		}

		/// <summary>
		/// Doubles the single-quotes of a text value for use in a sql string literal
		/// </summary>
		private static string FormatText(string value)
		{
			// A null value becomes an empty literal rather than throwing. For example, O'Neil
			// becomes O''Neil.
			return (value == null) ? "" : value.Replace("'", "''");
		}

		#endregion
		#region Purge log methods

		/// <summary>
		/// Deletes records form the activity log and all associated tables
		/// </summary>
		private static int PurgeActivityRecords(System.DateTime startDate, System.DateTime endDate)
		{

			// Both date bounds are cut to midnight. The upper bound moves to the day after endDate
			// and is exclusive, so the whole end day is included. For example, an endDate of 5
			// March deletes entries dated before 6 March 00:00.
			int			rowsAffected = 0;							//records deleted in activity log
			string		idList;										//list of activity log ids to delete
			string		sDateFrom;									// string version of start date
			string		eDateTo;									// string version of end date

			//Assemble the date strings
			sDateFrom = startDate.ToShortDateString() + " 00:00:00 AM";
			eDateTo = endDate.AddDays(1).ToShortDateString() + " 00:00:00 AM";

			// This reads the connection string from dbCommand, so the connection must already be
			// set before the purge is called.
			DatabaseAccess database = new DatabaseAccess(dbCommand.Connection.ConnectionString);
			sDateFrom = database.FormatDate(sDateFrom);
			eDateTo = database.FormatDate(eDateTo);

			//Get the list of activity log ids to delete
			idList = "SELECT Recid FROM ActivityLog " + 
				"WHERE [DateTime] >= " + sDateFrom + " AND [DateTime] < " + eDateTo;
		
			//open database connection
			try
			{
				OpenLocalConnection();
			}
			catch(Exception oe)
			{
				throw new Exception(oe.Message);
			}

			try
			{
				// Start the transaction
				dbCommand.Transaction = dbCommand.Connection.BeginTransaction();

				//Remove the activity log sql archive link to child records
				dbCommand.CommandText = "DELETE FROM ActivityLogToSqlArchive WHERE ActivityLogToSqlArchive.ActivityLogRecid in (" + idList + ")";
				dbCommand.ExecuteNonQuery();

				//Remove the activity log export links to child records
				dbCommand.CommandText = "DELETE FROM ActivityExports WHERE ActivityLogRecid in (" + idList + ")";
				dbCommand.ExecuteNonQuery();

				//Remove the activity log upload links to child records
				dbCommand.CommandText = "DELETE FROM ActivityUploads WHERE ActivityLogRecid in (" + idList + ")";
				dbCommand.ExecuteNonQuery();

				//Remove the activity log encounter links to child records
				dbCommand.CommandText = "DELETE FROM ActivityEncounters WHERE ActivityLogRecid in (" + idList + ")";
				dbCommand.ExecuteNonQuery();

				//Remove the activity log registry links to child records
				dbCommand.CommandText = "DELETE FROM ActivityRegistry WHERE ActivityLogRecid in (" + idList + ")";
				dbCommand.ExecuteNonQuery();

				//Remove the activity log report links to child records
				dbCommand.CommandText = "DELETE FROM ActivityReports WHERE ActivityLogRecid in (" + idList + ")";
				dbCommand.ExecuteNonQuery();

				//Remove the activity log itself
				dbCommand.CommandText = "DELETE FROM ActivityLog WHERE [DateTime] >= " + sDateFrom + " AND [DateTime] < " + eDateTo;
				// The caller gets this count only after the commit succeeds, because any failure
				// rolls back and throws.
				rowsAffected = dbCommand.ExecuteNonQuery();

				//Commit all changes
				dbCommand.Transaction.Commit();

			}
				
			catch(Exception oe)
			{
				dbCommand.Transaction.Rollback();
				throw new Exception("Error occured while purging the database activity log: " + oe.Message);
			}

			finally
			{

				CloseLocalConnection();

			}

			return (rowsAffected);

		}


		/// <summary>
		/// Deletes records from the security log
		/// </summary>
		private static int PurgeSecurityRecords(System.DateTime startDate, System.DateTime endDate)
		{

			int			rowsAffected = 0;							//records deleted in security log
			string		sDateFrom;									// string version of start date
			string		eDateTo;									// string version of end date

			//Assemble the date strings
			sDateFrom = startDate.ToShortDateString() + " 00:00:00 AM";
			// Same bounds as the activity purge: from midnight of the start date up to, but not
			// including, midnight after the end date.
			eDateTo = endDate.AddDays(1).ToShortDateString() + " 00:00:00 AM";

			DatabaseAccess database = new DatabaseAccess(dbCommand.Connection.ConnectionString);
			sDateFrom = database.FormatDate(sDateFrom);
			eDateTo = database.FormatDate(eDateTo);

		
			//open database connection
			try
			{
				OpenLocalConnection();
			}
			catch(Exception oe)
			{
				throw new Exception(oe.Message);
			}

			try
			{
				// Start the transaction
				dbCommand.Transaction = dbCommand.Connection.BeginTransaction();

				//Remove the security log 
				dbCommand.CommandText = "DELETE FROM SecurityLog WHERE [DateTime] >= " + sDateFrom + " AND [DateTime] < " + eDateTo;
				rowsAffected = dbCommand.ExecuteNonQuery();

				//Commit all changes
				dbCommand.Transaction.Commit();

			}
				
			catch(Exception oe)
			{
				dbCommand.Transaction.Rollback();
				throw new Exception("Error occured while purging the database activity log: " + oe.Message);
			}

			finally
			{

				CloseLocalConnection();

			}

			return (rowsAffected);

		}

		/// <summary>
		/// Deletes all records from the activity log that are older than the activity log retention period.
		/// </summary>
		public static int TruncateActivityLog()
		{
			int rowsAffected = 0;

			try
			{
				// The storage time is a number of days. With a value of 30 on 10 June, endDate is
				// 11 May, so entries before 12 May 00:00 are deleted. The start date of 1900
				// covers all older rows.
				rowsAffected = PurgeActivityRecords(Convert.ToDateTime("1/1/1900"), DateTime.Now.AddDays(-1 * Convert.ToDouble(appParameters.ActivityLogRecordStorageTime))); 
			}
			catch (Exception ex)
			{
				throw new Exception(ex.Message);
			}

			return rowsAffected;

		}

		/// <summary>
		/// Deletes all records from the security log that are older than the security log retention period.
		/// </summary>
		public static int TruncateSecurityLog()
		{
			int rowsAffected = 0;

			try
			{
				// Works like the activity truncation, using the security log storage time in days.
				rowsAffected = PurgeSecurityRecords(Convert.ToDateTime("1/1/1900"), DateTime.Now.AddDays(-1 * Convert.ToDouble(appParameters.SecurityLogRecordStorageTime))); 
			}
			catch (Exception ex)
			{
				throw new Exception(ex.Message);
			}

			return rowsAffected;

		}

		/// <summary>
		/// Deletes all records from the activity log.
		/// </summary>
		public static int PurgeActivityLog()
		{
			int rowsAffected = 0;

			try
			{
				// Because endDate is now, the exclusive bound is midnight tomorrow, so every entry
				// dated today or earlier is deleted.
				rowsAffected = PurgeActivityRecords(Convert.ToDateTime("1/1/1900"), DateTime.Now); 
			}
			catch (Exception ex)
			{
				throw new Exception(ex.Message);
			}

			return rowsAffected;

		}

		/// <summary>
		/// Deletes all records from the security log.
		/// </summary>
		public static int PurgeSecurityLog()
		{

			int rowsAffected = 0;

			try
			{
				rowsAffected = PurgeSecurityRecords(Convert.ToDateTime("1/1/1900"), DateTime.Now); 
			}
			catch (Exception ex)
			{
				throw new Exception(ex.Message);
			}

			return rowsAffected;

		}

		

		#endregion
		#region Set and Open/Close Database connection methods

		/// <summary>
		/// Creates the database connection and the command object used by the class.
		/// </summary>
		private static void SetLocalDbConnection(string connectionString)
		{

			// Each call replaces both objects, so a command handed out earlier still points at the
			// old connection.
			databaseConnection = new OleDbConnection(connectionString);
			dbCommand = new OleDbCommand();
			dbCommand.Connection = databaseConnection;
		
		}

		/// <summary>
		/// Opens the database connection calls from methods in the class.
		/// </summary>
		private static void OpenLocalConnection()
		{
		
			try
			{
				// Skipping the open when the connection is not closed lets nested calls reuse an
				// already open connection.
				if (databaseConnection.State == System.Data.ConnectionState.Closed) 
				{  	//open a connection only if it has been closed
					databaseConnection.Open();
				}
			}
			catch(Exception oe)
			{
				throw new Exception("Error occured while opening Activity logging database connection: " + oe.Message);
			}

		}

		/// <summary>
		/// Closes the database connection calls from methods in the class.
		/// </summary>
		private static void CloseLocalConnection()
		{

			//We must make sure we are not closing a connection that could not be opened or was closed elsewhere
			//but we should not interfere with the method decision of subsequent runs and therefore the exception
			//is catched
			try
			{
				// Only an open connection is closed. Any error here is ignored, so cleanup never
				// hides the exception already being thrown.
				if (databaseConnection.State == System.Data.ConnectionState.Open)
				{
					databaseConnection.Close();
				}
			}

			catch
			{
				//Do nothing, the state of the database is not of any importance when the exception is thrown.
			}

		}
		#endregion

	}
}
