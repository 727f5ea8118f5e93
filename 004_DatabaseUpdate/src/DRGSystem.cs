/*
 * Bundles a start date, end date and integer record ID into one value type.
 */
using System;
using VELLETRA;
namespace DatabaseUpdate
{
	public struct DRGSystem
	{
		public DateTime StartDate;
		public DateTime EndDate;
		public int		DRGSystemRecID;
		/// <summary>
		/// Assigns each argument to its matching field unchanged.
		/// </summary>
		public DRGSystem(DateTime startDate, DateTime endDate, int dRGSystemRecID)
		{
			StartDate = startDate;
			EndDate = endDate;
			DRGSystemRecID = dRGSystemRecID;
		}
	}
}
