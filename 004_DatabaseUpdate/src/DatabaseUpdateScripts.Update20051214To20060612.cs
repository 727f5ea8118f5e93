/*
 * Four dated database updates, each collecting SqlPackage statements in an ArrayList, appending a
 * statement that sets the VELLETRA_DB_VER parameter to the update's own date, and passing the list
 * to ExecuteSQL in a single call. Each method returns true on success. Any exception is caught,
 * logged through ErrorLog.LogError with the update's date, and returned as false. SQL is built by
 * string concatenation, with single quotes doubled inside string values and with dates and
 * booleans formatted by dbAccess. Update20060302 also reweights CDIs after its batch when the DRG
 * type parameter is "AP".
 */
using System;
using System.Data;
using System.Collections;
using System.Text;
using VELLETRA;
using VELLETRA.Data;
using VELLETRA.CDIMonitorObjects;

namespace DatabaseUpdate
{
	internal partial class DatabaseUpdateScripts
	{
		/// <summary>
		/// For each APR version 20 and 21 weight row, reads the RW of the same DRG one severity
		/// higher in the same version and stores it as that row's potential DRG, severity and RW.
		/// For example, DRG '194' at severity 2 takes the RW of '194' at severity 3.
		/// </summary>
		public static bool Update20051214(DatabaseAccess dbAccess, string errorLogFilePath)
		{
			try
			{
				ArrayList sqlPackages;
				string rw;
				int potentialSeverity;
				
				sqlPackages = new ArrayList();

				//Update APR v.20 weights
				DataSet dsWeight20 = dbAccess.ExecuteDataSet("SELECT RecID, DRG, Severity FROM Weights_APR WHERE Version = '20'");
				
				foreach (DataRow dr in dsWeight20.Tables[0].Rows)
				{
					potentialSeverity = Convert.ToInt32(dr["Severity"]) + 1;

					// A severity 4 row gives 5 and is skipped, so the highest severity gets no
					// potential values.
					if (potentialSeverity < 5)
					{
						rw = dbAccess.ExecuteScalar("SELECT RW FROM Weights_APR WHERE DRG = '" + dr["DRG"].ToString().Replace("'", "''") + "' AND Severity = " + potentialSeverity + " AND Version = '20'");

						// An empty result means no row was found at the next severity, and this
						// row is left unchanged.
						if (rw != "")
						{
							// rw is inserted without quotes, so it goes into the SQL as a numeric
							// literal.
							sqlPackages.Add(new SqlPackage("UPDATE Weights_APR SET PotentialDRG = '" + dr["DRG"].ToString().Replace("'", "''") + "', PotentialSeverity = " + potentialSeverity + ", PotentialRW = " + rw + " WHERE RecID = " + dr["RecID"]));
						}
					}
				}
				
				//Update APR v.21 weights
				DataSet dsWeight21 = dbAccess.ExecuteDataSet("SELECT RecID, DRG, Severity FROM Weights_APR WHERE Version = '21'");
				
				foreach (DataRow dr in dsWeight21.Tables[0].Rows)
				{
					potentialSeverity = Convert.ToInt32(dr["Severity"]) + 1;

					if (potentialSeverity < 5)
					{
						// The Version '21' filter keeps the lookup from matching a severity in
						// another version.
						rw = dbAccess.ExecuteScalar("SELECT RW FROM Weights_APR WHERE DRG = '" + dr["DRG"].ToString().Replace("'", "''") + "' AND Severity = " + potentialSeverity + " AND Version = '21'");

						if (rw != "")
						{
							sqlPackages.Add(new SqlPackage("UPDATE Weights_APR SET PotentialDRG = '" + dr["DRG"].ToString().Replace("'", "''") + "', PotentialSeverity = " + potentialSeverity + ", PotentialRW = " + rw + " WHERE RecID = " + dr["RecID"]));
						}
					}
				}

				// The version stamp is added last, so it follows every weight update in the batch.
				sqlPackages.Add(new SqlPackage("UPDATE Params SET Value1 = '20051214' WHERE ParameterName='VELLETRA_DB_VER'"));
				
				dbAccess.ExecuteSQL(sqlPackages);
				
				return true;
			}
			catch(Exception ex)
			{
				// Only ex.Message is logged, so the stack trace is lost.
				ErrorLog.LogError(errorLogFilePath, "CDI Monitor Database Update", "The following error occurred while running database update 20051214:  " + ex.Message);
				return false;
			}
		}

