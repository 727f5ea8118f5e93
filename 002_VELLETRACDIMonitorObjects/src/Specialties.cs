/*
 * Loads the rows of the Specialty table into a typed list of Specialty objects, and offers static
 * read-only queries on the same table. The database constructor reads each row in name order,
 * turns nulls into defaults and adds each item through the base list. It then closes the reader
 * and the connection. The base overrides supply the parent ID, new blank items and a type check.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Text;

using VELLETRA.Collections;
using VELLETRA.Data;

namespace VELLETRA.CDIMonitorObjects
{
	//collection of Specialty objects
	public class Specialties: VELLETRA.Collections.BaseList
	{
		private int parentID;
		public Specialties()
		{
		}

		public Specialties(int parentID)
		{
			this.parentID = 0;
		}

		public Specialties(DatabaseAccess dbAccess) : this(dbAccess, true)
		{}

		public Specialties(DatabaseAccess dbAccess, bool includeInactiveIndicator)
		{
			this.dbAccess = dbAccess;
			this.parentID = 0;

			string sql = "SELECT RecID, [Name], Inactive FROM Specialty";
			// When inactive rows are left out, the false value goes through dbAccess.FormatBool
			// before it is added to the WHERE clause.
			if(!includeInactiveIndicator)
				sql += " WHERE Inactive = " + dbAccess.FormatBool("False");
			sql += " ORDER BY [Name]";

			OleDbDataReader dr = dbAccess.ExecuteDataReader(sql);

			while(dr.Read())
			{
				int ix = 0;
				// Columns are read by position, in SELECT order: RecID, Name, Inactive. DBNull
				// becomes 0, an empty string or false.
				int recID = (dr[ix].GetType().Equals(typeof(System.DBNull)) ? 0 : dr.GetInt32(ix));
				ix++;
				string name = (dr[ix].GetType().Equals(typeof(System.DBNull)) ? "" : dr.GetString(ix).Trim());
				ix++;
				bool inactive = (dr[ix].GetType().Equals(typeof(System.DBNull)) ? false : dr.GetBoolean(ix));

				Specialty specialty = new Specialty(recID, name, inactive);
				base.Add(specialty);
			}
			dr.Close();
            dbAccess.CloseConnection();
		}
		#region base overrides
		protected override int GetParentID()
		{
			return this.parentID;
		}

		public override object GetNewItem()
		{
			return new Specialty();
		}
	
		protected override bool IsValidType(object reqObject)
		{
			// Only the exact Specialty type passes, because GetType is compared directly; any
			// other type, including a subclass, throws.
			if (reqObject.GetType() != typeof(Specialty))
				throw new Exception("Specialtiess only accepts Specialty objects.");
			
			return true;
		}
		#endregion

		public static DataView GetDisplayTable(DatabaseAccess dbAccess, string whereClause)
		{
			// whereClause is placed verbatim after WHERE, so it must be a complete condition; an
			// empty one leaves invalid SQL.
			DataSet ds = dbAccess.ExecuteDataSet(
                String.Format("SELECT RecID, [Name] FROM Specialty WHERE {0} ORDER BY [Name]", whereClause));
			ds.Tables[0].TableName = "Specialty";
			DataView dv = new DataView(ds.Tables[0]);
			dv.AllowDelete = false;
			dv.AllowEdit = false;
			dv.AllowNew = false;

			return dv;
		}

        /// <summary>
        /// Returns count of the number of rows in the Specialty table based on inputed parameters
        /// </summary>
        public static int GetDisplayTableCount(DatabaseAccess dbAccess, string whereClause)
        {
            int Count = 0;
            Count = Convert.ToInt32(dbAccess.ExecuteScalar(
                    String.Format("SELECT COUNT(Specialty.RecID) FROM Specialty WHERE {0}", whereClause)));
        
            dbAccess.CloseConnection();
            return Count;
        }

		public Specialty this[int index]
		{
			get
			{
				return (Specialty)base.List[index];
			}
		}
	}
}
