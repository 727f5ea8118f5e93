/*
 * Holds an ordered list of QualityReviewer items read from the QualityReviewer table, either every
 * reviewer or one facility's. Inactive reviewers are left out unless the caller asks for them.
 * Each loading constructor builds a SQL string and reads the rows by column position into new
 * QualityReviewer objects. It adds them through base.Add, then closes the reader and the
 * connection. Static helpers return a read-only DataView and a row count for a grid, both filtered
 * by a caller-supplied WHERE clause. The indexer casts entries back to QualityReviewer.
 */
using System;
using System.Data;
using VELLETRA.Collections;
using VELLETRA.Data;

namespace VELLETRA.CDIMonitorObjects
{
	#region QualityReviewers
	public class QualityReviewers : BaseList
	{
		/// <summary>
		/// Stays 0 in every constructor and is returned by GetParentID.
		/// </summary>
		private		int parentID	= 0;

		#region Constructors
		// ----------------------------------------------
		// The collection of Quality Reviewers
		// ----------------------------------------------
		public QualityReviewers()
		{
			
		}

		public QualityReviewers(int parentID)
		{
			this.parentID = 0;
		}

		// --------------------------------------------------------
		// The constructor used when we want to populate the list
		// of QualityReviewers from the database
		// --------------------------------------------------------
		public QualityReviewers(DatabaseAccess dbAccess, bool includeInactiveIndicator)
		{
			this.dbAccess = dbAccess;
			parentID = 0;

			// Load the collection of QualityReviewers
			string sqlString			= "SELECT RecID, [Name], Inactive, FacilityRecID, Email FROM QualityReviewer";
			// Without the flag, only rows whose Inactive column equals the database's false
			// literal from FormatBool are kept.
			if (!includeInactiveIndicator)
				sqlString				+=	" WHERE Inactive = " + this.dbAccess.FormatBool("False");
			sqlString				+=	" ORDER BY [Name]";
			System.Data.OleDb.OleDbDataReader	dataReader = dbAccess.ExecuteDataReader(sqlString);

			while(dataReader.Read())
			{
				int columnIndex		= 0;

				// Columns are read in SELECT order; DBNull maps to 0, an empty string or false.
				int recID			= (dataReader[columnIndex].GetType() == typeof(System.DBNull))	?	0 : dataReader.GetInt32(columnIndex);
				columnIndex++;

				string name			= (dataReader[columnIndex].GetType() == typeof(System.DBNull))	?	"" : dataReader.GetString(columnIndex);
				columnIndex++;

				bool inactive		= (dataReader[columnIndex].GetType() == typeof(System.DBNull))	?	false : dataReader.GetBoolean(columnIndex);
				columnIndex++;

				int facilityRecID	= (dataReader[columnIndex].GetType() == typeof(System.DBNull))	?	0 : dataReader.GetInt32(columnIndex);
				columnIndex++;

				string email		= (dataReader[columnIndex].GetType() == typeof(System.DBNull))	?	"" : dataReader.GetString(columnIndex);
				columnIndex++;

				// Create the quality reviewer object and add it to the collection
				QualityReviewer qualityReviewer				= new QualityReviewer(recID, name, inactive, facilityRecID, email);
				base.Add(qualityReviewer);
			}
			dataReader.Close();
			// The connection is closed only after the reader, once all rows are loaded.
			dbAccess.CloseConnection();
		}

