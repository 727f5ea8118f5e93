using System.Collections;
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

		/// <summary>
		/// Seed rows for Weights_AP (AP version 21.0, closed at 12/31/2005 by 20060302), each a
		/// string[10] {StartDate, EndDate, Version, DRG, MDC, "MED" or other, Specialty,
		/// Description, RW, LOS}. This project holds no table of that version, so the list is
		/// empty.
		/// </summary>
		public static ArrayList GetDataSeedAPWeights()
		{
			return new ArrayList();
		}
	}
}
