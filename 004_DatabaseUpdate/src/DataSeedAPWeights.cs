using VELLETRA;

namespace DatabaseUpdate
{
	public partial class DataSeedAPWeights
	{
		/// <summary>
		/// Parameterless constructor that does no setup work when an instance is created.
		/// </summary>
		public DataSeedAPWeights()
		{
		}
	}
}
