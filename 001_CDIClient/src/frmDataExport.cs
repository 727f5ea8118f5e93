/*
 * Exports encounter records for the user's facilities, optionally with their query records, to an
 * .xls workbook or to CSV files in a chosen folder. The export button handler checks the folder
 * and builds a numeric facility filter with SanitizeIDList. It then runs one or two SELECTs
 * through dbAccess, depending on the layout radio button, and passes the resulting DataSets to
 * WriteExcel or WriteCSV. It logs each written file and closes the connection. The export button
 * stays disabled until the folder text box has text, which the user can type or pick through the
 * browse dialog.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using VELLETRA;
using VELLETRA.Data;
using System.Reflection;
using VELLETRA.CDIMonitorObjects;
using System.Data;

namespace CDIClient
{
	public class frmDataExport : ChildFormBase
	{
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.RadioButton radEncounter;
		private System.Windows.Forms.Button btnOpenFile;
		private System.Windows.Forms.TextBox txtDestinationDirectory;
		private System.Windows.Forms.Button btnExportData;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.TextBox textBox1;
		private System.Windows.Forms.RadioButton radExcel;
		private System.Windows.Forms.RadioButton radCSV;
		private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
		private System.Windows.Forms.RadioButton radEncounterQueryFlat;
		private System.Windows.Forms.RadioButton radEncounterQueryNormalized;
		private System.Windows.Forms.Label lblTitle;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Closed at the end of each export, on both the success path and the general error path.
		/// </summary>
		private DatabaseAccess dbAccess;
		private string errorLogFilePath;
		/// <summary>
		/// Supplies FacilityIDList, which limits every query, and UserName, which goes into error
		/// log entries.
		/// </summary>
		private CDIMonitorUser cdiMonitorUser;

		public frmDataExport(DatabaseAccess dbAccess, string errorLogFilePath, CDIMonitorUser cdiMonitorUser)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			this.dbAccess = dbAccess;
			this.errorLogFilePath = errorLogFilePath;
			this.cdiMonitorUser = cdiMonitorUser;
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// The branch runs in a fixed order: check the folder, run the queries for the chosen
		/// layout, then write in the chosen format. No file is touched until every query has
		/// returned.
		/// </summary>
		private void btnExportData_Click(object sender, System.EventArgs e)
		{
			try
			{
				//make sure the destination folder exists
				if(!System.IO.Directory.Exists(txtDestinationDirectory.Text))

				{
					MessageBox.Show("The destination folder you selected does not exist.  Please choose an existing folder.", "Data Export Error", 
						MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

					// Returning here happens before any query, so there is no connection work to
					// undo.
					return;
				}
			
				//make sure txtDestinationDirectory ends with "\"
				string destinationDirectory = (txtDestinationDirectory.Text.EndsWith("\\")) ? txtDestinationDirectory.Text : txtDestinationDirectory.Text + "\\";

				// dsQuery stays an empty DataSet unless the normalized layout is chosen, and it is
				// only read in that layout.
				DataSet ds = new DataSet();
				DataSet dsQuery = new DataSet();

			
				//create the dataset for the encounter information
				string facilityIDList = SanitizeIDList(cdiMonitorUser.FacilityIDList);
				// The three radio buttons share groupBox1, so exactly one is checked and the final
				// else is the two-set (normalized) layout.
				if(radEncounter.Checked)
				{
					// Every lookup table is left-joined, so an encounter with no facility,
					// insurance, physician, CDS or coder still appears, with nulls in those
					// columns. The IN list comes from SanitizeIDList and holds only integers and
					// commas.
					ds = dbAccess.ExecuteDataSet("SELECT " +
						"CDI.[RecID], " +
						"[MedicalRecordNumber], " +
						"[Encounter], " +
						"[PatientLastName], " +
						"[Admitted] AS AdmitDate, " +
						"[Discharged] AS DischargeDate, " +
						"[CDSReview] AS ReviewDate, " +
						"Facility.[Name] AS Facility, " +
						"Insurance.[Name] AS Insurance, " +
						"Physician.LastName AS Physician, " +
						"CDS.LastName AS CDS, " +
						"Coder.LastName AS Coder, " +
						"[DRGInitial], " +
						"[DRGCoder], " +
						"[DRGFinal], " +
						"[Level_Working] AS SeverityInitial, " +
						"[Level_Coder] AS SeverityCoder, " +
						"[Level_Final] AS SeverityFinal, " +
						"[RW_Initial] AS WeightInitial, " +
						"[RW_Coder] AS WeightCoder, " +
						"[RW_Final] AS WeightFinal, " +
						"[DRGCDS], " +
						"[Level_CDS] AS SeverityCDS, " +
						"[RW_CDS] AS WeightCDS, " +
						"[DRGPayment], " +
						"[Level_Payment] AS SeverityPayment, " +
						"PaymentDate, " +
						"PaymentAmount, " +
						"ImportDate as AdmissionImportDate, " +
						"BillingImportDate, " +
						"PaymentImportDate " +
						"FROM (((([CDI] LEFT OUTER JOIN Facility ON CDI.FacilityRecID = Facility.RecID) " +
						"LEFT OUTER JOIN Insurance ON CDI.InsuranceRecID = Insurance.RecID) " +
						"LEFT OUTER JOIN Physician ON CDI.PhysicianRecID = Physician.RecID) " +
						"LEFT OUTER JOIN CDS ON CDI.CDSRecID = CDS.RecID) " +
						"LEFT OUTER JOIN Coder ON CDI.CoderRecID = Coder.RecID " +
						"WHERE CDI.FacilityRecID IN (" + facilityIDList + ")");
					// WriteExcel uses this name as the worksheet name.
					ds.Tables[0].TableName = "Encounter Information";
				}
				else if(radEncounterQueryFlat.Checked)
				{
					// CDI is left-joined to CDIQuery, so an encounter with three queries yields
					// three rows that repeat its encounter columns, and one with no queries yields
					// one row with null query columns. Physician is joined a second time as
					// Physician2 to get the query's physician separately from the encounter's
					// physician.
					ds = dbAccess.ExecuteDataSet("SELECT " +
						"CDI.[RecID], " +
						"[MedicalRecordNumber], " +
						"CDI.[Encounter], " +
						"[PatientLastName], " +
						"[Admitted] AS AdmitDate, " +
						"[Discharged] AS DischargeDate, " +
						"[CDSReview] AS ReviewDate, " +
						"Facility.[Name] AS Facility, " +
						"Insurance.[Name] AS Insurance, " +
						"Physician.LastName AS Physician, " +
						"CDS.LastName AS CDS, " +
						"Coder.LastName AS Coder, " +
						"[DRGInitial], " + 
						"[DRGCoder], " +
						"[DRGFinal], " +
						"[Level_Working] AS SeverityInitial, " +
						"[Level_Coder] AS SeverityCoder, " +
						"[Level_Final] AS SeverityFinal, " +
						"[RW_Initial] AS WeightInitial, " +
						"[RW_Coder] AS WeightCoder, " +
						"[RW_Final] AS WeightFinal, " +
						"[DRGCDS], " +
						"[Level_CDS] AS SeverityCDS, " +
						"[RW_CDS] AS WeightCDS, " +
						"[DRGPayment], " +
						"[Level_Payment] AS SeverityPayment, " +
						"PaymentDate, " +
						"PaymentAmount, " +
						"ImportDate as AdmissionImportDate, " +
						"BillingImportDate, " +
						"PaymentImportDate , " +
						"CDIQuery.[CDS] AS CDSQueryIndicator, " +
						"[QRYDATE] AS QueryDate, " +
						"[ResponseDate], " +
						"[RESPONSE] AS Response, " +
						"Query.[Name] AS Query, " +
						"Physician2.LastName AS QueryPhysician " +
						"FROM ((((((([CDI] LEFT OUTER JOIN CDIQuery ON " +
						"CDI.RecID = CDIQuery.CDIRecID) " +
						"LEFT OUTER JOIN Facility ON CDI.FacilityRecID = Facility.RecID) " +
						"LEFT OUTER JOIN Insurance ON CDI.InsuranceRecID = Insurance.RecID) " +
						"LEFT OUTER JOIN Physician ON CDI.PhysicianRecID = Physician.RecID) " +
						"LEFT OUTER JOIN CDS ON CDI.CDSRecID = CDS.RecID) " +
						"LEFT OUTER JOIN Coder ON CDI.CoderRecID = Coder.RecID) " +
						"LEFT OUTER JOIN Query ON CDIQuery.QueryRecID = Query.RecID) " +
						"LEFT OUTER JOIN Physician AS Physician2 ON CDIQuery.PhysicianRecID = Physician2.RecID " +
						"WHERE CDI.FacilityRecID IN (" + facilityIDList + ")");
					ds.Tables[0].TableName = "Encounter Information";
				}
				else
				{
					// The encounter part is the same column set as the encounter-only export. The
					// queries go into a separate set, and its EncounterRecID points back to RecID
					// here.
					ds = dbAccess.ExecuteDataSet("SELECT " +
						"CDI.[RecID], " +
						"[MedicalRecordNumber], " +
						"[Encounter], " +
						"[PatientLastName], " +
						"[Admitted] AS AdmitDate, " +
						"[Discharged] AS DischargeDate, " +
						"[CDSReview] AS ReviewDate, " +
						"Facility.[Name] AS Facility, " +
						"Insurance.[Name] AS Insurance, " +
						"Physician.LastName AS Physician, " +
						"CDS.LastName AS CDS, " +
						"Coder.LastName AS Coder, " +
						"[DRGInitial], " +
						"[DRGCoder], " +
						"[DRGFinal], " +
						"[Level_Working] AS SeverityInitial, " +
						"[Level_Coder] AS SeverityCoder, " +
						"[Level_Final] AS SeverityFinal, " +
						"[RW_Initial] AS WeightInitial, " +
						"[RW_Coder] AS WeightCoder, " +
						"[RW_Final] AS WeightFinal , " +
						"[DRGCDS], " +
						"[Level_CDS] AS SeverityCDS, " +
						"[RW_CDS] AS WeightCDS, " +
						"[DRGPayment], " +
						"[Level_Payment] AS SeverityPayment, " +
						"PaymentDate, " +
						"PaymentAmount, " +
						"ImportDate as AdmissionImportDate, " +
						"BillingImportDate, " +
						"PaymentImportDate " +
						"FROM (((([CDI] LEFT OUTER JOIN Facility ON CDI.FacilityRecID = Facility.RecID) " +
						"LEFT OUTER JOIN Insurance ON CDI.InsuranceRecID = Insurance.RecID) " +
						"LEFT OUTER JOIN Physician ON CDI.PhysicianRecID = Physician.RecID) " +
						"LEFT OUTER JOIN CDS ON CDI.CDSRecID = CDS.RecID) " +
						"LEFT OUTER JOIN Coder ON CDI.CoderRecID = Coder.RecID " +
						"WHERE CDI.FacilityRecID IN (" + facilityIDList + ")");
					// Starting from CDI with an inner join means encounters with no queries
					// produce no row in the query set.
					dsQuery = dbAccess.ExecuteDataSet("SELECT " +
						"CDIQuery.[RecID], " +
						"[CDIRECID] AS EncounterRecID, " +
						"CDIQuery.[CDS] AS CDSQueryIndicator, " +
						"[QRYDATE] AS QueryDate, " +
						"[ResponseDate], " +
						"[RESPONSE] AS Response, " +
						"Query.[Name] AS Query, " +
						"Physician.LastName AS QueryPhysician " +
						"FROM ((CDI INNER JOIN CDIQuery ON " +
						"CDI.RecID = CDIQuery.CDIRecID) " +
						"LEFT OUTER JOIN Query ON CDIQuery.QueryRecID = Query.RecID) " +
						"LEFT OUTER JOIN Physician ON CDIQuery.PhysicianRecID = Physician.RecID " +
						"WHERE CDI.FacilityRecID IN (" + facilityIDList + ")");
					ds.Tables[0].TableName = "Encounter Information";
					// Becomes the second worksheet's name.
					dsQuery.Tables[0].TableName = "Query Information";
				}

				//write the CSV files or Excel Sheets.
				if(radExcel.Checked)
				{
					//first check to see if the file already exists
					if(System.IO.File.Exists(destinationDirectory + "CDIMonitorExport.xls"))
					{
						// Choosing No ends the export without writing anything. Choosing Yes
						// deletes the old file, so the save in WriteExcel goes to a path with no
						// existing file.
						if(MessageBox.Show("The file already exists.  Do you want to overwrite it?", 
							"File Exists",
							MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1)
							== DialogResult.Yes)
						{
							try
							{
								System.IO.File.Delete(destinationDirectory + "CDIMonitorExport.xls");
							}
							catch(Exception ex)
							{
								MessageBox.Show("An error occurred overwriting " + destinationDirectory + "CDIMonitorExport.xls.  Please make sure you have permission to overwrite and try again.",
									"Export Error", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
								ErrorLog.LogError(errorLogFilePath, "CDI Monitor", "An error occurred while deleting an existing export file so the excel interop file can write the file. Error Message: " + ex.Message, cdiMonitorUser.UserName);
								// Ends the export after logging, without writing a workbook.
								return;
							}
						}
						else
						{
							return;
						}
					}

					if(radEncounterQueryNormalized.Checked)
					{
                        // Each added worksheet goes in front of the active one, so passing the
                        // query set first leaves "Encounter Information" as the leftmost tab.
                        WriteExcel(destinationDirectory + "CDIMonitorExport.xls", new DataSet[2]{dsQuery, ds});
					}
					else
					{
						WriteExcel(destinationDirectory + "CDIMonitorExport.xls", new DataSet[1]{ds});
					}
					//log the export activity
					Activity.LogExportActivity(Activity.ActivityType.Export.ExportToExcel, destinationDirectory + "CDIMonitorExport.xls");

					MessageBox.Show("The data has been exported and saved to the following file: \n\n" + destinationDirectory + "CDIMonitorExport.xls", "Data Export Complete", 
						MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
				else
				{
					//create csv files
					if(radEncounterQueryNormalized.Checked)
					{
						// Each file is logged right after it is written. If the second write
						// throws, the first file already exists and is already logged.
						WriteCSV(destinationDirectory + "CDIMonitorExportEncounter.csv", ds);
						Activity.LogExportActivity(Activity.ActivityType.Export.ExportToCSV, destinationDirectory + "CDIMonitorExportEncounter.csv");
						WriteCSV(destinationDirectory + "CDIMonitorExportQuery.csv", dsQuery);
						Activity.LogExportActivity(Activity.ActivityType.Export.ExportToCSV, destinationDirectory + "CDIMonitorExportQuery.csv");

						MessageBox.Show("The data has been exported and saved to the following files:\n\n" + destinationDirectory + "CDIMonitorExportEncounter.csv\n" + txtDestinationDirectory.Text + "\\CDIMonitorExportQuery.csv", "Data Export Complete", 
							MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					}
					else
					{
						WriteCSV(destinationDirectory + "CDIMonitorExport.csv", ds);
						Activity.LogExportActivity(Activity.ActivityType.Export.ExportToCSV, destinationDirectory + "CDIMonitorExport.csv");

						MessageBox.Show("The data has been exported and saved to the following file:\n\n" + destinationDirectory + "CDIMonitorExport.csv", "Data Export Complete", 
							MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					}
				}

				// Only reached when no exception occurs. The catch below closes the connection on
				// failure.
				dbAccess.CloseConnection();
			}
			catch(Exception ex)
			{
				// Catches failures from the queries, the workbook save (rethrown by WriteExcel)
				// and the CSV writers.
				ErrorLog.LogError(errorLogFilePath, "CDI Monitor", "The following error occurred while running the btnExportDataClick method of frmDataExport: " + ex.Message, cdiMonitorUser.UserName);
				MessageBox.Show("An error occurred exporting the data.  Please contact VELNOMEX to resolve the issue.",
					"CDI Monitor Error", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				dbAccess.CloseConnection();
			}
		}

		//keep only numeric ids so the list can be placed in the IN clause
		private static string SanitizeIDList(string idList)
		{
			// Splits on commas and keeps each entry that parses as an int, re-rendered by
			// ToString. For example, " 3, x,012,,7" becomes "3,12,7".
			ArrayList ids = new ArrayList();
			if(idList != null)
			{
				foreach(string item in idList.Split(','))
				{
					int id;
					if(int.TryParse(item.Trim(), out id))
					{
						ids.Add(id.ToString());
					}
				}
			}
			// A null list, or one with no numeric entries, yields "0" so the IN clause still has a
			// value. The typed ToArray gives the string[] that string.Join needs.
			return ids.Count == 0 ? "0" : string.Join(",", (string[])ids.ToArray(typeof(string)));
		}

		/// <summary>
		/// The template workbook starts with one sheet. Each DataSet adds a sheet named after its
		/// first table and fills it with one bulk range write. The template sheet, which ends up
		/// last, is then deleted, and the workbook is saved to filePath on close.
		/// </summary>
		private void WriteExcel(string filePath, DataSet[] dsArray)
		{
			Microsoft.Office.Interop.Excel.Application ob_excelApp = new Microsoft.Office.Interop.Excel.Application();
			object missing = System.Reflection.Missing.Value;
			ob_excelApp.Visible = false;
			Microsoft.Office.Interop.Excel.Workbook ob_Workbook = (Microsoft.Office.Interop.Excel.Workbook)ob_excelApp.Workbooks.Add(Microsoft.Office.Interop.Excel.XlWBATemplate.xlWBATWorksheet); //create the workbook
		
			for (int k = 0; k < dsArray.Length; k++)
			{
				//read in the information from the dataset for easy access
				DataSet ds = dsArray[k];
				Microsoft.Office.Interop.Excel.Worksheet ob_worksheet = (Microsoft.Office.Interop.Excel.Worksheet)ob_Workbook.Worksheets.Add(missing, missing, missing, missing);//Create worksheet
				ob_worksheet.Visible = Microsoft.Office.Interop.Excel.XlSheetVisibility.xlSheetVisible;
				ob_worksheet.Name = ds.Tables[0].TableName;
			
				//set up the memory to store things before we put them in the spreadsheet of these dimensions
				int rows = ds.Tables[0].Rows.Count + 1;
				// One extra row holds the header. For example, 250 records with 31 columns become
				// a 251 by 31 array.
				int columns = ds.Tables[0].Columns.Count;
				object[,] oDataArray = new object[rows,columns];
				//write out the data, loop will run slowly due to the accessor methods
				//first the columns
				for( int j = 0; j < columns; j++)
				{
					oDataArray[0,j] = ds.Tables[0].Columns[j].ColumnName;
					for(int i = 1; i < rows; i++)
					{
						// Data row i of the array holds table row i-1. Every value goes through
						// ToString, so DBNull becomes an empty cell and dates and numbers are
						// written as their text form.
						oDataArray[i, j] = ds.Tables[0].Rows[i-1][j].ToString();
					}
				}
				//write the values to the spreadsheets, way faster than single commands
				Microsoft.Office.Interop.Excel.Range r = (Microsoft.Office.Interop.Excel.Range)ob_worksheet.get_Range("A1", missing);
				// Resizing A1 to the array's size lets set_Value fill the whole block in one call.
				r = r.get_Resize(rows, columns);
				r.set_Value(missing, oDataArray);
			}

			// New sheets were inserted in front of the active sheet, so the last sheet is the one
			// created by the template.
			Microsoft.Office.Interop.Excel.Worksheet lastWorksheet = (Microsoft.Office.Interop.Excel.Worksheet)ob_Workbook.Sheets[ob_Workbook.Sheets.Count];
			lastWorksheet.Delete();//delete any left over worksheet
			
			//close and save the workbook
			try
			{
				// Saves changes to filePath while closing. Quit then ends the hidden instance.
				ob_Workbook.Close(true, filePath, false);
				ob_excelApp.Quit();
				ob_excelApp = null;
			}
			catch(Exception ex)
			{
				//We need to make sure any excel objects still floating around go away
				ob_excelApp.Quit();
				ob_excelApp = null;
				// Rethrows so the caller's catch logs the error, shows the message and closes the
				// connection.
				throw ex;
			}
		}
		/// <summary>
		/// Writes the first table as CSV, opening the file in a mode that overwrites any existing
		/// file without asking. Every field is quoted and embedded quotes are doubled, so a value
		/// of He said "hi" becomes "He said ""hi""". A table with no rows produces a header line
		/// only.
		/// </summary>
		private void WriteCSV(string filePath, DataSet ds)
		{
			//first write the header row
			System.IO.StreamWriter sw = new System.IO.StreamWriter(filePath);
			System.Text.StringBuilder sbRow = new System.Text.StringBuilder();
			foreach(DataColumn col in ds.Tables[0].Columns)
			{
				//string is the value then doubles the " so it does not interfere with the csv read
				sbRow.Append("\"" + col.ColumnName.Replace("\"","\"\"") + "\",");
			}//remove the trailing commas before dumping in the text file
			// Each field ends with a closing quote, so TrimEnd removes only the final separator.
			// Two columns A and B give "A","B".
			sw.WriteLine(sbRow.ToString().TrimEnd(",".ToCharArray()));
			//now run through each row of the data table and insert the data so that it will align properly with the header row
			foreach(DataRow row in ds.Tables[0].Rows)
			{
				sbRow = new System.Text.StringBuilder();
				// ItemArray has one entry per column, so each line lines up with the header.
				for(int i = 0; i < row.ItemArray.Length; i++)
				{
					//string is the value then doubles the " so it does not interfere with the csv read
					sbRow.Append("\"" + row[i].ToString().Replace("\"","\"\"") + "\",");
				}//remove the trailing commas before dumping in the file
				sw.WriteLine(sbRow.ToString().TrimEnd(",".ToCharArray()));
			}

			// Closing flushes the buffered lines to disk.
			sw.Close();
		}

		private void txtDestinationDirectory_TextChanged(object sender, System.EventArgs e)
		{
			// Any text, even whitespace, enables export. The Directory.Exists check in the export
			// handler rejects folders that do not exist.
			if(txtDestinationDirectory.Text == "")
			{
				btnExportData.Enabled = false;
			}
			else
			{
				btnExportData.Enabled = true;
			}
		}

		private void btnOpenFile_Click(object sender, System.EventArgs e)
		{
			DialogResult result = folderBrowserDialog1.ShowDialog();
			// Only OK copies the path. Setting Text fires TextChanged, which enables the export
			// button.
			if (result == DialogResult.OK)
			{
				txtDestinationDirectory.Text = folderBrowserDialog1.SelectedPath;
			}
		}

		/// <summary>
		/// The defaults are encounter-only data in Excel format, with the export button disabled.
		/// Equal minimum and maximum sizes keep the form at a fixed size.
		/// </summary>
		private void InitializeComponent() {
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmDataExport));
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.radEncounterQueryFlat = new System.Windows.Forms.RadioButton();
			this.radEncounterQueryNormalized = new System.Windows.Forms.RadioButton();
			this.radEncounter = new System.Windows.Forms.RadioButton();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.radCSV = new System.Windows.Forms.RadioButton();
			this.radExcel = new System.Windows.Forms.RadioButton();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.btnOpenFile = new System.Windows.Forms.Button();
			this.txtDestinationDirectory = new System.Windows.Forms.TextBox();
			this.btnExportData = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
			this.lblTitle = new System.Windows.Forms.Label();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.radEncounterQueryFlat);
			this.groupBox1.Controls.Add(this.radEncounterQueryNormalized);
			this.groupBox1.Controls.Add(this.radEncounter);
			this.groupBox1.Location = new System.Drawing.Point(8, 40);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(368, 104);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Select Data To Export";
			// 
			// radEncounterQueryFlat
			// 
			this.radEncounterQueryFlat.Location = new System.Drawing.Point(16, 72);
			this.radEncounterQueryFlat.Name = "radEncounterQueryFlat";
			this.radEncounterQueryFlat.Size = new System.Drawing.Size(344, 24);
			this.radEncounterQueryFlat.TabIndex = 3;
			this.radEncounterQueryFlat.Text = "Encounter and Query information in 1 flat file or worksheet.";
			// 
			// radEncounterQueryNormalized
			// 
			this.radEncounterQueryNormalized.Location = new System.Drawing.Point(16, 48);
			this.radEncounterQueryNormalized.Name = "radEncounterQueryNormalized";
			this.radEncounterQueryNormalized.Size = new System.Drawing.Size(344, 24);
			this.radEncounterQueryNormalized.TabIndex = 2;
			this.radEncounterQueryNormalized.Text = "Encounter and Query information in 2 files or worksheets.";
			// 
			// radEncounter
			// 
			this.radEncounter.Checked = true;
			this.radEncounter.Location = new System.Drawing.Point(16, 24);
			this.radEncounter.Name = "radEncounter";
			this.radEncounter.Size = new System.Drawing.Size(344, 24);
			this.radEncounter.TabIndex = 1;
			this.radEncounter.TabStop = true;
			this.radEncounter.Text = "Encounter information only.";
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.radCSV);
			this.groupBox2.Controls.Add(this.radExcel);
			this.groupBox2.Location = new System.Drawing.Point(8, 152);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(368, 72);
			this.groupBox2.TabIndex = 1;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Select Export File Format";
			// 
			// radCSV
			// 
			this.radCSV.Location = new System.Drawing.Point(16, 40);
			this.radCSV.Name = "radCSV";
			this.radCSV.Size = new System.Drawing.Size(312, 24);
			this.radCSV.TabIndex = 5;
			this.radCSV.Text = "Comma Delimited File (.csv)";
			// 
			// radExcel
			// 
			this.radExcel.Checked = true;
			this.radExcel.Location = new System.Drawing.Point(16, 16);
			this.radExcel.Name = "radExcel";
			this.radExcel.Size = new System.Drawing.Size(312, 24);
			this.radExcel.TabIndex = 4;
			this.radExcel.TabStop = true;
			this.radExcel.Text = "Excel Worksheet (.xls)";
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.btnOpenFile);
			this.groupBox3.Controls.Add(this.txtDestinationDirectory);
			this.groupBox3.Location = new System.Drawing.Point(8, 240);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(368, 56);
			this.groupBox3.TabIndex = 2;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "Select Export Destination Folder";
			// 
			// btnOpenFile
			// 
			this.btnOpenFile.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnOpenFile.Location = new System.Drawing.Point(328, 24);
			this.btnOpenFile.Name = "btnOpenFile";
			this.btnOpenFile.Size = new System.Drawing.Size(24, 20);
			this.btnOpenFile.TabIndex = 1;
			this.btnOpenFile.Text = "...";
			this.btnOpenFile.Click += new System.EventHandler(this.btnOpenFile_Click);
			// 
			// txtDestinationDirectory
			// 
			this.txtDestinationDirectory.Location = new System.Drawing.Point(16, 24);
			this.txtDestinationDirectory.Name = "txtDestinationDirectory";
			this.txtDestinationDirectory.Size = new System.Drawing.Size(304, 20);
			this.txtDestinationDirectory.TabIndex = 6;
			this.txtDestinationDirectory.Text = "";
			this.txtDestinationDirectory.TextChanged += new System.EventHandler(this.txtDestinationDirectory_TextChanged);
			// 
			// btnExportData
			// 
			this.btnExportData.Enabled = false;
			this.btnExportData.Location = new System.Drawing.Point(80, 304);
			this.btnExportData.Name = "btnExportData";
			this.btnExportData.Size = new System.Drawing.Size(104, 23);
			this.btnExportData.TabIndex = 3;
			this.btnExportData.Text = "Export Data";
			this.btnExportData.Click += new System.EventHandler(this.btnExportData_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Location = new System.Drawing.Point(200, 304);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(104, 23);
			this.btnCancel.TabIndex = 4;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// textBox1
			// 
			this.textBox1.Location = new System.Drawing.Point(16, 24);
			this.textBox1.Name = "textBox1";
			this.textBox1.Size = new System.Drawing.Size(288, 20);
			this.textBox1.TabIndex = 0;
			this.textBox1.Text = "";
			// 
			// lblTitle
			// 
			this.lblTitle.Font = new System.Drawing.Font("Arial", 12F, ((System.Drawing.FontStyle)(((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic)))), System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblTitle.Location = new System.Drawing.Point(16, 8);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(352, 23);
			this.lblTitle.TabIndex = 5;
			this.lblTitle.Text = "Export CDI Monitor Data";
			// 
			// frmDataExport
			// 
			this.AcceptButton = this.btnExportData;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(384, 341);
			this.Controls.Add(this.lblTitle);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnExportData);
			this.Controls.Add(this.groupBox3);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.groupBox2);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MaximumSize = new System.Drawing.Size(392, 368);
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(392, 368);
			this.Name = "frmDataExport";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "CDI Monitor Data Export";
			this.groupBox1.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.groupBox3.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only managed components are disposed, and only when called from Dispose rather than
			// a finalizer.
			if( disposing )
			{
				if(components != null){
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
	}
}
