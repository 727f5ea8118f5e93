/*
 * Loads all DRG systems, ordered by name, into a list of DRGSystem items. It also supplies static
 * queries for a read-only display grid and a row count over the same table. Items added to the
 * list must be exactly DRGSystem, and the indexer casts stored entries back.
 */
using System;
using VELLETRA.CDIMonitorObjects;
using VELLETRA.Collections;
using VELLETRA.Data;
using System.Data;
using System.Data.OleDb;

namespace VELLETRA.CDIMonitorObjects
{
		/// <summary>
		/// A collection of DRGSystems.
		/// </summary>
	public class DRGSystems : BaseList
	{
		private int parentID;

		/// <summary>
		/// Instantiate an empty list.
		/// </summary>
		public DRGSystems() : base()
		{
		}

		public DRGSystems(int parentID)
		{
			this.parentID = 0;
		}

		/// <summary>
		/// Chains to the loader, so the full table is read; the parentID argument is not stored.
		/// </summary>
		public DRGSystems(DatabaseAccess dbAccess, int parentID) 
			: this(dbAccess)
		{
		
		}

		public DRGSystems(DatabaseAccess dbAccess)
			: base()
		{
			this.dbAccess = dbAccess;

			string command = "SELECT RecID, DRGSystemName, CDIMonitorDRGSet, APRSeverityIndicator FROM DRGSystem ORDER BY DRGSystemName";

			OleDbDataReader reader = dbAccess.ExecuteDataReader(command);

			while(reader.Read())
			{
				int i = 0;
				// NULL columns become 0, an empty string or false. Each system's DRGs are not read
				// here; they load on first use of its DRGs property.
				int recID = Convert.ToInt32(reader[i].GetType() == typeof(System.DBNull) ? 0 : reader.GetInt32(i));i++;
				string dRGSystemName = Convert.ToString(reader[i].GetType() == typeof(System.DBNull) ? "" : reader.GetString(i));i++;
				bool cDIMonitorDRGSet = reader[i].GetType() == typeof(System.DBNull) ? false : reader.GetBoolean(i);i++;
				bool aPRSeverityIndicator = reader[i].GetType() == typeof(System.DBNull) ? false : reader.GetBoolean((i));


				DRGSystem DRGSystem = new DRGSystem (recID, dRGSystemName, cDIMonitorDRGSet, aPRSeverityIndicator);
				base.Add(DRGSystem);
			}

			reader.Close();
			dbAccess.CloseConnection();
		}//eom


		protected override int GetParentID()
		{
			return parentID;
		}
	

		///<summary>
		/// Gets an unsaved DRGSystem.
		/// </summary>
		public override Object GetNewItem()
		{
			return new DRGSystem();
		}

		/// <summary>
		/// Ensure this is a DRGSystem object
		/// being added
		/// </summary>
		/// <param name="reqObject"></param>
		/// <returns></returns>
		protected override bool IsValidType(object reqObject)
		{
			if(reqObject.GetType() != typeof(DRGSystem) )
			{
				throw new Exception("DRGSystems only accepts DRGSystem objects.");
			}
			return true;
		}//eom


		/// <summary>
		/// The whereClause goes in verbatim after WHERE, so callers must pass a full condition,
		/// such as 1=1 for all rows. The view blocks delete, edit and add.
		/// </summary>
		public static DataView GetDisplayTable(DatabaseAccess dbAccess, string whereClause)
		{
			DataSet ds = dbAccess.ExecuteDataSet(string.Format("SELECT RecID, [DRGSystemName] FROM DRGSystem WHERE {0} ORDER BY [DRGSystemName]",whereClause));
			ds.Tables[0].TableName = "DRGSystem";

			DataView dv = new DataView(ds.Tables[0]);
			dv.AllowDelete = false;
			dv.AllowEdit = false;
			dv.AllowNew = false;
			return dv;
		}//eom


		public static int GetDisplayTableCount(DatabaseAccess dbAccess, string whereClause)
		{
			int count = 0;

			// Uses the same kind of verbatim condition as GetDisplayTable, then closes the
			// connection after the scalar query.
			count = Convert.ToInt32(dbAccess.ExecuteScalar(String.Format("SELECT COUNT(DRGSystem.RecID) FROM DRGSystem WHERE {0}",whereClause)));

			dbAccess.CloseConnection();
			return count;
		}


		/// <summary>
		/// Return the DRGSystem object at the
		/// requested position.
		/// </summary>
		public new DRGSystem this[int index]
		{
			get
			{
				return (DRGSystem)base.List[index];
			}
		}//eom
	} //eoc
}//ens
