/*
 * Adds one dated database update and builds an archive of the contents of many tables, and also
 * prints command-line help. Update20090915 loads DRG rows for one named DRG system only when that
 * system has none yet, stamps the new version in Params, and sends everything as one batch through
 * ExecuteSQL. ResetArchive reads the stored version, queues SQLArchive rows recording a DELETE for
 * each table and then an INSERT for every current row, and submits them all in one ExecuteSQL
 * call. BuildArchiveSQLStatement turns a DataRow into INSERT text using the table name set on its
 * DataTable. Both update methods log the exception message and return false instead of throwing.
 */
using System;
using System.Data;
using System.Collections;
using System.ComponentModel;
using System.Data.Odbc;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.IO;
using VELLETRA.Security.Cryptography;
using VELLETRA;
using VELLETRA.Data;

namespace DatabaseUpdate {
	partial class DatabaseUpdateScripts{
        #region Update20090915 Function

        /// <summary>
        /// Returns true only after the batch has been passed to ExecuteSQL, and false after logging
        /// any exception thrown by a query, the DRG data source or the batch. The DRG inserts and
        /// the version stamp travel in the same list, so none of them is sent if building the list
        /// fails. If the count check finds existing DRGs, only the version stamp is queued, so
        /// running this again does not duplicate rows.
        /// </summary>
        public static bool Update20090915(DatabaseAccess dbAccess, string errorLogFilePath) {
            int index;
            ArrayList sqlPackageList;
            string drgSystemRecID;
            string drgCount;
            ArrayList drgList;
            string[] drgAy;

            try {
                sqlPackageList = new ArrayList();

                // get CMS FY2010 DRG System
                drgSystemRecID = dbAccess.ExecuteScalar("select RecID from DRGSystem where DRGSystemName = 'CMS Version 27'");

                // make sure there are no drg's in the DRG System
                drgCount = dbAccess.ExecuteScalar("select count(*) from DRG where DRGSystemID = " + drgSystemRecID);
                // ExecuteScalar hands back text, so the count is compared as the string "0"; any
                // other count, even "00", skips the seeding.
                if (drgCount == "0") {
                    // get DRG data
                    drgList = CMSFY2010DRGs.GetCMSFY2010DRGs();

                    // Each entry is expected to hold at least three '|'-separated fields, in this
                    // order: DRG code, description and relative weight. An entry with fewer fields
                    // throws IndexOutOfRangeException, which the catch below logs.
                    for (index = 0; index < drgList.Count; index++) {
                        // Example: the entry "X1|Smith's case|1.25" splits into { "X1", "Smith's
                        // case", "1.25" }.
                        drgAy = drgList[index].ToString().Split(new char[] { '|' });
                        // Only the description has its single quotes doubled, so the example
                        // becomes values (id, 'X1', 0, 'Smith''s case', 1.25). SOI is always
                        // written as 0. The code and weight are inserted as they stand, and the
                        // weight goes in unquoted as a number.
                        sqlPackageList.Add(new SqlPackage(String.Format("insert into DRG (DRGSystemID, DRG, SOI, [Description], RW) values ({0}, '{1}', {2}, '{3}', {4})",
                            drgSystemRecID, drgAy[0].ToString(), "0", drgAy[1].ToString().Replace("'", "''"), drgAy[2].ToString())));
                    }
                }

                // update the VELLETRA_DB_VER
                sqlPackageList.Add(new SqlPackage("UPDATE Params SET Value1 = '20090915' WHERE ParameterName='VELLETRA_DB_VER'"));

                // execute
                dbAccess.ExecuteSQL(sqlPackageList);

                // Reaching this point means ExecuteSQL returned without throwing.
                return true;
            } catch (Exception ex) {
                // Only ex.Message is recorded; the stack trace and inner exceptions are not
                // written to the log.
                ErrorLog.LogError(errorLogFilePath, "CDI Monitor Database Update", "The following error occurred while running database update 20090915:  " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Builds the text of one ReimbursementMapping insert, choosing the DRGSystemRecID from the
        /// weight system and, for NYAP, from the start date. Note the placeholder order: {3} is the
        /// system ID, {4} the rate and {5} the insurance ID, which matches the column list. An
        /// unknown weightSystem, or an NYAP start date outside the three ranges, returns an empty
        /// string. Dates and the rate come from ToString, so their text follows the current
        /// culture.
        /// </summary>
        private static string GetAPSQL(string weightSystem, DateTime startDate, DateTime endDate, int facilityRecID, int insuranceRecID, double rate) {
            string result = "";

            // The comparison is exact and case-sensitive, so "cms24" falls through and returns "".
            if (weightSystem == "CMS24") {
                result = String.Format("insert into ReimbursementMapping(StartDate, EndDate, FacilityRecID, InsuranceRecID, DRGSystemRecID, BaseRate) values ('{0}', '{1}', {2}, {5}, {3}, {4})",
                                            startDate.ToString(), endDate.ToString(), facilityRecID.ToString(), "7", rate.ToString(), insuranceRecID.ToString());
            } else if (weightSystem == "MAP") {
                result = String.Format("insert into ReimbursementMapping(StartDate, EndDate, FacilityRecID, InsuranceRecID, DRGSystemRecID, BaseRate) values ('{0}', '{1}', {2}, {5}, {3}, {4})",
                                            startDate.ToString(), endDate.ToString(), facilityRecID.ToString(), "19", rate.ToString(), insuranceRecID.ToString());
            } else if (weightSystem == "NYAP") {
                // NYAP ranges are inclusive on both ends. Example: a start date of 2007-03-01
                // fails the first test, passes the second and gets system 16, while 2008-07-01
                // matches none of them and yields "".
                if (startDate >= new DateTime(2000, 01, 1) && startDate <= new DateTime(2005, 12, 31)) {
                    result = String.Format("insert into ReimbursementMapping(StartDate, EndDate, FacilityRecID, InsuranceRecID, DRGSystemRecID, BaseRate) values ('{0}', '{1}', {2}, {5}, {3}, {4})",
                                            startDate.ToString(), endDate.ToString(), facilityRecID.ToString(), "15", rate.ToString(), insuranceRecID.ToString());
                } else if (startDate >= new DateTime(2006, 01, 01) && startDate <= new DateTime(2007, 12, 31)) {
                    result = String.Format("insert into ReimbursementMapping(StartDate, EndDate, FacilityRecID, InsuranceRecID, DRGSystemRecID, BaseRate) values ('{0}', '{1}', {2}, {5}, {3}, {4})",
                                            startDate.ToString(), endDate.ToString(), facilityRecID.ToString(), "16", rate.ToString(), insuranceRecID.ToString());
                } else if (startDate >= new DateTime(2008, 01, 01) && startDate <= new DateTime(2008, 06, 30)) {
                    result = String.Format("insert into ReimbursementMapping(StartDate, EndDate, FacilityRecID, InsuranceRecID, DRGSystemRecID, BaseRate) values ('{0}', '{1}', {2}, {5}, {3}, {4})",
                                            startDate.ToString(), endDate.ToString(), facilityRecID.ToString(), "17", rate.ToString(), insuranceRecID.ToString());
                }
            }

            return result;
        }

        /// <summary>
        /// Writes records only into SQLArchive; the shown code deletes nothing from the listed
        /// tables. For each table it queues a DELETE record, and after all of those it queues one
        /// INSERT record per existing row. That puts the clearing statements ahead of the row data
        /// in the archive. Returns true once ExecuteSQL returns, and false after logging any
        /// failure, including an unsupported column type raised by BuildArchiveSQLStatement.
        /// </summary>
        private static bool ResetArchive(DatabaseAccess dbAccess, string errorLogFilePath) {
            ArrayList sqlCollection;
            DataSet tableDataSet;
            string dbVer;
            string hp3ClientID;
            Decryptor objD;

            try {
                sqlCollection = new ArrayList();

                // dbVer is later put into the SQL without quotes, so the stored Params value has
                // to be numeric text such as 20090915 for those inserts to parse.
                dbVer = dbAccess.ExecuteScalar("SELECT Value1 FROM Params WHERE ParameterName = 'VELLETRA_DB_VER'");
                hp3ClientID = dbAccess.ExecuteScalar("SELECT Value1 FROM Params WHERE ParameterName = 'VELLETRA_ClientID'");
                objD = new Decryptor();
                // The stored client ID is read in encrypted form and decrypted here. A failure to
                // decrypt lands in the catch block.
                hp3ClientID = objD.Decrypt(hp3ClientID);

                // Each archive record stores a statement as text in the [SQL] column, stamped with
                // DateTime.Now in the current culture's format and the user 'System'. These DELETE
                // texts contain no quotes, so they need no escaping.
                sqlCollection.Add(new SqlPackage("INSERT INTO SQLArchive(SQLDateTime, DatabaseVersion, UserName, [SQL])  VALUES('" + DateTime.Now + "', " + dbVer + ", 'System', 'DELETE FROM BaseRate')"));
                sqlCollection.Add(new SqlPackage("INSERT INTO SQLArchive(SQLDateTime, DatabaseVersion, UserName, [SQL])  VALUES('" + DateTime.Now + "', " + dbVer + ", 'System', 'DELETE FROM CDI')"));
                sqlCollection.Add(new SqlPackage("INSERT INTO SQLArchive(SQLDateTime, DatabaseVersion, UserName, [SQL])  VALUES('" + DateTime.Now + "', " + dbVer + ", 'System', 'DELETE FROM CDIQuery')"));
                sqlCollection.Add(new SqlPackage("INSERT INTO SQLArchive(SQLDateTime, DatabaseVersion, UserName, [SQL])  VALUES('" + DateTime.Now + "', " + dbVer + ", 'System', 'DELETE FROM CDS')"));
                sqlCollection.Add(new SqlPackage("INSERT INTO SQLArchive(SQLDateTime, DatabaseVersion, UserName, [SQL])  VALUES('" + DateTime.Now + "', " + dbVer + ", 'System', 'DELETE FROM Coder')"));
                sqlCollection.Add(new SqlPackage("INSERT INTO SQLArchive(SQLDateTime, DatabaseVersion, UserName, [SQL])  VALUES('" + DateTime.Now + "', " + dbVer + ", 'System', 'DELETE FROM Facility')"));
                sqlCollection.Add(new SqlPackage("INSERT INTO SQLArchive(SQLDateTime, DatabaseVersion, UserName, [SQL])  VALUES('" + DateTime.Now + "', " + dbVer + ", 'System', 'DELETE FROM Insurance')"));
                sqlCollection.Add(new SqlPackage("INSERT INTO SQLArchive(SQLDateTime, DatabaseVersion, UserName, [SQL])  VALUES('" + DateTime.Now + "', " + dbVer + ", 'System', 'DELETE FROM Params')"));
                sqlCollection.Add(new SqlPackage("INSERT INTO SQLArchive(SQLDateTime, DatabaseVersion, UserName, [SQL])  VALUES('" + DateTime.Now + "', " + dbVer + ", 'System', 'DELETE FROM Physician')"));
                sqlCollection.Add(new SqlPackage("INSERT INTO SQLArchive(SQLDateTime, DatabaseVersion, UserName, [SQL])  VALUES('" + DateTime.Now + "', " + dbVer + ", 'System', 'DELETE FROM Query')"));
                sqlCollection.Add(new SqlPackage("INSERT INTO SQLArchive(SQLDateTime, DatabaseVersion, UserName, [SQL])  VALUES('" + DateTime.Now + "', " + dbVer + ", 'System', 'DELETE FROM Security')"));
                sqlCollection.Add(new SqlPackage("INSERT INTO SQLArchive(SQLDateTime, DatabaseVersion, UserName, [SQL])  VALUES('" + DateTime.Now + "', " + dbVer + ", 'System', 'DELETE FROM Specialty')"));
                sqlCollection.Add(new SqlPackage("INSERT INTO SQLArchive(SQLDateTime, DatabaseVersion, UserName, [SQL])  VALUES('" + DateTime.Now + "', " + dbVer + ", 'System', 'DELETE FROM Weight')"));
                sqlCollection.Add(new SqlPackage("INSERT INTO SQLArchive(SQLDateTime, DatabaseVersion, UserName, [SQL])  VALUES('" + DateTime.Now + "', " + dbVer + ", 'System', 'DELETE FROM Weights_AP')"));
                sqlCollection.Add(new SqlPackage("INSERT INTO SQLArchive(SQLDateTime, DatabaseVersion, UserName, [SQL])  VALUES('" + DateTime.Now + "', " + dbVer + ", 'System', 'DELETE FROM Weights_APR')"));
                sqlCollection.Add(new SqlPackage("INSERT INTO SQLArchive(SQLDateTime, DatabaseVersion, UserName, [SQL])  VALUES('" + DateTime.Now + "', " + dbVer + ", 'System', 'DELETE FROM Weights_CMI')"));

                // Every table below follows the same three steps: load all its rows, name the
                // DataTable, then queue one archive record per row.
                tableDataSet = dbAccess.ExecuteDataSet("SELECT * FROM Facility");
                // BuildArchiveSQLStatement takes the target table name from row.Table.TableName.
                // Without this assignment, the generated INSERT would carry whatever name
                // ExecuteDataSet gave the DataTable.
                tableDataSet.Tables[0].TableName = "Facility";
                foreach (DataRow dr in tableDataSet.Tables[0].Rows) {
                    // Quotes are doubled a second time because the generated statement is itself
                    // placed inside a string literal. BuildArchiveSQLStatement already turned
                    // O'Neil into O''Neil, and this step makes it O''''Neil in the literal, which
                    // stores the statement text with O''Neil again.
                    sqlCollection.Add(new SqlPackage("INSERT INTO SQLArchive(SQLDateTime, DatabaseVersion, UserName, [SQL])  VALUES('" + DateTime.Now + "', " + dbVer + ", 'System', '" + BuildArchiveSQLStatement(dr).Replace("'", "''") + "')"));
                }

                tableDataSet = dbAccess.ExecuteDataSet("SELECT * FROM Specialty");
                tableDataSet.Tables[0].TableName = "Specialty";
                foreach (DataRow dr in tableDataSet.Tables[0].Rows) {
                    sqlCollection.Add(new SqlPackage("INSERT INTO SQLArchive(SQLDateTime, DatabaseVersion, UserName, [SQL])  VALUES('" + DateTime.Now + "', " + dbVer + ", 'System', '" + BuildArchiveSQLStatement(dr).Replace("'", "''") + "')"));
                }

                tableDataSet = dbAccess.ExecuteDataSet("SELECT * FROM BaseRate");
                tableDataSet.Tables[0].TableName = "BaseRate";
                foreach (DataRow dr in tableDataSet.Tables[0].Rows) {
                    sqlCollection.Add(new SqlPackage("INSERT INTO SQLArchive(SQLDateTime, DatabaseVersion, UserName, [SQL])  VALUES('" + DateTime.Now + "', " + dbVer + ", 'System', '" + BuildArchiveSQLStatement(dr).Replace("'", "''") + "')"));
                }

                tableDataSet = dbAccess.ExecuteDataSet("SELECT * FROM CDS");
                tableDataSet.Tables[0].TableName = "CDS";
                foreach (DataRow dr in tableDataSet.Tables[0].Rows) {
                    sqlCollection.Add(new SqlPackage("INSERT INTO SQLArchive(SQLDateTime, DatabaseVersion, UserName, [SQL])  VALUES('" + DateTime.Now + "', " + dbVer + ", 'System', '" + BuildArchiveSQLStatement(dr).Replace("'", "''") + "')"));
                }

                tableDataSet = dbAccess.ExecuteDataSet("SELECT * FROM Coder");
                tableDataSet.Tables[0].TableName = "Coder";
                foreach (DataRow dr in tableDataSet.Tables[0].Rows) {
                    sqlCollection.Add(new SqlPackage("INSERT INTO SQLArchive(SQLDateTime, DatabaseVersion, UserName, [SQL])  VALUES('" + DateTime.Now + "', " + dbVer + ", 'System', '" + BuildArchiveSQLStatement(dr).Replace("'", "''") + "')"));
                }

                tableDataSet = dbAccess.ExecuteDataSet("SELECT * FROM Insurance");
                tableDataSet.Tables[0].TableName = "Insurance";
                foreach (DataRow dr in tableDataSet.Tables[0].Rows) {
                    sqlCollection.Add(new SqlPackage("INSERT INTO SQLArchive(SQLDateTime, DatabaseVersion, UserName, [SQL])  VALUES('" + DateTime.Now + "', " + dbVer + ", 'System', '" + BuildArchiveSQLStatement(dr).Replace("'", "''") + "')"));
                }

                tableDataSet = dbAccess.ExecuteDataSet("SELECT * FROM Params");
                tableDataSet.Tables[0].TableName = "Params";
                foreach (DataRow dr in tableDataSet.Tables[0].Rows) {
                    sqlCollection.Add(new SqlPackage("INSERT INTO SQLArchive(SQLDateTime, DatabaseVersion, UserName, [SQL])  VALUES('" + DateTime.Now + "', " + dbVer + ", 'System', '" + BuildArchiveSQLStatement(dr).Replace("'", "''") + "')"));
                }

                tableDataSet = dbAccess.ExecuteDataSet("SELECT * FROM Physician");
                tableDataSet.Tables[0].TableName = "Physician";
                foreach (DataRow dr in tableDataSet.Tables[0].Rows) {
                    sqlCollection.Add(new SqlPackage("INSERT INTO SQLArchive(SQLDateTime, DatabaseVersion, UserName, [SQL])  VALUES('" + DateTime.Now + "', " + dbVer + ", 'System', '" + BuildArchiveSQLStatement(dr).Replace("'", "''") + "')"));
                }

                tableDataSet = dbAccess.ExecuteDataSet("SELECT * FROM Query");
                tableDataSet.Tables[0].TableName = "Query";
                foreach (DataRow dr in tableDataSet.Tables[0].Rows) {
                    sqlCollection.Add(new SqlPackage("INSERT INTO SQLArchive(SQLDateTime, DatabaseVersion, UserName, [SQL])  VALUES('" + DateTime.Now + "', " + dbVer + ", 'System', '" + BuildArchiveSQLStatement(dr).Replace("'", "''") + "')"));
                }

                tableDataSet = dbAccess.ExecuteDataSet("SELECT * FROM Security");
                tableDataSet.Tables[0].TableName = "Security";
                foreach (DataRow dr in tableDataSet.Tables[0].Rows) {
                    sqlCollection.Add(new SqlPackage("INSERT INTO SQLArchive(SQLDateTime, DatabaseVersion, UserName, [SQL])  VALUES('" + DateTime.Now + "', " + dbVer + ", 'System', '" + BuildArchiveSQLStatement(dr).Replace("'", "''") + "')"));
                }

                tableDataSet = dbAccess.ExecuteDataSet("SELECT * FROM Weight");
                tableDataSet.Tables[0].TableName = "Weight";
                foreach (DataRow dr in tableDataSet.Tables[0].Rows) {
                    sqlCollection.Add(new SqlPackage("INSERT INTO SQLArchive(SQLDateTime, DatabaseVersion, UserName, [SQL])  VALUES('" + DateTime.Now + "', " + dbVer + ", 'System', '" + BuildArchiveSQLStatement(dr).Replace("'", "''") + "')"));
                }

                tableDataSet = dbAccess.ExecuteDataSet("SELECT * FROM Weights_AP");
                tableDataSet.Tables[0].TableName = "Weights_AP";
                foreach (DataRow dr in tableDataSet.Tables[0].Rows) {
                    sqlCollection.Add(new SqlPackage("INSERT INTO SQLArchive(SQLDateTime, DatabaseVersion, UserName, [SQL])  VALUES('" + DateTime.Now + "', " + dbVer + ", 'System', '" + BuildArchiveSQLStatement(dr).Replace("'", "''") + "')"));
                }

                tableDataSet = dbAccess.ExecuteDataSet("SELECT * FROM Weights_APR");
                tableDataSet.Tables[0].TableName = "Weights_APR";
                foreach (DataRow dr in tableDataSet.Tables[0].Rows) {
                    sqlCollection.Add(new SqlPackage("INSERT INTO SQLArchive(SQLDateTime, DatabaseVersion, UserName, [SQL])  VALUES('" + DateTime.Now + "', " + dbVer + ", 'System', '" + BuildArchiveSQLStatement(dr).Replace("'", "''") + "')"));
                }

                tableDataSet = dbAccess.ExecuteDataSet("SELECT * FROM Weights_CMI");
                tableDataSet.Tables[0].TableName = "Weights_CMI";
                foreach (DataRow dr in tableDataSet.Tables[0].Rows) {
                    sqlCollection.Add(new SqlPackage("INSERT INTO SQLArchive(SQLDateTime, DatabaseVersion, UserName, [SQL])  VALUES('" + DateTime.Now + "', " + dbVer + ", 'System', '" + BuildArchiveSQLStatement(dr).Replace("'", "''") + "')"));
                }

                // cdi data
                tableDataSet = dbAccess.ExecuteDataSet("SELECT * FROM CDI");
                // The CDI and CDIQuery rows are queued last, after all the reference tables.
                tableDataSet.Tables[0].TableName = "CDI";
                foreach (DataRow dr in tableDataSet.Tables[0].Rows) {
                    sqlCollection.Add(new SqlPackage("INSERT INTO SQLArchive(SQLDateTime, DatabaseVersion, UserName, [SQL])  VALUES('" + DateTime.Now + "', " + dbVer + ", 'System', '" + BuildArchiveSQLStatement(dr).Replace("'", "''") + "')"));
                }

                tableDataSet = dbAccess.ExecuteDataSet("SELECT * FROM CDIQuery");
                tableDataSet.Tables[0].TableName = "CDIQuery";
                foreach (DataRow dr in tableDataSet.Tables[0].Rows) {
                    sqlCollection.Add(new SqlPackage("INSERT INTO SQLArchive(SQLDateTime, DatabaseVersion, UserName, [SQL])  VALUES('" + DateTime.Now + "', " + dbVer + ", 'System', '" + BuildArchiveSQLStatement(dr).Replace("'", "''") + "')"));
                }

                // The whole archive, one item per row across every table plus the DELETE records,
                // is held in memory and submitted in a single call.
                dbAccess.ExecuteSQL(sqlCollection);

                return true;
            } catch (Exception ex) {
                // The message names ResetArchive, so its failures can be told apart from update
                // failures in the same log.
                ErrorLog.LogError(errorLogFilePath, "CDI Monitor Database Update", "The following error occurred while running ResetArchive():  " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Produces one INSERT statement that recreates the row in the table named by
        /// row.Table.TableName. It lists every column in brackets and formats each value according
        /// to the column's .NET type. Example: a Coder row with Name "Ann" (String) and ID 5
        /// (Int32) gives INSERT INTO Coder([Name], [ID]) VALUES('Ann', 5). A column of any type
        /// outside the switch throws.
        /// </summary>
        private static string BuildArchiveSQLStatement(DataRow row) {
            string result = "INSERT INTO " + row.Table.TableName + "(";

            // columns
            foreach (DataColumn dc in row.Table.Columns) {
                result += "[" + dc.ColumnName + "], ";
            }
            // Drops the trailing ", " left by the last column name.
            result = result.Substring(0, result.Length - 2);

            result += ") VALUES(";

            // values
            foreach (DataColumn dc in row.Table.Columns) {
                // DataType.ToString() yields the full type name, such as "System.Int32", which the
                // cases below match exactly. A DBNull value gives "" from ToString(), which is why
                // each case checks for the empty string.
                switch (dc.DataType.ToString()) {
                    case "System.String":
                        // Strings keep their text with quotes doubled. A null string becomes ''
                        // rather than SQL null.
                        result += "'" + row[dc.ColumnName].ToString().Replace("'", "''") + "', ";
                        break;
                    case "System.Int16":
                        // A null in a numeric column is written as 0 rather than null, so
                        // restoring the row does not bring back the original null.
                        if (row[dc.ColumnName].ToString() == "") { result += "0, "; } else { result += row[dc.ColumnName].ToString() + ", "; }
                        break;
                    case "System.Int32":
                        if (row[dc.ColumnName].ToString() == "") { result += "0, "; } else { result += row[dc.ColumnName].ToString() + ", "; }
                        break;
                    case "System.Boolean":
                        // The non-empty text of a Boolean is converted by
                        // DatabaseAccess.FormatBool for SQL Server, and a null is written as 0.
                        if (row[dc.ColumnName].ToString() == "") { result += "0, "; } else { result += DatabaseAccess.FormatBool(row[dc.ColumnName].ToString(), DatabaseType.SQLServer) + ", "; }
                        break;
                    case "System.DateTime":
                        if (row[dc.ColumnName].ToString() == "") {
                            // Dates are the only type whose null is kept as SQL null.
                            result += "null, ";
                        } else {
                            DateTime date = Convert.ToDateTime(row[dc.ColumnName].ToString());

                            // Any date before 1900-01-01 or after 2079-01-01 is replaced with
                            // 1900-01-01. For example, 1850-05-01 is archived as 1900-01-01.
                            if (date < new DateTime(1900, 1, 1) || date > new DateTime(2079, 1, 1)) { date = new DateTime(1900, 1, 1); }

                            // The date is quoted in the current culture's default format,
                            // including the time of day.
                            result += "'" + date.ToString() + "', ";
                        }
                        break;
                    case "System.Float":
                        if (row[dc.ColumnName].ToString() == "") { result += "0, "; } else { result += row[dc.ColumnName].ToString() + ", "; }
                        break;
                    case "System.Decimal":
                        if (row[dc.ColumnName].ToString() == "") { result += "0, "; } else { result += row[dc.ColumnName].ToString() + ", "; }
                        break;
                    case "System.Double":
                        if (row[dc.ColumnName].ToString() == "") { result += "0, "; } else { result += row[dc.ColumnName].ToString() + ", "; }
                        break;
                    // Any other type, such as Int64, Guid or byte[], raises this exception. It
                    // ends the whole statement build, and ResetArchive then logs the message and
                    // returns false.
                    default:
                        throw new Exception("Failed to account for data type " + dc.DataType.ToString() + ".");
                }
            }
            // Drops the trailing ", " after the last value.
            result = result.Substring(0, result.Length - 2);

            result += ")";

            return result;
        }

        #endregion

        #region WriteHelpText Function

        /// <summary>
        /// Prints usage to the console for the four positional arguments. The first two are
        /// required, and the last two are optional: the reset-archive flag, which defaults to
        /// false, and the target version, which defaults to the latest.
        /// </summary>
        private static void WriteHelpText() {
            // header
            Console.WriteLine();
            Console.WriteLine();
            Console.WriteLine("*****************************************************");
            Console.WriteLine(" VELLETRA Database Update Help");
            Console.WriteLine("*****************************************************");
            Console.WriteLine();
            // The sample line shows the order in which the arguments are expected.
            Console.WriteLine("COMMAND LINE SAMPLE:  DatabaseUpdate.exe param1 param2 param3 param4");
            Console.WriteLine();
            Console.WriteLine();

            // param descriptions
            Console.WriteLine("PARAM1: Database Connection String.");
            Console.WriteLine("Description:  The OleDb connection string.  Required.");
            Console.WriteLine();

            Console.WriteLine("PARAM2: Error Log File Path.");
            Console.WriteLine("Description:  The file path to the error log including the file name and extension.  Required.");
            Console.WriteLine();

            Console.WriteLine("PARAM3: Reset Archive Indicator.");
            // This text promises the literal values 'true' or 'false'.
            Console.WriteLine("Description:  Determines if this is a database update or a archive reset operation.  Accepts 'true' or 'false'. Optional.  Default:  false.");
            Console.WriteLine();

            Console.WriteLine("PARAM4: Database Version.");
            // When this argument is left out, the text says the update goes to the latest version.
            Console.WriteLine("Description:  The database version to update to.  Optional.  Default:  The latest version.");
            Console.WriteLine();
        }

        #endregion
    }
}
