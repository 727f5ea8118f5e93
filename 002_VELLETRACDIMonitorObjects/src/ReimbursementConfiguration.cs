/*
 * Stores ReimbursementMapping rows, each tying a facility or an insurance id to a DRG system and a
 * base rate over a start and end date. ReimbursementConfigurations loads the rows for one facility
 * or one insurance id, ordered by StartDate, into ReimbursementConfiguration items.
 * ReimbursementConfiguration holds one row, looks up facility and DRG system names through the
 * database on demand, and writes itself back with an INSERT or an UPDATE. Setters raise
 * ItemChanged by comparing with the Old backup fields, and Save acts only when that flag is set.
 * BackUpValues and RestoreValues copy each field to and from its twin.
 */
using System;
using System.Data;
using System.Data.OleDb;
using VELLETRA.Collections;
using VELLETRA.Data;

namespace VELLETRA.CDIMonitorObjects
{
	#region ReimbursementConfigurations
	public class ReimbursementConfigurations : BaseList
	{
		private		int parentID	= 0;

		#region Constructors
		public ReimbursementConfigurations()
		{
		}

		public ReimbursementConfigurations(int parentID)
		{
			this.parentID = 0;
		}

		/// <summary>
		/// At most one id may be positive: both positive throws, and both zero leaves the list
		/// empty without a query. A negative facility id with insurance 0 falls to the insurance
		/// branch and queries InsuranceRecID = 0.
		/// </summary>
		public ReimbursementConfigurations(DatabaseAccess dbAccess, int passedFacilityRecID, int passedInsuranceRecID)
		{
			this.dbAccess = dbAccess;
			this.parentID = 0;

			string sql	= "";;
			System.Data.OleDb.OleDbDataReader	dataReader = null;
			if (passedFacilityRecID > 0 && passedInsuranceRecID > 0)
			{
				throw new Exception("The ReimbursementConfigurations object can be constructed with either a facility or an insuranceRecID only.");
			}

			if (!(passedFacilityRecID == 0 && passedInsuranceRecID == 0))
			{
				if (passedFacilityRecID > 0)
				{
					// The facility query keeps only rows with no insurance id (NULL or below 1);
					// the insurance query ignores the facility column.
					sql	= string.Format("SELECT RecID, StartDate, EndDate, FacilityRecID, InsuranceRecID, DRGSystemRecID, BaseRate FROM ReimbursementMapping WHERE FacilityRecID = {0} AND (InsuranceRecID IS NULL OR InsuranceRecID < 1) order by StartDate", passedFacilityRecID);
					dataReader = dbAccess.ExecuteDataReader(sql);
				}
				else
				{
					sql = string.Format("SELECT RecID, StartDate, EndDate, FacilityRecID, InsuranceRecID, DRGSystemRecID, BaseRate FROM ReimbursementMapping WHERE InsuranceRecID = {0} order by StartDate", passedInsuranceRecID);
					dataReader = dbAccess.ExecuteDataReader(sql);
				}
			}

			// dataReader stays null when both ids are 0, so the loop is skipped, but the
			// connection is still closed below.
			if (dataReader != null)
			{

				while (dataReader.Read())
				{
					int columnIndex			= 0;
					int recID				= (dataReader[columnIndex].GetType() == typeof(System.DBNull))	?	0 : dataReader.GetInt32(columnIndex);
					columnIndex++;

					DateTime startDate		= (dataReader[columnIndex].GetType() == typeof(System.DBNull))	? new DateTime(1900,1,1) : dataReader.GetDateTime(columnIndex);
					columnIndex++;

					DateTime endDate		= (dataReader[columnIndex].GetType() == typeof(System.DBNull))	? new DateTime(1900,1,1) : dataReader.GetDateTime(columnIndex);
					columnIndex++;

					int facilityRecID		= (dataReader[columnIndex].GetType() == typeof(System.DBNull))	?	0 : dataReader.GetInt32(columnIndex);
					columnIndex++;

					int insuranceRecID		= (dataReader[columnIndex].GetType() == typeof(System.DBNull))	?	0 : dataReader.GetInt32(columnIndex);
					columnIndex++;
					
					int dRGSystemRecID		= (dataReader[columnIndex].GetType() == typeof(System.DBNull))	?	0 : dataReader.GetInt32(columnIndex);
					columnIndex++;

					double baseRate			= (dataReader[columnIndex].GetType() == typeof(System.DBNull))	?	0 : Convert.ToDouble(dataReader[columnIndex].ToString());
					columnIndex++;

					ReimbursementConfiguration config	= new ReimbursementConfiguration(recID, 
						startDate, endDate, facilityRecID, insuranceRecID, 
						dRGSystemRecID, baseRate);
					base.Add(config);
				}

				dataReader.Close();
			}
			dbAccess.CloseConnection();
		}

