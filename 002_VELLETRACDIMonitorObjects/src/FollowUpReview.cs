/*
 * Holds one FollowUpReviews row, linked to a parent through cDIRecID and to a reviewer through
 * either a CDS id or a Coder id. Objects are built empty, from given values, or by reading one row
 * by RecID. The constructors that carry reviewer ids then call SetReviewerAndType, which loads the
 * reviewer's last name and type. Property setters compare each new value with its Old backup to
 * raise ItemChanged. Save then issues an INSERT, reading @@IDENTITY into recID, or an UPDATE,
 * depending on IsNewObject, and logs each statement through Activity.
 */
using System;
using System.Data;
using System.Data.OleDb;
using VELLETRA.Data;

namespace VELLETRA.CDIMonitorObjects
{
	#region FollowUpReview
	public class FollowUpReview : BaseItem
	{
		// ----------------------------------------------------------
		// The member variables
		// ----------------------------------------------------------
		private	int			recID = 0;
		/// <summary>
		/// Each field has an Old twin holding its value as of the last BackUpValues call; setters
		/// compare against it to decide on ItemChanged, and RestoreValues copies it back.
		/// </summary>
		private	int			recIDOld = 0;
		private	int			cDIRecID = 0;
		private	int			cDIRecIDOld = 0;
		private	int			cdsRecID = 0;
		private	int			cdsRecIDOld = 0;
		private	int			coderRecID = 0;
		private	int			coderRecIDOld = 0;
		/// <summary>
		/// 1900-01-01 stands for no date, the same value used when ReviewDate is DBNull in the
		/// database.
		/// </summary>
		private	DateTime	reviewDate = new DateTime(1900,1,1);
		private	DateTime	reviewDateOld = new DateTime(1900,1,1);
		private	string		reviewerName = "";
		private	string		reviewerNameOld = "";
		private	string		reviewType = "";
		private	string		reviewTypeOld = "";

		// ----------------------------------------------------------
		// The constructor
		// ----------------------------------------------------------
		public FollowUpReview()
		{
		}

		public FollowUpReview(int cDIRecID)
		{
			this.cDIRecID = cDIRecID;
		}
			
		/// <summary>
		/// Builds the item from known values, then resolves the reviewer through
		/// SetReviewerAndType, which queries the database and marks the item changed even though
		/// nothing was edited.
		/// </summary>
		public FollowUpReview(DatabaseAccess dbAccess, int recID, int cDIRecID, int cdsRecID, int coderRecID,
						 DateTime reviewDate)
		{
			this.dbAccess = dbAccess;
			this.recID = recID;
			this.cDIRecID = cDIRecID;
			this.cdsRecID = cdsRecID;
			this.coderRecID = coderRecID;
			this.reviewDate = reviewDate;

			// Populate the reviewer info
			SetReviewerAndType(this.cdsRecID, this.coderRecID);
		}
			
		/// <summary>
		/// Keeps the database access so SetReviewerAndType can look up a reviewer later; until then
		/// the reviewer name and type stay empty.
		/// </summary>
		public FollowUpReview(DatabaseAccess dbAccess, int cDIRecID)
		{
			this.dbAccess = dbAccess;
			this.cDIRecID = cDIRecID;
		}

		/// <summary>
		/// Loads one row by RecID; if no row matches, the fields keep their defaults (zeros and
		/// 1900-01-01) while recID keeps the requested value, and SetReviewerAndType then runs with
		/// both ids at 0.
		/// </summary>
		public FollowUpReview(int followUpRecID, DatabaseAccess dbAccess)
		{
			this.dbAccess = dbAccess;
			this.recID = followUpRecID;

			OleDbDataReader dataReader = this.dbAccess.ExecuteDataReader("SELECT CDIRecID, CDSRecID, CoderRecID, ReviewDate FROM FollowUpReviews WHERE RecID = " + recID.ToString() + " ORDER BY RecID");
			if (dataReader.HasRows)
			{
				dataReader.Read();

				int columnIndex = 0;
				// Columns are read by position, so this order must match the SELECT list; DBNull
				// becomes 0 or 1900-01-01.
				cDIRecID			= (dataReader[columnIndex].GetType() == typeof(System.DBNull))	?		0 : dataReader.GetInt32(columnIndex);
				columnIndex++;
				cdsRecID			= (dataReader[columnIndex].GetType() == typeof(System.DBNull))	?		0 : dataReader.GetInt32(columnIndex);
				columnIndex++;
				coderRecID			= (dataReader[columnIndex].GetType() == typeof(System.DBNull))	?		0 : dataReader.GetInt32(columnIndex);
				columnIndex++;
				reviewDate			= (dataReader[columnIndex].GetType() == typeof(System.DBNull))	?	new DateTime(1900,1,1) : dataReader.GetDateTime(columnIndex);
				columnIndex++;
			}
			// The reader is closed before SetReviewerAndType reuses the same dbAccess.
			dataReader.Close();
					
			// Populate the reviewer info
			SetReviewerAndType(cdsRecID, coderRecID);
		}

		// ---------------------------------------------------------------
		// A "NON-DATABASE or UI" URI for the object
		// ---------------------------------------------------------------
		#region NODE URIs
		public int RecID
		{
			get {return recID;}
		}
		#endregion

