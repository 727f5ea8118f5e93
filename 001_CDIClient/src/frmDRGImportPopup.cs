/*
 * Lets the user pick a '|' delimited text file and load its rows as DRG records for one DRG
 * system. The constructor stores the system id and name, the error log path and the database
 * access object, then fills the instructions label. On Import, the click handler reads every line,
 * splits it on '|' and validates all rows. If any check fails, it appends the messages to the
 * error log; otherwise it builds one insert statement per row and passes the whole list to a
 * single ExecuteSQL call. A read or validation exception is logged and reported, and nothing is
 * inserted.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using VELLETRA;
using VELLETRA.Data;

namespace CDIClient 
{
	public class frmDRGImportPopup : ChildFormBase
	{
		/// <summary>
		/// Written as the DRGSystemID value of every inserted row.
		/// </summary>
		private int DRGSystemRecID = 0;
		/// <summary>
		/// Used only inside the instructions text.
		/// </summary>
		private string DRGSystemName = "";
		DatabaseAccess dbAccess;
		/// <summary>
		/// This file receives ErrorLog entries and also the raw validation messages that the import
		/// handler appends to it directly.
		/// </summary>
		private string ErrorLogFilePath = "";
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label lblTitle;
		private System.Windows.Forms.Button btnImportDRGs;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Label lblInstructions;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtImportFilePath;
		private System.Windows.Forms.Button button1;

		#region Methods
		public frmDRGImportPopup(string drgSystemName, int drgSystemRecID, string errorLogFilePath, DatabaseAccess dbAccess)
		{
			// Must run first because it creates lblInstructions, which WriteImportInstructions
			// overwrites at the end of the constructor.
			InitializeComponent();

			//Get the system name and the outcome rec id
			DRGSystemName = drgSystemName;
			DRGSystemRecID = drgSystemRecID;
			ErrorLogFilePath = errorLogFilePath;
			this.dbAccess = dbAccess;

			WriteImportInstructions();
		}

		/// <summary>
		/// Replaces the designer's placeholder text with the file rules that btnImportDRGs_Click
		/// enforces: four '|' columns, a 3-character DRG, severity 0 to 4, a numeric weight and a
		/// description of at most 250 characters.
		/// </summary>
		private void WriteImportInstructions()
		{
			lblInstructions.Text =	"To import DRGs into the " + DRGSystemName + " DRG system please select the import file and click the 'Import DRGs' button." +
									"\r\n\r\n" +
									"IMPORT FILE SPECIFICATION:\r\n\r\n" +
									"The import file must be a text file with the following requirements:\r\n" +
									"    *The data should begin in the first row.  Please remove any file or column header data.\r\n" +
									"    *Columns should be Vertical Bar \'|\' delimited.\r\n" +
									"    *Rows should be {CR}{LF} delimited (each row is on a new line).\r\n" +
									"\r\n" +
									"The following four columns are required and there can be no other data in the file:\r\n" +
									"    *COLUMN 1: DRG. 3 character field. DRGs with a length < 3 should be right padded with zero/s.\r\n" +
									"    *COLUMN 2: Severity of Illness (Integer). 0 (zero) for non severity drg systems.  1-4 for severity systems.\r\n" +
									"    *COLUMN 3: Relative Weight (Decimal value).\r\n" +
									"    *COLUMN 4: DRG Description. Maximum 250 characters. \r\n";
		}
		#endregion

		#region Windows Form Designer generated code

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDRGImportPopup));
            this.lblTitle = new System.Windows.Forms.Label();
            this.btnImportDRGs = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.lblInstructions = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.txtImportFilePath = new System.Windows.Forms.TextBox();
            this.button1 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.Font = new System.Drawing.Font("Arial", 12F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblTitle.Location = new System.Drawing.Point(12, 9);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(485, 23);
            this.lblTitle.TabIndex = 6;
            this.lblTitle.Text = "CDI Monitor Data Import";
            // 
            // btnImportDRGs
            // 
            this.btnImportDRGs.Location = new System.Drawing.Point(194, 294);
            this.btnImportDRGs.Name = "btnImportDRGs";
            this.btnImportDRGs.Size = new System.Drawing.Size(88, 23);
            this.btnImportDRGs.TabIndex = 7;
            this.btnImportDRGs.Text = "ImportDRGs";
            this.btnImportDRGs.UseVisualStyleBackColor = true;
            this.btnImportDRGs.Click += new System.EventHandler(this.btnImportDRGs_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(288, 294);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(93, 23);
            this.btnCancel.TabIndex = 8;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // lblInstructions
            // 
            this.lblInstructions.Location = new System.Drawing.Point(12, 32);
            this.lblInstructions.Name = "lblInstructions";
            this.lblInstructions.Size = new System.Drawing.Size(556, 195);
            this.lblInstructions.TabIndex = 9;
            this.lblInstructions.Text = "To import data click the \'Import Data\' button.";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 244);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(83, 13);
            this.label1.TabIndex = 10;
            this.label1.Text = "Import File Path:";
            // 
            // txtImportFilePath
            // 
            this.txtImportFilePath.Location = new System.Drawing.Point(15, 261);
            this.txtImportFilePath.Name = "txtImportFilePath";
            this.txtImportFilePath.Size = new System.Drawing.Size(516, 20);
            this.txtImportFilePath.TabIndex = 11;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(537, 261);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(28, 20);
            this.button1.TabIndex = 12;
            this.button1.Text = "...";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // frmDRGImportPopup
            // 
            this.AcceptButton = this.btnImportDRGs;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(580, 329);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.txtImportFilePath);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lblInstructions);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnImportDRGs);
            this.Controls.Add(this.lblTitle);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(588, 356);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(588, 356);
            this.Name = "frmDRGImportPopup";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "CDI Monitor - Import DRGs";
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

		#region Events
		/// <summary>
		/// The User clicked the cancel button.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			//Close the frm.
			Close();
		}		

		/// <summary>
		/// Browse button; a cancelled dialog leaves the typed path unchanged.
		/// </summary>
		private void button1_Click(object sender, System.EventArgs e)
		{
			OpenFileDialog dialog = new OpenFileDialog();
			if(dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				txtImportFilePath.Text = dialog.FileName;
			}
		}

		private void btnImportDRGs_Click(object sender, System.EventArgs e)
		{
			//Make sure there is a file to import
			if(txtImportFilePath.Text == "")
			{
				System.Windows.Forms.MessageBox.Show("Please indicate a file to import.", "DRG Import Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			//Make sure the file exists
			if(!File.Exists(txtImportFilePath.Text))
			{
				System.Windows.Forms.MessageBox.Show("The import file you indicated does not exist.  Please enter an import file.", "DRG Import Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			//Create Error container
			ArrayList drgsToImport = new ArrayList();
			// Collects one message per failed check, so a single line can contribute several
			// messages.
			ArrayList validationErrors = new ArrayList();
			
			//Instantiate a stream reader to read the file then read in data into the drg holder
			StreamReader sr = null;
			// Declared outside the try and incremented once per row in file order, so it gives the
			// file line number, and lineNumber - 1 is that row's index in drgsToImport.
			int lineNumber = 0;

			try
			{
				sr = new StreamReader(txtImportFilePath.Text);
				string str = "";						//reader placeholder
				while((str = sr.ReadLine())!=null)		//read each line until null
				{
					// Every line, blank ones included, becomes one row. A blank line splits into a
					// single empty column and later fails the four-column check, and a trailing
					// '|' yields five columns.
					drgsToImport.Add(str.Split("|".ToCharArray()));		//parse the line and add it to the array
				}
				// The reader is closed before validation starts; if a later step throws, the catch
				// block calls Close on it again.
				sr.Close();

				//Validate the data and hold validation errors
				//Validation Checks
				//		Does each line have 4 columns
				//		Is the length of the DRG = 3
				//		Is the Illness = 0, 1, 2, 3, 4
				//		Does the Description column > 250 characters

				foreach(string[] row in drgsToImport)
				{
					lineNumber++;

					//Check the number of columns
					if(row.GetLength(0) != 4)
					{
						validationErrors.Add("Line " + lineNumber.ToString() + ": Does not have the four required columns.");
					}
					else
					{
						//3 Char DRG
						if(row[0].Length != 3)
						{
							validationErrors.Add("Line " + lineNumber.ToString() + ": Does not have 3 character DRG.");
						}
						//Severity of Illness 0-4
						if(row[1] != "0" && row[1] != "1" && row[1] != "2" && row[1] != "3" && row[1] != "4")
						{
							// Only the exact strings "0" to "4" pass, so values such as " 1" or
							// "01" are rejected.
							validationErrors.Add("Line " + lineNumber.ToString() + ": Has an invalid Severity of Illness (must be 0-4).");
						}
						try
						{
							//Relative Weight - cast to a double to make sure it is really a decimal.
							Convert.ToDouble(row[2]);
						}
						catch(Exception)
						{
							validationErrors.Add("Line " + lineNumber.ToString() + ": Has an invalid Relative Weight value.");
						}
						//Description column < 250 characters
						if(row[3].Length > 250)
						{
							validationErrors.Add("Line " + lineNumber.ToString() + ": The description exceeds 250 characters.");
						}
						//Check for duplicate DRG / SOI combinations
						for(int i = 0; i < drgsToImport.Count; i++)
						{
							// Compares the row against every other row, so each copy of a repeated
							// DRG/severity pair gets its own message. Two matching lines give one
							// message each, and a pair that appears three times gives two messages
							// per line.
							if(i != lineNumber - 1)
							{
								string[] tmpRow= (string[])drgsToImport[i];
								// Rows without four columns are skipped here because they already
								// have their own error and may have no index 1.
								if(tmpRow.Length == 4 && tmpRow[0] == row[0] && tmpRow[1] == row[1])
								{
									validationErrors.Add("Line " + lineNumber.ToString() + ": The DRG/Severity combination is provided more than once.");
								}
							}
						}
					}
				}
			}
			catch(Exception ex)
			{
				//Close the stream reader if it was created
				try
				{
					// sr is still null if the StreamReader constructor threw; the empty catch
					// absorbs the resulting exception so that logging still happens.
					sr.Close();
				}
				catch(Exception) {}
				sr = null;

				//Write to log file and message box
				ErrorLog.LogError(ErrorLogFilePath, "CDI Monitor", "The following error occurred while opening and validating a DRG file for import: " + ex.Message);
				System.Windows.Forms.MessageBox.Show("An error occurred opening and validating the DRG import data.  Please check the Application log then contact VELNOMEX to resolve the problem.", "DRG Import Validation Errors", MessageBoxButtons.OK, MessageBoxIcon.Error);				
				return;
			}

			//If there are validation errors, write the errors to the log file and message the user to
			//	check the log.
			//If there are no validation errors, insert the drgs into the database.
			if(validationErrors.Count > 0)
			{
				// The header goes through ErrorLog, and the individual messages are then appended
				// directly to the same file below it.
				ErrorLog.LogError(ErrorLogFilePath, "CDI Monitor", "The following errors were detected when validating a DRG import file.");
				StreamWriter sw;
				try
				{
					sw = new StreamWriter(ErrorLogFilePath, true);
					foreach(string str in validationErrors)
					{
						sw.WriteLine(str);
					}
					sw.Close();
				}
				catch(Exception ex)
				{
					// If the messages could not be written, the failure is logged and the user
					// still gets the same correct-and-retry prompt.
					ErrorLog.LogError(ErrorLogFilePath, "CDI Monitor", "The following error occurred while writing validation errors from a DRG Import file: " + ex.Message);
					System.Windows.Forms.MessageBox.Show("There were validation errors that have been written to the Application Log (Help -> Application Log).  Please correct the errors and run the import again.", "DRG Import Validation Errors", MessageBoxButtons.OK, MessageBoxIcon.Stop);
					return;
				}
				System.Windows.Forms.MessageBox.Show("There were validation errors that have been written to the Application Log (Help -> Application Log).  Please correct the errors and run the import again.", "DRG Import Validation Errors", MessageBoxButtons.OK, MessageBoxIcon.Stop);
			}
			else
			{
				//Build the insert statements for the DRGs to import
				ArrayList insert = new ArrayList();
				foreach(string[] row in drgsToImport)
				{
					// The file's columns are DRG, severity, weight, description, so row[3] fills
					// Description and row[2] fills RW. Single quotes are doubled in each value.
					// SOI and RW are written unquoted as numbers, relying on the checks above. An
					// empty file reaches this point with no rows and produces an empty list.
					insert.Add( new SqlPackage( string.Format("insert into DRG (DRGSystemID, DRG, SOI, [Description], RW) values ({0}, '{1}', {2}, '{3}', {4})", DRGSystemRecID.ToString(), row[0].Replace("'", "''"), row[1].ToString().Replace("'", "''"), row[3].ToString().Replace("'", "''"), row[2].Replace("'", "''"))  ));
				}

				//Execute the inserts; catch errors and display a message
				try
				{
					dbAccess.ExecuteSQL(insert);
				}
				catch(Exception ex)
				{
					// The connection is closed before the error is logged, and the form stays open
					// so the user can try again.
					dbAccess.CloseConnection();
					ErrorLog.LogError(ErrorLogFilePath, "CDI Monitor", "The following error occurred while inserting import DRGs into the database: " + ex.Message);
					System.Windows.Forms.MessageBox.Show("There were errors saving the DRGs in the database.  Please check the Application Log (Help->Application Log) and call VELNOMEX to resolve the issue.", "DRG Import Validation Errors", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}
				System.Windows.Forms.MessageBox.Show("There DRGs have imported successfully.", "DRG Import Success", MessageBoxButtons.OK, MessageBoxIcon.Information);
				// The form closes only after a successful insert; the validation-error and failure
				// paths leave it open.
				Close();
			}
		}
		#endregion
	}
}
