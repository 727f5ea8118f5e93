/*
 * Brings a database schema up to the newest version this program knows, one numbered step at a
 * time. Main reads a connection string, an error log path and optional reset, target-version and
 * user-id arguments, opens a DatabaseAccess and reads the stored version from the
 * 'VELLETRA_DB_VER' row of Params. It then walks the steps in ascending order; the first two are
 * found by probing for a column, the rest by comparing version numbers. Each step method queues
 * its SQL, including the write of its own version number to Params, runs the list through
 * ExecuteSQL, and on any exception logs it and returns false, which makes Main print a message and
 * stop. Main also stops once its in-memory version equals the requested target.
 */
using System;
using VELLETRA.Data;

namespace DatabaseUpdate
{
	partial class DatabaseUpdateScripts
	{
		/// <summary>
		/// STAThread runs the entry thread in a single-threaded COM apartment. Main is void, so a
		/// handled failure still ends the process normally; callers learn of it only from the
		/// console text and the error log file.
		/// </summary>
		[STAThread]
		static void Main(string[] args)
		{
			// Expected arguments by position: connection string, error log path, reset flag,
			// target version, user id. Only the first two are required.
			string cs;
			string errorLogFilePath;
			bool resetArchive;
			int updateToVersion;
			int specificUserId;

			//Check for valid arguments
			if(args.Length == 0 || (args.Length < 2 && args[0] != "/?"))
			{
				Console.WriteLine("The calling application failed to pass the required arguments.");
				Console.WriteLine();
				Console.WriteLine("To view the help file run the application with a /? switch.");

				return;
			}

			//Show help file
			if(args[0] == "/?")
			{
				WriteHelpText();
				return;
			}

			// From here args has at least two entries, so args[0] and args[1] are safe to read.
			cs = args[0];
			errorLogFilePath = args[1];
			// Defaults: no reset, target -1 and user id 0. Versions read or set below are never
			// negative, so -1 never equals CurrentDBVersion and every pending step runs.
			resetArchive = false;
			updateToVersion = -1;
			specificUserId = 0;

			// An empty string keeps the default, so a caller can skip a position. For example "cs
			// log '' 2004" leaves reset false and sets the target to 2004. A value Convert cannot
			// parse throws here, before the database is opened, and is not caught.
			if(args.Length >= 3)
			{
				if(args[2] != "")
					resetArchive = Convert.ToBoolean(args[2]);
			}
			if(args.Length >= 4)
			{
				if(args[3] != "")
					updateToVersion = Convert.ToInt32(args[3]);
			}
			// The user id is read only when exactly five arguments are given; with six or more it
			// stays 0.
			if(args.Length == 5)
			{
				if(args[4] != "")
					specificUserId = Convert.ToInt32(args[4]);
			}
			
			//Setup the dbAccess object
			DatabaseAccess dbAccess;
			// If the connection cannot be set up, the error goes to the log file, the user sees a
			// generic message, and no SQL runs.
			try
			{
				dbAccess = new DatabaseAccess(cs);
			}
			catch(Exception e)
			{
				VELLETRA.ErrorLog.LogError(errorLogFilePath, "CDI Monitor Database Update", "The following error occurred instantiating a DatabaseAccess object:  " + e.Message);
				Console.WriteLine("An error occurred while updating your database.  Please contact Corvane to resolve the issue.");
				return;
			}

			//Get the current db version
			int CurrentDBVersion = 0;
			try
			{
				// A missing VELLETRA_DB_VER row ends up in the catch below. There a row with version
				// '0' is created, so later steps have a row to update. CurrentDBVersion then stays
				// 0 and every step runs.
				CurrentDBVersion = Convert.ToInt32(dbAccess.ExecuteScalar("SELECT Value1 FROM Params WHERE ParameterName = 'VELLETRA_DB_VER'"));
			}
			catch(Exception) //No db version
			{
				// An exception from this insert is not caught and ends Main.
				dbAccess.ExecuteSQL("INSERT INTO Params (ParameterName, Value1, Value2) VALUES('VELLETRA_DB_VER', '0', '')");
			}
			//finally, if the reset archive flag is set, we want to execute the ResetArchive
			//function and get out
			if(resetArchive)
			{
				// The reset path returns whether or not it succeeds, so no version steps run in
				// the same call. A missing version row has already been inserted by this point.
				if(!ResetArchive(dbAccess, errorLogFilePath))
					Console.WriteLine("An error occurred updating the CDI Monitor database to version 20040226.  Please contact Corvane technical support to resolve the issue.");
				return;
			}

			//First test to see if INSURANCE includes Pay_Level field. This is the change that updates to 1003.  If the
			//field does not exist, then add it.
			try
			{
				// The column is probed with a query. Any exception is taken to mean the column is
				// missing, so a failure for another reason also leads into
				// AddInsurancePayLevelColumn.
				dbAccess.ExecuteScalar("SELECT Count(Pay_Level) FROM INSURANCE");
			}
			catch(Exception)
			{
				if(!AddInsurancePayLevelColumn(dbAccess, errorLogFilePath))
				{
					Console.WriteLine("An error occurred updating the CDI Monitor database to version 1003.  Please contact Corvane technical support to resolve the issue.");
					return;
				}
				// After this assignment CurrentDBVersion is 1003, whatever value was read. Every
				// numbered step below that has a larger number therefore runs.
				CurrentDBVersion = 1003;	//Set it to 1003 since this is this update was successful.
			}
			// Only exact equality stops the run. With target 2004 and a stored version of
			// 20040227, neither this check nor the one after the next probe matches. The run then
			// carries on through every later step.
			if(updateToVersion == CurrentDBVersion)
				return;
			//Next test to see if CDI includes Level_Working field. This is the change that updates to 2004.  If the
			//field does not exist, then add them.
			try
			{
				// Same probe pattern as above. Only Level_Working is tested; if it exists, the
				// other columns added by AddCDISeverityColumns are taken to exist as well.
				dbAccess.ExecuteScalar("SELECT Count(Level_Working) FROM CDI");
			}
			catch(Exception)
			{
				if(!AddCDISeverityColumns(dbAccess, errorLogFilePath))
				{
					Console.WriteLine("An error occurred updating the CDI Monitor database to version 2004.  Please contact Corvane technical support to resolve the issue.");
					return;
				}
				// If this step ran, the version is now 2004 and the target check below can stop at
				// 2004. If the column already existed, CurrentDBVersion keeps the earlier value.
				CurrentDBVersion = 2004;	//Set it to 2004 since this is this update was successful.
			}
			if(updateToVersion == CurrentDBVersion)
				return;

			// From here each step has a "less than" guard, so a step is skipped once the version
			// is at or past its number. A stored value of 20040227 skips Update20040226 and
			// Update20040227 and starts at Update20040303. New steps must be added at the end in
			// ascending order, each with a step method that writes the same number to Params,
			// followed by the same target check.
			if(CurrentDBVersion < 20040226)
			{
				if(!Update20040226(dbAccess, errorLogFilePath))
				{
					Console.WriteLine("An error occurred updating the CDI Monitor database to version 20040226.  Please contact Corvane technical support to resolve the issue.");
					return;
				}
				else
					CurrentDBVersion = 20040226;
			}
			if(updateToVersion == CurrentDBVersion)
				return;

			if(CurrentDBVersion < 20040227)
			{
				if(!Update20040227(dbAccess, errorLogFilePath))
				{
					Console.WriteLine("An error occurred updating the CDI Monitor database to version 20040227.  Please contact Corvane technical support to resolve the issue.");
					return;
				}
				else
					CurrentDBVersion = 20040227;
			}
			if(updateToVersion == CurrentDBVersion)
				return;

			if(CurrentDBVersion < 20040303)
			{
				if(!Update20040303(dbAccess, errorLogFilePath))
				{
					Console.WriteLine("An error occurred updating the CDI Monitor database to version 20040303.  Please contact Corvane technical support to resolve the issue.");
					return;
				}
				else
					CurrentDBVersion = 20040303;
			}
			if(updateToVersion == CurrentDBVersion)
				return;

			if(CurrentDBVersion < 20040312)
			{
				if(!Update20040312(dbAccess, errorLogFilePath))
				{
					Console.WriteLine("An error occurred updating the CDI Monitor database to version 20040312.  Please contact Corvane technical support to resolve the issue.");
					return;
				}
				else
					CurrentDBVersion = 20040312;
			}
			if(updateToVersion == CurrentDBVersion)
				return;

			if(CurrentDBVersion < 20040315)
			{
				if(!Update20040315(dbAccess, errorLogFilePath))
				{
					Console.WriteLine("An error occurred updating the CDI Monitor database to version 20040315.  Please contact Corvane technical support to resolve the issue.");
					return;
				}
				else
					CurrentDBVersion = 20040315;
			}
			if(updateToVersion == CurrentDBVersion)
				return;

			if(CurrentDBVersion < 20040318)
			{
				if(!Update20040318(dbAccess, errorLogFilePath))
				{
					Console.WriteLine("An error occurred updating the CDI Monitor database to version 20040318.  Please contact Corvane technical support to resolve the issue.");
					return;
				}
				else
					CurrentDBVersion = 20040318;
			}
			if(updateToVersion == CurrentDBVersion)
				return;

			if(CurrentDBVersion < 20040405)
			{
				if(!Update20040405(dbAccess, errorLogFilePath))
				{
					Console.WriteLine("An error occurred updating the CDI Monitor database to version 20040405.  Please contact Corvane technical support to resolve the issue.");
					return;
				}
				else
					CurrentDBVersion = 20040405;
			}
			if(updateToVersion == CurrentDBVersion)
				return;


			if(CurrentDBVersion < 20040406)
			{
				if(!Update20040406(dbAccess, errorLogFilePath))
				{
					Console.WriteLine("An error occurred updating the CDI Monitor database to version 20040406.  Please contact Corvane technical support to resolve the issue.");
					return;
				}
				else
					CurrentDBVersion = 20040406;
			}
			if(updateToVersion == CurrentDBVersion)
				return;

			if(CurrentDBVersion < 20040427)
			{
				if(!Update20040427(dbAccess, errorLogFilePath))
				{
					Console.WriteLine("An error occurred updating the CDI Monitor database to version 20040427.  Please contact Corvane technical support to resolve the issue.");
					return;
				}
				else
					CurrentDBVersion = 20040427;
			}
			if(updateToVersion == CurrentDBVersion)
				return;

			if(CurrentDBVersion < 20040428)
			{
				if(!Update20040428(dbAccess, errorLogFilePath))
				{
					Console.WriteLine("An error occurred updating the CDI Monitor database to version 20040428.  Please contact Corvane technical support to resolve the issue.");
					return;
				}
				else
					CurrentDBVersion = 20040428;
			}
			if(updateToVersion == CurrentDBVersion)
				return;

			if(CurrentDBVersion < 20040510)
			{
				if(!Update20040510(dbAccess, errorLogFilePath))
				{
					// This step's failure message, unlike the others, tells the user that a
					// product key is required.
					Console.WriteLine("An error occurred updating the CDI Monitor database to version 20040510.  A product key has not been entered for this installation and is required to continue.  Please contact Corvane technical support to resolve the issue.");
					return;
				}
				else
					CurrentDBVersion = 20040510;
			}
			if(updateToVersion == CurrentDBVersion)
				return;

			if(CurrentDBVersion < 20040511)
			{
				if(!Update20040511(dbAccess, errorLogFilePath))
				{
					Console.WriteLine("An error occurred updating the CDI Monitor database to version 20040511.  Please contact Corvane technical support to resolve the issue.");
					return;
				}
				else
					CurrentDBVersion = 20040511;
			}
			if(updateToVersion == CurrentDBVersion)
				return;

			if(CurrentDBVersion < 20040512)
			{
				// From this step through Update20050721 the user id argument is passed on. From
				// Update20051122 on, the steps take only the connection and log path.
				if(!Update20040512(dbAccess, errorLogFilePath, specificUserId))
				{
					Console.WriteLine("An error occurred updating the CDI Monitor database to version 20040512.  Please contact Corvane technical support to resolve the issue.");
					return;
				}
				else
					CurrentDBVersion = 20040512;
			}
			if(updateToVersion == CurrentDBVersion)
				return;

			if(CurrentDBVersion < 20040513)
			{
				if(!Update20040513(dbAccess, errorLogFilePath, specificUserId))
				{
					Console.WriteLine("An error occurred updating the CDI Monitor database to version 20040513.  Please contact Corvane technical support to resolve the issue.");
					return;
				}
				else
					CurrentDBVersion = 20040513;
			}
			if(updateToVersion == CurrentDBVersion)
				return;

			if(CurrentDBVersion < 20040514)
			{
				if(!Update20040514(dbAccess, errorLogFilePath, specificUserId))
				{
					Console.WriteLine("An error occurred updating the CDI Monitor database to version 20040514.  Please contact Corvane technical support to resolve the issue.");
					return;
				}
				else
					CurrentDBVersion = 20040514;
			}
			if(updateToVersion == CurrentDBVersion)
				return;

			if(CurrentDBVersion < 20040803)
			{
				if(!Update20040803(dbAccess, errorLogFilePath, specificUserId))
				{
					Console.WriteLine("An error occurred updating the CDI Monitor database to version 20040803.  Please contact Corvane technical support to resolve the issue.");
					return;
				}
				else
					CurrentDBVersion = 20040803;
			}
			if(updateToVersion == CurrentDBVersion)
				return;

			if(CurrentDBVersion < 20040916)
			{
				if(!Update20040916(dbAccess, errorLogFilePath, specificUserId))
				{
					Console.WriteLine("An error occurred updating the CDI Monitor database to version 20040916.  Please contact Corvane technical support to resolve the issue.");
					return;
				}
				else
					CurrentDBVersion = 20040916;
			}
			if(updateToVersion == CurrentDBVersion)
				return;

			if(CurrentDBVersion < 20041105)
			{
				if(!Update20041105(dbAccess, errorLogFilePath, specificUserId))
				{
					Console.WriteLine("An error occurred updating the CDI Monitor database to version 20041105.  Please contact Corvane technical support to resolve the issue.");
					return;
				}
				else
					CurrentDBVersion = 20041105;
			}
			if(updateToVersion == CurrentDBVersion)
				return;

			if(CurrentDBVersion < 20050110)
			{
				if(!Update20050110(dbAccess, errorLogFilePath, specificUserId))
				{
					Console.WriteLine("An error occurred updating the CDI Monitor database to version 20050110.  Please contact Corvane technical support to resolve the issue.");
					return;
				}
				else
					CurrentDBVersion = 20050110;
			}
			if(updateToVersion == CurrentDBVersion)
				return;

			if(CurrentDBVersion < 20050223)
			{
				if(!Update20050223(dbAccess, errorLogFilePath, specificUserId))
				{
					Console.WriteLine("An error occurred updating the CDI Monitor database to version 20050223.  Please contact Corvane technical support to resolve the issue.");
					return;
				}
				else
					CurrentDBVersion = 20050223;
			}
			if(updateToVersion == CurrentDBVersion)
				return;

			if(CurrentDBVersion < 20050304)
			{
				if(!Update20050304(dbAccess, errorLogFilePath, specificUserId))
				{
					Console.WriteLine("An error occurred updating the CDI Monitor database to version 20050304.  Please contact Corvane technical support to resolve the issue.");
					return;
				}
				else
					CurrentDBVersion = 20050304;
			}
			if(updateToVersion == CurrentDBVersion)
				return;

			if(CurrentDBVersion < 20050305)
			{
				if(!Update20050305(dbAccess, errorLogFilePath, specificUserId))
				{
					Console.WriteLine("An error occurred updating the CDI Monitor database to version 20050305.  Please contact Corvane technical support to resolve the issue.");
					return;
				}
				else
					CurrentDBVersion = 20050305;
			}
			if(updateToVersion == CurrentDBVersion)
				return;

			if(CurrentDBVersion < 20050309)
			{
				if(!Update20050309(dbAccess, errorLogFilePath, specificUserId))
				{
					Console.WriteLine("An error occurred updating the CDI Monitor database to version 20050309.  Please contact Corvane technical support to resolve the issue.");
					return;
				}
				else
					CurrentDBVersion = 20050309;
			}
			if(updateToVersion == CurrentDBVersion)
				return;

			if(CurrentDBVersion < 20050324)
			{
				if(!Update20050324(dbAccess, errorLogFilePath, specificUserId))
				{
					Console.WriteLine("An error occurred updating the CDI Monitor database to version 20050324.  Please contact Corvane technical support to resolve the issue.");
					return;
				}
				else
					CurrentDBVersion = 20050324;
			}
			if(updateToVersion == CurrentDBVersion)
				return;

			if(CurrentDBVersion < 20050325)
			{
				if(!Update20050325(dbAccess, errorLogFilePath, specificUserId))
				{
					Console.WriteLine("An error occurred updating the CDI Monitor database to version 20050325.  Please contact Corvane technical support to resolve the issue.");
					return;
				}
				else
					CurrentDBVersion = 20050325;
			}
			if(updateToVersion == CurrentDBVersion)
				return;

			if(CurrentDBVersion < 20050425)
			{
				if(!Update20050425(dbAccess, errorLogFilePath, specificUserId))
				{
					Console.WriteLine("An error occurred updating the CDI Monitor database to version 20050425.  Please contact Corvane technical support to resolve the issue.");
					return;
				}
				else
					CurrentDBVersion = 20050425;
			}
			if(updateToVersion == CurrentDBVersion)
				return;

			if(CurrentDBVersion < 20050510)
			{
				if(!Update20050510(dbAccess, errorLogFilePath, specificUserId))
				{
					Console.WriteLine("An error occurred updating the CDI Monitor database to version 20050510.  Please contact Corvane technical support to resolve the issue.");
					return;
				}
				else
					CurrentDBVersion = 20050510;
			}
			if(updateToVersion == CurrentDBVersion)
				return;

			if(CurrentDBVersion < 20050721)
			{
				if(!Update20050721(dbAccess, errorLogFilePath, specificUserId))
				{
					Console.WriteLine("An error occurred updating the CDI Monitor database to version 20050721.  Please contact Corvane technical support to resolve the issue.");
					return;
				}
				else
					CurrentDBVersion = 20050721;
			}
			if(updateToVersion == CurrentDBVersion)
				return;

			if(CurrentDBVersion < 20051122)
			{
				// The step methods from here on take no user id, so specificUserId no longer
				// affects the run.
				if(!Update20051122(dbAccess, errorLogFilePath))
				{
					Console.WriteLine("An error occurred updating the CDI Monitor database to version 20051122.  Please contact Corvane technical support to resolve the issue.");
					return;
				}
				else
					CurrentDBVersion = 20051122;
			}
			if(updateToVersion == CurrentDBVersion)
				return;

			if(CurrentDBVersion < 20051202)
			{
				if(!Update20051202(dbAccess, errorLogFilePath))
				{
					Console.WriteLine("An error occurred updating the CDI Monitor database to version 20051202.  Please contact Corvane technical support to resolve the issue.");
					return;
				}
				else
					CurrentDBVersion = 20051202;
			}
			if(updateToVersion == CurrentDBVersion)
				return;

			if(CurrentDBVersion < 20051214)
			{
				if(!Update20051214(dbAccess, errorLogFilePath))
				{
					Console.WriteLine("An error occurred updating the CDI Monitor database to version 20051214.  Please contact Corvane technical support to resolve the issue.");
					return;
				}
				else
					CurrentDBVersion = 20051214;
			}
			if(updateToVersion == CurrentDBVersion)
				return;

			if(CurrentDBVersion < 20060116)
			{
				if(!Update20060116(dbAccess, errorLogFilePath))
				{
					Console.WriteLine("An error occurred updating the CDI Monitor database to version 20060116.  Please contact Corvane technical support to resolve the issue.");
					return;
				}
				else
					CurrentDBVersion = 20060116;
			}
			if(updateToVersion == CurrentDBVersion)
				return;

			if(CurrentDBVersion < 20060302)
			{
				if(!Update20060302(dbAccess, errorLogFilePath))
				{
					Console.WriteLine("An error occurred updating the CDI Monitor database to version 20060302.  Please contact Corvane technical support to resolve the issue.");
					return;
				}
				else
					CurrentDBVersion = 20060302;
			}
			if(updateToVersion == CurrentDBVersion)
				return;

			if(CurrentDBVersion < 20060612)
			{
				if(!Update20060612(dbAccess, errorLogFilePath))
				{
					Console.WriteLine("An error occurred updating the CDI Monitor database to version 20060612.  Please contact Corvane technical support to resolve the issue.");
					return;
				}
				else
					CurrentDBVersion = 20060612;
			}
			if(updateToVersion == CurrentDBVersion)
				return;

			if(CurrentDBVersion < 20060713)
			{
				if(!Update20060713(dbAccess, errorLogFilePath))
				{
					Console.WriteLine("An error occurred updating the CDI Monitor database to version 20060713.  Please contact Corvane technical support to resolve the issue.");
					return;
				}
				else
					CurrentDBVersion = 20060713;
			}
			if(updateToVersion == CurrentDBVersion)
				return;

			if(CurrentDBVersion < 20060714)
			{
				if(!Update20060714(dbAccess, errorLogFilePath))
				{
					Console.WriteLine("An error occurred updating the CDI Monitor database to version 20060714.  Please contact Corvane technical support to resolve the issue.");
					return;
				}
				else
					CurrentDBVersion = 20060714;
			}
			if(updateToVersion == CurrentDBVersion)
				return;

			if(CurrentDBVersion < 20060715)
			{
				if(!Update20060715(dbAccess, errorLogFilePath))
				{
					Console.WriteLine("An error occurred updating the CDI Monitor database to version 20060715.  Please contact Corvane technical support to resolve the issue.");
					return;
				}
				else
					CurrentDBVersion = 20060715;
			}
			if(updateToVersion == CurrentDBVersion)
				return;

			if(CurrentDBVersion < 20060716)
			{
				if(!Update20060716(dbAccess, errorLogFilePath))
				{
					Console.WriteLine("An error occurred updating the CDI Monitor database to version 20060716.  Please contact Corvane technical support to resolve the issue.");
					return;
				}
				else
					CurrentDBVersion = 20060716;
			}
			if(updateToVersion == CurrentDBVersion)
				return;

			if(CurrentDBVersion < 20060717)
			{
				if(!Update20060717(dbAccess, errorLogFilePath))
				{
					Console.WriteLine("An error occurred updating the CDI Monitor database to version 20060717.  Please contact Corvane technical support to resolve the issue.");
					return;
				}
				else
					CurrentDBVersion = 20060717;
			}
			if(updateToVersion == CurrentDBVersion)
				return;

			if(CurrentDBVersion < 20060718)
			{
				if(!Update20060718(dbAccess, errorLogFilePath))
				{
					Console.WriteLine("An error occurred updating the CDI Monitor database to version 20060718.  Please contact Corvane technical support to resolve the issue.");
					return;
				}
				else
					CurrentDBVersion = 20060718;
			}
			if(updateToVersion == CurrentDBVersion)
				return;

			if(CurrentDBVersion < 20060719)
			{
				if(!Update20060719(dbAccess, errorLogFilePath))
				{
					Console.WriteLine("An error occurred updating the CDI Monitor database to version 20060719.  Please contact Corvane technical support to resolve the issue.");
					return;
				}
				else
					CurrentDBVersion = 20060719;
			}
			if(updateToVersion == CurrentDBVersion)
				return;

			if(CurrentDBVersion < 20060819)
			{
				if(!Update20060819(dbAccess, errorLogFilePath))
				{
					Console.WriteLine("An error occurred updating the CDI Monitor database to version 20060819.  Please contact Corvane technical support to resolve the issue.");
					return;
				}
				else
					CurrentDBVersion = 20060819;
			}
			if(updateToVersion == CurrentDBVersion)
				return;

			if(CurrentDBVersion < 20061010)
			{
				if(!Update20061010(dbAccess, errorLogFilePath))
				{
					Console.WriteLine("An error occurred updating the CDI Monitor database to version 20061010.  Please contact Corvane technical support to resolve the issue.");
					return;
				}
				else
					CurrentDBVersion = 20061010;
			}
			if(updateToVersion == CurrentDBVersion)
				return;

			if(CurrentDBVersion < 20061101)
			{
				if(!Update20061101(dbAccess, errorLogFilePath))
				{
					Console.WriteLine("An error occurred updating the CDI Monitor database to version 20061101.  Please contact Corvane technical support to resolve the issue.");
					return;
				}
				else
					CurrentDBVersion = 20061101;
			}
			if(updateToVersion == CurrentDBVersion)
				return;

			if(CurrentDBVersion < 20061102)
			{
				if(!Update20061102(dbAccess, errorLogFilePath))
				{
					Console.WriteLine("An error occurred updating the CDI Monitor database to version 20061102.  Please contact Corvane technical support to resolve the issue.");
					return;
				}
				else
					CurrentDBVersion = 20061102;
			}
			if(updateToVersion == CurrentDBVersion)
				return;

			if(CurrentDBVersion < 20061103)
			{
				if(!Update20061103(dbAccess, errorLogFilePath))
				{
					Console.WriteLine("An error occurred updating the CDI Monitor database to version 20061103.  Please contact Corvane technical support to resolve the issue.");
					return;
				}
				else
					CurrentDBVersion = 20061103;
			}
			if(updateToVersion == CurrentDBVersion)
				return;

			if(CurrentDBVersion < 20061120)
			{
				if(!Update20061120(dbAccess, errorLogFilePath))
				{
					Console.WriteLine("An error occurred updating the CDI Monitor database to version 20061120.  Please contact Corvane technical support to resolve the issue.");
					return;
				}
				else
					CurrentDBVersion = 20061120;
			}
			if(updateToVersion == CurrentDBVersion)
				return;

			if(CurrentDBVersion < 20061214)
			{
				if(!Update20061214(dbAccess, errorLogFilePath))
				{
					Console.WriteLine("An error occurred updating the CDI Monitor database to version 20061214.  Please contact Corvane technical support to resolve the issue.");
					return;
				}
				else
					CurrentDBVersion = 20061214;
			}
			if(updateToVersion == CurrentDBVersion)
				return;

			if(CurrentDBVersion < 20070115)
			{
				if(!Update20070115(dbAccess, errorLogFilePath))
				{
					Console.WriteLine("An error occurred updating the CDI Monitor database to version 20070115.  Please contact Corvane technical support to resolve the issue.");
					return;
				}
				else
					CurrentDBVersion = 20070115;
			}
			if(updateToVersion == CurrentDBVersion)
				return;

			if(CurrentDBVersion < 20070215)
			{
				if(!Update20070215(dbAccess, errorLogFilePath))
				{
					Console.WriteLine("An error occurred updating the CDI Monitor database to version 20070215.  Please contact Corvane technical support to resolve the issue.");
					return;
				}
				else
					CurrentDBVersion = 20070215;
			}
			if(updateToVersion == CurrentDBVersion)
				return;

			if(CurrentDBVersion < 20070915)
			{
				if(!Update20070915(dbAccess, errorLogFilePath))
				{
					Console.WriteLine("An error occurred updating the CDI Monitor database to version 20070915.  Please contact Corvane technical support to resolve the issue.");
					return;
				}
				else
					CurrentDBVersion = 20070915;
			}
			if(updateToVersion == CurrentDBVersion)
				return;

			if(CurrentDBVersion < 20071220)
			{
				if(!Update20071220(dbAccess, errorLogFilePath))
				{
					Console.WriteLine("An error occurred updating the CDI Monitor database to version 20071220.  Please contact Corvane technical support to resolve the issue.");
					return;
				}
				else
					CurrentDBVersion = 20071220;
			}
			if(updateToVersion == CurrentDBVersion)
				return;

			if(CurrentDBVersion < 20080920)
			{
				if(!Update20080920(dbAccess, errorLogFilePath))
				{
					Console.WriteLine("An error occurred updating the CDI Monitor database to version 20080920.  Please contact Corvane technical support to resolve the issue.");
					return;
				}
				else
					CurrentDBVersion = 20080920;
			}
			if(updateToVersion == CurrentDBVersion)
				return;

			if(CurrentDBVersion < 20081001)
			{
				if(!Update20081001(dbAccess, errorLogFilePath))
				{
					Console.WriteLine("An error occurred updating the CDI Monitor database to version 20081001.  Please contact Corvane technical support to resolve the issue.");
					return;
				}
				else
					CurrentDBVersion = 20081001;
			}
			if(updateToVersion == CurrentDBVersion)
				return;

			if(CurrentDBVersion < 20081002)
			{
				if(!Update20081002(dbAccess, errorLogFilePath))
				{
					Console.WriteLine("An error occurred updating the CDI Monitor database to version 20081002.  Please contact Corvane technical support to resolve the issue.");
					return;
				}
				else
					CurrentDBVersion = 20081002;
			}
			if(updateToVersion == CurrentDBVersion)
				return;

			if(CurrentDBVersion < 20081003)
			{
				if(!Update20081003(dbAccess, errorLogFilePath))
				{
					Console.WriteLine("An error occurred updating the CDI Monitor database to version 20081003.  Please contact Corvane technical support to resolve the issue.");
					return;
				}
				else
					CurrentDBVersion = 20081003;
			}
			if(updateToVersion == CurrentDBVersion)
				return;

			if(CurrentDBVersion < 20081107)
			{
				if(!Update20081107(dbAccess, errorLogFilePath))
				{
					Console.WriteLine("An error occurred updating the CDI Monitor database to version 20081107.  Please contact Corvane technical support to resolve the issue.");
					return;
				}
				else
					CurrentDBVersion = 20081107;
			}
			if(updateToVersion == CurrentDBVersion)
				return;

			if(CurrentDBVersion < 20090222)
			{
				if(!Update20090222(dbAccess, errorLogFilePath))
				{
					Console.WriteLine("An error occurred updating the CDI Monitor database to version 20090222.  Please contact Corvane technical support to resolve the issue.");
					return;
				}
				else
					CurrentDBVersion = 20090222;
			}
			if(updateToVersion == CurrentDBVersion)
				return;

			if(CurrentDBVersion < 20090601)
			{
				if(!Update20090601(dbAccess, errorLogFilePath))
				{
					Console.WriteLine("An error occurred updating the CDI Monitor database to version 20090601.  Please contact Corvane technical support to resolve the issue.");
					return;
				}
				else
					CurrentDBVersion = 20090601;
			}
			if(updateToVersion == CurrentDBVersion)
				return;

			if(CurrentDBVersion < 20090602)
			{
				if(!Update20090602(dbAccess, errorLogFilePath))
				{
					Console.WriteLine("An error occurred updating the CDI Monitor database to version 20090602.  Please contact Corvane technical support to resolve the issue.");
					return;
				}
				else
					CurrentDBVersion = 20090602;
			}
			if(updateToVersion == CurrentDBVersion)
				return;

			if(CurrentDBVersion < 20090812)
			{
				if(!Update20090812(dbAccess, errorLogFilePath))
				{
					Console.WriteLine("An error occurred updating the CDI Monitor database to version 20090812.  Please contact Corvane technical support to resolve the issue.");
					return;
				}
				else
					CurrentDBVersion = 20090812;
			}
			if(updateToVersion == CurrentDBVersion)
				return;

			if(CurrentDBVersion < 20090813)
			{
				if(!Update20090813(dbAccess, errorLogFilePath))
				{
					Console.WriteLine("An error occurred updating the CDI Monitor database to version 20090813.  Please contact Corvane technical support to resolve the issue.");
					return;
				}
				else
					CurrentDBVersion = 20090813;
			}
			if(updateToVersion == CurrentDBVersion)
				return;

			if(CurrentDBVersion < 20090914)
			{
				if(!Update20090914(dbAccess, errorLogFilePath))
				{
					Console.WriteLine("An error occurred updating the CDI Monitor database to version 20090914.  Please contact Corvane technical support to resolve the issue.");
					return;
				}
				else
					CurrentDBVersion = 20090914;
			}
			if(updateToVersion == CurrentDBVersion)
				return;

			// Last step in the chain. On success Main ends without printing anything, and
			// CurrentDBVersion is left equal to this step's number.
			if(CurrentDBVersion < 20090915)
			{
				if(!Update20090915(dbAccess, errorLogFilePath))
				{
					Console.WriteLine("An error occurred updating the CDI Monitor database to version 20090915.  Please contact Corvane technical support to resolve the issue.");
					return;
				}
				else
					CurrentDBVersion = 20090915;
			}
		}

