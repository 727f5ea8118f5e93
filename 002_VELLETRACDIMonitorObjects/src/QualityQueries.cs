/*
 * Holds the quality queries of one CDI record as a typed list. One constructor starts an empty set
 * tied to the record ID. The other reads every QualityQuery row for that ID, ordered by RecID, and
 * wraps each row in a QualityQuery. The record ID is kept in parentID and handed back through
 * GetParentID, and IsValidType limits members to QualityQuery objects. A static method, which
 * needs no instance, marks long-unanswered queries as having no response.
 */
using System;
using VELLETRA.Collections;
using VELLETRA.Data;

namespace VELLETRA.CDIMonitorObjects 
{
	/// <summary>
	/// Collection of QualityQuery objects belonging to a CDI record.
	/// </summary>
	public class QualityQueries : BaseList
	{
		private int parentID;

		public QualityQueries(int cDIRecID)
		{
			// for a new (empty) record set
			parentID = cDIRecID;
		}

		/// <summary>
		/// Runs one query for the record and turns each row into a QualityQuery that shares this
		/// dbAccess and carries parentID; when no rows match, the list stays empty.
		/// </summary>
		public QualityQueries(DatabaseAccess dbAccess, int cDIRecID)
						: base()
		{
			
			this.dbAccess = dbAccess;
			parentID = cDIRecID;
			// Add records to the collection, based on parameter
			System.Data.DataSet ds = dbAccess.ExecuteDataSet("SELECT RecID, QueryDate, " +
												"QualityReviewerRecID, ConcurrentQueryIndicator, " +
												"PhysicianRecID, " +
												"QualityCriteriaRecID, CriteriaNotMetIndicator, " +
												"[Note], [Response], ResponseDate, EmailDate, SentEmailMessage " + 
									"FROM QualityQuery " + 
									"WHERE CDIRecID = " + cDIRecID + " " + 
									"ORDER BY RecID");
			foreach (System.Data.DataRow dr in ds.Tables[0].Rows)
			{
				// Reset for each row; it walks the columns in the exact order of the SELECT list,
				// so adding, removing or reordering a column there means changing the reads below
				// to match.
				int iCounter = 0;
				QualityQuery cdiLog;
				int _recID = Convert.ToInt32(dr[iCounter].ToString());
				iCounter ++;
				// An empty string means a NULL column, because DBNull prints as empty: dates fall
				// back to a fixed early placeholder date, IDs to 0 and flags to false, while Note,
				// Response and SentEmailMessage simply stay empty.
				DateTime _queryDate = dr[iCounter].ToString() == ""?
												new DateTime(1900,1,1):Convert.ToDateTime(dr[iCounter].ToString());
				iCounter ++;
				int _qualityReviewerRecId = dr[iCounter].ToString() == ""?
												0:Convert.ToInt32(dr[iCounter].ToString());
				iCounter ++;
				bool _isConcurrent = dr[iCounter].ToString() == ""?
												false:Convert.ToBoolean(dr[iCounter].ToString());
				iCounter ++;
				int _physicianRecId = dr[iCounter].ToString() == ""?
												0:Convert.ToInt32(dr[iCounter].ToString());
				iCounter ++;
				int _qualityCriteriaRecId = dr[iCounter].ToString() == ""?
												0:Convert.ToInt32(dr[iCounter].ToString());
				iCounter ++;
				bool _criteriaNotMet = dr[iCounter].ToString() == ""?
												false:Convert.ToBoolean(dr[iCounter].ToString());
				iCounter ++;
				string _note = dr[iCounter].ToString();
				iCounter ++;
				string _response = dr[iCounter].ToString();
				iCounter ++;
				DateTime _responseDate = dr[iCounter].ToString() == ""?
												new DateTime(1900,1,1):Convert.ToDateTime(dr[iCounter].ToString());
				iCounter ++;
				DateTime _emailDate = dr[iCounter].ToString() == ""?
												new DateTime(1900,1,1):Convert.ToDateTime(dr[iCounter].ToString());
				iCounter ++;
				string _emailMsg = dr[iCounter].ToString();
				iCounter ++;
				cdiLog = new QualityQuery(dbAccess
										,_recID
										,parentID
										,_queryDate
										,_qualityReviewerRecId
										,_isConcurrent
										,_physicianRecId
										,_qualityCriteriaRecId
										,_criteriaNotMet
										,_note
										,_response
										,_responseDate
										,_emailDate
										,_emailMsg
										);

				base.Add(cdiLog);
			}

		}
		protected override int GetParentID()
		{
			return parentID;
		}
		/// <summary>
		/// Implementation of abstract method
		/// </summary>
		public override object GetNewItem()
		{
			return new QualityQuery();
		}
		
		/// <summary>
		/// Implementation of abstract method
		/// </summary>
		protected override bool IsValidType(object reqObject)
		{
			// Compares the exact runtime type, so even a class derived from QualityQuery is
			// refused; a wrong type throws instead of returning false.
			if (reqObject.GetType() != typeof(QualityQuery))
				throw new Exception("QualityQueries only accepts QualityQuery objects.");
			return true;
		}

	
		/// <summary>
		/// Marks every query still answered 'Awaiting' whose QueryDate is older than
		/// queryExpiresDays before now as 'No Response', inside one transaction on dbAccess.
		/// </summary>
		public static void UpdateAwaitingQualityQueries(DatabaseAccess dbAccess
												,int queryExpiresDays)
		{
			System.Data.OleDb.OleDbTransaction transaction =  null;
			string sql = "";


			try
			{
				dbAccess.OpenConnection();
				transaction = dbAccess.GetTransaction();
				dbAccess.SetCommandTransaction(transaction);
				System.Data.OleDb.OleDbCommand command = dbAccess.GetCommand();
				System.DateTime expiringDate = System.DateTime.Now;
				System.TimeSpan days = new TimeSpan(queryExpiresDays,0,0,0,0);
				// Example: with queryExpiresDays 30 the cutoff is now minus 30 days;
				// ToShortDateString drops the time, so only the date part reaches FormatDate and
				// the comparison.
				expiringDate = expiringDate - days;
				sql = string.Format("UPDATE QualityQuery SET RESPONSE = 'No Response' WHERE RESPONSE = 'Awaiting' AND QueryDate < {0}"
									,dbAccess.FormatDate(expiringDate.ToShortDateString()));
				command.CommandText = sql;
				command.CommandType = System.Data.CommandType.Text;
				command.ExecuteNonQuery();
				Activity.LogDatabaseActivity(Activity.ActivityType.Database.DatabaseUpdate
					, command
					, command.CommandText.ToString());
				// Commit comes after the activity log call, so a failure in logging lands in the
				// catch and rolls the update back.
				transaction.Commit();
				dbAccess.CloseConnection();
			}
			catch(Exception err)
			{
				// transaction is still null if opening the connection or getting the transaction
				// failed, so there is nothing to roll back; the exception is rethrown either way.
				if(transaction != null)
					transaction.Rollback();
				throw err;
			}
		}


		/// <summary>
		/// Convenience accessor
		/// </summary>
		public QualityQuery this[int index]
		{
			get {return (QualityQuery) List[index];}
		}
	}
}
