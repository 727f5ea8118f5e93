/*
 * Loads CMI weight rows from the Weights_CMI table into a typed list, and offers static lookups
 * over the same table. The database constructor reads every row in DRG order, turns NULLs into
 * defaults and adds one CMIWeight per row. The base list checks the item type through IsValidType
 * and gets blank items from GetNewItem. The two static methods run their own queries and return a
 * read-only view or a sorted DRG list, without touching any list state.
 */
using System;
using System.Data;
using System.Data.OleDb;
using VELLETRA.Collections;
using VELLETRA.Data;
using System.Collections;

namespace VELLETRA.CDIMonitorObjects
{
	public class CMIWeights : BaseList
	{
		private int parentID = 0;

		public CMIWeights(int parentID)
		{
			this.parentID = parentID;
		}

		public CMIWeights(DatabaseAccess dbAccess)
		{
			this.dbAccess = dbAccess;
			this.parentID = 0;
			// Columns are read by position, so the order of this SELECT list must match the col
			// counter below. NULLs become 0, empty text, false or 1 January 1900.
			OleDbDataReader dr = dbAccess.ExecuteDataReader("SELECT RecID, DRG, Payer_Group, Cases, Avg_Charge, Weight, Version, Effective_Date, PotentialDRG, PotentialRW, Description, Inactive, End_Date FROM Weights_CMI ORDER BY DRG");
			while (dr.Read())
			{
				int col = 0;
				int recID = (dr[col].GetType() == typeof(DBNull)) ? 0 : dr.GetInt32(col);
				col++;
				string dRG = (dr[col].GetType() == typeof(DBNull)) ? "" : dr.GetString(col);
				col++;
				int payerGroup = (dr[col].GetType() == typeof(DBNull)) ? 0 : dr.GetInt32(col);
				col++;
				// Numeric columns are parsed from their text form, so any numeric storage type
				// ends up as a float.
				float cases = (dr[col].GetType() == typeof(DBNull)) ? 0 : Convert.ToSingle(dr[col].ToString());
				col++;
				float avgCharge = (dr[col].GetType() == typeof(DBNull)) ? 0 : Convert.ToSingle(dr[col].ToString());
				col++;
				float weight = (dr[col].GetType() == typeof(DBNull)) ? 0 : Convert.ToSingle(dr[col].ToString());
				col++;
				string version = (dr[col].GetType() == typeof(DBNull)) ? "" : dr.GetString(col);
				col++;
				DateTime effectiveDate = (dr[col].GetType() == typeof(DBNull)) ? new DateTime(1900,1,1) : dr.GetDateTime(col);
				col++;
				string potentialDRG = (dr[col].GetType() == typeof(DBNull)) ? "" : dr.GetString(col);
				col++;
				float potentialRW = (dr[col].GetType() == typeof(DBNull)) ? 0 : Convert.ToSingle(dr[col].ToString());
				col++;
				string description = (dr[col].GetType() == typeof(DBNull)) ? "" : dr.GetString(col);
				col++;
				bool inactive = (dr[col].GetType() == typeof(DBNull)) ? false : dr.GetBoolean(col);
				col++;
				DateTime endDate = (dr[col].GetType() == typeof(DBNull)) ? new DateTime(1900,1,1) : dr.GetDateTime(col);
				CMIWeight weight1 = new CMIWeight(recID, dRG, payerGroup, cases, avgCharge, weight, version, effectiveDate, potentialDRG, potentialRW, description, inactive, endDate);
				this.Add(weight1);
			}
			// The reader is closed before the connection. This constructor also closes the
			// connection of dbAccess, so it is left closed for any later call on that object.
			dr.Close();
			dbAccess.CloseConnection();
		}

		protected override int GetParentID()
		{
			return this.parentID;
		}

		public override object GetNewItem()
		{
			return new CMIWeight();
		}

		protected override bool IsValidType(Object reqObject)
		{
			// The check compares exact types, so a subclass of CMIWeight is rejected too.
			if  (reqObject.GetType() != typeof(CMIWeight))
				throw new Exception("CMIWeights only accepts CMIWeight objects.");
			return true;
		}

		public static DataView GetDisplayTable(DatabaseAccess dbAccess)
		{
			DataSet dSet = dbAccess.ExecuteDataSet("SELECT RecID, DRG, Effective_Date AS StartDate FROM Weights_CMI ORDER BY DRG, Effective_Date");
			// The view is read-only and exposes RecID, DRG and the effective date renamed
			// StartDate, sorted by DRG and then by date.
			dSet.Tables[0].TableName = "Weight";
			DataView dView = new DataView(dSet.Tables[0]);
			dView.AllowDelete = false;
			dView.AllowEdit = false;
			dView.AllowNew = false;
			return dView;
		}

		public static SortedList GetDRGsDistinctList(DatabaseAccess dbAccess, int insuranceRecID, System.DateTime versionDate)
		{
			SortedList dRGsList = new SortedList();
			// A missing or non-numeric Pay_Level falls back to payer group 0. Otherwise the parsed
			// integer is turned back into text, so " 07" becomes "7" before it goes into the
			// query.
			string payGroup = dbAccess.ExecuteScalar("SELECT Pay_Level FROM Insurance WHERE RecID = " + insuranceRecID.ToString());
			int payGroupValue;
			if (!int.TryParse(payGroup, out payGroupValue))
				payGroup = "0";
			else
				payGroup = payGroupValue.ToString();
			// Only weights whose date range covers versionDate, inclusive at both ends, are
			// listed.
			OleDbDataReader dr = dbAccess.ExecuteDataReader("SELECT DISTINCT DRG FROM Weights_CMI WHERE Payer_Group = " + payGroup + " AND Effective_Date <= " + dbAccess.FormatDate(versionDate) + " AND End_Date >= " + dbAccess.FormatDate(versionDate));
			while (dr.Read())
			{
				// Keys are left-padded with zeros to three characters so that string order matches
				// numeric order. For example "7" becomes "007" and sorts before "012", while the
				// value keeps the stored text "7".
				string dRG = "";
				if (dr.GetString(0).Length == 1)
					dRG = "00" + dr.GetString(0);
				else if (dr.GetString(0).Length == 2)
					dRG = "0" + dr.GetString(0);
				else
					dRG = dr.GetString(0);
				dRGsList.Add(dRG, dr.GetString(0));
			}
			dr.Close();
			return dRGsList;
		}

		public CMIWeight this[int index]
		{
			get{return (CMIWeight)this.List[index];}
		}
	}
}
