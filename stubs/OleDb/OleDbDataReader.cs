// Stand-in for System.Data.OleDb.OleDbDataReader over a Mono.Data.Sqlite reader. Values come back as
// SQL Server's OLE DB provider gives them, by the column's declared type: bit -> bool, (small)datetime
// (stored as ISO text) -> DateTime, int -> Int32, float -> Double, char/text -> String. As on SQL
// Server, '' in a datetime column reads as 1900-01-01 and '' in a number or bit column as 0.
using System.Globalization;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
	public class OleDbDataReader
	{
		readonly SqliteCommand command;
		readonly SqliteDataReader reader;

		internal OleDbDataReader(SqliteCommand command)
		{
			this.command = command;
			reader = command.ExecuteReader();
		}

		public bool HasRows
		{
			get { return reader.HasRows; }
		}

		public object this[int i]
		{
			get { return GetValue(i); }
		}

		public object this[string name]
		{
			get { return GetValue(reader.GetOrdinal(name)); }
		}

		internal int FieldCount
		{
			get { return reader.FieldCount; }
		}

		public bool Read()
		{
			return reader.Read();
		}

		public void Close()
		{
			reader.Close();
			command.Dispose();
		}

		public object GetValue(int i)
		{
			object value;
			try
			{
				value = reader.GetValue(i);
			}
			catch (FormatException)
			{
				// Text in a datetime column that Mono.Data.Sqlite cannot read as a date, e.g. ''.
				value = reader.GetString(i);
			}
			Type type = GetFieldType(i);
			if (type == null && value is long && (long)value >= int.MinValue && (long)value <= int.MaxValue)
				return (int)(long)value;
			return As(value, type);
		}

		public string GetString(int i) { return (string)Get(i, typeof(string)); }

		public int GetInt32(int i) { return (int)Get(i, typeof(int)); }

		public short GetInt16(int i) { return (short)Get(i, typeof(short)); }

		public double GetDouble(int i) { return (double)Get(i, typeof(double)); }

		public bool GetBoolean(int i) { return (bool)Get(i, typeof(bool)); }

		public DateTime GetDateTime(int i) { return (DateTime)Get(i, typeof(DateTime)); }

		internal string GetName(int i)
		{
			return reader.GetName(i);
		}

		/// <summary>The .NET type of a column by its declared type; null for an expression column.</summary>
		internal Type GetFieldType(int i)
		{
			string declared = (reader.GetDataTypeName(i) ?? "").ToLowerInvariant();
			if (declared.Contains("bit") || declared.Contains("bool")) return typeof(bool);
			if (declared.Contains("date") || declared.Contains("time")) return typeof(DateTime);
			if (declared.Contains("int")) return typeof(int);
			if (declared.Contains("float") || declared.Contains("real") || declared.Contains("double")) return typeof(double);
			if (declared.Contains("dec") || declared.Contains("num") || declared.Contains("money")) return typeof(decimal);
			if (declared.Contains("char") || declared.Contains("text")) return typeof(string);
			return null;
		}

		object Get(int i, Type type)
		{
			object value = GetValue(i);
			if (value is DBNull)
				throw new InvalidCastException("Column " + GetName(i) + " holds NULL.");
			return As(value, type);
		}

		internal static object As(object value, Type type)
		{
			if (value is DBNull || type == null || type.IsInstanceOfType(value))
				return value;
			string text = value as string;
			if (type == typeof(DateTime))
				return text == "" ? new DateTime(1900, 1, 1) : Convert.ToDateTime(value, CultureInfo.InvariantCulture);
			if (text == "" && type != typeof(string))
				return Convert.ChangeType(0, type);
			if (type == typeof(bool) && text != null)
				return text == "1" || string.Equals(text, "true", StringComparison.OrdinalIgnoreCase);
			return Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
		}
	}
}
