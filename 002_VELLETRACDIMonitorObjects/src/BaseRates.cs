using System;
using System.Data.OleDb;
using VELLETRA.Data;
using VELLETRA.Collections;

namespace VELLETRA.CDIMonitorObjects
{
    /// <summary>
    /// A list of BaseRate objects
    /// </summary>
    public class BaseRates : BaseList
    {
        // The parent ID
        private int parentID;

        #region Constructors
        /// <summary>
        /// Constructs this object
        /// </summary>
        public BaseRates()
            : base()
        {
        }

        /// <summary>
        /// Constructs this object with the passed parentID
        /// </summary>
        /// <param name="parentID"></param>
        public BaseRates(int parentID)
        {
            // Keep the passed parentID
            this.parentID = parentID;
        }

        public BaseRates(DatabaseAccess dbAccess, int passedFacilityRecID, int passedInsuranceRecID)
            : base()
        {
            // Set the values
            this.dbAccess = dbAccess;
            this.parentID = 0;
            string strSQL = "";
            OleDbDataReader dr = null;

            // Validate that if both are passed, then give error
            if (passedFacilityRecID > 0 && passedInsuranceRecID > 0)
            {
                throw new Exception("The BaseRates object can be constructed with either a facility or an insuranceRecID only.");
            }
            
            // If we made it here, then our arguments are valid
            // Only query when a non-zero ID was passed
            if (passedFacilityRecID != 0 || passedInsuranceRecID != 0)
            {
                if (passedFacilityRecID > 0)
                {
                    // Build the sql statement as a facility id was passed
                    strSQL = string.Format("SELECT RecID, StartDate, EndDate, DRGType, Rate, FacilityRecID, InsuranceRecID FROM BaseRate WHERE FacilityRecID = {0} AND (InsuranceRecID IS NULL OR InsuranceRecID < 1) ", passedFacilityRecID);
                    dr = dbAccess.ExecuteDataReader(strSQL);
                }
                else
                {
                    // Build the sql statement as an insurance id was passed (a non-zero insuranceRecID)
                    strSQL = string.Format("SELECT RecID, StartDate, EndDate, DRGType, Rate, FacilityRecID, InsuranceRecID FROM BaseRate WHERE InsuranceRecID = {0}", passedInsuranceRecID);

                    dr = dbAccess.ExecuteDataReader(strSQL);

                }
            }

            if (dr != null)
            {
                while (dr.Read())
                {
                    // Collect the values
                    int i = 0;
                    int recID = (dr[i].GetType() == typeof(System.DBNull) ? 0 : dr.GetInt32(i));
                    i++;
                    DateTime startDate = (dr[i].GetType() == typeof(System.DBNull) ? new DateTime(1900, 1, 1) : dr.GetDateTime(i));
                    i++;
                    DateTime endDate = (dr[i].GetType() == typeof(System.DBNull) ? new DateTime(1900, 1, 1) : dr.GetDateTime(i));
                    i++;
                    // DRGType is stored as the enum name. A stored text that is not a member name
                    // makes Enum.Parse throw.
                    DRGType drgType = (dr[i].GetType() == typeof(System.DBNull) ? DRGType.None : (DRGType)Enum.Parse(typeof(DRGType), dr.GetString(i)));
                    i++;
                    float rate = (dr[i].GetType() == typeof(System.DBNull) ? 0 : Convert.ToSingle(dr[i].ToString()));
                    i++;
                    int reqFacilityRecID = (dr[i].GetType() == typeof(System.DBNull) ? 0 : dr.GetInt32(i));
                    i++;
                    int reqInsuranceRecID = (dr[i].GetType() == typeof(System.DBNull) ? 0 : dr.GetInt32(i));
                    i++;

                    // Create our object
                    BaseRate ba = new BaseRate(recID, startDate, endDate, drgType, rate, reqFacilityRecID, reqInsuranceRecID);

                    // Add it
                    base.Add(ba);
                }

                // Close the reader
                dr.Close();
            }

            // Finish up by closing the connection
            dbAccess.CloseConnection();
        }

        #endregion

        #region Public methods
        /// <summary>
        /// Return the parent id
        /// </summary>
        /// <returns></returns>
        protected override int GetParentID()
        {
            return this.parentID;
        }

        /// <summary>
        /// Returns with a new row
        /// </summary>
        /// <returns></returns>
        public override object GetNewItem()
        {
            return new BaseRate();
        }

        /// <summary>
        /// Checks that the passed object is a BaseRate
        /// </summary>
        /// <param name="reqObject"></param>
        /// <returns></returns>
        protected override bool IsValidType(object reqObject)
        {
            // Only the exact type is accepted, not a subclass. Anything else throws instead of
            // returning false.
            if (reqObject.GetType() != typeof(BaseRate))
                throw new Exception("BaseRates only accepts BaseRate objects.");
            
            return true;
        }

        /// <summary>
        /// Provides access to this collection via index
        /// </summary>
        public BaseRate this[int index]
        {
            get{return (BaseRate)base.List[index];}
        }
        #endregion
    }
}
