/*
 * Represents one row of the QualityMeasure table, holding its text and an inactive flag, loaded by
 * record ID or from values passed in. The setters compare with a snapshot from BackUpValues and
 * raise ItemChanged on any difference, and Save inserts or updates only when that flag is set.
 * Delete never removes the row; it marks it inactive in the database.
 */
namespace VELLETRA.CDIMonitorObjects
{
	using System;
	using System.Data;
	using System.Data.OleDb;
	using VELLETRA.Collections;
	using VELLETRA.Data;
	using VELLETRA.Security.Cryptography;

	/// <summary>
	///	A QualityMeasure object.
	/// </summary>
	public class QualityMeasure: VELLETRA.Data.BaseItem
	{
		private int parentID;
		private int recID;

		private string qualityMeasure = "";
		private bool inactive = false;

		private int recIDOld;
		private string qualityMeasureOld = "";
		private bool inactiveOld = false;

        public QualityMeasure()
		{
		}

        /// <summary>
        /// Builds an item from values already read, as QualityMeasures does; Validate queries
        /// through dbAccess, which this constructor leaves unset.
        /// </summary>
        public QualityMeasure(int recID, string qualityMeasure, bool inactive)
		{
			this.recID = recID;
            this.qualityMeasure = qualityMeasure;
            this.inactive = inactive;
		}

		public QualityMeasure(DatabaseAccess dbAccess)
		{
			this.dbAccess = dbAccess;
			this.parentID = 0;
		}

        /// <summary>
        /// If no row has this RecID, the text stays empty and inactive stays false.
        /// </summary>
        public QualityMeasure(int qualityMeasureID, DatabaseAccess dbAccess)
		{
			this.dbAccess = dbAccess;
            this.recID = qualityMeasureID;

            DataSet ds = this.dbAccess.ExecuteDataSet("SELECT QualityMeasure, Inactive FROM QualityMeasure"
														+ " WHERE RecID = " + this.RecID.ToString ());

			foreach (DataRow dataRow in ds.Tables[0].Rows)
			{
				int i = 0;
                this.qualityMeasure = dataRow[i].ToString();
				i = i + 1;
                // An empty value, which is what a DBNull column yields from ToString, counts as
                // active.
                this.inactive = (dataRow[i].ToString () == "") ? false : Convert.ToBoolean (dataRow[i].ToString ());
				i = i + 1;
			}
		}

		#region -------------- GETTERS / SETTERS ----------------------------------

		public int RecID
		{
			get 
			{
				return this.recID;
			}
		}

        public string QualityMeasureText
		{
			get
			{
                return qualityMeasure;
			}
			set
			{
                this.qualityMeasure = value;
                // Only ever sets ItemChanged, so changing back to the snapshot value leaves it
                // set.
                if (this.qualityMeasure != this.qualityMeasureOld)
                {
                    base.ItemChanged = true;
                }
			}
		}

		public bool Inactive
		{
			get
			{
				return this.inactive;
			}
			set
			{
				this.inactive = value;
				if (this.inactive != this.inactiveOld)
				{
					base.ItemChanged = true;
				}
			}
		}
		#endregion -------------- GETTERS / SETTERS ----------------------------------
		
		#region -------------- BASEITEM INTERFACE METHODS -------------------------
		/// <summary>
		/// Clears Error, then appends one newline-terminated message per failed rule.
		/// </summary>
		public override bool Validate()
		{
			//assume success
			bool validated = true;

			this.Error = "";

			//check for required fields
            if (this.qualityMeasure == "")
			{
                this.Error += "Please enter a Quality Measure.\n";
				validated = false;
			}

            //check to make sure a quality measure with the text entered does not already exist
            int recCount = 0;
            // Leaves this row out by RecID, so resaving with unchanged text passes, while a new
            // item with RecID 0 is compared against every row whose RecID is not 0.
            recCount = Convert.ToInt32(dbAccess.ExecuteScalar("SELECT COUNT(*) FROM QualityMeasure"
                                                                    + " WHERE RecID <> " + this.RecID.ToString()
                                                                    + " AND QualityMeasure = '" + this.qualityMeasure.ToString().Replace("'", "''") + "'"));

            if (recCount > 0)
            {
                this.Error += "The Quality Measure you are adding already exists.\n";
                validated = false;
            }
			return validated;
		}

		protected override int GetObjectID()
		{
			return this.RecID;
		}

		
		public override int GetParentID()
		{
			return this.parentID;
		}
		
		public override void SetParentID(int parentID)
		{
			this.parentID = 0;
		}

		public override void Save(OleDbCommand command, DatabaseType databaseType, string userName)
		{
            // Nothing is written unless ItemChanged is set.
            if (base.ItemChanged == true)
			{
                if (base.IsNewObject())
				{
					command.CommandText =
                        "INSERT INTO QualityMeasure(QualityMeasure, Inactive) " +
						"VALUES('"
                        + this.qualityMeasure.ToString().Replace("'", "''") + "', " +
                        VELLETRA.Data.DatabaseAccess.FormatBool(this.inactive, databaseType) + ")";

					command.ExecuteNonQuery();
                    // Kept because CommandText is reused for the identity query and the log should
                    // show the INSERT.
                    string insertText = command.CommandText;

                    // Reads the new row's ID on the same command, right after the insert.
                    command.CommandText = "SELECT @@IDENTITY";
					this.recID = Convert.ToInt32 (command.ExecuteScalar());
					Activity.LogDatabaseActivity (Activity.ActivityType.Database.DatabaseInsert, command, insertText);
				}
				else
				{
					command.CommandText = 
                        "UPDATE QualityMeasure SET " +
                        " QualityMeasure = '" + this.qualityMeasure.ToString().Replace("'", "''") + 
						"', Inactive = " + VELLETRA.Data.DatabaseAccess.FormatBool (this.inactive, databaseType) + 
						" WHERE RecID = " + this.recID;

					command.ExecuteNonQuery();
					Activity.LogDatabaseActivity (Activity.ActivityType.Database.DatabaseUpdate, command, command.CommandText.ToString());
				}
			}
		}

		public override void Delete (OleDbCommand command, DatabaseType databaseType, string userName)
		{
			// Only saved objects are updated, and the local inactive field is not changed by this
			// statement.
			if (!base.IsNewObject())
			{
                //we want to make this item inactive -- don't want to delete items from this table

                command.CommandText = "UPDATE QualityMeasure SET Inactive = " 
                                        + VELLETRA.Data.DatabaseAccess.FormatBool (true, databaseType)
                                        + " WHERE RecID = " + this.RecID.ToString();
				command.ExecuteNonQuery();
				Activity.LogDatabaseActivity (Activity.ActivityType.Database.DatabaseUpdate, command, command.CommandText.ToString());
			}
		}

		public override bool IsChanged()
		{
			return base.ItemChanged;
		}

		protected override void BackUpValues ()
		{
			// Takes the snapshot that the setters compare against and RestoreValues copies back.
			this.recIDOld = this.recID;
            this.qualityMeasureOld = this.qualityMeasure;
			this.inactiveOld = this.inactive;
		}

		public override void RestoreValues ()
		{
			this.recID = this.recIDOld;
            this.qualityMeasure = this.qualityMeasureOld;
			this.inactive = this.inactiveOld;
		}
		#endregion -------------- BASEITEM INTERFACE METHODS -------------------------
	}
}
