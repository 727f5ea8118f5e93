/*
 * Loads Physician rows into a typed list and offers read-only display queries over the same table.
 * The list constructors build one SELECT, optionally filter by facility and by the Inactive flag,
 * and sort by LastName. Each row becomes a Physician built from the values read, and then the
 * reader and the connection are closed. The static methods take a WHERE condition written by the
 * caller and return either a non-editable DataView with facility and specialty names, or a row
 * count.
 */
using System;
using System.Data;
using System.Data.OleDb;

using VELLETRA;
using VELLETRA.Data;
using VELLETRA.Collections;

namespace VELLETRA.CDIMonitorObjects
{
	public class Physicians : VELLETRA.Collections.BaseList
	{
		private int parentID = 0;

		#region Constructors
		public Physicians()
		{
		}

		public Physicians(int parentID)
		{
			this.parentID = 0;
		}

		/// <summary>
		/// Ignores parentID and loads every physician, inactive ones included, by chaining to the
		/// constructor below with true.
		/// </summary>
		public Physicians(DatabaseAccess dbAccess, int parentID) : this(dbAccess, true)
		{
		}

		public Physicians(DatabaseAccess dbAccess, bool includeInactiveIndicator)
		{
			this.dbAccess = dbAccess;
			this.parentID = 0;

			string sql = "" +
				"SELECT RecID, LastName, Inactive, ID, SpecialtyRecID, Email, FacilityRecID " +
				"FROM Physician";

			// FormatBool renders true in the database's own form, so only rows not flagged
			// inactive remain.
			if (!includeInactiveIndicator)
				sql += " WHERE Inactive <> " + this.dbAccess.FormatBool("True");

			sql += " ORDER BY LastName";

			OleDbDataReader reader = dbAccess.ExecuteDataReader(sql);

			while (reader.Read())
			{
				// Columns are read by position in SELECT order, with DBNull becoming 0, an empty
				// string or false. Each row becomes a Physician that carries no dbAccess.
				int i = 0; int physicianID = (reader[i].GetType() == typeof(System.DBNull)) ? 0 : reader.GetInt32(i); i++;
				string lastName = (reader[i].GetType() == typeof(System.DBNull)) ? "" : reader.GetString(i); i++;
				bool inactive = (reader[i].GetType() == typeof(System.DBNull)) ? false : reader.GetBoolean(i); i++;
				string iD = (reader[i].GetType() == typeof(System.DBNull)) ? "" : reader.GetString(i); i++;
				int specialtyRecID = (reader[i].GetType() == typeof(System.DBNull)) ? 0 : reader.GetInt32(i); i++;
				string email = (reader[i].GetType() == typeof(System.DBNull)) ? "" : reader.GetString(i); i++;
				int faciltyRecID = (reader[i].GetType() == typeof(System.DBNull)) ? 0 : reader.GetInt32(i); i++;

				Physician newObject = new Physician(physicianID, lastName, inactive, iD, specialtyRecID, email, faciltyRecID);
				this.Add(newObject);
			}	//end of while loop

			reader.Close();
			// The reader is closed before the connection it reads from.
			dbAccess.CloseConnection();
		}	//end of Physicians(dbAccess, includeInactiveIndicator) constructor

