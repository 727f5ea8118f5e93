/*
 * Keeps quality query and follow-up review records of a CDI record in memory, reads them from the
 * database and writes them back as SQL. Each item keeps its values in fields with an "Old" twin;
 * BackUpValues copies the current values into the twins, the setters compare against them to raise
 * ItemChanged, and RestoreValues copies them back. Save inserts or updates only when ItemChanged
 * is set, and an insert takes the new RecID from @@IDENTITY. Reviewer names, physician names and
 * criteria texts are looked up through the shared DatabaseAccess, which each lookup closes again.
 * QualityFollowUpReviews loads every review of one CDI record into a list that only accepts
 * QualityFollowUpReview items.
 */
using System;
using System.Data;
using System.Data.OleDb;
using VELLETRA.Data;
using VELLETRA.Collections;

namespace VELLETRA.CDIMonitorObjects
{
	public class QualityQuery : BaseItem
	{
		private int recID = 0;
		private int recIDOld = 0;
		private int cDIRecID = 0;
		private int cDIRecIDOld = 0;
		/// <summary>
		/// The query date defaults to today at midnight; the date fields below use 1 Jan 1900 to
		/// mean no date, and Validate relies on that value.
		/// </summary>
		private DateTime queryDate = new DateTime(DateTime.Now.Year,DateTime.Now.Month,DateTime.Now.Day);
		private DateTime queryDateOld = new DateTime(DateTime.Now.Year,DateTime.Now.Month,DateTime.Now.Day);
		private int qualityReviewerRecID = 0;
		private int qualityReviewerRecIDOld = 0;
		private bool concurrentQueryIndicator = true;
		private bool concurrentQueryIndicatorOld = true;
		private string qualityReviewerName = "";
		private string qualityReviewerNameOld = "";
		private int physicianRecID = 0;
		private int physicianRecIDOld = 0;
		private string physicianText = "";
		private string physicianTextOld = "";
		private int qualityCriteriaRecID = 0;
		private int qualityCriteriaRecIDOld = 0;
		private string qualityCriteriaText = "";
		private string qualityCriteriaTextOld = "";
		private bool qualityCriteriaNotMetIndicator = false;
		private bool qualityCriteriaNotMetIndicatorOld = false;
		private string note = "";
		private string noteOld = "";
		/// <summary>
		/// A new query starts as "Awaiting", which Validate treats as a response with no date.
		/// </summary>
		private string response = "Awaiting";
		private string responseOld = "Awaiting";
		private DateTime responseDate = new DateTime(1900, 1, 1);
		private DateTime responseDateOld = new DateTime(1900, 1, 1);
		private DateTime emailDate = new DateTime(1900, 1, 1);
		private DateTime emailDateOld = new DateTime(1900, 1, 1);
		private string sentEmailMessage = "";
		private string sentEmailMessageOld = "";

		public QualityQuery()
		{
		}

		public QualityQuery(int cDIRecID)
		{
			this.cDIRecID = cDIRecID;
		}

		/// <summary>
		/// Fields are set directly, not through the setters, so no lookups run here; SetQueryIssuer
		/// then loads the reviewer name and sets ItemChanged.
		/// </summary>
		public QualityQuery(DatabaseAccess dbAccess, int recID, int cDIRecID, DateTime queryDate, int qualityReviewerRecID,
				bool concurrentQueryIndicator, int physicianRecID, int qualityCriteriaRecID, bool criteriaNotMetIndicator, string note, string response, DateTime responseDate, DateTime emailDate, string sentEmailMessage)
		{
			this.dbAccess = dbAccess;
			this.recID = recID;
			this.cDIRecID = cDIRecID;
			this.queryDate = queryDate;
			this.qualityReviewerRecID = qualityReviewerRecID;
			this.concurrentQueryIndicator = concurrentQueryIndicator;
			this.physicianRecID = physicianRecID;
			this.qualityCriteriaRecID = qualityCriteriaRecID;
			this.qualityCriteriaNotMetIndicator = criteriaNotMetIndicator;
			this.note = note;
			this.response = response;
			this.responseDate = responseDate;
			this.emailDate = emailDate;
			this.sentEmailMessage = sentEmailMessage;

			this.SetQueryIssuer(this.qualityReviewerRecID, this.concurrentQueryIndicator);
		}

