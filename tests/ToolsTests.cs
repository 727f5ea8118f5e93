/*
 * Drives three tool forms end to end, each test on its own copy of one seeded database. The upload
 * form posts to a local process that saves every request it receives as an XML file. The log
 * viewer shows and clears log files, and the archive form moves old encounters and their child
 * rows into archive tables. The constructor copies the fixture database and connects before each
 * test, and Dispose stops any started process, closes the connection and deletes the directory.
 * Results are read back by raw SQL on the copied file, and message boxes are answered through
 * Answering from queued DialogResults.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using CDIClient;
using VELLETRA.CDIMonitorObjects;
using VELLETRA.Data;
using Xunit;
using static TestSupport;

// Issue 6 jobs 3-5: Tools > Upload Database (frmUploadDatabase through the CDIMonitorPush proxy to the
// ArchiveUploadService stand-in on 127.0.0.1), Help > View Application Logs (frmErrorLogs) and
// Tools > Archive & Purge Records (ArchiveAndPurge, CDIs.ArchiveAndPurge), on copies of one database
// made from schema.sql and brought up by DatabaseUpdate.exe. The forms' message boxes are answered
// by a timer. Activity's static connection is set per test, so the class runs alone.
[CollectionDefinition("Tools", DisableParallelization = true)]
public class ToolsCollection { }

[Collection("Tools")]
public class ToolsTests : IClassFixture<ToolsTests.Database>, IDisposable
{
	/// <summary>
	/// The SOAP parameters of the recorded upload request are looked up in this namespace, so
	/// element lookups without it would find nothing.
	/// </summary>
	static readonly XNamespace Tempuri = "http://tempuri.org/";
	/// <summary>
	/// Each of these child tables has a twin named with an "Archive" suffix, and the archive tests
	/// check every pair moved rows in step with CDI and CDIArchive.
	/// </summary>
	static readonly string[] ArchivedTables = { "CDIQuery", "FollowUpReviews", "QualityQuery", "QualityFollowUpReviews" };

	/// <summary>
	/// xUnit builds a new instance for each test, so every test gets its own directory, database
	/// copy and log file here.
	/// </summary>
	readonly string dir = Temp("ToolsTests");
	readonly string db, errorLog;
	readonly DatabaseAccess dbAccess;
	readonly Parameters parameters;
	readonly CDIMonitorUser user;
	/// <summary>
	/// Assigned only by StartService; tests that never start the upload process leave it unset when
	/// Dispose runs.
	/// </summary>
	Process service;

	public ToolsTests(Database database)
	{
		// Working on a copy keeps one test's inserts, archives and log rows out of the next test,
		// which shares the same class fixture.
		db = database.CopyTo(dir);
		errorLog = Path.Combine(dir, "CDIError.log");
		// Connect opens dbAccess on the copied file and returns the Parameters the forms read,
		// such as the web service URL and port.
		parameters = Connect(db, "tester", out dbAccess);
		user = new CDIMonitorUser(dbAccess);
		user.UserName = "tester";
	}

	public void Dispose()
	{
		// The process is stopped before the directory is deleted, because it writes received
		// requests into a folder inside that directory.
		Stop(service);
		// The database file lives in dir, so the connection is closed before the recursive delete.
		dbAccess.CloseConnection();
		Directory.Delete(dir, true);
	}

	#region Jobs

	[Fact]
	public void UploadSendsTheChosenFacilitiesRowsThroughTheProxyAndLogsTheUpload()
	{
		// false lets the upload process accept the upload;
		// AnUploadTheServiceRefusesIsLoggedAsFailed passes true to get a refusal.
		string url = StartService(false);

		// No answers are queued, so every message box the upload raises is closed with OK and its
		// text is returned.
		List<string> boxes = Answering(() => Click(new frmUploadDatabase(dbAccess, parameters, errorLog, user, "1", "North"), "btnUpload"));

		Assert.Equal(new[] { "The database upload has completed successfully." }, boxes);
		// Single also proves the form sent exactly one request for one facility.
		XElement request = Requests().Single();
		Assert.Equal("/WebServices/CDIMonitor/BulkDatabaseUpload.asmx", request.Attribute("path").Value);
		// The four SOAP fields are joined with "|" so a single comparison checks all of them, with
		// the client id expected exactly as it is stored in Params.
		Assert.Equal("CDIMonitorKeyValue|" + Value("SELECT Value1 FROM Params WHERE ParameterName = 'VELLETRA_ClientID'") + "|20090915|tester",
			string.Join("|", new[] { "keyValue", "encryptedClientID", "databaseVersion", "userName" }.Select(n => request.Element(Tempuri + n).Value)));
		// clientData wraps one ClientData element, which holds a Facility element for each
		// facility sent and a CDI element for each encounter.
		XElement data = request.Element(Tempuri + "clientData").Descendants("ClientData").Single();
		Assert.Equal(new[] { "North" }, data.Elements("Facility").Select(f => f.Element("Name").Value));
		// Only facility 1's encounters are sent: RecIDs 1 and 3 belong to North, while E2 and E4
		// belong to South and are left out.
		Assert.Equal(new[] { "E1", "E3" }, data.Elements("CDI").Select(c => c.Element("Encounter").Value));
		// Two activity rows are expected, in RecID order, both carrying the upload URL: one
		// listing the facilities and one giving the count of records sent.
		Assert.Equal(new[] { "5001|" + url + "|Facilities: North", "5002|" + url + "|2 CDI records of North uploaded." }, UploadLog());
	}

	[Fact]
	public void ErrorLogsShowsBothLogsAndClearsOnlyWhatTheUserConfirms()
	{
		string importLog = Path.Combine(dir, "CDIImport.log");
		File.WriteAllText(errorLog, "error entry\r\n");
		File.WriteAllText(importLog, "import entry\r\n");

		// Both files are written before the form is built, so the two text boxes are expected to
		// show them from the start.
		frmErrorLogs form = new frmErrorLogs(dir + Path.DirectorySeparatorChar, errorLog, "tester");
		Assert.Equal("error entry\r\n|import entry\r\n", Field<TextBox>(form, "txtApplicationLog").Text + "|" + Field<TextBox>(form, "txtDataImportLog").Text);

		// The answers differ on purpose: Yes clears the application log, and No must leave the
		// import log and its text box as they were.
		Answering(() => Click(form, "btnClearApplicationLog"), DialogResult.Yes);
		Answering(() => Click(form, "btnClearImportLog"), DialogResult.No);

		Assert.Equal("|import entry\r\n", File.ReadAllText(errorLog) + "|" + File.ReadAllText(importLog));
		// A cleared log is shown with the placeholder text rather than an empty box.
		Assert.Equal("The log is empty.|import entry\r\n", Field<TextBox>(form, "txtApplicationLog").Text + "|" + Field<TextBox>(form, "txtDataImportLog").Text);
	}

	[Fact]
	public void ArchiveAndPurgeCountsAsksAndMovesTheOldRecordsToTheArchiveTables()
	{
		// With this day, E1 (admitted earlier) and E2 (admitted at midnight of that day) are old,
		// while E3 and E4 are not.
		List<string> boxes = Archive(new DateTime(2008, 6, 30), DialogResult.Yes);

		Assert.Contains("archive and purge the 2 records", boxes[0]);
		Assert.Equal("The archive and purge has completed succesfully.", boxes[1]);
		// CDI keeps 3 and 4 while CDIArchive receives 1 and 2; each child table holds rows only
		// for CDI 1 and 3, so in each one row 1 moves and row 2 stays.
		Assert.Equal("3,4|1,2", Ids("CDI") + "|" + Ids("CDIArchive"));
		foreach (string table in ArchivedTables)
			Assert.Equal(table + " 2|1", table + " " + Ids(table) + "|" + Ids(table + "Archive"));
		// The archived row keeps the doubled apostrophe from the seed as one quote, and keeps its
		// decimal weight, so values are copied without loss.
		Assert.Equal("Old's|old one|1.5", string.Join("|", Row("SELECT PatientLastName, Notes, RW_Final FROM CDIArchive WHERE RecID = 1")));
		// A fresh Parameters reads the stored archive date back from the database instead of the
		// in-memory object.
		Assert.Equal(new DateTime(2008, 6, 30), new Parameters(dbAccess, "tester").ArchiveDate);
	}

	#endregion

	#region Rules

	// What counts as old: the admit date up to midnight starting the chosen day; the discharge date plays no part.
	[Fact]
	public void RecordsAdmittedUpToTheArchiveDayCount()
	{
		// E5 is admitted at 10:00 on the archive day and discharged after it; it is expected to be
		// excluded while E2, admitted at 00:00 that day, is included.
		Sql("INSERT INTO CDI (RecID, Encounter, FacilityRecID, Admitted, Discharged) VALUES (5, 'E5', 1, '2008-06-30 10:00:00', '2008-07-01 00:00:00')");

		// The constructor takes a from date and a to date; here the from date is early enough that
		// only the upper bound decides.
		CDIs cdis = new CDIs(dbAccess, new DateTime(1900, 1, 1), new DateTime(2008, 6, 30));

		Assert.Equal(new[] { "E1", "E2" }, cdis.Cast<CDI>().Select(c => c.Encounter).OrderBy(e => e));
	}

	[Fact]
	public void NoOnTheConfirmationChangesNothing()
	{
		// boxes[0] is the count confirmation answered No, and boxes[1] is the cancellation notice.
		List<string> boxes = Archive(new DateTime(2008, 6, 30), DialogResult.No);

		Assert.Equal("Archive and purge canceled.", boxes[1]);
		AssertNothingArchived();
	}

	[Theory]
	[InlineData("")]
	[InlineData("not a date")]
	[InlineData("1/1/1900")]
	[InlineData("tomorrow")]
	public void ABadOrFutureDateIsRefusedBeforeCounting(string text)
	{
		// The future date is computed when the test runs, so it stays in the future whatever day
		// the test is run.
		List<string> boxes = Archive(text == "tomorrow" ? DateTime.Now.AddDays(1).ToShortDateString() : text);

		// Assert.Single shows that the refusal is the only box, so no count or confirmation was
		// shown.
		Assert.StartsWith("Please enter a valid Archive Date", Assert.Single(boxes));
		AssertNothingArchived();
	}

	[Fact]
	public void AFailedArchiveRollsEverythingBackAndIsLogged()
	{
		// An archive row already holding encounter 2's RecID makes the second encounter's insert fail.
		Sql("INSERT INTO CDIArchive (RecID, Encounter) VALUES (2, 'X')");

		List<string> boxes = Archive(new DateTime(2008, 6, 30), DialogResult.Yes);

		// boxes[1] follows the confirmation that was answered Yes.
		Assert.StartsWith("An error occurred archiving and purging.", boxes[1]);
		Assert.Contains("CDIs.ArchiveAndPurge()", File.ReadAllText(errorLog));
		// CDIArchive still holds only the pre-inserted row 2, so E1's archive insert, made before
		// the failure, was rolled back as well.
		Assert.Equal("1,2,3,4|2", Ids("CDI") + "|" + Ids("CDIArchive"));
		foreach (string table in ArchivedTables)
			Assert.Equal(table + " 1,2|", table + " " + Ids(table) + "|" + Ids(table + "Archive"));
	}

	[Fact]
	public void AnUploadTheServiceRefusesIsLoggedAsFailed()
	{
		// true makes the upload process answer the upload with a refusal.
		string url = StartService(true);

		// Two facilities are passed as comma-separated id and name lists.
		List<string> boxes = Answering(() => Click(new frmUploadDatabase(dbAccess, parameters, errorLog, user, "1,2", "North,South"), "btnUpload"));

		Assert.Contains("was not accepted", Assert.Single(boxes));
		// Only the last activity row is checked, because it is the one that records the refusal.
		Assert.Equal("5003|" + url + "|The web service did not accept the upload.", UploadLog().Last());
	}

	[Fact]
	public void AnUnreachableServiceIsLoggedAsAnErrorAndAFailedUpload()
	{
		// The port comes from FreePort and no process is started on it, so the upload cannot
		// connect.
		parameters.WebServiceSiteURL = "http://127.0.0.1";
		parameters.WebServiceSitePort = FreePort().ToString();

		List<string> boxes = Answering(() => Click(new frmUploadDatabase(dbAccess, parameters, errorLog, user, "1", "North"), "btnUpload"));

		Assert.StartsWith("An error occurred uploading the database.", Assert.Single(boxes));
		// The error log entry names the full host and port that was tried.
		Assert.Contains("error occurred while uploading the database to http://127.0.0.1:" + parameters.WebServiceSitePort, File.ReadAllText(errorLog));
		Assert.StartsWith("5003|", UploadLog().Last());
	}

	#endregion

	#region Helpers

	/// <summary>Types the date into the Archive & Purge form and clicks its button.</summary>
	List<string> Archive(DateTime date, params DialogResult[] answers)
	{
		// ToShortDateString uses the current culture, which is the same culture the form uses when
		// it parses the text.
		return Archive(date.ToShortDateString(), answers);
	}

	List<string> Archive(string text, params DialogResult[] answers)
	{
		ArchiveAndPurge form = new ArchiveAndPurge(parameters, null, dir, user, errorLog, dbAccess);
		// textBox1 is the form's archive date box.
		Field<TextBox>(form, "textBox1").Text = text;
		// The answers are used in the order the boxes appear; the count confirmation comes first.
		return Answering(() => Click(form, "btnArchive"), answers);
	}

	void AssertNothingArchived()
	{
		// An untouched database still has all four encounters, an empty CDIArchive and the initial
		// archive date.
		Assert.Equal("1,2,3,4|", Ids("CDI") + "|" + Ids("CDIArchive"));
		Assert.Equal(new DateTime(1900, 1, 1), new Parameters(dbAccess, "tester").ArchiveDate);
	}

	/// <summary>Runs the action while a timer answers each message box in turn (OK when no answer is left); returns their texts.</summary>
	static List<string> Answering(Action action, params DialogResult[] answers)
	{
		// Once the queued answers run out, every further box is closed with OK.
		Queue<DialogResult> queue = new Queue<DialogResult>(answers);
		return TestSupport.Answering(action, () => queue.Count > 0 ? queue.Dequeue() : DialogResult.OK);
	}

	/// <summary>Starts the stand-in service, points the web service settings at it and returns the upload URL.</summary>
	string StartService(bool answerFalse)
	{
		int port = FreePort();
		// The port and the folder for saved requests are passed as arguments, with " /false" added
		// when a refusal is wanted.
		service = RunMono(Exe("ArchiveUploadService.exe", Path.Combine("stubs", "ArchiveUploadService")), port + " " + Quote(Path.Combine(dir, "received")) + (answerFalse ? " /false" : ""));
		// Reading the first output line blocks until the process reports it is listening, so the
		// upload cannot start too early.
		Assert.StartsWith("Listening", service.StandardOutput.ReadLine());
		parameters.WebServiceSiteURL = "http://127.0.0.1";
		parameters.WebServiceSitePort = port.ToString();
		// This is the URL the upload log is expected to record in its DestinationUrl column.
		return "http://127.0.0.1:" + port + parameters.WebServiceBulkDatabaseUploadPath;
	}

	List<XElement> Requests()
	{
		// The files are sorted by name so that requests come back in a fixed order.
		return Directory.GetFiles(Path.Combine(dir, "received")).OrderBy(f => f).Select(f => XElement.Load(f)).ToList();
	}

	List<string> UploadLog()
	{
		// ActivityUploads rows are joined to their ActivityLog row and sorted by log RecID, which
		// keeps them in the order they were written.
		return Rows("SELECT l.ActivityID, u.DestinationUrl, u.ProcessMessage FROM ActivityLog l JOIN ActivityUploads u ON u.ActivityLogRecId = l.RecID ORDER BY l.RecID")
			.Select(r => string.Join("|", r)).ToList();
	}

	string Ids(string table)
	{
		// The ids are returned as a string such as "1,2", or "" for an empty table, so one string
		// comparison checks a whole table.
		return string.Join(",", Rows("SELECT RecID FROM " + table + " ORDER BY RecID").Select(r => r[0]));
	}

	string Value(string sql) { return Row(sql)[0].ToString(); }

	object[] Row(string sql) { return Rows(sql).Single(); }

	List<object[]> Rows(string sql) { return TestSupport.Rows(db, sql); }

	void Sql(string sql) { TestSupport.Sql(db, sql); }

	/// <summary>
	/// One database for the class: schema.sql, the client id as frmClientID stores it, DatabaseUpdate.exe,
	/// then two facilities and four encounters (two admitted by 6/30/2008), the first and third with a
	/// query, a follow-up review, a quality query and a quality follow-up review each.
	/// </summary>
	public class Database : TestSupport.Database
	{
		/// <summary>
		/// Fixed RecIDs let the assertions refer to rows by id, and the doubled quote in 'Old''s'
		/// stores a single apostrophe.
		/// </summary>
		public Database() : base(@"
				INSERT INTO Facility (RecID, Name) VALUES (1, 'North'), (2, 'South');
				INSERT INTO CDI (RecID, Encounter, MedicalRecordNumber, PatientLastName, FacilityRecID, Admitted, Discharged, DRGFinal, RW_Final, Notes) VALUES
					(1, 'E1', 'M1', 'Old''s', 1, '2008-01-01 00:00:00', '2008-01-05 00:00:00', '101', 1.5, 'old one'),
					(2, 'E2', 'M2', 'Edge', 2, '2008-06-30 00:00:00', '2008-07-05 00:00:00', '200', 1.0, ''),
					(3, 'E3', 'M3', 'New', 1, '2009-03-01 00:00:00', '2009-03-05 00:00:00', '301', 1.25, ''),
					(4, 'E4', 'M4', 'Newer', 2, '2009-05-10 00:00:00', '2009-05-12 00:00:00', '401', 2.5, '');
				INSERT INTO CDIQuery (RecID, CDIRecID, QueryRecID, Response, QRYDATE) VALUES (1, 1, 901, 'Agree', '2008-01-02 00:00:00'), (2, 3, 901, 'Agree', '2009-03-02 00:00:00');
				INSERT INTO FollowUpReviews (RecID, CDIRecID, ReviewDate) VALUES (1, 1, '2008-01-03 00:00:00'), (2, 3, '2009-03-03 00:00:00');
				INSERT INTO QualityQuery (RecID, CDIRecID, QueryDate, QualityCriteriaRecID, CriteriaNotMetIndicator, Note, Response) VALUES
					(1, 1, '2008-01-02 00:00:00', 7, 1, 'n', 'Agree'), (2, 3, '2009-03-02 00:00:00', 7, 0, 'm', '');
				INSERT INTO QualityFollowUpReviews (RecID, CDIRecID, QualityReviewerRecID, ReviewDate, ConcurrentReviewIndicator) VALUES
					(1, 1, 1, '2008-01-04 00:00:00', 1), (2, 3, 1, '2009-03-04 00:00:00', 0);") { }
	}

	#endregion
}
