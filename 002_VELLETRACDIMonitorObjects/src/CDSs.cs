/*
 * Holds a name-ordered list of CDS items loaded from the CDS table, plus static helpers that
 * return a read-only display view and a row count for a filter the caller supplies. The two
 * loading constructors share the same column order and row-to-object mapping; they differ only in
 * whether rows are limited to one facility. Each opens a data reader through DatabaseAccess,
 * builds one CDS per row with the value constructor, then closes the reader and the connection.
 * IsValidType restricts the list to CDS objects, and the indexer casts stored entries back to CDS.
 */
using System;
using System.Data;
using System.Data.OleDb;

using VELLETRA.Data;
using VELLETRA.Collections;

namespace VELLETRA.CDIMonitorObjects
{
	/// <summary>
	/// Define class for at list of CDS objects.
	/// </summary>
	public class CDSs : BaseList
	{
		#region fields
		private int parentID;
		#endregion

		#region Business Object Constructors
		public CDSs()
		{
		}
		public CDSs(int parentID)
		{
			this.parentID = 0;
		}
		public CDSs(DatabaseAccess dbAccess, bool includeInactiveIndicator)
		{
			this.dbAccess = dbAccess;
			this.parentID = 0;

			// With includeInactiveIndicator true, every CDS is loaded. Passing false appends a
			// WHERE that keeps only rows whose Inactive is false, written by FormatBool for the
			// current database.
			string SQL = "SELECT RecID, LastName, Inactive, FacilityRecID, Email FROM CDS";
			//select all the cdss EXCEPT for the ones that are inactive.
			if (includeInactiveIndicator == false)
			{
				SQL += " WHERE Inactive = " + this.dbAccess.FormatBool("False");
			}
			SQL += " ORDER BY LastName";

			OleDbDataReader businessRuleData = dbAccess.ExecuteDataReader(SQL);
			while (businessRuleData.Read())
			{
				int fieldNum = 0;
				// fieldNum follows the SELECT column order, so adding or reordering columns means
				// changing this sequence too. Each column maps DBNull to a default (0, empty
				// string or false) before the typed getter runs, since GetInt32, GetString and
				// GetBoolean cannot read a NULL.
				int recID = (businessRuleData[fieldNum].GetType() == typeof(System.DBNull) ? 0 : businessRuleData.GetInt32(fieldNum));
				fieldNum++;

				string lastName = (businessRuleData[fieldNum].GetType() == typeof(System.DBNull) ? "" : businessRuleData.GetString(fieldNum));
				fieldNum++;

				bool inactive = (businessRuleData[fieldNum].GetType() == typeof(System.DBNull) ? false : businessRuleData.GetBoolean(fieldNum));
				fieldNum++;

				int facilityRecID = (businessRuleData[fieldNum].GetType() == typeof(System.DBNull) ? 0 : businessRuleData.GetInt32(fieldNum));
				fieldNum++;

				string email = (businessRuleData[fieldNum].GetType() == typeof(System.DBNull) ? "" : businessRuleData.GetString(fieldNum));
				fieldNum++;

				CDS item = new CDS(recID, lastName, inactive, facilityRecID, email);
				this.Add(item);
			}

			// The reader is closed before the connection, and both happen only after every row has
			// been read.
			businessRuleData.Close();
			dbAccess.CloseConnection();
		}
		public CDSs(DatabaseAccess dbAccess, int facilityRecID, bool includeInactiveIndicator)
		{
			this.dbAccess = dbAccess;
			this.parentID = 0;

			// This is the same query restricted to one facility, so the inactive filter is joined
			// with AND instead of WHERE.
			string SQL = "SELECT RecID, LastName, Inactive, FacilityRecID, Email FROM CDS WHERE FacilityRecID = " + facilityRecID.ToString();
			//select all the cdss EXCEPT for the ones that are inactive.
			if (includeInactiveIndicator == false)
			{
				SQL += " AND Inactive = " + this.dbAccess.FormatBool("False");
			}
			SQL += " ORDER BY LastName";

			OleDbDataReader businessRuleData = dbAccess.ExecuteDataReader(SQL);
			while (businessRuleData.Read())
			{
				int fieldNum = 0;
				int recID = (businessRuleData[fieldNum].GetType() == typeof(System.DBNull) ? 0 : businessRuleData.GetInt32(fieldNum));
				fieldNum++;

				string lastName = (businessRuleData[fieldNum].GetType() == typeof(System.DBNull) ? "" : businessRuleData.GetString(fieldNum));
				fieldNum++;

				bool inactive = (businessRuleData[fieldNum].GetType() == typeof(System.DBNull) ? false : businessRuleData.GetBoolean(fieldNum));
				fieldNum++;

				int newFacilityRecID = (businessRuleData[fieldNum].GetType() == typeof(System.DBNull) ? 0 : businessRuleData.GetInt32(fieldNum));
				fieldNum++;

				string email = (businessRuleData[fieldNum].GetType() == typeof(System.DBNull) ? "" : businessRuleData.GetString(fieldNum));
				fieldNum++;

				CDS item = new CDS(recID, lastName, inactive, newFacilityRecID, email);
				this.Add(item);
			}

			businessRuleData.Close();
			dbAccess.CloseConnection();
		}
		#endregion

		#region BaseList Members
		protected override int GetParentID()
		{
			return this.parentID;
		}
		public override object GetNewItem()
		{
			return new CDS();
		}
		protected override bool IsValidType(object reqObject)
		{
			// The check uses exact type equality, so a subclass of CDS is also rejected, and a
			// mismatch throws instead of returning false.
			if (reqObject.GetType() != typeof(CDS))
			{
				throw new System.Exception("CDSs only accepts CDS objects.");
			}
			return true;
		}
		#endregion

		#region Public Static methods
		//Retrieve a display table filtered by whereClause.
		public static DataView GetDisplayTable(DatabaseAccess dbAccess, string whereClause)
		{
			// whereClause is inserted unchanged and must be a complete condition, for example
			// "1=1" to return all rows. The LEFT OUTER JOIN keeps a CDS that has no matching
			// facility, with a null Facility column.
			DataSet ds = dbAccess.ExecuteDataSet(String.Format("SELECT CDS.RecID, LastName, Facility.[Name] AS Facility FROM CDS LEFT OUTER JOIN Facility ON CDS.FacilityRecID = Facility.RecID WHERE {0} ORDER BY LastName, Facility.[Name]", whereClause));
			
			ds.Tables[0].TableName = "CDS";
			DataView dv = new DataView(ds.Tables[0]);
			// The view is read-only, so a bound grid cannot add, edit or delete rows through it.
			dv.AllowDelete = false;
			dv.AllowEdit = false;
			dv.AllowNew = false;
			
			return dv;
		}
		//Retrieve a count of a display table filtered by whereClause.
		public static int GetDisplayTableCount(DatabaseAccess dbAccess, string whereClause)
		{
			int count = 0;

			// Only the CDS table is in the FROM clause here, so whereClause may name only CDS
			// columns. The connection is closed once the count has been read.
			count = System.Convert.ToInt32(dbAccess.ExecuteScalar(String.Format("SELECT COUNT(CDS.RecID) FROM CDS WHERE {0}", whereClause)));
			dbAccess.CloseConnection();

			return count;		
		}
		#endregion

		#region Public Properties
		//	Return a reference to a CDS object referred to by the Zero-based index.
		public CDS this[int index]
		{
			get{return (CDS) this.List[index];}
		}
		#endregion
	}
}
