using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using CDIClient;
using Mono.Data.Sqlite;
using VELLETRA.CDIMonitorObjects;
using VELLETRA.Data;
using VELLETRA.Security.Cryptography;
using Xunit;

/// <summary>The support code the test classes share: paths, databases, processes, local servers and forms.</summary>
public static class TestSupport
{
	#region Paths and processes

	/// <summary>The repo root: up from the test assembly to Backend.sln, else from this source file.</summary>
	public static string Root(string part, string file, [CallerFilePath] string source = "")
	{
		string d = AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar);
		while (d != "" && !File.Exists(Path.Combine(d, "Backend.sln")))
			d = Path.GetDirectoryName(d) ?? "";
		return Path.Combine(d != "" ? d : Path.GetDirectoryName(Path.GetDirectoryName(source)), part, file);
	}

	/// <summary>A program beside the tests (the project references copy it), else in its project's bin folder.</summary>
	public static string Exe(string name, string project)
	{
		string here = AppDomain.CurrentDomain.BaseDirectory;
		return File.Exists(Path.Combine(here, name)) ? Path.Combine(here, name) : Root(Path.Combine(project, "bin", new DirectoryInfo(here).Name), name);
	}

	/// <summary>A new, empty temp folder.</summary>
	public static string Temp(string name)
	{
		string d = Path.Combine(Path.GetTempPath(), name + "-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(d);
		return d;
	}

	public static string Quote(string s) { return "\"" + s + "\""; }

	/// <summary>mono running the program with MONO_IOMAP=all, its output redirected when asked.</summary>
	public static Process RunMono(string exe, string arguments, string workDir = null, bool output = true)
	{
		ProcessStartInfo psi = new ProcessStartInfo("mono", Quote(exe) + " " + arguments) { UseShellExecute = false, RedirectStandardOutput = output, WorkingDirectory = workDir ?? "" };
		psi.EnvironmentVariables["MONO_IOMAP"] = "all";
		return Process.Start(psi);
	}

	public static int FreePort()
	{
		TcpListener l = new TcpListener(IPAddress.Loopback, 0);
		l.Start();
		int port = ((IPEndPoint)l.LocalEndpoint).Port;
		l.Stop();
		return port;
	}

	/// <summary>
	/// Starts python3 with the arguments ({0} is a free 127.0.0.1 port) and waits until the server takes
	/// connections; each line it prints goes to the output step.
	/// </summary>
	public static Process Python(string arguments, out int port, Action<string> output = null)
	{
		int p = port = FreePort();
		Process server = Process.Start(new ProcessStartInfo(File.Exists("/usr/bin/python3") ? "/usr/bin/python3" : "python3", string.Format(arguments, p))
		{ UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true });
		server.OutputDataReceived += (s, e) => output?.Invoke(e.Data);
		server.ErrorDataReceived += (s, e) => { };
		server.BeginOutputReadLine();
		server.BeginErrorReadLine();
		for (DateTime end = DateTime.Now.AddSeconds(20); ; Thread.Sleep(200))
		{
			try { using (new TcpClient("127.0.0.1", p)) return server; }
			catch (SocketException) { Assert.True(DateTime.Now < end && !server.HasExited, "python3 " + arguments + " did not start"); }
		}
	}

	/// <summary>Waits for the check; one that meets a program's lock on the database counts as not yet.</summary>
	public static void Wait(Func<bool> done, int seconds)
	{
		for (DateTime end = DateTime.Now.AddSeconds(seconds); !Try(done); Thread.Sleep(200))
			Assert.True(DateTime.Now < end, "timed out");
	}

	/// <summary>Waits up to 10 s for the condition, without failing.</summary>
	public static void WaitFor(Func<bool> condition)
	{
		for (int i = 0; i < 100 && !condition(); i++)
			Thread.Sleep(100);
	}

	static bool Try(Func<bool> check)
	{
		try { return check(); }
		catch (SqliteException) { return false; }
	}

	public static void Stop(Process p)
	{
		if (p != null && !p.HasExited) { p.Kill(); p.WaitForExit(); }
	}

	#endregion

	#region SQLite

	/// <summary>Opened in WAL, as the OleDb stand-in keeps it; another journal mode could not be set while a program has it open.</summary>
	public static SqliteConnection Open(string file)
	{
		SqliteConnection c = new SqliteConnection("Data Source=" + file + ";Journal Mode=WAL");
		c.Open();
		return c;
	}

	/// <summary>Runs the SQL; the values are its parameters @p0, @p1...</summary>
	public static void Sql(string file, string sql, params object[] values)
	{
		using (SqliteConnection c = Open(file))
		using (SqliteCommand cmd = new SqliteCommand(sql, c))
		{
			for (int i = 0; i < values.Length; i++)
				cmd.Parameters.AddWithValue("@p" + i, values[i]);
			cmd.ExecuteNonQuery();
		}
	}

	public static object Scalar(string file, string sql)
	{
		using (SqliteConnection c = Open(file))
		using (SqliteCommand cmd = new SqliteCommand(sql, c))
			return cmd.ExecuteScalar();
	}

	public static List<object[]> Rows(string file, string sql)
	{
		List<object[]> rows = new List<object[]>();
		using (SqliteConnection c = Open(file))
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

	/// <summary>Each row's values joined with "|", dates as yyyy-MM-dd HH:mm:ss.</summary>
	public static List<string> Lines(string file, string sql)
	{
		return Rows(file, sql).Select(r => string.Join("|", r.Select(v => v is DateTime ? ((DateTime)v).ToString("yyyy-MM-dd HH:mm:ss") : Convert.ToString(v)))).ToList();
	}

	/// <summary>Through the program's own connection, closed again after.</summary>
	public static long Scalar(DatabaseAccess dbAccess, string sql)
	{
		long value = Convert.ToInt64(dbAccess.ExecuteScalar(sql));
		dbAccess.CloseConnection();
		return value;
	}

	public static List<string> Rows(DatabaseAccess dbAccess, string sql)
	{
		List<string> rows = dbAccess.ExecuteDataSet(sql).Tables[0].Rows.Cast<DataRow>().Select(r => string.Join("|", r.ItemArray)).ToList();
		dbAccess.CloseConnection();
		return rows;
	}

	/// <summary>VELLETRA_ClientID as frmCDIMain stores frmClientID's number: encrypted with the default Encryptor.</summary>
	public static string ClientIdRow(string clientId = "1001")
	{
		return "INSERT INTO Params (ParameterName, Value1) VALUES ('VELLETRA_ClientID', '" + new Encryptor().Encrypt(clientId) + "');";
	}

	/// <summary>
	/// One database for a test class, copied per test: schema.sql with the client id, brought to the
	/// newest version by DatabaseUpdate.exe, then the class's own rows.
	/// </summary>
	public class Database : IDisposable
	{
		public readonly string Dir, File;

		public Database(string rows = null, string clientId = "1001")
		{
			Dir = Temp(GetType().FullName);
			File = Path.Combine(Dir, "cdi.db");
			Sql(File, System.IO.File.ReadAllText(Root("004_DatabaseUpdate", "schema.sql")) + ClientIdRow(clientId));
			using (Process p = RunMono(Exe("DatabaseUpdate.exe", "004_DatabaseUpdate"), Quote("Provider=SQLOLEDB;Data Source=" + File) + " " + Quote(Path.Combine(Dir, "update.log"))))
			{
				Assert.Equal("", p.StandardOutput.ReadToEnd());
				p.WaitForExit();
			}
			if (rows != null)
				Sql(File, rows);
		}

		/// <summary>A copy as cdi.db in the folder.</summary>
		public string CopyTo(string dir)
		{
			string db = Path.Combine(dir, "cdi.db");
			System.IO.File.Copy(File, db);
			return db;
		}

		public virtual void Dispose() { Directory.Delete(Dir, true); }
	}

	/// <summary>A DatabaseAccess on the file as Activity's connection, and the user's Parameters with Activity set up as after a login.</summary>
	public static Parameters Connect(string db, string user, out DatabaseAccess dbAccess)
	{
		dbAccess = new DatabaseAccess("Provider=SQLOLEDB;Data Source=" + db);
		Activity.ConnectionString = dbAccess.ConnectionString;
		Parameters parameters = new Parameters(dbAccess, user);
		Activity.Initialize(user, parameters.DatabaseVersion, dbAccess.GetDatabaseType(), parameters);
		return parameters;
	}

	public static T Saved<T>(T item, string user = "tester") where T : BaseItem
	{
		Assert.True(item.Save(user), item.Error);
		return item;
	}

	/// <summary>The named properties' values joined with "|", dates as yyyy-MM-dd.</summary>
	public static string Describe(object item, params string[] properties)
	{
		return string.Join("|", properties.Select(p => item.GetType().GetProperty(p).GetValue(item, null)).Select(v => v is DateTime ? ((DateTime)v).ToString("yyyy-MM-dd") : v));
	}

	/// <summary>Each row of a display table joined with "|".</summary>
	public static IEnumerable<string> Grid(DataView view)
	{
		return view.Cast<DataRowView>().Select(r => string.Join("|", r.Row.ItemArray));
	}

	#endregion

	#region Forms

	/// <summary>A field of the object or of its base classes, public or not.</summary>
	public static T Field<T>(object owner, string name)
	{
		for (Type type = owner.GetType(); ; type = type.BaseType)
		{
			FieldInfo field = type.GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
			if (field != null)
				return (T)field.GetValue(owner);
		}
	}

	public static void SetField(object owner, string name, object value)
	{
		owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(owner, value);
	}

	/// <summary>A method of the object or of its base classes, public or not, with as many parameters as given.</summary>
	public static object Call(object target, string method, params object[] args)
	{
		for (Type type = target.GetType(); ; type = type.BaseType)
		{
			MethodInfo m = type.GetMethods(BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)
				.FirstOrDefault(x => x.Name == method && x.GetParameters().Length == args.Length);
			if (m != null)
				try { return m.Invoke(target, args); }
				catch (TargetInvocationException e) { throw e.InnerException; }
		}
	}

	/// <summary>The button's Click handler, called with the button (when the form has it as a field) as sender.</summary>
	public static void Click(Form form, string button)
	{
		FieldInfo field = form.GetType().GetField(button, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
		form.GetType().GetMethod(button + "_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { field?.GetValue(form), EventArgs.Empty });
	}

	/// <summary>frmCDIMain without its Load handler, which would run the whole start.</summary>
	public static frmCDIMain NoLoad()
	{
		frmCDIMain main = new frmCDIMain();
		main.Load -= (EventHandler)Delegate.CreateDelegate(typeof(EventHandler), main, "CDIMain_Load");
		return main;
	}

	/// <summary>frmCDIMain as after a login of the user with the role (without its Load), shown.</summary>
	public static frmCDIMain MainForm(DatabaseAccess dbAccess, Parameters parameters, string dir, CDIMonitorUser user, Role role)
	{
		frmCDIMain main = NoLoad();
		SetField(main, "dbAccess", dbAccess);
		SetField(main, "parameters", parameters);
		SetField(main, "errorLogPath", Path.Combine(dir, "CDIError.log"));
		main.cdiMonitorUser = user;
		main.cdiMonitorUser.SetRole(role);
		main.Show();
		main.SetMode(FormMode.Blank, FormType.NoForm);
		return main;
	}

	public static void Toolbar(frmCDIMain main, string button)
	{
		ToolBar toolBar = Field<ToolBar>(main, "toolBarMain");
		typeof(frmCDIMain).GetMethod("toolBarMain_ButtonClick", BindingFlags.NonPublic | BindingFlags.Instance)
			.Invoke(main, new object[] { toolBar, new ToolBarButtonClickEventArgs(toolBar.Buttons.Cast<ToolBarButton>().Single(b => b.Text == button)) });
	}

	/// <summary>The text of a message box; null for another form.</summary>
	public static string BoxText(Form form)
	{
		return form.GetType().Name == "MessageBoxForm" ? (string)form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form) : null;
	}

	/// <summary>
	/// Runs the action while a 50 ms timer answers each visible modal form that has no answer yet: a
	/// message box (its text noted) with the reply when one is given, any other form through the dialog
	/// step. Returns the message box texts.
	/// </summary>
	public static List<string> Answering(Action action, Func<DialogResult> reply, Action<Form> dialog = null)
	{
		List<string> texts = new List<string>();
		using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 })
		{
			timer.Tick += delegate
			{
				foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.Modal && f.DialogResult == DialogResult.None).ToList())
					if (reply != null && BoxText(form) != null)
					{
						texts.Add(BoxText(form));
						form.DialogResult = reply();
					}
					else
						dialog?.Invoke(form);
			};
			timer.Start();
			action();
		}
		return texts;
	}

	#endregion
}
