/*
 * Gives the partial DataPotentialAPRDRG class a public parameterless constructor that does no
 * setup of its own.
 */
using CDI.Common;
using CDI.Common.File;
using CDI.Common.Revenue;
using Convertor;
using CT;
using CT.Common.Public;
using eCIDR.Common.Database;
using HP;
using NavigationContract;
using Objects;
using Objects.IFAC;
using Objects.Logging;

namespace DatabaseUpdate
{
    public partial class DataPotentialAPRDRG
    {
        /// <summary>
        /// Field initializers declared in other parts of this partial class still run before this
        /// empty body.
        /// </summary>
        public DataPotentialAPRDRG()
        {
        }
    }
}
