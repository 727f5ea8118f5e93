/*
 * Declares a public parameterless constructor for this partial class, with an empty body.
 */
using System.Data.SqlClient;
using CDIMonitorObjects;

namespace DatabaseUpdate
{
    public partial class DataSeedAPWeights2006
    {
        #region constructor

        public DataSeedAPWeights2006()
        {
        }
        #endregion
    }
}