		protected override int GetParentID()
		{
			return parentID;
		}

		#region ABSTRACT MEMBERS IMPLEMENTATION

		public override object GetNewItem()
		{
			return new ReimbursementConfiguration();
		}

		protected override bool IsValidType(object reqObject)
		{
			if (reqObject.GetType() != typeof(ReimbursementConfiguration))
				throw new Exception("ReimbursementConfigurations only accepts ReimbursementConfiguration objects.");
			return true;
		}
		#endregion
		#region INDEXERS

		public ReimbursementConfiguration this[int index]
		{
			get {return (ReimbursementConfiguration) base.List[index];}
		}
		#endregion
		#endregion
	}
	#endregion

	#region ReimbursementConfiguration
	public class ReimbursementConfiguration : BaseItem
	{
		// ----------------------------------------------------------
		// The member variables
		// ----------------------------------------------------------
		private		int			parentID					= 0;
		/// <summary>
		/// parentID stays 0: no constructor or SetParentID stores any other value.
		/// </summary>
		private		int			recID						= 0;
		private		int			recIDOld					= 0;
		
		/// <summary>
		/// Dates default to 1900-01-01, which Validate rejects, so a new item needs both dates set
		/// before it passes.
		/// </summary>
		private		DateTime	startDate					= new DateTime(1900,1,1);
		private		DateTime	startDateOld				= new DateTime(1900,1,1);
		private		DateTime	endDate						= new DateTime(1900,1,1);
		private		DateTime	endDateOld					= new DateTime(1900,1,1);
		private		int			facilityRecID				= 0;
		private		int			facilityRecIDOld			= 0;
		/// <summary>
		/// facilityText and dRGSystemText cache display names; an empty string means no name has
		/// been looked up yet.
		/// </summary>
		private		string		facilityText				= "";
		private		string		facilityTextOld				= "";
		private		int			insuranceRecID				= 0;
		private		int			insuranceRecIDOld			= 0;
		private		int			dRGSystemRecID				= 0;
		private		int			dRGSystemRecIDOld			= 0;
		private		string		dRGSystemText				= "";
		private		string		dRGSystemTextOld			= "";
		private		double		baseRate					= 0;
		private		double		baseRateOld					= 0;


		#region CONSTRUCTORS
		// ----------------------------------------------------------
		// The constructor
		// ----------------------------------------------------------
		public ReimbursementConfiguration(){}

		/// <summary>
		/// Used by the collection loader; unlike the other data constructors, it does not set
		/// dbAccess.
		/// </summary>
		public ReimbursementConfiguration(int recID, 
			DateTime startDate, DateTime endDate, int facilityRecID, int insuranceRecID, 
			int dRGSystemRecID, double baseRate)
		{
			this.recID				= recID;
			this.startDate			= startDate;
			this.endDate			= endDate;
			this.facilityRecID		= facilityRecID;
			this.insuranceRecID		= insuranceRecID;
			this.dRGSystemRecID		= dRGSystemRecID;
			this.baseRate			= baseRate;
		}

		public ReimbursementConfiguration(DatabaseAccess dbAccess)
		{
			this.dbAccess	= dbAccess;
			parentID = 0;
		}

