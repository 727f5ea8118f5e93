using System.Collections;

namespace DatabaseUpdate
{
	partial class DatabaseUpdateScripts
	{
		/// <summary>
		/// Builds the DRG rows that 20081002 loads, one "SystemID|DRG|SOI|Description|RW" string
		/// per row, from the weight tables of the same DRG systems held elsewhere in this project.
		/// DRG codes are padded to three digits, as that step pads the CDI codes; CMS and AP rows
		/// have SOI 0. Systems whose table the project does not hold (CMS versions 18-22 and 26,
		/// HSCRC APR 7/2003-6/2006 and 7/2008-6/2009, NY All Payor apart from 1/2006-12/2007, MA
		/// All Payor) get no rows.
		/// </summary>
		private static ArrayList GetDRGDataSets()
		{
			ArrayList rows = new ArrayList();
			string[] f;

			// 6 = CMS Version 23 (10/1/2005-9/30/2006): DRG, Description, RW, ...
			foreach (string[] s in DataUpdateWeightsCMS2006.GetCMS2006UpdatedWeights())
				rows.Add(string.Format("6|{0}|0|{1}|{2}", s[0].PadLeft(3, '0'), s[1], s[2]));

			// 7 = CMS Version 24 (10/1/2006-9/30/2007): DRG, MDC, Description, RW, ...
			foreach (string[] s in DataUpdateWeightsCMS2007.GetCMS2007UpdatedWeights())
				rows.Add(string.Format("7|{0}|0|{1}|{2}", s[0].PadLeft(3, '0'), s[2], s[3]));

			// 8 = CMS Version 25 (10/1/2007-9/30/2008): dates, Version, DRG, MDC, flags, Description, RW, ...
			foreach (string s in DatabaseUpdateWeightsCMSVersion25.GetCMSVersion25UpdatedWeights())
			{
				f = s.Split('|');
				rows.Add(string.Format("8|{0}|0|{1}|{2}", f[3].PadLeft(3, '0'), f[7], f[8]));
			}

			// 13 = HSCRC APR 7/2006-6/2007 (APR version 22): Description|RW|DRG|Severity
			foreach (string s in DataUpdateWeightsSeverity22.GetSeverity2007UpdatedWeights())
			{
				f = s.Split('|');
				rows.Add(string.Format("13|{0}|{1}|{2}|{3}", f[2].PadLeft(3, '0'), f[3], f[0], f[1]));
			}

			// 14 = HSCRC APR 7/2007-6/2008 (APR version 23): DRG|Severity|Description|RW
			foreach (string s in DataSeedAPR2008.getAPRVersion23())
			{
				f = s.Split('|');
				rows.Add(string.Format("14|{0}|{1}|{2}|{3}", f[0].PadLeft(3, '0'), f[1], f[2], f[3]));
			}

			// 16 = NY All Payor 1/2006-12/2007, the AP version 22 weights that 20060302 loads from
			// 1/1/2006: DRG, Description, RW, ...
			foreach (string[] s in DataSeedAPWeights2006.GetDataSeedAPWeights2006())
				rows.Add(string.Format("16|{0}|0|{1}|{2}", s[0], s[1], s[2]));

			return rows;
		}
	}
}
