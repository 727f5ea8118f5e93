/*
 * Manages patient care units, each belonging to a facility. PatientCareUnits loads the units of
 * one facility ordered by name and can leave out inactive units; static helpers count and list
 * units for display using a WHERE condition the caller passes in as text. PatientCareUnit keeps
 * current and "Old" field values for change tracking, like other BaseItem types. It saves by
 * INSERT or UPDATE, and it "deletes" by setting Inactive rather than removing the row.
 */
using System;
using System.Data.OleDb;
using System.Data;
using VELLETRA.Data;
using VELLETRA.Collections;
using System.Collections.Generic;



namespace VELLETRA.CDIMonitorObjects
{
	/// <summary>
	/// Summary description for PatientCareUnits.
	/// </summary>
	public class PatientCareUnits : BaseList
	{
		/// <summary>
		/// Set to 0 by every constructor that assigns it, so GetParentID always returns 0.
		/// </summary>
		int parentID;

		public PatientCareUnits()
		{
		}

		/// <summary>
		/// The argument is ignored and parentID is set to 0.
		/// </summary>
		public PatientCareUnits(int parentID)
		{
			this.parentID = 0;
		}
		
		//
		//CONSTRUCTOR
		//======================
		public PatientCareUnits(DatabaseAccess dbAccess,int passedFacilityRecID, bool includeInactiveIndicator)
		{
			this.dbAccess = dbAccess;
			this.parentID = 0;			
			int recID;
			int facilityRecID;
			string name;
			string clientID;
			bool inactive;
			int index;
			PatientCareUnit thisPatientCareUnit;
			OleDbDataReader dataReader;
			string selQuery;

			selQuery = string.Format(@"SELECT RecID, [Name], ClientID, Inactive FROM PatientCareUnit WHERE FacilityRecID = {0}",passedFacilityRecID.ToString());

			// Under SQL comparison rules, rows whose Inactive is NULL fail "<>" as well, so they
			// are left out along with inactive ones.
			if(!includeInactiveIndicator)
				selQuery = selQuery + @" AND Inactive <> " + this.dbAccess.FormatBool(@"True");

			selQuery = selQuery + @" ORDER BY [Name]";
			dataReader = dbAccess.ExecuteDataReader(selQuery); 
			// The reader is closed only when one was returned. The connection is closed in either
			// case.
			if(dataReader != null)
			{
				while(dataReader.Read())
				{
					index = 0;
						
					if(dataReader[index].GetType()==typeof(System.DBNull))
						recID = 0;
					else
						recID = dataReader.GetInt32(index);
					index++;
				
					facilityRecID = passedFacilityRecID;

					if(dataReader[index].GetType()==typeof(System.DBNull))
						name = "";
					else
						name = dataReader.GetString(index);
					index++;

					if(dataReader[index].GetType()==typeof(System.DBNull))
						clientID = "";
					else
						clientID = dataReader.GetString(index);
					index++;

					// Inactive is true only when the column is not NULL and holds true.
					if((dataReader[index].GetType()!=typeof(System.DBNull))&&dataReader.GetBoolean(index))
						inactive = true;
					else
						inactive = false;
					index++;

					thisPatientCareUnit = new PatientCareUnit(recID, facilityRecID, name, clientID, inactive);

					this.Add(thisPatientCareUnit);
				}//while(dataReader.Read())
				dataReader.Close();
			}//if(dataReader != null)

			dbAccess.CloseConnection();
			
		}//end CONSTRUCTOR PatientCareUnit


		protected override int GetParentID()
		{
			return this.parentID;
		}//end getParentID()
		
		//New Item 
		//=========================
		public override object GetNewItem()
		{
			PatientCareUnit item = new PatientCareUnit();
			
			return item; 
		}//end GetNewItem()

		/// <summary>
		/// Uses an exact type match and throws on any other type.
		/// </summary>
		protected override bool IsValidType(object reqObject)
		{
			if(reqObject.GetType() != typeof(PatientCareUnit))
				throw new Exception("PatientCareUnits only accepts PatientCareUnit objects.");

			return true;
		}//end IsValidType()

		//
		//Static method to get a count of database records to display in a table.
		//======================================================
		public static int GetDisplayTableCount(DatabaseAccess dbAccess, string whereClause)
		{
			int count;
			count = Convert.ToInt32(dbAccess.ExecuteScalar(string.Format("SELECT COUNT(PatientCareUnit.RecID) FROM PatientCareUnit WHERE {0}", whereClause)));
			dbAccess.CloseConnection();
			return count;
		}

