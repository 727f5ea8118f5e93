/*
 * Runs as a console job that takes an OleDb connection string and an error log path, reads the
 * upload service address and client id from the Params table, and then sends each SQLArchive row
 * whose UploadedIndicator is 0 to a SOAP service, one row per transaction in RecID order. Each
 * row's SQL text goes through the encryptor and then the zip routine before the call, and the row
 * is marked as uploaded only when the service returns true. A setup failure is written to the
 * error log and ends the program. After each pass over the pending rows the loop sleeps for two
 * minutes and starts again.
 */
using System;
using VELLETRA;
using VELLETRA.Data;
using VELLETRA.IO.Compression.Zip;
using VELLETRA.Security.Cryptography;
using ConcurrentDatabaseUpload.ConcurrentDatabaseUpload;
using System.Threading;

namespace ConcurrentDatabaseUpload
{
	class ArchiveUploader
	{
		[STAThread]
		static void Main(string[] args)
		{
			#region Verify that the Caller Passed the Correct Arguments
			//-- check the arguments.  The application requires two parameters.
			if(args.Length == 0 || (args.Length == 1 && args[0] != "/?"))
			{
				// This rejects no arguments, or a single argument other than /?. With two or more
				// arguments, a first argument of /? still shows the help below.
				Console.WriteLine
					("The calling application failed to pass the required arguments.");
				Console.WriteLine();
				Console.WriteLine
					("To view the help file run the application with a /? switch.");
				return;
			}

			//-- display the help text
			if(args[0] == "/?")
			{
				WriteHelpText();
				return;
			}
			#endregion

			#region Initialize Variables
			//-- get the process command line arguments
			string connectString = args[0];
			// Reading args[1] is safe here because a single argument can only reach this point if
			// it was /?, which has already returned.
			string errorLogPath = args[1];
			
			DatabaseAccess DB;
			
			//-- make a connection to the database
			try
			{
				DB = new DatabaseAccess(connectString);
			}
			catch(Exception Exc)
			{
				ErrorLog.LogError
					(errorLogPath, 
					"Concurrent Database Upload", 
					"The following error occurred creating the database access object: " + 
					Exc.Message);
				return;
			}

			//-- build the URL for the service object
			string webServiceURL;
			try
			{
				//-- get the data for building the web service path from the database
				string serverList = 
					DB.ExecuteScalar("SELECT Value1 FROM Params WHERE ParameterName = " +
					"'VELLETRA_WebServiceSiteURL'");
				
				string webServicePort = 
					DB.ExecuteScalar("SELECT Value1 FROM Params WHERE ParameterName = " +
					"'VELLETRA_WebServiceSitePort'");
				
				string webServicePath = 
					DB.ExecuteScalar("SELECT Value1 FROM Params WHERE ParameterName = " +
					"'VELLETRA_WebServiceCompleteDatabaseUploadPath'");
				
				//-- verify that the server and the service path were found
				if(serverList == "" || webServicePath == "")
				{
					DB.CloseConnection();
					ErrorLog.LogError
						(errorLogPath, 
						"Concurrent Database Upload", 
						"Server or service path information is missing from the database.");
					return;
				}
				
				string siteURL = serverList;

				if(webServicePort != "")
				{
					siteURL = siteURL + ":" + webServicePort;
				}

				siteURL = siteURL + webServicePath;
				webServiceURL = siteURL;
			}
			catch(Exception Exc)
			{
				ErrorLog.LogError
					(errorLogPath, 
					"Concurrent Database Upload", 
					"The following error occurred creating the path to the web service: " + 
					Exc.Message);
				return;
			}
			
			//-- get an instance of the web service
			ConcurrentDatabaseUpload.ConcurrentDatabaseUpload concDBU;
			try
			{
				concDBU = new ConcurrentDatabaseUpload.ConcurrentDatabaseUpload();
				// This replaces the proxy's built-in localhost address with the one read from the
				// database, so every upload below goes to that site.
				concDBU.Url = webServiceURL;
			}
			catch(Exception Exc)
			{
				ErrorLog.LogError
					(errorLogPath, 
					"Concurrent Database Upload", 
					"The following error occurred creating the web service object: " + 
					Exc.Message);
				return;
			}
			
			//-- get the clientid
			string VELLETRA_ClientID;
			Encryptor HP3Encryptor;
			try
			{
				VELLETRA_ClientID = DB.ExecuteScalar("SELECT Value1 FROM Params WHERE " + 
					"ParameterName = 'VELLETRA_ClientID'");
				// The same encryptor instance is reused for the SQL text of every row uploaded in
				// the loop.
				HP3Encryptor = new Encryptor(EncryptionAlgorithmType.Des, "KEY_HERE", "IV__HERE");
			}
			catch(Exception Exc)
			{
				ErrorLog.LogError
					(errorLogPath, 
					"Concurrent Database Upload", 
					"The following error occurred getting the clientid or creating the " +
					"encryptor object: " + 
					Exc.Message);
				return;
			}

			#endregion

			#region Upload the Rows

			//-- loop through the archive records and upload to the remote store
			while(true)
			{
				// The failure counter restarts at zero on each two-minute pass, so up to ten
				// failed uploads are allowed per pass before the program exits.
				int errCount = 0;
				try
				{
					DB.OpenConnection();
					
					// The pending count is queried again after each row, so the inner loop ends
					// once no row has UploadedIndicator = 0.
					while(Convert.ToInt32(DB.ExecuteScalar("SELECT COUNT(*) FROM SQLArchive WHERE UploadedIndicator = 0")) > 0)
					{
						// A tenth failure from a false service result is caught here on the next
						// iteration and ends the program without an error log entry.
						if(errCount == 10)
						{
							DB.CloseConnection();
							return;
						}

						//-- get a transaction on the database
						System.Data.OleDb.OleDbTransaction DBTransaction = 
							DB.GetTransaction();
						DB.SetCommandTransaction(DBTransaction);

						//-- retrieve a sql command
						System.Data.OleDb.OleDbDataReader reader = DB.ExecuteDataReader
							("SELECT TOP 1 * FROM SQLArchive WHERE UploadedIndicator = 0 ORDER BY RecID");

						// Only the row with the lowest pending RecID is read, so a row that was
						// rolled back stays pending and is retried first.
						reader.Read();

						int recID = Convert.ToInt32(reader["RecID"]);
						DateTime SQLDateTime = Convert.ToDateTime(reader["SQLDateTime"]);
						int databaseVersion = Convert.ToInt32(reader["DatabaseVersion"]);
						string userName = Convert.ToString(reader["UserName"]);
						byte[] compressedSqlAsByteArray = 
							HP3Zip.ZipData(HP3Encryptor.Encrypt(reader["SQL"].ToString()));

						// The reader is closed before the web call so the connection is free to
						// run the UPDATE inside the same transaction.
						reader.Close();
					
						//-- update the store outside of the database using 2PC
						try
						{
							// The row is marked and committed only when the service returns true.
							// On a false result or an exception the transaction is rolled back,
							// which leaves UploadedIndicator at 0.
							if(concDBU.UploadArchiveRecord("CDIMonitorKeyValue", recID, 
								SQLDateTime, 
								databaseVersion, 
								userName,
								compressedSqlAsByteArray,
								VELLETRA_ClientID))
							{
								DB.ExecuteNonQuery("UPDATE SQLArchive SET UploadedIndicator = 1 WHERE RecID = " + 
									recID.ToString());

								DBTransaction.Commit();
							}
							else
							{
								DBTransaction.Rollback();
								errCount++;
							}
						}
						catch(Exception Exc)
						{
							DBTransaction.Rollback();
							errCount++;
							if(errCount == 10)
							{
								DB.CloseConnection();
								ErrorLog.LogError
									(errorLogPath, 
									"Concurrent Database Upload", 
									"The following error occurred uploading the row and updating the " +
									"archive: " + 
									Exc.Message);
								return;
							}
						}
					}

					DB.CloseConnection();
				}
				catch(Exception Exc)
				{
					DB.CloseConnection();
					ErrorLog.LogError
						(errorLogPath, 
						"Concurrent Database Upload", 
						"The following error occurred looping through rows to upload: " + 
						Exc.Message);
					// An error outside a single upload, such as a failed count query, is logged
					// and then ends the outer loop, and with it the program.
					break;
				}

				// The job waits 120000 ms (two minutes) before checking again for new pending
				// rows.
				System.Threading.Thread.Sleep(120000);
			}
			#endregion
		}

		/// <summary>
		/// Prints the usage text for the /? switch, listing the connection string and the error log
		/// path as the two required parameters.
		/// </summary>
		static void WriteHelpText()
		{
			Console.WriteLine();
			Console.WriteLine();
			Console.WriteLine("*****************************************************");
			Console.WriteLine(" VELLETRA Concurrent Database Upload Help");
			Console.WriteLine("*****************************************************");
			Console.WriteLine();
			Console.WriteLine("COMMAND LINE SAMPLE:  ConcurrentDatabaseUpload.exe param1 param2");
			Console.WriteLine();
			Console.WriteLine();
			Console.WriteLine("PARAM1: Database Connection String.");
			Console.WriteLine("Description:  The OleDb connection string.  Required.");
			Console.WriteLine();
			Console.WriteLine("PARAM2: Error Log File Path.");
			Console.WriteLine("Description:  The file path to the error log including the file name and extension.  Required.");
			Console.WriteLine();
		}
	}
}
