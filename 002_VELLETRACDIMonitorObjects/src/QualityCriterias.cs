/*
 * Loads quality criteria rows into a typed list of QualityCriteria items. It loads either every
 * criterion or only those whose date range covers a given encounter date, and static helpers
 * return a read-only display view and a row count for a caller's filter. Each loading constructor
 * builds a SQL string, reads the columns in a fixed order and turns nulls into defaults. It adds
 * one item per row, then closes the reader and the connection. The list is always rooted at parent
 * zero.
 */
using System;
using System.Data;
using System.Data.OleDb;
using VELLETRA.Data;
using VELLETRA.Collections;

namespace VELLETRA.CDIMonitorObjects
{
	/// <summary>
	/// Summary description for QualityCriterias.
	/// </summary>
	public class QualityCriterias : BaseList
	{
		// variables
		private int parentID;

		/// <summary>
		/// Sets only the parent id. No rows are read and no database access is assigned here, so
		/// the list starts empty.
		/// </summary>
		public QualityCriterias(int parentID)
		{
			this.parentID = parentID;
		}

		public QualityCriterias(DatabaseAccess dbAccess, Boolean includeInactiveIndicator)
		{
			this.dbAccess = dbAccess;

			parentID = 0; //Note: Zero indicates the root folder.

			// Column order in this SELECT must match the order the loop reads below: RecID,
			// criteria name, measure id, start date, end date, inactive flag, email message, email
			// subject.
			string sQuery = "SELECT RecID, [Criteria], QualityMeasureRecID, StartDate, EndDate, Inactive, EmailMessage, EmailSubject FROM QualityCriteria";
			

			if(! includeInactiveIndicator)
			{
				// The false literal comes from the access layer's FormatBool rather than being
				// written into the SQL text directly.
				sQuery = sQuery + " WHERE Inactive = " + this.dbAccess.FormatBool("False") ;
			}

			sQuery = sQuery + "  ORDER BY [Criteria]";

			OleDbDataReader reader = dbAccess.ExecuteDataReader(sQuery);

			while( reader.Read() )
			{
				//don't use indexing since these may return null values.
				int index = 0;

				// Null columns fall back to defaults: 0 for ids, empty text for strings, 1 January
				// 1900 for dates and false for the flag, so every row still produces an item.
				int recID = reader[index].GetType() == typeof(System.DBNull) ? 0 : reader.GetInt32(index);
				index++;

				string name = reader[index].GetType() == typeof(System.DBNull) ? "" : reader.GetString(index);
				index++;

				int qualityMeasureRecID = reader[index].GetType() == typeof(System.DBNull) ? 0 : reader.GetInt32(index);
				index++;


				DateTime startDate = reader[index].GetType() == typeof(System.DBNull) ? new DateTime(1900,1,1) : reader.GetDateTime(index);
				index++;

				DateTime endDate = reader[index].GetType() == typeof(System.DBNull) ? new DateTime(1900,1,1) : reader.GetDateTime(index);
				index++;

				bool inactive = reader[index].GetType() == typeof(System.DBNull) ? false : reader.GetBoolean(index);
				index++;

				string emailMessage = reader[index].GetType() == typeof(System.DBNull) ? "" : reader.GetString(index);
				index++;

				string emailSubject = reader[index].GetType() == typeof(System.DBNull) ? "" : reader.GetString(index);
				index++;

				QualityCriteria newItem = new QualityCriteria(recID, name, qualityMeasureRecID, startDate, endDate, inactive, emailMessage, emailSubject);
				base.Add(newItem);
			}

			// The reader is closed before the connection. Both happen only after every row has
			// been read and added.
			reader.Close();

			dbAccess.CloseConnection();
		}

		/// <summary>
		/// Delegates with nameIsMeasurePlusCriteria set to false, so item names are the bare
		/// criteria text.
		/// </summary>
		public QualityCriterias(DatabaseAccess dbAccess, Boolean includeInactiveIndicator, DateTime encounterDate) : this(dbAccess, includeInactiveIndicator, encounterDate, false)
		{
		}

