using System.Collections;

namespace DatabaseUpdate
{
	/// <summary>
	/// Source of the APR version 21 weights (effective 7/1/2005) loaded by 20051202.
	/// </summary>
	public class DataSeedAPR2006
	{
		/// <summary>
		/// APR version 21 rows, each a string[4] {DRG, Description, Severity, RW}. This project
		/// holds no table of that version, so the list is empty.
		/// </summary>
		public static ArrayList Get2006APRWeights()
		{
			return new ArrayList();
		}
	}
}
