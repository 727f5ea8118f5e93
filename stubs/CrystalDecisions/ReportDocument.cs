// Stand-in for CrystalDecisions.CrystalReports.Engine.ReportDocument of Crystal Reports (not
// available here): it only holds the data set and the parameter values the report is given, for
// CrystalReportViewer to show.
using System.Collections;
using System.Data;

namespace CrystalDecisions.CrystalReports.Engine
{
	public class ReportDocument
	{
		internal DataSet DataSource;
		internal ArrayList ParameterText = new ArrayList();

		public void SetDataSource(DataSet dataSet)
		{
			DataSource = dataSet;
		}

		public void SetParameterValue(string name, object value)
		{
			ParameterText.Add(name + " = " + value);
		}
	}
}
