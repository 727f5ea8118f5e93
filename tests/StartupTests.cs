using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using CDIClient;
using VELLETRA.CDIMonitorObjects;
using VELLETRA.Data;
using VELLETRA.Security.Cryptography;
using Xunit;
using static TestSupport;

// CDIClient's start. The connection-string prompt and the INI through frmCDIMain's own
// methods, frmClientID, the upgrade and version check by running CDIClient.exe from a temp folder,
// frmLogin with the role's menus, and the auto logout through frmCDIMain's timer handler and
// frmAutoLogout. The users are admin (Administrator, every right) and viewer (View Encounter Data
// only) on copies of one database that DatabaseUpdate.exe brought up from schema.sql. Dialogs and
// message boxes are answered by a timer. Activity's static connection is set per test, so the
// class runs alone.
[CollectionDefinition("Startup", DisableParallelization = true)]
public class StartupCollection { }

[Collection("Startup")]
public class StartupTests : IClassFixture<StartupTests.Database>, IDisposable
{
	readonly string dir = Temp("StartupTests");
	readonly string db, errorLog;
	readonly DatabaseAccess dbAccess;
	readonly List<Process> started = new List<Process>();

	public StartupTests(Database database)
	{
		db = database.CopyTo(dir);
		errorLog = Path.Combine(dir, "CDIError.log");
		dbAccess = new DatabaseAccess("Provider=SQLOLEDB;Data Source=" + db);
		Activity.ConnectionString = dbAccess.ConnectionString;
	}

	public void Dispose()
	{
		started.ForEach(Stop);
		dbAccess.CloseConnection();
		Directory.Delete(dir, true);
	}

	#region Jobs

	[Fact]
	public void TheConnectionStringIsAskedUntilGivenAndKeptEncryptedInTheIni()
	{
		string connection = "Provider=SQLOLEDB;Data Source=" + db;
		frmCDIMain main = NoLoad();
		main.applicationPath = dir + Path.DirectorySeparatorChar;
		string ini = Path.Combine(dir, "VELLETRA_CDI.INI");

		// An empty entry is saved and read back as "", so CDIMain_Load asks again.
		Assert.Equal("", Prompt(main, ""));
		main.SetConnectionString("");
		Assert.Equal("", main.GetConnectionString());

		Assert.Equal(connection, Prompt(main, connection));
		main.SetConnectionString(connection);
		Assert.DoesNotContain("SQLOLEDB", File.ReadAllText(ini));
		Assert.Equal(connection, new Decryptor().Decrypt(File.ReadAllText(ini)));
		Assert.Equal(connection, main.GetConnectionString());

		// Cancel throws into CDIMain_Load's catch, which logs it and ends the program.
		TargetInvocationException cancel = Assert.Throws<TargetInvocationException>(() => Prompt(main, null));
		Assert.Equal("No database connection string was entered.", cancel.InnerException.Message);
		main.Dispose();
	}

	[Fact]
	public void TheClientIdIsTakenOnlyAsAWholeNumberAboveZero()
	{
		Assert.Equal(1001, ClientId("btnOK", " 1001 "));
		// 0 is what makes CDIMain_Load show "Invalid Client ID entered." and end.
		Assert.Equal(0, ClientId("btnOK", "0"));
		Assert.Equal(0, ClientId("btnOK", "-5"));
		Assert.Equal(0, ClientId("btnOK", "12ab"));
		Assert.Equal(0, ClientId("btnCancel", "1001"));
	}

