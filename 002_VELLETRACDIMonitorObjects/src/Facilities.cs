/*
 * Holds a name-ordered list of Facility items, plus static helpers for displaying facilities and
 * for linking users to facilities. The main constructor loads Facility rows through a data reader,
 * maps DBNull columns to defaults and adds one Facility per row. The user helpers pass facility
 * IDs around as a comma-separated string. One builds that string from UsersToFacilities rows, one
 * turns it into a comma-and-space list of names, and one replaces a user's links with the IDs it
 * contains.
 */
using System;
using System.Data;
using System.Data.OleDb;

using VELLETRA.Data;
using VELLETRA.Collections;

namespace VELLETRA.CDIMonitorObjects
{
    /// <summary>
    /// Define class for at list of Facility objects.
    /// </summary>
    public class Facilities : BaseList
    {
        #region Fields
        private int parentID;
        #endregion

        #region Business Object Constructors
        public Facilities()
        {
        }
        public Facilities(int parentID)
        {
            this.parentID = 0;
        }
        /// <summary>
        /// Chains to the loader with includeInactiveIndicator set to true, so every facility,
        /// inactive ones included, is loaded.
        /// </summary>
        public Facilities(DatabaseAccess dbAccess, int parentID)
            : this(dbAccess, true)
        {

        }
        public Facilities(DatabaseAccess dbAccess, bool includeInactiveIndicator)
        {
            this.dbAccess = dbAccess;
            this.parentID = parentID;

            string SQL;
            //select all the facilities.
            SQL = "SELECT RecID, Name, ClientID, Inactive FROM Facility";

            //select all the facilities EXCEPT for the ones that are inactive.
            if (includeInactiveIndicator == false)
            {
                // Passing false keeps only rows whose Inactive is false, with the value written by
                // FormatBool for the current database.
                SQL += " WHERE Inactive = " + this.dbAccess.FormatBool("False");
            }

            SQL += " ORDER BY Facility.Name";

            OleDbDataReader facilityData = dbAccess.ExecuteDataReader(SQL);
            while (facilityData.Read())
            {
                int fieldNum = 0;
                // fieldNum follows the SELECT order (RecID, Name, ClientID, Inactive). DBNull
                // becomes 0, an empty string or false before the typed getter is called.
                int recID = (facilityData[fieldNum].GetType() == typeof(System.DBNull) ? 0 : facilityData.GetInt32(fieldNum));
                fieldNum++;

                string name = (facilityData[fieldNum].GetType() == typeof(System.DBNull) ? "" : facilityData.GetString(fieldNum));
                fieldNum++;

                string clientID = (facilityData[fieldNum].GetType() == typeof(System.DBNull) ? "" : facilityData.GetString(fieldNum));
                fieldNum++;

                bool inactive = (facilityData[fieldNum].GetType() == typeof(System.DBNull) ? false : facilityData.GetBoolean(fieldNum));
                fieldNum++;

                Facility item = new Facility(recID, name, clientID, inactive);
                this.Add(item);
            }
            facilityData.Close();
            dbAccess.CloseConnection();
        }
        #endregion

        #region BaseList Members
        protected override int GetParentID()
        {
            return this.parentID;
        }
        public override object GetNewItem()
        {
            return new Facility();
        }
        protected override bool IsValidType(object reqObject)
        {
            if (reqObject.GetType() != typeof(Facility))
            {
                throw new System.Exception("Facilities only accepts Facility objects.");
            }
            return true;
        }
        #endregion

 		#region Public Static methods
        //Retrieve a display table filtered by whereClause.
		public static DataView GetDisplayTable(DatabaseAccess dbAccess, string whereClause)
		{
            // whereClause is inserted into the SQL unchanged and must be a complete condition. The
            // returned view has its add, edit and delete permissions turned off.
            DataSet ds = dbAccess.ExecuteDataSet(String.Format("SELECT RecID, [Name] FROM Facility WHERE {0} ORDER BY [Name]", whereClause));
			
			ds.Tables[0].TableName = "Facility";
			DataView dv = new DataView(ds.Tables[0]);
			dv.AllowDelete = false;
			dv.AllowEdit = false;
			dv.AllowNew = false;
			
			return dv;
		}