		/// <summary>
		/// Reads one row by RecID, and a missing row leaves the defaults. Ids are parsed through
		/// ToString and Convert.ToInt32, and only the reader is closed here, not the connection.
		/// </summary>
		public ReimbursementConfiguration(int reimbursementConfigurationID, DatabaseAccess dbAccess)
		{
			this.dbAccess	= dbAccess;
			this.recID		= reimbursementConfigurationID;

			string sql		= string.Format("SELECT StartDate, EndDate, FacilityRecID, InsuranceRecID, DRGSystemRecID, BaseRate FROM ReimbursementMapping WHERE RecID = {0}", RecID.ToString());
			OleDbDataReader dataReader	= this.dbAccess.ExecuteDataReader(sql);

			if (dataReader.HasRows)
			{
				dataReader.Read();

				int columnIndex		= 0;
				startDate			= (dataReader[columnIndex].GetType() == typeof(System.DBNull))	?	new DateTime(1900,1,1) : dataReader.GetDateTime(columnIndex);
				columnIndex++;

				endDate				= (dataReader[columnIndex].GetType() == typeof(System.DBNull))	? new DateTime(1900,1,1) : dataReader.GetDateTime(columnIndex);
				columnIndex++;

				facilityRecID		= (dataReader[columnIndex].GetType() == typeof(System.DBNull))	?	0 : Convert.ToInt32(dataReader[columnIndex].ToString());
				columnIndex++;

				insuranceRecID		= (dataReader[columnIndex].GetType() == typeof(System.DBNull))	?	0 : Convert.ToInt32(dataReader[columnIndex].ToString());
				columnIndex++;

				dRGSystemRecID		= (dataReader[columnIndex].GetType() == typeof(System.DBNull))	?	0 : Convert.ToInt32(dataReader[columnIndex].ToString());
				columnIndex++;

				baseRate			= (dataReader[columnIndex].GetType() == typeof(System.DBNull))	?	0 : Convert.ToDouble(dataReader[columnIndex].ToString());
				columnIndex++;
			}
			dataReader.Close();
		}
		#endregion

		#region RECORD ID NODE URI
		// ---------------------------------------------------------------
		// A "NON-DATABASE or UI" URI for the object
		// ---------------------------------------------------------------
		public int RecID
		{
			get {return recID;}
		}
		#endregion

		#region PROPERTIES
		#region StartDate
		public DateTime StartDate
		{
			get {return startDate;}
			set
			{
				startDate		= value;
				if (startDate != startDateOld) ItemChanged	= true;
			}
		}
		#endregion

		#region EndDate
		public DateTime EndDate
		{
			get {return endDate;}
			set
			{
				endDate		= value;
				if (endDate != endDateOld) ItemChanged	= true;
			}
		}
		#endregion

		#region DRGSystem
		public int DRGSystemRecID
		{
			get {return dRGSystemRecID;}
			set
			{
				dRGSystemRecID		= value;
				if (dRGSystemRecID != dRGSystemRecIDOld) ItemChanged	= true;
			}
		}

		public string DRGSystemText
		{
			get 
			{
				// Queries the name when an id is set and nothing is cached; while the result stays
				// empty, each read queries again.
				if (dRGSystemRecID > 0 && dRGSystemText == "")
				{
					dRGSystemText			= dbAccess.ExecuteScalar("SELECT [DRGSystemName] FROM DRGSystem WHERE RecID = " + dRGSystemRecID);
					dbAccess.CloseConnection();	
				}
				return dRGSystemText;
			}
			set
			{
				// Setting a name resolves the id by exact name match. An empty result gives id 0;
				// for example, an unknown name sets DRGSystemRecID to 0, which Validate then
				// rejects.
				dRGSystemText		= value;
				if (dRGSystemText != dRGSystemTextOld)
				{
					ItemChanged				= true;
					// Single quotes are doubled so that a name containing an apostrophe stays
					// inside the SQL string literal.
					string dRGSystemRecIDText			= dbAccess.ExecuteScalar("SELECT RecID FROM DRGSystem WHERE DRGSystemName = '" + dRGSystemText.Replace("'", "''") + "'");
					dRGSystemRecID			= (dRGSystemRecIDText == "") ? 0 : Convert.ToInt32(dRGSystemRecIDText);
				}
			}
		}
		#endregion

