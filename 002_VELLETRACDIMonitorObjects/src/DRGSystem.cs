/*
 * Represents one DRG system with its name and two flags, and owns the list of DRGs that belong to
 * it. The DRGs list is loaded only on first access and then wired so that any list change marks
 * the system as changed. Validate, IsChanged and Save each cascade to that list only if it was
 * loaded. Save writes the system row first, so a new system's key from @@IDENTITY is set before
 * the children are saved with it. Static helpers pick the system that applies to a facility,
 * insurance and date, and list the distinct codes in a system.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Collections.Generic;
using VELLETRA.Data;
using VELLETRA.CDIMonitorObjects;

namespace VELLETRA.CDIMonitorObjects
{
	public class DRGSystem : VELLETRA.Data.BaseItem
	{
		private int parentID;

		private int recID;
		private string dRGSystemName = "";
		private bool cDIMonitorDRGSet = false;
		private bool aPRSeverityIndicator = false;
		/// <summary>
		/// Stays null until the DRGs property is read. Null means the children were never loaded,
		/// so validation, change checks and saving skip them.
		/// </summary>
		private DRGs dRGs = null;

		private int recIDOld;
		private string dRGSystemNameOld = "";
		private bool cDIMonitorDRGSetOld = false;
		private bool aPRSeverityIndicatorOld = false;
		private DRGs dRGsOld = null;

		public DRGSystem() : base()
		{
		}//eom

		public DRGSystem(int parentID) : base()
		{
			this.parentID = 0;
		}//eom

		public DRGSystem(int recID, string dRGSystemName, bool cDIMonitorDRGSet,
			bool aPRSeverityIndicator)
		{
			this.recID = recID;
			this.dRGSystemName = dRGSystemName;
			this.cDIMonitorDRGSet = cDIMonitorDRGSet;
			this.aPRSeverityIndicator = aPRSeverityIndicator;
		}

		public DRGSystem(DatabaseAccess dbAccess)
		{
			this.dbAccess = dbAccess;
			this.parentID = 0;
		}

		public DRGSystem(int dRGSystemID, DatabaseAccess dbAccess)
		{
			this.dbAccess = dbAccess;

			this.recID = dRGSystemID;

			// Only the first row is read. If the RecID has no row, the name stays empty and both
			// flags stay false.
			OleDbDataReader reader = this.dbAccess.ExecuteDataReader(string.Format("SELECT DRGSystemName, CDIMonitorDRGSet, APRSeverityIndicator FROM DRGSystem WHERE RecID = {0}",recID.ToString()));
			if(reader.HasRows)
			{
				reader.Read();
				int i = 0;
				dRGSystemName = reader[i].GetType() == typeof(System.DBNull) ? "" : reader.GetString(i);i++;
				// A NULL flag reads as false, because && stops before GetBoolean is called on
				// DBNull.
				cDIMonitorDRGSet = reader[i].GetType() != typeof(System.DBNull) && reader.GetBoolean(i);i++;
				aPRSeverityIndicator = reader[i].GetType() != typeof(System.DBNull) && reader.GetBoolean(i);i++;
			}
			reader.Close();

		}//eom

		public int RecID
		{
			get{return recID;}
		}

		public string DRGSystemName
		{
			get{return dRGSystemName;}
			set
			{
				dRGSystemName = value;
				if(dRGSystemName != dRGSystemNameOld)
				{
					base.ItemChanged = true;
				}
			}
		}

		public bool CDIMonitorDRGSet
		{
			get{return cDIMonitorDRGSet;}
			set
			{
				cDIMonitorDRGSet = value;
				if(cDIMonitorDRGSet != cDIMonitorDRGSetOld)
				{
					base.ItemChanged = true;
				}
			}
		}

		public bool APRSeverityIndicator
		{
			get{return aPRSeverityIndicator;}
			set
			{
				aPRSeverityIndicator = value;
				if(aPRSeverityIndicator != aPRSeverityIndicatorOld)
				{
					base.ItemChanged = true;
				}
			}
		}

		public DRGs DRGs
		{
			get
			{
				// The children are loaded with the current recID on first use, so for a new system
				// the query runs with 0. The handler marks this system as changed whenever the
				// list raises BusinessObjectListChanged, so edits inside the list reach IsChanged
				// and Save.
				if (this.dRGs == null)
				{
					dRGs = new DRGs(this.dbAccess, this.recID);
					this.dRGs.BusinessObjectListChanged += new EventHandler(dRG_BusinessObjectListChanged);
				}
				return this.dRGs;
			}//eom
		}//eom

		/// <summary>
		/// See if this DRGSystem is valid to save,
		/// then validate the children to see if they
		/// are valid. No message is created for the
		/// children, the system will get a boolean
		/// and generate its own message.
		/// </summary>
		/// <returns>true or false.</returns>
		public override bool Validate()
		{
			bool valid = true;
			this.Error = "";
			if(dRGSystemName == "")
			{
				this.Error += "Please enter a DRG System Name.\n";
				valid = false;
			}//fi

			int rowCount = 0;
			// Counts other systems with the same name, leaving out this RecID so that a saved
			// system does not clash with itself.
			rowCount = Convert.ToInt32(dbAccess.ExecuteScalar(string.Format("SELECT COUNT(*) FROM DRGSystem WHERE RecID <> {0} AND [DRGSystemName] = '{1}'",recID.ToString(), dRGSystemName.Replace("'", "''"))));
			if(rowCount > 0)
			{
				this.Error += "The DRG System Name you are adding already exists.\n";
				valid = false;
			}

			// Children are validated only when loaded. Their own messages are not copied; a single
			// line is added here instead.
			if(this.dRGs != null)
			{
				if(!dRGs.Validate())
				{
					this.Error += "There was an error in the DRGs.\n";
					valid = false;
				}//fi
			}//fi
			return valid;
		}//eom

		protected override int GetObjectID()
		{
			return recID;
		}

		/// <summary>
		/// Return the parentID - e.g. when this item is in
		/// a list, return the ID of the list
		/// </summary>
		/// <returns></returns>
		public override int GetParentID()
		{
			return parentID;
		}//eom


		public override void SetParentID(int parentID)
		{
			this.parentID = parentID;
		}

		public override void Save(OleDbCommand command, DatabaseType databaseType, string userName)
		{
			if (base.ItemChanged)
			{
				if (base.IsNewObject())
				{
					// FormatBool renders each flag in the form that the given databaseType
					// expects.
					command.CommandText = string.Format("insert into DRGSystem (DRGSystemName, CDIMonitorDRGSet, APRSeverityIndicator) values('{0}', {1}, {2})", dRGSystemName.Replace("'","''"), VELLETRA.Data.DatabaseAccess.FormatBool(cDIMonitorDRGSet, databaseType), VELLETRA.Data.DatabaseAccess.FormatBool(aPRSeverityIndicator, databaseType));
					command.ExecuteNonQuery();
					string insertText = command.CommandText;

					// This is read on the same command straight after the insert. recID must be
					// set here because the child save below passes it as the parent key.
					command.CommandText = "SELECT @@IDENTITY";
					recID = Convert.ToInt32(command.ExecuteScalar());

					VELLETRA.CDIMonitorObjects.Activity.LogDatabaseActivity(VELLETRA.CDIMonitorObjects.Activity.ActivityType.Database.DatabaseInsert, command, insertText);

				}//fi
				else
				{
					command.CommandText = string.Format("UPDATE DRGSystem SET DRGSystemName = '{0}', CDIMonitorDRGSet = {1}, APRSeverityIndicator = {2} where RecID = {3}", dRGSystemName.Replace("'","''"), VELLETRA.Data.DatabaseAccess.FormatBool(cDIMonitorDRGSet, databaseType), VELLETRA.Data.DatabaseAccess.FormatBool(aPRSeverityIndicator, databaseType), recID.ToString());
					command.ExecuteNonQuery();
					VELLETRA.CDIMonitorObjects.Activity.LogDatabaseActivity(VELLETRA.CDIMonitorObjects.Activity.ActivityType.Database.DatabaseUpdate, command, command.CommandText.ToString());

				}//esle
			}//fi
			// This runs even when the system itself is unchanged, so edited DRGs are still saved
			// with the current recID.
			if (this.dRGs != null)
			{
				dRGs.Save(command, databaseType, this.recID, userName);
			}//fi
		}//eom

		public override void Delete(OleDbCommand command, DatabaseType databaseType, string userName)
		{
			if(!base.IsNewObject())
			{
				command.CommandText = string.Format("delete from DRGSystem where RecID = {0}", recID.ToString());
				command.ExecuteNonQuery();
				VELLETRA.CDIMonitorObjects.Activity.LogDatabaseActivity(VELLETRA.CDIMonitorObjects.Activity.ActivityType.Database.DatabaseDelete, command, command.CommandText.ToString());
			}//fi


		}//eom


		public override bool IsChanged()
		{
			bool result = false;
			if(base.ItemChanged)
			{
				result = true;
				return result;
			}

			// A change to the system's own fields returns at once. Otherwise the system counts as
			// changed when its loaded child list reports changes.
			if(this.dRGs != null)
			{
				if(dRGs.IsChanged())
				{
					result = true;
				}
			}	
			return result;

		}//eom

		protected override void BackUpValues()
		{
			recIDOld = recID;
			dRGSystemNameOld = dRGSystemName;
			cDIMonitorDRGSetOld = cDIMonitorDRGSet;
			aPRSeverityIndicatorOld = aPRSeverityIndicator;
			// DRGs is a class, so this stores a reference to the same list. RestoreValues puts
			// that list object back but does not undo edits made inside it.
			dRGsOld = dRGs;
		}

		public override void RestoreValues()
		{
			recID = recIDOld;
			dRGSystemName = dRGSystemNameOld;
			cDIMonitorDRGSet = cDIMonitorDRGSetOld;
			aPRSeverityIndicator = aPRSeverityIndicatorOld;
			dRGs = dRGsOld;
		}

		private void dRG_BusinessObjectListChanged(object sender, EventArgs e)
		{
			base.ItemChanged = true;
		}
	    public static int GetDRGSystemID(DatabaseAccess dbAccess, int facilityRecID, int insuranceRecID, DateTime effectiveDate)
		{
			int drgSystemRecID = 0;
            string drgSystemID = "";

            // Looks first for a mapping for this insurance whose date range covers effectiveDate.
            drgSystemID = dbAccess.ExecuteScalar(String.Format("select DRGSystemRecID from ReimbursementMapping where (StartDate <= {0} and EndDate >= {1}) and InsuranceRecID = {2}", dbAccess.FormatDate(effectiveDate), dbAccess.FormatDate(effectiveDate), insuranceRecID));
            // With no insurance match, the code falls back to the facility's default row, marked
            // by InsuranceRecID 0. For example, insurance 12 with no mapping of its own uses
            // facility 3's row with InsuranceRecID 0. If both lookups return empty, the result
            // stays 0.
            if (drgSystemID == "")
            {
                drgSystemID = dbAccess.ExecuteScalar(String.Format("select DRGSystemRecID from ReimbursementMapping where (StartDate <= {0} and EndDate >= {1}) and FacilityRecID = {2} and InsuranceRecID = 0", dbAccess.FormatDate(effectiveDate), dbAccess.FormatDate(effectiveDate), facilityRecID));
            }
            if (drgSystemID != "")
            {
                drgSystemRecID = Convert.ToInt32(drgSystemID);
            }//fi

			return drgSystemRecID;
		}//eom


        public static List<string> GetUniqueSystemDRGs(DatabaseAccess dbAccess, int drgSystemID)
        {
            List<string> uniqueDRGs = new List<string>();

            // DISTINCT drops repeats, since one code can appear once per SOI; the list keeps the
            // order returned by the database.
            DataSet dt = dbAccess.ExecuteDataSet(String.Format("select distinct DRG from DRG where DRGSystemID = {0} order by DRG", drgSystemID.ToString()));
            foreach (DataRow dr in dt.Tables[0].Rows)
            {
                uniqueDRGs.Add(dr["DRG"].ToString());
            }//next

            return uniqueDRGs;
        }



	}//eoc
}//ens