		public QualityQuery(DatabaseAccess dbAccess, int cDIRecID)
		{
			this.dbAccess = dbAccess;
			this.cDIRecID = cDIRecID;
		}

		/// <summary>
		/// Loads one query by RecID. With no matching row, every field but recID keeps its default,
		/// and SetQueryIssuer still runs with reviewer 0.
		/// </summary>
		public QualityQuery(int cDIQueryID, DatabaseAccess dbAccess)
		{
			this.dbAccess = dbAccess;

			recID = cDIQueryID;

			OleDbDataReader dr = this.dbAccess.ExecuteDataReader("SELECT CDIRecID, QueryDate, QualityReviewerRecID, "
				+ "ConcurrentQueryIndicator, PhysicianRecID, QualityCriteriaRecID, CriteriaNotMetIndicator, [Note], "
				+ "[Response], ResponseDate, EmailDate, SentEmailMessage FROM QualityQuery WHERE RecID = " + this.recID.ToString());

			if(dr.HasRows == true) 
			{
				dr.Read();
				int colPos = 0;
				// colPos follows the order of the SELECT list, so a column added to or moved in
				// the query must be moved here too; each DBNull becomes 0, false, "" or 1 Jan
				// 1900.
				this.cDIRecID = dr[colPos].GetType() == typeof(System.DBNull) ? 0 : dr.GetInt32(colPos);
				colPos++;
				this.queryDate = dr[colPos].GetType() == typeof(System.DBNull) ? new DateTime(1900, 1, 1) : dr.GetDateTime(colPos);
				colPos++;
				this.qualityReviewerRecID = dr[colPos].GetType() == typeof(System.DBNull) ? 0 : dr.GetInt32(colPos);
				colPos++;
				this.concurrentQueryIndicator = dr[colPos].GetType() == typeof(System.DBNull) ? false : dr.GetBoolean(colPos);
				colPos++;
				this.physicianRecID = dr[colPos].GetType() == typeof(System.DBNull) ? 0 : dr.GetInt32(colPos);
				colPos++;
				this.qualityCriteriaRecID = dr[colPos].GetType() == typeof(System.DBNull) ? 0 : dr.GetInt32(colPos);
				colPos++;
				this.qualityCriteriaNotMetIndicator = dr[colPos].GetType() == typeof(System.DBNull) ? false : dr.GetBoolean(colPos);
				colPos++;
				this.note = dr[colPos].GetType() == typeof(System.DBNull) ? "" : dr.GetString(colPos);
				colPos++;
				// A NULL response becomes "", which Validate rejects, not the "Awaiting" default
				// of a new query.
				this.response = dr[colPos].GetType() == typeof(System.DBNull) ? ""  : dr.GetString(colPos);
				colPos++;
				this.responseDate = dr[colPos].GetType() == typeof(System.DBNull) ? new DateTime(1900, 1, 1) : dr.GetDateTime(colPos);
				colPos++;
				this.emailDate = dr[colPos].GetType() == typeof(System.DBNull) ? new DateTime(1900, 1, 1) : dr.GetDateTime(colPos);
				colPos++;
				this.sentEmailMessage = dr[colPos].GetType() == typeof(System.DBNull) ? "" : dr.GetString(colPos);
				colPos++;
			}
		
			dr.Close();
			this.SetQueryIssuer(this.qualityReviewerRecID, this.concurrentQueryIndicator);
		}

		public int RecID
		{
			get { return recID; }
		}

		public int CDIRecID
		{
			get { return cDIRecID; }
			set
			{
				cDIRecID = value;
				if(cDIRecID != cDIRecIDOld)
					ItemChanged = true;
			}
		}

		public DateTime QueryDate
		{
			get { return queryDate; }
			set
			{
				queryDate = value;
				if(queryDate != queryDateOld)
					ItemChanged = true;
			}
		}

		public int PhysicianRecID
		{
			get { return physicianRecID; }
			set
			{
				physicianRecID = value;
				if(physicianRecID != physicianRecIDOld)
				{
					ItemChanged = true;
					// The name is looked up again whenever the RecID changes, so physicianText
					// stays in step with physicianRecID.
					this.physicianText = this.dbAccess.ExecuteScalar("SELECT [LastName] FROM Physician WHERE RecID = " + this.physicianRecID);
					this.dbAccess.CloseConnection();
				}
			}
		}

