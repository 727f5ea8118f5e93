using System;
using System.Text;
using System.Data.OleDb;
using System.Globalization;
using VELLETRA.Data;
using VELLETRA.Collections;

namespace VELLETRA.CDIMonitorObjects
{
	/// <summary>
	/// Summary description for BaseRate.
	/// 
	/// This object represents a DB table BaseRate.
	/// 
	/// </summary>
	public class BaseRate:BaseItem
	{
		private int parentID;
		private int recID, recIDOld;
		private int facilityRecID, facilityRecIDOld;
		private int insuranceRecID, insuranceRecIDOld;
		/// <summary>
		/// The 1900 date stands for "not set". It falls outside the range Validate accepts, so such
		/// a rate fails validation.
		/// </summary>
		private DateTime startDate = new DateTime(1900, 1, 1), startDateOld = new DateTime(1900, 1, 1);
		private DateTime endDate = new DateTime(1900, 1, 1), endDateOld = new DateTime(1900, 1, 1);
		private DRGType drgType, drgTypeOld;
		private float rate, rateOld;
		private string facilityText = "", facilityTextOld = "";
		private string drgTypeText = "", drgTypeTextOld = "";

		#region Constructors
		/// <summary>
		/// Constructor
		/// </summary>
		public BaseRate():base() 
		{
		}

		/// <summary>
		/// Constructs with passed params
		/// </summary>
		/// <param name="recID"></param>
		/// <param name="startDate"></param>
		/// <param name="endDate"></param>
		/// <param name="drgType"></param>
		/// <param name="rate"></param>
		/// <param name="facilityRecID"></param>
		/// <param name="insuranceRecID"></param>
		public BaseRate(int recID, DateTime startDate, DateTime endDate, DRGType drgType, float rate, int facilityRecID, int insuranceRecID)
		{
			this.recID = recID;
			this.startDate = startDate;
			this.endDate = endDate;
			this.drgType = drgType;
			this.rate = rate;
			this.facilityRecID = facilityRecID;
			this.insuranceRecID = insuranceRecID;
		}

		/// <summary>
		/// Constructs this object with the dbAccess object
		/// </summary>
		/// <param name="dbAccess"></param>
		public BaseRate(DatabaseAccess dbAccess):base(dbAccess)
		{
			this.dbAccess = dbAccess;
			this.parentID = 0;
		}

		/// <summary>
		/// Constructs this object with the base rate id and the dbAccess object
		/// </summary>
		/// <param name="baseRateID"></param>
		/// <param name="dbAccess"></param>
		public BaseRate(int baseRateID, DatabaseAccess dbAccess):base(dbAccess)
		{
            this.dbAccess = dbAccess;
	
			// Get our keys in
			this.recID = baseRateID;

			// Get the list
			OleDbDataReader dr = this.dbAccess.ExecuteDataReader("SELECT StartDate, EndDate, DRGType, Rate, FacilityRecID, InsuranceRecID FROM BaseRate WHERE RecID = " + this.RecID.ToString());

			// If a row was found
			if (dr.HasRows)
			{
                dr.Read();
                // Collect the values
                int i = 0;
                this.startDate = (dr[i].GetType() == typeof(System.DBNull) ? new DateTime(1900, 1, 1) : dr.GetDateTime(i));
                i++;
                this.endDate = (dr[i].GetType() == typeof(System.DBNull) ? new DateTime(1900, 1, 1) : dr.GetDateTime(i));
                i++;
                this.drgType = (dr[i].GetType() == typeof(System.DBNull) ? DRGType.None : (DRGType)Enum.Parse(typeof(DRGType), dr.GetString(i)));
                i++;
                this.rate = (dr[i].GetType() == typeof(System.DBNull) ? 0 : Convert.ToSingle(dr[i].ToString()));
                i++;
                this.facilityRecID = (dr[i].GetType() == typeof(System.DBNull) ? 0 : Convert.ToInt32(dr[i].ToString()));
                i++;
                this.insuranceRecID = (dr[i].GetType() == typeof(System.DBNull) ? 0 : Convert.ToInt32(dr[i].ToString()));
                i++;
            }

			// Close the reader
			dr.Close();
		}

		#endregion

		#region Public methods

		/// <summary>
		/// Returns with the key
		/// </summary>
		public int RecID
		{
			get{return this.recID;}
		}

		/// <summary>
		/// Sets and gets the start date
		/// </summary>
		public DateTime StartDate
		{
			get{return this.startDate;}
			set
			{
				// See if we've changed
				this.startDate = value;
				if (this.startDate != this.startDateOld)
					this.ItemChanged = true;
			}
		}

