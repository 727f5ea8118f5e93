/*
 * Runs the CDI data import from a Windows Forms dialog. For each configured profile (admission,
 * billing or payment) it decides whether new data is due, launches the HP3Import.exe console
 * program, parses the XML that program prints, and writes each accepted row to the CDI table.
 * ProcessAllImports drives the loop and reports progress in the text box. ProcessImport writes
 * Profiles.xml, starts the child process and hands its output to LoadInputData, which reuses one
 * nested CdiMonitorImportRecord per import, calling LoadNode then Validate for each row.
 * LoadAdmissionDataRow, LoadBillingDataRow or LoadPaymentDataRow then writes the row in its own
 * transaction and stamps the import date column that the next run's freshness check reads.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;
using System.IO;
using Microsoft.CSharp;
using System.Data.OleDb;
using System.Xml;
using System.Text;
using System.Diagnostics;
using VELLETRA;
using VELLETRA.Data;
using VELLETRA.CDIMonitorObjects;
using VELLETRA.IO.FTP;
using VELLETRA.Products.HP3Import;
using VELLETRA.Security.Cryptography;

namespace CDIClient
{
	/// <summary>
	/// The fields hold the collaborators handed to the constructors and are used by the instance
	/// methods. ProcessImport and GetImportLogFilePath are static and take everything as
	/// parameters, so they never read these fields.
	/// </summary>
	public class frmImport : ChildFormBase
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button btnImport;
		private System.Windows.Forms.Button btnDone;
		private System.ComponentModel.Container components=null;
		private System.Windows.Forms.Label lblTitle;
		/// <summary>
		/// The profiles ProcessAllImports visits, in enumeration order. They are either passed in
		/// or built from parameters.ImportConfigurationXml.
		/// </summary>
		private Profiles profiles;
		/// <summary>
		/// Only the button handler's catch writes to errorLogFilePath. Per-profile failures and
		/// import summaries go to importLogFilePath instead.
		/// </summary>
		private string errorLogFilePath;
		private string importLogFilePath;
		private string applicationPath;
		private DatabaseAccess dbAccess;
		private Parameters parameters;
		/// <summary>
		/// Progress text that ProcessAllImports appends to, one status line per step.
		/// </summary>
		private System.Windows.Forms.RichTextBox richTextBox1;
		private CDIMonitorUser cdiMonitorUser;

		/// <summary>
		/// Initializes a new instance of the <see cref="frmImport"/> class.
		/// </summary>
		/// <param name="profiles">The profiles.</param>
		/// <param name="dbAccess">The db access.</param>
		/// <param name="applicationPath">The application path.</param>
		/// <param name="errorLogFilePath">The error log file path.</param>
		/// <param name="parameters">The parameters.</param>
		/// <param name="cdiMonitorUser">The cdi monitor user.</param>
		public frmImport(Profiles profiles,DatabaseAccess dbAccess,string applicationPath,string errorLogFilePath,Parameters parameters,CDIMonitorUser cdiMonitorUser)
		{
			InitializeComponent();
			// The import log path is derived from the application path, not passed in directly.
			this.importLogFilePath=GetImportLogFilePath(applicationPath);
			this.errorLogFilePath=errorLogFilePath;
			this.profiles=profiles;
			this.dbAccess=dbAccess;
			this.parameters=parameters;
			this.cdiMonitorUser=cdiMonitorUser;

		}
		
		/// <summary>
		/// Initializes a new instance of the <see cref="frmImport"/> class.
		/// </summary>
		/// <param name="dbAccess">The db access.</param>
		/// <param name="applicationPath">The application path.</param>
		/// <param name="errorLogFilePath">The error log file path.</param>
		/// <param name="parameters">The parameters.</param>
		/// <param name="cdiMonitorUser">The cdi monitor user.</param>
		public frmImport(DatabaseAccess dbAccess,string applicationPath,string errorLogFilePath,Parameters parameters,CDIMonitorUser cdiMonitorUser)
		{
			InitializeComponent();
			this.importLogFilePath=GetImportLogFilePath(applicationPath);
			this.errorLogFilePath=errorLogFilePath;
			this.dbAccess=dbAccess;
			this.parameters=parameters;
			this.cdiMonitorUser=cdiMonitorUser;
			this.applicationPath=applicationPath;

			// This runs last because GetImportProfilesXml reads this.parameters, which must
			// already be assigned.
			profiles=GetImportProfilesXml();
		}

		/// <summary>
		/// Gets the FTP file.
		/// </summary>
		/// <param name="ftpHost">The FTP host.</param>
		/// <param name="ftpFilePath">The FTP file path.</param>
		/// <param name="ftpUserName">Name of the FTP user.</param>
		/// <param name="ftpPassword">The FTP password.</param>
		/// <param name="tempFilePath">The temp file path.</param>
		/// <returns></returns>
		private static string GetFTPFile(string ftpHost,string ftpFilePath,string ftpUserName,string ftpPassword,string tempFilePath)
		{
			// Downloads one remote file into a fixed-name file under tempFilePath and returns that
			// local path. tempFilePath is concatenated as is, so it must end with a path
			// separator.
			string tempFile=tempFilePath+"HP3DataImportFTPTempFile.txt";
			FTPClient ftpClient;
			try
			{
				ftpClient=new FTPClient(ftpHost);
			}
			catch(Exception error)
			{
				// Rewrapping keeps only the message text, so callers see a plain Exception
				// whatever the client threw.
				throw new Exception(error.Message);
			}
		
			FileInfo tempFileInfo=new FileInfo(tempFile);

			// Delete tempFile if it already exists.
			if(tempFileInfo.Exists)
			{
				// A file left by an earlier download is removed first, so the returned path holds
				// only this transfer.
				tempFileInfo.Delete();
			}
			
			try
			{
				// Get the file.
				ftpClient.Login(ftpUserName, ftpPassword);
				ftpClient.Get(tempFile, ftpFilePath);
			}
			catch(Exception error)
			{
				throw new Exception(error.Message);
			}
			finally
			{
				// Quit runs whether login or Get failed or succeeded, closing the session before
				// any wrapped error reaches the caller.
				ftpClient.Quit();
			}
			
			// Return file path.
			return tempFile;
		}

		/// <summary>
		/// Gets the import log file path.
		/// </summary>
		/// <param name="applicationPath">The application path.</param>
		/// <returns></returns>
		public static string GetImportLogFilePath(string applicationPath)
		{
			// The name is appended with no separator, so "data\" yields "data\CDIImport.log" while
			// "data" yields "dataCDIImport.log".
			return string.Format("{0}CDIImport.log", applicationPath);
		}

		/// <summary>
		/// Processes the import.
		/// </summary>
		/// <param name="selectedProfile">The selected profile.</param>
		/// <param name="importLogFilePath">The import log file path.</param>
		/// <param name="dbAccess">The db access.</param>
		/// <param name="parameters">The parameters.</param>
		/// <param name="cdiMonitorUser">The cdi monitor user.</param>
		/// <returns></returns>
		/// <exception cref="Exception">Error creating XML file for consumption:  + error.Message</exception>
		public static string ProcessImport(Profile selectedProfile, string importLogFilePath, DatabaseAccess dbAccess,Parameters parameters, CDIMonitorUser cdiMonitorUser)
		{
			// Writes the stored configuration to Profiles.xml and runs HP3Import.exe for one
			// profile. It passes the program's standard output to LoadInputData and returns that
			// method's summary text. Failures while writing the XML, starting the process or
			// loading rows propagate to the caller.
			string returnString="";

			// Write profile file
			FileInfo profilesInfo;
			// The relative name resolves against the current working directory, which the child
			// process inherits because no WorkingDirectory is set.
			string profilesFile="Profiles.xml";
			XmlDocument profilesXml=new XmlDocument();
			profilesInfo=new FileInfo(profilesFile);
			
			try
			{
				if(profilesInfo.Exists)
				{
					// The file is deleted and rewritten so it always matches the current
					// configuration string.
					profilesInfo.Delete();
				}
				profilesXml.LoadXml(parameters.ImportConfigurationXml);
				profilesXml.Save(profilesFile);
			}
			catch(Exception error)
			{
				// Malformed configuration XML, or a failed save, stops the import before the child
				// process is started.
				throw new Exception("Error creating XML file for consumption: " + error.Message);
			}

			// Call the import module.
			StringBuilder commandline=new StringBuilder(100);
			// The profile name is quoted, with any embedded quote escaped as a backslash-quote.
			// For profile Billing the full line is "Billing" followed by "False", three empty
			// strings, "False" and five more empty strings, eleven arguments in all.
			commandline.Append("\""+(selectedProfile.ProfileName+"").Replace("\"", "\\\"")+"\" ");
			commandline.Append("\"False\" ");     // Display Results
			commandline.Append("\"\" ");		  // FTP Host
			commandline.Append("\"\" ");		  // FTP File Path
			commandline.Append("\"\" ");		  // FTP UserName
			commandline.Append("\"False\" ");
			commandline.Append("\"\" ");			  // File Path
			commandline.Append("\"\" ");
			commandline.Append("\"\" ");
			commandline.Append("\"\" ");
			commandline.Append("\"\" ");

			ProcessStartInfo psi=new ProcessStartInfo("HP3Import.exe",commandline.ToString());
			// Standard output can only be read back when it is redirected and the shell is
			// bypassed. CreateNoWindow keeps a console from appearing.
			psi.RedirectStandardOutput=true;
			psi.UseShellExecute=false;
			psi.CreateNoWindow=true;
			Process proc=Process.Start(psi);
			// ReadToEnd returns only after the child closes its output, so the whole XML document
			// is in hand before it is parsed.
			string inputData=proc.StandardOutput.ReadToEnd();	
			returnString=LoadInputData(inputData, selectedProfile, importLogFilePath, dbAccess, parameters, cdiMonitorUser);
			
			// Clean up file.
			try
			{
				// Cleanup is reached only when LoadInputData returns. After a failure the file
				// stays until the next call deletes it at the start.
				profilesInfo=new FileInfo(profilesFile);
				if(profilesInfo.Exists)
				{
					profilesInfo.Delete();
				}
			}
			catch
			{
				// Do not really care if the file was not deleted.
			}

			return returnString;
		}

		/// <summary>
		/// Processes all imports.
		/// </summary>
		public void ProcessAllImports()
		{
            // An empty profile list gives a single message and no database work.
            if (profiles.Count <= 0)
            {
                richTextBox1.Text = "\n\nThere are no import profiles defined.";
                return;
            }

            string lastupdate = "";
            string lastupdatefile ;
            Boolean process = true;
            int profilecount = 0;

			try
			{
				// Loop through all the profiles.
				foreach(Profile profile in profiles)
				{					
					// These are reset for each profile so a path, date or skip decision from the
					// previous profile does not carry over.
					lastupdatefile = "";
					process = true;
					lastupdate = "";

					// NEW is skipped silently. Each known type is skipped when its enable flag is
					// off; otherwise it reads the latest import date its writer stamped. Any other
					// name is logged and skipped.
					switch (profile.ProfileName.Trim().ToUpper())
					{
						case "NEW":
							continue;

						case "ADMISSION":
							// The negation binds before the comparison, so this skips the profile
							// when the indicator is false.
							if(!parameters.AdmissionImportEnabledIndicator==true)
								continue;
							profilecount++;
							// The maximum ImportDate is what LoadAdmissionDataRow stamps. An empty
							// result is replaced by 1/1/1900, so the comparison below always has a
							// date.
							lastupdate=dbAccess.ExecuteScalar("SELECT Max(ImportDate) FROM CDI");
							if(lastupdate=="")
								lastupdate=String.Format("1/1/1900");
							break;
						case "BILLING":
							if(!parameters.BillingImportEnabledIndicator==true)
								continue;
							profilecount++;
							lastupdate=dbAccess.ExecuteScalar("SELECT Max(BillingImportDate) FROM CDI");
							if(lastupdate=="")
								lastupdate=String.Format("1/1/1900");
							break;
						case "PAYMENT":
							if(!parameters.PaymentImportEnabledIndicator==true)
								continue;
							profilecount++;
							lastupdate=dbAccess.ExecuteScalar("SELECT Max(PaymentImportDate) FROM CDI");
							if(lastupdate=="")
								lastupdate=String.Format("1/1/1900");
							break;

						default:
							ErrorLog.LogError(importLogFilePath,"CDI Monitor", "Unknown profile: \"" + profile.ProfileName + "\".  Import file: \"" + importLogFilePath + "\".", cdiMonitorUser.UserName );
							continue;
					}
					// Check for new data to import.  Get the filename from network path if present.
					richTextBox1.Text=richTextBox1.Text+"\n\nChecking for " + profile.ProfileName + " import data...";
					// Only network-file profiles are gated by date. A profile without a network
					// file is imported on every run.
					if(profile.NetworkFileIndicator==true)
					{
                        lastupdatefile = profile.NetworkFilePath;
						FileInfo localfile=new FileInfo(lastupdatefile);
						string FileDate;
						FileDate=localfile.LastWriteTime.ToString();
                        // Both values go through Convert.ToDateTime in the current culture. If the
                        // last import was at 10:00 and the file was written at 09:00, the import
                        // is skipped; if the file was written at 11:00, it runs.
                        if (Convert.ToDateTime(lastupdate) >= Convert.ToDateTime(FileDate))
                            process = false;
					}
					
					if(process==true)
					{
						// Run import for special File Stream data.
						try
						{
							string scalar="";
							richTextBox1.Text=richTextBox1.Text+"\nImporting " + profile.ProfileName + " data...";
							// Errors are caught per profile here, so one failing profile still
							// lets the remaining ones run.
							scalar=CDIClient.frmImport.ProcessImport(profile, importLogFilePath, dbAccess, parameters, cdiMonitorUser);
							richTextBox1.Text=richTextBox1.Text+"\n" + scalar + profile.ProfileName + " import complete.";
						}
						catch(Exception error)
						{
							ErrorLog.LogError(importLogFilePath,"CDI Monitor", "The following error occured while running the auto import for profile \"" + profile.ProfileName + "\": " + error.Message, cdiMonitorUser.UserName );
							MessageBox.Show("An error occured while running the auto import for profile \"" + profile.ProfileName + "\".\nThe system will continue to function but it failed to import any \"" + profile.ProfileName + "\" data.  Please contact Zorvan Systems to resolve the issue.", "CDI Monitor Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
							richTextBox1.Text=richTextBox1.Text+"\n" + profile.ProfileName + " import failed.";
						}
					}
					else
					{
						richTextBox1.Text=richTextBox1.Text+"\nNo recent " + profile.ProfileName + " data for import found.";
					}
				}
			}
			catch(Exception error)
			{
				// This is reached only by failures outside the per-profile try, such as the date
				// query or the file timestamp. Those failures end the loop, so later profiles do
				// not run.
				ErrorLog.LogError(importLogFilePath,"CDI Monitor", "The following error occured while running the auto import: " + error.Message, cdiMonitorUser.UserName );
				MessageBox.Show("An error occured while running the auto import.  The system will continue to function but it failed to import any data.  Please contact Zorvan Systems to resolve the issue.", "CDI Monitor Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Loads the input data.
		/// </summary>
		/// <param name="inputData">The input data.</param>
		/// <param name="selectedProfile">The selected profile.</param>
		/// <param name="importLogFilePath">The import log file path.</param>
		/// <param name="dbAccess">The db access.</param>
		/// <param name="parameters">The parameters.</param>
		/// <param name="cdiMonitorUser">The cdi monitor user.</param>
		/// <returns></returns>
		private static string LoadInputData(string inputData, Profile selectedProfile, string importLogFilePath, DatabaseAccess dbAccess,Parameters parameters,CDIMonitorUser cdiMonitorUser)
		{
			// Parses the HP3Importer XML, logs its data errors, then loads, validates and writes
			// each DataRow through one reused record object. It appends a summary block to the
			// import log and returns the same figures as text. It throws before logging anything
			// if the child reported an application error.
			string importData="";
			CdiMonitorImportRecord cdiMonitorImportRecord=null;

			// Create XML document from import console application output.
			XmlDocument importXml=new XmlDocument();
			// Output that is not well-formed XML throws here, before the log is opened, and
			// ProcessAllImports reports it as a failed profile.
			importXml.LoadXml(inputData);
			XmlNode root=importXml.SelectSingleNode("HP3Importer");
			
			// Look for Application errors and throw error if found.
			XmlNodeList applicationErrorList=root.SelectNodes("ApplicationError");
			// Any ApplicationError aborts the whole profile. Their messages are joined, each
			// followed by a period and two spaces, and thrown.
			if(applicationErrorList.Count>0)
			{
				StringBuilder errors=new StringBuilder();
				foreach(XmlNode applicationErrorNode in applicationErrorList)
				{
					errors.Append(applicationErrorNode["Message"].InnerText + ".  ");
				}
				throw new Exception("The following error/s occurred in the HP3Import console application: " + errors.ToString());
			}

			// Create log file.
			StreamWriter importLog=new StreamWriter(importLogFilePath,true);
			importLog.WriteLine("**************************************************");
			importLog.WriteLine("CDI Monitor Data Import");
			importLog.WriteLine("Import Date: " + System.DateTime.Now.ToString());
			importLog.WriteLine("Import Profile: " + selectedProfile.ProfileName);
			importLog.WriteLine("**************************************************");
			importLog.WriteLine();

			// Counters for summary information.
			int rowsInSource=0;
			int rowCount=0;
			int dataErrorCount=0;
			int errorCount=0;
			int importRowCount=0;

			// Declare CDI_Monitor_Import class based on type.
			XmlNodeList dataErrors=root.SelectNodes("DataError");			
			XmlNodeList dataRows=root.SelectNodes("DataRow");					
			// For example, 10 DataRow and 2 DataError elements give 12 source rows.
			rowsInSource=dataRows.Count + dataErrors.Count;
			
			// Log exceptions thrown by VELLETRA common lib.
			if(dataErrors.Count>0)
			{
				importLog.WriteLine("Data error messages from HP3Importer.");
				foreach(XmlNode dataError in dataErrors)
				{
					// Update counters.
					errorCount++;
					dataErrorCount++;

					// Write errors out for this row.
					importLog.Write("Data Error: " + dataError["Message"].InnerText);
					// A Data value equal to exactly that placeholder text is logged as Blank Row.
					importLog.WriteLine("  Original Data: " + (dataError["Data"].InnerText=="Original Data: \t" ? "Blank Row" : dataError["Data"].InnerText));
				}

				// Blank line.
				importLog.WriteLine();
			}

			// One record object is created per import and reused for every row; LoadNode clears
			// its lists each time. An unrecognized profile leaves it null, but the loop's default
			// case throws before using it.
			switch(selectedProfile.ProfileName.Trim().ToUpper())
			{
				case "ADMISSION":
					cdiMonitorImportRecord=new CdiMonitorImportRecord(CdiMonitorImportRecord.CdiMonitorImportType.Admission, dbAccess, parameters.DRG, parameters);
					break;
				case "BILLING":
					cdiMonitorImportRecord=new CdiMonitorImportRecord(CdiMonitorImportRecord.CdiMonitorImportType.Billing, dbAccess, parameters.DRG, parameters);
					break;
				case "PAYMENT":
					cdiMonitorImportRecord=new CdiMonitorImportRecord(CdiMonitorImportRecord.CdiMonitorImportType.Payment, dbAccess, parameters.DRG, parameters);
					break;
			}
			
			// Loop through the input.
			foreach(XmlNode row in dataRows)
			{
				try
				{
					switch (selectedProfile.ProfileName.Trim().ToUpper())
					{
						case "ADMISSION":
							// Admission rows whose encounter already exists are counted as
							// duplicates and skipped without validation or a log line. They add to
							// errorCount but not to dataErrorCount.
							cdiMonitorImportRecord.LoadNode(row);
							if(!cdiMonitorImportRecord.EncounterExistsInDatabase)
							{
								if(cdiMonitorImportRecord.Validate())
								{
									// Load the file into the database.
									LoadAdmissionDataRow(row, dbAccess, parameters, cdiMonitorUser, cdiMonitorImportRecord);
									importRowCount++;
								}
								else
								{
									importLog.Write("Validation error(s) for encounter " + cdiMonitorImportRecord.Encounter + ".");
									foreach (string error in cdiMonitorImportRecord.ErrorList)
									{
										errorCount++;
										importLog.Write("  Validation Error: " + error);
									}
									// Blankness is tested on InnerText but InnerXml is logged, so
									// the element tags appear in the log.
									importLog.WriteLine("  Original Data: " + (row.InnerText=="" ? "Blank Row" : row.InnerXml));

									// Update counts.
									dataErrorCount++;
								}
							}
							else
							{
								// Count duplicates.
								rowCount++;

								// Count the erorrs.
								errorCount++;
							}
							break;
						case "BILLING":
							// Billing and payment update existing rows, so they go straight to
							// Validate, which rejects encounters not yet in the database.
							cdiMonitorImportRecord.LoadNode(row);
							if(cdiMonitorImportRecord.Validate())
							{
								// Load the file into the database.
								LoadBillingDataRow(row, dbAccess, parameters, cdiMonitorUser, cdiMonitorImportRecord);
								importRowCount++;
							}
							else
							{
								importLog.Write("Validation error(s) for encounter " + cdiMonitorImportRecord.Encounter + ".");
								foreach (string error in cdiMonitorImportRecord.ErrorList)
								{
									errorCount++;
									importLog.Write("Validation Error: " + error);
								}
								importLog.WriteLine("Original Data: " + (row.InnerText=="" ? "Blank Row" : row.InnerXml));

								// Update counts.
								dataErrorCount++;
							}
							break;
						case "PAYMENT":
							cdiMonitorImportRecord.LoadNode(row);
							if(cdiMonitorImportRecord.Validate())
							{
								// Load the file into the database.
								LoadPaymentDataRow(row, dbAccess, parameters, cdiMonitorUser, cdiMonitorImportRecord);
								importRowCount++;
							}
							else
							{
								importLog.Write("Validation error(s) for encounter " + cdiMonitorImportRecord.Encounter + ".");
								foreach (string error in cdiMonitorImportRecord.ErrorList)
								{
									errorCount++;
									importLog.Write("  Validation Error: " + error);
								}
								importLog.WriteLine("Original Data: " + (row.InnerText=="" ? "Blank Row" : row.InnerXml));

								// Update counts.
								dataErrorCount++;
							}
							break;

						default:
							throw new Exception("The profile name \"" + selectedProfile.ProfileName + "\" is not recognized.");
					}
				}
				catch(Exception error)
				{
					// An exception from LoadNode, a row writer or an unknown profile counts the
					// row once in dataErrorCount and adds nothing to errorCount.
					dataErrorCount++;
					importLog.Write("Data Error: " + error.Message);
					importLog.WriteLine("  Original Data: " + (row.InnerText=="" ? "Blank Row" : row.InnerXml));
				}
			}			


			// Import completed successfully.
			importLog.WriteLine("Import Completed Successfully");
			// The totals are written even when every row failed. The same figures are returned for
			// the progress box.
			importLog.WriteLine("Total Rows In Source File : " + rowsInSource.ToString());
			importLog.WriteLine("Total Rows Imported       : " + importRowCount.ToString() );
			importLog.WriteLine("Total Duplicate Rows      : " + rowCount.ToString());
			importLog.WriteLine("Total Rows with Errors    : " + dataErrorCount.ToString() + " (Not including duplicate rows)");
			importLog.WriteLine("Total Errors              : " + errorCount.ToString());
			importLog.WriteLine();
			importLog.Close();

			// Create return string.
			importData="Import Profile: "+selectedProfile.ProfileName+"\r\nImport Date: "+System.DateTime.Now.ToString()+"\r\n\r\nTotal Rows in Source File: "+rowsInSource.ToString()+"\r\nTotal Rows Imported      : "+importRowCount.ToString()+"\r\nTotal Duplicate Rows     : "+rowCount.ToString()+"\r\nTotal Rows with Errors   : "+dataErrorCount.ToString()+" (Not including duplicate rows)\r\nTotal Errors             : "+errorCount.ToString()+"\r\n\r\n";
			// This closes dbAccess's own connection, which the lookups used. The row writers
			// opened and closed separate connections of their own.
			dbAccess.CloseConnection();
			return importData;
		}
		
		/// <summary>
		/// Loads the admission data row.
		/// </summary>
		/// <param name="node">The node.</param>
		/// <param name="dbAccess">The db access.</param>
		/// <param name="parameters">The parameters.</param>
		/// <param name="cdiMonitorUser">The cdi monitor user.</param>
		/// <param name="importRec">The import rec.</param>
		private static void LoadAdmissionDataRow(XmlNode node, DatabaseAccess dbAccess, Parameters parameters, CDIMonitorUser cdiMonitorUser, CdiMonitorImportRecord importRec)
		{
			// Opens a dedicated connection and transaction so the insert and the identity query
			// run together and roll back as one.
			OleDbConnection connection=new OleDbConnection(dbAccess.ConnectionString);
			connection.Open();
			OleDbCommand dbCommand=new OleDbCommand();
			dbCommand.Connection=connection;
			OleDbTransaction transaction=dbCommand.Connection.BeginTransaction();
			dbCommand.Transaction=transaction;
			
			try
			{
				// Create insert statement to add record to CDI table.
				StringBuilder insert=new StringBuilder(150);
				insert.Append("INSERT INTO CDI (MedicalRecordNumber, Encounter, Admitted, PatientLastName");
				// Each optional column is named here under the same flag that appends its value
				// below, keeping names and values aligned. With only a physician provided, the
				// columns are MedicalRecordNumber, Encounter, Admitted, PatientLastName,
				// PhysicianRecID and ImportDate.
				if(importRec.PhysicianIsProvided)
				{
					insert.Append(", PhysicianRecID");
				}
				if(importRec.PatientCareUnitIsProvided)
				{
					insert.Append(", PatientCareUnitRecID");
				}
				if(importRec.FacilityIsProvided)
				{
					insert.Append(", FacilityRecID" );
				}
				if(importRec.InsuranceIsProvided)
				{
					insert.Append(", InsuranceRecID");
				}
				insert.Append(", ImportDate) VALUES (");
				// Text values have single quotes doubled so they stay inside their SQL string
				// literals.
				insert.Append("'" + importRec.MedicalRecordNumber.Replace("'", "''") + "', ");
				insert.Append("'" + importRec.Encounter.Replace("'", "''") + "', ");
				insert.Append(dbAccess.FormatDate(importRec.AdmissionDate) + ", ");
				insert.Append("'" + importRec.PatientName.Replace("'", "''") + "', ");
				if(importRec.PhysicianIsProvided)
				{
					insert.Append(importRec.PhysicianId.ToString() + ", ");
				}
				if(importRec.PatientCareUnitIsProvided)
				{
					insert.Append(importRec.PatientCareUnitId.ToString() + ", ");
				}
				if(importRec.FacilityIsProvided)
				{
					insert.Append(importRec.FacilityId.ToString() + ", ");
				}
				if(importRec.InsuranceIsProvided)
				{
					insert.Append(importRec.InsuranceId.ToString() + ", ");
				}
				// Access takes #...# date literals. Other databases get a quoted string in the
				// current culture's date format.
				if(dbAccess.GetDatabaseType() == DatabaseType.Access)
				{
					insert.Append("#" + System.DateTime.Now.ToString() + "#");
				}
				else
				{
					insert.Append("'" + System.DateTime.Now.ToString() + "'");
				}
				insert.Append(")");
				
				// Execute the insert.
				dbCommand.CommandType=System.Data.CommandType.Text;
				dbCommand.CommandText=insert.ToString();
				dbCommand.ExecuteNonQuery();
				
				// Get the newly inserted recID.
				dbCommand.CommandText="SELECT @@IDENTITY";
				string recID=dbCommand.ExecuteScalar().ToString();
				
				// Decrypt client ID.
				Decryptor descryptor=new Decryptor();
				// Value1 of that Params row is decrypted and appended as HP3ClientID to the
				// statement built next.
				string hp3ClientID=descryptor.Decrypt(dbAccess.ExecuteScalar("Select Value1 FROM Params WHERE ParameterName = 'VELLETRA_ClientID'"));
				
				// Create insert statement to add record to CDI table.
				insert=new StringBuilder(150);
				// This second statement repeats the row with its new RecID and HP3ClientID and is
				// passed to the activity log. Optional columns here are gated by the IsValid
				// flags, except insurance, which still uses InsuranceIsProvided.
				insert.Append("INSERT INTO CDI (RecID, MedicalRecordNumber, Encounter, Admitted, PatientLastName");
				if(importRec.PhysicianIsValid)
				{
					insert.Append(", PhysicianRecID");
				}
				if(importRec.PatientCareUnitIsValid)
				{
					insert.Append(", PatientCareUnitRecID");
				}
				if(importRec.FacilityIsValid)
				{
					insert.Append(", FacilityRecID" );
				}
				if(importRec.InsuranceIsProvided)
				{
					insert.Append(", InsuranceRecID");
				}

				insert.Append(", ImportDate, HP3ClientID) VALUES (");
				insert.Append(recID);
				insert.Append(", '" + importRec.MedicalRecordNumber.Replace("'", "''") + "', ");
				insert.Append("'" + importRec.Encounter.Replace("'", "''") + "', ");
				insert.Append(dbAccess.FormatDate(importRec.AdmissionDate) + ", ");
				insert.Append("'" + importRec.PatientName.Replace("'", "''") + "', ");
				if(importRec.PhysicianIsValid)
				{
					insert.Append(importRec.PhysicianId.ToString() + ", ");
				}
				if(importRec.PatientCareUnitIsValid)
				{
					insert.Append(importRec.PatientCareUnitId.ToString() + ", ");
				}
				if(importRec.FacilityIsValid)
				{
					insert.Append(importRec.FacilityId.ToString() + ", ");
				}
				if(importRec.InsuranceIsProvided)
				{
					insert.Append(importRec.InsuranceId.ToString() + ", ");
				}
				if(dbAccess.GetDatabaseType() == DatabaseType.Access)
				{
					insert.Append("#" + System.DateTime.Now.ToString() + "#");
				}
				else
				{
					insert.Append("'" + System.DateTime.Now.ToString() + "'");
				}
				insert.Append(", " + hp3ClientID + ")");
				
				// Log the activity.
				Activity.LogDatabaseActivity(Activity.ActivityType.Database.DatabaseInsert, dbCommand, insert.ToString().Replace("#", "'").Replace("'","''"), importRec.Encounter.Replace("'","''"));
				// The commit comes after the activity log call, so a logging failure rolls the
				// insert back.
				transaction.Commit();
				connection.Close();
			}
			catch(Exception error)
			{
				// The rollback and close happen before the rethrow, which LoadInputData counts as
				// a row data error.
				transaction.Rollback();
				connection.Close();
				throw error;
			}
		}

		/// <summary>
		/// Loads the billing data row.
		/// </summary>
		/// <param name="node">The node.</param>
		/// <param name="dbAccess">The db access.</param>
		/// <param name="parameters">The parameters.</param>
		/// <param name="cdiMonitorUser">The cdi monitor user.</param>
		/// <param name="importRec">The import rec.</param>
		private static void LoadBillingDataRow(XmlNode node, DatabaseAccess dbAccess, Parameters parameters, CDIMonitorUser cdiMonitorUser, CdiMonitorImportRecord importRec)
		{
			// Updates the existing CDI rows for the encounter with whichever billing fields passed
			// checks, inside a dedicated transaction. The connection is closed in every case.
			OleDbCommand dbCommand=new OleDbCommand();
	
			dbCommand.Connection=new OleDbConnection(dbAccess.ConnectionString);
			dbCommand.Connection.Open();
			OleDbTransaction transaction=dbCommand.Connection.BeginTransaction();
			dbCommand.Transaction=transaction;
			
			try
			{
				// Create update statement to update record in CDI table.
				string updateStatement="";
				StringBuilder update=new StringBuilder(150);
				
				// Each field is written only when provided and valid. Every clause ends in a comma
				// and the import-date clause added last has none, so the SET list is always well
				// formed.
				if(importRec.FinalDrgIsProvided & importRec.FinalDrgIsValid)
				{
					updateStatement = updateStatement + " DRGFinal = '" + importRec.FinalDrg.Replace("'", "''") + "',";
				}
				if(importRec.FinalSeverityIsProvided & importRec.FinalSeverityIsValid)
				{
					updateStatement = updateStatement + " Level_Final = " + importRec.FinalSeverity + ",";
				}
				// The relative weight is only non-zero for a valid final DRG, so this single flag
				// covers both conditions.
				if(importRec.RelativeWeightFinalIsValid)
				{
					updateStatement = updateStatement + " RW_Final=" + importRec.RelativeWeightFinal.ToString() + ",";
				}
				if(importRec.DischargeDateIsProvided & importRec.DischargeDateIsValid)
				{
					updateStatement = updateStatement + " Discharged = " + dbAccess.FormatDate(importRec.DischargeDate) +",";
				}
				if(importRec.CoderIsValid)
				{
					updateStatement = updateStatement + " CoderRecId = " + importRec.CoderId + ",";
				}
				// With nothing to change, no statement runs and BillingImportDate stays as it was
				// for that encounter.
				if(updateStatement != "")
				{
					if(dbAccess.GetDatabaseType() == DatabaseType.Access)
					{
						// The resulting text looks like "UPDATE CDI SET  DRGFinal = '011',
						// Level_Final = 2, BillingImportDate = #...# WHERE Encounter = '...'".
						updateStatement = updateStatement + " BillingImportDate = #" + System.DateTime.Now + "#";
					}
					else
					{
						updateStatement = updateStatement + " BillingImportDate = '" + System.DateTime.Now + "'";
					}
					// The WHERE clause matches on Encounter alone, so every CDI row with this
					// encounter is updated.
					update.Append("UPDATE CDI SET " + updateStatement + " WHERE Encounter = '" + importRec.Encounter.Replace("'", "''") + "'");

					dbCommand.CommandType=System.Data.CommandType.Text;
					dbCommand.CommandText=update.ToString();
					dbCommand.ExecuteNonQuery();

					// Log the activity.
					Activity.LogDatabaseActivity(Activity.ActivityType.Database.DatabaseUpdate, dbCommand, update.ToString().Replace("#", "'").Replace("'","''"), importRec.Encounter.Replace("'","''"));
					// The commit follows the activity log call, so a logging failure rolls the
					// update back.
					transaction.Commit();
				}
			}
			catch(Exception error)
			{
				transaction.Rollback();
				throw error;
			}
			finally
			{
				// The connection is closed whether the update committed, rolled back or never ran.
				dbCommand.Connection.Close();
			}
		}

		/// <summary>
		/// Loads the payment data row.
		/// </summary>
		/// <param name="node">The node.</param>
		/// <param name="dbAccess">The db access.</param>
		/// <param name="parameters">The parameters.</param>
		/// <param name="cdiMonitorUser">The cdi monitor user.</param>
		/// <param name="importRec">The import rec.</param>
		private static void LoadPaymentDataRow(XmlNode node, DatabaseAccess dbAccess, Parameters parameters, CDIMonitorUser cdiMonitorUser, CdiMonitorImportRecord importRec)
		{
			// Works like LoadBillingDataRow for the payment fields and stamps PaymentImportDate,
			// which ProcessAllImports reads for the PAYMENT profile.
			OleDbConnection connection=new OleDbConnection(dbAccess.ConnectionString);
			connection.Open();
			OleDbCommand dbCommand=new OleDbCommand();
			dbCommand.Connection=connection;
			OleDbTransaction transaction=dbCommand.Connection.BeginTransaction();
			dbCommand.Transaction=transaction;

			try
			{
				// Create update statement to update record in CDI table.
				string updateStatement="";
				StringBuilder update=new StringBuilder(150);
				
				// A field is written only when it is both provided and valid; otherwise the stored
				// value is left untouched.
				if(importRec.ReimbursedDrgIsProvided & importRec.ReimbursedDrgIsValid)
				{
					updateStatement = updateStatement + " DRGPayment = '" + importRec.ReimbursedDrg.Replace("'", "''") + "',";
				}
				if(importRec.ReimbursedSeverityIsProvided & importRec.ReimbursedSeverityIsValid)
				{
					updateStatement = updateStatement + " Level_Payment = " + importRec.ReimbursedSeverity + ",";
				}
				if(importRec.PaymentDateIsProvided & importRec.PaymentDateIsValid)
				{
					updateStatement = updateStatement + " PaymentDate = " + dbAccess.FormatDate(importRec.PaymentDate) + ",";
				}
				if(importRec.PaymentAmountIsProvided & importRec.PaymentAmountIsValid)
				{
					// The decimal is formatted as it is, so it keeps full precision, with the
					// invariant culture's decimal point.
					decimal amount=importRec.PaymentAmount;
					updateStatement = updateStatement + " PaymentAmount = " + amount.ToString(System.Globalization.CultureInfo.InvariantCulture) + ",";
				}
				
				// With nothing to change, no statement runs and PaymentImportDate is not stamped.
				if(updateStatement != "")
				{
					if(dbAccess.GetDatabaseType() == DatabaseType.Access)
					{
						updateStatement = updateStatement + " PaymentImportDate = #" + System.DateTime.Now + "#";
					}
					else
					{
						updateStatement = updateStatement + " PaymentImportDate = '" + System.DateTime.Now + "'";
					}
					update.Append("UPDATE CDI SET " + updateStatement + " WHERE Encounter = '" + importRec.Encounter.Replace("'", "''") + "'");

					dbCommand.CommandType=System.Data.CommandType.Text;
					dbCommand.CommandText=update.ToString();
					dbCommand.ExecuteNonQuery();

					// Log the activity.
					Activity.LogDatabaseActivity(Activity.ActivityType.Database.DatabaseUpdate, dbCommand, update.ToString().Replace("#", "'").Replace("'","''"), importRec.Encounter.Replace("'","''"));
					// The commit follows the activity log call, so a logging failure rolls the
					// update back.
					transaction.Commit();
				}
			}
			catch(Exception error)
			{
				transaction.Rollback();
				throw error;
			}
			finally
			{
				connection.Close();
			}
		}

		/// <summary>
		/// Gets the import profiles from the import configuration XML.
		/// </summary>
		/// <returns></returns>
		public Profiles GetImportProfilesXml()
		{
			// Builds the profile list that the second constructor stores.
			Profiles returnProfiles=new Profiles();
			XmlDataDocument xml=new XmlDataDocument();
			
			// No profile saved yet: an empty list, so ProcessAllImports says there are none.
			if(parameters.ImportConfigurationXml.Trim()=="")
				return returnProfiles;
			// Malformed configuration XML throws here, and therefore from the constructor.
			xml.LoadXml(parameters.ImportConfigurationXml);
			// The absolute path requires Profiles to be the document's root element.
			XmlNode profilesNode=xml.SelectSingleNode("/Profiles");
			
			returnProfiles=new Profiles(profilesNode);
			return returnProfiles;
		}

		/// <summary>
		/// Btns the done_ click.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		private void btnDone_Click(object sender, System.EventArgs e)
		{
			// Setting DialogResult closes the form when it is shown modally. The button reads
			// Cancel until an import has run.
			this.DialogResult=DialogResult.OK;
		}

		/// <summary>
		/// Btns the import_ click.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		private void btnImport_Click(object sender, System.EventArgs e)
		{
			try
			{
				ProcessAllImports();
				// The button is relabelled only after ProcessAllImports returns, so its text shows
				// that an import ran.
				this.btnDone.Text="Done";
			}
			catch(Exception error)
			{
				// The catch restores the cursor, closes the shared connection, logs to the error
				// log rather than the import log, and closes the dialog.
				this.Cursor=Cursors.Default;
				dbAccess.CloseConnection();
				ErrorLog.LogError(errorLogFilePath,"CDI Monitor", "The following error occurred while running the CDI Monitor import utility: " + error.Message, cdiMonitorUser.UserName );
				MessageBox.Show("An error occurred while running the CDI Monitor Import.  Please contact Zorvan Systems to resolve your issue.", "CDI Monitor Import Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				this.DialogResult=DialogResult.OK;
			}
			
		}

		/// <summary>
		/// Initializes the component.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmImport));
			this.btnImport = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.btnDone = new System.Windows.Forms.Button();
			this.lblTitle = new System.Windows.Forms.Label();
			this.richTextBox1 = new System.Windows.Forms.RichTextBox();
			this.SuspendLayout();
			// 
			// btnImport
			// 
			this.btnImport.Location = new System.Drawing.Point(88, 64);
			this.btnImport.Name = "btnImport";
			this.btnImport.Size = new System.Drawing.Size(112, 23);
			this.btnImport.TabIndex = 1;
			this.btnImport.Text = "Import Data";
			this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 40);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(400, 16);
			this.label1.TabIndex = 2;
			this.label1.Text = "To import data click the \'Import Data\' button.";
			// 
			// btnDone
			// 
			this.btnDone.Location = new System.Drawing.Point(224, 64);
			this.btnDone.Name = "btnDone";
			this.btnDone.Size = new System.Drawing.Size(112, 23);
			this.btnDone.TabIndex = 4;
			this.btnDone.Text = "Cancel";
			this.btnDone.Click += new System.EventHandler(this.btnDone_Click);
			// 
			// lblTitle
			// 
			this.lblTitle.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblTitle.Location = new System.Drawing.Point(16, 8);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(400, 23);
			this.lblTitle.TabIndex = 5;
			this.lblTitle.Text = "CDI Monitor Data Import";
			// 
			// richTextBox1
			// 
			this.richTextBox1.Location = new System.Drawing.Point(8, 96);
			this.richTextBox1.Name = "richTextBox1";
			this.richTextBox1.Size = new System.Drawing.Size(416, 224);
			this.richTextBox1.TabIndex = 6;
			this.richTextBox1.Text = "";
			// 
			// frmImport
			// 
			this.AcceptButton = this.btnImport;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(432, 341);
			this.Controls.Add(this.richTextBox1);
			this.Controls.Add(this.lblTitle);
			this.Controls.Add(this.btnDone);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.btnImport);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MaximumSize = new System.Drawing.Size(440, 368);
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(440, 368);
			this.Name = "frmImport";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "CDI Monitor Data Import";
			this.ResumeLayout(false);

		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Disposes the designer container only on an explicit dispose, then lets the base form
			// release its own resources.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Summary description for CdiMonitorImportRecord.
		/// </summary>
		public class CdiMonitorImportRecord
		{
			#region "Declarations"
			/// <summary>
			/// Most imported values carry a pair of flags. IsProvided means the element held text;
			/// IsValid means the text parsed, or its key was found in the database. Validators and
			/// writers check these flags before using a value.
			/// </summary>
			private bool medicalRecordNumberIsProvided;
			/// <summary>
			/// This is only set when the row has an encounter; SetInsuranceInfo and the duplicate
			/// and existence checks read it.
			/// </summary>
			private bool encounterExistsInDatabase;
			private bool encounterIsProvided;
			private bool admissionDateIsProvided;
			private bool admissionDateIsValid;
			private bool dischargeDateIsProvided;
			private bool dischargeDateIsValid;
			private bool paymentDateIsProvided;
			private bool paymentDateIsValid;
			private bool finalDrgIsProvided;
			private bool finalDrgIsValid;
			private bool finalDrgExistsInDatabase;
			private bool reimbursedDrgIsProvided;
			private bool reimbursedDrgIsValid;
			private int insuranceId;
			private bool insuranceIsProvided;
			private bool insuranceIsMedicare;
			private bool insuranceIsValid;
			private int finalSeverity;
			private bool finalSeverityIsProvided;
			private bool finalSeverityIsValid;
			private int reimbursedSeverity;
			private bool reimbursedSeverityIsProvided;
			private bool reimbursedSeverityIsValid;
			private int coderId;
			private bool coderIsProvided;
			private bool coderIsValid;
			private decimal paymentAmount;
			private bool paymentAmountIsProvided;
			private bool paymentAmountIsValid;
			private double relativeWeightFinal;
			private bool relativeWeightFinalIsValid;
			private double relativeWeightReimbursed;
			private bool relativeWeightReimbursedIsValid;
			private bool patientNameIsProvided;
			private int physicianId;
			private bool physicianIsProvided;
			private bool physicianIsValid;
			private int patientCareUnitId;
			private bool patientCareUnitIsProvided;
			private bool patientCareUnitIsValid;
			private int facilityId;
			private bool facilityIsProvided;
			private bool facilityIsValid;
			/// <summary>
			/// Chooses which validator Validate runs.
			/// </summary>
			private CdiMonitorImportType importType;
			/// <summary>
			/// Selects the branch IsValidDrg uses and the wording of DRG error messages.
			/// </summary>
			private DRGType drgType;
			private XmlNode importNode;
			private DatabaseAccess dbAccess;
			/// <summary>
			/// Validate throws unless the last LoadNode call completed SetItemValues.
			/// </summary>
			private bool nodeLoaded;
			private Parameters parameters;

            public string MedicalRecordNumber
            {
                get{return medicalRecordNumber;}
            }
            public bool MedicalRecordNumberIsProvided
            {
                get{return medicalRecordNumberIsProvided;}
            }
            public string Encounter
            {
                get{return encounter;}
            }
            public bool EncounterIsProvided
            {
                get{return encounterIsProvided;}
            }
            public bool EncounterExistsInDatabase
            {
                get{return encounterExistsInDatabase;}
            }
            public string FinalDrg
            {
                get{return finalDrg;}
            }
            public bool FinalDrgIsValid
            {
                get{return finalDrgIsValid;}
            }
            public bool FinalDrgIsProvided
            {
                get{return finalDrgIsProvided;}
            }
            public bool FinalDrgExistsInDatabase
            {
                get{return finalDrgExistsInDatabase;}
            }
            public string ReimbursedDrg
            {
                get{return reimbursedDrg;}
            }
            public bool ReimbursedDrgIsValid
            {
                get{return reimbursedDrgIsValid;}
            }
            public bool ReimbursedDrgIsProvided
            {
                get{return reimbursedDrgIsProvided;}
            }
            public DateTime AdmissionDate
            {
                get{return admissionDate;}
            }
            public bool AdmissionDateIsValid
            {
                get{return admissionDateIsValid;}
            }
            public bool AdmissionDateIsProvided
            {
                get{return admissionDateIsProvided;}
            }
            public DateTime DischargeDate
            {
                get{return dischargeDate;}
            }
            public bool DischargeDateIsValid
            {
                get{return dischargeDateIsValid;}
            }
            public bool DischargeDateIsProvided
            {
                get{return dischargeDateIsProvided;}
            }
            public DateTime PaymentDate
            {
                get{return paymentDate;}
            }
            public bool PaymentDateIsValid
            {
                get{return paymentDateIsValid;}
            }
            public bool PaymentDateIsProvided
            {
                get{return paymentDateIsProvided;}
            }
            public decimal PaymentAmount
            {
                get{return paymentAmount;}
            }
            public bool PaymentAmountIsValid
            {
                get{return paymentAmountIsValid;}
            }
            public bool PaymentAmountIsProvided
            {
                get{return paymentAmountIsProvided;}
            }
            public int CoderId
            {
                get{return coderId;}
            }
            public bool CoderIsProvided
            {
                get{return coderIsProvided;}
            }
            public bool CoderIsValid
            {
                get{return coderIsValid;}
            }
            public int InsuranceId
            {
                get{return insuranceId;}
            }
            public bool InsuranceIsProvided
            {
                get{return insuranceIsProvided;}
            }
            public bool InsuranceIsMedicare
            {
                get{return insuranceIsMedicare;}
            }
            public bool InsuranceIsValid
            {
                get{return insuranceIsValid;}
            }
            public int FinalSeverity
            {
                get{return finalSeverity;}
            }
            public bool FinalSeverityIsValid
            {
                get{return finalSeverityIsValid;}
            }
            public bool FinalSeverityIsProvided
            {
                get{return finalSeverityIsProvided;}
            }
            public int ReimbursedSeverity
            {
                get{return reimbursedSeverity;}
            }
            public bool ReimbursedSeverityIsValid
            {
                get{return reimbursedSeverityIsValid;}
            }
            public bool ReimbursedSeverityIsProvided
            {
                get{return reimbursedSeverityIsProvided;}
            }
            public double RelativeWeightFinal
            {
                get{return relativeWeightFinal;}
            }
            public bool RelativeWeightFinalIsValid
            {
                get{return relativeWeightFinalIsValid;}
            }
            public double RelativeWeightReimbursed
            {
                get{return relativeWeightReimbursed;}
            }
            public bool RelativeWeightReimbursedIsValid
            {
                get{return relativeWeightReimbursedIsValid;}
            }
            public string PatientName
            {
                get{return patientName;}
            }
            public bool PatientNameIsProvided
            {
                get{return patientNameIsProvided;}
            }
            public int PhysicianId
            {
                get{return physicianId;}
            }
            public bool PhysicianIsProvided
            {
                get{return physicianIsProvided;}
            }
            public bool PhysicianIsValid
            {
                get{return physicianIsValid;}
            }
            public int PatientCareUnitId
            {
                get{return patientCareUnitId;}
            }
            public bool PatientCareUnitIsProvided
            {
                get{return patientCareUnitIsProvided;}
            }
            public bool PatientCareUnitIsValid
            {
                get{return patientCareUnitIsValid;}
            }
            public int FacilityId
            {
                get{return facilityId;}
            }
            public bool FacilityIsProvided
            {
                get{return facilityIsProvided;}
            }
            public bool FacilityIsValid
            {
                get{return facilityIsValid;}
            }
			public DatabaseAccess DbAccess
			{
				get{return dbAccess;}
			}
			public ArrayList ErrorList
			{
				get{return errorList;}
			}
			
			public ArrayList MessageList
			{
				get{return messageList;}
			}

			// Containers for imported values.
			private string medicalRecordNumber="";
			private string encounter="";
			private string admissionDateString="";
			/// <summary>
			/// The admission date starts at MaxValue and the discharge and payment dates at
			/// MinValue. The lookups also return these values when they find nothing.
			/// </summary>
			private DateTime admissionDate=DateTime.MaxValue;
			private string dischargeDateString="";
			private DateTime dischargeDate=DateTime.MinValue;
			private string paymentDateString="";
			private DateTime paymentDate=DateTime.MinValue;
			private string finalDrg="";
			private string reimbursedDrg="";
			private string insuranceIdString="";
			private string finalSeverityString="";
			private string reimbursedSeverityString="";
			private string coderIdString="";
			private string paymentAmountString="";
			private string patientName="";
			private string physicianIdString="";
			private string patientCareUnitIdString="";
			private string facilityIdString="";
			
			// Validation Error List.
			private ArrayList errorList=new ArrayList();
			private ArrayList messageList=new ArrayList();
			#endregion

			#region "Constructors/Destructors"

			public CdiMonitorImportRecord(CdiMonitorImportType importType, DatabaseAccess dbAccessObject, DRGType drgType, Parameters parameters)
			{
				// Only stores the collaborators; no database work happens until LoadNode.
				this.dbAccess=dbAccessObject;
				this.importType=importType;
				this.drgType = drgType;
				this.parameters=parameters;
			}

			#endregion

			#region "Methods"

			/// <summary>
			/// Loads the node.
			/// </summary>
			/// <param name="node">The node.</param>
			public void LoadNode(XmlNode node)
			{
				// Resets the per-row state, reads each field from its child element, pads DRG
				// codes and runs SetItemValues. A missing element reads as empty. Most text is
				// trimmed, but the physician, patient care unit, facility and insurance IDs are
				// kept as read.
				nodeLoaded=false;
				importNode=node;
				this.errorList.Clear();
				this.messageList.Clear();

				// Load all import record values.
				encounter=(node["Encounter"]==null ? "": node["Encounter"].InnerText.Trim());
				medicalRecordNumber=(node["MedicalRecordNumber"]==null ? "": node["MedicalRecordNumber"].InnerText.Trim());
				admissionDateString=(node["AdmitDate"]==null ? "" : node["AdmitDate"].InnerText.Trim());
				dischargeDateString=(node["DischargeDate"]==null ? "" : node["DischargeDate"].InnerText.Trim());
				paymentDateString=(node["PaymentDate"]==null ? "" : node["PaymentDate"].InnerText.Trim());
				patientName=(node["PatientName"]==null ? "" : node["PatientName"].InnerText.Trim());
				physicianIdString=(node["PhysicianID"]==null ? "" : node["PhysicianID"].InnerText);
				patientCareUnitIdString=(node["PatientCareUnitID"]==null ? "" : node["PatientCareUnitID"].InnerText);
				facilityIdString=(node["FacilityID"]==null ? "" : node["FacilityID"].InnerText);
				insuranceIdString=(node["InsuranceID"]==null ? "" : node["InsuranceID"].InnerText);
				finalDrg=(node["FinalDRG"]==null ? "" : node["FinalDRG"].InnerText.Trim());
                finalSeverityString = (node["FinalSeverity"] == null ? "" : node["FinalSeverity"].InnerText.Trim());
				coderIdString=(node["CoderID"]==null ? "" : node["CoderID"].InnerText.Trim());
				reimbursedDrg=(node["ReimbursedDRG"]==null ? "" : node["ReimbursedDRG"].InnerText.Trim());
                reimbursedSeverityString = (node["ReimbursedSeverity"] == null ? "" : node["ReimbursedSeverity"].InnerText.Trim());
				paymentAmountString=(node["PaymentAmount"]==null ? "" : node["PaymentAmount"].InnerText.Trim());
                
				// Format the DRG so it is in the proper format 011, 001, etc.
				if(finalDrg.Length>0 && finalDrg.Length <3)
				{
					if(finalDrg.Length==1)
					{
						finalDrg="00" + finalDrg;
					}
					if(finalDrg.Length==2)
					{
						finalDrg="0" + finalDrg;
					}
				}
				if(reimbursedDrg.Length>0 && reimbursedDrg.Length<3)
				{
					if(reimbursedDrg.Length==1)
					{
						reimbursedDrg="00" + reimbursedDrg;
					}
					if(reimbursedDrg.Length==2)
					{
						reimbursedDrg="0" + reimbursedDrg;
					}
				}

				// Check the values to make sure they are right or able to be set right.
				try
				{
					// nodeLoaded becomes true only when SetItemValues completes. On failure the
					// message goes to errorList and is rethrown for LoadInputData to count.
					this.SetItemValues();
					nodeLoaded=true;
				}
				catch(Exception error)
				{
					nodeLoaded=false;
					errorList.Add("Error occured while setting item values: " + error.Message);
					throw new Exception("Error occured while setting item values: " + error.Message);
				}
				
			}

			/// <summary>
			/// Sets the item values.
			/// </summary>
			private void SetItemValues()
			{
				// Check Encounter.
				if(encounter=="")
				{
					encounterIsProvided=false;
				}
				else
				{
					encounterIsProvided=true;
					// This is checked first because SetInsuranceInfo later reads
					// EncounterExistsInDatabase.
					encounterExistsInDatabase=this.EncounterExists();
				}

				// Check MedicalRecordNumber. Don't need to know about validity.
				if(medicalRecordNumber!="")
				{
					medicalRecordNumberIsProvided=true;
				}
				else
				{
					medicalRecordNumberIsProvided=false;
				}

				// Check admission date.
				if(admissionDateString!="")
				{
					admissionDateIsProvided=true;
					if(this.IsValidDate(admissionDateString))
					{
						admissionDate=Convert.ToDateTime(admissionDateString);
						admissionDateIsValid=true;
					}
					else
					{
						admissionDate=DateTime.MaxValue;
						admissionDateIsValid=false;
					}
				}
				else
				{
					admissionDateIsProvided=false;
					try
					{
						// With no date in the row, the stored admission date is used for
						// comparisons. AdmissionDateIsProvided stays false, so admission
						// validation still rejects the row.
						admissionDate=this.GetAdmissionDate();
						admissionDateString=this.AdmissionDate.ToString();
						admissionDateIsValid=true;
					}
					catch(Exception error)
					{
						throw new Exception("Error occured while retrieving admission date for validation purposes: " + error.Message);
					}
				}

				// Check discharge date.
				if(dischargeDateString!="")
				{
					dischargeDateIsProvided=true;
					if(this.IsValidDate(dischargeDateString))
					{
						dischargeDate=Convert.ToDateTime(dischargeDateString);
						dischargeDateIsValid=true;
					}
					else
					{
						dischargeDateIsValid=false;
					}
				}
				else
				{
					dischargeDateIsProvided=false;
					dischargeDateIsValid=false;
				}

				if(!this.DischargeDateIsValid)
				{
					// This is reached for a missing or unparsable date. The stored discharge date,
					// or else the admission date, is substituted, and the flag now tells whether
					// that lookup found one; MinValue means no CDI row exists for the encounter.
					dischargeDate=this.GetWorkingDischargeDate();
					if(dischargeDate==DateTime.MinValue)
					{
						dischargeDateIsValid=false;
					}
					else
					{
						dischargeDateIsValid=true;
					}
					dischargeDateString=this.DischargeDate.ToString();
				}

				// Check payment date.
				if(paymentDateString!="")
				{
					paymentDateIsProvided=true;
					if(this.IsValidDate(paymentDateString))
					{
						paymentDate=Convert.ToDateTime(paymentDateString);
						paymentDateIsValid=true;
					}
					else
					{
						paymentDateIsValid=false;
					}
				}
				else
				{
					paymentDateIsProvided=false;
					paymentDateIsValid=false;
				}

				// Check payment amount.
				if(paymentAmountString!="")
				{
					paymentAmountIsProvided=true;
					if(this.IsValidCurrencyFormat(paymentAmountString))
					{
						// Convert.ToDecimal follows the current culture, as did the format check
						// just made.
						paymentAmount=Convert.ToDecimal(paymentAmountString);
						paymentAmountIsValid=true;
					}
					else
					{
						paymentAmount=0;
						paymentAmountIsValid=false;
					}
				}
				else
				{
					paymentAmount=0;
					paymentAmountIsProvided=false;
					paymentAmountIsValid=false;
				}

				// Get the insurance id.
				this.SetInsuranceInfo();

				// Get the facility id.
				this.SetFacilityInfo();

				// Check Final Severity.
				if(finalSeverityString!="")
				{
					finalSeverityIsProvided=true;
					try
					{
						finalSeverity=Convert.ToInt32(finalSeverityString);
						// Only 1 through 4 is valid. "5" is provided but invalid, and "abc" fails
						// to convert, leaving 0 and invalid.
						if(this.FinalSeverity>=1 && this.FinalSeverity<=4)
						{
							finalSeverityIsValid=true;
						}
						else
						{
							finalSeverityIsValid=false;
						}
					}
					catch
					{
						finalSeverity=0;
						finalSeverityIsValid=false;
					}
				}
				else
				{
					finalSeverityIsProvided=false;
					finalSeverity=0;
					finalSeverityIsValid=false;
				}
			
				// Check final drg.
				if(finalDrg.Trim() != "")
				{
					finalDrgIsProvided=true;
					finalDrgExistsInDatabase=false;
                    // Insurance, facility and discharge date are settled above because
                    // GetDRGSystemID uses them. The severity is settled above because validity is
                    // checked for the DRG and severity pair.
                    finalDrgIsValid = DRG.isValidDRG(dbAccess, DRGSystem.GetDRGSystemID(dbAccess, this.facilityId, insuranceId, dischargeDate), finalDrg, this.finalSeverity);

					if(this.FinalDrgIsValid)
					{
                        relativeWeightFinal = DRG.GetRW(dbAccess, DRGSystem.GetDRGSystemID(dbAccess, this.facilityId, insuranceId, dischargeDate), finalDrg, this.finalSeverity);
						// A zero weight is marked invalid even when the DRG itself is valid, and
						// LoadBillingDataRow then skips RW_Final.
						if(relativeWeightFinal==0)
						{
							relativeWeightFinalIsValid=false;
						}
						else
						{
							relativeWeightFinalIsValid=true;
						}
					}
					else
					{
						relativeWeightFinal=0;
						relativeWeightFinalIsValid=false;
					}
				}
				else
				{
					finalDrgIsProvided=false;
					finalDrgIsValid=false;
					relativeWeightFinal=0;
					relativeWeightFinalIsValid=false;
				}

				// Check reimbursed severity.
				if(reimbursedSeverityString!="")
				{
					reimbursedSeverityIsProvided=true;
					try
					{
						reimbursedSeverity=Convert.ToInt32(reimbursedSeverityString);
						if(ReimbursedSeverity>=1 && ReimbursedSeverity<=4)
						{
							reimbursedSeverityIsValid=true;
						}
						else
						{
							reimbursedSeverityIsValid=false;
						}
					}
					catch
					{
						reimbursedSeverity=0;
						reimbursedSeverityIsValid=false;
					}
				}
				else
				{
					reimbursedSeverityIsProvided=false;
					reimbursedSeverity=0;
					reimbursedSeverityIsValid=false;
				}
			
				// Check reimbursed drg.
				if(reimbursedDrg.Trim() != "")
				{
					reimbursedDrgIsProvided=true;
                    // Uses the same DRG system as the final DRG, since it is keyed on the same
                    // facility, insurance and discharge date.
                    reimbursedDrgIsValid = DRG.isValidDRG(dbAccess, DRGSystem.GetDRGSystemID(dbAccess, this.facilityId, insuranceId, dischargeDate), reimbursedDrg, this.reimbursedSeverity);
					
					if(this.ReimbursedDrgIsValid)
					{
                        relativeWeightReimbursed = DRG.GetRW(dbAccess, DRGSystem.GetDRGSystemID(dbAccess, this.facilityId, insuranceId, dischargeDate), reimbursedDrg, this.reimbursedSeverity);
						if(relativeWeightReimbursed==0)
						{
							relativeWeightReimbursedIsValid=false;
						}
						else
						{
							relativeWeightReimbursedIsValid=true;
						}
					}
					else
					{
						relativeWeightReimbursed=0;
						relativeWeightReimbursedIsValid=false;
					}
				}
				else
				{
					reimbursedDrgIsProvided=false;
					reimbursedDrgIsValid=false;
					relativeWeightReimbursed=0;
					relativeWeightReimbursedIsValid=false;
				}

				// Check Patient Name.
				if(patientName=="")
				{
					patientNameIsProvided=false;
				}
				else
				{
					patientNameIsProvided=true;
				}
			
				// Check Coder.
				this.SetCoderInfo();
			
				// Check Physician.
				this.SetPhysicianInfo();

				// Check Patient Care Unit.
				this.SetPatientCareUnitInfo();
			}

			/// <summary>
			/// Encounters the exists.
			/// </summary>
			/// <returns></returns>
			private bool EncounterExists()
			{
				// An empty scalar means no CDI row has this encounter. A database error is
				// rethrown with the encounter added, which fails LoadNode.
				bool returnBoolean=false;
				
				// Try to get the encounter data from the database.
				try
				{
					string encounterFromDatabase=dbAccess.ExecuteScalar("SELECT Encounter FROM Cdi WHERE Encounter='" + this.Encounter.Replace("'", "''") + "'");
					returnBoolean=(encounterFromDatabase=="" ? false : true);
				}
				catch(Exception error)
				{
					throw new Exception("Error occured while attempting to check if encounter exists for encounter " + this.Encounter + ":" + error.Message);
				}

				return returnBoolean;
			}

			/// <summary>
			/// Determines whether [is valid date] [the specified date time string].
			/// </summary>
			/// <param name="dateTimeString">The date time string.</param>
			/// <returns></returns>
			private bool IsValidDate(string dateTimeString)
			{
				try
				{
					// Parsing follows the current culture, so the same text can be valid under one
					// regional setting and not under another.
					Convert.ToDateTime(dateTimeString);
				}
				catch(Exception)
				{
					return false;
				}
				return true;
			}

			/// <summary>
			/// Determines whether [is valid currency format] [the specified dollar amount string].
			/// </summary>
			/// <param name="dollarAmountString">The dollar amount string.</param>
			/// <returns></returns>
			private bool IsValidCurrencyFormat(string dollarAmountString)
			{
				try
				{
					// The same culture-dependent parse that SetItemValues repeats when storing the
					// amount.
					Convert.ToDecimal(dollarAmountString);
				}
				catch
				{
					return false;
				}
				return true;
			}

			/// <summary>
			/// Determines whether [is valid DRG] [the specified type].
			/// </summary>
			/// <param name="type">The type.</param>
			/// <returns></returns>
			private bool IsValidDrg(string type)
			{
				// Takes the final DRG and severity when type is "F" and the reimbursed pair
				// otherwise, then dispatches on drgType. Without a valid discharge date it returns
				// false without querying.
				string drg="";
				int severity=0;
				bool drgIsValid=false;

				if (type == "F")
				{
					drg=this.FinalDrg;
					severity=this.FinalSeverity;
				}
				else
				{
					drg=this.ReimbursedDrg;
					severity=this.ReimbursedSeverity;
				}
				if(dischargeDateIsValid)
				{
					switch (drgType)
					{
						case DRGType.AP:
							drgIsValid = this.IsValidDrgAp(drg, this.DischargeDate, this.InsuranceIsMedicare);
							break;
						case DRGType.APR:
							drgIsValid = this.IsValidDrgApr(drg, this.DischargeDate, severity);
							break;
						case DRGType.CMS:
							drgIsValid = IsValidDrgCms(drg,this.DischargeDate);
							break;
						default:
							// A drgType outside the three handled values throws instead of
							// returning false.
							throw new Exception("Invalid DRG type.");
					}
				}
				return drgIsValid;
			}

			private bool IsValidDrgCms(string drg, DateTime dischargeDate)
			{
				bool itsAGoody=false;
				// The DRG is valid when Weight has it with the discharge date inside EffectiveDate
				// through EndDate; BETWEEN includes both ends.
				string dbMatch=dbAccess.ExecuteScalar("SELECT [Drg] FROM [Weight] WHERE [Drg]='" + drg.Replace("'", "''") + "' AND " + dbAccess.FormatDate(dischargeDate) + " BETWEEN [EffectiveDate] AND [EndDate]");
				itsAGoody=(dbMatch==""? false: true);
				return itsAGoody;
			}

			private bool IsValidDrgAp(string drg, DateTime dischargeDate, bool isMedicare)
			{
				bool itsAGoody=false;
				string dbMatch="";
				
				if(isMedicare)
				{
					// Medicare encounters are checked against Weight, others against Weights_Ap,
					// whose range columns are StartDate and EndDate.
					dbMatch=dbAccess.ExecuteScalar("SELECT [Rw] FROM [Weight] WHERE [Drg]='" + drg.Replace("'", "''") + "' AND " + dbAccess.FormatDate(dischargeDate) + " BETWEEN [EffectiveDate] AND [EndDate]");
				}
				else
				{
					dbMatch=dbAccess.ExecuteScalar("SELECT [Rw] FROM [Weights_Ap] WHERE [Drg]='" + drg.Replace("'", "''") + "' AND " + dbAccess.FormatDate(dischargeDate) + " BETWEEN [StartDate] AND [EndDate]");
				}

				itsAGoody=(dbMatch==""? false: true);
				return itsAGoody;
			}
			
			private bool IsValidDrgApr(string drg, DateTime dischargeDate, int severity)
			{
				bool itsAGoody=false;
				// Under APR the severity is part of the key, so the same DRG can be valid at one
				// severity and invalid at another.
				string dbMatch=dbAccess.ExecuteScalar("SELECT [Rw] FROM [Weights_Apr] WHERE [Drg]='" + drg.Replace("'", "''") + "' " + "AND [Severity]=" + severity + " AND " + dbAccess.FormatDate(dischargeDate) + " BETWEEN [Effective_Date] AND [End_Date]");
				itsAGoody=(dbMatch==""? false: true);
				return itsAGoody;
			}

			/// <summary>
			/// Retrieves the admission date from the database.
			/// </summary>
			/// <returns></returns>
			private DateTime GetAdmissionDate()
			{
				// Returns the stored Admitted value for the encounter, or MaxValue when there is
				// none, and also rewrites admissionDateString.
				object dbAdmitDate = new Object();
				DateTime returnDateTime=DateTime.MaxValue;
				
				// Try to get admit date from database.
				try
				{
					dbAdmitDate = dbAccess.ExecuteScalar("SELECT [Admitted] FROM [Cdi] WHERE [Encounter]='" + encounter.Replace("'","''") + "'");
					if(dbAdmitDate!=DBNull.Value && (string)dbAdmitDate!="")
					{
						returnDateTime=Convert.ToDateTime(dbAdmitDate);
					}
					admissionDateString=returnDateTime.ToString();
				}
				catch(Exception error)
				{
					throw new Exception("An error occured while retrieving the admission date for encounter " + encounter + ": " + error.Message);
				}

				return returnDateTime;
			}

			/// <summary>
			/// Retrieves the discharge date from the database.
			/// </summary>
			/// <returns></returns>
			private DateTime GetWorkingDischargeDate()
			{
				// Returns the stored Discharged value, or else Admitted, for the encounter, and
				// MinValue when no CDI row matches. It throws when a row exists but both columns
				// are null.
				DateTime returnDate=DateTime.MinValue;
				OleDbDataReader reader=null;

				// Get  a fallback discharge date.
				try
				{
					reader=dbAccess.ExecuteDataReader("Select [Discharged], [Admitted] FROM [CDI] WHERE [Encounter]='" + this.encounter.Replace("'","''") + "'");
					if(reader.HasRows)
					{
						reader.Read();
						if(reader.GetValue(0)!=DBNull.Value)
						{
							returnDate=reader.GetDateTime(0);
						}
						else if(reader.GetValue(1)!=DBNull.Value)
						{
							returnDate=reader.GetDateTime(1);
						}
						else
						{
							// This failure propagates through SetItemValues and LoadNode, so the
							// row is logged as a data error.
							throw new Exception("No valid discharge date, null dates for both Discharge Date and Admission Date.");
						}
						this.dischargeDateString=returnDate.ToString();
					}
				}
				catch(Exception error)
				{
					throw new Exception("Error while attemptiong to retrieve a working discharge date: " + error.Message);
				}
				finally
				{
					if(reader!=null)
					{
						reader.Close();
					}
				}
				return returnDate;
			}

			/// <summary>
			/// Retrieves the payment date from the database.
			/// </summary>
			/// <returns></returns>
			private DateTime GetWorkingPaymentDate()
			{
				// Works like GetWorkingDischargeDate but tries PaymentDate first, then Discharged,
				// then Admitted.
				DateTime returnDate=DateTime.MinValue;
				OleDbDataReader reader=null;

				// Get  a fallback discharge date.
				try
				{
					reader=dbAccess.ExecuteDataReader("SELECT [PaymentDate], [Discharged], [Admitted] FROM [Cdi] WHERE [Encounter]='" + this.encounter.Replace("'","''") + "'");
					if(reader.HasRows)
					{
						reader.Read();
						if(reader.GetValue(0)!=DBNull.Value)
						{
							returnDate=reader.GetDateTime(0);
						}
						else if(reader.GetValue(1)!=DBNull.Value)
						{
							returnDate=reader.GetDateTime(1);
						}
						else if(reader.GetValue(2)!=DBNull.Value)
						{
							returnDate=reader.GetDateTime(2);
						}
						else
						{
							throw new Exception("No working payment date, null dates for the Payment, Discharge, Admission dates.");
						}
						this.paymentDateString=returnDate.ToString();
					}
				}
				catch(Exception error)
				{
					throw new Exception("Error while attempting to retrieve a working payment date: " + error.Message);
				}
				finally
				{
					if(reader!=null)
					{
						reader.Close();
					}
				}
				return returnDate;
			}

			/// <summary>
			/// Sets the facility info.
			/// </summary>
			private void SetFacilityInfo()
			{
				// A provided ID is looked up by ClientID; otherwise the encounter's stored
				// FacilityRecID is used. Lookup errors are recorded in errorList rather than
				// thrown, leaving the facility invalid with ID 0.
				if(facilityIdString!="")	// Use the facility provided with the data.
				{
					this.facilityIsProvided=true;
					try
					{
						string key=dbAccess.ExecuteScalar("SELECT RecID FROM Facility WHERE ClientID='" + facilityIdString.Replace("'", "''") + "'");
						if(key=="")
						{
							facilityIsValid=false;
							facilityId=0;
						}
						else
						{
							facilityIsValid=true;
							facilityId=Convert.ToInt32(key);
						}
					}
					catch(Exception error)
					{
						facilityIsValid=false;
						facilityId=0;
						errorList.Add("Error while retrieving facility id: " + error.Message);
					}
				}
				else	// Use facility assigned to the encounter.
				{
					try
					{
						// A new encounter has no CDI row, so this yields empty and the facility
						// stays invalid.
						string key=dbAccess.ExecuteScalar(string.Format("select FacilityRecID from CDI where Encounter = '{0}'", this.encounter.Replace("'","''")));
						if(key!="")
						{
							facilityIsValid=true;
							facilityId=Convert.ToInt32(key);
						}
						else
						{
							facilityIsProvided=false;
							facilityIsValid=false;
							facilityId=0;
						}
					}
					catch(Exception error)
					{
						facilityIsValid=false;
						facilityId=0;
						errorList.Add("Error while retrieving facility id: " + error.Message);
					}
				}
			}

			/// <summary>
			/// Sets the physician info.
			/// </summary>
			private void SetPhysicianInfo()
			{
				// A provided physician is matched on the Physician table's ID column. The other
				// lookups match on ClientID.
				if(physicianIdString!="")
				{
					physicianIsProvided=true;
					try
					{
						string key=dbAccess.ExecuteScalar("SELECT RecID FROM Physician WHERE ID='" + physicianIdString.Replace("'", "''") + "'");
						if(key=="")
						{
							physicianIsValid=false;
							physicianId=0;
						}
						else
						{
							physicianIsValid=true;
							physicianId=Convert.ToInt32(key);
						}
					}
					catch(Exception error)
					{
						physicianIsValid=false;
						physicianId=0;
						errorList.Add("Error while retrieving physician id: " + error.Message);
					}
				}
				else
				{
					physicianIsProvided=false;
					physicianIsValid=false;
					physicianId=0;
				}
			}

			/// <summary>
			/// Sets the patient care unit info.
			/// </summary>
			private void SetPatientCareUnitInfo()
			{
				// A provided unit is matched on PatientCareUnit.ClientID. An unknown value leaves
				// it invalid with ID 0.
				if(patientCareUnitIdString!="")
				{
					patientCareUnitIsProvided=true;
					try
					{
						string key=dbAccess.ExecuteScalar("SELECT RecID FROM PatientCareUnit WHERE ClientID='" + patientCareUnitIdString.Replace("'", "''") + "'");
						if(key=="")
						{
							patientCareUnitIsValid=false;
							patientCareUnitId=0;
						}
						else
						{
							patientCareUnitIsValid=true;
							patientCareUnitId=Convert.ToInt32(key);
						}
					}
					catch(Exception error)
					{
						patientCareUnitIsValid=false;
						patientCareUnitId=0;
						errorList.Add("Error while retrieving patient care unit id: " + error.Message);
					}
				}
				else
				{
					patientCareUnitIsProvided=false;
					patientCareUnitIsValid=false;
					patientCareUnitId=0;
				}
			}

			/// <summary>
			/// Sets the coder info.
			/// </summary>
			private void SetCoderInfo()
			{
				// Only CoderIsValid decides whether LoadBillingDataRow writes CoderRecId.
				if(coderIdString!="")
				{
					coderIsProvided=true;
					try
					{
						string key=dbAccess.ExecuteScalar("SELECT RecID FROM Coder WHERE ClientID='" + coderIdString.Replace("'", "''") + "'");
						if(key=="")
						{
							coderIsValid=false;
							coderId=0;
						}
						else
						{
							coderIsValid=true;
							coderId=Convert.ToInt32(key);
						}
					}
					catch(Exception error)
					{
						coderIsValid=false;
						coderId=0;
						errorList.Add("Error while retrieving coder id: " + error.Message);
					}
				}
				else
				{
					coderIsProvided=false;
					coderIsValid=false;
					coderId=0;
				}
			}

			/// <summary>
			/// Sets the insurance info.
			/// </summary>
			private void SetInsuranceInfo()
			{
				// Clears all four insurance values first, so a row that runs no query keeps none
				// from the previous row.
				string sql="";
				OleDbDataReader reader=null;

				insuranceId=0;
				insuranceIsProvided=false;
				insuranceIsMedicare=false;
				insuranceIsValid=false;
				
				if(insuranceIdString != "")
				{
					this.insuranceIsProvided=true;
					sql="SELECT Insurance.RecID, Insurance.MedicareIndicator FROM Insurance WHERE Insurance.ClientID = '" + insuranceIdString.Replace("'","''") + "'";
				}
				else if(EncounterExistsInDatabase)
				{
					// The LEFT JOIN returns a row even when the encounter has no insurance. The
					// null RecID then makes GetInt32 throw, and the catch leaves everything
					// cleared.
					sql="SELECT Insurance.RecId, Insurance.MedicareIndicator FROM Cdi LEFT JOIN Insurance ON Cdi.InsuranceRecId=Insurance.RecId WHERE Cdi.Encounter='" + Encounter.Replace("'","''") + "'";
				}

				// get ins data
				if(sql!="")
				{
					try
					{
						reader=dbAccess.ExecuteDataReader(sql);
						// Only the first matching row is read.
						if(reader.HasRows)
						{
							reader.Read();
							insuranceId=reader.GetInt32(0);
							insuranceIsMedicare=reader.GetBoolean(1);
							insuranceIsValid=true;
						}
					}
					catch(Exception)
					{
						insuranceId=0;
						insuranceIsMedicare=false;
						insuranceIsValid=false;
					}
					finally
					{
						if(reader!=null)
						{
							reader.Close();
						}
					}
				}
			}

			/// <summary>
			/// Validates this instance.
			/// </summary>
			/// <returns></returns>
			public bool Validate()
			{
				// Must follow a successful LoadNode, otherwise it records an error and throws. A
				// missing encounter fails before the type-specific check, whose result then
				// decides.
				bool returnBoolean=true;

				if(!nodeLoaded)
				{
					returnBoolean=false;
					errorList.Add("A data node has not been loaded.");
					throw new Exception("A data node has not been loaded.");
				}

				if(!EncounterIsProvided)
				{
					returnBoolean=false;
					errorList.Add("Import record is missing the encounter.");
				}
				
				if(returnBoolean)
				{
					switch (this.importType)
					{
						case CdiMonitorImportType.Admission:
							returnBoolean=ValidateAdmissionData();
							break;
						case CdiMonitorImportType.Billing:
							returnBoolean=ValidateBillingData();
							break;
						case CdiMonitorImportType.Payment:
							returnBoolean=ValidatePaymentData();
							break;
						default:
							this.errorList.Add("Invalid import type.");
							break;
					}
				}
				return returnBoolean;
			}

			/// <summary>
			/// Validates the admission data.
			/// </summary>
			/// <returns></returns>
			private bool ValidateAdmissionData()
			{
				// Collects every failing rule instead of stopping at the first, so the log lists
				// all reasons for the row.
				bool returnBoolean=true;

				if(this.EncounterExistsInDatabase)
				{
					returnBoolean=false;
					errorList.Add("Duplicate Encounter: " + this.Encounter);
				}
				if(!this.MedicalRecordNumberIsProvided)
				{
					returnBoolean=false;
					errorList.Add("The data did not contain a Medical Record Number.");
				}

				if(!this.AdmissionDateIsProvided)
				{
					returnBoolean=false;
					errorList.Add("The data did not contain an Admission Date.");
				}
				else if(!this.AdmissionDateIsValid)
				{
					returnBoolean=false;
					errorList.Add("The admit date provided was not in a valid date format.");
				}
				// An admit date equal to ArchiveDate fails as well as an earlier one.
				if(this.admissionDate <= parameters.ArchiveDate)
				{
					returnBoolean=false;
					errorList.Add("The admit date provided was less than or equal to the system archive date.");
				}
				return returnBoolean;
			}

			/// <summary>
			/// Validates the billing data.
			/// </summary>
			/// <returns></returns>
			private bool ValidateBillingData()
			{
				bool returnBoolean=true;
				
				// Returns at once, so no other rule runs against an encounter that is not stored.
				if(!EncounterExistsInDatabase)
				{
					returnBoolean=false;
					errorList.Add("Encounter does not exist in database.");
					return false;
				}

				if(FinalDrgIsProvided & !FinalDrgIsValid)
				{
					returnBoolean=false;
					// The APR message names severity because APR validity is checked for the DRG
					// and severity pair.
					if(drgType == DRGType.APR)
					{
						errorList.Add("Invalid Final DRG/Severity combination.");
					}
					else
					{
						errorList.Add("Invalid Final DRG.");
					}
				}

				// A fallback discharge date is not provided by the row, so it is never checked
				// here.
				if(DischargeDateIsProvided)
				{
					if(!DischargeDateIsValid)
					{
						returnBoolean=false;
						errorList.Add("The discharge date is invalid.");
					}
					else if(DischargeDate<AdmissionDate)
					{
						returnBoolean=false;
						errorList.Add("The discharge date is less than the admission date.");
					}
				}
				return returnBoolean;
			}

			/// <summary>
			/// Validates the payment data.
			/// </summary>
			/// <returns></returns>
			private bool ValidatePaymentData()
			{
				bool returnBoolean=true;
				
				if(!EncounterExistsInDatabase)
				{
					returnBoolean=false;
					errorList.Add("Encounter does not exist in database.");
					return false;
				}

				// An absent reimbursed DRG passes; only a provided one that failed the lookup is
				// rejected.
				if(ReimbursedDrgIsProvided && !ReimbursedDrgIsValid)
				{
					returnBoolean=false;
					if(drgType == DRGType.APR)
					{
						errorList.Add("Invalid Reimbursement DRG/Severity combination.");
					}
					else
					{
						errorList.Add("Invalid Reimbursement DRG.");
					}
				}

				// Only a date taken from the row is checked against the admission date.
				if(PaymentDateIsProvided)
				{
					if(!PaymentDateIsValid)
					{
						returnBoolean=false;
						errorList.Add("The payment date is invalid.");
					}
					else if(PaymentDate<AdmissionDate)
					{
						returnBoolean=false;
						errorList.Add("The payment date is less than the admission date.");
					}
				}

				// An absent amount passes; an unparsable one fails.
				if(PaymentAmountIsProvided & !PaymentAmountIsValid)
				{
					returnBoolean=false;
					errorList.Add("The payment amount was not in a valid format.");
				}

				return returnBoolean;
			}
			#endregion

			#region "Constants"
			/// <summary>
			/// LoadInputData maps the profile names ADMISSION, BILLING and PAYMENT to these values,
			/// and Validate switches on them.
			/// </summary>
			public enum CdiMonitorImportType
			{
				Admission,
				Billing,
				Payment
			}
			#endregion
		}
	}
}
