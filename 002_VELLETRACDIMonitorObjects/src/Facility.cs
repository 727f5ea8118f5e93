/*
 * Represents one Facility row (name, client ID, inactive flag) together with two child lists: its
 * reimbursement configurations and its patient care units. Each child list is loaded lazily the
 * first time its property is read, and it subscribes to the list's change event, so an edit inside
 * a list marks the facility itself as changed. Validate, Save, Delete and IsChanged act on the
 * facility first and then on whichever child lists have been loaded, so untouched lists cost no
 * queries. Save writes the facility before its children, so that a newly inserted facility's RecID
 * can be stamped onto each child.
 */
using System;
using System.Data;
using System.Data.OleDb;

using VELLETRA.Data;

namespace VELLETRA.CDIMonitorObjects
{
    /// <summary>
    /// Define class for each instance of a Facility object.
    /// </summary>
    public class Facility : BaseItem
    {
        #region Fields
        private int parentID;
        private int recID;
        private string name = "";
        private string clientID = "";
        private bool inactive;

        /// <summary>
        /// Baseline copies set by BackUpValues; the setters compare against them to decide whether
        /// the facility has changed.
        /// </summary>
        private int recIDOld;
        private string nameOld = "";
        private string clientIDOld = "";
        private bool inactiveOld;

        /// <summary>
        /// These stay null until the properties below first load them. The rest of the class treats
        /// null as not loaded and skips that list.
        /// </summary>
        private ReimbursementConfigurations reimbursementConfigurations;
        /// <summary>
        /// The *Old list fields hold references set by BackUpValues, not copies of the lists.
        /// </summary>
        private ReimbursementConfigurations reimbursementConfigurationsOld;
        private PatientCareUnits patientCareUnits;
        private PatientCareUnits patientCareUnitsOld;
        #endregion

        #region Business Object Constructors
        public Facility()
        {
        }
        public Facility(int parentID)
        {
            this.parentID = 0;
        }
        /// <summary>
        /// Builds an item from values already read, as Facilities does for each row; it sets no
        /// dbAccess.
        /// </summary>
        public Facility(int recID, string name, string clientID, bool inactive)
        {
            this.recID = recID;
            this.name = name;
            this.clientID = clientID;
            this.inactive = inactive;
        }
        public Facility(DatabaseAccess dbAccess)
        {
            this.dbAccess = dbAccess;
            this.parentID = 0;
        }
        public Facility(int facilityID, DatabaseAccess dbAccess)
        {
            this.dbAccess = dbAccess;
            this.recID = facilityID;

            // Reads a single row by key. With no match, HasRows is false and the fields keep their
            // defaults: empty name and client ID, active.
            OleDbDataReader facilityData = this.dbAccess.ExecuteDataReader("SELECT Name, ClientID, Inactive FROM Facility WHERE RecID = " + this.recID.ToString());
            if (facilityData.HasRows == true)
            {
                facilityData.Read();
                int fieldNum = 0;
				name = (facilityData[fieldNum].GetType() == typeof(System.DBNull) ? "" : facilityData.GetString(fieldNum));
				fieldNum++;

                clientID = (facilityData[fieldNum].GetType() == typeof(System.DBNull) ? "" : facilityData.GetString(fieldNum));
                fieldNum++;

                inactive = (facilityData[fieldNum].GetType() == typeof(System.DBNull) ? false : facilityData.GetBoolean(fieldNum));
                fieldNum++;
             }
            facilityData.Close();
        }
        #endregion

