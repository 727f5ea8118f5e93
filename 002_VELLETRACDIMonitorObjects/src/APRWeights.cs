/*
 * Loads every Weights_APR row into a list of APRWeight items and offers static queries for display
 * grids and DRG pick lists. The loading constructor reads each row with a data reader, builds an
 * item through the field-by-field APRWeight constructor and adds it. It then closes the reader and
 * the connection. IsValidType and the indexer keep the list restricted to APRWeight objects.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.OleDb;
using VELLETRA.Collections;
using VELLETRA.Data;

namespace VELLETRA.CDIMonitorObjects
{
	public class APRWeights : BaseList
	{
		int parentID;
		
		public APRWeights(int parentID)
		{
			this.parentID = 0;
		}

		public APRWeights(DatabaseAccess dbAccess)
		{
			this.dbAccess = dbAccess;

			parentID = 0;
			System.Data.OleDb.OleDbDataReader dataReader = dbAccess.ExecuteDataReader("SELECT Description, RW, DRG, Severity, Version, Effective_Date, End_Date, PotentialDRG, PotentialSeverity, PotentialRW, RecID, Inactive " +
				"FROM Weights_APR ORDER BY DRG");

			int i;

			// Rows arrive ordered by DRG. The index i restarts at 0 for each row and follows the
			// SELECT order, which here puts RecID after PotentialRW.
			while (dataReader.Read()) 
			{ 
				i = 0;
				string description = dataReader[i].GetType() == typeof(DBNull) ? "" : dataReader.GetString(i);
				++i;
				float rW = dataReader[i].GetType() == typeof(System.DBNull) ? 0F : System.Convert.ToSingle(dataReader[i].ToString());
				++i;
				string dRG = dataReader[i].GetType() == typeof(System.DBNull) ? "" : dataReader.GetString(i);
				++i;
				// Convert.ToInt32 accepts a 16-bit or a 32-bit value, so unlike APRWeight this
				// loop needs no database-type branch for Severity.
				int severity = dataReader[i].GetType() == typeof(System.DBNull) ? 0 : System.Convert.ToInt32(dataReader[i]);
				++i;
				string version = dataReader[i].GetType() == typeof(System.DBNull) ? "" : dataReader.GetString(i);
				++i;
				DateTime effective_Date = dataReader[i].GetType() == typeof(System.DBNull) ? new DateTime(1900, 1, 1) : dataReader.GetDateTime(i);
				++i;
				DateTime end_Date = dataReader[i].GetType() == typeof(System.DBNull) ? new DateTime(1900, 1, 1) : dataReader.GetDateTime(i);
				++i;
				string potentialDRG = dataReader[i].GetType() == typeof(System.DBNull) ? "" : dataReader.GetString(i);
				++i;
				int potentialSeverity = dataReader[i].GetType() == typeof(System.DBNull) ? 0 : dataReader.GetInt32(i);
				++i;
				float potentialRW = dataReader[i].GetType() == typeof(System.DBNull) ? 0F : System.Convert.ToSingle(dataReader[i].ToString());
				++i;
				int recID = dataReader[i].GetType() == typeof(System.DBNull) ? 0 : dataReader.GetInt32(i);
				++i;
				bool inactive = dataReader[i].GetType() == typeof(System.DBNull) ? false : dataReader.GetBoolean(i);

				APRWeight aprWeight = new APRWeight(description, rW, dRG, severity, version, effective_Date, end_Date, potentialDRG, potentialSeverity, potentialRW, recID, inactive);

				this.Add(aprWeight);
			}

			//close the connection to the database
			dataReader.Close();
			dbAccess.CloseConnection();
		}

		protected override int GetParentID()
		{
			return parentID;
		}
		
		public override object GetNewItem()
		{
			return new APRWeight();
		}

		protected override bool IsValidType(object reqObject) 
		{
			// Compares exact runtime types, so a subclass of APRWeight is rejected as well. A
			// mismatch throws instead of returning false.
			if (reqObject.GetType() != typeof(APRWeight)) 
			{
				throw new Exception("APRWeights only accepts APRWeight objects.");
			}
			else 
			{
				return true;
			}
		}

		public APRWeight this [int index]
		{
			// Note: 'this' is how you specify the indexer, 'index' is the
			//        name of the parameter passed via the indexer.
			get
			{
				return (APRWeight)this.List[index];
			}
		}

		/// <summary>
		/// whereClause is inserted verbatim between WHERE and ORDER BY, so the caller must supply a
		/// complete condition, for example 1=1 to list all rows. The returned view is read-only and
		/// its table is named Weight.
		/// </summary>
		public static DataView GetDisplayTable(DatabaseAccess dbAccess, string whereClause)
		{
			DataSet dataSet = dbAccess.ExecuteDataSet(String.Format("SELECT RecID, DRG, Effective_Date AS StartDate " +
				"FROM Weights_APR " +
				"WHERE {0} " +
				"ORDER BY DRG, Severity, Effective_Date", whereClause));
			dataSet.Tables[0].TableName = "Weight";

			DataView dataView = new DataView(dataSet.Tables[0]);
			dataView.AllowDelete = false;
			dataView.AllowEdit = false;
			dataView.AllowNew = false;
			
			return dataView;
		}

		public static int GetDisplayTableCount(DatabaseAccess dbAccess, string whereClause)
		{
			int count = 0;
			// Takes the same whereClause form as GetDisplayTable, so the count matches the number
			// of rows that method would show.
			count = Convert.ToInt32(dbAccess.ExecuteScalar(String.Format("SELECT COUNT(Weights_APR.RecID) FROM Weights_APR " + 
				"WHERE {0}", whereClause)));
			dbAccess.CloseConnection();
			return count;
		}

		/// <summary>
		/// Lists the DRGs in force on versionDate. Keys are left-padded with zeros to three
		/// characters so the SortedList orders them numerically: 5 becomes 005 and sorts before 042
		/// and 130. The value keeps the DRG as stored, and DRGs of four or more characters are used
		/// unpadded.
		/// </summary>
		public static SortedList GetDRGsDistinctList(DatabaseAccess dbAccess,  DateTime versionDate)
		{
			DataSet dataSet = dbAccess.ExecuteDataSet("SELECT DISTINCT DRG FROM Weights_APR " +
				"WHERE Effective_Date <= " + dbAccess.FormatDate(versionDate) + " AND End_Date >= " + dbAccess.FormatDate(versionDate)); 
			SortedList drgs = new SortedList(dataSet.Tables[0].Rows.Count);
			string padded_DRG;
			foreach (DataRow dataRow in dataSet.Tables[0].Rows)
			{
				padded_DRG = "";
				if (dataRow["DRG"].ToString().Length == 1)
				{
					padded_DRG = "00"+dataRow["DRG"].ToString();
				}
				else if (dataRow["DRG"].ToString().Length == 2)
				{
					padded_DRG = "0"+dataRow["DRG"].ToString();
				}
				else
				{
					padded_DRG = dataRow["DRG"].ToString();
				}
				// SortedList.Add throws on a duplicate key, so stored DRGs 5 and 005 would both
				// map to the key 005 and the second would fail.
				drgs.Add(padded_DRG, dataRow["DRG"].ToString());
			}

			return drgs;
		}
	}
}
