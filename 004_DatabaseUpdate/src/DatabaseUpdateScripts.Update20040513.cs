/*
 * Brings a database up to version 20040513 by queuing every change as a VELLETRA.Data.SqlPackage
 * in one list and running the list in a single ExecuteSQL call at the end. First it fills the
 * Potential columns of version 20 Weights_APR rows from the same DRG's next severity level. Unless
 * concurrentRebuildClientID is nonzero, it then creates the SQLArchive table and archives a
 * re-runnable INSERT statement for each row of several existing tables. The new version number is
 * queued last, and any exception is logged and reported as false.
 */
using System; 
using System.Data;

namespace DatabaseUpdate
{
	/// <summary>
	/// This DLL is used to upgrade databases from one version to another.
	/// </summary>
	internal partial class DatabaseUpdateScripts
	{
		/// <summary>
		/// Returns true once the queued statements have been passed to ExecuteSQL without an
		/// exception, and false after logging any exception. A nonzero concurrentRebuildClientID
		/// skips table creation and archiving but still applies the Weights_APR changes and the
		/// version bump.
		/// </summary>
		private static bool Update20040513(VELLETRA.Data.DatabaseAccess dbAccess, string errorLogFilePath, int concurrentRebuildClientID)
		{
			try
			{
				System.Collections.ArrayList SQLArray = new System.Collections.ArrayList();
				// Only rows below severity 4 are read, so the highest level looked up is severity
				// 4.
				DataSet ds = dbAccess.ExecuteDataSet("SELECT * FROM Weights_APR WHERE Version = '20' AND Severity < 4");
				foreach(DataRow dr in ds.Tables[0].Rows)
				{
					int severity;
					// Keeps the row's severity for the next-level lookup; rows returned by the
					// query already pass this test.
					if((severity = Convert.ToInt32(dr["Severity"])) < 4)
					{
						// Looks up the relative weight of the same DRG one severity higher. For
						// example, a row with DRG '140' and severity 2 queries severity 3 of DRG
						// '140'. Apostrophes in the DRG are doubled so the value fits inside the
						// quoted literal.
						string RW = dbAccess.ExecuteScalar("SELECT RW FROM Weights_APR WHERE Version = '20' AND DRG = '" + dr["DRG"].ToString().Replace("'", "''") + "' AND Severity = " + Convert.ToString(severity + 1));
						// When the lookup gives an empty string, no UPDATE is queued and the row
						// keeps its current Potential values.
						if(RW != "")
						{
							// Writes the row's own DRG, its severity plus one and the looked-up
							// RW. RW goes in without quotes, as a numeric literal. The row is
							// matched by RecID, so severity 2 with RW 1.25 gets PotentialSeverity
							// 3 and PotentialRW 1.25.
							SQLArray.Add(new VELLETRA.Data.SqlPackage("UPDATE Weights_APR SET PotentialDRG = '" + dr["DRG"].ToString().Replace("'", "''") + "', PotentialSeverity = " + Convert.ToString(Convert.ToInt32(dr["Severity"]) + 1) + ", PotentialRW = " + RW + " WHERE RecID = " + dr["RecID"]));
						}
					}
				}
				// if this update is being run as part of a database rebuild function, don't carry out this part of the database update
				if(concurrentRebuildClientID == 0)
				{
					/////////////////////////////////////////////////////
					// NEW TABLE SQLArchive //
					/////////////////////////////////////////////////////
					if(dbAccess.GetDatabaseType() == VELLETRA.Data.DatabaseType.Access)
					{
						// The Access form has no collation or filegroup clauses; both forms store
						// the statement as text, so a long archived statement fits.
						SQLArray.Add(new VELLETRA.Data.SqlPackage("CREATE TABLE SQLArchive\t(RecID int IDENTITY (1, 1) NOT NULL, SQLDateTime DATETIME NOT NULL, DatabaseVersion INT NOT NULL, UserName VARCHAR(100) NULL, [SQL] TEXT NOT NULL, UploadedIndicator BIT DEFAULT 0 NOT NULL)"));
						// Access gets a unique index named PrimaryKey on RecID here, where the
						// other branch adds a clustered primary key constraint.
						SQLArray.Add(new VELLETRA.Data.SqlPackage("CREATE UNIQUE INDEX [PrimaryKey] ON SQLArchive (RecID ASC)"));
						SQLArray.Add(new VELLETRA.Data.SqlPackage("CREATE INDEX [IX_SQLDateTime] ON SQLArchive (SQLDateTime ASC)"));
					}
					else
					{
						// In this branch the text columns get an explicit collation and the table
						// is placed on the PRIMARY filegroup.
						SQLArray.Add(new VELLETRA.Data.SqlPackage("CREATE TABLE SQLArchive ([RecID] [int] IDENTITY (1, 1) NOT NULL, [SQLDateTime] [datetime] NOT NULL, [DatabaseVersion] [int] NOT NULL, [UserName] [varchar] (100) COLLATE SQL_Latin1_General_CP1_CI_AS NULL, [SQL] [text] COLLATE SQL_Latin1_General_CP1_CI_AS NOT NULL, [UploadedIndicator] [bit] NOT NULL DEFAULT 0) ON [PRIMARY]"));
						// The primary key is added as a separate ALTER TABLE after the CREATE
						// TABLE. It runs in list order, so the table exists by then.
						SQLArray.Add(new VELLETRA.Data.SqlPackage("ALTER TABLE SQLArchive WITH NOCHECK ADD CONSTRAINT [PK_SQLArchive] PRIMARY KEY CLUSTERED ([RecID])  ON [PRIMARY]"));
						SQLArray.Add(new VELLETRA.Data.SqlPackage("CREATE INDEX [IX_SQLArchive] ON SQLArchive([SQLDateTime]) ON [PRIMARY]"));
					}
					/////////////////////////////////////////////////////
					// INSERT ALL OLD DATA INTO THE NEW SQLARCHIVE TABLE //
					/////////////////////////////////////////////////////
					string clientID = dbAccess.ExecuteScalar("SELECT Value1 FROM Params WHERE ParameterName = 'VELLETRA_ClientID'");
					// The stored client ID is decrypted once here, and the result goes into every
					// archived statement. It is placed without quotes as the HP3ClientID value.
					VELLETRA.Security.Cryptography.Decryptor decryptor = new VELLETRA.Security.Cryptography.Decryptor();
					clientID = decryptor.Decrypt(clientID);
					// facility
					DataSet ds2 = dbAccess.ExecuteDataSet("SELECT * FROM Facility");
					foreach(DataRow dr in ds2.Tables[0].Rows)
					{
						// Builds an INSERT that would recreate this facility row. RecID and the
						// client ID are unquoted, text values have their apostrophes doubled, and
						// Name and ClientID are quoted.
						string sql = @"INSERT INTO FACILITY(RecID, Name, ClientID, HP3ClientID) VALUES(" + dr["RecID"] + ", '" + dr["Name"].ToString().Replace("'", "''") + "', '" + dr["ClientID"].ToString().Replace("'", "''") + "', " + clientID + ")";
						// Doubles every apostrophe again so the whole statement can sit inside a
						// quoted literal. A name O'Neil becomes O''Neil in sql and O''''Neil in
						// the outer statement. The database then stores O''Neil, which keeps the
						// archived statement valid SQL.
						sql = sql.Replace("'", "''");
						// The timestamp is DateTime.Now turned into text and quoted. Every
						// archived row in this update records version 20040511, unlike the
						// 20040513 written at the end, and the user name 'System'.
						SQLArray.Add(new VELLETRA.Data.SqlPackage("INSERT INTO SQLArchive(SQLDateTime, DatabaseVersion, UserName, [SQL])  VALUES('" + System.DateTime.Now + "', 20040511, 'System', '" + sql + "')"));
					}
					// specialty
					ds2 = dbAccess.ExecuteDataSet("SELECT * FROM Specialty");
					foreach(DataRow dr in ds2.Tables[0].Rows)
					{
						// Specialty names are trimmed before escaping, so surrounding spaces are
						// not archived.
						string sql = @"INSERT INTO Specialty(RecID, Name, HP3ClientID) VALUES(" + dr["RecID"] + ", '" + dr["Name"].ToString().Trim().Replace("'", "''") + "', " + clientID + ")";
						sql = sql.Replace("'", "''");
						SQLArray.Add(new VELLETRA.Data.SqlPackage("INSERT INTO SQLArchive(SQLDateTime, DatabaseVersion, UserName, [SQL])  VALUES('" + System.DateTime.Now + "', 20040511, 'System', '" + sql + "')"));
					}
					// cds
					ds2 = dbAccess.ExecuteDataSet("SELECT * FROM CDS");
					foreach(DataRow dr in ds2.Tables[0].Rows)
					{
						// Inactive is converted straight to an integer, so a true value is
						// archived as 1. RecID is unquoted, while FacilityRecID is quoted as text.
						string sql = @"INSERT INTO CDS(RecID, FirstName, LastName, FacilityRecID, Inactive, HP3ClientID) VALUES(" + dr["RecID"] + ", '" + dr["FirstName"].ToString().Replace("'", "''") + "', '" + dr["LastName"].ToString().Replace("'", "''") + "', '" + dr["FacilityRecID"].ToString().Replace("'", "''") + "', " + Convert.ToInt32(dr["Inactive"]) + ", " + clientID + ")";
						sql = sql.Replace("'", "''");
						SQLArray.Add(new VELLETRA.Data.SqlPackage("INSERT INTO SQLArchive(SQLDateTime, DatabaseVersion, UserName, [SQL])  VALUES('" + System.DateTime.Now + "', 20040511, 'System', '" + sql + "')"));
					}
					// coder
					ds2 = dbAccess.ExecuteDataSet("SELECT * FROM Coder");
					foreach(DataRow dr in ds2.Tables[0].Rows)
					{
						// An empty Inactive value is replaced by false, so it archives as 0 rather
						// than failing in Convert.ToInt32. A true value archives as 1.
						string sql = @"INSERT INTO Coder(RecID, FirstName, LastName, FacilityRecID, Inactive, HP3ClientID) VALUES(" + dr["RecID"] + ", '" + dr["FirstName"].ToString().Replace("'", "''") + "', '" + dr["LastName"].ToString().Replace("'", "''") + "', '" + dr["FacilityRecID"].ToString().Replace("'", "''") + "', " + Convert.ToInt32(dr["Inactive"].ToString() == "" ? false : dr["Inactive"]) + ", " + clientID + ")";
						sql = sql.Replace("'", "''");
						SQLArray.Add(new VELLETRA.Data.SqlPackage("INSERT INTO SQLArchive(SQLDateTime, DatabaseVersion, UserName, [SQL])  VALUES('" + System.DateTime.Now + "', 20040511, 'System', '" + sql + "')"));
					}
					// insurance
					ds2 = dbAccess.ExecuteDataSet("SELECT * FROM Insurance");
					foreach(DataRow dr in ds2.Tables[0].Rows)
					{
						// An empty Pay_Level is written as 0; any other value is placed unquoted
						// as stored.
						string sql = @"INSERT INTO Insurance(RecID, Name, Pay_Level, ClientID, HP3ClientID) VALUES(" + dr["RecID"] + ", '" + dr["Name"].ToString().Replace("'", "''") + "', " + (dr["Pay_Level"].ToString() == "" ? 0 : dr["Pay_Level"]) + ", '" + dr["ClientID"].ToString().Replace("'", "''") + "', " + clientID + ")";
						sql = sql.Replace("'", "''");
						SQLArray.Add(new VELLETRA.Data.SqlPackage("INSERT INTO SQLArchive(SQLDateTime, DatabaseVersion, UserName, [SQL])  VALUES('" + System.DateTime.Now + "', 20040511, 'System', '" + sql + "')"));
					}
					// params
					ds2 = dbAccess.ExecuteDataSet("SELECT * FROM Params");
					foreach(DataRow dr in ds2.Tables[0].Rows)
					{
						// For the VELLETRA_DB_VER row, the archived Value1 is forced to 20040511
						// in place of the value read from the table. Replaying the archive
						// therefore restores that version number.
						string sql = @"INSERT INTO Params(ParameterName, Value1, Value2, HP3ClientID) VALUES('" + dr["ParameterName"].ToString().Replace("'", "''") + "', '" + (dr["ParameterName"].ToString() == "VELLETRA_DB_VER" ? "20040511" : dr["Value1"].ToString().Replace("'", "''")) + "', '" + dr["Value2"].ToString().Replace("'", "''") + "', " + clientID + ")";
						sql = sql.Replace("'", "''");
						SQLArray.Add(new VELLETRA.Data.SqlPackage("INSERT INTO SQLArchive(SQLDateTime, DatabaseVersion, UserName, [SQL])  VALUES('" + System.DateTime.Now + "', 20040511, 'System', '" + sql + "')"));
					}
					// physician
					ds2 = dbAccess.ExecuteDataSet("SELECT * FROM Physician");
					foreach(DataRow dr in ds2.Tables[0].Rows)
					{
						// SpecialtyRecID is trimmed before escaping, and ID is bracketed in the
						// column list and quoted as text.
						string sql = @"INSERT INTO Physician(RecID, FirstName, LastName, SpecialtyRecID, Inactive, [ID], HP3ClientID) VALUES(" + dr["RecID"] + ", '" + dr["FirstName"].ToString().Replace("'", "''") + "', '" + dr["LastName"].ToString().Replace("'", "''") + "', '" + dr["SpecialtyRecID"].ToString().Trim().Replace("'", "''") + "', " + Convert.ToInt32(dr["Inactive"].ToString() == "" ? false : dr["Inactive"]) + ", '" + dr["ID"].ToString().Replace("'", "''") + "', " + clientID + ")";
						sql = sql.Replace("'", "''");
						SQLArray.Add(new VELLETRA.Data.SqlPackage("INSERT INTO SQLArchive(SQLDateTime, DatabaseVersion, UserName, [SQL])  VALUES('" + System.DateTime.Now + "', 20040511, 'System', '" + sql + "')"));
					}
					// query
					ds2 = dbAccess.ExecuteDataSet("SELECT * FROM Query");
					foreach(DataRow dr in ds2.Tables[0].Rows)
					{
						string sql = @"INSERT INTO Query(RecID, Name, HP3ClientID) VALUES(" + dr["RecID"] + ", '" + dr["Name"].ToString().Replace("'", "''") + "', " + clientID + ")";
						sql = sql.Replace("'", "''");
						SQLArray.Add(new VELLETRA.Data.SqlPackage("INSERT INTO SQLArchive(SQLDateTime, DatabaseVersion, UserName, [SQL])  VALUES('" + System.DateTime.Now + "', 20040511, 'System', '" + sql + "')"));
					}
					// security
					ds2 = dbAccess.ExecuteDataSet("SELECT * FROM Security");
					foreach(DataRow dr in ds2.Tables[0].Rows)
					{
						// Each of the four permission flags becomes 0 when empty and 1 when true,
						// using the same substitution as Inactive above. Password is archived as
						// the text read from the table.
						string sql = @"INSERT INTO Security(RecID, UserName, Password, ReadData, UpdateData, DeleteData, Administrator, HP3ClientID) VALUES(" + dr["RecID"] + ", '" + dr["UserName"].ToString().Replace("'", "''") + "', '" + dr["Password"].ToString().Replace("'", "''") + "', " + Convert.ToInt32(dr["ReadData"].ToString() == "" ? false : dr["ReadData"]) + ", " + Convert.ToInt32(dr["UpdateData"].ToString() == "" ? false : dr["UpdateData"]) + ", " + Convert.ToInt32(dr["DeleteData"].ToString() == "" ? false : dr["DeleteData"]) + ", " + Convert.ToInt32(dr["Administrator"].ToString() == "" ? false : dr["Administrator"]) + ", " + clientID + ")";
						sql = sql.Replace("'", "''");
						SQLArray.Add(new VELLETRA.Data.SqlPackage("INSERT INTO SQLArchive(SQLDateTime, DatabaseVersion, UserName, [SQL])  VALUES('" + System.DateTime.Now + "', 20040511, 'System', '" + sql + "')"));
					}
					// weight
					ds2 = dbAccess.ExecuteDataSet("SELECT * FROM Weight");
					foreach(DataRow dr in ds2.Tables[0].Rows)
					{
						// Empty EffectiveDate or EndDate values become '1/1/1900'. Other dates use
						// the value's own ToString text. Empty RW and PotentialRW become 0, and
						// empty Medical and Surgical flags become 0.
						string sql = @"INSERT INTO Weight(RecID, EffectiveDate, EndDate, Version, DRG, MDC, Medical, Surgical, [Description], RW, PotentialDRG, PotentialRW, HP3ClientID) VALUES(" + dr["RecID"] + ", '" + (dr["EffectiveDate"].ToString() == "" ? "1/1/1900" : dr["EffectiveDate"].ToString()) + "', '" + (dr["EndDate"].ToString() == "" ? "1/1/1900" : dr["EndDate"].ToString()) + "', '" + dr["Version"].ToString().Replace("'", "''") + "', '" + dr["DRG"].ToString().Replace("'", "''") + "', '" + dr["MDC"].ToString().Replace("'", "''") + "', " + Convert.ToInt32(dr["Medical"].ToString() == "" ? false : dr["Medical"]) + ", " + Convert.ToInt32(dr["Surgical"].ToString() == "" ? false : dr["Surgical"]) + ", '" + dr["Description"].ToString().Replace("'", "''") + "', " + (dr["RW"].ToString() == "" ? 0 : dr["RW"]) + ", '" + dr["PotentialDRG"].ToString().Replace("'", "''") + "', " + (dr["PotentialRW"].ToString() == "" ? 0 : dr["PotentialRW"]) + ", " + clientID + ")";
						sql = sql.Replace("'", "''");
						SQLArray.Add(new VELLETRA.Data.SqlPackage("INSERT INTO SQLArchive(SQLDateTime, DatabaseVersion, UserName, [SQL])  VALUES('" + System.DateTime.Now + "', 20040511, 'System', '" + sql + "')"));
					}
					// weight APR
					ds2 = dbAccess.ExecuteDataSet("SELECT * FROM Weights_APR");
					foreach(DataRow dr in ds2.Tables[0].Rows)
					{
						// Here RecID comes near the end of the column list, and the VALUES follow
						// that order. Severity and PotentialSeverity default to 0 when empty, and
						// the two dates default to '1/1/1900'.
						string sql = @"INSERT INTO Weights_APR([Description], RW, DRG, Severity, Version, Effective_Date, End_Date, PotentialDRG, PotentialSeverity, PotentialRW, RecID, HP3ClientID) VALUES('" + dr["Description"].ToString().Replace("'", "''") + "', " + (dr["RW"].ToString() == "" ? 0 : dr["RW"]) + ", '" + dr["DRG"].ToString().Replace("'", "''") + "', " + (dr["Severity"].ToString() == "" ? 0 : dr["Severity"]) + ", '" + dr["Version"].ToString().Replace("'", "''") + "', '" + (dr["Effective_Date"].ToString() == "" ? "1/1/1900" : dr["Effective_Date"].ToString()) + "', '" + (dr["End_Date"].ToString() == "" ? "1/1/1900" : dr["End_Date"].ToString()) + "', '" + dr["PotentialDRG"].ToString().Replace("'", "''") + "', " + (dr["PotentialSeverity"].ToString() == "" ? 0 : dr["PotentialSeverity"]) + ", " + (dr["PotentialRW"].ToString() == "" ? 0 : dr["PotentialRW"]) + ", " + dr["RecID"] + ", " + clientID + ")";
						sql = sql.Replace("'", "''");
						SQLArray.Add(new VELLETRA.Data.SqlPackage("INSERT INTO SQLArchive(SQLDateTime, DatabaseVersion, UserName, [SQL])  VALUES('" + System.DateTime.Now + "', 20040511, 'System', '" + sql + "')"));
					}
					// weight CMI
					ds2 = dbAccess.ExecuteDataSet("SELECT * FROM Weights_CMI");
					foreach(DataRow dr in ds2.Tables[0].Rows)
					{
						// Every numeric column here (Payer_Group, Cases, Avg_Charge, Weight,
						// PotentialRW) becomes 0 when empty. Effective_Date defaults to
						// '1/1/1900'.
						string sql = @"INSERT INTO Weights_CMI(RecID, DRG, Payer_Group, Cases, Avg_Charge, Weight, Version, Effective_Date, PotentialDRG, PotentialRW, [Description], HP3ClientID) VALUES(" + dr["RecID"] + ", '" + dr["DRG"].ToString().Replace("'", "''") + "', " + (dr["Payer_Group"].ToString() == "" ? 0 : dr["Payer_Group"]) + ", " + (dr["Cases"].ToString() == "" ? 0 : dr["Cases"]) + ", " + (dr["Avg_Charge"].ToString() == "" ? 0 : dr["Avg_Charge"]) + ", " + (dr["Weight"].ToString() == "" ? 0 : dr["Weight"]) + ", '" + dr["Version"].ToString().Replace("'", "''") + "', '" + (dr["Effective_Date"].ToString() == "" ? "1/1/1900" : dr["Effective_Date"].ToString()) + "', '" + dr["PotentialDRG"].ToString().Replace("'", "''") + "', " + (dr["PotentialRW"].ToString() == "" ? 0 : dr["PotentialRW"]) + ", '" + dr["Description"].ToString().Replace("'", "''") + "', " + clientID + ")";
						sql = sql.Replace("'", "''");
						SQLArray.Add(new VELLETRA.Data.SqlPackage("INSERT INTO SQLArchive(SQLDateTime, DatabaseVersion, UserName, [SQL])  VALUES('" + System.DateTime.Now + "', 20040511, 'System', '" + sql + "')"));
					}
					// cdi
					ds2 = dbAccess.ExecuteDataSet("SELECT * FROM CDI");
					foreach(DataRow dr in ds2.Tables[0].Rows)
					{
						// Each of the three dates (Admitted, Discharged, CDSReview) defaults to
						// '1/1/1900' when empty. The RW and Level columns default to 0. The record
						// IDs that link to other tables are quoted as text, except this row's own
						// RecID.
						string sql = @"INSERT INTO CDI(RecID, MedicalRecordNumber, PatientFirstName, PatientLastName, Admitted, Discharged, InsuranceRecID, PhysicianRecID, CDSRecID, DRGInitial, CoderRecID, DRGCoder, CDSReview, DRGFinal, Notes, Encounter, RW_Initial, RW_Coder, RW_Final, FacilityRecID, Level_Working, Level_Coder, Level_Final, HP3ClientID) VALUES(" + dr["RecID"] + ", '" + dr["MedicalRecordNumber"].ToString().Replace("'", "''") + "', '" + dr["PatientFirstName"].ToString().Replace("'", "''") + "', '" + dr["PatientLastName"].ToString().Replace("'", "''") + "', '" + (dr["Admitted"].ToString() == "" ? "1/1/1900" : dr["Admitted"].ToString()) + "', '" + (dr["Discharged"].ToString() == "" ? "1/1/1900" : dr["Discharged"].ToString()) + "', '" + dr["InsuranceRecID"].ToString().Replace("'", "''") + "', '" + dr["PhysicianRecID"].ToString().Replace("'", "''") + "', '" + dr["CDSRecID"].ToString().Replace("'", "''") + "', '" + dr["DRGInitial"].ToString().Replace("'", "''") + "', '" + dr["CoderRecID"].ToString().Replace("'", "''") + "', '" + dr["DRGCoder"].ToString().Replace("'", "''") + "', '" + (dr["CDSReview"].ToString() == "" ? "1/1/1900" : dr["CDSReview"].ToString()) + "', '" + dr["DRGFinal"].ToString().Replace("'", "''") + "', '" + dr["Notes"].ToString().Replace("'", "''") + "', '" + dr["Encounter"].ToString().Replace("'", "''") + "', " + (dr["RW_Initial"].ToString() == "" ? 0 : dr["RW_Initial"]) + ", " + (dr["RW_Coder"].ToString() == "" ? 0 : dr["RW_Coder"]) + ", " + (dr["RW_Final"].ToString() == "" ? 0 : dr["RW_Final"]) + ", '" + dr["FacilityRecID"].ToString().Replace("'", "''") + "', " + (dr["Level_Working"].ToString() == "" ? 0 : dr["Level_Working"]) + ", " + (dr["Level_Coder"].ToString() == "" ? 0 : dr["Level_Coder"]) + ", " + (dr["Level_Final"].ToString() == "" ? 0 : dr["Level_Final"]) + ", " + clientID + ")";
						sql = sql.Replace("'", "''");
						SQLArray.Add(new VELLETRA.Data.SqlPackage("INSERT INTO SQLArchive(SQLDateTime, DatabaseVersion, UserName, [SQL])  VALUES('" + System.DateTime.Now + "', 20040511, 'System', '" + sql + "')"));
					}
					// cdi query
					ds2 = dbAccess.ExecuteDataSet("SELECT * FROM CDIQuery");
					foreach(DataRow dr in ds2.Tables[0].Rows)
					{
						// CDIRECID goes in unquoted with no empty-value default, unlike the other
						// numeric columns. CDS is turned into 0 or 1, and both dates default to
						// '1/1/1900'.
						string sql = @"INSERT INTO CDIQuery(RecID, CDIRECID, ENCOUNTER, QueryRecID, CDS, RESPONSE, PhysicianRecID, QRYDATE, ResponseDate, HP3ClientID) VALUES(" + dr["RecID"] + ", " + dr["CDIRECID"] + ", '" + dr["Encounter"].ToString().Replace("'", "''") + "', '" + dr["QueryRecID"].ToString().Replace("'", "''") + "', " + Convert.ToInt32(dr["CDS"].ToString() == "" ? false : dr["CDS"]) + ", '" + dr["Response"].ToString().Replace("'", "''") + "', '" + dr["PhysicianRecID"].ToString().Replace("'", "''") + "', '" + (dr["QRYDATE"].ToString() == "" ? "1/1/1900" : dr["QRYDATE"].ToString()) + "', '" + (dr["ResponseDate"].ToString() == "" ? "1/1/1900" : dr["ResponseDate"].ToString()) + "', " + clientID + ")";
						sql = sql.Replace("'", "''");
						SQLArray.Add(new VELLETRA.Data.SqlPackage("INSERT INTO SQLArchive(SQLDateTime, DatabaseVersion, UserName, [SQL])  VALUES('" + System.DateTime.Now + "', 20040511, 'System', '" + sql + "')"));
					}
				}
				// Queued last, so in the list order passed to ExecuteSQL the version is set after
				// every other statement. It is queued whether or not the archive part ran.
				SQLArray.Add(new VELLETRA.Data.SqlPackage("UPDATE Params SET Value1 = '20040513' WHERE ParameterName='VELLETRA_DB_VER'"));
				// Hands over every queued statement in one call, in the order it was added.
				dbAccess.ExecuteSQL(SQLArray);
				// Reached only if ExecuteSQL returns without throwing.
				return true;
			}
			catch(Exception err)
			{
				// Exceptions from any read, the decryption, a conversion or ExecuteSQL all end
				// here. They are written to errorLogFilePath with this update's number, and the
				// method returns false instead of throwing.
				VELLETRA.ErrorLog.LogError(errorLogFilePath,"CDI Monitor Database Update","The following error occurred while running database update 20040513:  " + err.Message);
				return false;
			}
		}

	}
}