		#region Properties
		public int RecID
		{
			get{return this.recID;}
		}
		public string Name
		{
			get{return this.name;}
			set
			{
				this.name = value;

				// The comparison is against the backed-up name. Setting a name back to its
				// original value does not clear ItemChanged.
				if(this.name != this.nameOld)
				{
					this.ItemChanged = true;
				}
			}
		}
        public string ClientID
        {
            get { return this.clientID; }
            set
            {
                this.clientID = value;

                if (this.clientID != this.clientIDOld)
                {
                    this.ItemChanged = true;
                }
            }
        }
        public bool Inactive
        {
            get { return this.inactive; }
            set
            {
                this.inactive = value;

                if (this.inactive != this.inactiveOld)
                {
                    this.ItemChanged = true;
                }
            }
        }
        public ReimbursementConfigurations ReimbursementConfigurations
        {
            get 
            {
                // The list loads on first access using this facility's recID, so on a new facility
                // that has not been saved yet it is built with recID 0. The handler wired here
                // sets ItemChanged whenever the list reports a change.
                if (this.reimbursementConfigurations == null)
                {
                    this.reimbursementConfigurations = new ReimbursementConfigurations(this.dbAccess, this.recID, 0);
                    this.reimbursementConfigurations.BusinessObjectListChanged +=new EventHandler(reimbursementConfigurations_BusinessObjectListChanged);
                }
                
                return this.reimbursementConfigurations;
            }              
        }
        public PatientCareUnits PatientCareUnits
        {
            get
            {
                if (this.patientCareUnits == null)
                {
                    // The patient care units load lazily on the same pattern, and their change
                    // event is wired to the facility's handler.
                    this.patientCareUnits = new PatientCareUnits(this.dbAccess, this.recID, true);
                    this.patientCareUnits.BusinessObjectListChanged += new EventHandler(patientCareUnits_BusinessObjectListChanged);
                }
                return this.patientCareUnits;
            }
        }
		#endregion

        #region BaseItem members
        //Validate the object
        public override bool Validate()
        {
            //Process all the Business Rules for the class
            bool valid = true;
            this.Error = "";

            if (this.Name == "")
            {
                this.Error += "Please enter a Facility Name.\n";
                valid = false;
            }

            //	Check Facility Name is unique
            int count = 0;
            // Name uniqueness here is global, not per facility as it is for CDS and quality
            // reviewers. The own RecID is excluded, so an existing facility can keep its name on
            // edit.
            string SQL = "SELECT COUNT(*) FROM Facility WHERE RecID <> " + this.RecID + " AND [Name] = '" + this.Name.ToString().Replace("'", "''") + "'";
            count = System.Convert.ToInt32(this.dbAccess.ExecuteScalar(SQL));

            if (count > 0)
            {
                this.Error += "The Facility you are adding already exists.\n";
                valid = false;
            }

            // Only child lists that have been loaded are validated, and a failure adds one summary
            // line to the facility's Error.
            if (this.reimbursementConfigurations != null && this.reimbursementConfigurations.Validate() == false)
            {
                this.Error += "There was an error in the Reimbursement Configurations.\n";
                valid = false;
            }

            if (this.patientCareUnits != null && this.patientCareUnits.Validate() == false)
            {
                this.Error += "There was an error in the Patient Care Units.\n";
                valid = false;
            }          

            return valid;
        }
        //Get the Unique Object ID
        protected override int GetObjectID()
        {
            return this.recID;
        }
        //Get the Parent ID of this object
        public override int GetParentID()
        {
            return this.parentID;
        }
        //Set the Parent ID of this object
        public override void SetParentID(int parentID)
        {
            this.parentID = parentID;
        }
        //	Save this object to database.
        public override void Save(OleDbCommand command, DatabaseType databaseType, string userName)
        {
            // The facility row is written only when ItemChanged is set; IsNewObject chooses
            // between INSERT and UPDATE.
            if (this.ItemChanged == true)
            {
                if (this.IsNewObject() == true)
                {
                    command.CommandText = "INSERT INTO Facility(Name, ClientID, Inactive) VALUES('" + this.name.ToString().Replace("'", "''") + "', '" + this.clientID.ToString().Replace("'", "''") + "', " + DatabaseAccess.FormatBool(this.inactive, databaseType) + ")";
                    command.ExecuteNonQuery();
                    // The INSERT text is saved because the identity query below overwrites
                    // CommandText, and the log must record the INSERT.
                    string insertText = command.CommandText;

                    //	Set the RecID on the new facility
                    command.CommandText = "SELECT @@IDENTITY";
                    // @@IDENTITY returns the last identity value generated on this connection, so
                    // it runs on the same command straight after the INSERT. The new key is needed
                    // before the children are saved below.
                    this.recID = System.Convert.ToInt32(command.ExecuteScalar());
                    Activity.LogDatabaseActivity(Activity.ActivityType.Database.DatabaseInsert, command, insertText);
                }
                else
                {
                    command.CommandText = "UPDATE Facility SET [Name] = '" + this.Name.ToString().Replace("'", "''") + "', ClientID = '" + this.clientID.Replace("'", "''") + "', Inactive = " + DatabaseAccess.FormatBool(this.inactive, databaseType) + " WHERE RecID = " + this.RecID;
                    command.ExecuteNonQuery();
                    Activity.LogDatabaseActivity(Activity.ActivityType.Database.DatabaseUpdate, command, command.CommandText.ToString());
                }
            }

            // Children are saved even when the facility's own row did not change. Each item's
            // FacilityRecID is first overwritten with recID; for a new facility this is the key
            // just read, which links the children to the new row.
            if (this.reimbursementConfigurations != null)
            {
                foreach (ReimbursementConfiguration reimbursementConfiguration in this.reimbursementConfigurations)
                {
                    reimbursementConfiguration.FacilityRecID = this.recID;
                }
                this.reimbursementConfigurations.Save(command, databaseType, 0, userName);
            }
            if (this.patientCareUnits != null)
            {
                foreach (PatientCareUnit patientCareUnit in this.patientCareUnits)
                {
                    patientCareUnit.FacilityRecID = this.recID;
                }
                this.patientCareUnits.Save(command, databaseType, 0, userName);
            }

        }
        public override void Delete(OleDbCommand command, DatabaseType databaseType, string userName)
        {
            if (this.IsNewObject() == false)
            {
                // Soft delete: only Inactive is set, and a new facility sends nothing. Child lists
                // are then deleted only if they were loaded.
                command.CommandText = "UPDATE Facility SET Inactive = " + DatabaseAccess.FormatBool(true, databaseType) + " WHERE RecID = " + this.recID.ToString();
                command.ExecuteNonQuery();
                Activity.LogDatabaseActivity(Activity.ActivityType.Database.DatabaseUpdate, command, command.CommandText.ToString());
            }

            if (this.reimbursementConfigurations != null)
            {
                this.reimbursementConfigurations.Delete(command, databaseType, userName);
            }
            if (this.patientCareUnits != null)
            {
                this.patientCareUnits.Delete(command, databaseType, userName);
            }
        }
        //Return true if this object needs to be saved.
        public override bool IsChanged()
        {
            bool changed = false; 

            // An own change returns at once. Otherwise, any loaded child list that reports a
            // change makes the facility count as changed.
            if (this.ItemChanged == true)
            {
                changed = true;
                return changed;
            }

            if (this.reimbursementConfigurations != null && this.reimbursementConfigurations.IsChanged() == true)
            {
                changed = true;
            }
            if (this.patientCareUnits != null && this.patientCareUnits.IsChanged() == true)
            {
                changed = true;
            }

            return changed;
        }
        #endregion

