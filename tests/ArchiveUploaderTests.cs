using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Xml.Linq;
using Mono.Data.Sqlite;
using VELLETRA.Security.Cryptography;
using Xunit;

// Issue 9: ConcurrentDatabaseUpload.exe runs as a process against the ArchiveUploadService stand-in
// on 127.0.0.1, on a copy of a database that DatabaseUpdate.exe built from schema.sql.
public class ArchiveUploaderTests : IClassFixture<ArchiveUploaderTests.Database>, IDisposable
{
	const string ServicePath = "/WebServices/CDIMonitor/ConcurrentDatabaseUpload.asmx";
	static readonly XNamespace Tempuri = "http://tempuri.org/";

	/// <summary>Builds the upgraded database once; each test works on its own copy.</summary>
	public class Database : IDisposable
	{
		public readonly string Dir = Temp(), DbFile;
		public Database()
		{
			DbFile = Path.Combine(Dir, "cdi.db");
			using (SqliteConnection c = Open(DbFile))
			using (SqliteCommand cmd = new SqliteCommand(File.ReadAllText(Root("004_DatabaseUpdate", "schema.sql")), c))
			{
				cmd.ExecuteNonQuery();
				cmd.CommandText = "INSERT INTO Params (ParameterName, Value1) VALUES ('VELLETRA_ClientID', '" + new Encryptor().Encrypt("1001") + "')";
				cmd.ExecuteNonQuery();
			}
			Process p = Run(Exe("DatabaseUpdate", "004_DatabaseUpdate"), Quote("Provider=SQLOLEDB;Data Source=" + DbFile), Quote(Path.Combine(Dir, "update.log")));
			p.StandardOutput.ReadToEnd();
			p.WaitForExit();
		}
		public void Dispose() { Directory.Delete(Dir, true); }
	}

	readonly string dir = Temp(), db, log, received;
	readonly List<Process> started = new List<Process>();

	public ArchiveUploaderTests(Database database)
	{
		db = Path.Combine(dir, "cdi.db");
		log = Path.Combine(dir, "errors.log");
		received = Path.Combine(dir, "received");
		File.Copy(database.DbFile, db);
	}

	public void Dispose()
	{
		foreach (Process p in started)
			if (!p.HasExited) { p.Kill(); p.WaitForExit(); }
		Directory.Delete(dir, true);
	}

	[Fact]
	public void SendsEachUnsentRowOnceInRecIdOrderMarksItAndKeepsWaiting()
	{
		Sql("INSERT INTO SQLArchive (SQLDateTime, DatabaseVersion, UserName, [SQL]) VALUES ('2024-03-01 10:20:30', 7, 'tester', 'UPDATE Users SET Active = 1')");
		List<object[]> unsent = Rows("SELECT RecID, UserName, [SQL] FROM SQLArchive WHERE UploadedIndicator = 0 ORDER BY RecID");
		Assert.NotEmpty(unsent);
		int port = StartService(false);
		Settings("http://127.0.0.1", port.ToString(), ServicePath);

		Process uploader = StartUploader();
		Wait(() => Scalar("SELECT COUNT(*) FROM SQLArchive WHERE UploadedIndicator = 0") == 0, 120);
		Thread.Sleep(1500);

		Assert.False(uploader.HasExited, "the uploader should keep waiting for more rows");
		List<XElement> requests = Requests();
		Assert.Equal(unsent.Select(r => Convert.ToInt32(r[0])), requests.Select(r => (int)r.Element(Tempuri + "sqlArchiveRecID")));
		Decryptor decryptor = new Decryptor(EncryptionAlgorithmType.Des, "KEY_HERE", "IV__HERE");
		Assert.Equal(unsent.Select(r => r[2].ToString()), requests.Select(r => decryptor.Decrypt(r.Element(Tempuri + "zippedStreamArray").Value)));
		XElement own = requests.Last();
		Assert.Equal("tester", own.Element(Tempuri + "userName").Value);
		Assert.Equal("2024-03-01T10:20:30", own.Element(Tempuri + "sQLDateTime").Value);
		Assert.Equal("7", own.Element(Tempuri + "databaseVersion").Value);
		Assert.All(requests, r => Assert.Equal(ServicePath, r.Attribute("path").Value));
		string clientId = Rows("SELECT Value1 FROM Params WHERE ParameterName = 'VELLETRA_ClientID'")[0][0].ToString();
		Assert.All(requests, r => Assert.Equal(clientId, r.Element(Tempuri + "encryptedClientID").Value));
	}