		#region BASE RATE
		public double BaseRate
		{
			get {return baseRate;}
			set
			{
				baseRate		= value;
				if (baseRate != baseRateOld) ItemChanged	= true;
			}
		}
		#endregion

		#region FACILITY
		public int FacilityRecID
		{
			get {return facilityRecID;}
			set
			{
				facilityRecID		= value;
				if (facilityRecID != facilityRecIDOld) ItemChanged	= true;
			}
		}

		public string FacilityText
		{
			get 
			{
				// Same lazy lookup as DRGSystemText: the name is read once per non-empty result
				// and reused after that.
				if (facilityRecID > 0 && facilityText == "")
				{
					facilityText			= dbAccess.ExecuteScalar("SELECT [Name] FROM Facility WHERE RecID = " + facilityRecID);
					dbAccess.CloseConnection();	
				}
				return facilityText;
			}
			set
			{
				facilityText		= value;
				if (facilityText != facilityTextOld)
				{
					ItemChanged			= true;
					// Resolves the facility id from the exact name; no match leaves FacilityRecID
					// at 0.
					string facilityRecIDText		= dbAccess.ExecuteScalar("SELECT RecID FROM Facility WHERE [Name] = '" + facilityText.Replace("'", "''") + "'");
					facilityRecID		= (facilityRecIDText == "") ? 0 : Convert.ToInt32(facilityRecIDText);
				}
			}
		}
		#endregion

		#region INSURANCE
		public int InsuranceRecID
		{
			get {return insuranceRecID;}
			set
			{
				insuranceRecID		= value;
				if (insuranceRecID != insuranceRecIDOld) ItemChanged	= true;
			}
		}
		#endregion
		#endregion

		public override bool Validate()
		{
			bool valid			= true;
			Error				= "";

			// Both dates must fall between 2000-01-01 and 2079-01-01 inclusive, so a new item with
			// only StartDate set still reports the End Date error. StartDate is not compared with
			// EndDate.
			if (startDate < new DateTime(2000,1,1) || startDate > new DateTime(2079,1,1))
			{
				Error			+= "Please enter a valide Start Date (between 1/1/2000 and 1/1/2079).\n";
				valid			= false;
			}
			if (endDate < new DateTime(2000,1,1) || endDate > new DateTime(2079,1,1))
			{
				Error			+= "Please enter a valide End Date (between 1/1/2000 and 1/1/2079).\n";
				valid			= false;
			}
			if (dRGSystemRecID == 0)
			{
				Error			+= "Please select a DRG System for the Reimbursement Configuration.\n";
				valid			= false;
			}
			// Only a negative rate fails; a rate of exactly 0 passes.
			if (baseRate < 0)
			{
				Error			+= "Please enter a rate greater than 0.\n";
				valid			= false;
			}
			return valid;
		}

		protected override int GetObjectID()
		{
			return recID;
		}

		public override int GetParentID()
		{
			return parentID;
		}

		public override void SetParentID(int parentID)
		{
			this.parentID = 0;
		}