		public string PhysicianText
		{
			get 
			{
				// Lazy load: a name is fetched only when a physician is set and no name is cached
				// yet.
				if(physicianRecID > 0 && physicianText == "")
				{
					physicianText = this.dbAccess.ExecuteScalar("SELECT LastName FROM Physician WHERE RecID = " + this.physicianRecID);
					this.dbAccess.CloseConnection();
				}
					
				return physicianText; 
			}
			set
			{
				physicianText = value;
				if(physicianText != physicianTextOld)
				{
					ItemChanged = true;
					// Looks the physician up by last name. With several physicians sharing a last
					// name, the RecID depends on which row the database returns first. With no
					// match, the RecID is 0.
					string physicianRecIDText = this.dbAccess.ExecuteScalar("SELECT RecID FROM Physician WHERE [LastName] = " + "'" + (this.physicianText == null ? "" : this.physicianText.Replace("'", "''")) + "'");
					this.physicianRecID = (physicianRecIDText == "") ? 0 : Convert.ToInt32(physicianRecIDText);
					this.dbAccess.CloseConnection();
				}
			}
		}

		public int QualityCriteriaRecID
		{
			get { return qualityCriteriaRecID; }
			set
			{
				qualityCriteriaRecID = value;
				if(qualityCriteriaRecID != qualityCriteriaRecIDOld)
				{
					ItemChanged = true;
					// The text is the measure and the criteria joined by a dash, for example
					// measure "M1" and criteria "2" give "M1-2"; the QueryText setter looks the
					// RecID up by this same form.
					this.qualityCriteriaText = this.dbAccess.ExecuteScalar("SELECT QualityMeasure.QualityMeasure + '-' + Criteria FROM QualityCriteria inner join QualityMeasure on QualityCriteria.QualityMeasureRecID = QualityMeasure.RecID WHERE QualityCriteria.RecID = " + this.qualityCriteriaRecID);
					this.dbAccess.CloseConnection();
				}
			}
		}

		public string QueryText
		{
			get 
			{
				if(qualityCriteriaRecID > 0 && qualityCriteriaText == "")
				{
					qualityCriteriaText = this.dbAccess.ExecuteScalar("SELECT QualityMeasure.QualityMeasure + '-' + Criteria FROM QualityCriteria inner join QualityMeasure on QualityCriteria.QualityMeasureRecID = QualityMeasure.RecID WHERE QualityCriteria.RecID = " + this.qualityCriteriaRecID);
					this.dbAccess.CloseConnection();
				}
					
				return qualityCriteriaText; 
			}
			set
			{
				this.qualityCriteriaText = value;
				if(this.qualityCriteriaText != qualityCriteriaTextOld)
				{
					ItemChanged = true;
					// The reverse lookup matches the whole "measure-criteria" text; with no match
					// the RecID becomes 0, which Validate reports.
					string qualityCriteriaRecIDText = this.dbAccess.ExecuteScalar("SELECT QualityCriteria.RecID FROM QualityCriteria inner join QualityMeasure on QualityCriteria.QualityMeasureRecID = QualityMeasure.RecID WHERE (QualityMeasure + '-' + [Criteria]) = '" + (this.qualityCriteriaText == null ? "" : this.qualityCriteriaText.Replace("'", "''")) + "'");
					this.qualityCriteriaRecID = (qualityCriteriaRecIDText == "") ? 0 : Convert.ToInt32(qualityCriteriaRecIDText);
				}
			}
		}


		public bool QualityCriteriaNotMetIndicator
		{
			get { return qualityCriteriaNotMetIndicator; }
			set
			{
				qualityCriteriaNotMetIndicator = value;
				if(qualityCriteriaNotMetIndicator != qualityCriteriaNotMetIndicatorOld)
					ItemChanged = true;
			}
		}

		public string Note
		{
			get { return note; }
			set
			{
				note = value;
				if(note != noteOld)
					ItemChanged = true;
			}
		}

		public string Response
		{
			get { return response; }
			set
			{
				this.response = value;
				if(this.response != responseOld)
					ItemChanged = true;
			}
		}

		public DateTime ResponseDate
		{
			get { return responseDate; }
			set
			{
				this.responseDate = value;
				if(this.responseDate != responseDateOld)
					ItemChanged = true;
			}
		}

		public DateTime EmailDate
		{
			get { return emailDate; }
			set
			{
				this.emailDate = value;
				if(this.emailDate != emailDateOld)
					ItemChanged = true;
			}
		}

