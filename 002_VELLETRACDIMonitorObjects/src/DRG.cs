/*
 * Represents one DRG row within a DRG system, identified by system, code and SOI, with its
 * description and relative weight. It is persisted through Save and Delete on a caller-supplied
 * OleDbCommand. Property setters flag the item as changed when a value differs from the snapshot
 * taken by BackUpValues, and RestoreValues copies that snapshot back. Validate checks the required
 * fields and rejects a second row with the same system, code and SOI. Static helpers check whether
 * a code exists and fetch its weight without building an object.
 */
using System;
using System.Data;
using System.Data.OleDb;
using VELLETRA.Data;

namespace VELLETRA.CDIMonitorObjects
{
	/// <summary>
	/// A DRG of a DRG system with its severity
	/// of illness and relative weight.
	/// </summary>
	public class DRG : VELLETRA.Data.BaseItem
	{
		private int parentID;

		/// <summary>
		/// These fields hold the current values; the fields ending in Old hold the snapshot that
		/// the setters compare against.
		/// </summary>
		private int recID;
		private int dRGSystemID;
		private string dRG = "";
		private int sOI;
		private string description = "";
		private double rw;

		private int recIDOld;
		private int dRGSystemIDOld;
		private string dRGOld = "";
		private int sOIOld;
		private string descriptionOld = "";
		private double rwOld;

		public DRG() : base()
		{
		}//eom

		public DRG(int recID, int dRGSystemID, string dRG,
			int sOI, string description, double rw)
		{
			this.recID = recID;
			this.dRGSystemID = dRGSystemID;
			this.dRG = dRG;
			this.sOI = sOI;
			this.description = description;
			this.rw = rw;
		}

		public DRG(DatabaseAccess dbAccess)
		{
			this.dbAccess = dbAccess;
			this.parentID = 0;
		}

		public DRG(DatabaseAccess dbAccess, int dRGSystemID, string dRG, int sOI)
		{
			this.dbAccess = dbAccess;
			this.parentID = 0;

			// Single quotes in the code are doubled, so a value such as it's becomes it''s inside
			// the SQL literal.
			string command = String.Format("SELECT RecID, DRGSystemID, DRG, SOI, [Description], RW FROM DRG WHERE DRGSystemID = {0} and DRG = '{1}' and SOI = {2}", dRGSystemID.ToString(), dRG.Replace("'","''"), sOI.ToString());

			OleDbDataReader reader = dbAccess.ExecuteDataReader(command);
			while(reader.Read())
			{
				// System, code and SOI are taken from the arguments rather than from the row,
				// which is why the reader skips columns 1 to 3 below.
				this.DRGSystemID = dRGSystemID;
				this.DRGString = dRG;
				this.SOI = sOI;
				int i = 0;
				this.recID = Convert.ToInt32(reader[i].GetType() == typeof(System.DBNull) ? 0 : reader.GetInt32(i));i++;
				// These increments skip DRGSystemID, DRG and SOI, so Description is read from
				// column 4 and RW from column 5.
				i++;
				i++;
				i++;
				this.Description = Convert.ToString(reader[i].GetType() == typeof(System.DBNull) ? "" : reader.GetString(i));i++;
				this.RW = Convert.ToDouble(reader[i].GetType() == typeof(System.DBNull) ? 0 : reader.GetDouble(i));i++;
			}
			reader.Close();		
			dbAccess.CloseConnection();
		}

		public int RecID
		{
			get{return recID;}
		}
		public int DRGSystemID
		{
			get{return dRGSystemID;}
			set
			{
				dRGSystemID = value;
				if(dRGSystemID != dRGSystemIDOld)
				{
					base.ItemChanged = true;
				}
			}
		}

		public string DRGString
		{
			get{return dRG;}
			set
			{
				dRG = value;
				if(dRG != dRGOld)
				{
					base.ItemChanged = true;
				}
			}
		}

		public int SOI
		{
			get{return sOI;}
			set
			{
				sOI = value;
				if(sOI != sOIOld)
				{
					base.ItemChanged = true;
				}
			}
		}

		public string Description
		{
			get{return description;}
			set
			{
				description = value;
				if(description != descriptionOld)
				{
					base.ItemChanged = true;
				}
			}
		}
		public double RW
		{
			get{return rw;}
			set
			{
				rw = value;
				if(rw != rwOld)
				{
					base.ItemChanged = true;
				}
			}
		}
		

