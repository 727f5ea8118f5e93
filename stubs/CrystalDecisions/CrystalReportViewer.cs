// Stand-in for CrystalDecisions.Windows.Forms.CrystalReportViewer of Crystal Reports (not
// available here): instead of rendering a report layout it shows the rows of the report's data
// set in a read-only DataGrid, with the parameter values in the grid's caption.
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;

namespace CrystalDecisions.Windows.Forms
{
	public class CrystalReportViewer : Control
	{
		private DataGrid grid = new DataGrid();
		private object reportSource;

		public CrystalReportViewer()
		{
			grid.Dock = DockStyle.Fill;
			grid.ReadOnly = true;
			Controls.Add(grid);
		}

		public int ActiveViewIndex { get; set; }

		public object ReportSource
		{
			get { return reportSource; }
			set
			{
				reportSource = value;
				ReportDocument document = value as ReportDocument;
				if (document == null || document.DataSource == null)
				{
					grid.DataSource = null;
					return;
				}
				grid.CaptionText = string.Join("; ", (string[])document.ParameterText.ToArray(typeof(string)));
				// A single table is shown at once; several (the encounter form) are listed to open.
				grid.SetDataBinding(document.DataSource, document.DataSource.Tables.Count == 1 ? document.DataSource.Tables[0].TableName : "");
			}
		}
	}
}
