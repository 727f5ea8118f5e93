/*
 * Moves pending rows from a CDI_Import table in an HL7 staging database into the CDI table of the
 * CDI Monitor database. A row counts as pending while its ArchiveDate is null or no later than
 * 1/1/1900; once it is handled it is stamped with the current time so later runs skip it.
 * ProcessImport walks the pending rows, asks ValidateDataRow for a reason to reject each one, and
 * hands accepted rows to LoadDataRow. LoadDataRow writes the CDI row and archives the source row
 * under one transaction per database. Results go to an append-only import log and a summary
 * string, and unexpected failures go to a separate error log.
 */
using System;
using System.IO;
using System.Data;
using System.Data.OleDb;
using System.Text;
using System.Collections;

using VELLETRA.Data;
using VELLETRA.Security.Cryptography;

namespace VELLETRA.CDIMonitorObjects
{
	public class HL7Import
	{
		private string hl7ConnectionString;
		private string cdiMonitorConnectionString;
		private string importLogFilePath;
		private string errorLogFilePath;
		private string userName;

		public HL7Import(string cdiMonitorConnectionString, string hl7ConnectionString, string applicationPath, string userName)
		{
			this.cdiMonitorConnectionString=cdiMonitorConnectionString;
			this.hl7ConnectionString=hl7ConnectionString;
			// Both log paths are plain concatenation, so applicationPath must already end with a
			// directory separator.
			this.importLogFilePath=applicationPath + "CDIImport.log";
			this.errorLogFilePath=applicationPath + "CDIError.log";
			this.userName=userName;
		}

		public bool NewRecordsIndicator()
		{
			DatabaseAccess hl7DbAccess=new DatabaseAccess(this.hl7ConnectionString);
			// ExecuteScalar hands back a string, and an empty one is taken to mean that no pending
			// row was found.
			string result=hl7DbAccess.ExecuteScalar("SELECT MedicalRecordNumber FROM CDI_Import WHERE (ArchiveDate IS NULL) OR (ArchiveDate <= " + hl7DbAccess.FormatDate("1/1/1900") + ")");
			hl7DbAccess.CloseConnection();
			if (result=="")
				return false;
			else
				return true;
		}

