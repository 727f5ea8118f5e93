// Stand-in for System.Data.OleDb.OleDbDataAdapter: fills a DataSet table from the select command's
// OleDbDataReader, with column types as that reader gives them (bit -> bool, datetime -> DateTime ...).
using System.Collections.Generic;

namespace System.Data.OleDb
{
	public class OleDbDataAdapter
	{
		readonly OleDbCommand selectCommand;

		public OleDbDataAdapter(OleDbCommand selectCommand)
		{
			this.selectCommand = selectCommand;
		}

		public MissingSchemaAction MissingSchemaAction { get; set; }

		public int Fill(DataSet dataSet, string srcTable)
		{
			return Load(dataSet, 0, 0, srcTable, true);
		}

		public int Fill(DataSet dataSet, int startRecord, int maxRecords, string srcTable)
		{
			return Load(dataSet, startRecord, maxRecords, srcTable, true);
		}

		public DataTable[] FillSchema(DataSet dataSet, SchemaType schemaType, string srcTable)
		{
			Load(dataSet, 0, 0, srcTable, false);
			return new DataTable[] { dataSet.Tables[srcTable] };
		}

		int Load(DataSet dataSet, int startRecord, int maxRecords, string srcTable, bool withRows)
		{
			// As a data adapter does, a closed connection is opened for the fill and closed again.
			bool closed = selectCommand.Connection.State == ConnectionState.Closed;
			if (closed)
				selectCommand.Connection.Open();
			OleDbDataReader reader = selectCommand.ExecuteReader();
			try
			{
				List<object[]> rows = new List<object[]>();
				for (int n = 0; withRows && reader.Read(); n++)
				{
					if (n < startRecord)
						continue;
					object[] row = new object[reader.FieldCount];
					for (int i = 0; i < row.Length; i++)
						row[i] = reader.GetValue(i);
					rows.Add(row);
					if (maxRecords > 0 && rows.Count == maxRecords)
						break;
				}
				DataTable table = dataSet.Tables.Contains(srcTable) ? dataSet.Tables[srcTable] : dataSet.Tables.Add(srcTable);
				for (int i = 0; i < reader.FieldCount; i++)
				{
					// An expression column takes the type of its first value; a repeated name gets a number.
					Type type = reader.GetFieldType(i);
					for (int r = 0; type == null && r < rows.Count; r++)
						if (!(rows[r][i] is DBNull))
							type = rows[r][i].GetType();
					string name = reader.GetName(i);
					for (int k = 1; table.Columns.Contains(name); k++)
						name = reader.GetName(i) + k;
					table.Columns.Add(name, type ?? typeof(string));
				}
				foreach (object[] row in rows)
				{
					for (int i = 0; i < row.Length; i++)
						row[i] = OleDbDataReader.As(row[i], table.Columns[i].DataType);
					table.Rows.Add(row);
				}
				return rows.Count;
			}
			finally
			{
				reader.Close();
				if (closed)
					selectCommand.Connection.Close();
			}
		}
	}
}