		/// <summary>
		/// Adds CreateDate and ModifyDate to CDI and CDIQUERY, fills existing rows with 1/1/1900,
		/// and marks Weight rows dated 10/1/2005 to 9/30/2006 as version 23.
		/// </summary>
		public static bool Update20060116(DatabaseAccess dbAccess, string errorLogFilePath)
		{
			try
			{
				ArrayList sqlPackages = new ArrayList();

				// The columns must be added before the UPDATE statements that fill them, which
				// come later in the same list.
				sqlPackages.Add(new SqlPackage("ALTER TABLE CDI ADD CreateDate DATETIME, ModifyDate DATETIME"));
				sqlPackages.Add(new SqlPackage("ALTER TABLE CDIQUERY ADD CreateDate DATETIME, ModifyDate DATETIME"));
				sqlPackages.Add(new SqlPackage("UPDATE CDI SET CreateDate = " + dbAccess.FormatDate("1/1/1900") + ", ModifyDate = " + dbAccess.FormatDate("1/1/1900")));
				sqlPackages.Add(new SqlPackage("UPDATE CDIQuery SET CreateDate = " + dbAccess.FormatDate("1/1/1900") + ", ModifyDate = " + dbAccess.FormatDate("1/1/1900")));
				sqlPackages.Add(new SqlPackage("UPDATE Weight SET Version = 23 WHERE EndDate = " + dbAccess.FormatDate("9/30/2006") + " AND EffectiveDate = " + dbAccess.FormatDate("10/1/2005")));

				//Update this database version number
				sqlPackages.Add(new SqlPackage("UPDATE Params SET Value1 = '20060116' WHERE ParameterName='VELLETRA_DB_VER'"));
				
				dbAccess.ExecuteSQL(sqlPackages);
				
				return true;
			}
			catch(Exception ex)
			{
				ErrorLog.LogError(errorLogFilePath, "CDI Monitor Database Update", "The following error occurred while running database update 20060116:  " + ex.Message);
				return false;
			}
		}

