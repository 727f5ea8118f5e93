/*
 * Loads Query rows into a typed list sorted by name, and provides static read-only display and
 * count queries over the Query table. The loading constructor can keep only rows whose Inactive
 * equals false. It builds a Query from each row's values and then closes the reader and the
 * connection.
 */
using System;
using System.Data;
using System.Data.OleDb;

using VELLETRA;
using VELLETRA.Data;
using VELLETRA.Collections;

namespace VELLETRA.CDIMonitorObjects
{
	public class Queries : VELLETRA.Collections.BaseList
	{
		private int parentID = 0;

		/// <summary>
		/// Creates an empty list. The argument is not stored, so parentID stays 0.
		/// </summary>
		public Queries(int parentID)
		{
			this.parentID = 0;
		}

		public Queries(DatabaseAccess dbAccess, bool includeInactiveIndicator)
		{
			this.dbAccess = dbAccess;
			this.parentID = 0;

			string sql = "" +
				"SELECT RecID, [Name], Inactive, EmailMessage, EmailSubject " +
				"FROM Query ";

			// This filter keeps rows equal to false, whereas Physicians excludes rows equal to
			// true.
			if (!includeInactiveIndicator)
				sql += " WHERE Inactive = " + this.dbAccess.FormatBool("False");

			sql += "  ORDER BY [Name]";

			OleDbDataReader reader = dbAccess.ExecuteDataReader(sql);

			while (reader.Read())
			{
				// Column order must match the SELECT list; DBNull becomes 0, an empty string or
				// false.
				int i = 0; int queryID = (reader[i].GetType() == typeof(System.DBNull)) ? 0 : reader.GetInt32(i); i++;
				string queryName = (reader[i].GetType() == typeof(System.DBNull)) ? "" : reader.GetString(i); i++;
				bool inactive = (reader[i].GetType() == typeof(System.DBNull)) ? false : reader.GetBoolean(i); i++;
				string emailMessage = (reader[i].GetType() == typeof(System.DBNull)) ? "" : reader.GetString(i); i++;
				string emailSubject = (reader[i].GetType() == typeof(System.DBNull)) ? "" : reader.GetString(i); i++;

				Query newObject = new Query(queryID, queryName, inactive, emailMessage, emailSubject);
				this.Add(newObject);
			}	//end of while loop

			reader.Close();
			dbAccess.CloseConnection();
		}	//end of Queries(dbAccess, includeInactiveIndicator) constructor


		#region Overrides
		protected override int GetParentID()
		{
			return this.parentID;
		}	//end of protected override int GetParentID()
		
		public override System.Object GetNewItem()
		{
			return new Query();
		}	//end of public override object GetNewItem()
		
		/// <summary>
		/// Throws unless the object's exact type is Query.
		/// </summary>
		protected override bool IsValidType(System.Object reqObject)
		{
			if (reqObject.GetType() != typeof(Query))
			{
				throw new System.Exception("Queries only accepts Query objects.");
			}

			return true;
		}	//end of protected override Boolean IsValidType(object reqObject)
		#endregion

		#region Static Methods
		/// <summary>
		/// whereClause is inserted verbatim after WHERE. The returned view allows no adds, edits or
		/// deletes.
		/// </summary>
		static public System.Data.DataView GetDisplayTable(DatabaseAccess dbAccess, string whereClause)
		{
			DataSet dsTemporary =
				dbAccess.ExecuteDataSet(string.Format(
				"SELECT RecID, [Name] " +
				"FROM Query " +
				"WHERE {0} " +
				"ORDER BY [Name]",
				whereClause));

			dsTemporary.Tables[0].TableName = "Query";
			
			DataView dv = new DataView(dsTemporary.Tables[0]);
			dv.AllowDelete = false;
			dv.AllowEdit = false;
			dv.AllowNew = false;

			return dv;
		}	//end of GetDisplayTable()

		/// <summary>
		/// Uses the same table and the same verbatim condition as GetDisplayTable, so for one
		/// whereClause the count equals the view's row count. Closes the connection afterwards.
		/// </summary>
		static public int GetDisplayTableCount(DatabaseAccess dbAccess, string whereClause)
		{
			int count = 0;
			count = System.Convert.ToInt32(dbAccess.ExecuteScalar(
				string.Format(
				"SELECT COUNT(Query.RecID) " +
				"FROM Query " +
				"WHERE {0}",
				whereClause)));
			
			dbAccess.CloseConnection();

			return count;
		}	//end of public int GetDisplayTableCount(whereClause)
		#endregion

		public Query this[int index]
		{
			get
			{
				return ((Query) List[index]);
			}
		}
	}	//end of Queries class
}	//end of namespace
