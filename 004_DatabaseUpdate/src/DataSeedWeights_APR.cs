using System.Collections;
using System.Data.SqlClient;


namespace DatabaseUpdate
{
	#region Seed Weights 

	public partial class DataSeedWeights_APR
	{

		/// <summary>
		/// Public parameterless constructor sets no state; instances start empty.
		/// </summary>
		public DataSeedWeights_APR()
		{}

		/// <summary>
		/// Seed rows for a new Weights_APR table (APR version 1, in use until 7/31/2004), each a
		/// string[7] {Description, RW, DRG, Severity, Version, Effective_Date, End_Date}. This
		/// project holds no table of that version, so the list is empty.
		/// </summary>
		public static ArrayList GetWeights_APRSeedData()
		{
			return new ArrayList();
		}

	}

	#endregion
}