		// ---------------------------------------------------------------
		// The instance properties
		// ---------------------------------------------------------------
		#region PROPERTIES
		#region CDIRecID
		public int CDIRecID
		{
			get {return cDIRecID;}
			set
			{
				cDIRecID		= value;
				// A change is flagged only when the value differs from the backed-up one; setting
				// the original value back does not clear ItemChanged.
				if (cDIRecID != cDIRecIDOld) ItemChanged	= true;
			}
		}
		#endregion
		#region ReviewDate
		public DateTime ReviewDate
		{
			get {return reviewDate;}
			set
			{
				reviewDate		= value;
				if (reviewDate != reviewDateOld) ItemChanged	= true;
			}
		}
		#endregion
		#region ReviewedBy
		/// <summary>
		/// ReviewerName and ReviewType are filled only by SetReviewerAndType and are not written by
		/// Save.
		/// </summary>
		public string ReviewerName
		{
			get {return reviewerName;}
		}
		#endregion
		#region ReviewerType
		public string ReviewType
		{
			get {return reviewType;}
		}
		#endregion
		#region CDS Rec ID
		public int CDSRecID
		{
			get {return cdsRecID;}
		}
		#endregion
		#region Coder Rec ID
		public int CoderRecID
		{
			get {return coderRecID;}
		}
		#endregion
		#endregion

		public override bool Validate()
		{
			bool valid			= true;
			Error				= "";

			// At least one reviewer id is required; with both set the review still passes, and
			// SetReviewerAndType prefers the CDS.
			if (cdsRecID == 0 && coderRecID == 0)
			{
				Error			+= "Please indicate the CDS or Coder that issued this query.";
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
			return cDIRecID;
		}

		public override void SetParentID(int parentID)
		{
			// Goes through the CDIRecID setter so that a different parent id raises ItemChanged.
			CDIRecID = parentID;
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
					command.CommandText 			=	"INSERT INTO FollowUpReviews(CDIRecID, CDSRecID, CoderRecID, ReviewDate) " +
														"VALUES(" +
														cDIRecID.ToString() + ", " +
														cdsRecID.ToString() + ", " + 
														coderRecID.ToString() + ", " + 
														DatabaseAccess.FormatDate(reviewDate, databaseType) +
														")";
					command.ExecuteNonQuery();
					// The INSERT text is kept because CommandText is reused for the identity
					// query, and the log needs the original statement.
					string insertText = command.CommandText;

					// Reads the identity generated by the INSERT on this same command, so it must
					// run right after ExecuteNonQuery.
					command.CommandText = "SELECT @@IDENTITY";
					recID = Convert.ToInt32(command.ExecuteScalar());
					Activity.LogDatabaseActivity(Activity.ActivityType.Database.DatabaseInsert, command, insertText);

				}
				else
				{
					command.CommandText			=	"UPDATE FollowUpReviews SET " + 
														"CDIRecID = " + cDIRecID.ToString() + ", " +
														"CDSRecID = " + cdsRecID.ToString() + ", " + 
														"CoderRecID = " + coderRecID.ToString() + ", " + 
														"ReviewDate = " + DatabaseAccess.FormatDate(reviewDate, databaseType) +
														" WHERE RecID = " + recID;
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
				command.CommandText	= "DELETE FROM FollowUpReviews WHERE RecID = " + recID.ToString();
				command.ExecuteNonQuery();
				Activity.LogDatabaseActivity(Activity.ActivityType.Database.DatabaseDelete, command, command.CommandText.ToString());
			}
		}
		#endregion

		#region REVIEWER
		/// <summary>
		/// A positive cdsRecID wins. For example, cdsRecID 5 with coderRecID 9 gives type "CDS" and
		/// the CDS's last name; otherwise the Coder is loaded, even when coderRecID is 0.
		/// </summary>
		public void SetReviewerAndType(int cdsRecID, int coderRecID)
		{
			this.cdsRecID		=	cdsRecID;
			this.coderRecID		=	coderRecID;

			if (this.cdsRecID > 0)
			{
				CDS cds				= new CDS(this.cdsRecID, dbAccess);
				// The connection is closed right after each reviewer lookup.
				dbAccess.CloseConnection();
				reviewerName		= cds.LastName;
				reviewType			= "CDS";
			}
			else
			{
				Coder coder			= new Coder(this.coderRecID, dbAccess);
				dbAccess.CloseConnection();
				reviewerName		= coder.LastName;
				reviewType			= "Coder";
			}
			
			// Always marks the item changed, so even a review just loaded from the database
			// reports IsChanged as true.
			ItemChanged			= true;
			return;
		}
		#endregion

		// --------------------------------------------------------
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
			// Back up codes
			recIDOld = recID;
			cDIRecIDOld = cDIRecID;
			cdsRecIDOld = cdsRecID;
			coderRecIDOld = coderRecID;
			reviewDateOld = reviewDate;
			reviewerNameOld = reviewerName;
			reviewTypeOld = reviewType;
		}

		// -----------------------------------------------------
		// Method to restore all object data
		// -----------------------------------------------------
		public override void RestoreValues()
		{
			// Restoring does not reset ItemChanged.
			recID = recIDOld;
			cDIRecID = cDIRecIDOld;
			cdsRecID = cdsRecIDOld;
			coderRecID = coderRecIDOld;
			reviewDate = reviewDateOld;
			reviewerName = reviewerNameOld;
			reviewType = reviewTypeOld;
		}
		#endregion

	}
	#endregion
}
