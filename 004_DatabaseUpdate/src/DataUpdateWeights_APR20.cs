using System.Collections;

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

        /// <summary>
        /// Replacement APR version 20 weights, each a string[4] {DRG, Description, Severity, RW}.
        /// This project holds no table of that version, so the list is empty.
        /// </summary>
        public static ArrayList GetAPR20UpdatedWeights()
        {
            return new ArrayList();
        }
    }
}