		//
		//Static Method to create a dataview that is suited to display in a table.
		//====================================================
		public static DataView GetDisplayTable(DatabaseAccess dbAccess, string whereClause)
		{
			DataSet dataSet;
			dataSet = dbAccess.ExecuteDataSet(string.Format("SELECT PatientCareUnit.RecID, PatientCareUnit.[Name], Facility.[Name] AS Facility FROM PatientCareUnit LEFT OUTER JOIN Facility ON PatientCareUnit.FacilityRecID = Facility.RecID WHERE {0} ORDER BY PatientCareUnit.[Name], Facility.[Name]", whereClause));
			dataSet.Tables[0].TableName = "PatientCareUnit";

			DataView patientCareUnitView;
			patientCareUnitView = new DataView(dataSet.Tables[0]);
			patientCareUnitView.AllowDelete = false;
			patientCareUnitView.AllowEdit = false;
			patientCareUnitView.AllowNew = false;
			return patientCareUnitView;
		}//end GetDisplayTable()


		//
		//this[]
		//===========================
		public PatientCareUnit this[int index]
		{
			get
			{
				PatientCareUnit thisPatientCareUnit = (PatientCareUnit)List[index];
                return thisPatientCareUnit;
				
			}//end get
			
		}//this[]
	}


	/// <summary>
	/// Summary description for PatientCareUnit.
	/// </summary>
	public class PatientCareUnit : BaseItem
	{
		// Attributes
		int parentID;

		int recID;
		int recIDOld;

		int facilityRecID;
		int facilityRecIDOld;
		
		bool inactive;
		bool inactiveOld;

		/// <summary>
		/// A cache of the facility name, filled lazily by the FacilityText getter.
		/// </summary>
		string facilityText = "";
		string facilityTextOld = "";

		string name = "";
		string nameOld = "";

		string clientID = "";
		string clientIDOld = "";

		// constructor
		//================================
		public PatientCareUnit()
		{
			
		}


		// CONSTRUCTOR
		//===========================================================================
		public PatientCareUnit(int recID, int facilityRecID, string name, string clientID, bool inactive)
		{
			this.recID = recID;
			this.facilityRecID = facilityRecID;
			this.name = name;
			this.clientID = clientID;
			this.inactive = inactive;
		}//CONSTRUCTOR


		//
		//CONSTRUCTOR
		//============================
		public PatientCareUnit(DatabaseAccess dbAccess)
		{
			this.dbAccess = dbAccess;
			this.parentID = 0;
		}//end new


		// CONSTRUCTOR with patientCareUnitID
		//===================================
		public PatientCareUnit(int patientCareUnitID, DatabaseAccess dbAccess)
		{		
			this.dbAccess = dbAccess;
			this.recID = patientCareUnitID;
			OleDbDataReader dataReader = this.dbAccess.ExecuteDataReader(@"SELECT FacilityRecID, [Name], ClientID, Inactive FROM PatientCareUnit WHERE RecID = " + this.RecID.ToString());
			if(dataReader.HasRows)
			{
				dataReader.Read();
				
				int index;
				index=0;
				
				if(dataReader[index].ToString()=="")
					this.facilityRecID = 0;
				else
					this.facilityRecID = Convert.ToInt32(dataReader[index].ToString());
				
				index++;

				if(dataReader[index].GetType()!=typeof(System.DBNull))
					this.name = dataReader.GetString(index);
				else
					this.name = "";
				index++;

				if(dataReader[index].GetType()!=typeof(System.DBNull))
					this.clientID = dataReader.GetString(index);
				else
					this.clientID = "";
				index++;
				
				if(dataReader[index].ToString()=="")
					this.inactive = false;
				else 
					this.inactive = Convert.ToBoolean(dataReader[index].ToString());
				index++;
			}//end if
			dataReader.Close();
		}//End New




			
		// Attributes.
		//===============================================================
		public int RecID
		{
			get {return this.recID;}
			//No set, option through Constructor. 
		}
		
		public int FacilityRecID
		{
			get{return this.facilityRecID;}
			set{this.facilityRecID = value;
				if(this.facilityRecID!= this.facilityRecIDOld)
					this.ItemChanged = true;
			}
		}
			
		/// <summary>
		/// The getter looks up the name only when a facility id is set and nothing is cached. The
		/// setter finds the id by name, and when no row is found the id becomes 0.
		/// </summary>
		public string FacilityText
		{
			get
			{ 
				if((this.facilityRecID > 0)&&(this.facilityText==""))
				{
					this.facilityText = this.dbAccess.ExecuteScalar(@"SELECT [Name] FROM Facility WHERE RecID = " + this.facilityRecID);
					this.dbAccess.CloseConnection();
				}
				return this.facilityText;
			}
			set
			{
				this.facilityText = value;
				if(this.facilityText != this.facilityTextOld)
				{
					this.ItemChanged = true;
					string facilityRecIDText = this.dbAccess.ExecuteScalar(@"SELECT RecID FROM Facility WHERE [Name] = '" + this.facilityText.Replace("'", "''") + "'");
					this.facilityRecID = (facilityRecIDText == "") ? 0 : Convert.ToInt32(facilityRecIDText);
				}
			}
		}
		