		public string SentEmailMessage
		{
			get { return sentEmailMessage; }
			set
			{
				this.sentEmailMessage = value;
				if(this.sentEmailMessage != sentEmailMessageOld)
					ItemChanged = true;
			}
		}

		public int QualityReviewerRecID
		{
			get { return qualityReviewerRecID; }
		}

		public string QueriedByName
		{
			get { return qualityReviewerName; }
		}

		/// <summary>
		/// Derived from concurrentQueryIndicator: true gives "Concurrent", false gives
		/// "Retrospective".
		/// </summary>
		public string QueryType
		{
			get { 
				string type = "";
				if(this.concurrentQueryIndicator)
					type = "Concurrent";
				else
					type = "Retrospective";
				return type; 
			}
		}

		public bool ConcurrentQueryIndicator
		{
			get { return concurrentQueryIndicator; }
			set
			{
				concurrentQueryIndicator = value;
				if(concurrentQueryIndicator != concurrentQueryIndicatorOld)
					ItemChanged = true;
			}
		}
		public string Icon
		{		get {
				return "";
			}		}

		/// <summary>
		/// Every check runs, so Error collects all problems at once, one per line, and the result
		/// is false if any check failed.
		/// </summary>
		public override bool Validate()
		{
			bool isValid = true;
			Error = "";
            
			if(this.queryDate == new DateTime(1900, 1, 1))
			{
				Error += "Please enter a Query Date.\n";
				isValid = false;
			}
			if(this.qualityReviewerRecID == 0)
			{
				Error += "Please select a Quality Reviewer.\n";
				isValid = false;
			}
			if(this.physicianRecID == 0)
			{
				Error += "Please select a Physician.\n";
				isValid = false;
			}
			if(this.qualityCriteriaRecID == 0)
			{
				Error += "Please select a Quality Criteria.\n";
				isValid = false;
			}
			if(this.response == "")
			{
				Error += "Please select a Query Response.\n";
				isValid = false;
			}

			// Rules on the response pair: "Awaiting" or "No Response" must keep the 1900 date, and
			// any other response needs a date on or after the query date and no later than now.
			// For example "Agree" with the 1900 date fails with the request for a Response Date.
			if(this.responseDate > DateTime.Now)
			{
				Error += "Please enter a Response Date less than or equal to today.\n";
				isValid = false;
			}
			if(responseDate > new DateTime(1900, 1, 1) && this.responseDate < this.queryDate)
			{
				Error += "Please enter a Response Date that is greater than or equal to the Query Date.\n";
				isValid = false;
			}
			if(this.response == "Awaiting" || this.response == "No Response")
			{
				if(this.responseDate != new DateTime(1900, 1, 1))
				{
					Error += "Please enter an 'Agree' or 'Disagree' Response if a Response Date is entered.\n";
					isValid = false;
				}
			}
			if(this.response != "Awaiting" && this.response != "No Response" && this.responseDate == new DateTime(1900, 1, 1))
			{
				Error += "Please enter a Response Date if a Response is entered.\n";
				isValid = false;
			}

			return isValid;
		}

		protected override int GetObjectID()
		{
			return recID;
		}

		public override int GetParentID()
		{
			return cDIRecID;
		}

		public override void SetParentID(int parentID)
		{
			// Goes through the CDIRecID setter, so a different parent marks the item changed.
			CDIRecID = parentID;
		}

