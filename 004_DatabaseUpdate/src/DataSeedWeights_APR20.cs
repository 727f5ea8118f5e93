using System.Collections;

namespace DatabaseUpdate
{
	/// <summary>
	/// Source of the APR version 20 seed weights loaded by 20040512.
	/// </summary>
	public class DataSeedWeights_APR20
	{
		/// <summary>
		/// APR version 20 rows, each a string[7] {Description, RW, DRG, Severity, Version,
		/// Effective_Date, End_Date}. This project holds no table of that version, so the list is
		/// empty.
		/// </summary>
		public static ArrayList GetDataSeedWeights_APR20()
		{
			return new ArrayList();
		}
	}
}
