/*
 * Plain settable holder for one option of a report parameter: its record ID, display name and
 * crystal name.
 */
using VELLETRA.Data;

namespace VELLETRA.CDIMonitorObjects
{
	public class ReportParameterOption
	{
		private int recID;
		private string name="";
		private string crystalName="";

		public ReportParameterOption(int recID, string name, string crystalName)
		{
			this.recID=recID;
			this.name=name;
			this.crystalName=crystalName;
		}

		public int RecID
		{
			get
			{
				return recID;
			}
			set
			{
				recID=value;
			}
		}

		public string Name
		{
			get
			{
				return name;
			}
			set
			{
				name=value;
			}
		}

		public string CrystalName
		{
			get
			{
				return crystalName;
			}
			set
			{
				crystalName=value;
			}
		}
	}
}