	[Fact]
	public void CDIClientUpgradesAnOldDatabaseThroughDatabaseUpdateAndEndsOnAVersionMismatch()
	{
		string program = Path.Combine(dir, "program");
		Directory.CreateDirectory(program);
		foreach (string file in new[] { "CDIClient.exe", "CDIClient.exe.config", "DatabaseUpdate.exe" })
			File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, file), Path.Combine(program, file));
		string old = Path.Combine(program, "old.db");
		Sql(old, File.ReadAllText(Root("004_DatabaseUpdate", "schema.sql")) + ClientIdRow());
		frmCDIMain main = NoLoad();
		main.applicationPath = program + Path.DirectorySeparatorChar;
		main.SetConnectionString("Provider=SQLOLEDB;Data Source=" + old);
		main.Dispose();
		string log = Path.Combine(program, "CDIError.log");

		// The config names 20090915; the schema file's database is older, so DatabaseUpdate.exe runs,
		// and CDIClient goes on to the login without an error.
		Process client = Start(Path.Combine(program, "CDIClient.exe"));
		Wait(() => Version(old) == "20090915", 60);
		Thread.Sleep(3000);
		Assert.False(client.HasExited);
		Assert.False(File.Exists(log));
		client.Kill();
		client.WaitForExit();

		// A config that names another version: the update changes nothing, then the check ends it.
		string config = Path.Combine(program, "CDIClient.exe.config");
		File.WriteAllText(config, File.ReadAllText(config).Replace("20090915", "20091001"));
		Start(Path.Combine(program, "CDIClient.exe"));
		Wait(() => File.Exists(log) && File.ReadAllText(log).Contains("does not match the database version"), 60);
		Assert.Equal("20090915", Version(old));
	}

	[Fact]
	public void LoginOpensTheRolesMenusRefusesAWrongPasswordAndEndsAfterThreeFailures()
	{
		Parameters parameters = new Parameters(dbAccess, "System Startup");
		CDIMonitorUser admin = Login(parameters, "admin", "Secret123", out List<string> boxes, out DialogResult result);
		Assert.Equal(DialogResult.OK, result);
		Assert.Empty(boxes);
		Assert.Equal("1", admin.FacilityIDList);
		Assert.True(Menus(admin, parameters)["menuFileSetup"]);

		CDIMonitorUser viewer = Login(parameters, "viewer", "View1234", out boxes, out result);
		Assert.Equal(DialogResult.OK, result);
		Dictionary<string, bool> menus = Menus(viewer, parameters);
		Assert.True(menus["menuFileFormsCDI"]);
		Assert.False(menus["menuFileFormsCoders"]);
		Assert.False(menus["menuFileSetup"]);
		Assert.False(menus["menuItem78"]);

		CDIMonitorUser user = new CDIMonitorUser(dbAccess);
		frmLogin login = new frmLogin(user, errorLog, parameters, dbAccess);
		login.Show();
		Field<TextBox>(login, "txtUserName").Text = "admin";
		for (int attempt = 1; attempt <= 3; attempt++)
		{
			Field<TextBox>(login, "txtPassword").Text = "wrong" + attempt;
			boxes = Answering(() => Click(login, "btnOK"), null);
			Assert.Equal(attempt < 3 ? "Invalid user name or password.  Please try again." : "The number of allowed login attempts has been reached.  CDI Monitor will now close.", boxes.Single());
		}
		Assert.Equal(DialogResult.Cancel, login.DialogResult);
		login.Dispose();
		// Past the limit even the right password is refused.
		user.Password = "Secret123";
		Assert.False(user.IsValidUser(dbAccess));
		Assert.Equal(new[] { "admin|1003", "viewer|1003", "admin|1005", "admin|1005", "admin|1005", "admin|1006" }, SecurityLog());
	}

	[Fact]
	public void AutoLogoutHidesTheWindowAndOnlyTheSameUsersPasswordBringsItBack()
	{
		CDIMonitorUser admin = Login(new Parameters(dbAccess, "System Startup"), "admin", "Secret123", out List<string> boxes, out DialogResult result);
		frmCDIMain main = NoLoad();
		main.cdiMonitorUser = admin;
		SetField(main, "dbAccess", dbAccess);
		System.Windows.Forms.Timer logoutTimer = new System.Windows.Forms.Timer();
		SetField(main, "logoutTimer", logoutTimer);
		frmCDIMain.LastActiveTime = DateTime.Now.AddMinutes(-11);
		main.Show();
		bool hidden = false;
		int attempts = 0;

		boxes = Answering(() => main.GetType().GetMethod("logoutTimer_Tick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(main, new object[] { logoutTimer, EventArgs.Empty }), form =>
		{
			if (!(form is frmAutoLogout)) return;
			hidden = !main.Visible;
			// Another user's password does not unlock it.
			Field<TextBox>(form, "txtPassword").Text = attempts++ == 0 ? "View1234" : "Secret123";
			Click(form, "btnOK");
		});

		Assert.True(hidden);
		Assert.Equal(new[] { "Invalid password.  Please try again." }, boxes);
		Assert.True(main.Visible);
		Assert.True(logoutTimer.Enabled);
		Assert.Equal(10 * 60000, logoutTimer.Interval);
		// The log-in once, the auto logout, the failed attempt, and the re-login logged once.
		Assert.Equal(new[] { "admin|1003", "admin|1004", "admin|1005", "admin|1003" }, SecurityLog());
		main.Dispose();
	}

	#endregion

	#region Rules the login rests on

	[Fact]
	public void AResetOrExpiredPasswordMustBeReplacedByOneThatMeetsTheRules()
	{
		Sql(db, "INSERT INTO Params (ParameterName, Value1) VALUES ('UserPasswordAgingIndicator', 'true'), ('UserPasswordExpirationDays', '30');"
			+ "UPDATE Users SET PasswordExpirationDate = '2000-01-01 00:00:00' WHERE UserName = 'admin';"
			+ "UPDATE Users SET MustChangePasswordIndicator = 1, Password = '" + new Encryptor().Encrypt("") + "', PasswordExpirationDate = '2999-01-01 00:00:00' WHERE UserName = 'viewer'");
		Parameters parameters = new Parameters(dbAccess, "System Startup");

		Assert.StartsWith("Your password has expired.", NewPassword(parameters, "admin", "Secret123", "pass1", "Secret777", out List<string> boxes));
		Assert.StartsWith("Please correct the following errors:\n\nThe password format is incorrect", boxes.Single());
		Assert.Equal("Secret777|0|" + DateTime.Today.AddDays(30).ToString("yyyy-MM-dd"), UserRow("admin"));

		// A blank (reset) password counts as one to change as well.
		Assert.StartsWith("You must choose a new password.", NewPassword(parameters, "viewer", "", "View5678", "View5678", out boxes));
		Assert.Empty(boxes);
		Assert.Equal("View5678|0|" + DateTime.Today.AddDays(30).ToString("yyyy-MM-dd"), UserRow("viewer"));
	}

	[Fact]
	public void WithoutApplicationSecurityOrBeforeTheFirstUserAnyNameGetsEveryRight()
	{
		Sql(db, "UPDATE Params SET Value1 = 'false' WHERE ParameterName = 'UseApplicationSecurityIndicator'");
		Parameters parameters = new Parameters(dbAccess, "System Startup");
		CDIMonitorUser user = new CDIMonitorUser(dbAccess) { UserName = "nobody", Password = "x" };
		// IsValidUser lets anyone in without loading a role; the login form then grants all.
		Assert.True(user.IsValidUser(dbAccess));
		Assert.Null(user.Role);
		CDIMonitorUser nobody = Login(parameters, "nobody", "", out List<string> boxes, out DialogResult result);
		Assert.Equal(DialogResult.OK, result);
		Assert.Empty(boxes);
		Assert.True(nobody.Role.CanAdminister && nobody.Role.CanUpdateDeleteSeedData && nobody.Role.CanDeleteQuality);
		Assert.Equal("1", nobody.FacilityIDList);

		Sql(db, "UPDATE Params SET Value1 = 'true' WHERE ParameterName = 'UseApplicationSecurityIndicator'; DELETE FROM UsersToFacilities; DELETE FROM Users");
		CDIMonitorUser first = Login(new Parameters(dbAccess, "System Startup"), "first", "", out boxes, out result);
		Assert.Equal(DialogResult.OK, result);
		Assert.Equal("There are no CDI Monitor users yet.  Please add an administrator under File > Setup > Security > Manage Users.", boxes.Single());
		Assert.True(Menus(first, parameters)["menuFileSetup"]);
		Assert.Empty(SecurityLog());
	}

	[Fact]
	public void WindowsUserNamesAskNoPasswordButMustBeKnownUsers()
	{
		string windowsName = Environment.UserDomainName + "\\" + Environment.UserName;
		Sql(db, "INSERT INTO Params (ParameterName, Value1) VALUES ('UseWindowsUserNameIndicator', 'true')");
		Parameters parameters = new Parameters(dbAccess, "System Startup");

		CDIMonitorUser stranger = Login(parameters, null, null, out List<string> boxes, out DialogResult result);
		Assert.Equal(DialogResult.None, result);
		Assert.Equal("Your Windows user name is not a CDI Monitor user.  Please contact your administrator.", boxes.Single());

		Sql(db, "UPDATE Users SET UserName = '" + windowsName.Replace("'", "''") + "' WHERE UserName = 'viewer'");
		CDIMonitorUser user = Login(parameters, null, null, out boxes, out result);
		Assert.Equal(DialogResult.OK, result);
		Assert.Empty(boxes);
		Assert.Equal(windowsName, user.UserName);
		Assert.True(user.Role.CanViewEncounters);
		Assert.False(user.Role.CanAdminister);
	}

	#endregion

	#region Helpers

	/// <summary>GetNewConnectionString with its prompt answered: the text and OK, or Cancel for null.</summary>
	static string Prompt(frmCDIMain main, string entry)
	{
		string answer = null;
		Answering(() => answer = (string)typeof(frmCDIMain).GetMethod("GetNewConnectionString", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(main, null), form =>
		{
			if (form.Text != "CDI Monitor Database Connection") return;
			form.Controls.OfType<TextBox>().Single().Text = entry ?? "ignored";
			form.DialogResult = entry == null ? DialogResult.Cancel : DialogResult.OK;
		});
		return answer;
	}

	static int ClientId(string button, string entry)
	{
		using (frmClientID form = new frmClientID())
		{
			Field<TextBox>(form, "txtClientID").Text = entry;
			Click(form, button);
			return form.clientID;
		}
	}

	/// <summary>frmLogin shown, the name (kept as filled in when null) and password entered, OK clicked once.</summary>
	CDIMonitorUser Login(Parameters parameters, string name, string password, out List<string> boxes, out DialogResult result)
	{
		CDIMonitorUser user = new CDIMonitorUser(dbAccess);
		using (frmLogin login = new frmLogin(user, errorLog, parameters, dbAccess))
		{
			login.Show();
			if (name != null) Field<TextBox>(login, "txtUserName").Text = name;
			if (password != null) Field<TextBox>(login, "txtPassword").Text = password;
			boxes = Answering(() => Click(login, "btnOK"), null);
			result = login.DialogResult;
		}
		return user;
	}

	/// <summary>Logs in with the old password, then gives the new one twice per attempt; returns the reason shown.</summary>
	string NewPassword(Parameters parameters, string name, string old, string first, string second, out List<string> boxes)
	{
		using (frmLogin login = new frmLogin(new CDIMonitorUser(dbAccess), errorLog, parameters, dbAccess))
		{
			login.Show();
			Field<TextBox>(login, "txtUserName").Text = name;
			Field<TextBox>(login, "txtPassword").Text = old;
			Click(login, "btnOK");
			Assert.True(Field<GroupBox>(login, "grpNewPassword").Visible);
			boxes = new List<string>();
			foreach (string entry in new[] { first, second }.Distinct())
			{
				Field<TextBox>(login, "txtNewPassword").Text = entry;
				Field<TextBox>(login, "txtConfirmPassword").Text = entry;
				boxes.AddRange(Answering(() => Click(login, "btnOK"), null));
			}
			Assert.Equal(DialogResult.OK, login.DialogResult);
			return Field<Label>(login, "lblPasswordRequirements").Text;
		}
	}

	/// <summary>frmCDIMain.SetMenuOptions for the user; the Visible flag of each menu item it sets.</summary>
	static Dictionary<string, bool> Menus(CDIMonitorUser user, Parameters parameters)
	{
		using (frmCDIMain main = NoLoad())
		{
			main.cdiMonitorUser = user;
			SetField(main, "parameters", parameters);
			typeof(frmCDIMain).GetMethod("SetMenuOptions", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(main, null);
			return new[] { "menuFileFormsCDI", "menuFileFormsCoders", "menuFileSetup", "menuItem78" }.ToDictionary(n => n, n => Field<MenuItem>(main, n).Visible);
		}
	}

	/// <summary>
	/// Runs the action while a timer answers each message box with OK (their texts are returned) and
	/// hands every other visible, unanswered modal form to the dialog step, one at a time.
	/// </summary>
	static List<string> Answering(Action action, Action<Form> dialog)
	{
		bool busy = false;
		// Run after this tick: Mono fires no tick while one is running, and the step may
		// open a message box that the next ticks must answer.
		return TestSupport.Answering(action, () => DialogResult.OK, dialog == null ? null : (Action<Form>)(form =>
		{
			if (busy) return;
			busy = true;
			form.BeginInvoke((MethodInvoker)delegate { dialog(form); busy = false; });
		}));
	}

	Process Start(string exe)
	{
		Process p = RunMono(exe, "", output: false);
		started.Add(p);
		return p;
	}

	List<string> SecurityLog()
	{
		return Lines(db, "SELECT UserName, ActivityID FROM SecurityLog ORDER BY RecID");
	}

	/// <summary>The user's password (decrypted), must-change flag and expiry date.</summary>
	string UserRow(string name)
	{
		string[] row = Lines(db, "SELECT Password, CAST(MustChangePasswordIndicator AS INT), substr(PasswordExpirationDate, 1, 10) FROM Users WHERE UserName = '" + name + "'").Single().Split('|');
		return new Decryptor().Decrypt(row[0]) + "|" + row[1] + "|" + row[2];
	}

	static string Version(string file)
	{
		return Lines(file, "SELECT Value1 FROM Params WHERE ParameterName = 'VELLETRA_DB_VER'").SingleOrDefault();
	}

	/// <summary>
	/// One database for the class: schema.sql with the client id, DatabaseUpdate.exe, a facility, the
	/// Administrator role (every right, the first report category) and the Viewer role (View
	/// Encounter Data), and the users admin / Secret123 and viewer / View1234 at the North facility.
	/// </summary>
	public class Database : TestSupport.Database
	{
		public Database() : base(@"
				INSERT INTO Facility (RecID, Name) VALUES (1, 'North');
				INSERT INTO Roles (RecID, Name) VALUES (1, 'Administrator'), (2, 'Viewer');
				INSERT INTO RolesToSystemPermissions SELECT 1, RecID FROM SystemPermissions;
				INSERT INTO RolesToSystemPermissions VALUES (2, 6);
				INSERT INTO RolesToReportCategories VALUES (1, 1);
				INSERT INTO Users (RecID, UserName, Password, RoleRecID, PasswordExpirationDate, MustChangePasswordIndicator) VALUES
					(1, 'admin', '" + new Encryptor().Encrypt("Secret123") + @"', 1, '2999-01-01 00:00:00', 0),
					(2, 'viewer', '" + new Encryptor().Encrypt("View1234") + @"', 2, '2999-01-01 00:00:00', 0);
				INSERT INTO UsersToFacilities (UserRecID, FacilityRecID) VALUES (1, 1), (2, 1);
				DELETE FROM SecurityLog;") { }
	}

	#endregion
}
