/*
 * Shows one report in a maximized window that holds a docked Crystal Reports viewer. The
 * constructor passes the report, database access, viewer, this form, the facility lists, the DRG
 * parameter as a string and the client-name display setting to CDIMonitorReporting.Report. It then
 * stores that object's DisplayReport result in IsValidForm for the caller to check.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;
using CrystalDecisions.CrystalReports.Engine;
using CDIMonitorReporting;
using VELLETRA.Data;
using VELLETRA.CDIMonitorObjects;

namespace CDIClient
{
	public class frmReport : CDIClient.ChildFormBase
	{
		#region Instance Variablea and Declarations

		private CrystalDecisions.Windows.Forms.CrystalReportViewer crystalReportViewer1;
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Starts true and is overwritten by the constructor with rpt.DisplayReport.
		/// </summary>
		public bool IsValidForm = true;

		#endregion

		#region Constructor


		public frmReport(VELLETRA.CDIMonitorObjects.Report report, DatabaseAccess dbAccess, VELLETRA.CDIMonitorObjects.CDIMonitorUser user, string facilityIDList, string facilityNameList, VELLETRA.CDIMonitorObjects.Parameters parameters)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			this.Text = "Report: " + report.ReportName;
			this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
			// The Report constructor receives the facility name list before the ID list, the
			// reverse of this constructor's parameter order.
			CDIMonitorReporting.Report rpt = new CDIMonitorReporting.Report(report, dbAccess, this.crystalReportViewer1, (Form)this, facilityNameList, facilityIDList, parameters.DRG.ToString(), parameters.ClientNameDisplayForReports);
			this.Cursor = System.Windows.Forms.Cursors.Default;
			this.IsValidForm = rpt.DisplayReport;
		}


		#endregion
		#region Form Generated Code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmReport));
			this.crystalReportViewer1 = new CrystalDecisions.Windows.Forms.CrystalReportViewer();
			this.SuspendLayout();
			// 
			// crystalReportViewer1
			// 
			this.crystalReportViewer1.ActiveViewIndex = -1;
			this.crystalReportViewer1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.crystalReportViewer1.Location = new System.Drawing.Point(0, 0);
			this.crystalReportViewer1.Name = "crystalReportViewer1";
			this.crystalReportViewer1.ReportSource = null;
			this.crystalReportViewer1.Size = new System.Drawing.Size(584, 354);
			this.crystalReportViewer1.TabIndex = 0;
			// 
			// frmReport
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(584, 354);
			this.Controls.Add(this.crystalReportViewer1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "frmReport";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.ResumeLayout(false);

		}
		#endregion

		#endregion
	}
}