        //	Backup the current state of all fields in this instance.
        protected override void BackUpValues()
        {
            this.recIDOld = this.recID;
            this.nameOld = this.name;
            this.clientIDOld = this.clientID;
            this.inactiveOld = this.inactive;

            // The list references are copied, not the lists, so RestoreValues puts back the same
            // list objects.
            this.reimbursementConfigurationsOld = this.reimbursementConfigurations;
            this.patientCareUnitsOld = this.patientCareUnits;
        }
        //	Restore the old state (before the last last Save(...) operation) of all fields in this instance.
        public override void RestoreValues()
        {
            this.recID = recIDOld;
            this.name = nameOld;
            this.clientID = clientIDOld;
            this.inactive = inactiveOld;
            
            this.reimbursementConfigurations = this.reimbursementConfigurationsOld;
            this.patientCareUnits = this.patientCareUnitsOld;
        }
        /// <summary>
        /// These handlers are wired in the lazy getters. A change reported by a child list sets
        /// ItemChanged, so Save also rewrites the facility row even when only a child list was
        /// edited.
        /// </summary>
        private void reimbursementConfigurations_BusinessObjectListChanged(object sender, System.EventArgs e)
        {
            this.ItemChanged = true;
        }
        private void patientCareUnits_BusinessObjectListChanged(object sender, System.EventArgs e)
        {
            this.ItemChanged = true;
        }
    }
}