		/// <summary>
		/// Nothing is written unless ItemChanged is set; IsNewObject from the base class picks the
		/// INSERT or the UPDATE, and the update targets the row by recID.
		/// </summary>
		public override void Save(OleDbCommand command, DatabaseType databaseType, string userName)
		{
			if(ItemChanged)
			{
				if(IsNewObject())
				{
					// Text values have each single quote doubled so they fit inside the quoted SQL
					// literals; dates and booleans are formatted by dbAccess for the database in
					// use.
					command.CommandText = String.Format( "INSERT INTO QualityQuery(CDIRecID, QueryDate, QualityReviewerRecID, ConcurrentQueryIndicator, PhysicianRecID, " +
							"QualityCriteriaRecID, CriteriaNotMetIndicator, Note, Response, ResponseDate, EmailDate, SentEmailMessage) VALUES({0}, {1}, {2}, {3}, {4}, {5}, {6}, '{7}', '{8}', {9}, {10}, '{11}')", 
							this.cDIRecID.ToString(), this.dbAccess.FormatDate(this.queryDate), this.qualityReviewerRecID.ToString(), this.dbAccess.FormatBool(this.concurrentQueryIndicator),
							this.physicianRecID.ToString(), this.qualityCriteriaRecID.ToString(), this.dbAccess.FormatBool(this.qualityCriteriaNotMetIndicator), this.note.Replace("'", "''"),
							this.response.Replace("'", "''"), this.dbAccess.FormatDate(this.responseDate), this.dbAccess.FormatDate(this.emailDate), this.sentEmailMessage.Replace("'", "''"));
					
					command.ExecuteNonQuery();
					string insertText = command.CommandText;

					// The new RecID is the identity generated by this insert on this connection,
					// and it becomes this object's identity for later updates and deletes.
					command.CommandText = "SELECT @@IDENTITY";
					recID = Convert.ToInt32(command.ExecuteScalar());
					Activity.LogDatabaseActivity(Activity.ActivityType.Database.DatabaseInsert, command, insertText);
				}
				else
				{
					command.CommandText = String.Format( "UPDATE QualityQuery SET CDIRecID = {0}, QueryDate = {1}, QualityReviewerRecID = {2}, " +
							"ConcurrentQueryIndicator = {3}, PhysicianRecID = {4}, QualityCriteriaRecID = {5}, CriteriaNotMetIndicator = {6}, " +
							"Note = '{7}', Response = '{8}', ResponseDate = {9}, EmailDate = {10}, SentEmailMessage = '{11}' WHERE RecID = {12}", 
							this.cDIRecID.ToString(), this.dbAccess.FormatDate(this.queryDate), this.qualityReviewerRecID.ToString(), this.dbAccess.FormatBool(this.concurrentQueryIndicator),
							this.physicianRecID.ToString(), this.qualityCriteriaRecID.ToString(), this.dbAccess.FormatBool(this.qualityCriteriaNotMetIndicator), this.note.Replace("'", "''"),
							this.response.Replace("'", "''"), this.dbAccess.FormatDate(this.responseDate), this.dbAccess.FormatDate(this.emailDate), 
							this.sentEmailMessage.Replace("'", "''"), this.recID.ToString());

					command.ExecuteNonQuery();
					Activity.LogDatabaseActivity(Activity.ActivityType.Database.DatabaseUpdate, command, command.CommandText.ToString());
				}
			}
		}

		public override void Delete(OleDbCommand command, DatabaseType databaseType, string userName)
		{
			// An item never saved has no row, so deleting it writes nothing.
			if(!IsNewObject())
			{
				command.CommandText = "DELETE FROM QualityQuery WHERE RecID = " + recID.ToString();

				command.ExecuteNonQuery();
				Activity.LogDatabaseActivity(Activity.ActivityType.Database.DatabaseDelete, command, command.CommandText.ToString());
			}
		}
		
		/// <summary>
		/// Sets the reviewer and the concurrent flag together, loads the reviewer name, and always
		/// sets ItemChanged, even when the values are unchanged.
		/// </summary>
		public void SetQueryIssuer(int qualityReviewerRecID, bool concurrentQueryIndicator)
		{
			this.qualityReviewerRecID = qualityReviewerRecID;
			QualityReviewer qr = new QualityReviewer(this.qualityReviewerRecID, this.dbAccess);
			this.qualityReviewerName = qr.Name;
			this.concurrentQueryIndicator = concurrentQueryIndicator;

			ItemChanged = true;
		}

		public override bool IsChanged()
		{
			return ItemChanged;
		}

		/// <summary>
		/// Called by the base class to take the snapshot the setters compare against; values equal
		/// to this snapshot do not set ItemChanged, but setting a value back does not clear it.
		/// </summary>
		protected override void BackUpValues()
		{
			recIDOld = recID;
			cDIRecIDOld = cDIRecID;
			queryDateOld = queryDate;
			qualityReviewerRecIDOld = qualityReviewerRecID;
			qualityReviewerNameOld = qualityReviewerName;
			concurrentQueryIndicatorOld = concurrentQueryIndicator;
			physicianRecIDOld = physicianRecID;
			physicianTextOld = physicianText;
			qualityCriteriaRecIDOld = qualityCriteriaRecID;
			qualityCriteriaTextOld = qualityCriteriaText;
			qualityCriteriaNotMetIndicatorOld = qualityCriteriaNotMetIndicator;
			noteOld = note;
			responseOld = response;
			responseDateOld = responseDate;
			emailDateOld = emailDate;
			sentEmailMessageOld = sentEmailMessage;
		}

