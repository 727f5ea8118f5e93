/*
 * Loads every Weights_AP row into a typed list of APWeight objects and offers static helpers that
 * query the same table for display grids, row counts and the DRGs in force on a date. The loading
 * constructor reads rows in DRG order, builds each item with the APWeight value constructor and
 * adds it through the base list. New items come from GetNewItem, and only objects whose exact type
 * is APWeight pass the type check.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;
using VELLETRA.Data;

namespace VELLETRA.CDIMonitorObjects
{
	public class APWeights : VELLETRA.Collections.BaseList
	{
		private int			parentID;

		public APWeights(int parentID) 
		{
			this.parentID = 0;
		}

		public APWeights(VELLETRA.Data.DatabaseAccess dbAccess) 
		{
			this.dbAccess = dbAccess;
			this.parentID = 0;

			// Get AP weights
			OleDbDataReader drAP = dbAccess.ExecuteDataReader("SELECT RecID, StartDate, EndDate, DRG, Description, RW, PotentialDRG, PotentialRW, Inactive FROM Weights_AP ORDER BY DRG");

			while(drAP.Read()) 
			{
				int fieldPos = 0;
				// Columns are read by position in SELECT order. NULLs map to the same defaults
				// APWeight uses, except RecID, which is read without a NULL check.
				int paramRecID = drAP.GetInt32(fieldPos++);			
				DateTime paramStartDate = (drAP[fieldPos].GetType() == typeof(System.DBNull) ? new DateTime(1900, 1, 1) : drAP.GetDateTime(fieldPos)); fieldPos++;
				DateTime paramEndDate = (drAP[fieldPos].GetType() == typeof(System.DBNull) ? new DateTime(1900, 1, 1): drAP.GetDateTime(fieldPos)); fieldPos++;
				string paramDRG = (drAP[fieldPos].GetType() == typeof(System.DBNull) ? "" : drAP.GetString(fieldPos)); fieldPos++;
				string paramDescription = (drAP[fieldPos].GetType() == typeof(System.DBNull) ? "" : drAP.GetString(fieldPos)); fieldPos++;
				// Here the weight is converted straight from the boxed value rather than through
				// its string form.
				float paramRW = (drAP[fieldPos].GetType() == typeof(System.DBNull) ? 0 : Convert.ToSingle(drAP.GetValue(fieldPos))); fieldPos++;
				string paramPotentialDRG = (drAP[fieldPos].GetType() == typeof(System.DBNull) ? "" : drAP.GetString(fieldPos)); fieldPos++;
				float paramPotentialRW = (drAP[fieldPos].GetType() == typeof(System.DBNull) ? 0 : Convert.ToSingle(drAP.GetValue(fieldPos))); fieldPos++;
				bool paramInactive = (drAP[fieldPos].GetType() == typeof(System.DBNull) ? false : drAP.GetBoolean(fieldPos));

				APWeight apWeight = new APWeight(paramRecID, paramStartDate, paramEndDate, paramDRG, paramDescription, paramRW, paramPotentialDRG, paramPotentialRW, paramInactive);
				base.Add(apWeight);
			}

			drAP.Close();
			// The reader and the connection are both closed once every row has been added.
			dbAccess.CloseConnection();
		}

		protected override int GetParentID() { return this.parentID; }

		public override object GetNewItem()
		{
			return new APWeight();
		}

		protected override bool IsValidType(object reqObject)
		{
			// The check compares exact types, so a subclass of APWeight is also rejected. It
			// throws instead of returning false.
			if(reqObject.GetType() != typeof(APWeight))
				throw new Exception("APWeights only accepts APWeight objects.");

			return true;
		}

		public static DataView GetDisplayTable(DatabaseAccess dbAccess, string whereClause)
		{
			// whereClause is placed verbatim after WHERE, so it must be a non-empty SQL condition,
			// for example 1=1 to list every row. The result is a read-only view over a table
			// renamed Weight.
			DataSet ds = dbAccess.ExecuteDataSet(String.Format("SELECT RecID, DRG, StartDate FROM Weights_AP WHERE {0} ORDER BY DRG, StartDate", whereClause));
			
			ds.Tables[0].TableName = "Weight";

			DataView dataView = new System.Data.DataView(ds.Tables[0]);
			dataView.AllowDelete = false;
			dataView.AllowEdit = false;
			dataView.AllowNew = false;

			return dataView;
		}

		public static int GetDisplayTableCount(DatabaseAccess dbAccess, string whereClause)
		{
			int count = 0;

			// Uses the same verbatim whereClause rule as GetDisplayTable, and closes the
			// connection after the count.
			count = Convert.ToInt32(dbAccess.ExecuteScalar(String.Format("SELECT COUNT(Weights_AP.RecID) FROM Weights_AP WHERE {0}", whereClause)));
			dbAccess.CloseConnection();

			return count;
		}

		public static SortedList GetDRGsDistinctList(DatabaseAccess dbAccess, DateTime versionDate) 
		{
			SortedList drgList = new SortedList();

			// Returns only the DRGs whose date range covers versionDate, with both ends inclusive.
			OleDbDataReader dr = dbAccess.ExecuteDataReader("SELECT DISTINCT DRG FROM Weights_AP WHERE StartDate <= " + dbAccess.FormatDate(versionDate) 
				+ " AND EndDate >= " + dbAccess.FormatDate(versionDate));

			while(dr.Read()) 
			{
				string key = "";

				// Keys are left-padded with zeros to three characters, so "5" becomes "005" and
				// "42" becomes "042". The SortedList then orders 005, 042, 123 instead of the text
				// order "123", "42", "5". Values keep the original DRG. Add throws if two DRGs pad
				// to the same key, such as "5" and "005".
				if (dr.GetString(0).Length == 1) 
				{
					key = "00" + dr.GetString(0);
				} 
				else if (dr.GetString(0).Length == 2) 
				{
					key = "0" + dr.GetString(0);
				} 
				else 
				{
					key = dr.GetString(0);
				}

				drgList.Add(key, dr.GetString(0));
			}

			dr.Close();

			return drgList;
		}

		public APWeight this[int index]
		{
			// The cast is safe to rely on because IsValidType admits only APWeight objects into
			// the list.
			get {return (APWeight)List[index];} 
		}
	}
}