		/// <summary>
		/// See if this DRG is valid to save.
		/// </summary>
		/// <returns>true or false.</returns>
		public override bool Validate()
		{
			bool valid = true;
			this.Error = "";
			if(this.dRGSystemID == 0)
			{
				this.Error += "Please enter a DRG System ID.\n";
				valid = false;
			}//fi

			if(this.dRG == "")
			{
				this.Error += "Please enter a DRG.\n";
				valid = false;
			}//fi

			// Counts other rows with the same system, code and SOI, leaving out this RecID so that
			// an existing record does not clash with itself. The scalar result is compared as a
			// string.
			if(this.dbAccess.ExecuteScalar(String.Format("select count(*) from DRG where RecID <> {0} and DRGSystemID = {1} and DRG = '{2}' and SOI = {3}",recID.ToString(), dRGSystemID.ToString(), dRG.Replace("'","''"), sOI.ToString())) != "0")
			{
				this.Error += "This DRG/SOI combination already exists for this DRG System.  Please change the values or edit the existing DRG.\n";
				valid = false;
			}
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
			this.parentID = 0;
		}

		public override void Save(OleDbCommand command, DatabaseType databaseType, string userName)
		{
			if(base.ItemChanged)
			{
				if(base.IsNewObject())
				{
					// RW is written with the invariant culture so it always uses a dot, for
					// example 1.25. A culture-specific 1,25 would split into two SQL values.
					command.CommandText = string.Format("insert into DRG(DRGSystemID, DRG, SOI, [Description], RW) values({0}, '{1}', {2}, '{3}', {4})",this.dRGSystemID.ToString(), this.dRG.Replace("'","''"), this.sOI.ToString(), this.description.Replace("'","''"),this.rw.ToString(System.Globalization.CultureInfo.InvariantCulture));
					command.ExecuteNonQuery();
					string insertText = command.CommandText;

					// This runs on the same command right after the insert to read the new key.
					// The insert text was saved first because CommandText is overwritten here and
					// the log still needs the insert statement.
					command.CommandText = "SELECT @@IDENTITY";
					this.recID = Convert.ToInt32(command.ExecuteScalar());
					Activity.LogDatabaseActivity(Activity.ActivityType.Database.DatabaseInsert, command, insertText);
				}//fi
				else
				{
					command.CommandText = string.Format("update DRG set DRGSystemID = {0}, DRG = '{1}', SOI = {2}, [Description] = '{3}', rw = {4} where RecID = {5}", this.dRGSystemID.ToString(), this.dRG.Replace("'","''"), this.sOI.ToString(), this.description.Replace("'","''"),this.rw.ToString(System.Globalization.CultureInfo.InvariantCulture), this.recID.ToString());
					command.ExecuteNonQuery();
					Activity.LogDatabaseActivity(Activity.ActivityType.Database.DatabaseUpdate, command, command.CommandText.ToString());
				}//esle
			}//fi
		}//eom

		public override void Delete(OleDbCommand command, DatabaseType databaseType, string userName)
		{
			// A new object has no row yet, so nothing is deleted.
			if(!base.IsNewObject())
			{
				command.CommandText = string.Format("delete DRG where RecID = {0}", this.recID);
				command.ExecuteNonQuery();
				Activity.LogDatabaseActivity(Activity.ActivityType.Database.DatabaseDelete, command, command.CommandText.ToString());
			}//fi
		}//eom

		public override bool IsChanged()
		{
			return base.ItemChanged;
		}//eom

		/// <summary>
		/// Copies the current values into the Old fields that the setters compare with and that
		/// RestoreValues copies back.
		/// </summary>
		protected override void BackUpValues()
		{
			recIDOld = recID;
			dRGSystemIDOld = dRGSystemID;
			dRGOld = dRG;
			sOIOld = sOI;
			descriptionOld = description;
			rwOld = rw;
		}

		public override void RestoreValues()
		{
			recID = recIDOld;
			dRGSystemID = dRGSystemIDOld;
			dRG = dRGOld;
			sOI = sOIOld;
			description = descriptionOld;
			rw = rwOld;
		}

		public static bool isValidDRG(DatabaseAccess dbAccess, int dRGSystemID, string drg, int soi)
		{
			bool valid = false;
			// An empty code with SOI 0 means no DRG was entered and counts as valid. Otherwise the
			// code is valid only when a matching RecID is found; an empty scalar result means no
			// row.
			if (drg == "" && soi == 0)
			{
				valid = true;
			}//fi
			else
			{
				string drgString = dbAccess.ExecuteScalar(String.Format("select RecID from DRG where DRGSystemID = {0} and DRG = '{1}' and SOI = {2}",dRGSystemID.ToString(), drg.Replace("'","''"), soi.ToString()));   
				if (drgString != "")
				{
					valid = true;
				}//fi
			}//esle
			return valid;
		}//eom


		public static double GetRW(DatabaseAccess dbAccess, int drgSystemID, string drg, int soi)
		{
			double rw = 0;
			// When no row matches, the empty result leaves the weight at 0.
			string result = dbAccess.ExecuteScalar(String.Format("select RW from DRG where DRGSystemID = {0} and DRG = '{1}' and SOI = {2}",drgSystemID.ToString(), drg.Replace("'","''"), soi.ToString()));   
			if (result != "")
			{
				rw = Convert.ToDouble(result);
			}//fi
			return rw;
		}//eom

	}//eoc
}//ens