		public override void RestoreValues()
		{
			recID = recIDOld;
			cDIRecID = cDIRecIDOld;
			queryDate = queryDateOld;
			qualityReviewerRecID = qualityReviewerRecIDOld;
			qualityReviewerName = qualityReviewerNameOld;
			concurrentQueryIndicator = concurrentQueryIndicatorOld;
			physicianRecID = physicianRecIDOld;
			physicianText = physicianTextOld;
			qualityCriteriaRecID = qualityCriteriaRecIDOld;
			qualityCriteriaText = qualityCriteriaTextOld;
			qualityCriteriaNotMetIndicator = qualityCriteriaNotMetIndicatorOld;
			note = noteOld;
			response = responseOld;
			responseDate = responseDateOld;
			emailDate = emailDateOld;
			sentEmailMessage = sentEmailMessageOld;
		}

	}

	/// <summary>
	/// Holds the follow-up reviews of one CDI record; parentID is that CDIRecID.
	/// </summary>
	public class QualityFollowUpReviews : BaseList
	{
		private int parentID = 0;

		public QualityFollowUpReviews(int cDIRecID)
		{
			this.parentID = cDIRecID;
		}

		public QualityFollowUpReviews(DatabaseAccess dbAccess, int cDIRecID)
		{
			this.dbAccess = dbAccess;
			this.parentID = cDIRecID;

			// A DataSet is used instead of a reader so the connection can be closed after the
			// loop, while each item's own reviewer lookup also uses dbAccess.
			DataSet ds = dbAccess.ExecuteDataSet("SELECT RecID, QualityReviewerRecID, ReviewDate, ConcurrentReviewIndicator FROM " +
				"QualityFollowUpReviews WHERE CDIRecID = " + cDIRecID);

			int col;
			int recID;
			int qualityReviewerRecID;
			DateTime reviewDate;
			bool concurrentReviewIndicator;
			QualityFollowUpReview qualityFollowUpReview;

			foreach(DataRow dr in ds.Tables[0].Rows)
			{
				col = 0;
				recID = Convert.ToInt32(dr[col].ToString());
				col++;
				// Each value is read as text: DBNull gives "", which maps to 0, 1 Jan 1900, or
				// true for the concurrent flag; for example "False" gives false while NULL gives
				// true.
				qualityReviewerRecID = dr[col].ToString() == "" ? 0 : Convert.ToInt32(dr[col].ToString());
				col++;
				reviewDate = dr[col].ToString() == "" ? new DateTime(1900, 1, 1) : Convert.ToDateTime(dr[col].ToString());
				col++;
				concurrentReviewIndicator = dr[col].ToString() == "" || Convert.ToBoolean(dr[col].ToString());
				col++;

				qualityFollowUpReview = new QualityFollowUpReview(dbAccess, recID, this.parentID, qualityReviewerRecID, 
					reviewDate, concurrentReviewIndicator);
				base.Add(qualityFollowUpReview);
			}
		
			dbAccess.CloseConnection();
		}

		protected override int GetParentID()
		{
			return parentID;
		}

		public override object GetNewItem()
		{
			return new QualityFollowUpReview();
		}

		/// <summary>
		/// A wrong type throws instead of returning false, so callers see the exception.
		/// </summary>
		protected override bool IsValidType(object reqObject)
		{
			if(reqObject.GetType() != typeof(QualityFollowUpReview))
				throw new Exception("QualityFollowUpReviews only accepts QualityFollowUpReview objects.");

			return true;
		}

		public QualityFollowUpReview this[int index]
		{
			get { return (QualityFollowUpReview)base.List[index]; }
		}

	}

	public class QualityFollowUpReview : BaseItem
	{
		private int recID = 0;
		private int recIDOld = 0;
		private int cDIRecID = 0;
		private int cDIRecIDOld = 0;
		private int qualityReviewerRecID = 0;
		private int qualityReviewerRecIDOld = 0;
		/// <summary>
		/// Review date defaults to the 1900 sentinel, which Validate rejects until a date is set.
		/// </summary>
		private DateTime reviewDate = new DateTime(1900, 1, 1);
		private DateTime reviewDateOld = new DateTime(1900, 1, 1);
		private bool concurrentReviewIndicator = true;
		private bool concurrentReviewIndicatorOld = true;
		private string reviewerName = "";
		private string reviewerNameOld = "";
		private string reviewType = "";
		private string reviewTypeOld = "";

