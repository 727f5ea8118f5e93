using System;
using System.Data;
using System.Data.OleDb;

using VELLETRA.Data;
using VELLETRA.Collections;
using VELLETRA.Security;

namespace VELLETRA.CDIMonitorObjects
{
	/// <summary>
	/// Business Object that represents a Quality Criteria.
	/// </summary>
	public class QualityCriteria : BaseItem
	{
		private int parentID;
		private int recID;
		private int recIDOld;

		private int qualityMeasureRecID;
		private int qualityMeasureRecIDOld;

		private string criteria = "";
		private string criteriaOld = "";

		private DateTime startDate = new DateTime(1900, 1, 1);
		private DateTime startDateOld = new DateTime(1900, 1, 1);

		private DateTime endDate = new DateTime(1900, 1, 1);
		private DateTime endDateOld = new DateTime(1900, 1, 1);

		private bool inactive;
		private bool inactiveOld;

		private string emailMessage = "";
		private string emailMessageOld = "";

		private string emailSubject = "";
		private string emailSubjectOld = "";


		/// <summary>
		/// Initializes a new instance of the <see cref="QualityCriteria"/> class.
		/// </summary>
		public QualityCriteria()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="QualityCriteria"/> class.
		/// </summary>
		public QualityCriteria(int parentID)
		{
			this.parentID = parentID;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="QualityCriteria"/> class.
		/// </summary>
		public QualityCriteria(int recID, string criteria, int qualityMeasureRecID, DateTime startDate, DateTime endDate, bool inactive, string emailMessage, string emailSubject)
		{
			this.recID = recID;
			this.criteria = criteria;
			this.qualityMeasureRecID = qualityMeasureRecID;
			this.startDate = startDate;
			this.endDate = endDate;
			this.inactive = inactive;
			this.emailMessage = emailMessage;
			this.emailSubject = emailSubject;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="QualityCriteria"/> class.
		/// </summary>
		public QualityCriteria(DatabaseAccess dbAccess)
		{
			this.dbAccess = dbAccess;
			parentID = 0;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="QualityCriteria"/> class.
		/// </summary>
		public QualityCriteria(int qualityCriteriaID, DatabaseAccess dbAccess)
		{
			this.dbAccess = dbAccess;

			recID = qualityCriteriaID;

			OleDbDataReader reader = this.dbAccess.ExecuteDataReader("SELECT [Criteria], QualityMeasureRecID, StartDate, EndDate, Inactive, EmailMessage, EmailSubject FROM QualityCriteria WHERE RecID = " + recID.ToString());

			if (reader.HasRows)
			{
				reader.Read();

				int index = 0;
				criteria = (reader[index].GetType() == typeof(DBNull)) ? "" : reader.GetString(index);
				index++;
				qualityMeasureRecID = (reader[index].GetType() == typeof(DBNull)) ? 0 : reader.GetInt32(index);
				index++;
				startDate = (reader[index].GetType() == typeof(DBNull)) ? new DateTime(1900, 1, 1) : reader.GetDateTime(index);
				index++;
				endDate = (reader[index].GetType() == typeof(DBNull)) ? new DateTime(1900, 1, 1) : reader.GetDateTime(index);
				index++;
				inactive = (reader[index].GetType() != typeof(DBNull) && reader.GetBoolean(index));
				index++;
				emailMessage = (reader[index].GetType() == typeof(DBNull)) ? "" : reader.GetString(index);
				index++;
				emailSubject = (reader[index].GetType() == typeof(DBNull)) ? "" : reader.GetString(index);
				index++;
			}
			reader.Close();
		}
		#region Properties
		/// <summary>
		/// Gets the RecID of this instance
		/// </summary>
		public int RecID {get {return recID;}}

		/// <summary>
		/// Gets or sets the Criteria.
		/// </summary>
		public string Criteria 
		{
			get {return criteria;}
			set
			{
				criteria = value;
				if (criteria != criteriaOld)
				{
					ItemChanged = true;
				}
			}
		}
		/// <summary>
		/// Gets or sets the QualityMeasureRecID.
		/// </summary>
		public int QualityMeasureRecID 
		{
			get {return qualityMeasureRecID;}
			set 
			{
				qualityMeasureRecID = value;
				if (qualityMeasureRecID != qualityMeasureRecIDOld)
				{
					ItemChanged = true;
				}
			}
		}
		/// <summary>
		/// Gets or sets the StartDate.
		/// </summary>
		public DateTime StartDate
		{
			get {return startDate;}
			set 
			{
				startDate = value;
				if (startDate != startDateOld)
				{
					ItemChanged = true;
				}
			}
		}
		/// <summary>
		/// Gets or sets the EndDate.
		/// </summary>
		public DateTime EndDate
		{
			get {return endDate;}
			set 
			{
				endDate = value;
				if (endDate != endDateOld)
				{
					ItemChanged = true;
				}
			}
		}		
		/// <summary>
		/// Gets or sets the Inactive flag.
		/// </summary>
		public bool Inactive
		{
			get {return inactive;}
			set 
			{
				inactive = value;
				if (inactive != inactiveOld)
				{
					ItemChanged = true;
				}
			}
		}				
		/// <summary>
		/// Gets or sets the Email Message.
		/// </summary>
		public string EmailMessage 
		{
			get {return emailMessage;}
			set 
			{
				emailMessage = value;
				if (emailMessage != emailMessageOld)
				{
					ItemChanged = true;
				}
			}
		}
		/// <summary>
		/// Gets or sets the Email Subject.
		/// </summary>
		public string EmailSubject 
		{
			get {return emailSubject;}
			set 
			{
				emailSubject = value;
				if (emailSubject != emailSubjectOld)
				{
					ItemChanged = true;
				}
			}
		}
		#endregion

		/// <summary>
		/// Validates the current state of a Quality Criteria.
		/// </summary>
		/// <returns>True if state of object is valid else false.</returns>
		/// <seealso cref="BaseItem.Validate"/>
		public override bool Validate()
		{
			bool valid = true;
			Error = "";

			if (criteria == "")
			{
				Error += "Please enter a Quality Criteria.\n";
				valid = false;
			}
			if (qualityMeasureRecID == 0)
			{
				Error += "Please select a Quality Measure.\n";
				valid = false;
			}
			string count = dbAccess.ExecuteScalar(string.Format("select count(*) from QualityCriteria where [Criteria] = '{0}' and QualityMeasureRecID = {1} and RecID <> {2}", criteria.Replace("'", "''"), qualityMeasureRecID, recID));
			if (count != "0")
			{
				Error += "A Quality Criteria for this Quality Measure already exists.\n";
				valid = false;
			}
			if (startDate < new DateTime(2009, 1, 1) || startDate > new DateTime(2050, 1, 1))
			{
				Error += "Please enter a Start Date between 1/1/2009 and 1/1/2050\n";
				valid = false;
			}
			if (endDate < new DateTime(2009, 1, 1) || endDate > new DateTime(2050, 1, 1))
			{
				Error += "Please enter an End Date between 1/1/2009 and 1/1/2050.\n";
				valid = false;
			}
			if (endDate < startDate)
			{
				Error += "Please enter an End Date greater or equal to the Start Date.\n";
				valid = false;
			}
			
			return valid;
		}

		/// <summary>
		/// Gets the ID of this instance.
		/// This is the RecID property.
		/// </summary>
		/// <returns>The RecID</returns>
		protected override int GetObjectID()
		{
			return recID;
		}

		/// <summary>
		/// Gets the ID of the collection that this instance belongs to.
		/// </summary>
		/// <returns>The ID of the Collection that this item belongs to.</returns>
		public override int GetParentID()
		{
			return parentID;
		}

		/// <summary>
		/// Sets the parent ID of this instance.
		/// </summary>
		/// <param name="parentID">The value to set the Parent ID to.</param>
		public override void SetParentID(int parentID)
		{
			this.parentID = parentID;
		}

		/// <summary>
		/// Saves a QualityCriteria muliple times within one DataBaseTransaction.
		/// </summary>
		/// <param name="command">The open transaction.</param>
		/// <param name="databaseType">The database type the transaction is to be saved in.</param>
		/// <param name="userName">The user currently saving the transaction.</param>
		public override void Save(OleDbCommand command, DatabaseType databaseType, string userName)
		{
			if (ItemChanged)
			{
				if (IsNewObject())
				{
					command.CommandText = String.Format("INSERT INTO QualityCriteria([Criteria], QualityMeasureRecID, StartDate, EndDate, Inactive, EmailMessage, EmailSubject) VALUES('{0}', {1}, {2}, {3}, {4}, '{5}', '{6}')", criteria.ToString().Replace("'", "''"), qualityMeasureRecID.ToString(), DatabaseAccess.FormatDate(startDate, databaseType), DatabaseAccess.FormatDate(endDate, databaseType), DatabaseAccess.FormatBool(inactive, databaseType), emailMessage.Replace("'", "''"), emailSubject.Replace("'", "''"));
					command.ExecuteNonQuery();
					string insertText = command.CommandText;

					// get the inserted record's ID
					command.CommandText = "SELECT @@IDENTITY";
					recID = Convert.ToInt32(command.ExecuteScalar());

					Activity.LogDatabaseActivity(Activity.ActivityType.Database.DatabaseInsert, command, insertText);
				}
				//Performs Update
				else
				{
					command.CommandText = String.Format("UPDATE QualityCriteria SET  [Criteria] = '{0}', QualityMeasureRecID = {1}, StartDate = {2}, EndDate = {3}, Inactive = {4}, EmailMessage = '{5}', EmailSubject = '{6}' WHERE RecID = {7}", criteria.ToString().Replace("'", "''"), qualityMeasureRecID.ToString(), DatabaseAccess.FormatDate(startDate, databaseType), DatabaseAccess.FormatDate(endDate, databaseType), DatabaseAccess.FormatBool(inactive, databaseType), emailMessage.Replace("'", "''"), emailSubject.Replace("'", "''"), recID.ToString());
					command.ExecuteNonQuery();

					Activity.LogDatabaseActivity(Activity.ActivityType.Database.DatabaseUpdate, command, command.CommandText.ToString());
				}
			}
		}

		/// <summary>
		/// Marks a QualityCriteria as inactive.
		/// </summary>
		/// <param name="command">
		/// <see cref="Save(OleDbCommand, DatabaseType, string)"/>
		/// </param>
		public override void Delete(OleDbCommand command, DatabaseType databaseType, string userName)
		{
			if (!IsNewObject())
			{
				command.CommandText = "UPDATE QualityCriteria SET Inactive = " + DatabaseAccess.FormatBool(true, databaseType) + " WHERE RecID = " + recID.ToString();
				command.ExecuteNonQuery();

				Activity.LogDatabaseActivity(Activity.ActivityType.Database.DatabaseUpdate, command, command.CommandText.ToString());
			}
		}

		/// <summary>
		/// Indicates whether changes have been made to this instance.
		/// </summary>
		/// <returns>True if the instance has changed else false.</returns>
		public override bool IsChanged()
		{
			return ItemChanged;
		}

		/// <summary>
		/// Sets the Old values to the current values.
		/// </summary>
		protected override void BackUpValues()
		{
			// IDs
			recIDOld = recID;
			criteriaOld = criteria;
			qualityMeasureRecIDOld = qualityMeasureRecID;
			startDateOld = startDate;
			endDateOld = endDate;
			inactiveOld = inactive;
			emailMessageOld = emailMessage;
			emailSubjectOld = emailSubject;
		}

		/// <summary>
		/// Sets the current values to the Old values.
		/// </summary>
		public override void RestoreValues()
		{
			// IDs
			recID = recIDOld;

			qualityMeasureRecID = qualityMeasureRecIDOld;
			criteria = criteriaOld;
			startDate = startDateOld;
			endDate = endDateOld;
			inactive = inactiveOld;
			emailMessage = emailMessageOld;
			emailSubject = emailSubjectOld;
		}
	}
}
