// Part of the System.Data.OleDb stand-in: turns the T-SQL (SQL Server branch) idioms that the
// project's SQL uses and SQLite cannot run as written into SQLite statements. Everything else passes
// unchanged. String literals are set aside first, so no rewrite touches text inside quotes; literals
// holding a date ('m/d/yyyy[ h:m[:s] [AM|PM]]', 'yyyy-mm-dd') come back as ISO text
// 'yyyy-MM-dd HH:mm:ss', so that dates compare and sort. Text columns are declared COLLATE NOCASE,
// as SQL Server's default collation compares without case.
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
	internal static class SqlServerToSqlite
	{
		const RegexOptions I = RegexOptions.IgnoreCase | RegexOptions.Singleline;
		const string Lit = "\u0001(\\d+)\u0002";
		static readonly string[] dateFormats = { "M/d/yyyy", "M/d/yyyy H:m", "M/d/yyyy H:m:s", "M/d/yyyy h:m tt", "M/d/yyyy h:m:s tt", "M/d/yyyy H:m:s tt", "yyyy-MM-dd" };

		#region Statements

		/// <summary>Yields the SQLite statements for one command text, each when the one before has run.</summary>
		internal static IEnumerable<string> Rewrite(string sql, SqliteConnection db)
		{
			List<string> literals = new List<string>();
			string code = Regex.Replace(sql ?? "", "'(?:[^']|'')*'", m => { literals.Add(m.Value); return "\u0001" + (literals.Count - 1) + "\u0002"; });
			code = Regex.Replace(code, @"(\[dbo\]|\bdbo)\.", "", I);
			code = Regex.Replace(code, "\\bN(?=\u0001)", "");
			code = Regex.Replace(code, @"\bDEFAULT\s+GETDATE\s*\(\s*\)", "DEFAULT (datetime('now','localtime'))", I);
			code = Regex.Replace(code, @"\bGETDATE\s*\(\s*\)", "datetime('now','localtime')", I);
			code = Regex.Replace(code, @"\bLEN\s*\(", "length(", I);
			code = Regex.Replace(code, @"@@IDENTITY\b", "last_insert_rowid()", I);
			code = Regex.Replace(code, @"\bDATEDIFF\s*\(\s*(?:d|dd|day)\s*,", "DAYDIFF(", I);
			// '00' + x: + next to a string literal joins strings.
			code = Regex.Replace(code, "(\u0001\\d+\u0002)\\s*\\+", "$1 ||");
			code = Regex.Replace(code, "\\+\\s*(\u0001\\d+\u0002)", "|| $1");
			foreach (string part in code.Split(';'))
				if (part.Trim() != "")
					foreach (string statement in Statement(part.Trim(), literals, db))
						yield return Regex.Replace(statement, Lit, m => Literal(literals[int.Parse(m.Groups[1].Value)]));
		}

		static IEnumerable<string> Statement(string s, List<string> literals, SqliteConnection db)
		{
			Match m;
			if (Regex.IsMatch(s, @"^SET\s+IDENTITY_INSERT\b", I))
				yield break;	// explicit ids need no switch in SQLite
			if ((m = Regex.Match(s, "^EXEC(?:UTE)?\\s+sp_rename\\s+" + Lit + "\\s*,\\s*" + Lit, I)).Success)
			{
				yield return "ALTER TABLE " + Unquote(literals[int.Parse(m.Groups[1].Value)]).Replace("dbo.", "") + " RENAME TO " + Unquote(literals[int.Parse(m.Groups[2].Value)]);
				yield break;
			}
			if ((m = Regex.Match(s, "^IF\\s+EXISTS\\s*\\((.*)\\)\\s*EXEC\\s*\\(\\s*" + Lit + "\\s*\\)$", I)).Success)
			{
				if (Rows(db, Restore(m.Groups[1].Value, literals), 1).Count > 0)
					foreach (string inner in Rewrite(Unquote(literals[int.Parse(m.Groups[2].Value)]), db))
						yield return inner;
				yield break;
			}
			s = Regex.Replace(s, @"^DELETE\s+(?!FROM\b)", "DELETE FROM ", I);	// T-SQL's FROM is optional
			if ((m = Regex.Match(s, @"^SELECT\s+(DISTINCT\s+)?TOP\s+(\d+)\s+(.*)$", I)).Success)
				s = "SELECT " + m.Groups[1].Value + m.Groups[3].Value + " LIMIT " + m.Groups[2].Value;
			if ((m = Regex.Match(s, @"^SELECT\s+(.*?)\s+INTO\s+([\w\[\]]+)\s+(FROM\s.*)$", I)).Success)
			{
				// SELECT .. INTO keeps the source columns' declared types (CREATE TABLE .. AS would not).
				string select = "SELECT " + m.Groups[1].Value + " " + m.Groups[3].Value;
				yield return "CREATE TABLE " + m.Groups[2].Value + " (" + string.Join(", ", Columns(db, Restore(select, literals))) + ")";
				yield return "INSERT INTO " + m.Groups[2].Value + " " + select;
				yield break;
			}
			if (Regex.IsMatch(s, @"^UPDATE\s", I))
				s = Update(s);
			else if (Regex.IsMatch(s, @"^(CREATE|ALTER)\s", I))
			{
				s = Regex.Replace(s, @"\bON\s+\[PRIMARY\]|\b(NON)?CLUSTERED\b|\bWITH\s+NOCHECK\b|\bCOLLATE\s+\w+", " ", I);
				if ((m = Regex.Match(s, @"^ALTER\s+TABLE\s+(\S+)\s+(.*)$", I)).Success)
				{
					foreach (string statement in AlterTable(m.Groups[1].Value, m.Groups[2].Value.Trim(), literals, db))
						yield return statement;
					yield break;
				}
				if (Regex.IsMatch(s, @"^CREATE\s+TABLE\s", I) && !Regex.IsMatch(s, @"^CREATE\s+TABLE\s+\S+\s+AS\s", I))
					s = CreateTable(s);
			}
			yield return s;
		}

		/// <summary>UPDATE t SET t.c = .. [FROM t JOIN u ..] [WHERE ..]: SQLite takes no qualified SET target and no T-SQL FROM.</summary>
		static string Update(string s)
		{
			int set = Top(s, "SET", 0), from = Top(s, "FROM", set), where = Top(s, "WHERE", from < 0 ? set : from);
			if (set < 0)
				return s;
			string target = s.Substring(6, set - 6).Trim();
			int setEnd = from >= 0 ? from : where >= 0 ? where : s.Length;
			string fromText = from < 0 ? null : s.Substring(from + 4, (where >= 0 ? where : s.Length) - from - 4).Trim();
			string condition = where < 0 ? null : s.Substring(where + 5).Trim();
			List<string> sets = new List<string>();
			foreach (string assignment in SplitTop(s.Substring(set + 3, setEnd - set - 3)))
			{
				int eq = assignment.IndexOf('=');
				string column = assignment.Substring(0, eq).Trim();
				column = column.Substring(column.LastIndexOf('.') + 1);
				string value = assignment.Substring(eq + 1).Trim();
				// Each target row takes the value from its own row of the joined FROM (NULL when a LEFT JOIN finds none).
				sets.Add(column + " = " + (fromText == null ? value
					: "(SELECT " + value + " FROM " + fromText + " WHERE " + target + ".rowid = __u.rowid" + (condition == null ? "" : " AND (" + condition + ")") + ")"));
			}
			if (fromText == null)
				return "UPDATE " + target + " SET " + string.Join(", ", sets) + (condition == null ? "" : " WHERE " + condition);
			// The target may be an alias given in the FROM ("UPDATE a .. FROM T AS a JOIN ..").
			Match alias = Regex.Match(fromText, @"(?:^|\bJOIN)\s*([\w\[\]]+)\s+(?:AS\s+)?" + Regex.Escape(target) + @"(?![\w.])", I);
			string table = alias.Success ? alias.Groups[1].Value : target;
			return "UPDATE " + table + " AS __u SET " + string.Join(", ", sets)
				+ " WHERE __u.rowid IN (SELECT " + target + ".rowid FROM " + fromText + (condition == null ? "" : " WHERE " + condition) + ")";
		}

		static IEnumerable<string> AlterTable(string table, string action, List<string> literals, SqliteConnection db)
		{
			Match m;
			if ((m = Regex.Match(action, @"^ADD\s+CONSTRAINT\s+(\S+)\s+(?:PRIMARY\s+KEY|UNIQUE)\s*(\(.*\))", I)).Success)
				yield return "CREATE UNIQUE INDEX " + m.Groups[1].Value + " ON " + table + " " + m.Groups[2].Value;
			else if (Regex.IsMatch(action, @"^ADD\s+CONSTRAINT\s+\S+\s+FOREIGN\s+KEY", I))
				yield break;	// foreign keys are not enforced by this stand-in
			else if ((m = Regex.Match(action, @"^DROP\s+(?:CONSTRAINT\s+)?(?!COLUMN\b)(\S+)$", I)).Success)
				yield return "DROP INDEX " + m.Groups[1].Value;
			else if (Regex.IsMatch(action, @"^DROP\s+COLUMN\s", I))
				foreach (string column in SplitTop(Regex.Replace(action, @"^DROP\s+", "", I)))
					yield return "ALTER TABLE " + table + " DROP " + column.Trim();
			else if ((m = Regex.Match(action, @"^ALTER\s+COLUMN\s+(.*)$", I)).Success)
			{
				// A new type for a column: rebuild the table, keeping the column's DEFAULT.
				string definition = Restore(ColumnTypes(m.Groups[1].Value), literals);
				foreach (string statement in Rebuild(db, table, defs =>
				{
					for (int i = 0; i < defs.Count; i++)
						if (Name(defs[i]).Equals(Name(definition), StringComparison.OrdinalIgnoreCase))
						{
							Match keep = Regex.Match(defs[i], @"\bDEFAULT\s+(\([^)]*\)|'(?:[^']|'')*'|\S+)", I);
							defs[i] = definition + (keep.Success && !Regex.IsMatch(definition, @"\bDEFAULT\b", I) ? " " + keep.Value : "");
						}
				}))
					yield return statement;
			}
			else if (Regex.IsMatch(action, @"^ADD\s", I))
				foreach (string column in SplitTop(Regex.Replace(action, @"^ADD\s+", "", I)))
				{
					if (!Regex.IsMatch(column, @"\bIDENTITY\s*\(", I))
						yield return "ALTER TABLE " + table + " ADD " + ColumnTypes(column.Trim());
					else	// a new identity column numbers the existing rows: rebuild the table with it
						foreach (string statement in Rebuild(db, table, defs => defs.Insert(0, Name(column) + " INTEGER PRIMARY KEY AUTOINCREMENT")))
							yield return statement;
				}
			else
				yield return "ALTER TABLE " + table + " " + action;
		}

		/// <summary>Identity columns become INTEGER PRIMARY KEY AUTOINCREMENT; text types get COLLATE NOCASE.</summary>
		static string CreateTable(string s)
		{
			int open = s.IndexOf('('), close = s.LastIndexOf(')');
			if (open < 0 || close < open)
				return s;
			List<string> defs = SplitTop(s.Substring(open + 1, close - open - 1));
			for (int i = 0; i < defs.Count; i++)
				if (Regex.IsMatch(defs[i], @"\bIDENTITY\s*\(", I))
					defs[i] = Name(defs[i]) + " INTEGER PRIMARY KEY AUTOINCREMENT";
				else if (!IsConstraint(defs[i]))	// "col int CONSTRAINT fk FOREIGN KEY (col) REFERENCES t" -> "... REFERENCES t"
					defs[i] = ColumnTypes(Regex.Replace(defs[i], @"\bFOREIGN\s+KEY\s*\([^)]*\)\s*(?=REFERENCES)", "", I));
			return s.Substring(0, open) + "(" + string.Join(", ", defs) + ")" + s.Substring(close + 1);
		}

		/// <summary>Rebuilds a table from its stored CREATE statement, changed by edit, keeping rows and indexes.</summary>
		static IEnumerable<string> Rebuild(SqliteConnection db, string table, Action<List<string>> edit)
		{
			table = table.Trim('[', ']');
			List<object[]> found = Rows(db, "SELECT name, sql FROM sqlite_master WHERE type = 'table' AND name = '" + table + "' COLLATE NOCASE", 1);
			if (found.Count == 0)
				throw new InvalidOperationException("No table " + table);
			string name = (string)found[0][0], create = (string)found[0][1];
			List<object[]> indexes = Rows(db, "SELECT sql FROM sqlite_master WHERE type = 'index' AND sql IS NOT NULL AND tbl_name = '" + name + "'", 0);
			int open = create.IndexOf('(');
			List<string> defs = SplitTop(create.Substring(open + 1, create.LastIndexOf(')') - open - 1));
			List<string> columns = new List<string>();
			foreach (string def in defs)
				if (!IsConstraint(def))
					columns.Add("[" + Name(def) + "]");
			edit(defs);
			yield return "CREATE TABLE [Tmp__" + name + "] (" + string.Join(", ", defs) + ")";
			yield return "INSERT INTO [Tmp__" + name + "] (" + string.Join(", ", columns) + ") SELECT " + string.Join(", ", columns) + " FROM [" + name + "]";
			yield return "DROP TABLE [" + name + "]";
			yield return "ALTER TABLE [Tmp__" + name + "] RENAME TO [" + name + "]";
			foreach (object[] index in indexes)
				yield return (string)index[0];
		}

		#endregion

		#region Helpers

		static string ColumnTypes(string def)
		{
			Match name = Regex.Match(def, @"^\s*(\[[^\]]*\]|\S+)");
			return name.Value + Regex.Replace(def.Substring(name.Length), @"(\[?\b(?:n?varchar|n?char|n?text)\b\]?(?:\s*\(\s*\w+\s*\))?)", "$1 COLLATE NOCASE", I);
		}

		static bool IsConstraint(string def)
		{
			return Regex.IsMatch(def, @"^\s*(CONSTRAINT|PRIMARY|FOREIGN|UNIQUE|CHECK)\b", I);
		}

		static string Name(string def)
		{
			return Regex.Match(def, @"^\s*(\[[^\]]*\]|""[^""]*""|\S+)").Groups[1].Value.Trim('[', ']', '"');
		}

		/// <summary>Index of a keyword outside parentheses, from a start index; -1 if none.</summary>
		static int Top(string s, string word, int start)
		{
			if (start < 0)
				return -1;
			foreach (Match m in Regex.Matches(s, @"\b" + word + @"\b", RegexOptions.IgnoreCase))
			{
				int depth = 0;
				for (int i = 0; i < m.Index; i++)
					depth += s[i] == '(' ? 1 : s[i] == ')' ? -1 : 0;
				if (m.Index >= start && depth == 0)
					return m.Index;
			}
			return -1;
		}

		/// <summary>Splits at commas outside parentheses and quotes.</summary>
		static List<string> SplitTop(string s)
		{
			List<string> parts = new List<string>();
			int depth = 0, start = 0;
			bool quoted = false;
			for (int i = 0; i < s.Length; i++)
			{
				if (s[i] == '\'')
					quoted = !quoted;
				else if (!quoted && (s[i] == '(' || s[i] == ')'))
					depth += s[i] == '(' ? 1 : -1;
				else if (!quoted && depth == 0 && s[i] == ',')
				{
					parts.Add(s.Substring(start, i - start).Trim());
					start = i + 1;
				}
			}
			parts.Add(s.Substring(start).Trim());
			return parts;
		}

		static string Restore(string code, List<string> literals)
		{
			return Regex.Replace(code, Lit, m => Literal(literals[int.Parse(m.Groups[1].Value)]));
		}

		static string Unquote(string literal)
		{
			return literal.Substring(1, literal.Length - 2).Replace("''", "'");
		}

		static string Literal(string literal)
		{
			DateTime date;
			if (DateTime.TryParseExact(Unquote(literal).Trim(), dateFormats, CultureInfo.InvariantCulture, DateTimeStyles.None, out date))
				return "'" + date.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) + "'";
			return literal;
		}

		static List<object[]> Rows(SqliteConnection db, string sql, int max)
		{
			List<object[]> rows = new List<object[]>();
			using (SqliteCommand command = new SqliteCommand(sql, db))
			using (SqliteDataReader reader = command.ExecuteReader())
				while ((max == 0 || rows.Count < max) && reader.Read())
				{
					object[] row = new object[reader.FieldCount];
					reader.GetValues(row);
					rows.Add(row);
				}
			return rows;
		}

		/// <summary>"[name] declared-type" for each column a SELECT returns.</summary>
		static List<string> Columns(SqliteConnection db, string select)
		{
			List<string> columns = new List<string>();
			using (SqliteCommand command = new SqliteCommand(select, db))
			using (SqliteDataReader reader = command.ExecuteReader())
				for (int i = 0; i < reader.FieldCount; i++)
					columns.Add(ColumnTypes("[" + reader.GetName(i) + "] " + (reader.GetDataTypeName(i) ?? "").Replace("[", "").Replace("]", "")));
			return columns;
		}

		#endregion
	}

	/// <summary>DAYDIFF(a, b): whole days from date a to date b, as T-SQL DATEDIFF(d, a, b).</summary>
	[SqliteFunction(Name = "DAYDIFF", Arguments = 2, FuncType = FunctionType.Scalar)]
	internal class DayDiff : SqliteFunction
	{
		public override object Invoke(object[] args)
		{
			if (args[0] == null || args[0] is DBNull || args[1] == null || args[1] is DBNull)
				return DBNull.Value;
			return (int)(((DateTime)OleDbDataReader.As(args[1], typeof(DateTime))).Date - ((DateTime)OleDbDataReader.As(args[0], typeof(DateTime))).Date).TotalDays;
		}
	}
}
