// Stand-in for System.Data.OleDb.OleDbCommand. The command text, written for SQL Server (or Access),
// goes through SqlServerToSqlite and each resulting statement runs on the SQLite connection.
using System.Collections.Generic;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
	public class OleDbCommand
	{
		public OleDbCommand()
		{
			CommandType = CommandType.Text;
			Parameters = new OleDbParameterCollection();
		}

		public OleDbCommand(string commandText, OleDbConnection connection) : this()
		{
			CommandText = commandText;
			Connection = connection;
		}

		public string CommandText { get; set; }

		public CommandType CommandType { get; set; }

		public OleDbConnection Connection { get; set; }

		public OleDbTransaction Transaction { get; set; }

		public OleDbParameterCollection Parameters { get; private set; }

		public int ExecuteNonQuery()
		{
			int rows = 0;
			// Lazily: a statement that reads the schema (a table rebuild) sees what the earlier ones did.
			foreach (string statement in SqlServerToSqlite.Rewrite(CommandText, Sqlite()))
				using (SqliteCommand command = new SqliteCommand(statement, Sqlite()))
					rows += command.ExecuteNonQuery();
			return rows;
		}

		public object ExecuteScalar()
		{
			OleDbDataReader reader = ExecuteReader();
			try
			{
				return reader.Read() ? reader.GetValue(0) : null;
			}
			finally
			{
				reader.Close();
			}
		}

		public OleDbDataReader ExecuteReader()
		{
			List<string> statements = new List<string>(SqlServerToSqlite.Rewrite(CommandText, Sqlite()));
			string last = statements.Count == 0 ? "SELECT NULL WHERE 0" : statements[statements.Count - 1];
			for (int i = 0; i < statements.Count - 1; i++)
				using (SqliteCommand command = new SqliteCommand(statements[i], Sqlite()))
					command.ExecuteNonQuery();
			return new OleDbDataReader(new SqliteCommand(last, Sqlite()));
		}

		SqliteConnection Sqlite()
		{
			if (Connection == null || Connection.Sqlite == null)
				throw new InvalidOperationException("The command's connection is not set or not open.");
			return Connection.Sqlite;
		}
	}
}
