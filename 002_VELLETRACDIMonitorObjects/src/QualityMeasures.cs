/*
 * Loads quality measures into a list ordered by their text, optionally leaving out inactive ones,
 * and offers static queries that return a read-only DataView or a count for a caller-supplied
 * WHERE condition. Only QualityMeasure objects are accepted, and the indexer casts entries back to
 * that type.
 */
namespace VELLETRA.CDIMonitorObjects
{
	using System;
	using System.Data;
	using System.Data.OleDb;
	using VELLETRA.Data;

	/// <summary>
	///	Collection of QualityMeasure objects.
	/// </summary>
	public class QualityMeasures : VELLETRA.Collections.BaseList
	{
		private int parentID;

		public QualityMeasures()
		{

		}

		public QualityMeasures (int parentID)
		{
			this.parentID = 0;
		}

		public QualityMeasures(DatabaseAccess dbAccess, bool includeInactiveIndicator)
		{
			this.dbAccess = dbAccess;
			this.parentID = 0;

            string sql = "SELECT RecID, QualityMeasure, Inactive FROM QualityMeasure";
			if (!includeInactiveIndicator)
			{
				// Keeps only rows whose Inactive value equals false as formatted by the instance
				// FormatBool of dbAccess.
				sql += " WHERE Inactive = " + this.dbAccess.FormatBool ("False");
			}
            sql += " ORDER BY QualityMeasure";

            OleDbDataReader r = dbAccess.ExecuteDataReader(sql);
			while (r.Read())
			{
				int i = 0;
                int qualityMeasureRecID = (r[i].GetType () == typeof (System.DBNull)) ? 0 : r.GetInt32(i);
				i = i + 1;
                string qualityMeasure = (r[i].GetType () == typeof (System.DBNull)) ? "" : r.GetString(i);
				i = i + 1;
                // A DBNull Inactive column counts as active.
                bool inactive = r[i].GetType() != typeof(System.DBNull) ? r.GetBoolean(i) : false;
				i = i + 1;

                QualityMeasure oItem = new QualityMeasure(qualityMeasureRecID, qualityMeasure, inactive);

				this.Add(oItem);
			}
			r.Close();
			// The reader and the connection are closed only after the loop completes.
			dbAccess.CloseConnection ();
		}

		protected override int GetParentID()
		{
			return parentID;
		}

		/// <summary>
		///	Creates a new, empty item.
		/// </summary>
		/// <returns>A new QualityMeasure object.</returns>
		public override object GetNewItem()
		{
            return (QualityMeasure)new QualityMeasure();
		}

		protected override bool IsValidType(object reqObject)
		{
            // Compares exact types, so anything else, derived types included, throws.
            if (reqObject.GetType() != typeof(QualityMeasure))
			{
                throw new Exception("QualityMeasures only accepts QualityMeasure objects.");
			}
			return true;
		}

		/// <summary>
		///		Returns a meaningful DisplayTable for QualityMeasures.
		/// </summary>
		/// <param name="dbAccess">DatabaseAccess</param>
		/// <param name="whereClause">SQLWhereClause</param>
		/// <returns>DataView</returns>
		public static DataView GetDisplayTable(DatabaseAccess dbAccess, string whereClause)
		{
			// whereClause is placed after WHERE unchanged, so it must be a complete condition,
			// such as "1 = 1" for every row.
			DataSet ds = dbAccess.ExecuteDataSet (string.Format(
                "SELECT QualityMeasure.RecID, QualityMeasure " + 
                " FROM QualityMeasure WHERE {0} ORDER BY QualityMeasure", whereClause));
            ds.Tables[0].TableName = "QualityMeasure";
			DataView dv = new DataView (ds.Tables[0]);
			dv.AllowDelete = false;
			dv.AllowEdit = false;
			dv.AllowNew = false;
			return dv;
		}

		/// <summary>
		///		Gets the total count of QualityMeasures for the <c>whereClause</c>.
		/// </summary>
		/// <param name="dbAccess">DatabaseAccess</param>
		/// <param name="whereClause">SQLWhereClause</param>
        /// <returns>the count of quality measures within the specified where clause</returns>
		public static int GetDisplayTableCount(DatabaseAccess dbAccess, string whereClause)
		{
			int iCount = 0;
            iCount = Convert.ToInt32(dbAccess.ExecuteScalar(string.Format("SELECT COUNT(QualityMeasure.RecID) FROM QualityMeasure WHERE {0}", whereClause)));
			// Closes the connection after the count is read.
			dbAccess.CloseConnection ();
			return iCount;
		}

        public QualityMeasure this[int index]
		{
			get
			{
                return (QualityMeasure)(this.List[index]);
			}
		}
	}
}