		/// <summary>
		/// Queues the column addition and the version write to 1003, then runs both through one
		/// ExecuteSQL call. The version write is queued after the ALTER, so in list order it runs
		/// only after the column change. On any exception the error is logged with the 1003 label
		/// and false makes Main stop.
		/// </summary>
		private static bool AddInsurancePayLevelColumn(DatabaseAccess dbAccess, string errorLogFilePath)
		{
			try
			{
				// The list holds SqlPackage objects; ExecuteSQL receives the whole list, and its
				// handling of a failure partway through is decided inside DatabaseAccess.
				System.Collections.ArrayList pkgs = new System.Collections.ArrayList();

				pkgs.Add(new SqlPackage("ALTER TABLE INSURANCE ADD Pay_Level int"));
				pkgs.Add(new SqlPackage("Update Params SET Value1 = '1003' WHERE ParameterName = 'VELLETRA_DB_VER'"));

				dbAccess.ExecuteSQL(pkgs);

				return true;
			}
			catch(Exception e)
			{
				VELLETRA.ErrorLog.LogError(errorLogFilePath, "CDI Monitor Database Update", "The following error occurred while running database update 1003:  " + e.Message);
				return false;
			}
		}

		/// <summary>
		/// Adds the three int columns to CDI and an ID column to PHYSICIAN, then writes version
		/// 2004, all in one ExecuteSQL call. Main detects this step only through Level_Working, so
		/// the PHYSICIAN change rides along with that probe.
		/// </summary>
		private static bool AddCDISeverityColumns(DatabaseAccess dbAccess, string errorLogFilePath)
		{
			try
			{
				System.Collections.ArrayList pkgs = new System.Collections.ArrayList();

				pkgs.Add(new SqlPackage("ALTER TABLE CDI ADD Level_Working int"));
				pkgs.Add(new SqlPackage("ALTER TABLE CDI ADD Level_Coder int"));
				pkgs.Add(new SqlPackage("ALTER TABLE CDI ADD Level_Final int"));

				// Explicitly NULL so existing PHYSICIAN rows can take the new column without a
				// value.
				pkgs.Add(new SqlPackage("ALTER TABLE PHYSICIAN ADD ID VARCHAR(50) NULL"));

				// Queued last, so the stored version only moves to 2004 after the columns in the
				// list before it.
				pkgs.Add(new SqlPackage("UPDATE Params SET Value1 = '2004' WHERE ParameterName='VELLETRA_DB_VER'"));

				dbAccess.ExecuteSQL(pkgs);

				return true;
			}
			catch(Exception e)
			{
				VELLETRA.ErrorLog.LogError(errorLogFilePath, "CDI Monitor Database Update", "The following error occurred while running database update 2004:  " + e.Message);
				return false;
			}
		}

