using System;
using VELLETRA.Collections;
using VELLETRA.Data;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;

namespace VELLETRA.CDIMonitorObjects
{
	/// <summary>
	/// A collection of DRGs for a DRG system.
	/// </summary>
	public class DRGs : BaseList
	{
		/// <summary>
		/// Holds the RecID of the owning DRG system.
		/// </summary>
		private int parentID;

		/// <summary>
		/// Instantiate the list for a
		/// particular DRG system.
		/// </summary>
		public DRGs(int dRGSystemID) : base()
		{
			this.parentID = dRGSystemID;
		}//eom

		public DRGs(DatabaseAccess dbAccess, int dRGSystemID)
			: base()
		{
			this.dbAccess = dbAccess;

			parentID = dRGSystemID;

			// Rows are ordered by DRG and then SOI, so each DRG's severity levels are adjacent.
			string command = string.Format("SELECT RecID, DRGSystemID, DRG, SOI, [Description], RW FROM DRG WHERE DRGSystemID = {0} order by DRG, SOI",dRGSystemID.ToString());

			OleDbDataReader reader = dbAccess.ExecuteDataReader(command);

			while(reader.Read())
			{
				int i = 0;
				int recID = Convert.ToInt32(reader[i].GetType() == typeof(System.DBNull) ? 0 : reader.GetInt32(i));i++;
				// This skips the DRGSystemID column; the constructor argument is used instead.
				i++;
				string drg = Convert.ToString(reader[i].GetType() == typeof(System.DBNull) ? "" : reader.GetString(i));i++;
				// GetInt32 requires SOI to be stored as a 32-bit integer.
				int soi = Convert.ToInt32(reader[i].GetType() == typeof(System.DBNull) ? 0 : reader.GetInt32(i));i++;
				string description = Convert.ToString(reader[i].GetType() == typeof(System.DBNull) ? "" : reader.GetString(i));i++;
				double rw = Convert.ToDouble(reader[i].GetType() == typeof(System.DBNull) ? 0 : reader.GetDouble(i));i++;

				DRG dRG = new DRG (recID, dRGSystemID, drg, soi, description, rw);
				base.Add(dRG);
			}

			reader.Close();
			dbAccess.CloseConnection();
		}//eom


		protected override int GetParentID()
		{
			return parentID;
		}
	

		///<summary>
		/// Gets an unsaved DRG.
		/// </summary>
		public override Object GetNewItem()
		{
			return new DRG();
		}

		/// <summary>
		/// Ensure this is a DRG object
		/// being added
		/// </summary>
		/// <param name="reqObject"></param>
		/// <returns></returns>
		protected override bool IsValidType(object reqObject)
		{
			// This is an exact type check, so subclasses of DRG are rejected as well.
			if(reqObject.GetType() != typeof(DRG) )
			{
				throw new Exception("DRGs only accepts DRG objects.");
			}
			return true;
		}//eom

		/// <summary>
		/// Return the DRG object at the
		/// requested position.
		/// </summary>
		public new DRG this[int index]
		{
			get
			{
				return (DRG)base.List[index];
			}
		}//eom
	}//eoc

}//ens
