/*
 * Turns database tables into DataTables and turns their pending row changes back into SQL text.
 * The GetTable overloads build SELECT statements and run them through a DatabaseAccess that is
 * created on first use from the connection string. Each result passes through GetTableSchema, and
 * a table name is then stamped on it. GetSQLPack walks a table's rows and, by RowState, asks
 * GetInsertCommand, GetUpdateCommand or GetDeleteSQL for one statement per row, wrapping each in a
 * SqlPackage. UpdateTable runs such a list at once, while the SQLPackAdd methods collect
 * statements in a shared member list that SQLPackExecute runs and then clears.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using System.Collections;
using System.Globalization;

namespace VELLETRA.Data
{
    /// <summary>
    /// Reads database tables and writes their row changes back as SQL statements.
    /// </summary>
    public class TableIO
    {
        /// <summary>
        /// Read only when the DatabaseAccess property first builds its instance.
        /// </summary>
        private string mConnectionString;
        /// <summary>
        /// Cached by the DatabaseAccess property and then reused by every query and execution in
        /// this class.
        /// </summary>
        private DatabaseAccess mDatabaseAccess;
        /// <summary>
        /// Pending SqlPackage objects, kept in the order SQLPackAdd queued them, until
        /// SQLPackExecute runs and empties the list or SQLPackClear empties it.
        /// </summary>
        private ArrayList mSQLPack;

        #region "Constructors"

        /// <summary>
        /// Only stores the connection string and creates the empty package list; no database work
        /// happens until DatabaseAccess is first read.
        /// </summary>
        public TableIO(String szConnectString)
        {
            mConnectionString = szConnectString;
            //Instatiate our list
            mSQLPack = new ArrayList();
        }
        #endregion
        #region "Properties"
        /// <summary>
        /// Builds the DatabaseAccess on first read from the connection string held at that moment,
        /// so setting ConnectionString afterwards does not change the cached instance.
        /// </summary>
        public DatabaseAccess DatabaseAccess
        {
            get
            {
                if (mDatabaseAccess == null)
                {
                    mDatabaseAccess = new DatabaseAccess(mConnectionString);
                }
                return mDatabaseAccess;
            }
        }
        /// <summary>
        /// Get/Set the Connection string.
        /// </summary>
        public String ConnectionString
        {
            get
            {
                return mConnectionString;
            }
            set
            {
                mConnectionString = value;
            }
        }
        #endregion














        /// <summary>
        /// Returns a table from the SQL Server database. SELECT * FROM.
        /// </summary>
        /// <param name="szTableName">Name of the Table to return.</param>
        /// <param name="bLimited">Filter the result by 500</param>
        /// <returns>Table Schema filled dataset.</returns>
        public DataTable GetTable(string szTableName, bool bLimited)
        {
            string szSQL;
            // A name containing SELECT is run as a complete query; anything else is wrapped, e.g.
            // Orders becomes SELECT * FROM Orders. The check is case-sensitive, so text with a
            // lowercase select is wrapped too.
            if (szTableName.IndexOf("SELECT")==-1)
            {
                szSQL = "SELECT * FROM " + szTableName;
            }
            else
            {
                szSQL = szTableName;
            }
            DataTable dt=null ;
            //How many rows are we returning?....Default 500 rows
            if(bLimited)
            {
               // With bLimited, 500 is passed to ExecuteDataSet as the limit; only the first table
               // of the returned DataSet is used.
               dt = DatabaseAccess.ExecuteDataSet(szSQL,500).Tables[0];
            }
            else
            {
               dt=DatabaseAccess.ExecuteDataSet(szSQL).Tables[0];
            }
            // dt is replaced by the table GetTableSchema returns, so the name below is set on that
            // returned table.
            dt = DatabaseAccess.GetTableSchema(dt);
            
            // Only a bare table name is stamped; for a full query TableName stays as returned, and
            // GetSQLPack would build statements against that name.
            if(szTableName.IndexOf("SELECT")==-1) 
            {
                dt.TableName = szTableName;
            }

            return dt;
        }


        /// <summary>
        /// Returns a table from the SQL Server database. SELECT * FROM WHERE...
        /// </summary>
        /// <param name="szTableName">Name of the Table to return.</param>
        /// <param name="szWhereClause">The where clause to filter with.</param>
        /// <returns>Table Schema filled dataset.</returns>
        public DataTable GetTable(string szTableName, string szWhereClause, bool bLimited)
        {
            string szSQL = "";

            // The clause is inserted verbatim, e.g. Orders and Qty > 5 give SELECT * FROM Orders
            // WHERE Qty > 5, so it must be a valid, non-empty SQL condition.
            szSQL = "SELECT * FROM " + szTableName;
            szSQL += " WHERE ";
            szSQL += szWhereClause;
            DataTable dt = null;

            if (bLimited)
            {
                dt = DatabaseAccess.ExecuteDataSet(szSQL, 500).Tables[0];
            }
            else
            {
                dt = DatabaseAccess.ExecuteDataSet(szSQL).Tables[0];
            }

            dt=DatabaseAccess.GetTableSchema(dt);
            // TableName is set so GetSQLPack can later use it as the target of generated INSERT,
            // UPDATE and DELETE statements.
            dt.TableName = szTableName;
            return dt;
        }
        /// <summary>
        /// Returns a table from the SQL Server database. SELECT * FROM WHERE RecID = ...
        /// </summary>
        /// <param name="szTableName">Name of the Table to return.</param>
        /// <param name="iRecID">The RecID to filter with.</param>
        /// <returns>Table Schema filled dataset.</returns>
        public DataTable GetTable(string szTableName, int iRecID)
        {
            String szSQL="";

            // Always reads by RecID and passes no limit, e.g. Orders and 42 give SELECT * FROM
            // Orders WHERE RecID = 42.
            szSQL="SELECT * FROM " + szTableName;
            szSQL+= " WHERE RecID = ";
            szSQL+= Convert.ToString(iRecID);
            DataTable dt = DatabaseAccess.ExecuteDataSet(szSQL).Tables[0];
            dt=DatabaseAccess.GetTableSchema(dt);
            dt.TableName = szTableName;

            return dt;
        }

        public int GetLastRecID(string szTable)
        {
            int iLast = 0;
            // IDENT_CURRENT is a SQL Server function returning the last identity value generated
            // for the named table, so this query works only against SQL Server.
            String szSQL = "SELECT IDENT_CURRENT('" + szTable +  "')";

            iLast = Convert.ToInt32(DatabaseAccess.ExecuteScalar(szSQL));

            return iLast;
        }
        /// <summary>
        /// Updates a table given a datatable.
        /// </summary>
        /// <param name="dt">Datatable Populated with the data to insert.</param>
        public void UpdateTable(DataTable dt)
        {
            // Statements are built before the try, so an error while building one, such as a
            // missing RecID column, is thrown before anything runs; a table with no pending
            // changes yields an empty list and no database call.
            ArrayList al = GetSQLPack(dt);

            try
            {
                if (al.Count>0)
                {
                    DatabaseAccess.ExecuteSQL(al);
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }




        #region "SQL Pack"
        /// <summary>
        /// Execute SQL Packege.  Then clears package.
        /// </summary>
        public void SQLPackExecute()
        {
            //Was an empty or null SQL Packaage sent?
            if (mSQLPack == null)
            {
                return;
            }

            try
            {
                // An empty package skips the database call but still reaches Clear.
                if (mSQLPack.Count > 0)
                {
                    DatabaseAccess.ExecuteSQL(mSQLPack);
                }
                // Clear runs only after ExecuteSQL returns; if it throws, the queued statements
                // stay in the list until SQLPackClear or a later execute.
                mSQLPack.Clear();
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        /// <summary>
        /// Add statements to list from a table's ROWSTATE
        /// </summary>
        /// <param name="dt"></param>
        public void SQLPackAdd(DataTable dt)
        {
            ArrayList al = GetSQLPack(dt);

            foreach (SqlPackage sp in al)
            {
                // Each statement is copied into a new SqlPackage built from its SqlStatement text
                // alone. Row states are left unchanged, so adding the same table twice queues its
                // statements twice.
                mSQLPack.Add(new SqlPackage(sp.SqlStatement));
            }
        }
        /// <summary>
        /// Queues the text unchanged after anything already queued, e.g. a call after
        /// SQLPackAdd(dt) places this statement behind dt's statements.
        /// </summary>
        public void SQLPackAdd(string szsql)
        {
            mSQLPack.Add(new SqlPackage(szsql));
        }
        /// <summary>
        /// Clears current package.
        /// </summary>
        public void SQLPackClear()
        {
            mSQLPack.Clear();
        }
        /// <summary>
        /// Gets list of SQL statements from a table's ROWSTATE
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public ArrayList GetSQLPack(DataTable dt)
        {
            ArrayList al=new ArrayList();
            string szSQL = "";
           
            for (int iCount=0;iCount<dt.Rows.Count;iCount++)
            {
                szSQL = "";
                // Only Added, Modified and Deleted rows produce a statement; other states leave
                // szSQL empty and are skipped, e.g. one added and two unchanged rows yield a
                // single INSERT. Statements follow row order.
                switch(dt.Rows[iCount].RowState)
                {
                    case DataRowState.Added:
                        szSQL = GetInsertCommand(dt.Rows[iCount], dt.TableName);
                        break;
                    case DataRowState.Modified:
                        szSQL = GetUpdateCommand(dt.Rows[iCount],dt.TableName);
                        break;
                    case DataRowState.Deleted:
                        szSQL = GetDeleteSQL(dt.Rows[iCount], dt.TableName);
                        break;
                }
                if (szSQL != "")
                {
                    al.Add(new SqlPackage(szSQL));
                }
            }
            return al;
        }
        /// <summary>
        /// Builds and returns an SQL Update statement given a DataRow, 
        /// SQL will be RecID based.
        /// </summary>
        /// <param name="drv"></param>
        /// <returns></returns>
        public String GetUpdateCommand(DataRow drv, String szTable)
        {
            // The table name is used without brackets here, unlike in the INSERT and DELETE
            // builders.
            String szSQL=  "UPDATE " + szTable + " SET ";

            foreach(DataColumn dc in drv.Table.Columns)
            {
                // RecID and DBUID are never assigned; RecID instead identifies the row in the
                // WHERE clause.
                if(dc.ColumnName.ToString() != "RecID" && dc.ColumnName.ToString() != "DBUID")
                {
                    //Check for the NO_UPDATE tag
                    if (dc.ExtendedProperties.Count > 0)
                    {
                        // A column whose NO_UPDATE extended property is the text TRUE is left out
                        // of the SET list.
                        if (dc.ExtendedProperties["NO_UPDATE"].ToString() == "TRUE")
                        {
                            continue;
                        }
                    }
                    szSQL +=" " + dc.ColumnName.ToString();
                    szSQL +=" = ";
                    // The CLR type name picks the literal form, and each case's continue moves on
                    // to the next column.
                    switch (dc.DataType.ToString())
                    {
                        case "System.Byte":
                            // A byte value is written as is; DBNull or any non-byte value is
                            // written as 0.
                            szSQL += (drv[dc.ColumnName] is byte ? drv[dc.ColumnName].ToString() : "0") + ",";
                            continue;
                        case "System.String":
                            // Single quotes are doubled, so O'Neil becomes 'O''Neil'; DBNull
                            // prints as an empty string and is stored as ''.
                            szSQL =szSQL + "'" + drv[dc.ColumnName].ToString().Replace("'", "''") + "',";
                            continue;
                        case "System.Int16":
                            // DBNull converts to an empty string, so a null number is written as 0
                            // rather than NULL.
                            if (drv[dc.ColumnName].ToString() != "")
                            { szSQL = szSQL + drv[dc.ColumnName] + ",";}
                            else
                            { szSQL += " 0,";}

                            continue;
                        case "System.Int32Col":
                        case "System.Int32":
                            if (drv[dc.ColumnName].ToString() != "")
                            { szSQL = szSQL + drv[dc.ColumnName] + ",";}
                            else
                            { szSQL += " 0,";}
                            continue;
                        case "System.Int64":
                            if (drv[dc.ColumnName].ToString() != "")
                            { szSQL = szSQL + drv[dc.ColumnName] + ",";}
                            else
                            { szSQL += " 0,";}
                            continue;
                        // Invariant culture keeps a period as decimal separator, e.g. 3.5 stays
                        // 3.5 instead of 3,5, which would split the value in the comma-separated
                        // list.
                        case "System.Decimal":
                            if (drv[dc.ColumnName].ToString() != "")
                            { szSQL = szSQL + Convert.ToString(drv[dc.ColumnName], CultureInfo.InvariantCulture) + ",";}
                            else
                            { szSQL += " 0,";}
                            continue;
                        case "System.Double":
                            if (drv[dc.ColumnName].ToString() != "")
                            { szSQL = szSQL + Convert.ToString(drv[dc.ColumnName], CultureInfo.InvariantCulture) + ",";}
                            else
                            { szSQL += " 0,";}
                            continue;
                        case "System.Boolean":
                             // Convert.ToBoolean cannot convert DBNull, so a null flag is first
                             // written back into the DataRow as false; building the statement
                             // therefore changes the row itself.
                             if (drv[dc.ColumnName].GetType()== typeof(System.DBNull))
                                {
							        drv[dc.ColumnName]=false;
                                }
                            if (Convert.ToBoolean(drv[dc.ColumnName]))
                            {szSQL += "1,";}
                            else
                            {szSQL += "0,";}
                            continue;
                        case "System.DateTime":
                            // Nothing but the comma is added here, so FormatDate's result must be
                            // a complete SQL literal for the date text.
                            szSQL += DatabaseAccess.FormatDate(drv[dc.ColumnName].ToString());
                            szSQL += ",";
                            continue;
                        default:
                            szSQL = szSQL + "'" + drv[dc.ColumnName].ToString().Replace("'", "''") + "',";
                            continue;
                    }
                }
            }
            //Eat the training comma
            szSQL=szSQL.Substring(0,szSQL.Length-1);
            // The row's current RecID picks the target, e.g. RecID 7 with Name A and Qty 2 gives
            // UPDATE T SET  Name = 'A', Qty = 2 WHERE RECID = 7.
            szSQL =szSQL+ " WHERE RECID = " + drv["RecID"];
            return szSQL;
        }

        /// <summary>
        /// Builds and returns an SQL Insert statement given a DataRow, SQL will
        /// be RecID based.
        /// </summary>
        /// <param name="drv"></param>
        /// <returns></returns>
        public String GetInsertCommand(DataRow drv, String szTable)
        {
            // Two passes over the same columns build the bracketed column list and then the VALUES
            // list. Both passes skip the same columns, so names and values line up by position.
            string szSQL = "INSERT INTO [" + szTable + "](";
            foreach (DataColumn dc in drv.Table.Columns)
            {
                // RecID, DBUID and byte array columns are not inserted.
                if (dc.ColumnName.ToString() != "RecID" && dc.ColumnName.ToString() != "DBUID" && dc.DataType.ToString() != "System.Byte[]")
                {
                    //Check for the NO_UPDATE tag
                    if (dc.ExtendedProperties.Count > 0)
                    {
                        if (dc.ExtendedProperties["NO_UPDATE"].ToString() == "TRUE")
                        {
                            continue;
                        }
                    }

                    szSQL = szSQL + "[" + dc.ColumnName.ToString() + "],";
                }
            }
            // Drops the trailing comma, e.g. [Name],[Qty], becomes [Name],[Qty] before ) VALUES (
            // is added.
            szSQL = szSQL.Substring(0, szSQL.Length - 1);
            szSQL += ") VALUES (";
            foreach (DataColumn dc in drv.Table.Columns)
            {
                // This filter must match the first pass exactly; changing one without the other
                // shifts values into the wrong columns.
                if (dc.ColumnName.ToString() != "RecID" && dc.ColumnName.ToString() != "DBUID" && dc.DataType.ToString() != "System.Byte[]")
                {
                    //Check for the NO_UPDATE tag
                    if (dc.ExtendedProperties.Count > 0)
                    {
                        if (dc.ExtendedProperties["NO_UPDATE"].ToString() == "TRUE")
                        {
                            continue;
                        }
                    }

                    // Literals follow the same rules as in GetUpdateCommand, e.g. a row with Name
                    // A and Qty 2 gives INSERT INTO [T]([Name],[Qty]) VALUES ('A',2).
                    switch (dc.DataType.ToString())
                    {
                        case "System.String":
                            szSQL = szSQL + "'" + drv[dc.ColumnName].ToString().Replace("'", "''") + "',";
                            continue;
                        case "System.Int16":
                            if (drv[dc.ColumnName].ToString() != "")
                            {szSQL = szSQL + drv[dc.ColumnName] + ",";}
                            else
                            {szSQL += " 0,";}
                            continue;
                        case "System.Int32Col":
                            if (drv[dc.ColumnName].ToString() != "")
                            {szSQL = szSQL + drv[dc.ColumnName] + ",";}
                            else
                            {szSQL += " 0,";}
                            continue;
                        case "System.Int32":
                            if (drv[dc.ColumnName].ToString() != "")
                            {szSQL = szSQL + drv[dc.ColumnName] + ",";}
                            else
                            {szSQL += " 0,";}
                            continue;
                        case "System.Int64":
                            if (drv[dc.ColumnName].ToString() != "")
                            {szSQL = szSQL + drv[dc.ColumnName] + ",";}
                            else
                            {szSQL += " 0,";}
                            continue;
                        case "System.Decimal":
                            if (drv[dc.ColumnName].ToString() != "")
                            {szSQL = szSQL + Convert.ToString(drv[dc.ColumnName], CultureInfo.InvariantCulture) + ",";}
                            else
                            {szSQL += " 0,";}
                            continue;
                        case "System.Double":
                            if (drv[dc.ColumnName].ToString() != "")
                            {szSQL = szSQL + Convert.ToString(drv[dc.ColumnName], CultureInfo.InvariantCulture) + ",";}
                            else
                            {szSQL += " 0,";}
                            continue;
                        case "System.Boolean":
                            // As in updates, a DBNull flag is set to false in the row itself
                            // before conversion.
                            if (drv[dc.ColumnName].GetType() == typeof (System.DBNull))
                            {drv[dc.ColumnName] = Convert.ToBoolean("False");}
                            if (Convert.ToBoolean(drv[dc.ColumnName]))
                            {szSQL += "1,";}
                            else
                            {szSQL += "0,";}
                            continue;
                        case "System.Byte":
                            // Only an actual byte value is written; DBNull becomes 0.
                            if (drv[dc.ColumnName].GetType()==typeof(byte))
                            {
                                szSQL = szSQL + Convert.ToByte(drv[dc.ColumnName]) + ",";
                            }
                            else
                            {
                                szSQL += "0,";
                            }

                            continue;
                        case "System.DateTime":
                            szSQL += DatabaseAccess.FormatDate(drv[dc.ColumnName].ToString());
                            szSQL += ",";
                            continue;
                        default:
                            szSQL = szSQL + "'" + drv[dc.ColumnName].ToString().Replace("'", "''") + "',";
                            continue;
                    }
                }
            }
            szSQL = szSQL.Substring(0, szSQL.Length - 1);
            szSQL += ")";
            return szSQL;
        }
        /// <summary>
        /// Builds and returns an SQL Delete statement given a DataRow, 
        /// will be RecID based.
        /// </summary>
        /// <param name="drv"></param>
        /// <returns></returns>
        public String GetDeleteSQL(DataRow drv, String szTable)
        {
            string szSQL = "DELETE FROM [" + szTable + "] WHERE (RecID = ";
            // A deleted row's current values can't be read, so the Original RecID is used, e.g.
            // RecID 7 gives DELETE FROM [T] WHERE (RecID = 7).
            szSQL = szSQL + Convert.ToInt32(drv["RecID", DataRowVersion.Original]);
            szSQL += ")";
            return szSQL;
        }
        #endregion

		/// <summary>
		/// Runs one query through DatabaseAccess and returns its single result as a string; any
		/// error is thrown on to the caller.
		/// </summary>
		public string ExecuteScalar(string szsql)
		{
			 string szresult = "";

			try
			{
				szresult = DatabaseAccess.ExecuteScalar(szsql);
			}
			catch(Exception e)
			{
				throw e;
			}
			return szresult;

		}
    }
}