		/// <summary>
		/// Adds PotentialDRG and PotentialRW to Weight, fills PotentialDRG from
		/// DataPotentialCMSDRG's pairs, then copies weights into PotentialRW with a self-join. The
		/// version write to 20040226 is queued last. Any exception, including one from building the
		/// data, is logged and returns false.
		/// </summary>
		private static bool Update20040226(DatabaseAccess dbAccess, string errorLogFilePath)
		{
			try
			{
				string[] datum;
				// GetPotentialCMSDRGUpdateData returns an ArrayList; ToArray(typeof(string[]))
				// gives a typed array, so each element must be a string[]. Any other element type
				// throws and lands in the catch.
				string[][] potCMSData = (string[][])DataPotentialCMSDRG.GetPotentialCMSDRGUpdateData().ToArray(typeof(string[]));

				System.Collections.ArrayList pkgs = new System.Collections.ArrayList();

				// Both columns are added in one statement, before any of the updates that write to
				// them.
				pkgs.Add(new SqlPackage("ALTER TABLE Weight ADD PotentialDRG VARCHAR(50), PotentialRW FLOAT;"));

				for(int x = 0; x < potCMSData.Length; x++)
				{
					datum = potCMSData[x];
					// Each pair is read as datum[0] = the DRG to match and datum[1] = the
					// PotentialDRG to store. For example, the pair {"A", "B"} yields UPDATE Weight
					// SET PotentialDRG = 'B' WHERE DRG = 'A'. A pair with fewer than two entries
					// throws IndexOutOfRangeException and the step returns false.
					pkgs.Add(new SqlPackage("UPDATE Weight SET PotentialDRG = '" + datum[1] + "' WHERE DRG = '" + datum[0] + "'"));
				}
				// The join update must follow the per-row updates, because it reads the
				// PotentialDRG values they set. Access needs UPDATE ... INNER JOIN ... SET syntax.
				// Other servers get the UPDATE ... FROM form.
				if(dbAccess.GetDatabaseType() == DatabaseType.Access)
					pkgs.Add(new SqlPackage("UPDATE Weight INNER JOIN Weight AS Weight_1 ON (Weight.PotentialDRG = Weight_1.DRG) AND (Weight.Version = Weight_1.Version) SET Weight.PotentialRW = Weight_1.RW;"));
				else
					pkgs.Add(new SqlPackage("UPDATE Weight SET Weight.PotentialRW = Weight_1.RW FROM Weight INNER JOIN Weight AS Weight_1 ON (Weight.PotentialDRG = Weight_1.DRG AND Weight.Version = Weight_1.Version)"));

				// Written last, so the stored version changes only after all the Weight updates in
				// the list.
				pkgs.Add(new SqlPackage("UPDATE Params SET Value1 = '20040226' WHERE ParameterName='VELLETRA_DB_VER'"));
				dbAccess.ExecuteSQL(pkgs);

				return true;
			}
			catch(Exception e)
			{
				VELLETRA.ErrorLog.LogError(errorLogFilePath, "CDI Monitor Database Update", "The following error occurred while running database update 20040226:  " + e.Message);
				return false;
			}
		}

