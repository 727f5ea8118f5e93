// Stand-in for System.Data.OleDb.OleDbParameter and OleDbParameterCollection. The project only names
// them: VELLETRA.Data.DatabaseAccess collects parameters for stored procedures (which SQLite does not
// have, and which nothing calls) and some commands clear the collection.
using System.Collections.Generic;

namespace System.Data.OleDb
{
	public class OleDbParameter
	{
	}

	public class OleDbParameterCollection
	{
		readonly List<OleDbParameter> parameters = new List<OleDbParameter>();

		public OleDbParameter Add(OleDbParameter value)
		{
			parameters.Add(value);
			return value;
		}

		public void Clear()
		{
			parameters.Clear();
		}
	}
}
