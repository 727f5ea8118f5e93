using System;
using System.Data;
using System.Data.OleDb;

using VELLETRA.Data;
using VELLETRA.Collections;

namespace VELLETRA.CDIMonitorObjects
{
	/// <summary>
	/// Represents a collection of Insurance attached to a document.
	/// </summary>
	public class Insurances : BaseList
	{
		private int parentID;

		/// <summary>
		/// Initializes an instance of Insurances.
		/// </summary>
		public Insurances()
		{
		}

		/// <summary>
		/// Initializes an instance of Insurances.
		/// </summary>
		public Insurances(int parentID)
		{
			this.parentID = parentID;
		}

		/// <summary>
		/// Initializes an instance of Insurances.
		/// </summary>
		public Insurances(DatabaseAccess dbAccess, bool includeInactiveIndicator)
		{
			this.dbAccess = dbAccess;
			this.parentID = 0;

			string query = "SELECT RecID, [Name], Pay_Level, ClientID, Inactive, MedicareIndicator, FacilityRecID FROM Insurance";
			if (!includeInactiveIndicator)
			{
				// FormatBool renders the false literal for the current database type.
				query += " WHERE Inactive = " + this.dbAccess.FormatBool("False");
			}
			query += " ORDER BY [Name]";
			OleDbDataReader reader = dbAccess.ExecuteDataReader(query);

			while(reader.Read())
			{
				// Reads go by position and must follow the SELECT column order. A NULL becomes "",
				// 0 or false.
				int index = 0;
				int recID = (reader[index].GetType() == typeof(DBNull)) ? 0 : reader.GetInt32(index);
				index++;
				string name = (reader[index].GetType() == typeof(DBNull)) ? "" : reader.GetString(index);
				index++;
				int pay_Level = (reader[index].GetType() == typeof(DBNull)) ? 0 : reader.GetInt32(index);
				index++;
				string clientID = (reader[index].GetType() == typeof(DBNull)) ? "" : reader.GetString(index);
				index++;
				bool inactive = (reader[index].GetType() != typeof(DBNull) && reader.GetBoolean(index));
				index++;
				bool medicareIndicator = (reader[index].GetType() != typeof(DBNull) && reader.GetBoolean(index));
				index++;
				int facilityRecID = (reader[index].GetType() == typeof(DBNull)) ? 0 : reader.GetInt32(index);
				index++;

				Insurance objInsurance = new Insurance(recID, name, pay_Level, clientID, inactive, medicareIndicator, facilityRecID);
				this.Add(objInsurance);
			}
			reader.Close();
			// The shared connection of dbAccess is closed once the rows are read, so callers
			// cannot rely on it staying open.
			dbAccess.CloseConnection();
		}

		/// <summary>
		/// Initializes an instance of Insurances.
		/// </summary>
		public Insurances(DatabaseAccess dbAccess, int facilityRecID, bool includeInactiveIndicator)
		{
			this.dbAccess = dbAccess;
			this.parentID = 0;

			// NULL FacilityRecID rows never match this equality, even though they load as 0
			// elsewhere.
			string query = "SELECT RecID, [Name], Pay_Level, ClientID, Inactive, MedicareIndicator, FacilityRecID FROM Insurance WHERE FacilityRecID = " + facilityRecID.ToString();
			if (!includeInactiveIndicator)
			{
				query += " AND Inactive = " + this.dbAccess.FormatBool("False");
			}
			query += " ORDER BY [Name]";
			OleDbDataReader reader = dbAccess.ExecuteDataReader(query);

			while(reader.Read())
			{
				int index = 0;
				int recID = (reader[index].GetType() == typeof(DBNull)) ? 0 : reader.GetInt32(index);
				index++;
				string name = (reader[index].GetType() == typeof(DBNull)) ? "" : reader.GetString(index);
				index++;
				int pay_Level = (reader[index].GetType() == typeof(DBNull)) ? 0 : reader.GetInt32(index);
				index++;
				string clientID = (reader[index].GetType() == typeof(DBNull)) ? "" : reader.GetString(index);
				index++;
				bool inactive = (reader[index].GetType() != typeof(DBNull) && reader.GetBoolean(index));
				index++;
				bool medicareIndicator = (reader[index].GetType() != typeof(DBNull) && reader.GetBoolean(index));
				index++;
				int facilityRecIDfromDB = (reader[index].GetType() == typeof(DBNull)) ? 0 : reader.GetInt32(index);
				index++;

				Insurance objInsurance = new Insurance(recID, name, pay_Level, clientID, inactive, medicareIndicator, facilityRecIDfromDB);
				this.Add(objInsurance);
			}
			reader.Close();
			dbAccess.CloseConnection();
		}