		public QualityFollowUpReview()
		{
		}

		public QualityFollowUpReview(int cDIRecID)
		{
			this.cDIRecID = cDIRecID;
		}

		/// <summary>
		/// Fields are set directly, then SetReviewerAndType loads the name, derives the type text
		/// and sets ItemChanged.
		/// </summary>
		public QualityFollowUpReview(DatabaseAccess dbAccess, int recID, int cdiRecID, int qualityReviewerRecID,
				DateTime reviewDate, bool concurrentReviewIndicator)
		{
			this.dbAccess = dbAccess;
			this.recID = recID;
			this.cDIRecID = cdiRecID;
			this.qualityReviewerRecID = qualityReviewerRecID;
			this.reviewDate = reviewDate;
			this.concurrentReviewIndicator = concurrentReviewIndicator;

			this.SetReviewerAndType(this.qualityReviewerRecID, this.concurrentReviewIndicator);
		}

		public QualityFollowUpReview(DatabaseAccess dbAccess, int cDIRecID)
		{
			this.dbAccess = dbAccess;
			this.cDIRecID = cDIRecID;
		}

		public QualityFollowUpReview(int qualityFollowUpRecID, DatabaseAccess dbAccess)
		{
			this.dbAccess = dbAccess;

			recID = qualityFollowUpRecID;

			OleDbDataReader dr = this.dbAccess.ExecuteDataReader("SELECT CDIRecID, QualityReviewerRecID, ReviewDate, ConcurrentReviewIndicator "
				+ "FROM QualityFollowUpReviews WHERE RecID = " + this.recID.ToString() + " ORDER BY RecID");

			if(dr.HasRows == true) 
			{
				dr.Read();
				int colPos = 0;
				this.cDIRecID = dr[colPos].GetType() == typeof(System.DBNull) ? 0 : dr.GetInt32(colPos);
				colPos++;
				this.qualityReviewerRecID = dr[colPos].GetType() == typeof(System.DBNull) ? 0 : dr.GetInt32(colPos);
				colPos++;
				this.reviewDate = dr[colPos].GetType() == typeof(System.DBNull) ? new DateTime(1900, 1, 1) : dr.GetDateTime(colPos);
				colPos++;
				// A NULL concurrent flag reads as true here, matching the list loader and the
				// field default.
				this.concurrentReviewIndicator = dr[colPos].GetType() == typeof(System.DBNull) ?  true : dr.GetBoolean(colPos);
				colPos++;
			}
		
			dr.Close();
			this.SetReviewerAndType(this.qualityReviewerRecID, this.concurrentReviewIndicator);
		}

		public int RecID
		{
			get { return recID; }
		}

		public int CDIRecID
		{
			get { return cDIRecID; }
			set
			{
				cDIRecID = value;
				if(cDIRecID != cDIRecIDOld)
					ItemChanged = true;
			}
		}

		public DateTime ReviewDate
		{
			get { return reviewDate; }
			set
			{
				reviewDate = value;
				if(reviewDate != reviewDateOld)
					ItemChanged = true;
			}
		}

		public string ReviewerName
		{
			get { return reviewerName; }
		}

		public string ReviewType
		{
			get { return reviewType; }
		}

		public int QualityReviewerRecID
		{
			get { return qualityReviewerRecID; }
		}

		public bool ConcurrentReviewIndicator
		{
			get { return concurrentReviewIndicator; }
			set
			{
				concurrentReviewIndicator = value;
				if(concurrentReviewIndicator != concurrentReviewIndicatorOld)
					ItemChanged = true;
			}
		}

		/// <summary>
		/// All three checks run and their messages are appended to Error; any failed check makes
		/// the result false.
		/// </summary>
		public override bool Validate()
		{
			bool isValid = true;
			Error = "";
            
			if(this.cDIRecID == 0)
			{
				Error += "Please indicate encounter record reviewed.";
				isValid = false;
			}
			if(this.qualityReviewerRecID == 0)
			{
				Error += "Please indicate the Quality Reviewer that performed this review.";
				isValid = false;
			}
			if(this.reviewDate == new DateTime(1900, 1, 1))
			{
				Error += "Please indicate the review date.";
				isValid = false;
			}

			return isValid;
		}

