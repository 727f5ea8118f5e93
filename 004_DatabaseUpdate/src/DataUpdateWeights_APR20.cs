using Light;
using Light.DataBase.Db;
using Light.Database.Dml;
using Light.Database.Schema;
using Light.Library.Security;
using Light.Library.Security.Query;
using Light.Layer03.QaiDB;

namespace DatabaseUpdate
{
    public partial class DataUpdateWeights_APR20
    {
        /// <summary>
        /// Empty constructor; this part of the partial class does no setup of its own.
        /// </summary>
        public DataUpdateWeights_APR20()
        {
        }
    }
}