		public string ProcessImport()
		{
			DatabaseAccess hl7DbAccess;
			DataSet ds;
			DatabaseAccess cdiDbAccess;
			StreamWriter sw;
			int totalRows=0;
			int errorRows=0;
			int numberDuplicatesIncompleteRows=0;
			int numberRows=0;
			DataRow dr;
			string existingRecord="";
			string result;


			try
			{
				hl7DbAccess=new DatabaseAccess(this.hl7ConnectionString);
				ds=hl7DbAccess.ExecuteDataSet("SELECT RecID, MedicalRecordNumber, Encounter, Admitted, PatientName, Facility, Insurance, Physician FROM CDI_Import WHERE ArchiveDate IS NULL OR ArchiveDate <= " + hl7DbAccess.FormatDate("1/1/1900"));

				cdiDbAccess=new DatabaseAccess(this.cdiMonitorConnectionString);

				// The file is opened with append set to true, so each run adds a new block to the
				// same log.
				sw=new StreamWriter(this.importLogFilePath, true);
				sw.WriteLine("**************************************************");
				sw.WriteLine("HL7 Data Import");
				sw.WriteLine("Import Date: " + System.DateTime.Now.ToString());
				sw.WriteLine("**************************************************");

				totalRows=0;
				errorRows=0;
				numberRows=0;
				totalRows=ds.Tables[0].Rows.Count;
				for (int i=0;i<ds.Tables[0].Rows.Count;i++)
				{
					dr=ds.Tables[0].Rows[i];
					
					// An empty string means the row passed validation; any other value is the
					// reason it was rejected.
					existingRecord=ValidateDataRow(dr, cdiDbAccess);

					if (existingRecord.Length==0)
					{
						try
						{
							LoadDataRow(dr, cdiDbAccess, hl7DbAccess, this.hl7ConnectionString);
							numberRows+=1;
						}
						catch (System.Exception dataEx)
						{
							// A failure inside LoadDataRow rolls back both databases, so the
							// source row keeps its pending state and is tried again on the next
							// run; only this log entry and the error count record it.
							sw.WriteLine("Data Error: " + dataEx.Message);
							sw.WriteLine("Original Data Rec ID: " + dr["RecID"].ToString());
							sw.WriteLine();
							errorRows+=1;
						}
					}
					else
					{
						sw.WriteLine("Data Error: " + existingRecord);
						sw.WriteLine("Original Data Rec ID: " + dr["RecID"].ToString());
						sw.WriteLine();

						errorRows+=1;

						// Rejected rows are archived at once so a duplicate or incomplete row is
						// not reported again on every later run.
						hl7DbAccess.ExecuteNonQuery("UPDATE CDI_Import SET ArchiveDate = " + hl7DbAccess.FormatDate(System.DateTime.Now.ToString()) + " WHERE RecID = " + dr["RecID"].ToString());
					}
				}

				sw.WriteLine("Import Completed Successfully");
				sw.WriteLine("Number of Imported Rows: " + numberRows.ToString());
				sw.WriteLine("Number of Error Rows: " + errorRows.ToString());
				sw.WriteLine("Total original Rows: " + totalRows.ToString());
				sw.WriteLine();

				sw.Close();

				// The duplicate/incomplete figure in the summary is the full error count, so it
				// also includes rows whose load failed.
				numberDuplicatesIncompleteRows=errorRows;

				result="HL7 Data Import\r\nImport Date: " + System.DateTime.Now.ToString() + "\r\n\r\nTotal Rows in Source File: " + totalRows.ToString() + "\r\nNumber of Imported Rows: " + numberRows.ToString() + "\r\nNumber of Duplicate/Incomplete Rows: " + numberDuplicatesIncompleteRows.ToString() + "\r\n";

				hl7DbAccess.CloseConnection();

				cdiDbAccess.CloseConnection();

				return result;
			}
			catch (System.Exception ex)
			{
				// Any failure outside the per-row handling ends the whole run here; rows already
				// loaded stay in place because each was committed on its own.
				ErrorLog.LogError(this.errorLogFilePath, "CDI Monitor", "The following error occurred while running an HL7 Import: " + ex.Message, this.userName);
				return "An error occurred while running the HL7 Import.  No data has been lost and your software will continute to function normally.  Please contact VELNOMEX to have the issue resolved.";
			}
		}

		/// <summary>
		/// Returns "" for a usable row, or a message naming why it is rejected. The checks run in
		/// this order: required fields present, encounter not already in CDI, admit date parseable.
		/// For example, a row with Encounter O'B is searched as 'O''B', and a match count of 1
		/// rejects it before the date is looked at.
		/// </summary>
		private string ValidateDataRow(DataRow dr, DatabaseAccess dbAccess)
		{
			string encounter;
			string admitDate;

			if (dr["MedicalRecordNumber"].ToString()=="" || dr["Encounter"].ToString()=="" || dr["Admitted"].ToString()=="")
				return "Medical Record Number, Encounter, or Admit Date was missing.";

			encounter=dr["Encounter"].ToString();
			admitDate=dr["Admitted"].ToString();

			ArrayList arraySQLPackages = new ArrayList();
			DataSet ds=new DataSet();
			arraySQLPackages.Add(new SqlPackage("SELECT COUNT(Encounter) FROM CDI WHERE Encounter = '" + encounter.Replace("'", "''") + "'", ds));

			dbAccess.ExecuteSQL(arraySQLPackages);
			SqlPackage pkg=(SqlPackage)arraySQLPackages[0];
			// COUNT always yields one row, so the first cell of the first table holds the number
			// of CDI rows with this encounter.
			int countNum=Convert.ToInt32(pkg.DataSet.Tables[0].Rows[0][0]);
			if (countNum > 0)
				return "This encounter already exists in the CDI Monitor database.";
			try
			{
				// The parsed value is discarded; the call only proves that LoadDataRow's later
				// Convert.ToDateTime on the same text will succeed.
				Convert.ToDateTime(admitDate);
			}
			catch (System.Exception)
			{
				return "The admit date provided was not in a valid date format.";
			}

			return "";
		}