	[Fact]
	public void FalseAnswerLeavesTheRowUnsentAndEndsAfterTenTries()
	{
		long unsent = Scalar("SELECT COUNT(*) FROM SQLArchive WHERE UploadedIndicator = 0");
		long first = Scalar("SELECT MIN(RecID) FROM SQLArchive WHERE UploadedIndicator = 0");
		Settings("http://127.0.0.1", StartService(true).ToString(), ServicePath);

		Assert.True(StartUploader().WaitForExit(60000), "the uploader should end after ten refusals");

		List<XElement> requests = Requests();
		Assert.Equal(10, requests.Count);
		Assert.All(requests, r => Assert.Equal(first, (int)r.Element(Tempuri + "sqlArchiveRecID")));
		Assert.Equal(unsent, Scalar("SELECT COUNT(*) FROM SQLArchive WHERE UploadedIndicator = 0"));
	}

	[Fact]
	public void ServiceDownLeavesRowsUnsentAndEndsWithTheErrorLogged()
	{
		long unsent = Scalar("SELECT COUNT(*) FROM SQLArchive WHERE UploadedIndicator = 0");
		Settings("http://127.0.0.1", FreePort().ToString(), ServicePath);

		Assert.True(StartUploader().WaitForExit(60000), "the uploader should end after ten failures");

		Assert.Contains("error occurred uploading the row", File.ReadAllText(log));
		Assert.Equal(unsent, Scalar("SELECT COUNT(*) FROM SQLArchive WHERE UploadedIndicator = 0"));
	}

	[Fact]
	public void MissingWebServiceSettingsAreLoggedAndTheProgramEnds()
	{
		Sql("DELETE FROM Params WHERE ParameterName = 'VELLETRA_WebServiceCompleteDatabaseUploadPath'");

		Assert.True(StartUploader().WaitForExit(60000));

		Assert.Contains("Server or service path information is missing from the database.", File.ReadAllText(log));
	}

	[Theory]
	[InlineData("/?", "Concurrent Database Upload Help")]
	[InlineData("onlyOneArgument", "The calling application failed to pass the required arguments.")]
	public void HelpAndTooFewArguments(string argument, string expected)
	{
		Process p = Run(Exe("ConcurrentDatabaseUpload", "005_ConcurrentDatabaseUpload"), argument);
		string output = p.StandardOutput.ReadToEnd();
		Assert.True(p.WaitForExit(30000));
		Assert.Contains(expected, output);
	}

	// The URL is site + (":" + port when the port is set) + path; with no port the site may carry its own.
	[Fact]
	public void UrlWithoutPortIsSitePlusPath()
	{
		int port = StartService(false);
		Settings("http://127.0.0.1:" + port, "", "/other/Upload.asmx");

		StartUploader();
		Wait(() => Requests().Count > 0, 60);

		Assert.Equal("/other/Upload.asmx", Requests()[0].Attribute("path").Value);
	}

	#region helpers

	Process StartUploader()
	{
		Process p = Run(Exe("ConcurrentDatabaseUpload", "005_ConcurrentDatabaseUpload"), Quote("Provider=SQLOLEDB;Data Source=" + db), Quote(log));
		started.Add(p);
		return p;
	}