		protected override int GetObjectID()
		{
			return recID;
		}

		public override int GetParentID()
		{
			return cDIRecID;
		}

		public override void SetParentID(int parentID)
		{
			CDIRecID = parentID;
		}

		public override void Save(OleDbCommand command, DatabaseType databaseType, string userName)
		{
			if(ItemChanged)
			{
				if(IsNewObject())
				{
					command.CommandText = String.Format( "INSERT INTO QualityFollowUpReviews(CDIRecID, QualityReviewerRecID, ReviewDate, ConcurrentReviewIndicator) VALUES" +
							"({0}, {1}, {2}, {3})", 
							this.cDIRecID.ToString(), this.qualityReviewerRecID.ToString(), this.dbAccess.FormatDateTime(this.reviewDate),
							this.dbAccess.FormatBool(this.concurrentReviewIndicator));
					
					command.ExecuteNonQuery();
					string insertText = command.CommandText;

					// The new RecID is the identity generated by this insert on this connection,
					// and it becomes this object's identity for later updates and deletes.
					command.CommandText = "SELECT @@IDENTITY";
					recID = Convert.ToInt32(command.ExecuteScalar());
					Activity.LogDatabaseActivity(Activity.ActivityType.Database.DatabaseInsert, command, insertText);
				}
				else
				{
					command.CommandText = String.Format( "UPDATE QualityFollowUpReviews SET CDIRecID = {0}, QualityReviewerRecID = {1}, " +
							"ReviewDate = {2}, ConcurrentReviewIndicator = {3} WHERE RecID = " + this.recID, 
							this.cDIRecID.ToString(), this.qualityReviewerRecID.ToString(), this.dbAccess.FormatDateTime(this.reviewDate), 
							this.dbAccess.FormatBool(this.concurrentReviewIndicator));

					command.ExecuteNonQuery();
					Activity.LogDatabaseActivity(Activity.ActivityType.Database.DatabaseUpdate, command, command.CommandText.ToString());
				}
			}
		}

		public override void Delete(OleDbCommand command, DatabaseType databaseType, string userName)
		{
			if(!IsNewObject())
			{
				command.CommandText = "DELETE FROM QualityFollowUpReviews WHERE RecID = " + recID.ToString();

				command.ExecuteNonQuery();
				Activity.LogDatabaseActivity(Activity.ActivityType.Database.DatabaseDelete, command, command.CommandText.ToString());
			}
		}
		
		/// <summary>
		/// reviewType is derived here, true giving "Concurrent" and false "Retrospective", so it is
		/// only refreshed through this method, not through the ConcurrentReviewIndicator setter.
		/// </summary>
		public void SetReviewerAndType(int qualityReviewerRecID, bool concurrentReviewIndicator)
		{
			this.qualityReviewerRecID = qualityReviewerRecID;
			this.concurrentReviewIndicator = concurrentReviewIndicator;

			
			QualityReviewer qr = new QualityReviewer(this.qualityReviewerRecID, this.dbAccess);
			// The connection is closed right after the reviewer is loaded, before the name is read
			// from the object.
			this.dbAccess.CloseConnection();
			this.reviewerName = qr.Name;

			if(this.concurrentReviewIndicator == true)
				this.reviewType = "Concurrent";
			else
				this.reviewType = "Retrospective";

			ItemChanged = true;
		}

		public override bool IsChanged()
		{
			return ItemChanged;
		}

		/// <summary>
		/// Snapshot used by the setters to decide ItemChanged and by RestoreValues to undo edits,
		/// including the derived name and type.
		/// </summary>
		protected override void BackUpValues()
		{
			recIDOld = recID;
			cDIRecIDOld = cDIRecID;
			qualityReviewerRecIDOld = qualityReviewerRecID;
			reviewDateOld = reviewDate;
			reviewerNameOld = reviewerName;
			concurrentReviewIndicatorOld = concurrentReviewIndicator;
			reviewTypeOld = reviewType;
		}

		public override void RestoreValues()
		{
			recID = recIDOld;
			cDIRecID = cDIRecIDOld;
			qualityReviewerRecID = qualityReviewerRecIDOld;
			reviewDate = reviewDateOld;
			reviewerName = reviewerNameOld;
			concurrentReviewIndicator = concurrentReviewIndicatorOld;
			reviewType = reviewTypeOld;
		}

	}

}