		/// <summary>
		/// Inserts one CDI row and archives its source row, each on a new OleDb connection with its
		/// own transaction. On any failure it rolls both back and rethrows.
		/// </summary>
		private void LoadDataRow(DataRow dr, DatabaseAccess cdiMonitorDbAccess, DatabaseAccess hl7DbAccess, string hl7ConnectionString)
		{
			string medicalRecordNumber=dr["MedicalRecordNumber"].ToString();
			string encounter=dr["Encounter"].ToString();
			string admitDate=dr["Admitted"].ToString();
			string patientName=(dr["PatientName"].ToString()==null || dr["PatientName"].ToString()=="") ? "" : dr["PatientName"].ToString();
			string physician=(dr["Physician"].ToString()==null || dr["Physician"].ToString()=="") ? "" : dr["Physician"].ToString();
			string facilityID=(dr["Facility"].ToString()==null || dr["Facility"].ToString()=="") ? "" : dr["Facility"].ToString();
			string insurance=(dr["Insurance"].ToString()==null || dr["Insurance"].ToString()=="") ? "" : dr["Insurance"].ToString();

			// Each lookup turns a source code into a CDI Monitor RecID. An empty result, from a
			// blank code or from no matching row, leaves that foreign key column out of the
			// INSERT.
			string physicianID = (physician=="") ? "" :cdiMonitorDbAccess.ExecuteScalar("SELECT RecID FROM Physician WHERE [ID] = '" + physician.Replace("'", "''") + "'");
			string facilityRecID = (facilityID=="") ? "" : cdiMonitorDbAccess.ExecuteScalar("SELECT RecID FROM Facility WHERE ClientID = '" + facilityID.Replace("'", "''") + "'");
			string insuranceID = (insurance=="") ? "" : cdiMonitorDbAccess.ExecuteScalar("SELECT RecID FROM Insurance WHERE ClientID = '" + insurance.Replace("'", "''") + "'");

			// New connections are opened here instead of using the DatabaseAccess objects, so each
			// side can run inside its own transaction.
			OleDbConnection oleDbCDIMonitorConnection=new OleDbConnection(cdiMonitorDbAccess.ConnectionString);
			oleDbCDIMonitorConnection.Open();

			OleDbCommand cdiMonitorCommand=new OleDbCommand();

			cdiMonitorCommand.Connection=oleDbCDIMonitorConnection;
			OleDbTransaction cdiMonitorTransaction=cdiMonitorCommand.Connection.BeginTransaction();
			cdiMonitorCommand.Transaction=cdiMonitorTransaction;

			OleDbConnection oleDbHL7Connection=new OleDbConnection(hl7ConnectionString);
			oleDbHL7Connection.Open();

			OleDbCommand hl7Command=new OleDbCommand();
			hl7Command.Connection=oleDbHL7Connection;
			OleDbTransaction hl7Transaction=hl7Command.Connection.BeginTransaction();
			hl7Command.Transaction=hl7Transaction;

			try
			{
				StringBuilder commandBuilder=new StringBuilder(150);
				// Optional columns are appended under the same conditions as their values further
				// down, which keeps the two lists aligned. For example, with a physician found but
				// no facility or insurance, the text ends PatientLastName, PhysicianRecID,
				// ImportDate) VALUES (..., '...', 12, #...#).
				commandBuilder.Append("INSERT INTO CDI (MedicalRecordNumber, Encounter, Admitted, PatientLastName");

				if (physicianID!="")
					commandBuilder.Append(", PhysicianRecID");

				if (facilityRecID!="")
					commandBuilder.Append(", FacilityRecID");

				if (insuranceID!="")
					commandBuilder.Append(", InsuranceRecID");

				commandBuilder.Append(", ImportDate) VALUES (");

				commandBuilder.Append("'" + medicalRecordNumber.Replace("'", "''") + "', ");
				commandBuilder.Append("'" + encounter.Replace("'", "''") + "', ");
				commandBuilder.Append(cdiMonitorDbAccess.FormatDate(Convert.ToDateTime(admitDate).ToShortDateString())+", ");
				commandBuilder.Append("'" + patientName.Replace("'", "''") + "', ");

				if (physicianID!="")
					commandBuilder.Append(physicianID + ", ");

				if (facilityRecID!="")
					commandBuilder.Append(facilityRecID + ", ");

				if (insuranceID!="")
					commandBuilder.Append(insuranceID + ", ");
				
				// Access needs # around date literals, while other database types get the
				// timestamp as a quoted string.
				if (cdiMonitorDbAccess.GetDatabaseType()==DatabaseType.Access)
					commandBuilder.Append("#" + System.DateTime.Now.ToString() + "#");
				else
					commandBuilder.Append("'" + System.DateTime.Now.ToString() + "'");

				commandBuilder.Append(")");

				cdiMonitorCommand.CommandType=CommandType.Text;
				cdiMonitorCommand.CommandText=commandBuilder.ToString();
				cdiMonitorCommand.ExecuteNonQuery();

				// This runs on the same connection and transaction right after the INSERT, so it
				// returns the RecID just generated for the new CDI row.
				cdiMonitorCommand.CommandText="SELECT @@IDENTITY";
				string CDIID=cdiMonitorCommand.ExecuteScalar().ToString();

				Decryptor decryptor=new Decryptor();
				// The stored client ID is encrypted, and it is decrypted here before being added
				// to the logged statement.
				string clientID=decryptor.Decrypt(cdiMonitorDbAccess.ExecuteScalar("Select Value1 FROM Params WHERE ParameterName = 'VELLETRA_ClientID'"));

				// This second statement repeats the insert with the new RecID and the client ID
				// attached. It is not executed on either command and serves only as the text
				// passed to the activity log.
				commandBuilder=new StringBuilder(150);
				commandBuilder.Append("INSERT INTO CDI (RecID, MedicalRecordNumber, Encounter, Admitted, PatientLastName");

				if (physicianID!="")
					commandBuilder.Append(", PhysicianRecID");

				if (facilityRecID!="")
					commandBuilder.Append(", FacilityRecID");

				if (insuranceID!="")
					commandBuilder.Append(", InsuranceRecID");

				commandBuilder.Append(", ImportDate, HP3ClientID) VALUES (");

				commandBuilder.Append(CDIID);
				commandBuilder.Append(", '" + medicalRecordNumber.Replace("'", "''") + "', ");
				commandBuilder.Append("'" + encounter.Replace("'", "''") + "', ");
				commandBuilder.Append(cdiMonitorDbAccess.FormatDate(Convert.ToDateTime(admitDate).ToShortDateString()) + ", ");
				commandBuilder.Append("'" + patientName.Replace("'", "''") + "', ");

				if (physicianID!="")
					commandBuilder.Append(physicianID + ", ");

				if (facilityRecID!="")
					commandBuilder.Append(facilityRecID + ", ");

				if (insuranceID!="")
					commandBuilder.Append(insuranceID + ", ");
				
				if (cdiMonitorDbAccess.GetDatabaseType()==DatabaseType.Access)
					commandBuilder.Append("#" + System.DateTime.Now.ToString() + "#");
				else
					commandBuilder.Append("'" + System.DateTime.Now.ToString() + "'");

				commandBuilder.Append(", " + clientID + ")");

				// In the logged text every # becomes a single quote and then every quote is
				// doubled, so the text can sit inside a quoted string literal.
				Activity.LogDatabaseActivity(Activity.ActivityType.Database.HL7ImportInsert, cdiMonitorCommand, commandBuilder.ToString().Replace("#", "'").Replace("'", "''"), encounter);

				hl7Command.CommandType=CommandType.Text;
				// The source row is archived in the same unit of work as the insert, so a row that
				// fails to load stays pending.
				hl7Command.CommandText="UPDATE CDI_Import SET ArchiveDate = " + hl7DbAccess.FormatDate(System.DateTime.Now.ToString()) + " WHERE RecID = " + dr["RecID"];
				hl7Command.ExecuteNonQuery();
				Activity.LogDatabaseActivity(Activity.ActivityType.Database.HL7ImportUpdate, cdiMonitorCommand, cdiMonitorCommand.CommandText.ToString(), encounter);

				// The CDI Monitor transaction commits first, and the HL7 commit follows it.
				cdiMonitorCommand.Transaction.Commit();
				oleDbCDIMonitorConnection.Close();

				hl7Command.Transaction.Commit();
				oleDbHL7Connection.Close();
			}
			catch (System.Exception ex)
			{
				// Both sides are rolled back and closed before the exception passes on to
				// ProcessImport, which logs and counts it.
				cdiMonitorCommand.Transaction.Rollback();
				oleDbCDIMonitorConnection.Close();
				
				hl7Command.Transaction.Rollback();
				oleDbHL7Connection.Close();
				throw(ex);
			}
		}
	}
}