	int StartService(bool answerFalse)
	{
		int port = FreePort();
		Process p = Run(Exe("ArchiveUploadService", Path.Combine("stubs", "ArchiveUploadService")), port.ToString(), Quote(received), answerFalse ? "/false" : "");
		started.Add(p);
		Assert.StartsWith("Listening", p.StandardOutput.ReadLine());
		new Thread(() => p.StandardOutput.ReadToEnd()) { IsBackground = true }.Start();
		return port;
	}

	void Settings(string site, string port, string path)
	{
		foreach (KeyValuePair<string, string> s in new Dictionary<string, string> { { "VELLETRA_WebServiceSiteURL", site }, { "VELLETRA_WebServiceSitePort", port }, { "VELLETRA_WebServiceCompleteDatabaseUploadPath", path } })
			Sql("UPDATE Params SET Value1 = @v WHERE ParameterName = @n", s.Value, s.Key);
	}

	List<XElement> Requests()
	{
		return Directory.Exists(received) ? Directory.GetFiles(received).OrderBy(f => f).Select(f => XElement.Load(f)).ToList() : new List<XElement>();
	}

	void Sql(string sql, params object[] values)
	{
		using (SqliteConnection c = Open(db))
		using (SqliteCommand cmd = new SqliteCommand(sql, c))
		{
			cmd.Parameters.AddWithValue("@v", values.Length > 0 ? values[0] : null);
			cmd.Parameters.AddWithValue("@n", values.Length > 1 ? values[1] : null);
			cmd.ExecuteNonQuery();
		}
	}

	long Scalar(string sql) { return Convert.ToInt64(Rows(sql)[0][0]); }

	List<object[]> Rows(string sql)
	{
		List<object[]> rows = new List<object[]>();
		using (SqliteConnection c = Open(db))
		using (SqliteCommand cmd = new SqliteCommand(sql, c))
		using (SqliteDataReader r = cmd.ExecuteReader())
			while (r.Read())
			{
				object[] row = new object[r.FieldCount];
				r.GetValues(row);
				rows.Add(row);
			}
		return rows;
	}

	static void Wait(Func<bool> done, int seconds)
	{
		for (DateTime end = DateTime.Now.AddSeconds(seconds); !done(); Thread.Sleep(200))
			Assert.True(DateTime.Now < end, "timed out");
	}

	static SqliteConnection Open(string file)
	{
		SqliteConnection c = new SqliteConnection("Data Source=" + file);
		c.Open();
		return c;
	}

	static int FreePort()
	{
		TcpListener l = new TcpListener(IPAddress.Loopback, 0);
		l.Start();
		int port = ((IPEndPoint)l.LocalEndpoint).Port;
		l.Stop();
		return port;
	}

	static Process Run(string exe, params string[] args)
	{
		ProcessStartInfo psi = new ProcessStartInfo("mono", Quote(exe) + " " + string.Join(" ", args))
		{ UseShellExecute = false, RedirectStandardOutput = true };
		psi.EnvironmentVariables["MONO_IOMAP"] = "all";
		return Process.Start(psi);
	}

	static string Quote(string s) { return "\"" + s + "\""; }

	static string Temp()
	{
		string d = Path.Combine(Path.GetTempPath(), "ArchiveUploaderTests-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(d);
		return d;
	}

	/// <summary>The repo root: up from the test assembly to Backend.sln, else from this source file.</summary>
	static string Root(string part, string file, [CallerFilePath] string source = "")
	{
		string d = AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar);
		while (d != "" && !File.Exists(Path.Combine(d, "Backend.sln")))
			d = Path.GetDirectoryName(d) ?? "";
		return Path.Combine(d != "" ? d : Path.GetDirectoryName(Path.GetDirectoryName(source)), part, file);
	}

	/// <summary>The exe beside the tests (one shared output path) or in its project's bin folder.</summary>
	static string Exe(string name, string projectDir)
	{
		string here = AppDomain.CurrentDomain.BaseDirectory;
		string config = new DirectoryInfo(here).Name;
		return new[] { Path.Combine(here, name + ".exe"), Root(Path.Combine(projectDir, "bin", config), name + ".exe") }.First(File.Exists);
	}

	#endregion
}