		public string Name
		{
			get	{return this.name;}
			set
			{
				this.name = value;
				if(this.name != this.nameOld)
					this.ItemChanged = true;
			}
		}

		public string ClientID
		{
			get	{return this.clientID;}
			set
			{
				this.clientID = value;
				if(this.clientID != this.clientIDOld)
					this.ItemChanged = true;
			}
		}
		public bool Inactive
		{
			get	{return this.inactive;}
			set
			{
				this.inactive = value;
				if(this.inactive != this.inactiveOld)
					this.ItemChanged = true;
				
			}
		}

		//
		//Validation. 
		//=================================================================
		public override bool Validate()
		{
			bool valid;

			valid =true;
			this.Error="";

			if(this.facilityRecID == 0)
			{
				this.Error = this.Error + "Please select a facility the unit is housed in.\n";
				valid = false;
			}

			if(this.name == "")
			{
				this.Error = this.Error + "Please enter a patient care unit name.\n";
				valid = false;
			}

			if(Convert.ToInt32(dbAccess.ExecuteScalar(@"SELECT Count(RecID) FROM PatientCareUnit WHERE FacilityRecID = " + this.facilityRecID.ToString() + " AND [Name] = '" + this.name.Replace("'", "''") + "' AND RecID <> " + this.recID.ToString())) > 0)
			{
				this.Error = this.Error + "The unit you entered already exists in this facility.  Please enter a patient care unit name.\n";
				valid = false;
			}
			return valid;
		}//end Validate

		
		//
		//GetObjectID
		//===========
		protected override int GetObjectID()
		{
			return this.recID;
		}
		
		//
		//GetParentID
		//===========
		public override int GetParentID()
		{
			return this.parentID;
		}
		
		//
		//SetParentID
		//===========
		public override void SetParentID(int parentID)
		{
			this.parentID = 0;
		}


		//
		//Save method.
		//============
		public override void Save(OleDbCommand command, VELLETRA.Data.DatabaseType databaseType, string userName) 
		{
			if(this.ItemChanged)
			{
				//New Objects have no ID until they are saved.
				if(this.IsNewObject())
				{

					command.CommandText = @"INSERT INTO PatientCareUnit(FacilityRecID, [Name], ClientID, Inactive) " +
						@"VALUES(" + this.facilityRecID + @", '" + this.name.Replace("'", "''") + 
						@"', '" + this.clientID.Replace("'", "''") + @"', " + this.dbAccess.FormatBool(this.inactive) + ")";
					command.ExecuteNonQuery();
					// The INSERT text is kept for logging before CommandText is replaced by the
					// identity query.
					string insertText = command.CommandText;

					command.CommandText = "SELECT @@IDENTITY";
					this.recID = Convert.ToInt32(command.ExecuteScalar());

					Activity.LogDatabaseActivity(Activity.ActivityType.Database.DatabaseInsert, command, insertText);

				}
				else //The object exists already, update it.
				{
					command.CommandText = @"UPDATE PatientCareUnit SET  FacilityRecID = " + this.facilityRecID +
						@", [Name] = '" + this.name.Replace("'", "''") + @"', ClientID = '" + this.clientID.Replace("'", "''") + @"', Inactive = " + this.dbAccess.FormatBool(this.inactive) +
						@" WHERE RecID = " + this.RecID;
					command.ExecuteNonQuery();

					Activity.LogDatabaseActivity(Activity.ActivityType.Database.DatabaseUpdate, command, command.CommandText.ToString());
				}
			}
		}

		//
		//Delete Method.
		//===============
		public override void Delete(OleDbCommand command, VELLETRA.Data.DatabaseType databaseType, string userName) 
		{
			if(!this.IsNewObject())
				{
				command.CommandText = @"UPDATE PatientCareUnit SET Inactive = " + dbAccess.FormatBool("true") + " WHERE RecID = " + this.recID.ToString();
				command.ExecuteNonQuery();

				Activity.LogDatabaseActivity(Activity.ActivityType.Database.DatabaseDelete, command, command.CommandText.ToString());
			}//if
		}//end Delete

		public override bool IsChanged()
		{
			return this.ItemChanged;
		}
		

		//
		//BackUpValues.
		//==============================
		// Copies the current field values into a backup storage.
		protected override void BackUpValues()
		{
			this.recIDOld = this.recID;
			this.facilityRecIDOld = this.facilityRecID;
			this.facilityTextOld = this.facilityText;
			this.nameOld = this.name;
			this.clientIDOld = this.clientID;
			this.inactiveOld = this.inactive;
		}
		
		
		//
		//RestoreValues.
		//===============================
		// Restores the last save state of the information.
		public override void RestoreValues()
		{
			this.recID = this.recIDOld;
			this.facilityRecID = this.facilityRecIDOld;
			this.facilityText = this.facilityTextOld;
			this.name = this.nameOld;
			this.clientID = this.clientIDOld;
			this.inactive = this.inactiveOld;
		}
	}//end patientCareUnit
}