		protected override int GetParentID()
		{
			return parentID;
		}

		/// <summary>
		/// Gets a new instance of Insurance.
		/// </summary>
		public override object GetNewItem()
		{
			return new Insurance();
		}

		protected override bool IsValidType(object reqObject)
		{
			// This is an exact type match, so subclasses of Insurance are rejected too. It throws
			// rather than returning false.
			if(reqObject.GetType() != typeof(Insurance))
			{
				throw new System.Exception("Insurances only accepts Insurance objects.");
			}
			return true;
		}

		/// <summary>
		/// Gets a read-only DataView used for display purposes.
		/// This view contains the Insurance RecID (needed for opening Insurance objects),
		/// the <see cref="Insurance.Name"/> and the name of the Facility.
		/// </summary>
		/// <param name="dbAccess">
		/// <see cref="BaseList.dbAccess"/>
		/// </param>
		/// <param name="whereClause">
		/// The SQL filter string used to return certain records.
		/// </param>
		/// <returns>The requested DataView.</returns>
		public static DataView GetDisplayTable(DatabaseAccess dbAccess, string whereClause)
		{
			// whereClause is inserted verbatim and must be a complete condition; an empty string
			// leaves "WHERE ORDER BY". The LEFT OUTER JOIN keeps insurances whose FacilityRecID
			// matches no facility, and those show a NULL Facility.
			DataSet aDS = dbAccess.ExecuteDataSet(String.Format("SELECT Insurance.RecID, Insurance.[Name], Facility.[Name] AS Facility FROM Insurance LEFT OUTER JOIN Facility ON Insurance.FacilityRecID = Facility.RecID WHERE {0} ORDER BY Insurance.[Name], Facility.[Name]", whereClause));
			// The table is renamed so that consumers can refer to it as "Insurance".
			aDS.Tables[0].TableName = "Insurance";
			DataView aDS_DefaultView = new DataView(aDS.Tables[0]);
			aDS_DefaultView.AllowDelete = false;
			aDS_DefaultView.AllowEdit = false;
			aDS_DefaultView.AllowNew = false;
			return aDS_DefaultView;
		}

		/// <summary>
		/// Gets the number of Insurance records matching the filter.
		/// </summary>
		/// <param name="dbAccess">
		/// <see cref="BaseList.dbAccess"/>
		/// </param>
		/// <param name="whereClause">
		/// The SQL filter string used to return certain records.
		/// </param>
		/// <returns>The number of Records.</returns>
		public static int GetDisplayTableCount(DatabaseAccess dbAccess, string whereClause)
		{
			int count = 0;

			// Only the Insurance table is in FROM here. A whereClause that refers to Facility
			// columns works for GetDisplayTable but fails here.
			count = Convert.ToInt32(dbAccess.ExecuteScalar(String.Format("SELECT COUNT(Insurance.RecID) FROM Insurance WHERE {0}", whereClause)));

			dbAccess.CloseConnection();
			return count;
		}

		/// <summary>
		/// Indexer property.  Allows access to items in the collection like an array.
		/// Gets an item of Insurance in the collection at the specified position.
		/// </summary>
		public Insurance this[int index]
		{
			get
			{
				// The cast cannot fail because IsValidType admits only Insurance.
				return (Insurance)List[index];
			}
		}
	}
}