		/// <summary>
		/// Renames AP weight version '21.0' to '21', ends it at 12/31/2005, then inserts the seed
		/// rows as version 22, valid from 1/1/2006 to 1/1/2010.
		/// </summary>
		public static bool Update20060302(DatabaseAccess dbAccess, string errorLogFilePath)
		{
			try
			{
				ArrayList sqlPackages = new ArrayList();
				ArrayList apWeight2006 = DataSeedAPWeights2006.GetDataSeedAPWeights2006();
				StringBuilder insertString;
				string drg;

				//Change APR v.21.0 weights to version 21
				sqlPackages.Add(new SqlPackage("UPDATE Weights_AP SET Version = '21' WHERE Version = '21.0'"));

				//Change end date for weights to 12/31/2005
				sqlPackages.Add(new SqlPackage("UPDATE Weights_AP SET EndDate = " + dbAccess.FormatDate("12/31/2005") + " WHERE Version = '21'"));
				
				//Insert APR 22 weights
				foreach (string[] weights in apWeight2006)
				{
					insertString = new StringBuilder();
					// Seed fields map by index: [0] DRG, [1] description, [2] RW, [3] LOS, [4]
					// MDC, [5] medical flag.
					drg = weights[0];

					insertString.Append("INSERT INTO Weights_AP (StartDate, EndDate, Version, DRG, MDC, MedicalIndicator, [Description], RW, LOS) VALUES (");
					insertString.Append(dbAccess.FormatDate("1/1/2006"));
					insertString.Append(", ");
					insertString.Append(dbAccess.FormatDate("1/1/2010"));
					insertString.Append(", '22', '");

					//remove two leading zeros
					if (drg.StartsWith("00"))
					{
						// Keeps the single character at index 2, so a three-character '007'
						// becomes '7'.
						drg = drg.Substring(2,1);
					}

					//remove another leading zero
					if (drg.StartsWith("0"))
					{
						// Keeps two characters from index 1, so '045' becomes '45'.
						drg = drg.Substring(1,2);
					}

					insertString.Append(drg.Replace("'", "''"));
					insertString.Append("', '");
					insertString.Append(weights[4].Replace("'", "''"));
					insertString.Append("', ");
					// MedicalIndicator is true only for an exact "MED".
					if (weights[5] == "MED")
					{
						insertString.Append(dbAccess.FormatBool(true));
					}
					else
					{
						insertString.Append(dbAccess.FormatBool(false));
					}

					insertString.Append(", '");
					insertString.Append(weights[1].Replace("'", "''"));
					insertString.Append("', ");
					// RW and LOS are appended unquoted as numeric literals.
					insertString.Append(weights[2]);
					insertString.Append(", ");
					insertString.Append(weights[3]);
					insertString.Append(")");
					sqlPackages.Add(new SqlPackage(insertString.ToString()));
				}
				
				//Update this database version number
				sqlPackages.Add(new SqlPackage("UPDATE Params SET Value1 = '20060302' WHERE ParameterName='VELLETRA_DB_VER'"));

				// The batch runs first, so the version 22 weights exist before any reweighting.
				dbAccess.ExecuteSQL(sqlPackages);

				//If the system is set up to use APR then reweight the CDIs after the weights have been uploaded.
				if (dbAccess.ExecuteScalar("SELECT Value1 FROM Params WHERE ParameterName = 'VELLETRA_DRG_Type'") == "AP")
				{
					// Reweights CDIs dated from 11/15/2005 to now. This runs outside the batch,
					// but its errors are still caught below.
					CDIs cdis = new CDIs(dbAccess, new DateTime(2005, 11, 15), DateTime.Now);
					cdis.UpdateAndSaveRWs("CDI Monitor Database Update");
				}
				
				return true;
			}
			catch(Exception ex)
			{
				ErrorLog.LogError(errorLogFilePath, "CDI Monitor Database Update", "The following error occurred while running database update 20060302:  " + ex.Message);
				return false;
			}
		}
		/// <summary>
		/// Replaces the -999 value with 0 in the Insurance, Coder, Facility and Physician RecID
		/// columns of CDI.
		/// </summary>
		public static bool Update20060612(DatabaseAccess dbAccess, string errorLogFilePath)
		{
			try
			{
				ArrayList sqlPackages = new ArrayList();

				sqlPackages.Add(new SqlPackage("UPDATE CDI SET InsuranceRecID = 0 WHERE InsuranceRecID = -999"));
				sqlPackages.Add(new SqlPackage("UPDATE CDI SET CoderRecID = 0 WHERE CoderRecID = -999"));
				sqlPackages.Add(new SqlPackage("UPDATE CDI SET FacilityRecID = 0 WHERE FacilityRecID = -999"));
				sqlPackages.Add(new SqlPackage("UPDATE CDI SET PhysicianRecID = 0 WHERE PhysicianRecID = -999"));

				//Update this database version number
				sqlPackages.Add(new SqlPackage("UPDATE Params SET Value1 = '20060612' WHERE ParameterName='VELLETRA_DB_VER'"));
				
				dbAccess.ExecuteSQL(sqlPackages);
				
				return true;
			}
			catch(Exception ex)
			{
				ErrorLog.LogError(errorLogFilePath, "CDI Monitor Database Update", "The following error occurred while running database update 20060612:  " + ex.Message);
				return false;
			}
		}
	}
}
