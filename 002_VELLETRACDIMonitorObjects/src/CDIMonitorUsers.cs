/*
 * Loads every row of the Users table into a list of CDIMonitorUser items, fetching each user's
 * facility ID and name lists along the way, and offers static queries that return read-only
 * DataViews or user counts. Items are built with the value constructor, which has no
 * DatabaseAccess, so their Role stays null. The list accepts only CDIMonitorUser objects, and the
 * indexer casts entries back to that type.
 */
namespace VELLETRA.CDIMonitorObjects
{
	using System;
	using System.Data;
	using System.Data.OleDb;
	using VELLETRA.Data;

	/// <summary>
	///	Collection of CDIMonitorUser objects.
	/// </summary>
	public class CDIMonitorUsers : VELLETRA.Collections.BaseList
	{
		private int parentID;

		public CDIMonitorUsers(int parentID)
		{
			this.parentID = 0;
		}

		public CDIMonitorUsers(DatabaseAccess dbAccess, int parentID)
		{
			this.dbAccess = dbAccess;
			this.parentID = 0;

			// There is no filter or ORDER BY, so all users are loaded in whatever order the
			// database returns.
			OleDbDataReader r = dbAccess.ExecuteDataReader(@"SELECT RecID, UserName, Password, PasswordExpirationDate, MustChangePasswordIndicator, RoleRecID " +
															@" FROM Users");
			while (r.Read())
			{
				int i = 0;
				// DBNull columns fall back to 0, empty text, 1900-01-01 or false.
				int iCDIMonitorUserID = (r[i].GetType () == typeof (System.DBNull)) ? 0 : r.GetInt32 (i);
				i = i + 1;
				string sUserName = (r[i].GetType () == typeof (System.DBNull)) ? "" : r.GetString(i);
				i = i + 1;
				string sPassword = (r[i].GetType () == typeof (System.DBNull)) ? "" : r.GetString (i);
				i = i + 1;
				DateTime dtPasswordExpirationDate = (r[i].GetType () == typeof (System.DBNull)) ? new DateTime (1900, 1, 1) : r.GetDateTime (i);
				i = i + 1;
				bool bMustChangePasswordIndicator = (r[i].GetType () == typeof (System.DBNull)) ? false : r.GetBoolean (i);
				i = i + 1;
				int iRoleRecID = (r[i].GetType () == typeof (System.DBNull)) ? 0 : r.GetInt32 (i);
				i = i + 1;

				// Two extra lookups per user, run while the reader is still open.
				string sFacilityIDList = Facilities.GetUserFacilityIDDelimitedList (dbAccess, iCDIMonitorUserID);
				string sFacilityNameList = Facilities.GetUserFacilityNameDelimitedList (dbAccess, sFacilityIDList);

				CDIMonitorUser oItem = new CDIMonitorUser (iCDIMonitorUserID, 
															sUserName,
															sPassword,
															dtPasswordExpirationDate,
															bMustChangePasswordIndicator,
															sFacilityIDList,
															sFacilityNameList,
															iRoleRecID
															);

				this.Add(oItem);
			}
			// The reader and then the connection are closed only after the loop completes; an
			// exception inside the loop skips both.
			r.Close();
			dbAccess.CloseConnection ();
		}

		protected override int GetParentID()
		{
			return parentID;
		}

		/// <summary>
		///	Creates a new, empty item.
		/// </summary>
		/// <returns>A new CDIMonitorUser object.</returns>
		public override object GetNewItem()
		{
			return (CDIMonitorUser) new CDIMonitorUser();
		}

		protected override bool IsValidType(object reqObject)
		{
			// Compares exact types, so a class derived from CDIMonitorUser is rejected too, and a
			// wrong type throws instead of returning false.
			if (reqObject.GetType () != typeof (CDIMonitorUser))
			{
				throw new Exception ("CDIMonitorUsers only accepts CDIMonitorUser objects.");
			}
			return true;
		}

		/// <summary>
		///		Returns a meaningful DisplayTable for CDIMonitorUsers.
		/// </summary>
		/// <param name="dbAccess">DatabaseAccess</param>
		/// <param name="whereClause">SQLWhereClause</param>
		/// <returns>DataView</returns>
		public static DataView GetDisplayTable(DatabaseAccess dbAccess, string whereClause)
		{
			// whereClause is inserted as-is after WHERE, so the caller must pass a complete
			// condition, such as "1 = 1" to list every user.
			DataSet ds = dbAccess.ExecuteDataSet (string.Format(
										@"SELECT RecID, UserName " +
										@" FROM Users WHERE {0} ORDER BY UserName", 
										whereClause));
			ds.Tables[0].TableName = "Users";
			DataView dv = new DataView (ds.Tables[0]);
			// With all three flags off, bound controls cannot change the view.
			dv.AllowDelete = false;
			dv.AllowEdit = false;
			dv.AllowNew = false;
			return dv;
		}

		/// <summary>
		///		Gets the total count of CDIMonitorUsers for the <c>whereClause</c>.
		/// </summary>
		/// <param name="dbAccess">DatabaseAccess</param>
		/// <param name="whereClause">SQLWhereClause</param>
		/// <returns>the count of users within the specified where clause</returns>
		public static int GetDisplayTableCount(DatabaseAccess dbAccess, string whereClause)
		{
			int iCount = 0;
			iCount  = Convert.ToInt32 (dbAccess.ExecuteScalar (string.Format ("SELECT COUNT([Users].RecID) FROM [Users] WHERE {0}", whereClause)));
			// Closes the connection after the scalar query; GetUserCount below does not.
			dbAccess.CloseConnection ();
			return iCount;
		}


		public static DataView GetUserNameDisplayTableByRole(DatabaseAccess dbAccess, int roleRecID)
		{
			DataSet ds = dbAccess.ExecuteDataSet (
										@"SELECT UserName FROM Users "
										+ "WHERE RoleRecID = " + roleRecID.ToString () 
										+ " ORDER BY UserName");

			// The table is named "Security" here, unlike "Users" in GetDisplayTable.
			ds.Tables[0].TableName = "Security";
			DataView dv = new DataView (ds.Tables[0]);
			dv.AllowDelete = false;
			dv.AllowEdit = false;
			dv.AllowNew = false;
			return dv;
		}

		public static int GetUserCount (DatabaseAccess dbAccess)
		{
			int iCount = 0;
			iCount = (int) Convert.ToInt32 (dbAccess.ExecuteScalar ("SELECT COUNT(*) FROM Users"));
			return iCount;
		}

		public CDIMonitorUser this[int index]
		{
			get
			{
				return (CDIMonitorUser) (this.List[index]);
			}
		}
	}
}