		// --------------------------------------------------------
		// The constructor used when we want to populate the list
		// of the facility's QualityReviewers from the database
		// --------------------------------------------------------
		public QualityReviewers(DatabaseAccess dbAccess, int facilityRecID, bool includeInactiveIndicator)
		{
			this.dbAccess = dbAccess;
			parentID = 0;

			// Load the facility's collection of QualityReviewers
			string sqlString			= "SELECT RecID, [Name], Inactive, FacilityRecID, Email FROM QualityReviewer WHERE FacilityRecID = " + facilityRecID.ToString();
			if (!includeInactiveIndicator)
				sqlString				+=	" AND Inactive = " + this.dbAccess.FormatBool("False");
			sqlString				+=	" ORDER BY [Name]";
			System.Data.OleDb.OleDbDataReader	dataReader = dbAccess.ExecuteDataReader(sqlString);

			while(dataReader.Read())
			{
				int columnIndex		= 0;

				int recID			= (dataReader[columnIndex].GetType() == typeof(System.DBNull))	?	0 : dataReader.GetInt32(columnIndex);
				columnIndex++;

				string name			= (dataReader[columnIndex].GetType() == typeof(System.DBNull))	?	"" : dataReader.GetString(columnIndex);
				columnIndex++;

				bool inactive		= (dataReader[columnIndex].GetType() == typeof(System.DBNull))	?	false : dataReader.GetBoolean(columnIndex);
				columnIndex++;

				// The parameter is reused for each row's value; the query was already built, so
				// this does not change which rows are read.
				facilityRecID		= (dataReader[columnIndex].GetType() == typeof(System.DBNull))	?	0 : dataReader.GetInt32(columnIndex);
				columnIndex++;

				string email		= (dataReader[columnIndex].GetType() == typeof(System.DBNull))	?	"" : dataReader.GetString(columnIndex);
				columnIndex++;

				// Create the quality reviewer object and add it to the collection
				QualityReviewer qualityReviewer				= new QualityReviewer(recID, name, inactive, facilityRecID, email);
				base.Add(qualityReviewer);
			}
			dataReader.Close();
			dbAccess.CloseConnection();
		}

		// --------------------------------------------------------
		// Method for returning the parent ID
		// --------------------------------------------------------
		protected override int GetParentID()
		{
			return parentID;
		}
		#endregion

		#region ABSTRACT MEMBERS IMPLEMENTATION

		public override object GetNewItem()
		{
			return new QualityReviewer();
		}

		/// <summary>
		/// Requires the exact QualityReviewer type, so a subclass is rejected too, and a mismatch
		/// throws rather than returning false.
		/// </summary>
		protected override bool IsValidType(object reqObject)
		{
			if (reqObject.GetType() != typeof(QualityReviewer))
				throw new Exception("QualityReviewers only accepts QualityReviewer objects.");
			return true;
		}
		#endregion

		#region STATICS
		#region STATIC METHODS FOR DATAGRID - GET TABLE AND COUNTS

		/// <summary>
		/// whereClause is inserted verbatim and must not be empty, since the query always contains
		/// WHERE. The LEFT OUTER JOIN keeps reviewers without a facility, whose Facility column is
		/// then null.
		/// </summary>
		public static DataView GetDisplayTable(DatabaseAccess dbAccess, string whereClause)
		{
			DataSet ds				= dbAccess.ExecuteDataSet(string.Format("SELECT QualityReviewer.RecID, QualityReviewer.[Name], Facility.[Name] AS Facility FROM QualityReviewer LEFT OUTER JOIN Facility ON QualityReviewer.FacilityRecID = Facility.RecID WHERE {0} ORDER BY QualityReviewer.[Name], Facility.[Name]", whereClause));
			ds.Tables[0].TableName	= "QualityReviewer";

			// Turn off all abilities to manipulate the data INSIDE the datagrid
			// Below here acually refers to the data in the datagrid
			DataView dataView		= new DataView(ds.Tables[0]);
			// Grid users can view rows through this view but cannot add, edit or delete them.
			dataView.AllowDelete	= false;
			dataView.AllowEdit		= false;
			dataView.AllowNew		= false;

			return dataView;
		}

		public static int GetDisplayTableCount(DatabaseAccess dbAccess, string whereClause)
		{
			int recordCount			= 0;

			// Counts only the QualityReviewer table with no join, so a whereClause that names
			// Facility columns works in GetDisplayTable but not here.
			recordCount				= Convert.ToInt32(dbAccess.ExecuteScalar(string.Format("SELECT COUNT(QualityReviewer.RecID) FROM QualityReviewer WHERE {0}", whereClause)));
			dbAccess.CloseConnection();
			return recordCount;
		}
		#endregion

		#region INDEXERS

		public QualityReviewer this[int index]
		{
			// Casts the stored list entry back to QualityReviewer.
			get {return (QualityReviewer) base.List[index];}
		}
		#endregion
		#endregion
	}
	#endregion
}