		#region DATABASE ROUTINES
		// ---------------------------------------------------------------
		// Instance method to save the data to the database
		// ---------------------------------------------------------------
		public override void Save(OleDbCommand command, DatabaseType databaseType, string userName)
		{
			if (ItemChanged == true)
			{
				if (IsNewObject() == true)
				{					
					// The rate is written with the invariant culture, so the decimal separator is
					// always a period in the SQL text.
					command.CommandText				=	
						string.Format("INSERT INTO ReimbursementMapping(StartDate, EndDate, FacilityRecID, InsuranceRecID, DRGSystemRecID, BaseRate) VALUES({0}, {1}, {2}, {3}, {4}, {5})",
							DatabaseAccess.FormatDate(startDate, databaseType),
						DatabaseAccess.FormatDate(endDate, databaseType),
							facilityRecID.ToString(),
							insuranceRecID.ToString(),
							dRGSystemRecID.ToString(),
							baseRate.ToString(System.Globalization.CultureInfo.InvariantCulture));

					command.ExecuteNonQuery();
					// The INSERT text is kept because CommandText is reused for the identity
					// query, and the log needs the original statement.
					string insertText = command.CommandText;

					command.CommandText				= "SELECT @@IDENTITY";
					// Must run right after the INSERT on the same command, so that @@IDENTITY
					// returns this row's new id.
					recID							= Convert.ToInt32(command.ExecuteScalar());
					Activity.LogDatabaseActivity(Activity.ActivityType.Database.DatabaseInsert, command, insertText);
				}
				else
				{
					// Rewrites every column of the row, including unchanged ones, matched by
					// recID.
					command.CommandText				=	
						string.Format("UPDATE ReimbursementMapping SET " + 
						" startDate = {0}, EndDate = {1}, FacilityRecID = {2}, InsuranceRecID = {3}, DRGSystemRecID = {4}, BaseRate = {5} WHERE RecID = {6}",
						DatabaseAccess.FormatDate(startDate, databaseType),
						DatabaseAccess.FormatDate(endDate, databaseType),
						facilityRecID.ToString(),
						insuranceRecID.ToString(),
						dRGSystemRecID.ToString(),
						baseRate.ToString(System.Globalization.CultureInfo.InvariantCulture),
						recID.ToString());
					command.ExecuteNonQuery();
					Activity.LogDatabaseActivity(Activity.ActivityType.Database.DatabaseUpdate, command, command.CommandText.ToString());
				}
			}
		}

		public override void Delete(OleDbCommand command, DatabaseType databaseType, string userName)
		{
			// An item that was never saved has no row, so nothing is deleted.
			if (IsNewObject() == false)
			{
				command.CommandText	= string.Format("DELETE FROM ReimbursementMapping WHERE RecID = {0}",recID.ToString());
				command.ExecuteNonQuery();
				Activity.LogDatabaseActivity(Activity.ActivityType.Database.DatabaseDelete, command, command.CommandText.ToString());
			}
		}
		#endregion

		#region COLLECTIVE DIRTINESS CHECKER
		/// <summary>
		/// Returns a boolean flag indicating whether this item has been changed
		/// or is new
		/// </summary>
		/// <returns>Boolean - true if this object is dirty</returns>
		public override bool IsChanged()
		{
			if (ItemChanged == true)
				return true;

			return false;
		}
		#endregion

		#region BACKUP/RESTORE VALUES
		// -----------------------------------------------------
		// Method to backup all object data
		// -----------------------------------------------------
		protected override void BackUpValues()
		{
			recIDOld			= recID;
			startDateOld		= startDate;
			endDateOld			= endDate;
			facilityRecIDOld	= facilityRecID;
			insuranceRecIDOld	= insuranceRecID;
			dRGSystemRecIDOld	= dRGSystemRecID;
			baseRateOld			= baseRate;
			// The cached names are backed up too, so RestoreValues also brings back the looked-up
			// display text.
			facilityTextOld		= facilityText;
			dRGSystemTextOld	= dRGSystemText;
		}

		// -----------------------------------------------------
		// Method to restore all object data
		// -----------------------------------------------------
		public override void RestoreValues()
		{
			// Restoring does not reset ItemChanged.
			recID				= recIDOld;
			startDate			= startDateOld;
			endDate				= endDateOld;
			facilityRecID		= facilityRecIDOld;
			insuranceRecID		= insuranceRecIDOld;
			dRGSystemRecID		= dRGSystemRecIDOld;
			baseRate			= baseRateOld;
			facilityText		= facilityTextOld;
			dRGSystemText		= dRGSystemTextOld;
		}

		#endregion
	}
	#endregion
}