		/// <summary>
		/// Sets and gets the end date
		/// </summary>
		public DateTime EndDate
		{
			get{return this.endDate;}
			set
			{
				// See if we've changed
				this.endDate = value;
				if (this.endDate != this.endDateOld)
					this.ItemChanged = true;
			}
		}

		public DRGType DRGType
		{
			get{return this.drgType;}
			set
			{
				// See if we've changed
				this.drgType = value;
				if (this.drgType != this.drgTypeOld)
					this.ItemChanged = true;
			}
		}

		/// <summary>
		/// The getter is built from drgType, but the setter compares the text against
		/// drgTypeTextOld. The text field is only used for change tracking.
		/// </summary>
		public string DRGTypeText
		{
			get{return this.drgType.ToString();}
			set
			{
				// See if we've changed
				this.drgTypeText = value;
				if (this.drgTypeText != this.drgTypeTextOld)
				{
					this.ItemChanged = true;
					// Now convert this back to an enum
					this.DRGType = (DRGType)Enum.Parse(typeof(DRGType), value, true);
				}
			}
		}

		public float Rate
		{
			get{return this.rate;}
			set
			{
				// See if we've changed
				this.rate = value;
				if (this.rate != this.rateOld)
					this.ItemChanged = true;
			}
		}

		public int FacilityRecID
		{
			get{return this.facilityRecID;}
			set
			{
				// See if we've changed
				this.facilityRecID = value;
				if (this.facilityRecID != this.facilityRecIDOld)
					this.ItemChanged = true;
			}
		}

		public string FacilityText
		{
			get
			{
				// Added check for greater than 0 so that we don't crash out when trying to read the following 'SELECT Name FROM Facility WHERE RecID = -1' - v11.2.0
                if (facilityRecID > 0 && this.facilityText == "")
				{
					this.facilityText = dbAccess.ExecuteScalar("SELECT [Name] FROM Facility WHERE RecID = " + this.facilityRecID);
                    dbAccess.CloseConnection();
				}

				return this.facilityText;
			}
			set
			{
				// See if we've changed
				this.facilityText = value;
				if (this.facilityText != this.facilityTextOld)
				{
					this.ItemChanged = true;
					// The name is looked up to get the facility key. If no facility has that name,
					// the scalar result decides what Convert.ToInt32 returns or throws.
					this.facilityRecID = Convert.ToInt32(
						dbAccess.ExecuteScalar("SELECT RecID FROM Facility WHERE [Name] = '" + this.facilityText.Replace("'", "''") + "'"));
				}
			}
		}

		public int InsuranceRecID
		{
			get{return this.insuranceRecID;}
			set
			{
				// See if we've changed
				this.insuranceRecID = value;
				if (this.insuranceRecID != this.insuranceRecIDOld)
					this.ItemChanged = true;
			}
		}

		#endregion

		#region Public BaseItem methods

		/// <summary>
		/// Checks the properties for valid data
		/// </summary>
		/// <returns></returns>
		public override bool Validate()
		{
			bool isValid = true;

			// Make sure we start with a clean error string
			this.Error = "";

			// Check the start date making sure it's between 1/1/2000 and 1/1/2079
			if (this.startDate < new DateTime(2000, 1, 1) || this.startDate > new DateTime(2079, 1, 1))
			{
				this.Error += "Please enter a valide Start Date (between 1/1/2000 and 1/1/2079).\n";
				isValid = false;
			}

			// Check the end date making sure it's between 1/1/2000 and 1/1/2079
			if (this.endDate < new DateTime(2000, 1, 1) || this.endDate > new DateTime(2079, 1, 1))
			{
				this.Error += "Please enter a valide End Date (between 1/1/2000 and 1/1/2079).\n";
				isValid = false;
			}

			// Check the DRG type
			if (this.drgType == DRGType.None)
			{
				this.Error += "Please select a DRG Type.\n";
				isValid = false;
			}

			// Validate the rate
			if (this.rate < 0)
			{
				this.Error += "Please enter a rate greater than 0.\n";
				isValid = false;
			}

			return isValid;
		}

		/// <summary>
		/// Gets this objects unique identifier
		/// </summary>
		/// <returns></returns>
		protected override int GetObjectID()
		{
			return this.recID;
		}

		/// <summary>
		/// Gets this objects parent id
		/// </summary>
		/// <returns></returns>
		public override int GetParentID()
		{
			return this.parentID;
		}

