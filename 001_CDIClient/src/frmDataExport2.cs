/*
 * Lets a user pick one of six report data sets, a date type and range, an output folder and a
 * format, then writes that data to a .csv or .xls file in the folder. The constructor keeps the
 * database access, user, parameters and facility lists passed in by the caller in fields. The
 * export button handler checks the inputs and maps the date-type label to a short key. It then
 * fetches a DataSet through ReportData, confirms any overwrite, calls WriteCSV or WriteExcel, and
 * logs the activity. Both writers read the current control values again to build a header block
 * above the rows of the DataSet's first table.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.IO;
using System.Text;
using System.Diagnostics;
using VELLETRA;
using VELLETRA.CDIMonitorObjects;
using CDIMonitorReporting;
using VELLETRA.Data;

namespace CDIClient
{
	/// <summary>
	/// Summary description for frmDataExport2.
	/// </summary>
	public class frmDataExport2 : ChildFormBase
	{
		private System.Windows.Forms.Label lblTitle;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnExportData;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.Button btnOpenFile;
		private System.Windows.Forms.TextBox txtDestinationDirectory;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.RadioButton radCSV;
		private System.Windows.Forms.RadioButton radExcel;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox cbxDataSet;
		private System.Windows.Forms.DateTimePicker datStartDate;
		private System.Windows.Forms.DateTimePicker datEndDate;
		private System.Windows.Forms.Button button1;
		private System.ComponentModel.Container components;
		/// <summary>
		/// Passed to every ReportData query; the export handler closes it after a file is written
		/// or when its catch runs.
		/// </summary>
		private DatabaseAccess dbAccess;
		private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
		private VELLETRA.CDIMonitorObjects.CDIMonitorUser cdiMonitorUser;
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.ComboBox cbxDateType;
		private System.Windows.Forms.CheckBox cbxIncludeIncompleteRecords;
		/// <summary>
		/// Supplies the DRG value, which is converted to text and passed to every query.
		/// </summary>
		private VELLETRA.CDIMonitorObjects.Parameters parameters;
		private string errorLogFilePath = "";
		/// <summary>
		/// Passed unchanged as the facility filter to each ReportData query, while facilityNameList
		/// is only printed in the export headers.
		/// </summary>
		private string facilityIDList = "";
		private string facilityNameList = "";

		/// <summary>
		/// InitializeComponent must run first because the lines after it set properties on the
		/// controls it creates. The one-year MaxDate replaces the designer's 2099 limit. Selecting
		/// Items[0] makes Encounter Data and Admit Date the defaults, so both switches in the
		/// export handler have a value to match on first use.
		/// </summary>
		public frmDataExport2(DatabaseAccess dbAccess, string errorLogFilePath, VELLETRA.CDIMonitorObjects.CDIMonitorUser cdiMonitorUser, VELLETRA.CDIMonitorObjects.Parameters parameters, string facilityIDList, string facilityNameList)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			this.dbAccess = dbAccess;
			this.errorLogFilePath = errorLogFilePath;
			this.cdiMonitorUser = cdiMonitorUser;
			this.parameters = parameters;
			this.facilityIDList = facilityIDList;
			this.facilityNameList = facilityNameList;

			//restrict the datetimepicker controls to dates 1 year into the future
			this.datStartDate.MaxDate = System.DateTime.Now.AddYears(1);
			this.datEndDate.MaxDate = System.DateTime.Now.AddYears(1);
			this.cbxDataSet.SelectedItem = cbxDataSet.Items[0];
			this.cbxDateType.SelectedItem = cbxDateType.Items[0];
		}

		/// <summary>
		/// Runs the whole export, returning early without writing on a bad range, a missing folder
		/// or a declined overwrite. Any exception from the queries or writers, including the one
		/// WriteExcel rethrows, reaches the outer catch, which logs it under the current user and
		/// shows a generic error.
		/// </summary>
		private void btnExportData_Click(object sender, System.EventArgs e)
		{
			try
			{
				//perform base data validation
				if (this.datStartDate.Value > this.datEndDate.Value)
				{
					// The check uses the pickers' full Value, so equal start and end dates pass
					// and give a one-day range; only a start after the end stops here.
					MessageBox.Show("Please enter an End Date that is greater or equal to the Start Date.\n", "Data Entry Error", System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}

				//validate that the destination directory exists
				if (!Directory.Exists(this.txtDestinationDirectory.Text))
				{
					MessageBox.Show("The destination folder you selected does not exist.  Please choose an existing folder.", "Data Export Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
					return;
				}
				
				// Adds a backslash only when it is missing, so "C:\Exports" and "C:\Exports\" both
				// give "C:\Exports\" and the file name can be appended directly.
				string directory = this.txtDestinationDirectory.Text.EndsWith("\\") ? this.txtDestinationDirectory.Text : this.txtDestinationDirectory.Text + "\\";
				//set the date type
				string dateType = "";
				// The date-type box allows free typing. Text that matches none of these four
				// labels leaves dateType empty, and that empty key is passed to the query and
				// printed in the header.
				switch (this.cbxDateType.Text)
				{
					case "Admit Date":
						dateType = "Admit";
						break;
					case "CDS Review Date":
						dateType = "CDSReview";
						break;
					case "Coder Review Date":
						dateType = "CoderReview";
						break;
					case "Discharge Date":
						dateType = "Discharge";
						break;
				}
				//retrieve the data
				DataSet ds = new DataSet();
				// Each case calls a different ReportData method with the same dates, facility list
				// and DRG text. The pickers use Short format, so their Text has no time and
				// Convert.ToDateTime yields midnight of each day. Where a method takes the last
				// flag, it mirrors the Include Incomplete Records box; Encounter Query Data
				// ignores the box.
				switch (this.cbxDataSet.SelectedItem.ToString())
				{
					case "Encounter Data":
						if (this.cbxIncludeIncompleteRecords.Checked == true)
						{
							ds = ReportData.GetEncounterDataSet(this.dbAccess, Convert.ToDateTime(this.datStartDate.Text), Convert.ToDateTime(this.datEndDate.Text), this.facilityIDList, this.parameters.DRG.ToString(), dateType, false, true);
						}
						else
						{
							ds = ReportData.GetEncounterDataSet(this.dbAccess, Convert.ToDateTime(this.datStartDate.Text), Convert.ToDateTime(this.datEndDate.Text), this.facilityIDList, this.parameters.DRG.ToString(), dateType, false, false);
						}
						break;
					case "Encounter Query Data":
						ds = ReportData.GetEncounterQueryDataSet(this.dbAccess, Convert.ToDateTime(this.datStartDate.Text), Convert.ToDateTime(this.datEndDate.Text), this.facilityIDList, this.parameters.DRG.ToString(), dateType);
						break;
					case "CDS Performance Data":
						if (this.cbxIncludeIncompleteRecords.Checked == true)
						{
							ds = ReportData.GetCDSPerformanceDataSet(this.dbAccess, Convert.ToDateTime(this.datStartDate.Text), Convert.ToDateTime(this.datEndDate.Text), this.facilityIDList, this.parameters.DRG.ToString(), dateType, false, true);
						}
						else
						{
							ds = ReportData.GetCDSPerformanceDataSet(this.dbAccess, Convert.ToDateTime(this.datStartDate.Text), Convert.ToDateTime(this.datEndDate.Text), this.facilityIDList, this.parameters.DRG.ToString(), dateType, false, false);
						}
						break;
					case "Coder Performance Data":
						if (this.cbxIncludeIncompleteRecords.Checked == true)
						{
							ds = ReportData.GetCoderPerformanceDataSet(this.dbAccess, Convert.ToDateTime(this.datStartDate.Text), Convert.ToDateTime(this.datEndDate.Text), this.facilityIDList, this.parameters.DRG.ToString(), dateType, false, true);
						}
						else
						{
							ds = ReportData.GetCoderPerformanceDataSet(this.dbAccess, Convert.ToDateTime(this.datStartDate.Text), Convert.ToDateTime(this.datEndDate.Text), this.facilityIDList, this.parameters.DRG.ToString(), dateType, false, false);
						}
						break;
					case "Physician Performance Data":
						if (this.cbxIncludeIncompleteRecords.Checked == true)
						{
							ds = ReportData.GetPhysicianPerformanceDataSet(this.dbAccess, Convert.ToDateTime(this.datStartDate.Text), Convert.ToDateTime(this.datEndDate.Text), this.facilityIDList, this.parameters.DRG.ToString(), dateType, false, true);
						}
						else
						{
							ds = ReportData.GetPhysicianPerformanceDataSet(this.dbAccess, Convert.ToDateTime(this.datStartDate.Text), Convert.ToDateTime(this.datEndDate.Text), this.facilityIDList, this.parameters.DRG.ToString(), dateType, false, false);
						}
						break;
					case "Query Performance Data":
						if (this.cbxIncludeIncompleteRecords.Checked == true)
						{
							ds = ReportData.GetQueryPerformanceDataSet(this.dbAccess, Convert.ToDateTime(this.datStartDate.Text), Convert.ToDateTime(this.datEndDate.Text), this.facilityIDList, this.parameters.DRG.ToString(), dateType, false, true);
						}
						else
						{
							ds = ReportData.GetQueryPerformanceDataSet(this.dbAccess, Convert.ToDateTime(this.datStartDate.Text), Convert.ToDateTime(this.datEndDate.Text), this.facilityIDList, this.parameters.DRG.ToString(), dateType, false, false);
						}
						break;
				}
				
				//create the files
				if (this.radExcel.Checked == true)
				{
					// Spaces are stripped from the data set label, so Encounter Data becomes
					// EncounterData.xls, and each data set always maps to the same file name in a
					// folder.
					string filename = this.cbxDataSet.SelectedItem.ToString().Replace(" ", "") + ".xls";
					if (File.Exists(directory + filename))
					{
						// Answering No returns without exporting. Yes deletes the old file first,
						// and a failed delete logs and returns, so the writer never runs.
						if (MessageBox.Show("The file already exists.  Do you want to overwrite it?", "File Exists", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
						{
							try
							{
								File.Delete(directory + filename);
							}
							catch (Exception ex)
							{
								MessageBox.Show("An error occurred overwriting " + directory + filename + ".  Please make sure you have permission to overwrite and try again.", "Export Error", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
								ErrorLog.LogError(this.errorLogFilePath, "CDI Monitor", "An error occurred while deleting an existing export file so the excel interop file can write the file. Error Message: " + ex.Message, this.cdiMonitorUser.UserName);
								return;
							}
						}
						else
						{
							return;
						}
					}
					// The activity log and the confirmation run only after WriteExcel returns, so
					// a failed write skips both and falls to the outer catch.
					WriteExcel(directory + filename, ds, dateType);
					Activity.LogExportActivity(VELLETRA.CDIMonitorObjects.Activity.ActivityType.Export.ExportToExcel, directory + filename);
					MessageBox.Show("The data has been exported and saved to the following file: \n\n" + directory + filename, "Data Export Complete", MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
				else
				{
					// Uses the same naming and overwrite flow as the Excel branch with a .csv
					// extension, e.g. CDSPerformanceData.csv.
					string filename = this.cbxDataSet.SelectedItem.ToString().Replace(" ", "") + ".csv";
					if (File.Exists(directory + filename))
					{
						if (MessageBox.Show("The file already exists.  Do you want to overwrite it?", "File Exists", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
						{
							try
							{
								File.Delete(directory + filename);
							}
							catch (Exception ex)
							{
								MessageBox.Show("An error occurred overwriting " + directory + filename + ".  Please make sure you have permission to overwrite and try again.", "Export Error", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
								ErrorLog.LogError(this.errorLogFilePath, "CDI Monitor", "An error occurred while deleting an existing export file so the excel interop file can write the file. Error Message: " + ex.Message, this.cdiMonitorUser.UserName);
								return;
							}
						}
						else
						{
							return;
						}
					}
					WriteCSV(directory + filename, ds, dateType);
					Activity.LogExportActivity(VELLETRA.CDIMonitorObjects.Activity.ActivityType.Export.ExportToCSV, directory + filename);
					MessageBox.Show("The data has been exported and saved to the following file:\n\n" + directory + filename, "Data Export Complete", MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
				// Reached only after a file is written; the catch below closes the connection on
				// the error path.
				this.dbAccess.CloseConnection();
			}
			catch (Exception ex)
			{
				ErrorLog.LogError(errorLogFilePath, "CDI Monitor", "The following error occurred while running the btnExportDataClick method of frmDataExport: " + ex.Message, this.cdiMonitorUser.UserName);
				MessageBox.Show("An error occurred exporting the data.  Please contact VELNOMEX to resolve the issue.", "CDI Monitor Error", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				dbAccess.CloseConnection();
			}
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			// btnCancel is also the form's CancelButton, so pressing Escape reaches this handler
			// too.
			this.Close();
		}

		/// <summary>
		/// Method to export the data set to a comma delimited file.
		/// </summary>
		private void WriteCSV(string filePath, DataSet ds, string dateType)
		{
			// Opening with append false creates or truncates the file. The output is eight
			// labelled lines, a blank ninth line, a quoted line of column names, then one quoted
			// line per row of the first table.
			StreamWriter sw = new StreamWriter(filePath, false);
			StringBuilder sbValues = new StringBuilder();

			//first create the header rows - export time and user information
			sw.WriteLine("CDI Monitor Data Export");
			sw.WriteLine("Data Set Exported: " + this.cbxDataSet.SelectedItem.ToString());
			sw.WriteLine("Include Incomplete Records: " + this.cbxIncludeIncompleteRecords.Checked.ToString());
			sw.WriteLine(dateType + " Start Date: " + this.datStartDate.Text);
			sw.WriteLine(dateType + " End Date: " + this.datEndDate.Text);
			sw.WriteLine("Facilities Included: " + this.facilityNameList);
			sw.WriteLine("Exported By: " + cdiMonitorUser.UserName);
			sw.WriteLine("Export Date: " + System.DateTime.Now.ToShortDateString());
			sw.WriteLine(); //this is the blank 9th row

			// Build the header
			foreach (DataColumn c in ds.Tables[0].Columns)
			{
				// Each name is wrapped in quotes with embedded quotes doubled, so a column named
				// Size "L" is written as "Size ""L""" followed by a comma.
				sbValues.Append("\"" + c.ColumnName.Replace("\"", "\"\"") + "\",");
			}

			// Write the header string to the file
			sw.WriteLine(sbValues.ToString().TrimEnd(",".ToCharArray()));

			// Incrementally write the rest of the dataset, enclosing each value in double quotes and escaping any double quotes in the value string
			foreach (DataRow r in ds.Tables[0].Rows)
			{
				sbValues = new StringBuilder();
				for (int k = 0; k < r.ItemArray.Length; k++)
				{
					//write the value out to string
					sbValues.Append("\"" + r[k].ToString().Replace("\"", "\"\"") + "\",");
				}
				// TrimEnd removes only the final separator because every field ends in a quote; a
				// row holding 5 and ab becomes "5","ab", and a DBNull value becomes "".
				sw.WriteLine(sbValues.ToString().TrimEnd(",".ToCharArray()));
			}
			// Closing flushes the buffered lines to disk; before this call the file may be
			// incomplete.
			sw.Close();
		}


		/// <summary>
		/// Method to export the data to Excel
		/// </summary>
		private void WriteExcel(string filePath, DataSet ds, string dateType)
		{
			// Starts a hidden Excel instance through COM interop. The sheet is filled in memory
			// and only saved to disk by the Close call at the end.
			Microsoft.Office.Interop.Excel.Application xlApp = new Microsoft.Office.Interop.Excel.ApplicationClass();
			xlApp.Visible = false;
			// xlWBATWorksheet creates a workbook with one sheet. The Add call with all arguments
			// missing inserts a new sheet before it, so the original sheet ends up last and is
			// deleted further down.
			Microsoft.Office.Interop.Excel.Workbook xlWorkBook = xlApp.Workbooks.Add(Microsoft.Office.Interop.Excel.XlWBATemplate.xlWBATWorksheet);
			Microsoft.Office.Interop.Excel.Worksheet xlWorkSheet = (Microsoft.Office.Interop.Excel.Worksheet)xlWorkBook.Worksheets.Add(System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value);

			xlWorkSheet.Visible = Microsoft.Office.Interop.Excel.XlSheetVisibility.xlSheetVisible;
			// The sheet takes the data set label as its name, e.g. Encounter Data.
			xlWorkSheet.Name = this.cbxDataSet.SelectedItem.ToString();
			int i = 0;
			int k = 0;

			//insert the header information first
			int iFirstDataRow = ds.Tables[0].Rows.Count + 20;
			int iFirstDataColumn = ds.Tables[0].Columns.Count;
			// The array holds the data rows plus 20 extra rows. For 3 rows and 4 columns it is 23
			// by 4: rows 0 to 6 hold header text, row 7 is blank, row 8 holds column names, rows 9
			// to 11 hold data, and the rest stay null.
			object[,] xlRowData = new object[iFirstDataRow, iFirstDataColumn];  //interop requires the 2 dimensional array object

			// All header text goes in column 0. Unlike the CSV header, the incomplete-records flag
			// shares the data set line here.
			xlRowData[0, 0] = "CDI Monitor Data Export";
			xlRowData[1, 0] = "Data Set Exported: " + this.cbxDataSet.SelectedItem.ToString() + " Include Incomplete Records: " + cbxIncludeIncompleteRecords.Checked.ToString();
			xlRowData[2, 0] = dateType + " Start Date: " + this.datStartDate.Text;
			xlRowData[3, 0] = dateType + " End Date: " + this.datEndDate.Text;
			xlRowData[4, 0] = "Facilities Included: " + this.facilityNameList;
			xlRowData[5, 0] = "Exported By: " + cdiMonitorUser.UserName;
			xlRowData[6, 0] = "Export Date: " + System.DateTime.Now.ToShortDateString();
			//that includes 1 row of blanks

			//insert header rows for the data columns starting in row 9
			for (i = 0; i < iFirstDataColumn; i++)
			{
				//since the dataset could have string values starting with an equals sign - which is interpreted by Excel as a function - add an apostrophe to the front of the string.
				xlRowData[8, i] = "'" + ds.Tables[0].Columns[i].ColumnName;
				//should now have the column headings.  Now insert the dataset in
				for (k = 1; k < (ds.Tables[0].Rows.Count + 1); k++)
				{
					// DataTable row k-1 goes to array row k+8, below the header block and the
					// column-name row; with k=1 the first data row lands at index 9, which is
					// sheet row 10. The apostrophe also makes Excel store numbers and dates as
					// text.
					xlRowData[(k + 8), i] = "'" + ds.Tables[0].Rows[k - 1][i].ToString();
				}
			}

			//now make the worksheet the size of the array
			Microsoft.Office.Interop.Excel.Range xlRange;
			// Resizing A1 to the array's dimensions gives a range that exactly matches xlRowData,
			// so the single Value2 assignment writes every cell in one interop call.
			xlRange = xlWorkSheet.get_Range("A1", Type.Missing);
			xlRange = xlRange.get_Resize(iFirstDataRow, iFirstDataColumn);
			xlRange.Value2 = xlRowData;
						
			// Removes the last sheet, which is the workbook's original sheet after the earlier
			// Add.
			xlApp.ActiveWorkbook.Sheets[xlApp.ActiveWorkbook.Sheets.Count].Delete();

			//close and clean-up
			try
			{
				// Passing saveChanges true with a file name saves the workbook to filePath; the
				// caller has already deleted any earlier file at that path.
				xlWorkBook.Close(true, filePath, false);  //file, saveChanges, notShared
				xlApp.Quit();
				xlApp = null;
			}
			catch (Exception e)
			{
				// Excel is asked to quit on failure as well, before the exception is rethrown to
				// btnExportData_Click.
				xlApp.Quit();
				xlApp = null;
				//rethrow the exception back to the main method: btnExportDataClick
				throw e;
			}
		}

		private void txtDestinationDirectory_TextChanged(object sender, System.EventArgs e)
		{
			// The designer starts the export button disabled, so it becomes usable only once the
			// folder box holds some text; whether the folder exists is checked only at export
			// time.
			if (this.txtDestinationDirectory.Text == "")
			{
				this.btnExportData.Enabled = false;
			}
			else
			{
				this.btnExportData.Enabled = true;
			}
		}

		private void btnOpenFile_Click(object sender, System.EventArgs e)
		{
			// Choosing OK writes the path into the text box, which raises TextChanged and enables
			// the export button; Cancel leaves the box unchanged.
			DialogResult result = folderBrowserDialog1.ShowDialog();
			if (result == DialogResult.OK)
			{
				this.txtDestinationDirectory.Text = folderBrowserDialog1.SelectedPath;
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Releases the designer's component container only on an explicit dispose, before the
			// base class disposes the form.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmDataExport2));
			this.lblTitle = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.cbxDataSet = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.datEndDate = new System.Windows.Forms.DateTimePicker();
			this.datStartDate = new System.Windows.Forms.DateTimePicker();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnExportData = new System.Windows.Forms.Button();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.btnOpenFile = new System.Windows.Forms.Button();
			this.txtDestinationDirectory = new System.Windows.Forms.TextBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.radCSV = new System.Windows.Forms.RadioButton();
			this.radExcel = new System.Windows.Forms.RadioButton();
			this.button1 = new System.Windows.Forms.Button();
			this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.cbxDateType = new System.Windows.Forms.ComboBox();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.cbxIncludeIncompleteRecords = new System.Windows.Forms.CheckBox();
			this.groupBox1.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox4.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblTitle
			// 
			this.lblTitle.Font = new System.Drawing.Font("Arial", 12F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblTitle.Location = new System.Drawing.Point(16, 8);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(352, 23);
			this.lblTitle.TabIndex = 6;
			this.lblTitle.Text = "Export CDI Monitor Data";
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.cbxIncludeIncompleteRecords);
			this.groupBox1.Controls.Add(this.cbxDataSet);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Location = new System.Drawing.Point(8, 40);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(368, 80);
			this.groupBox1.TabIndex = 7;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Select Data To Export";
			// 
			// cbxDataSet
			// 
			this.cbxDataSet.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbxDataSet.Items.AddRange(new object[] {
															"Encounter Data",
															"Encounter Query Data",
															"CDS Performance Data",
															"Coder Performance Data",
															"Physician Performance Data",
															"Query Performance Data"});
			this.cbxDataSet.Location = new System.Drawing.Point(112, 24);
			this.cbxDataSet.Name = "cbxDataSet";
			this.cbxDataSet.Size = new System.Drawing.Size(192, 21);
			this.cbxDataSet.TabIndex = 1;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 28);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(80, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "Data Set:";
			// 
			// datEndDate
			// 
			this.datEndDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.datEndDate.Location = new System.Drawing.Point(112, 72);
			this.datEndDate.MaxDate = new System.DateTime(2099, 12, 31, 0, 0, 0, 0);
			this.datEndDate.MinDate = new System.DateTime(2000, 1, 1, 0, 0, 0, 0);
			this.datEndDate.Name = "datEndDate";
			this.datEndDate.Size = new System.Drawing.Size(192, 20);
			this.datEndDate.TabIndex = 5;
			// 
			// datStartDate
			// 
			this.datStartDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.datStartDate.Location = new System.Drawing.Point(112, 48);
			this.datStartDate.MaxDate = new System.DateTime(2099, 12, 31, 0, 0, 0, 0);
			this.datStartDate.MinDate = new System.DateTime(2000, 1, 1, 0, 0, 0, 0);
			this.datStartDate.Name = "datStartDate";
			this.datStartDate.Size = new System.Drawing.Size(192, 20);
			this.datStartDate.TabIndex = 4;
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(200, 384);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(104, 23);
			this.btnCancel.TabIndex = 11;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnExportData
			// 
			this.btnExportData.Enabled = false;
			this.btnExportData.Location = new System.Drawing.Point(80, 384);
			this.btnExportData.Name = "btnExportData";
			this.btnExportData.Size = new System.Drawing.Size(104, 23);
			this.btnExportData.TabIndex = 10;
			this.btnExportData.Text = "Export Data";
			this.btnExportData.Click += new System.EventHandler(this.btnExportData_Click);
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.btnOpenFile);
			this.groupBox3.Controls.Add(this.txtDestinationDirectory);
			this.groupBox3.Location = new System.Drawing.Point(8, 320);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(368, 56);
			this.groupBox3.TabIndex = 9;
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
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.radCSV);
			this.groupBox2.Controls.Add(this.radExcel);
			this.groupBox2.Location = new System.Drawing.Point(8, 240);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(368, 72);
			this.groupBox2.TabIndex = 8;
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
			// button1
			// 
			this.button1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.button1.Location = new System.Drawing.Point(200, 384);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(104, 23);
			this.button1.TabIndex = 11;
			this.button1.Text = "Cancel";
			// 
			// groupBox4
			// 
			this.groupBox4.Controls.Add(this.cbxDateType);
			this.groupBox4.Controls.Add(this.label4);
			this.groupBox4.Controls.Add(this.label5);
			this.groupBox4.Controls.Add(this.label6);
			this.groupBox4.Controls.Add(this.datStartDate);
			this.groupBox4.Controls.Add(this.datEndDate);
			this.groupBox4.Location = new System.Drawing.Point(8, 128);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.Size = new System.Drawing.Size(368, 104);
			this.groupBox4.TabIndex = 8;
			this.groupBox4.TabStop = false;
			this.groupBox4.Text = "Select Date Type && Range";
			// 
			// cbxDateType
			// 
			this.cbxDateType.Items.AddRange(new object[] {
															 "Admit Date",
															 "CDS Review Date",
															 "Coder Review Date",
															 "Discharge Date"});
			this.cbxDateType.Location = new System.Drawing.Point(112, 24);
			this.cbxDateType.Name = "cbxDateType";
			this.cbxDateType.Size = new System.Drawing.Size(192, 21);
			this.cbxDateType.TabIndex = 6;
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(16, 52);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(96, 16);
			this.label4.TabIndex = 3;
			this.label4.Text = "Start Date:";
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(16, 76);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(88, 16);
			this.label5.TabIndex = 2;
			this.label5.Text = "End Date:";
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(16, 28);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(80, 16);
			this.label6.TabIndex = 0;
			this.label6.Text = "Date Type:";
			// 
			// cbxIncludeIncompleteRecords
			// 
			this.cbxIncludeIncompleteRecords.Location = new System.Drawing.Point(112, 48);
			this.cbxIncludeIncompleteRecords.Name = "cbxIncludeIncompleteRecords";
			this.cbxIncludeIncompleteRecords.Size = new System.Drawing.Size(192, 24);
			this.cbxIncludeIncompleteRecords.TabIndex = 2;
			this.cbxIncludeIncompleteRecords.Text = "Include Incomplete Records";
			// 
			// frmDataExport2
			// 
			this.AcceptButton = this.btnExportData;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(384, 409);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnExportData);
			this.Controls.Add(this.groupBox3);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.lblTitle);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.groupBox4);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmDataExport2";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "CDI Monitor Data Export";
			this.groupBox1.ResumeLayout(false);
			this.groupBox3.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.groupBox4.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
