/*
 * Loads Coder rows into a typed list and provides static queries for a display grid. Two loading
 * constructors build the SQL from optional filters and read each row with a data reader into a
 * Coder created from that row's values. They then close the reader and the connection. IsValidType
 * and the indexer restrict the list to Coder objects.
 */
using System;
using System.Data;
using System.Data.OleDb;
using VELLETRA.Collections;
using VELLETRA.Data;

namespace VELLETRA.CDIMonitorObjects
{
	public class Coders : BaseList
	{
		int parentID;

		public Coders()
		{
		}

		public Coders(int parentID)
		{
			this.parentID = 0;
		}

		/// <summary>
		/// Loads coders at every facility, ordered by LastName. When includeInactiveIndicator is
		/// false, only rows with Inactive false are read.
		/// </summary>
		public Coders(DatabaseAccess dbAccess, bool includeInactiveIndicator)
		{
			this.dbAccess = dbAccess;

			parentID = 0;
			string sqlString = 
				"SELECT RecID, LastName, Inactive, FacilityRecID, Email, ClientID " +
				"FROM Coder";
			// The inactive filter starts a WHERE clause here, but the facility constructor appends
			// it with AND because that query already has a WHERE.
			if (!includeInactiveIndicator)
			{
				sqlString += " WHERE Inactive = " + this.dbAccess.FormatBool("False");
			}
			sqlString += " ORDER BY LastName";

			OleDbDataReader reader = dbAccess.ExecuteDataReader(sqlString);

			while (reader.Read()) 
			{
				int i = 0;
				// The index i follows the SELECT column order, and DBNull becomes 0, an empty
				// string or false.
				int recID = reader[i].GetType() == typeof(DBNull) ? 0 : reader.GetInt32(i);
				++i;
				string lastName = reader[i].GetType() == typeof(DBNull) ? "" : reader.GetString(i);
				++i;
				bool inactive = reader[i].GetType() == typeof(DBNull) ? false : reader.GetBoolean(i);
				++i;
				int facilityRecID = reader[i].GetType() == typeof(DBNull) ? 0 : reader.GetInt32(i);
				++i;
				string email = reader[i].GetType() == typeof(DBNull) ? "" : reader.GetString(i);
				++i;
				string clientID = reader[i].GetType() == typeof(DBNull) ? "" : reader.GetString(i);
				++i;

				Coder coder = new Coder( recID,  lastName,  inactive,  facilityRecID, email, clientID);
				this.Add(coder);			
			}

			//close the connection to the database
			reader.Close();
			dbAccess.CloseConnection();
		}

		/// <summary>
		/// Same as the constructor above, but restricted to one FacilityRecID.
		/// </summary>
		public Coders(DatabaseAccess dbAccess, int facilityRecID, bool includeInactiveIndicator)
		{
			this.dbAccess = dbAccess;

			parentID = 0;
			string sqlString = 
				"SELECT RecID, LastName, Inactive, FacilityRecID, Email, ClientID " +
				"FROM Coder WHERE FacilityRecID = " + facilityRecID;
			if (!includeInactiveIndicator)
			{
				sqlString += " AND Inactive = " + this.dbAccess.FormatBool("False");
			}
			sqlString += " ORDER BY LastName";

			OleDbDataReader reader = dbAccess.ExecuteDataReader(sqlString);

			while (reader.Read()) 
			{
				int i = 0;
				int recID = reader[i].GetType() == typeof(DBNull) ? 0 : reader.GetInt32(i);
				++i;
				string lastName = reader[i].GetType() == typeof(DBNull) ? "" : reader.GetString(i);
				++i;
				bool inactive = reader[i].GetType() == typeof(DBNull) ? false : reader.GetBoolean(i);
				++i;
				int fRecID = reader[i].GetType() == typeof(DBNull) ? 0 : reader.GetInt32(i);
				++i;
				string email = reader[i].GetType() == typeof(DBNull) ? "" : reader.GetString(i);
				++i;
				string clientID = reader[i].GetType() == typeof(DBNull) ? "" : reader.GetString(i);
				++i;

				Coder coder = new Coder( recID,  lastName,  inactive,  fRecID, email, clientID);
				this.Add(coder);			
			}

			//close the connection to the database
			reader.Close();
			dbAccess.CloseConnection();
		}

		protected override int GetParentID()
		{
			return parentID;
		}
		
		public override object GetNewItem()
		{
			return new Coder();
		}

		protected override bool IsValidType(object reqObject) 
		{
			// Exact type check: anything else, subclasses included, throws.
			if (reqObject.GetType() != typeof(Coder)) 
			{
				throw new Exception("Coders only accepts Coder objects.");
			}
			else 
			{
				return true;
			}
		}

		public Coder this [int index]
		{
			get
			{
				return (Coder)this.List[index];
			}
		}

		/// <summary>
		/// The LEFT OUTER JOIN keeps coders that have no matching facility, and their Facility
		/// column is then null. whereClause is inserted verbatim and must be a complete condition.
		/// </summary>
		public static DataView GetDisplayTable(DatabaseAccess dbAccess, string whereClause)
		{
			DataSet dataSet = dbAccess.ExecuteDataSet(String.Format("SELECT Coder.RecID, LastName, Facility.[Name] AS Facility " +
				"FROM Coder LEFT OUTER JOIN Facility ON Coder.FacilityRecID = Facility.RecID " +
				"WHERE {0} " +
				"ORDER BY [LastName], Facility.[Name]", whereClause));
			dataSet.Tables[0].TableName = "Coder";

			DataView dataView = new DataView(dataSet.Tables[0]);
			dataView.AllowDelete = false;
			dataView.AllowEdit = false;
			dataView.AllowNew = false;
			
			return dataView;
		}

		public static int GetDisplayTableCount(DatabaseAccess dbAccess, string whereClause)
		{
			int count = 0;
			// This count queries the Coder table alone, without the Facility join. A whereClause
			// that mentions Facility columns therefore works in GetDisplayTable but not here.
			count = Convert.ToInt32(dbAccess.ExecuteScalar(String.Format("SELECT COUNT(Coder.RecID) FROM Coder " + 
				"WHERE {0}", whereClause)));
			dbAccess.CloseConnection();
			return count;
		}
	}
}