		/// <summary>
		/// Sets this objects parent ID
		/// </summary>
		/// <param name="parentID"></param>
		public override void SetParentID(int parentID)
		{
			// The argument is ignored, so the parent ID of a base rate always stays 0.
			this.parentID = 0;
		}

		/// <summary>
		/// Saves this row's data to the database
		/// Uses the passed OleDbCommand
		/// If it's a new row, the new key is read back
		/// </summary>
		/// <param name="command">An OleDbCommand object that will be used to access the DB</param>
		/// <param name="databaseType">The database type (Access vs SQLServer) being used</param>
		/// <param name="userName">The current active user name</param>		
		public override void Save(OleDbCommand command, DatabaseType databaseType, string userName)
		{
			if (this.ItemChanged == true)
			{
				if (this.IsNewObject() == true)
				{
					// Insert
					command.CommandText = "INSERT INTO BaseRate(StartDate, EndDate, DRGType, Rate, FacilityRecID, InsuranceRecID) " +
						"VALUES(" + DatabaseAccess.FormatDate(this.startDate, databaseType) + ", " + DatabaseAccess.FormatDate(this.endDate, databaseType) + 
						", '" + this.drgType.ToString() + "', " + this.rate.ToString(CultureInfo.InvariantCulture) + ", " + this.facilityRecID + ", " + this.insuranceRecID + ")";
					command.ExecuteNonQuery();
					string insertText = command.CommandText;

					// Also set the key
					command.CommandText = "SELECT @@IDENTITY";
					this.recID = Convert.ToInt32(command.ExecuteScalar());

					Activity.LogDatabaseActivity(Activity.ActivityType.Database.DatabaseInsert, command, insertText);
				}
				else
				{
					// Update
					command.CommandText = "UPDATE BaseRate SET  startDate = " + DatabaseAccess.FormatDate(this.startDate, databaseType) + ", EndDate = " + DatabaseAccess.FormatDate(this.endDate, databaseType) + 
						", DRGType = '" + this.DRGType.ToString() + "', Rate = " + this.rate.ToString(CultureInfo.InvariantCulture) + ", FacilityRecID = " + this.facilityRecID + 
						", InsuranceRecID = " + this.insuranceRecID + " WHERE RecID = " + this.RecID;
					command.ExecuteNonQuery();

					Activity.LogDatabaseActivity(Activity.ActivityType.Database.DatabaseUpdate, command, command.CommandText.ToString());
				}
			}
		}

		/// <summary>
		/// Deletes this row from the database
		/// Uses the passed OleDbCommand
		/// </summary>
		/// <param name="command">An OleDbCommand object that will be used to access the DB</param>
		/// <param name="databaseType">The database type (Access vs SQLServer) being used</param>
		/// <param name="userName">The current active user name</param>		
		public override void Delete(OleDbCommand command, DatabaseType databaseType, string userName)
		{
			// If this object isn't new, we can delete it
			if (this.IsNewObject() == false)
			{
				// Since it's not new, it should have to be deleted from the DB
				command.CommandText = "DELETE FROM BaseRate WHERE RecID = " + this.recID;
				command.ExecuteNonQuery();

				Activity.LogDatabaseActivity(Activity.ActivityType.Database.DatabaseDelete, command, command.CommandText.ToString());
			}
		}

		/// <summary>
		/// Checks if this object has been changed and is in need of saving
		/// </summary>
		/// <returns></returns>
		public override bool IsChanged()
		{
			return this.ItemChanged;
		}

		/// <summary>
		/// Backs up this objects data
		/// </summary>
		protected override void BackUpValues()
		{
			this.recIDOld = this.recID;
			this.startDateOld = this.startDate;
			this.endDateOld = this.endDate;
			this.drgTypeOld = this.drgType;
			this.rateOld = this.rate;
			this.facilityRecIDOld = this.facilityRecID;
			this.insuranceRecIDOld = this.insuranceRecID;

			// The text fields are backed up along with the data fields, so the text setters can
			// detect a change and RestoreValues can bring back the cached name.
			this.facilityTextOld = this.facilityText;
			this.drgTypeTextOld = this.drgTypeText;
		}

		/// <summary>
		/// Restores this objects data
		/// </summary>
		public override void RestoreValues()
		{
			this.recID = this.recIDOld;
			this.startDate = this.startDateOld;
			this.endDate = this.endDateOld;
			this.drgType = this.drgTypeOld;
			this.rate = this.rateOld;
			this.facilityRecID = this.facilityRecIDOld;
			this.insuranceRecID = this.insuranceRecIDOld;

			this.facilityText = this.facilityTextOld;
			this.drgTypeText = this.drgTypeTextOld;
		}
		#endregion
	}
}