		/// <summary>
		/// Loads only criteria in effect on encounterDate, using StartDate &lt;= date and EndDate
		/// &gt;= date, so both ends are inclusive. For a criterion running 1 January to 31 March,
		/// an encounter on 31 March is included and one on 1 April is not.
		/// </summary>
		public QualityCriterias(DatabaseAccess dbAccess, Boolean includeInactiveIndicator, DateTime encounterDate, Boolean nameIsMeasurePlusCriteria)
		{
			this.dbAccess = dbAccess;

			parentID = 0; //Note: Zero indicates the root folder.

			string sQuery = "";

			if(nameIsMeasurePlusCriteria)
			{
				// This form joins QualityMeasure, so the name column becomes the measure name, a
				// hyphen, then the criteria text; a measure "Sepsis" with criteria "Lactate" gives
				// "Sepsis-Lactate". The alias keeps the column in the second position, where the
				// loop reads it.
				sQuery = "SELECT QualityCriteria.RecID, QualityMeasure.QualityMeasure + '-' + [Criteria] as Criteria , QualityMeasureRecID, StartDate, EndDate, QualityCriteria.Inactive, EmailMessage, EmailSubject FROM QualityCriteria INNER JOIN QualityMeasure on QualityCriteria.QualityMeasureRecID = QualityMeasure.RecID WHERE StartDate <= " + this.dbAccess.FormatDate(encounterDate) + " and endDate >= " + this.dbAccess.FormatDate(encounterDate);
			}
			else
			{
				sQuery = "SELECT QualityCriteria.RecID, [Criteria] , QualityMeasureRecID, StartDate, EndDate, QualityCriteria.Inactive, EmailMessage, EmailSubject FROM QualityCriteria WHERE StartDate <= " + this.dbAccess.FormatDate(encounterDate) + " and endDate >= " + this.dbAccess.FormatDate(encounterDate);
			}
			

			if(! includeInactiveIndicator)
			{
				// A WHERE clause already exists for the date range, so the inactive filter is
				// joined with AND. The table prefix matches the qualified column in the SELECT
				// list.
				sQuery = sQuery + " AND QualityCriteria.Inactive = " + this.dbAccess.FormatBool("False") ;
			}
			if(nameIsMeasurePlusCriteria)
			{
				// Joined names sort by measure first and then by criteria, which keeps each
				// measure's criteria together.
				sQuery = sQuery + "  ORDER BY QualityMeasure.QualityMeasure, QualityCriteria.[Criteria]";
			}
			else
			{
				sQuery = sQuery + "  ORDER BY [Criteria]";
			}
			
			OleDbDataReader reader = dbAccess.ExecuteDataReader(sQuery);

			while( reader.Read() )
			{
				//don't use indexing since these may return null values.
				int index = 0;

				// The column reads and null defaults are the same as in the first loading
				// constructor, so both queries must keep the same column order.
				int recID = reader[index].GetType() == typeof(System.DBNull) ? 0 : reader.GetInt32(index);
				index++;

				string name = reader[index].GetType() == typeof(System.DBNull) ? "" : reader.GetString(index);
				index++;

				int qualityMeasureRecID = reader[index].GetType() == typeof(System.DBNull) ? 0 : reader.GetInt32(index);
				index++;


				DateTime startDate = reader[index].GetType() == typeof(System.DBNull) ? new DateTime(1900,1,1) : reader.GetDateTime(index);
				index++;

				DateTime endDate = reader[index].GetType() == typeof(System.DBNull) ? new DateTime(1900,1,1) : reader.GetDateTime(index);
				index++;

				bool inactive = reader[index].GetType() == typeof(System.DBNull) ? false : reader.GetBoolean(index);
				index++;

				string emailMessage = reader[index].GetType() == typeof(System.DBNull) ? "" : reader.GetString(index);
				index++;

				string emailSubject = reader[index].GetType() == typeof(System.DBNull) ? "" : reader.GetString(index);
				index++;

				QualityCriteria newItem = new QualityCriteria(recID, name, qualityMeasureRecID, startDate, endDate, inactive, emailMessage, emailSubject);
				base.Add(newItem);
			}

			reader.Close();

			dbAccess.CloseConnection();
		}

		//base class variable overrides:
		protected override int GetParentID()
		{
			return parentID;
		}

		public override object GetNewItem()
		{
			return new QualityCriteria();
		}

		/// <summary>
		/// Compares exact runtime types, so a subclass of QualityCriteria is rejected too. A
		/// mismatch throws instead of returning false.
		/// </summary>
		protected override bool IsValidType(object reqObject)
		{
			if( reqObject.GetType() != typeof(QualityCriteria) )
			{
				throw new System.Exception("QualityCriterias only accepts QualityCriteria objects.");
			}

			return(true);
		}

		//Static methods
		public static DataView GetDisplayTable(DatabaseAccess dbAccess, string whereClause)
		{
			// whereClause is inserted as-is after WHERE, so the caller must pass a complete,
			// non-empty condition. An empty string leaves WHERE with nothing before ORDER BY, and
			// the query fails.
			string sQuery = String.Format("SELECT RecID, [Criteria] FROM QualityCriteria WHERE {0} ORDER BY [Criteria]", whereClause);
			DataSet dsData = dbAccess.ExecuteDataSet(sQuery);
			// The table is renamed so that anything bound to the view sees it as QualityCriteria
			// rather than under the data set's default table name.
			dsData.Tables[0].TableName = "QualityCriteria";

			DataView dvOUT = new DataView( dsData.Tables[0] );
			// Deleting, editing and adding rows are all switched off, so callers can only display
			// the rows.
			dvOUT.AllowDelete = false;
			dvOUT.AllowEdit = false;
			dvOUT.AllowNew = false;

			return dvOUT;
		}

		public static int GetDisplayTableCount(DatabaseAccess dbAccess, string whereClause)
		{
			int returnValue = 0;
			// Takes the same kind of condition as GetDisplayTable, so the two calls can be paired
			// to give a list and its total.
			string sQuery = String.Format("SELECT COUNT(QualityCriteria.RecID) FROM QualityCriteria WHERE {0}", whereClause);
			returnValue = Convert.ToInt32(dbAccess.ExecuteScalar(sQuery));

			dbAccess.CloseConnection();
			return returnValue;
		}

		/// <summary>
		/// Casts each stored entry back to QualityCriteria. There is only a getter, so items are
		/// added through the base list.
		/// </summary>
		public QualityCriteria this[int index]
		{
			get {return (QualityCriteria)List[index];}
		}
	}
}
