using CDIMonitor;
using System.Data.SqlClient;
using CDIMonitorObjects;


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

	}

	#endregion
}