		/// <summary>
		/// On non-Access databases, rebuilds the Security table with RecID as an IDENTITY column
		/// while keeping the existing rows and their RecID values. On Access only the version write
		/// is queued. In both cases the stored version becomes 20040227 on success.
		/// </summary>
		private static bool Update20040227(DatabaseAccess dbAccess, string errorLogFilePath)
		{
			try
			{
				System.Collections.ArrayList pkgs = new System.Collections.ArrayList();

				if(dbAccess.GetDatabaseType() != DatabaseType.Access)
				{
					// The new table is built under a temporary name, so the old Security table
					// still exists while its rows are copied.
					pkgs.Add(new SqlPackage("CREATE TABLE dbo.Tmp_Security (RecID int NOT NULL IDENTITY (1, 1), UserName nvarchar(50) NULL,\tPassword nvarchar(50) NULL, ReadData bit NULL, UpdateData bit NULL, DeleteData bit NULL, Administrator bit NULL)  ON [PRIMARY]"));
					// IDENTITY_INSERT must be on so the copy can keep each row's existing RecID
					// rather than having new ones generated. It is turned off again before the old
					// table is dropped.
					pkgs.Add(new SqlPackage("SET IDENTITY_INSERT dbo.Tmp_Security ON"));
					// The copy runs only when Security has rows, since EXEC is inside the IF
					// EXISTS. An empty table skips straight to the drop and rename.
					pkgs.Add(new SqlPackage("IF EXISTS(SELECT * FROM dbo.Security) EXEC('INSERT INTO dbo.Tmp_Security (RecID, UserName, Password, ReadData, UpdateData, DeleteData, Administrator) SELECT RecID, UserName, Password, ReadData, UpdateData, DeleteData, Administrator FROM dbo.Security TABLOCKX')"));
					pkgs.Add(new SqlPackage("SET IDENTITY_INSERT dbo.Tmp_Security OFF"));
					// The drop must come before the rename, because sp_rename needs the name
					// 'Security' to be free.
					pkgs.Add(new SqlPackage("DROP TABLE dbo.Security"));
					pkgs.Add(new SqlPackage("EXECUTE sp_rename N'dbo.Tmp_Security', N'Security', 'OBJECT'"));
				}

				// Queued for both database types, after any rebuild statements, so the version
				// moves only after the new table is in place.
				pkgs.Add(new SqlPackage("UPDATE Params SET Value1 = '20040227' WHERE ParameterName='VELLETRA_DB_VER'"));

				dbAccess.ExecuteSQL(pkgs);

				return true;
			}
			catch(Exception e)
			{
				// The log message names the step by its version number, as in every step method,
				// so failures can be matched to the point where Main stopped.
				VELLETRA.ErrorLog.LogError(errorLogFilePath, "CDI Monitor Database Update", "The following error occurred while running database update 20040227:  " + e.Message);
				return false;
			}
		}
	}
}
