// Stand-in for System.Data.OleDb.OleDbConnection (Mono's throws NotImplementedException and no OLE DB
// provider runs here). "Data Source=<file>" in the connection string names an existing SQLite database;
// every other key (Provider, User ID, ...) is ignored. The work is handed to Mono.Data.Sqlite.
using System;
using System.Data;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
	public class OleDbConnection
	{
		internal SqliteConnection Sqlite;

		static OleDbConnection()
		{
			// DAYDIFF is what the T-SQL DATEDIFF(d, a, b) is rewritten to (SqlServerToSqlite).
			SqliteFunction.RegisterFunction(typeof(DayDiff));
		}

		public OleDbConnection() : this("")
		{
		}

		public OleDbConnection(string connectionString)
		{
			ConnectionString = connectionString;
		}

		public string ConnectionString { get; set; }

		public ConnectionState State
		{
			get { return Sqlite == null ? ConnectionState.Closed : Sqlite.State; }
		}

		public void Open()
		{
			if (State != ConnectionState.Closed)
				throw new InvalidOperationException("The connection is already open.");
			Match source = Regex.Match(ConnectionString ?? "", @"(?:^|;)\s*Data Source\s*=\s*""?([^;""]*)", RegexOptions.IgnoreCase);
			if (!source.Success || source.Groups[1].Value.Trim() == "")
				throw new ArgumentException("The connection string names no Data Source: " + ConnectionString);
			// Like a server, a database that does not exist is an error rather than a new empty file.
			// WAL lets one connection read while another holds a write transaction.
			SqliteConnection sqlite = new SqliteConnection("Data Source=" + source.Groups[1].Value.Trim() + ";FailIfMissing=True;Journal Mode=WAL");
			sqlite.Open();
			Sqlite = sqlite;
		}

		public void Close()
		{
			if (Sqlite != null)
				Sqlite.Close();
			Sqlite = null;
		}

		public OleDbTransaction BeginTransaction()
		{
			if (Sqlite == null)
				throw new InvalidOperationException("The connection is not open.");
			return new OleDbTransaction(Sqlite.BeginTransaction());
		}
	}
}
