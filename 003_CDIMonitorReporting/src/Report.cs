/*
 * Turns one catalogue report into a filled viewer within a single constructor call. The
 * constructor reads the shared date, date type and user name parameters through GetValue. It then
 * switches on the report's file name to pick the ReportData builder and the parameters that
 * builder needs, reading each by Crystal name through GetString and GetBool. A file name not in
 * the switch shows a warning and returns before any document is built, which leaves DisplayReport
 * false. Otherwise the data set and the parameter values go into a new ReportDocument, which
 * becomes the viewer's source.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Windows.Forms;
using VELLETRA.CDIMonitorObjects;
using VELLETRA.Data;

namespace CDIMonitorReporting
{
	/// <summary>
	/// Builds the data of a catalogue report with the ReportData method that fits its file name,
	/// using the parameter values the user entered (DataValue of each report parameter), and
	/// hands data and parameters to the viewer.
	/// </summary>
	public class Report
	{
		#region Instance Variables
		private VELLETRA.CDIMonitorObjects.Report report;
		/// <summary>
		/// Stays false when the constructor leaves through the default branch, so callers can tell
		/// that nothing was put in the viewer.
		/// </summary>
		private bool displayReport = false;
		#endregion

		#region Constructors
		public Report(VELLETRA.CDIMonitorObjects.Report report, DatabaseAccess dbAccess, CrystalReportViewer viewer, Form form, string facilityNameList, string facilityIDList, string drgType, string clientNameDisplayForReports)
		{
			// Must be assigned before any GetValue, GetString or GetBool call, because they all
			// search this report's Parameters list.
			this.report = report;
			// BeginDate wins over StartDate. When the report has neither, GetValue returns null
			// and Convert.ToDateTime yields DateTime.MinValue, so date-less reports such as
			// BaseRate.rpt still get through this line.
			DateTime startDate = Convert.ToDateTime(GetValue("BeginDate") ?? GetValue("StartDate"));
			DateTime endDate = Convert.ToDateTime(GetValue("EndDate"));
			// A missing parameter reads as an empty string, so dateType and userName are "" for
			// reports that do not define them.
			string dateType = GetString("DateType");
			string userName = GetString("UserName");
			DataSet ds = null;

			switch (report.FileName)
			{
				case "CDIReportCard.rpt":
					ds = ReportData.GetEncounterDataSet(dbAccess, startDate, endDate, facilityIDList, drgType, dateType, false, GetBool("IncludeIncompleteRecords"));
					break;
				case "ExecutiveFinancialSummary.rpt":
				case "ExecutiveFinancialDetail.rpt":
				case "DRGAnalysis.rpt":
					ds = ReportData.GetEncounterDataSet(dbAccess, startDate, endDate, facilityIDList, drgType, dateType, false, false);
					break;
				case "FinancialVariance.rpt":
				case "Productivity.rpt":
					// Both reports choose CDS, Coder, Physician or Query; Financial Variance keeps
					// only encounters whose RW changed.
					bool variance = (report.FileName == "FinancialVariance.rpt");
					bool includeIncomplete = GetBool("IncludeIncompleteRecords");
					// A choice that matches none of the three names, including "" for a missing
					// parameter, falls through to the CDS performance data.
					switch (GetString(variance ? "VarianceBy" : "Productivity By"))
					{
						case "Coder":
							ds = ReportData.GetCoderPerformanceDataSet(dbAccess, startDate, endDate, facilityIDList, drgType, dateType, variance, includeIncomplete);
							break;
						case "Physician":
							ds = ReportData.GetPhysicianPerformanceDataSet(dbAccess, startDate, endDate, facilityIDList, drgType, dateType, variance, includeIncomplete);
							break;
						case "Query":
							ds = ReportData.GetQueryPerformanceDataSet(dbAccess, startDate, endDate, facilityIDList, drgType, dateType, variance, includeIncomplete);
							break;
						default:
							ds = ReportData.GetCDSPerformanceDataSet(dbAccess, startDate, endDate, facilityIDList, drgType, dateType, variance, includeIncomplete);
							break;
					}
					break;
				case "ResponseRateBySpecialty.rpt":
					ds = ReportData.GetPhysicianPerformanceDataSet(dbAccess, startDate, endDate, facilityIDList, drgType, dateType, false, GetBool("IncludeIncompleteRecords"));
					break;
				case "ResponseTimeByPhysician.rpt":
					ds = ReportData.GetEncounterQueryDataSet(dbAccess, startDate, endDate, facilityIDList, drgType, dateType);
					break;
				case "QueryStatus.rpt":
					ds = ReportData.GetEncounterQueryDataSet(dbAccess, startDate, endDate, facilityIDList, drgType, dateType,
						GetResponseWhereClause("CDIQuery.Response", "Agree", "Agree", "Disagree", "Disagree", "Awaiting", "Awaiting", "NoResponse", "No Response"));
					break;
				case "BaseRate.rpt":
					ds = ReportData.GetBaseRateDataSet(dbAccess);
					break;
				case "CDS.rpt":
					ds = ReportData.GetCDSDataSet(dbAccess);
					break;
				case "Coder.rpt":
					ds = ReportData.GetCoderDataSet(dbAccess);
					break;
				case "Facility.rpt":
					ds = ReportData.GetFacilityDataSet(dbAccess);
					break;
				case "Insurance.rpt":
					ds = ReportData.GetInsuranceDataSet(dbAccess);
					break;
				case "Physician.rpt":
					ds = ReportData.GetPhysicianDataSet(dbAccess);
					break;
				case "Query.rpt":
					ds = ReportData.GetQueryDataSet(dbAccess);
					break;
				case "Specialty.rpt":
					ds = ReportData.GetSpecialtyDataSet(dbAccess);
					break;
				case "Weight.rpt":
					ds = ReportData.GetWeightsDataSet(dbAccess);
					break;
				case "ActivitiesSecurity.rpt":
					ds = ReportData.GetActivitySecurityActivities(dbAccess, userName, startDate, endDate, GetBool("AuthenticationSuccess"), GetBool("AuthenticationFailed"), GetBool("LoginFailed"), GetBool("UserLockout"));
					break;
				case "ActivitiesEncounter.rpt":
					ds = ReportData.GetActivityEncounterActivities(dbAccess, GetString("Encounter"));
					break;
				case "ActivitiesRegistry.rpt":
					ds = ReportData.GetActivityRegistryActivities(dbAccess, userName, startDate, endDate);
					break;
				case "ActivitiesUpload.rpt":
					ds = ReportData.GetActivityUploadActivities(dbAccess, userName, startDate, endDate);
					break;
				case "ActivitiesReportView.rpt":
					ds = ReportData.GetActivityReportActivities(dbAccess, userName, startDate, endDate);
					break;
				case "ActivitiesExport.rpt":
					ds = ReportData.GetActivityExportActivities(dbAccess, userName, startDate, endDate, GetBool("ExportToCSV"), GetBool("ExportToExcel"));
					break;
				case "ActivitiesDB.rpt":
					// The options AnyEncounters, WithEncounters and WithoutEncounters are filters 0, 1 and 2.
					ds = ReportData.GetActivityDBActivities(dbAccess, userName, startDate, endDate, GetBool("ShowInserSql"), GetBool("ShowUpdateSql"), GetBool("ShowDeleteSql"),
						Array.IndexOf(new string[] {"AnyEncounters", "WithEncounters", "WithoutEncounters"}, GetString("EncounterFilter")));
					break;
				case "ActivitiesSummary.rpt":
					ds = ReportData.GetActivitySummary(dbAccess, userName, startDate, endDate);
					break;
				case "CDIEncounterForm.rpt":
					ds = ReportData.GetEncounterFormDataSet(dbAccess, GetString("Encounter"));
					break;
				case "CDIDataForm.rpt":
					// The blank form: the encounter form's columns without an encounter.
					ds = ReportData.GetEncounterFormDataSet(dbAccess, "");
					break;
				case "IncompleteRecords.rpt":
					ds = ReportData.GetIncompleteRecordsDataSet(dbAccess, startDate, endDate, facilityIDList, dateType, GetBool("IgnoreMissingCoder"));
					break;
				case "CDSException.rpt":
					ds = ReportData.GetCDSExceptionDataSet(dbAccess, startDate, endDate, facilityIDList, dateType);
					break;
				case "CDIMonitorImportedRecords.rpt":
					ds = ReportData.GetCDIMonitorImportedRecordsDataSet(dbAccess, startDate, endDate, dateType, facilityIDList);
					break;
				case "EnterpriseImportServiceRecords.rpt":
					// Any ImportType other than Insurance or Physician, including a missing one,
					// reads the encounter import records.
					if (GetString("ImportType") == "Insurance")
						ds = ReportData.GetImportServiceInsuranceDataSet(dbAccess, startDate, endDate, GetBool("ErrorsOnly"));
					else if (GetString("ImportType") == "Physician")
						ds = ReportData.GetImportServicePhysicianDataSet(dbAccess, startDate, endDate, GetBool("ErrorsOnly"));
					else
						ds = ReportData.GetImportServiceEncounterDataSet(dbAccess, startDate, endDate, GetBool("ErrorsOnly"));
					break;
				case "ReimbursementConfiguration.rpt":
					ds = ReportData.GetReimbursementConfigurationDataSet(dbAccess);
					break;
				case "CDIDashboard.rpt":
					ds = ReportData.GetAdmitCountDataSet(dbAccess, startDate, endDate);
					break;
				case "QualityMeasureFollowUp.rpt":
					ds = ReportData.GetQualityFollowUpDataSet(dbAccess, startDate, endDate, facilityIDList, dateType, GetString("SortBy"));
					break;
				case "QualityMeasureDashboard.rpt":
					// Unlike the query status report below, this report fixes the date type to
					// "Admit" and passes an empty string where the response clause would go.
					ds = ReportData.GetEncounterQualityQueryDataSet(dbAccess, startDate, endDate, facilityIDList, "Admit", "");
					break;
				case "QualityMeasureQueryStatus.rpt":
					ds = ReportData.GetEncounterQualityQueryDataSet(dbAccess, startDate, endDate, facilityIDList, dateType,
						GetResponseWhereClause("QualityQuery.Response", "Awaiting", "Awaiting", "DocumentationUpdated", "Documentation Updated", "DocumentationNotUpdated", "Documentation Not Updated", "NoResponse", "No Response"));
					break;
				default:
					// Returns with no ReportDocument created and the viewer's source left as it
					// was.
					MessageBox.Show(form, "The report " + report.ReportName + " is not available.", "Report Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
			}

			ReportDocument document = new ReportDocument();
			document.SetDataSource(ds);
			// Every catalogue parameter is handed over under its Crystal name with the value the
			// user entered, including those that only served to build the data set.
			foreach (ReportParameter parameter in report.Parameters)
			{
				document.SetParameterValue(parameter.CrystalParameterName, parameter.DataValue);
			}
			// These two values come from the caller's arguments, not from the catalogue's
			// parameters.
			document.SetParameterValue("FacilityNameList", facilityNameList);
			document.SetParameterValue("ClientName", clientNameDisplayForReports);
			viewer.ReportSource = document;
			// Reached only when the file name matched a case and the viewer has been given the
			// document.
			displayReport = true;
		}
		#endregion

		#region Properties
		/// <summary>
		/// True once the report's data has been handed to the viewer.
		/// </summary>
		public bool DisplayReport
		{
			get{return displayReport;}
		}
		#endregion

		#region Private Methods
		/// <summary>
		/// The value entered for the parameter of this Crystal name (compared without case, as the
		/// catalogue spells UserName both ways), or null when the report has no such parameter.
		/// </summary>
		private object GetValue(string crystalName)
		{
			foreach (ReportParameter parameter in report.Parameters)
			{
				// The comparison ignores case, and the first parameter that matches is returned.
				if (string.Compare(parameter.CrystalParameterName, crystalName, true) == 0)
					return parameter.DataValue;
			}
			return null;
		}

		private string GetString(string crystalName)
		{
			// A null value from a missing parameter becomes an empty string rather than null.
			return Convert.ToString(GetValue(crystalName));
		}

		private bool GetBool(string crystalName)
		{
			// A missing parameter reads as false, so an absent option counts as unchecked. A
			// string value is parsed, so "True" gives true and any other non-Boolean text throws
			// FormatException.
			return Convert.ToBoolean(GetValue(crystalName));
		}

		/// <summary>
		/// " AND column IN (...)" holding the response of each checked Boolean parameter; the
		/// arguments come in pairs of parameter name and response text. None checked matches none.
		/// </summary>
		private string GetResponseWhereClause(string column, params string[] parameterResponses)
		{
			string responses = "";
			// Steps over the arguments as pairs: even positions hold parameter names, and odd
			// positions hold response text. The text at i + 1 is read only when the parameter at i
			// is checked, so the argument count must be even.
			for (int i = 0; i < parameterResponses.Length; i += 2)
			{
				if (GetBool(parameterResponses[i]))
					responses += ", '" + parameterResponses[i + 1] + "'";
			}
			// Substring(2) drops the leading ", ". For example, with only Agree and Awaiting
			// checked, responses is ", 'Agree', 'Awaiting'" and the result is " AND
			// CDIQuery.Response IN ('Agree', 'Awaiting')". With nothing checked, the list becomes
			// the single '' value.
			return " AND " + column + " IN (" + (responses == "" ? "''" : responses.Substring(2)) + ")";
		}
		#endregion
	}
}
