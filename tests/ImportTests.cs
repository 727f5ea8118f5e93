/*
 * Exercises import profile setup in frmSetup, the import dialog, the automatic import at start and
 * the HL7 import against temporary database files. The constructor prepares each test: it copies
 * the NewestDatabase fixture, places an executable HP3Import.exe in the test folder and makes that
 * folder the working directory. It also seeds facility, insurance, physician, coder and
 * reimbursement rows, then opens a DatabaseAccess connection and loads Parameters for user tester.
 * Forms run through OnUiThread and are driven by the Field, Call and Click reflection helpers.
 * Profiles come from NetworkProfile and are stored with Save. Dispose restores the working
 * directory, stops any FTP server, closes the connection and deletes the folder.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using CDIClient;
using VELLETRA.CDIMonitorObjects;
using VELLETRA.Data;
using VELLETRA.Products.HP3Import;
using VELLETRA.Security.Cryptography;
using Xunit;
using static TestSupport;

// Import profiles (frmSetup), Tools > Import Data (frmImport running HP3Import.exe), the auto
// import at start (frmCDIMain.ProcessAutoImport) and the HL7 import (HL7Import) on temp databases made
// from 004_DatabaseUpdate/schema.sql (brought up by DatabaseUpdate.exe) and hl7schema.sql. frmImport
// writes Profiles.xml and starts HP3Import.exe in the working directory, so these tests run alone.
[CollectionDefinition("Import", DisableParallelization = true)]
public class ImportCollection { }

/// <summary>
/// Joining this collection keeps these tests from running in parallel, which matters because the
/// constructor changes the process-wide current directory.
/// </summary>
[Collection("Import")]
public class ImportTests : IClassFixture<ImportTests.NewestDatabase>, IDisposable
{
	// MRN(0,6) Encounter(6,8) AdmitDate(14,11) PatientName(25,16) PhysicianID(41,4) InsuranceID(45,4) FacilityID(49,4)
	static readonly object[][] AdmissionFields =
	{
		new object[] { "MedicalRecordNumber", "String", 0, 6, true }, new object[] { "Encounter", "String", 6, 8, true },
		new object[] { "AdmitDate", "DateTime", 14, 11, true }, new object[] { "PatientName", "String", 25, 16, false },
		new object[] { "PhysicianID", "String", 41, 4, false }, new object[] { "InsuranceID", "String", 45, 4, false },
		new object[] { "FacilityID", "String", 49, 4, false },
	};
	/// <summary>
	/// Header plus four data lines: two good rows, one with an impossible admit date and one with a
	/// blank MRN. With BeginImportRow 2 the header is skipped, leaving four source rows.
	/// </summary>
	static readonly string[] AdmissionLines =
	{
		"MRN   ENCOUNTRADMIT      NAME            PHY INS FAC ",
		"M0001 E1001   01/15/2025 SMITH JOHN      P01 I01 F01 ",
		"M0002 E1002   01/16/2025 DOE JANE        P99 I99     ",
		"M0003 E1003   13/45/2025 BAD DATE        P01         ",
		"      E1004   01/17/2025 NO MRN                      ",
	};
	// Encounter(0,8) FinalDRG(8,4) DischargeDate(12,11) CoderID(23,3)
	static readonly object[][] BillingFields =
	{
		new object[] { "Encounter", "String", 0, 8, true }, new object[] { "FinalDRG", "String", 8, 4, false },
		new object[] { "DischargeDate", "DateTime", 12, 11, false }, new object[] { "CoderID", "String", 23, 3, false },
	};

	readonly string dir = Temp("ImportTests");
	/// <summary>
	/// Captured before the constructor changes the working directory, so Dispose can put it back.
	/// </summary>
	readonly string cwd = Environment.CurrentDirectory;
	readonly string db, connection;
	/// <summary>
	/// One connection shared by the forms and import calls; Dispose closes it.
	/// </summary>
	readonly DatabaseAccess dbAccess;
	readonly Parameters parameters;
	readonly CDIMonitorUser user;
	Process ftpServer;

	public ImportTests(NewestDatabase newest)
	{
		db = newest.CopyTo(dir);
		// frmImport starts HP3Import.exe from the working directory, as CDIClient does from its own folder;
		// Mono's Process.Start runs a managed .exe only when it is marked executable.
		File.Copy(Exe("HP3Import.exe", "007_HP3Import"), Path.Combine(dir, "HP3Import.exe"));
		// Waits for chmod so the file is executable before any test starts an import.
		Process.Start("chmod", "+x \"" + Path.Combine(dir, "HP3Import.exe") + "\"").WaitForExit();
		// Process-wide; frmImport writes Profiles.xml and starts HP3Import.exe relative to it.
		Environment.CurrentDirectory = dir;
		// Each table gets its first row, so F01, I01, P01 and C1 all have RecID 1. The expected
		// results such as 1|1|1 rely on that, and so does FacilityRecID 1 in the mapping row.
		Sql("INSERT INTO Facility (Name, ClientID) VALUES ('General', 'F01');" +
			"INSERT INTO Insurance (Name, ClientID, MedicareIndicator) VALUES ('Blue', 'I01', 0);" +
			"INSERT INTO Physician (LastName, ID, Inactive) VALUES ('House', 'P01', 0);" +
			"INSERT INTO Coder (LastName, ClientID, Inactive) VALUES ('Coder', 'C1', 0);" +
			// Facility F01 bills CMS version 25 (DRGSystem 8) for discharges from 10/1/2024 to 9/30/2025.
			"INSERT INTO ReimbursementMapping (StartDate, EndDate, FacilityRecID, InsuranceRecID, DRGSystemRecID, BaseRate) VALUES ('2024-10-01 00:00:00', '2025-09-30 00:00:00', 1, 0, 8, 5000)");
		// Same connection-string form the programs take; used to open separate connections and for
		// HL7Import.
		connection = "Provider=SQLOLEDB;Data Source=" + db;
		// Connect opens dbAccess for the copy and returns the Parameters for tester.
		parameters = Connect(db, "tester", out dbAccess);
		user = new CDIMonitorUser(dbAccess);
		user.UserName = "tester";
	}

	public void Dispose()
	{
		Environment.CurrentDirectory = cwd;
		Stop(ftpServer);
		dbAccess.CloseConnection();
		Directory.Delete(dir, true);
	}

	#region Jobs

	[Fact]
	public void SetupSavesAnFtpProfileWithItsPasswordEncryptedAndReadsItBack()
	{
		Directory.CreateDirectory(Path.Combine(dir, "ftp"));
		File.WriteAllLines(Path.Combine(dir, "ftp", "adm.txt"), AdmissionLines);
		ftpServer = Python("-m pyftpdlib -i 127.0.0.1 -p {0} -w -d \"" + Path.Combine(dir, "ftp") + "\" -u user -P pass", out int port);
		string host = "127.0.0.1:" + port;

		OnUiThread(() =>
		{
			// OpenImportTab shows frmSetup on its import configuration tab.
			frmSetup setup = OpenImportTab();
			Field<CheckBox>(setup, "chkAllowImportAdmission").Checked = true;
			Call(setup, "chkAllowImportAdmission_Click", null, EventArgs.Empty);	// lists and selects "Admission"
			// Setting Checked does not raise the Click handlers, so each handler is called
			// directly after the change.
			Field<RadioButton>(setup, "radFTPFile").Checked = true;
			Call(setup, "radFTPFile_Click", null, EventArgs.Empty);
			Field<TextBox>(setup, "txtFTPHost").Text = host;
			Field<TextBox>(setup, "txtFTPFilePath").Text = "adm.txt";
			Field<TextBox>(setup, "txtFTPUserName").Text = "user";
			Field<TextBox>(setup, "txtFTPPassword").Text = "pass";
			Field<TabControl>(setup, "tabControlImports").SelectedIndex = 1;	// Next: fetches the file by FTP
			ImportFile file = Field<ImportFile>(setup, "importFile");
			// All five lines of the fetched file are counted, header included.
			Assert.Equal(AdmissionLines.Length, file.LinesRead);
			// Clicks in the data view put column marks before characters 6, 14 and 25 (each mark shifts the view by one).
			foreach (int click in new[] { 6, 15, 27 })
				file.EvaluateColumnDelineator(click);
			// Rebuilds the data view so the mapping combo boxes exist for the four columns the
			// marks create.
			Call(setup, "FillImportDataView");
			int identifier = 1;	// Medical Record Number, Encounter, Admit Date, Patient Name
			// Each column box gets the next index, starting at 1, in the order the group box lists
			// them.
			foreach (ComboBox column in Field<GroupBox>(setup, "grpDataMappings").Controls.OfType<ComboBox>())
				column.SelectedIndex = identifier++;
			// SaveProfile returns true once the profile is stored in Params.
			Assert.True((bool)Call(setup, "SaveProfile"));
			setup.Close();
		});

		XmlDocument stored = new XmlDocument();
		stored.LoadXml(Text("SELECT Value1 FROM Params WHERE ParameterName = 'ImportConfigurationXML'"));
		// The password is stored encrypted: the saved text differs from the plain one, and the
		// default Decryptor turns it back.
		string cipher = stored.SelectSingleNode("/Profiles/Profile/FTPPassword").InnerText;
		Assert.NotEqual("pass", cipher);
		Assert.Equal("pass", new Decryptor().Decrypt(cipher));
		XmlDocument read = new XmlDocument();
		// Read through a new Parameters on its own connection, so the check covers what is in the
		// database rather than the form's state.
		read.LoadXml(new Parameters(new DatabaseAccess(connection), "tester").ImportConfigurationXml);
		Profile profile = new Profiles(read.SelectSingleNode("/Profiles"))[0];
		Assert.Equal(new[] { "Admission", host, "adm.txt", "user", "pass" }, new[] { profile.ProfileName, profile.FTPHost, profile.FTPFilePath, profile.FTPUserName, profile.FTPPassword });
		Assert.False(profile.NetworkFileIndicator);
		// The marks split the columns at 6, 14 and 25, giving lengths 6, 8 and 11. The last column
		// runs to the line's end, 25 + 28 = 53, and only the first three identifiers are stored as
		// required.
		Assert.Equal(new[] { "MedicalRecordNumber 0 6 String True", "Encounter 6 8 String True", "AdmitDate 14 11 DateTime True", "PatientName 25 28 String False" },
			profile.DataFields.Cast<DataField>().Select(f => f.FieldName + " " + f.StartPosition + " " + f.Length + " " + f.DataType + " " + f.RequiredIndicator));

		// Choosing the profile again fills the file setup from the stored profile.
		OnUiThread(() =>
		{
			frmSetup setup = OpenImportTab();
			// Selecting the first profile type loads the saved Admission profile back into the
			// controls.
			Field<ComboBox>(setup, "cbxProfileType").SelectedIndex = 0;
			Assert.Equal(new[] { host, "pass" }, new[] { Field<TextBox>(setup, "txtFTPHost").Text, Field<TextBox>(setup, "txtFTPPassword").Text });
			Assert.True(Field<RadioButton>(setup, "radFTPFile").Checked);
			setup.Close();
		});
	}

	[Fact]
	public void ImportDataInsertsTheAdmissionsLogsTheErrorsAndCountsThemAsDuplicatesTheSecondTime()
	{
		// BeginImportRow 2 skips the header; Save stores the profile in Params and returns the
		// list.
		Profile admission = Save(NetworkProfile("Admission", "adm.txt", 2, AdmissionFields, AdmissionLines))[0];

		// Runs the whole import directly; the log path built from the folder is the CDIImport.log
		// read below.
		string summary = frmImport.ProcessImport(admission, frmImport.GetImportLogFilePath(dir + "/"), dbAccess, parameters, user);

		// Of four source rows, M0001 and M0002 import, while the bad date and the blank MRN count
		// as errors.
		Assert.Contains("Total Rows in Source File: 4\r\nTotal Rows Imported      : 2\r\nTotal Duplicate Rows     : 0\r\nTotal Rows with Errors   : 2", summary);
		// M0001 matches P01, I01 and F01, all RecID 1. M0002's P99 and I99 have no rows and store
		// 0, and its blank facility stays null.
		Assert.Equal("M0001|SMITH JOHN|2025-01-15 00:00:00|1|1|1;M0002|DOE JANE|2025-01-16 00:00:00|0|0|",
			Text("SELECT group_concat(r, ';') FROM (SELECT MedicalRecordNumber || '|' || PatientLastName || '|' || Admitted || '|' || PhysicianRecID || '|' || InsuranceRecID || '|' || ifnull(FacilityRecID, '') AS r FROM CDI WHERE ImportDate IS NOT NULL ORDER BY Encounter)"));
		string log = File.ReadAllText(Path.Combine(dir, "CDIImport.log"));
		Assert.Contains("Data Error: AdmitDate contains invalid data.    Original Data: " + AdmissionLines[3], log);
		Assert.Contains("Data Error: MedicalRecordNumber contains invalid data.    Original Data: " + AdmissionLines[4], log);
		// Activity 2001 lists the encounters imported by this run.
		Assert.Equal("E1001,E1002", Text("SELECT group_concat(e.Encounter) FROM ActivityEncounters e JOIN ActivityLog l ON l.RecID = e.ActivityLogRecID WHERE l.ActivityID = 2001"));
		// Profiles.xml, written for HP3Import.exe, no longer exists once the import ends.
		Assert.False(File.Exists(Path.Combine(dir, "Profiles.xml")));

		// Same file again: both good rows now match stored encounters.
		summary = frmImport.ProcessImport(admission, frmImport.GetImportLogFilePath(dir + "/"), dbAccess, parameters, user);

		Assert.Contains("Total Rows Imported      : 0\r\nTotal Duplicate Rows     : 2", summary);
		// Duplicates are not inserted, so CDI still holds two rows.
		Assert.Equal("2", Text("SELECT COUNT(*) FROM CDI"));
	}

	[Fact]
	public void ImportDataWithNoSavedProfileSaysThereAreNone()
	{
		OnUiThread(() =>
		{
			using (frmImport import = new frmImport(dbAccess, dir + "/", Path.Combine(dir, "CDIError.log"), parameters, user))
			{
				import.Show();
				// With no profiles saved, btnImport writes only this message and relabels the
				// button Done.
				Click(import, "btnImport");
				Assert.Equal("There are no import profiles defined.", Field<RichTextBox>(import, "richTextBox1").Text.Trim());
				Assert.Equal("Done", Field<Button>(import, "btnDone").Text);
			}
		});
	}

	[Fact]
	public void AutoImportAtStartRunsTheEnabledProfilesOnlyWhenTurnedOnAndTheFileIsNew()
	{
		// One billing line for E1001 with DRG 1 and coder C1.
		File.WriteAllLines(Path.Combine(dir, "bill.txt"), new[] { "E1001   1   02/01/2025 C1 " });
		// Payment reuses the billing file, but its enabled flag is never set.
		Profiles profiles = Save(NetworkProfile("Admission", "adm.txt", 2, AdmissionFields, AdmissionLines),
			NetworkProfile("Billing", "bill.txt", 1, BillingFields, null), NetworkProfile("Payment", "bill.txt", 1, BillingFields, null));
		parameters.AdmissionImportEnabledIndicator = true;
		parameters.BillingImportEnabledIndicator = true;
		// Written a minute ago: a file counts as new while it is newer than the last import of its kind.
		foreach (string file in new[] { "adm.txt", "bill.txt" })
			File.SetLastWriteTime(Path.Combine(dir, file), DateTime.Now.AddMinutes(-1));

		OnUiThread(() =>
		{
			frmCDIMain main = new frmCDIMain();
			foreach (string name in new[] { "dbAccess", "parameters", "errorLogPath" })
				typeof(frmCDIMain).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(main, name == "dbAccess" ? dbAccess : name == "parameters" ? (object)parameters : Path.Combine(dir, "CDIError.log"));
			main.applicationPath = dir + "/";
			main.cdiMonitorUser = user;

			Call(main, "ProcessAutoImport");
			// AutoImportEnabled is still off, so nothing is imported despite the enabled profiles.
			Assert.Equal("0", Text("SELECT COUNT(*) FROM CDI"));

			parameters.AutoImportEnabled = true;
			Call(main, "ProcessAutoImport");
			// Billing could only update E1001 because admission had already stored it; E1001 gets
			// DRG 001, discharge and coder 1, while E1002 gets no billing data.
			Assert.Equal("E1001|001|2025-02-01 00:00:00|1;E1002|||", Text("SELECT group_concat(r, ';') FROM (SELECT Encounter || '|' || ifnull(DRGFinal, '') || '|' || ifnull(Discharged, '') || '|' || ifnull(CoderRecID, '') AS r FROM CDI ORDER BY Encounter)"));
			// Payment is not enabled, so the log has no section for it.
			Assert.DoesNotContain("Import Profile: Payment", File.ReadAllText(Path.Combine(dir, "CDIImport.log")));

			// The files are not newer than the last import, so a later start imports nothing.
			string activities = Text("SELECT COUNT(*) FROM ActivityLog");
			Call(main, "ProcessAutoImport");
			// An unchanged activity count shows no import ran.
			Assert.Equal(activities, Text("SELECT COUNT(*) FROM ActivityLog"));
			main.Dispose();
		});
	}

	[Fact]
	public void HL7ImportLoadsTheWaitingRowsOnceAndStampsThemDone()
	{
		string hl7 = Path.Combine(dir, "hl7.db");
		// hl7schema.sql creates CDI_Import in a separate file. Rows 1 to 4 are waiting; row 5
		// already has an ArchiveDate and is not among the source rows. Row 3 repeats encounter H1,
		// and row 4 has no MRN.
		Sql(File.ReadAllText(Root("004_DatabaseUpdate", "hl7schema.sql")) +
			"INSERT INTO CDI_Import (MedicalRecordNumber, Encounter, Admitted, PatientName, Facility, Insurance, Physician) VALUES " +
			"('M1', 'H1', '2025-01-10 00:00:00', 'ONE', 'F01', 'I01', 'P01'), ('M2', 'H2', '2025-01-11 00:00:00', 'TWO', 'F99', '', ''), " +
			"('M3', 'H1', '2025-01-12 00:00:00', 'AGAIN', '', '', ''), ('', 'H4', '2025-01-12 00:00:00', 'NO MRN', '', '', '');" +
			"INSERT INTO CDI_Import (MedicalRecordNumber, Encounter, Admitted, ArchiveDate) VALUES ('M5', 'H5', '2025-01-12 00:00:00', '2025-02-01 00:00:00')", hl7);
		// Takes the main connection, the HL7 connection, the folder for the log and the user name.
		HL7Import import = new HL7Import(connection, "Provider=SQLOLEDB;Data Source=" + hl7, dir + "/", "tester");
		// True while any row lacks an ArchiveDate.
		Assert.True(import.NewRecordsIndicator());

		string result = import.ProcessImport();

		Assert.Contains("Total Rows in Source File: 4\r\nNumber of Imported Rows: 2\r\nNumber of Duplicate/Incomplete Rows: 2", result);
		// H2's facility F99 has no row and its insurance and physician are blank, so all three
		// stay null, unlike the 0 that frmImport stores.
		Assert.Equal("H1|M1|ONE|2025-01-10 00:00:00|1|1|1;H2|M2|TWO|2025-01-11 00:00:00|||",
			Text("SELECT group_concat(r, ';') FROM (SELECT Encounter || '|' || MedicalRecordNumber || '|' || PatientLastName || '|' || Admitted || '|' || ifnull(FacilityRecID, '') || '|' || ifnull(InsuranceRecID, '') || '|' || ifnull(PhysicianRecID, '') AS r FROM CDI ORDER BY Encounter)"));
		string log = File.ReadAllText(Path.Combine(dir, "CDIImport.log"));
		Assert.Contains("Data Error: This encounter already exists in the CDI Monitor database.\nOriginal Data Rec ID: 3", log.Replace("\r", ""));
		Assert.Contains("Data Error: Medical Record Number, Encounter, or Admit Date was missing.\nOriginal Data Rec ID: 4", log.Replace("\r", ""));
		// Every row is stamped, failed ones included, and row 5 keeps its earlier stamp.
		Assert.Equal("0|2025-02-01 00:00:00", Text("SELECT SUM(ArchiveDate IS NULL) || '|' || (SELECT ArchiveDate FROM CDI_Import WHERE RecID = 5) FROM CDI_Import", hl7));
		// Activity 2004 lists the encounters the HL7 import added.
		Assert.Equal("H1,H2", Text("SELECT group_concat(e.Encounter) FROM ActivityEncounters e JOIN ActivityLog l ON l.RecID = e.ActivityLogRecID WHERE l.ActivityID = 2004"));
		// With every row stamped, no new rows remain and a second run imports none.
		Assert.False(import.NewRecordsIndicator());
		Assert.Contains("Number of Imported Rows: 0", import.ProcessImport());
	}

	#endregion

	#region Rules

	// One row of HP3Import's output through frmImport's own processing against stored encounter E1001
	// (admitted 1/15/2025 at facility F01, insurance I01): admissions insert new encounters only, billing and
	// payment update the stored one; physicians and insurers are looked up, never created; dates and amounts
	// are checked as the record class parses them.
	[Theory]
	[InlineData("Admission", "Encounter=E1001|MedicalRecordNumber=M9|AdmitDate=02/01/2025", "Total Duplicate Rows     : 1", "SELECT COUNT(*) FROM CDI", "1")]
	[InlineData("Admission", "Encounter=E2|MedicalRecordNumber=M2|AdmitDate=02/01/2025|PhysicianID=P01|InsuranceID=I01|FacilityID=F01", "Total Rows Imported      : 1",
		"SELECT PhysicianRecID || '/' || InsuranceRecID || '/' || FacilityRecID || '/' || Admitted FROM CDI WHERE Encounter = 'E2'", "1/1/1/2025-02-01 00:00:00")]
	[InlineData("Admission", "Encounter=E2|MedicalRecordNumber=M2|AdmitDate=02/01/2025|PhysicianID=P99|InsuranceID=I99", "Total Rows Imported      : 1",
		"SELECT PhysicianRecID || '/' || InsuranceRecID || '/' || (SELECT COUNT(*) FROM Physician WHERE ID = 'P99') || '/' || (SELECT COUNT(*) FROM Insurance WHERE ClientID = 'I99') FROM CDI WHERE Encounter = 'E2'", "0/0/0/0")]
	[InlineData("Admission", "Encounter=E2|MedicalRecordNumber=M2|AdmitDate=13/45/2025", "The admit date provided was not in a valid date format.", "SELECT COUNT(*) FROM CDI", "1")]
	[InlineData("Admission", "Encounter=E2|MedicalRecordNumber=M2|AdmitDate=01/01/1900", "less than or equal to the system archive date.", "SELECT COUNT(*) FROM CDI", "1")]
	[InlineData("Admission", "Encounter=E2|AdmitDate=02/01/2025", "The data did not contain a Medical Record Number.", "SELECT COUNT(*) FROM CDI", "1")]
	[InlineData("Billing", "Encounter=E1001|FinalDRG=1|DischargeDate=02/01/2025|CoderID=C1", "Total Rows Imported      : 1",
		"SELECT DRGFinal || '/' || round(RW_Final, 2) || '/' || Discharged || '/' || CoderRecID || '/' || (BillingImportDate IS NOT NULL) FROM CDI WHERE Encounter = 'E1001'", "001/23.11/2025-02-01 00:00:00/1/1")]
	[InlineData("Billing", "Encounter=E9|FinalDRG=1|DischargeDate=02/01/2025", "Encounter does not exist in database.", "SELECT COUNT(*) FROM CDI WHERE BillingImportDate IS NOT NULL", "0")]
	[InlineData("Billing", "Encounter=E1001|FinalDRG=000|DischargeDate=02/01/2025", "Invalid Final DRG.", "SELECT COUNT(*) FROM CDI WHERE BillingImportDate IS NOT NULL", "0")]
	[InlineData("Billing", "Encounter=E1001|DischargeDate=01/01/2025", "The discharge date is less than the admission date.", "SELECT COUNT(*) FROM CDI WHERE BillingImportDate IS NOT NULL", "0")]
	[InlineData("Payment", "Encounter=E1001|ReimbursedDRG=1|PaymentDate=03/01/2025|PaymentAmount=1234.56", "Total Rows Imported      : 1",
		"SELECT DRGPayment || '/' || PaymentDate || '/' || PaymentAmount FROM CDI WHERE Encounter = 'E1001'", "001/2025-03-01 00:00:00/1234.56")]
	[InlineData("Payment", "Encounter=E1001|PaymentDate=03/01/2025|PaymentAmount=123456.78", "Total Rows Imported      : 1", "SELECT PaymentAmount FROM CDI WHERE Encounter = 'E1001'", "123456.78")]
	[InlineData("Payment", "Encounter=E1001|PaymentAmount=12x4", "The payment amount was not in a valid format.", "SELECT COUNT(*) FROM CDI WHERE PaymentImportDate IS NOT NULL", "0")]
	[InlineData("Payment", "Encounter=E1001|PaymentDate=2/30/2025", "The payment date is invalid.", "SELECT COUNT(*) FROM CDI WHERE PaymentImportDate IS NOT NULL", "0")]
	[InlineData("Payment", "Encounter=E1001|PaymentDate=01/10/2025", "The payment date is less than the admission date.", "SELECT COUNT(*) FROM CDI WHERE PaymentImportDate IS NOT NULL", "0")]
	public void RowsAreMatchedToStoredEncountersAndChecked(string profileName, string fields, string expected, string check, string value)
	{
		// E1001 is the stored encounter every case matches against, with facility and insurance
		// RecID 1.
		Sql("INSERT INTO CDI (MedicalRecordNumber, Encounter, Admitted, FacilityRecID, InsuranceRecID) VALUES ('M0001', 'E1001', '2025-01-15 00:00:00', 1, 1)");
		// Builds one DataRow in HP3Import's output form from name=value pairs;
		// "Encounter=E2|AdmitDate=x" gives <Encounter>E2</Encounter><AdmitDate>x</AdmitDate>.
		string row = "<HP3Importer><DataRow>" + string.Concat(fields.Split('|').Select(f => f.Split('=')).Select(f => "<" + f[0] + ">" + f[1] + "</" + f[0] + ">")) + "</DataRow></HP3Importer>";
		Profile profile = new Profile();
		// Only the name is set; it chooses between admission, billing and payment handling.
		profile.ProfileName = profileName;
		string log = Path.Combine(dir, "CDIImport.log");

		// LoadInputData is private and static, so it is invoked by reflection with the XML,
		// profile, log path, connection, parameters and user.
		string summary = (string)typeof(frmImport).GetMethod("LoadInputData", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { row, profile, log, dbAccess, parameters, user });

		// An outcome may appear in the summary or in the log, so both are searched.
		Assert.Contains(expected, summary + File.ReadAllText(log));
		Assert.Equal(value, Text(check));
	}

	/// <summary>Saved fields with a gap before a one-character field are laid out again where the profile puts them.</summary>
	[Fact]
	public void SavedFieldsAfterAGapKeepTheirColumns()
	{
		string path = Path.Combine(dir, "gap.txt");
		// Layout: "M0001" in 0-4, spaces in 5-9, "X" at 10, and the name from 11.
		File.WriteAllLines(path, new[] { "M0001     XSMITH JOHN          " });
		ImportFile file = new ImportFile(path);
		// The empty identifier is the name the gap columns get, as the expected list shows.
		foreach (string name in new[] { "", "MedicalRecordNumber", "Flag", "PatientName" })
			file.Identifiers.Add(name, name, "String", false);
		// The file is read before any definitions are added.
		file.GetFileContents();
		// Takes a start and a length: 0 and 5 give columns 0-4.
		file.AddDefintion("MedicalRecordNumber", 0, 5, "String", true);
		file.AddDefintion("Flag", 10, 1, "String", false);
		file.AddDefintion("PatientName", 11, 10, "String", false);
		var columns = new System.Collections.Generic.List<string>();
		// IsLastColumn is tested after adding, so the last column is included before the loop
		// stops.
		for (file.Columns.MoveFirst(); ; file.Columns.MoveNext())
		{
			columns.Add(file.Columns.ColumnName + " " + file.Columns.ColumnStart + "-" + file.Columns.ColumnEnd);
			if (file.Columns.IsLastColumn)
				break;
		}
		// The gap 5-9 becomes an unnamed column, and so does the rest of the 31-character line
		// after PatientName, 21-30.
		Assert.Equal(new[] { "MedicalRecordNumber 0-4", " 5-9", "Flag 10-10", "PatientName 11-20", " 21-30" }, columns);
	}

	[Fact]
	public void DeletingATypeWithNoSavedProfileSavesNothing()
	{
		OnUiThread(() =>
		{
			frmSetup setup = OpenImportTab();
			Field<CheckBox>(setup, "chkAllowImportAdmission").Checked = true;
			Call(setup, "chkAllowImportAdmission_Click", null, EventArgs.Empty);	// lists and selects "Admission"
			// Answering replies OK to each message box and returns the texts shown; only the
			// confirmation appears.
			Assert.Equal(new[] { "Are you sure you want to delete the profile?" }, TestSupport.Answering(() => Call(setup, "DeleteProfile"), () => DialogResult.OK));
			setup.Close();
		});

		// Nothing was saved, so the stored configuration stays empty.
		Assert.Equal("", parameters.ImportConfigurationXml);
	}

	#endregion

	#region helpers

	/// <summary>A network-file profile over a data file in the test folder (written when lines are given).</summary>
	Profile NetworkProfile(string name, string file, int beginRow, object[][] fields, string[] lines)
	{
		// When lines is null the data file is written by the test itself or shared with another
		// profile.
		if (lines != null)
			File.WriteAllLines(Path.Combine(dir, file), lines);
		XmlDocument doc = new XmlDocument();
		doc.LoadXml("<DataFields>" + string.Concat(fields.Select(f => string.Format("<DataField><FieldName>{0}</FieldName><DataType>{1}</DataType><StartPosition>{2}</StartPosition><Length>{3}</Length><RequiredIndicator>{4}</RequiredIndicator></DataField>",
			f[0], f[1], f[2], f[3], f[4].ToString().ToLower()))) + "</DataFields>");
		Profile profile = new Profile();
		profile.ProfileName = name;
		profile.NetworkFileIndicator = true;
		// An absolute path, so the profile does not depend on the working directory.
		profile.NetworkFilePath = Path.Combine(dir, file);
		profile.BeginImportRow = beginRow;
		profile.DataFields = new DataFields(doc.SelectNodes("/DataFields/DataField"));
		return profile;
	}

	/// <summary>Stores the profiles in Params as frmSetup does.</summary>
	Profiles Save(params Profile[] list)
	{
		Profiles profiles = new Profiles();
		foreach (Profile profile in list)
			profiles.Add(profile);
		// The setter stores the XML into Params through Parameters.
		parameters.ImportConfigurationXml = profiles.GetXML();
		return profiles;
	}

	frmSetup OpenImportTab()
	{
		frmSetup setup = new frmSetup(parameters, null, dir + "/", user, Path.Combine(dir, "CDIError.log"));
		setup.Show();
		TabControl tabs = Field<TabControl>(setup, "tabControl1");
		// Single throws if the tab is missing or appears twice.
		tabs.SelectedTab = tabs.TabPages.Cast<TabPage>().Single(p => p.Name == "tabImportConfiguration");
		return setup;
	}

	/// <summary>Runs form code on its own thread; a message box (an error path) would wait for ever, so it fails the test instead.</summary>
	static void OnUiThread(Action action)
	{
		Exception error = null;
		// Exceptions are caught on the form thread and rethrown on the test thread, so assert
		// failures reach the test runner.
		Thread ui = new Thread(() => { try { action(); } catch (Exception e) { error = e; } }) { IsBackground = true };
		// WinForms controls need a single-threaded apartment.
		ui.SetApartmentState(ApartmentState.STA);
		ui.Start();
		// Two minutes; a form blocked on a message box never returns, so the timeout fails the
		// test.
		Assert.True(ui.Join(120000), "The form is waiting on a message box.");
		if (error != null)
			throw new Exception(error.Message, error);
	}

	/// <summary>
	/// file selects another database such as the HL7 one; by default it is this test's copy.
	/// </summary>
	string Text(string sql, string file = null) { return Convert.ToString(Scalar(file ?? db, sql)); }

	void Sql(string sql, string file = null) { TestSupport.Sql(file ?? db, sql); }

	/// <summary>A database brought to the newest version once: schema.sql, the client id as frmClientID stores it, DatabaseUpdate.exe.</summary>
	public class NewestDatabase : TestSupport.Database
	{
		/// <summary>
		/// Passes null and "42" to the base, which builds the database once for the class.
		/// </summary>
		public NewestDatabase() : base(null, "42") { }
	}

	#endregion
}