		/// <summary>
		/// Performs the same load limited to one FacilityRecID. The inactive filter is joined with
		/// AND because the WHERE clause already exists.
		/// </summary>
		public Physicians(DatabaseAccess dbAccess, int facilityRecID, bool includeInactiveIndicator)
		{
			this.dbAccess = dbAccess;
			this.parentID = 0;

			string sql = "" +
				"SELECT RecID, LastName, Inactive, ID, SpecialtyRecID, Email, FacilityRecID " +
				"FROM Physician " +
				"WHERE FacilityRecID = " + facilityRecID.ToString();

			if (!includeInactiveIndicator)
				sql += " AND Inactive <> " + this.dbAccess.FormatBool("True");

			sql += " ORDER BY LastName";

			OleDbDataReader reader = dbAccess.ExecuteDataReader(sql);

			while (reader.Read())
			{
				int i = 0; int physicianID = (reader[i].GetType() == typeof(System.DBNull)) ? 0 : reader.GetInt32(i); i++;
				string lastName = (reader[i].GetType() == typeof(System.DBNull)) ? "" : reader.GetString(i); i++;
				bool inactive = (reader[i].GetType() == typeof(System.DBNull)) ? false : reader.GetBoolean(i); i++;
				string iD = (reader[i].GetType() == typeof(System.DBNull)) ? "" : reader.GetString(i); i++;
				int specialtyRecID = (reader[i].GetType() == typeof(System.DBNull)) ? 0 : reader.GetInt32(i); i++;
				string email = (reader[i].GetType() == typeof(System.DBNull)) ? "" : reader.GetString(i); i++;
				int faciltyRecID = (reader[i].GetType() == typeof(System.DBNull)) ? 0 : reader.GetInt32(i); i++;

				Physician newObject = new Physician(physicianID, lastName, inactive, iD, specialtyRecID, email, faciltyRecID);
				this.Add(newObject);
			}	//end of while loop

			reader.Close();
			dbAccess.CloseConnection();
		}	//end of Physicians(dbAccess, facilityRecID, includeInactiveIndicator) constructor

		#endregion

		#region Overrides
		protected override int GetParentID()
		{
			return this.parentID;
		}	//end of protected override int GetParentID()
		
		public override System.Object GetNewItem()
		{
			return new Physician();
		}	//end of public override object GetNewItem()
		
		/// <summary>
		/// Rejects anything whose exact type is not Physician by throwing rather than returning
		/// false. Subclasses are rejected too, and a null argument fails on GetType.
		/// </summary>
		protected override bool IsValidType(System.Object reqObject)
		{
			if (reqObject.GetType() != typeof(Physician))
			{
				throw new System.Exception("Physicians only accepts Physician objects.");
			}

			return true;
		}	//end of protected override Boolean IsValidType(object reqObject)
		#endregion

		#region Static Methods
		/// <summary>
		/// whereClause is inserted verbatim after WHERE, so it must be a complete condition, such
		/// as 1=1 for all rows. The LEFT OUTER JOINs keep physicians that have no matching facility
		/// or specialty, showing null names. The parentheses group the first join so the second
		/// applies to its result.
		/// </summary>
		static public System.Data.DataView GetDisplayTable(DatabaseAccess dbAccess, string whereClause)
		{
			DataSet dsTemporary =
				dbAccess.ExecuteDataSet(string.Format(
				"SELECT Physician.RecID, LastName, Facility.[Name] AS Facility, Specialty.[Name] AS Specialty " +
				"FROM (Physician LEFT OUTER JOIN Facility ON Physician.FacilityRecID = Facility.RecID) " +
				"LEFT OUTER JOIN Specialty ON Physician.SpecialtyRecID = Specialty.RecID " +
				"WHERE {0} " +
				"ORDER BY Physician.LastName, Facility.[Name]",
				whereClause));

			dsTemporary.Tables[0].TableName = "Physician";
			
			DataView dv = new DataView(dsTemporary.Tables[0]);
			dv.AllowDelete = false;
			dv.AllowEdit = false;
			dv.AllowNew = false;

			return dv;
		}	//end of GetDisplayTable()

		/// <summary>
		/// Joins only Specialty, so a whereClause shared with GetDisplayTable may name Physician
		/// and Specialty columns but not Facility ones.
		/// </summary>
		static public int GetDisplayTableCount(DatabaseAccess dbAccess, string whereClause)
		{
			int count = 0;
			count = System.Convert.ToInt32(dbAccess.ExecuteScalar(
				string.Format(
				"SELECT COUNT(Physician.RecID) " +
				"FROM Physician left outer join specialty on Physician.SpecialtyRecID = Specialty.RecID WHERE {0}",
				whereClause)));
			
			dbAccess.CloseConnection();

			return count;
		}	//end of public int GetDisplayTableCount(whereClause)
		#endregion

		/// <summary>
		/// Typed indexer over the base List. The cast holds because IsValidType admits only
		/// Physician.
		/// </summary>
		public Physician this[int index]
		{
			get
			{
				return ((Physician) List[index]);
			}
		}
	}	//end of Physicians class
}	//end of namespace
