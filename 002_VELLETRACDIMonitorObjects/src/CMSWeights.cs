/*
 * Loads every row of the Weight table into a list of CMSWeight items. It also offers static
 * helpers that query the same table for display grids, row counts and a sorted list of active DRG
 * codes. The loading constructor reads columns by position, so the column order in its SELECT must
 * match the order of the CMSWeight constructor arguments. Items added to the list pass through
 * IsValidType, and the indexer casts stored entries back to CMSWeight.
 */
using System;
using VELLETRA.Data;
using System.Data;
using System.Data.OleDb;
using System.Collections;
using VELLETRA.Collections;

namespace VELLETRA.CDIMonitorObjects
{
	/// <summary>
	/// A collection of CMSWeights.
	/// </summary>
	public class CMSWeights : BaseList
	{
		private int parentID;

		/// <summary>
		/// Instantiate an empty list.
		/// </summary>
		public CMSWeights(int parentID) : base()
		{
			this.parentID = 0;
		}//eom

		public CMSWeights(DatabaseAccess dbAccess)
			: base()
		{
			this.dbAccess = dbAccess;

			parentID = 0;

			// The column order here fixes the reader indexes below: RecID is index 0 and Inactive
			// is index 12. Adding or moving a column shifts every later index.
			string command = "SELECT RecID, EffectiveDate, EndDate, Version, DRG, MDC, Medical, Surgical, Description, RW, PotentialDRG, PotentialRW, Inactive FROM Weight ORDER BY DRG";

			OleDbDataReader reader = dbAccess.ExecuteDataReader(command);

			while(reader.Read())
			{
				// Each NULL column is replaced by the default in its ternary (the DateTime built
				// there, an empty string, false or 0), so the CMSWeight constructor never receives
				// DBNull.
				int i = 0;
				int recID = reader.GetInt32(i);i++;
				DateTime effectiveDate = Convert.ToDateTime(reader[i].GetType() == typeof(System.DBNull) ? new DateTime(1900,01,01) : reader.GetDateTime(i));i++;
				DateTime endDate = Convert.ToDateTime(reader[i].GetType() == typeof(System.DBNull) ? new DateTime(1900,01,01) : reader.GetDateTime(i));i++;
				string version = Convert.ToString(reader[i].GetType() == typeof(System.DBNull) ? "" : reader.GetString(i));i++;
				string drg = Convert.ToString(reader[i].GetType() == typeof(System.DBNull) ? "" : reader.GetString(i));i++;
				string mDC = Convert.ToString(reader[i].GetType() == typeof(System.DBNull) ? "" : reader.GetString(i));i++;
				bool medical = reader[i].GetType() == typeof(System.DBNull) ? false : reader.GetBoolean(i);i++;
				bool surgical = reader[i].GetType() == typeof(System.DBNull) ? false : reader.GetBoolean(i);i++;
				string description = Convert.ToString(reader[i].GetType() == typeof(System.DBNull) ? "" : reader.GetString(i));i++;
				// RW goes through Convert.ToSingle on the raw value rather than a typed getter, so
				// any numeric column type is turned into a float; PotentialRW below is read the
				// same way.
				float rW = reader[i].GetType() == typeof(System.DBNull) ? 0f : Convert.ToSingle(reader.GetValue(i));i++;
				string potentialDRG = Convert.ToString(reader[i].GetType() == typeof(System.DBNull) ? "" : reader.GetString(i));i++;
				float potentialRW = reader[i].GetType() == typeof(System.DBNull) ? 0f : Convert.ToSingle(reader.GetValue(i));i++;
				bool inactive = reader[i].GetType() == typeof(System.DBNull) ? false : reader.GetBoolean(i);


				CMSWeight cmsWeight = new CMSWeight (recID, effectiveDate, endDate, version, drg, mDC, medical, surgical, description, rW, potentialDRG, potentialRW, inactive);
				base.Add(cmsWeight);
			}

			reader.Close();
			dbAccess.CloseConnection();
		}//eom


		protected override int GetParentID()
		{
			return parentID;
		}
	

		///<summary>
		/// Gets an unsaved CMSWeight.
		/// </summary>
		public override Object GetNewItem()
		{
			return new CMSWeight();
		}

		/// <summary>
		/// Ensure this is a CMSWeight object
		/// being added
		/// </summary>
		/// <param name="reqObject"></param>
		/// <returns></returns>
		protected override bool IsValidType(object reqObject)
		{
			// The check compares exact types, so a subclass of CMSWeight is rejected too.
			if(reqObject.GetType() != typeof(CMSWeight) )
			{
				throw new Exception("CMSWeights only accepts CMSWeight objects.");
			}
			return true;
		}//eom


		/// <summary>
		/// The whereClause is inserted verbatim after WHERE, so the caller must pass a complete SQL
		/// condition. The returned view blocks delete, edit and add, so a grid bound to it is
		/// read-only.
		/// </summary>
		public static DataView GetDisplayTable(DatabaseAccess dbAccess, string whereClause)
		{
			DataSet ds = dbAccess.ExecuteDataSet(String.Format("SELECT RecID, DRG, EffectiveDate AS StartDate FROM Weight WHERE {0} ORDER BY DRG, EffectiveDate",whereClause));
			ds.Tables[0].TableName = "Weight";

			DataView dv = new DataView(ds.Tables[0]);
			dv.AllowDelete = false;
			dv.AllowEdit = false;
			dv.AllowNew = false;
			return dv;
		}//eom


		public static int GetDisplayTableCount(DatabaseAccess dbAccess, string whereClause)
		{
			int count = 0;

			count = Convert.ToInt32(dbAccess.ExecuteScalar(String.Format("SELECT COUNT(Weight.RecID) FROM Weight WHERE {0}",whereClause)));

			dbAccess.CloseConnection();
			return count;
		}

		public static SortedList GetDRGsDistinctList(DatabaseAccess dbAccess, DateTime versionDate)
		{
			SortedList sortedList = new SortedList();
			// Only codes whose date range covers versionDate and that are not inactive are
			// returned. The dates and the boolean are formatted by dbAccess for the connected
			// database.
			OleDbDataReader reader = dbAccess.ExecuteDataReader("SELECT DISTINCT DRG FROM Weight WHERE EffectiveDate <= " + dbAccess.FormatDate(versionDate) + " AND EndDate >= " + dbAccess.FormatDate(versionDate) + " AND Inactive = " + dbAccess.FormatBool(false));
			while(reader.Read())
			{
				// The key is left-padded with zeros to three characters so that string order
				// matches numeric order. For example, '5' becomes '005' and '42' becomes '042',
				// and both sort before '100'; unpadded, '100' would sort before '42'.
				string sortCode = "";
				if(reader.GetString(0).Length == 1)
				{
					sortCode = "00" + reader.GetString(0);
				}
				else if(reader.GetString(0).Length == 2)
				{
					sortCode = "0" + reader.GetString(0);
				}
				else
				{
					sortCode = reader.GetString(0);
				}//fi
				// SortedList.Add throws on a duplicate key, so when two codes pad to the same key
				// only the first value is kept.
				if(!sortedList.Contains(sortCode))
				{
					sortedList.Add(sortCode, reader.GetString(0));
				}
			}
			reader.Close();
			return sortedList;
		}//eom


		/// <summary>
		/// Return the CMSWeight object at the
		/// requested position.
		/// </summary>
		public new CMSWeight this[int index]
		{
			get
			{
				return (CMSWeight)base.List[index];
			}
		}//eom
	} //eoc

}//ens
