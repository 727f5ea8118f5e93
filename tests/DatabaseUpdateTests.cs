/*
 * Runs DatabaseUpdate.exe as a separate mono process against a fresh SQLite database in a
 * temporary folder, then reads that database directly to check the stored version, the tables and
 * the carried-over rows. Each test instance builds its own folder and database from schema.sql in
 * the constructor, and Dispose removes them. Update always passes the connection string and the
 * error log path first, then any extra arguments, such as the reset-archive flag and the target
 * version. Run returns the program's standard output, so an empty string means a quiet run.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;
using Mono.Data.Sqlite;
using VELLETRA.Security.Cryptography;
using Xunit;
using static TestSupport;

// DatabaseUpdate.exe run as a process (mono, MONO_IOMAP=all) on a temp database made from
// 004_DatabaseUpdate/schema.sql through the System.Data.OleDb stand-in (stubs/OleDb).
public class DatabaseUpdateTests : IDisposable
{
	/// <summary>
	/// The version that a full run must leave in the Params row VELLETRA_DB_VER.
	/// </summary>
	const string Newest = "20090915";
	/// <summary>
	/// The GUID in the folder name keeps each test instance's database and log apart from every
	/// other instance's.
	/// </summary>
	readonly string dir = Path.Combine(Path.GetTempPath(), "DatabaseUpdateTests-" + Guid.NewGuid().ToString("N"));
	readonly string db, log;

	public DatabaseUpdateTests()
	{
		Directory.CreateDirectory(dir);
		db = Path.Combine(dir, "cdi.db");
		log = Path.Combine(dir, "errors.log");
		// The schema is loaded before any test calls Update, so every run starts from the same
		// tables.
		Sql(File.ReadAllText(Root("004_DatabaseUpdate", "schema.sql")));
	}

	public void Dispose()
	{
		// The recursive delete removes cdi.db, along with errors.log if a run wrote one.
		Directory.Delete(dir, true);
	}

	#region Jobs

	[Fact]
	public void RunsEveryStepToTheNewestVersionQuietlyAndASecondRunChangesNothing()
	{
		// Without this row, step 20040510 fails, as AFailingStepEndsTheRun shows.
		SetClientId();
		Assert.Equal("", Update());
		Assert.Equal(Newest, Version());
		Assert.False(File.Exists(log));
		// Equal dumps before and after the second run mean that no step changed the schema or any
		// row.
		string before = Dump();

		Assert.Equal("", Update());
		Assert.Equal(before, Dump());
	}

	[Fact]
	public void StopsAtTheTargetVersionAndALaterRunGoesOnFromThere()
	{
		SetClientId();
		// The third argument (empty) leaves the archive reset off, and the fourth sets the target
		// version.
		Assert.Equal("", Update("", "20050324"));
		Assert.Equal("20050324", Version());
		// BaseRate exists and Activities does not, which shows that the run stopped at the target.
		Assert.Equal(1L, Scalar("SELECT COUNT(*) FROM sqlite_master WHERE name = 'BaseRate'"));
		Assert.Equal(0L, Scalar("SELECT COUNT(*) FROM sqlite_master WHERE name = 'Activities'"));

		// Steps at or below the stored version are not run again (they would fail on their columns).
		Assert.Equal("", Update());
		Assert.Equal(Newest, Version());
	}

	[Fact]
	public void ResetArchiveWritesTheTablesIntoTheArchiveAndRunsNoStep()
	{
		SetClientId();
		Update("", "20050324");
		// This count is then used as a RecID bound, so the later counts only see rows that the
		// reset archived.
		long archived = Scalar("SELECT COUNT(*) FROM SQLArchive");

		// "true" as the third argument asks for the archive reset, which leaves the version where
		// it was.
		Assert.Equal("", Update("true"));
		Assert.Equal("20050324", Version());
		Assert.Equal(0L, Scalar("SELECT COUNT(*) FROM sqlite_master WHERE name = 'Activities'"));
		// Expects 16 DELETE FROM statements, plus one INSERT INTO Weights_APR statement for each
		// current Weights_APR row.
		Assert.Equal(16L, Scalar("SELECT COUNT(*) FROM SQLArchive WHERE [SQL] LIKE 'DELETE FROM %' AND RecID > " + archived));
		Assert.Equal(Scalar("SELECT COUNT(*) FROM Weights_APR"), Scalar("SELECT COUNT(*) FROM SQLArchive WHERE [SQL] LIKE 'INSERT INTO Weights_APR(%' AND RecID > " + archived));
	}

	[Fact]
	public void HelpSwitchShowsTheHelpAndTooFewArgumentsShowTheShortMessage()
	{
		string help = Run("/?");
		Assert.Contains("VELLETRA Database Update Help", help);
		Assert.Contains("PARAM4: Database Version.", help);

		// Passing only the connection string is too few arguments, so the program prints the short
		// message.
		Assert.StartsWith("The calling application failed to pass the required arguments.", Run(Quote(Connection())));
	}

	[Fact]
	public void ABadConnectionStringGoesToTheErrorLogAndTheConsoleGetsTheGenericMessage()
	{
		// The data source names a file that does not exist, so opening the database fails and the
		// error goes to the log given as the second argument.
		string output = Run(Quote("Provider=SQLOLEDB;Data Source=" + Path.Combine(dir, "missing.db")), Quote(log));

		Assert.Equal("An error occurred while updating your database.  Please contact Corvane to resolve the issue.", output.Trim());
		Assert.Contains("The following error occurred instantiating a DatabaseAccess object:", File.ReadAllText(log));
	}

	#endregion

	#region Rules the steps rest on

	[Fact]
	public void AFailingStepEndsTheRun()
	{
		// No client id: step 20040510 cannot decrypt one, so nothing after 20040428 may run.
		string output = Update();

		// 20040428 is the last version stored; SQLArchive, which a later step creates, is still
		// absent.
		Assert.Contains("version 20040510.  A product key has not been entered", output);
		Assert.Equal("20040428", Version());
		Assert.Equal(0L, Scalar("SELECT COUNT(*) FROM sqlite_master WHERE name = 'SQLArchive'"));
		Assert.Contains("database update 20040510", File.ReadAllText(log));
	}

	[Fact]
	public void ExistingRowsAreCarriedIntoTheNewColumnsAndTables()
	{
		SetClientId();
		// 'NORTH' and 'lee' differ in case from the Facility and Physician rows, to test that
		// names match without regard to case.
		Sql("INSERT INTO Facility (Name) VALUES ('North'); INSERT INTO Physician (FirstName, LastName, Specialty, Inactive) VALUES ('Ann', 'Lee', '', 0);"
			+ "INSERT INTO Query (Name) VALUES ('Malnutrition New!'); INSERT INTO Security VALUES (1, 'admin', 'pw', 1, 1, 1, 1);"
			+ "INSERT INTO CDI (Encounter, Facility, Physician, DRGInitial, DRGFinal, Admitted) VALUES ('E1', 'NORTH', 'lee', '5', '127', '2004-01-02 00:00:00');"
			+ "INSERT INTO CDIQuery (CDIRECID, ENCOUNTER, QRYNAME, CDS, RESPONSE, PHYSICIAN) VALUES (1, 'E1', 'Malnutrition New!', 1, 'Yes', 'Lee');");

		Assert.Equal("", Update());

		// Names are matched to the new RecID columns without regard to case; DRG codes get 3 digits.
		Assert.Equal("1|1|005|127", Row("SELECT FacilityRecID, PhysicianRecID, DRGInitial, DRGFinal FROM CDI"));
		// The query name loses " New!", and the response 'Yes' becomes 'Agree'.
		Assert.Equal("Malnutrition|1|1|Agree", Row("SELECT QRYNAME, QueryRecID, PhysicianRecID, RESPONSE FROM CDIQuery"));
		Assert.Equal("admin|" + new Encryptor().Encrypt("pw"), Row("SELECT UserName, Password FROM Users"));
		// The facility's base rate is split over the nine CMS DRG system periods.
		Assert.Equal(9L, Scalar("SELECT COUNT(*) FROM ReimbursementMapping WHERE FacilityRecID = 1 AND DRGSystemRecID BETWEEN 1 AND 9"));
	}

	[Fact]
	public void FacilityWideAPRatesOfAnUnknownAPVersionAreSplitOverTheAPPeriods()
	{
		SetClientId();
		// Stopping at 20081002 lets the rows below exist before the later steps run.
		Update("", "20081002");
		// The seeded AP weights (DRG 1 at 4.9024) match none of the three known versions.
		Sql("UPDATE Params SET Value1 = 'AP' WHERE ParameterName = 'VELLETRA_DRG_Type';"
			+ "INSERT INTO Facility (RecID, Name, Inactive) VALUES (1, 'North', 0);"
			+ "INSERT INTO Insurance (RecID, Name, ClientID, Inactive, MedicareIndicator, FacilityRecID) VALUES (5, 'Aetna', 'A', 0, 0, 1);"
			+ "INSERT INTO BaseRate (StartDate, EndDate, DRGType, Rate, FacilityRecID, InsuranceRecID) VALUES ('2006-01-01 00:00:00', '2007-12-31 00:00:00', 'AP', 4000, 1, 0);");

		Assert.Equal("", Update());
		// The facility-wide AP rate (InsuranceRecID 0) of 4000 ends up on insurance 5 under DRG
		// system 16.
		Assert.Equal(new[] { "5|16|4000" }, Lines(db, "SELECT InsuranceRecID, DRGSystemRecID, BaseRate FROM ReimbursementMapping"));
	}

	[Fact]
	public void AnInsurancesOwnAPRatesReplaceTheFacilityWideCopiesAndKeepItsCMSRates()
	{
		SetClientId();
		Update("", "20081002");
		Sql("UPDATE Params SET Value1 = 'AP' WHERE ParameterName = 'VELLETRA_DRG_Type';"
			+ "INSERT INTO Facility (RecID, Name, Inactive) VALUES (1, 'North', 0);"
			+ "INSERT INTO Insurance (RecID, Name, ClientID, Inactive, MedicareIndicator, FacilityRecID) VALUES (5, 'Aetna', 'A', 0, 0, 1);"
			+ "INSERT INTO BaseRate (StartDate, EndDate, DRGType, Rate, FacilityRecID, InsuranceRecID) VALUES ('2006-01-01 00:00:00', '2007-12-31 00:00:00', 'AP', 4000, 1, 0),"
			+ " ('2007-01-01 00:00:00', '2007-06-30 00:00:00', 'CMS', 3000, 1, 5), ('2006-01-01 00:00:00', '2007-12-31 00:00:00', 'AP', 4500, 1, 5);");

		Assert.Equal("", Update());
		// The insurance's own AP rate of 4500 takes the place of the facility-wide 4000, and its
		// CMS rate of 3000 is kept under DRG system 7.
		Assert.Equal(new[] { "5|7|3000", "5|16|4500" }, Lines(db, "SELECT InsuranceRecID, DRGSystemRecID, BaseRate FROM ReimbursementMapping ORDER BY RecID"));
	}

	[Fact]
	public void AMigratedUserKeepsTheMustChangePasswordFlag()
	{
		SetClientId();
		Update("", "20060715");
		// ann has the flag set to 1 and bob has NULL, which must migrate as False.
		Sql("INSERT INTO Security (RecID, UserName, Password, ReadData, UpdateData, DeleteData, Administrator, MustChangePasswordIndicator) VALUES (1, 'ann', 'pw', 1, 0, 0, 0, 1), (2, 'bob', 'pw', 1, 0, 0, 0, NULL);");

		Assert.Equal("", Update("", "20060716"));
		Assert.Equal(new[] { "ann|True", "bob|False" }, Lines(db, "SELECT UserName, MustChangePasswordIndicator FROM Users ORDER BY UserName"));
	}

	#endregion

	#region Helpers

	string Update(params string[] more)
	{
		// Each argument is quoted, so paths with spaces, and the empty flag, stay as single
		// arguments.
		List<string> args = new List<string> { Quote(Connection()), Quote(log) };
		foreach (string a in more)
			args.Add(Quote(a));
		return Run(args.ToArray());
	}

	static string Run(params string[] args)
	{
		using (Process p = RunMono(Exe("DatabaseUpdate.exe", "004_DatabaseUpdate"), string.Join(" ", args)))
		{
			// Output is read to the end before waiting, so the child cannot block on a full output
			// pipe.
			string output = p.StandardOutput.ReadToEnd();
			// The timeout is 300000 ms, five minutes; a process still running after that is
			// killed, and whatever it printed is still returned.
			if (!p.WaitForExit(300000))
				p.Kill();
			return output;
		}
	}

	string Connection() { return "Provider=SQLOLEDB;Data Source=" + db; }

	void SetClientId() { Sql(ClientIdRow()); }

	string Version()
	{
		return Row("SELECT Value1 FROM Params WHERE ParameterName = 'VELLETRA_DB_VER'");
	}

	/// <summary>The schema and every row of every table, as SQLite quotes the stored values.</summary>
	string Dump()
	{
		StringBuilder dump = new StringBuilder();
		using (SqliteConnection c = Open(db))
		using (SqliteCommand tables = new SqliteCommand("SELECT name, sql FROM sqlite_master WHERE type = 'table' ORDER BY name", c))
		using (SqliteDataReader t = tables.ExecuteReader())
			while (t.Read())
			{
				// Each table's CREATE statement comes first, so schema changes also change the
				// dump.
				dump.AppendLine(t.GetString(1));
				List<string> columns = new List<string>();
				using (SqliteCommand info = new SqliteCommand("PRAGMA table_info([" + t.GetString(0) + "])", c))
				using (SqliteDataReader r = info.ExecuteReader())
					while (r.Read())
						columns.Add("quote([" + r.GetString(1) + "])");
				// Columns are joined with '|' and rows are ordered by rowid, so unchanged data
				// always gives identical text.
				using (SqliteCommand rows = new SqliteCommand("SELECT " + string.Join(" || '|' || ", columns) + " FROM [" + t.GetString(0) + "] ORDER BY rowid", c))
				using (SqliteDataReader r = rows.ExecuteReader())
					while (r.Read())
						dump.AppendLine(r.GetString(0));
			}
		return dump.ToString();
	}

	/// <summary>
	/// Only the first result line is returned, and a query with no rows throws.
	/// </summary>
	string Row(string sql) { return Lines(db, sql)[0]; }

	/// <summary>
	/// The result is converted to long so that it compares equal to the tests' long literals.
	/// </summary>
	long Scalar(string sql) { return Convert.ToInt64(TestSupport.Scalar(db, sql)); }

	void Sql(string sql) { TestSupport.Sql(db, sql); }

	#endregion
}