        //Retrieve a count of a display table filtered by whereClause.
        public static int GetDisplayTableCount(DatabaseAccess dbAccess, string whereClause)
        {
            int count = 0;

            // Only the Facility table is in scope, so whereClause may name only its columns. The
            // connection is closed after the scalar has been read.
            count = System.Convert.ToInt32(dbAccess.ExecuteScalar(String.Format("SELECT COUNT(Facility.RecID) FROM Facility WHERE {0}", whereClause)));
            dbAccess.CloseConnection();

            return count;
        }

        public static string GetUserFacilityIDDelimitedList(DatabaseAccess dbAccess, int userID)
        {
            string facilityIDList = "";

            // Each linked facility ID gets a trailing comma. For rows 3 and 7 the string becomes
            // "3,7," and the last comma is cut, giving "3,7". A user with no links gets an empty
            // string.
            DataSet ds = dbAccess.ExecuteDataSet("SELECT FacilityRecID FROM UsersToFacilities WHERE UserRecID = " + userID.ToString());
            foreach (DataRow row in ds.Tables[0].Rows)
            {
                facilityIDList += row[0].ToString() + ",";
            }

            if (facilityIDList != "")
            {
                facilityIDList = facilityIDList.Substring(0, facilityIDList.Length - 1);
            }

            return facilityIDList;
        }

        public static string GetUserFacilityNameDelimitedList(DatabaseAccess dbAccess, string facilityIDList)
        {
            string facilityNameList = "";

            if (facilityIDList.Equals(""))
            {
                return facilityNameList;
            }

            // Each item is trimmed and parsed before use, so "3, 7" works, but a blank or
            // non-numeric item throws FormatException. The names are joined as "A, B, " and the
            // final two characters are removed, giving "A, B".
            string[] facilityIDs = facilityIDList.Split(",".ToCharArray());

            for(int i = 0; i < facilityIDs.Length; i++)
            {
                facilityNameList += dbAccess.ExecuteScalar("SELECT [Name] FROM Facility WHERE RecID = " + Int32.Parse(facilityIDs[i].Trim()).ToString()) + ", ";
            }

            if (facilityNameList != "")
            {
                facilityNameList = facilityNameList.Substring(0, facilityNameList.Length - 2);
            }

            return facilityNameList;
        }

        public static void SaveUserFacilityIDDelimitedList(OleDbCommand command, int userID, string facilityIDList)
        {
            string[] facilityIDs = facilityIDList.Split(",".ToCharArray());
            
            // Setting text mode and clearing the parameters lets a shared command be reused
            // whatever it held before.
            command.CommandType = CommandType.Text;
            command.Parameters.Clear();

            // All existing links for the user are removed first and the list is then inserted
            // fresh, so the stored links mirror facilityIDList exactly. An empty list or "0"
            // leaves the user with no links.
            command.CommandText = "DELETE FROM UsersToFacilities WHERE UserRecID = " + userID.ToString();
            command.ExecuteNonQuery();

            if (facilityIDList.Equals("") == false && facilityIDList.Equals("0") == false)
            {
                // Parsing happens inside the loop, after the DELETE has run. A bad item therefore
                // throws after the delete and any earlier inserts have already executed.
                for (int i = 0; i < facilityIDs.Length; i++)
                {
                    command.CommandText = "INSERT INTO UsersToFacilities (UserRecID, FacilityRecID) VALUES(" + userID.ToString() 
                        + ", " + Int32.Parse(facilityIDs[i].Trim()).ToString() + ")";
                    command.ExecuteNonQuery();
                }
            }
        }
		#endregion

        #region Public Properties
        //	Return a reference to a Facility object referred to by the Zero-based index.
        public Facility this[int index]
        {
            // Casts the stored entry back to Facility; IsValidType keeps other types out of the
            // list.
            get{return (Facility) this.List[index];}
        }
        #endregion
    }
}
