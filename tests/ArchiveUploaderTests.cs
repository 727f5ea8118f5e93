/*
 * Drives the archive uploader as a separate process against a local upload service and checks what
 * it sends and how the SQLArchive table changes. Each test gets its own copy of the fixture's
 * database in the constructor. Settings points the three web-service rows in Params at the
 * service, and StartUploader launches the uploader. StartService launches the receiving service,
 * which leaves one XML file per request under the received folder; Requests reads those back in
 * file-name order. Every process started is kept in started so that Dispose can stop it before the
 * folder is deleted.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml.Linq;
using VELLETRA.Security.Cryptography;
using Xunit;
using static TestSupport;

// ConcurrentDatabaseUpload.exe runs as a process against the ArchiveUploadService stand-in
// on 127.0.0.1, on a copy of a database that DatabaseUpdate.exe built from schema.sql.
public class ArchiveUploaderTests : IClassFixture<ArchiveUploaderTests.Database>, IDisposable
{
	/// <summary>
	/// Every request's path attribute is compared with this value, so it must equal what Settings
	/// stores as the upload path.
	/// </summary>
	const string ServicePath = "/WebServices/CDIMonitor/ConcurrentDatabaseUpload.asmx";
	/// <summary>
	/// Request fields are looked up in this namespace; a name outside it yields null, and the casts
	/// and Value reads in the asserts then throw.
	/// </summary>
	static readonly XNamespace Tempuri = "http://tempuri.org/";

	/// <summary>Builds the upgraded database once; each test works on its own copy.</summary>
	public class Database : TestSupport.Database { }

	/// <summary>
	/// All three paths live inside dir, so deleting dir in Dispose removes the database copy, the
	/// error log and every captured request together.
	/// </summary>
	readonly string dir = Temp("ArchiveUploaderTests"), db, log, received;
	/// <summary>
	/// Holds both uploader and service processes; the first test expects the uploader still to be
	/// running at its end, so it must be stopped here rather than left to exit.
	/// </summary>
	readonly List<Process> started = new List<Process>();

	public ArchiveUploaderTests(Database database)
	{
		// The fixture builds the upgraded database once for the class; CopyTo gives this test a
		// private file, so row changes here stay out of other tests.
		db = database.CopyTo(dir);
		log = Path.Combine(dir, "errors.log");
		received = Path.Combine(dir, "received");
	}

	public void Dispose()
	{
		// Processes are stopped first, since a running uploader or service could still hold the
		// database or received files open while the folder is deleted.
		started.ForEach(Stop);
		Directory.Delete(dir, true);
	}

	[Fact]
	public void SendsEachUnsentRowOnceInRecIdOrderMarksItAndKeepsWaiting()
	{
		// Adds a row with a known user, time and version so the last request can be checked field
		// by field; it is inserted last, so in RecID order it is sent last.
		Sql("INSERT INTO SQLArchive (SQLDateTime, DatabaseVersion, UserName, [SQL]) VALUES ('2024-03-01 10:20:30', 7, 'tester', 'UPDATE Users SET Active = 1')");
		// Captured before the uploader starts; this list is the expected send order and content.
		List<object[]> unsent = Rows("SELECT RecID, UserName, [SQL] FROM SQLArchive WHERE UploadedIndicator = 0 ORDER BY RecID");
		Assert.NotEmpty(unsent);
		int port = StartService(false);
		Settings("http://127.0.0.1", port.ToString(), ServicePath);

		Process uploader = StartUploader();
		// Waits until no row is left with UploadedIndicator = 0, which is how a sent row is
		// marked.
		Wait(() => Scalar("SELECT COUNT(*) FROM SQLArchive WHERE UploadedIndicator = 0") == 0, 120);
		// The pause gives the uploader time to exit if it were going to, so the HasExited check
		// means it stays polling for new rows.
		Thread.Sleep(1500);

		Assert.False(uploader.HasExited, "the uploader should keep waiting for more rows");
		List<XElement> requests = Requests();
		// One request per unsent row and in RecID order: a resend or a skipped row makes the two
		// sequences differ.
		Assert.Equal(unsent.Select(r => Convert.ToInt32(r[0])), requests.Select(r => (int)r.Element(Tempuri + "sqlArchiveRecID")));
		Decryptor decryptor = new Decryptor(EncryptionAlgorithmType.Des, "KEY_HERE", "IV__HERE");
		// Each payload, decrypted with DES and the key and vector given above, must equal the
		// row's SQL text.
		Assert.Equal(unsent.Select(r => r[2].ToString()), requests.Select(r => decryptor.Decrypt(r.Element(Tempuri + "zippedStreamArray").Value)));
		XElement own = requests.Last();
		Assert.Equal("tester", own.Element(Tempuri + "userName").Value);
		// The stored date time must arrive in the sortable XML form, date and time joined by T,
		// with no fraction or offset.
		Assert.Equal("2024-03-01T10:20:30", own.Element(Tempuri + "sQLDateTime").Value);
		Assert.Equal("7", own.Element(Tempuri + "databaseVersion").Value);
		Assert.All(requests, r => Assert.Equal(ServicePath, r.Attribute("path").Value));
		// Every request must carry the client id exactly as Params stores it.
		string clientId = Rows("SELECT Value1 FROM Params WHERE ParameterName = 'VELLETRA_ClientID'")[0][0].ToString();
		Assert.All(requests, r => Assert.Equal(clientId, r.Element(Tempuri + "encryptedClientID").Value));
	}

	[Fact]
	public void FalseAnswerLeavesTheRowUnsentAndEndsAfterTenTries()
	{
		// Count and lowest RecID are read before the run; with the service refusing, neither may
		// change.
		long unsent = Scalar("SELECT COUNT(*) FROM SQLArchive WHERE UploadedIndicator = 0");
		long first = Scalar("SELECT MIN(RecID) FROM SQLArchive WHERE UploadedIndicator = 0");
		// StartService(true) adds /false, so the service answers every upload with false.
		Settings("http://127.0.0.1", StartService(true).ToString(), ServicePath);

		// The uploader must give up and exit within 60 seconds instead of waiting for more rows.
		Assert.True(StartUploader().WaitForExit(60000), "the uploader should end after ten refusals");

		List<XElement> requests = Requests();
		// Ten requests, all for the first unsent row: a refused row is tried again rather than
		// skipped.
		Assert.Equal(10, requests.Count);
		Assert.All(requests, r => Assert.Equal(first, (int)r.Element(Tempuri + "sqlArchiveRecID")));
		Assert.Equal(unsent, Scalar("SELECT COUNT(*) FROM SQLArchive WHERE UploadedIndicator = 0"));
	}

	[Fact]
	public void ServiceDownLeavesRowsUnsentAndEndsWithTheErrorLogged()
	{
		long unsent = Scalar("SELECT COUNT(*) FROM SQLArchive WHERE UploadedIndicator = 0");
		// Nothing listens on a fresh free port, so every upload attempt fails to connect.
		Settings("http://127.0.0.1", FreePort().ToString(), ServicePath);

		Assert.True(StartUploader().WaitForExit(60000), "the uploader should end after ten failures");

		// Connection failures are written to the log path passed as the uploader's second
		// argument.
		Assert.Contains("error occurred uploading the row", File.ReadAllText(log));
		Assert.Equal(unsent, Scalar("SELECT COUNT(*) FROM SQLArchive WHERE UploadedIndicator = 0"));
	}

	[Fact]
	public void MissingWebServiceSettingsAreLoggedAndTheProgramEnds()
	{
		// Without the path parameter the uploader has no service path; it must log this and exit
		// rather than start uploading.
		Sql("DELETE FROM Params WHERE ParameterName = 'VELLETRA_WebServiceCompleteDatabaseUploadPath'");

		Assert.True(StartUploader().WaitForExit(60000));

		Assert.Contains("Server or service path information is missing from the database.", File.ReadAllText(log));
	}

	[Theory]
	[InlineData("/?", "Concurrent Database Upload Help")]
	[InlineData("onlyOneArgument", "The calling application failed to pass the required arguments.")]
	public void HelpAndTooFewArguments(string argument, string expected)
	{
		// Stdout is read to the end before waiting, so a full pipe cannot block the child.
		Process p = RunMono(Exe("ConcurrentDatabaseUpload.exe", "005_ConcurrentDatabaseUpload"), argument);
		string output = p.StandardOutput.ReadToEnd();
		Assert.True(p.WaitForExit(30000));
		Assert.Contains(expected, output);
	}

	// The URL is site + (":" + port when the port is set) + path; with no port the site may carry its own.
	[Fact]
	public void UrlWithoutPortIsSitePlusPath()
	{
		// The port setting is left empty and the port is put into the site URL instead; a request
		// reaches the service only if the site is used as given.
		int port = StartService(false);
		Settings("http://127.0.0.1:" + port, "", "/other/Upload.asmx");

		StartUploader();
		Wait(() => Requests().Count > 0, 60);

		Assert.Equal("/other/Upload.asmx", Requests()[0].Attribute("path").Value);
	}

	#region helpers

	Process StartUploader()
	{
		// Two quoted arguments: an OLE DB connection string naming the copied database file, and
		// the error log path.
		Process p = RunMono(Exe("ConcurrentDatabaseUpload.exe", "005_ConcurrentDatabaseUpload"), Quote("Provider=SQLOLEDB;Data Source=" + db) + " " + Quote(log));
		started.Add(p);
		return p;
	}

	int StartService(bool answerFalse)
	{
		int port = FreePort();
		// Arguments are the port, the folder to write requests into, and /false when uploads
		// should be refused.
		Process p = RunMono(Exe("ArchiveUploadService.exe", Path.Combine("stubs", "ArchiveUploadService")), port + " " + Quote(received) + " " + (answerFalse ? "/false" : ""));
		started.Add(p);
		// Reading the first line blocks until the service reports it is listening, so no upload
		// starts before the port is open.
		Assert.StartsWith("Listening", p.StandardOutput.ReadLine());
		// The rest of stdout is drained on a background thread so the service never stalls on a
		// full pipe, and the thread does not keep the test host alive.
		new Thread(() => p.StandardOutput.ReadToEnd()) { IsBackground = true }.Start();
		return port;
	}

	void Settings(string site, string port, string path)
	{
		// Updates Value1 of each of the three Params rows by parameter name, with the values bound
		// as parameters.
		foreach (KeyValuePair<string, string> s in new Dictionary<string, string> { { "VELLETRA_WebServiceSiteURL", site }, { "VELLETRA_WebServiceSitePort", port }, { "VELLETRA_WebServiceCompleteDatabaseUploadPath", path } })
			Sql("UPDATE Params SET Value1 = @p0 WHERE ParameterName = @p1", s.Value, s.Key);
	}

	List<XElement> Requests()
	{
		// Request order is taken from file-name order. Before the first request the folder may not
		// exist, and an empty list is returned.
		return Directory.Exists(received) ? Directory.GetFiles(received).OrderBy(f => f).Select(f => XElement.Load(f)).ToList() : new List<XElement>();
	}

	void Sql(string sql, params object[] values) { TestSupport.Sql(db, sql, values); }

	/// <summary>
	/// Reads the first column of the first row as a long; an empty result throws.
	/// </summary>
	long Scalar(string sql) { return Convert.ToInt64(Rows(sql)[0][0]); }

	List<object[]> Rows(string sql) { return TestSupport.Rows(db, sql); }
	#endregion
}
