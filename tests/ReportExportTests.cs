using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using CDIClient;
using CrystalDecisions.Windows.Forms;
using VELLETRA.CDIMonitorObjects;
using VELLETRA.Data;
using Xunit;
using static TestSupport;

// Issue 6 jobs 1 and 2 as the program joins the classes: a report chosen in frmCDIMain's Reports menu
// (facility picker, parameter dialog, CDIMonitorReporting.Report, frmReport with the Crystal viewer
// stand-in) and Tools > Export Data (frmDataExport2 writing the CSV file and, through the Excel
// stand-in, the worksheet). Dialogs and message boxes are answered by a timer. Activity's static
// connection is set per test, so the class runs alone. Needs a display (xvfb-run -a).
[CollectionDefinition("ReportExport", DisableParallelization = true)]
public class ReportExportCollection { }

[Collection("ReportExport")]
public class ReportExportTests : IClassFixture<ReportExportTests.Database>, IDisposable
{
	readonly string dir = Temp("ReportExportTests");
	readonly string db;
	readonly DatabaseAccess dbAccess;
	readonly Parameters parameters;
	readonly CDIMonitorUser user;

	public ReportExportTests(Database database)
	{
		db = database.CopyTo(dir);
		parameters = Connect(db, "anna", out dbAccess);
		user = new CDIMonitorUser(1, dbAccess);
	}

	public void Dispose()
	{
		foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f is frmReport).ToList())
			form.Close();
		dbAccess.CloseConnection();
		Directory.Delete(dir, true);
	}

	#region Jobs

	[Fact]
	public void QueryStatusFromTheReportsMenuShowsTheChosenFacilitysRowsAndIsLogged()
	{
		// The pickers keep the time of day the user opened the dialog at, as the program's do.
		DateTime start = new DateTime(2009, 1, 1, 15, 30, 0), end = new DateTime(2009, 12, 31, 15, 30, 0);

		List<string> boxes = Answering(() => ReportMenu(MainForm(), "Query", "Query Status").PerformClick(), start, end, "Agree", "Awaiting", "NoResponse");

		Assert.Empty(boxes);
		DataTable rows = Shown("Report: Query Status");
		Assert.Equal(new[] { "E1|Agree", "E1|Agree", "E3|Awaiting" }, rows.Rows.Cast<DataRow>().Select(r => r["Encounter"] + "|" + r["Response"]));
		Assert.Equal("Query Status|DateType=Admit; StartDate=" + start.Date + "; EndDate=" + end.Date + "; Agree=True; Disagree=False; Awaiting=True; NoResponse=True; PatientName=False; ",
			Value("SELECT Report || '|' || Criteria FROM ActivityReports"));
	}

	[Fact]
	public void EncounterDataExportWritesTheChosenFacilitysCsvAndLogsIt()
	{
		List<string> boxes = Export("Encounter Data", false, new DateTime(2009, 1, 1), new DateTime(2009, 12, 31));

		string file = Exported("EncounterData.csv");
		Assert.Equal("The data has been exported and saved to the following file:\n\n" + dir + "\\EncounterData.csv", Assert.Single(boxes));
		string[] lines = File.ReadAllLines(file);
		Assert.Equal(new[] { "CDI Monitor Data Export", "Data Set Exported: Encounter Data", "Include Incomplete Records: False", "Facilities Included: North", "Exported By: anna" },
			lines.Take(8).Where(l => !l.Contains(" Date: ")));
		Assert.StartsWith("\"RecID\",\"Encounter\",\"MedicalRecordNumber\",\"PatientName\"", lines[9]);
		// E3 is incomplete and E4 belongs to South.
		Assert.Equal(new[] { "E1|Able", "E2|Baker" }, lines.Skip(10).Select(l => l.Split(',')).Select(c => c[1].Trim('"') + "|" + c[3].Trim('"')));
		Assert.Equal("3001|" + dir + "\\EncounterData.csv", Value("SELECT ActivityLog.ActivityId || '|' || Destination FROM ActivityLog JOIN ActivityExports ON ActivityExports.ActivityLogRecId = ActivityLog.RecID"));
	}

	[Fact]
	public void PhysicianPerformanceExportWritesTheWorksheetThroughExcelAndLogsIt()
	{
		List<string> boxes = Export("Physician Performance Data", true, new DateTime(2009, 1, 1), new DateTime(2009, 12, 31));

		Assert.Single(boxes);
		XNamespace ss = "urn:schemas-microsoft-com:office:spreadsheet";
		XElement sheet = XDocument.Load(Exported("PhysicianPerformanceData.xls")).Root.Elements(ss + "Worksheet").Single();
		Assert.Equal("Physician Performance Data", (string)sheet.Attribute(ss + "Name"));
		string[] rows = sheet.Descendants(ss + "Row").Select(r => string.Join("|", r.Elements(ss + "Cell").Select(c => (string)c.Element(ss + "Data")).Where(v => v != null))).ToArray();
		Assert.Equal("Facilities Included: North", rows[4]);
		Assert.Equal("Facility|PhysicianName|PhysicianSpecialty|Queries|AgreeQueries|DisagreeQueries|AwaitingQueries|NoResponseQueries", rows[8]);
		Assert.Equal(new[] { "North|House|Cardiology|2|1|1|0|0", "North|Wilson|Oncology|1|1|0|0|0" }, rows.Skip(9).Where(r => r != ""));
		Assert.Equal("3002", Value("SELECT ActivityId FROM ActivityLog WHERE ActivityId BETWEEN 3000 AND 3999"));
	}

	#endregion

	#region Rules

	// The Reports menu holds only folders with reports of the role's categories: the role's one
	// category leaves out the Quality Measure reports and the CDI Dashboard.
	[Fact]
	public void TheReportsMenuHoldsOnlyTheRolesReports()
	{
		MenuItem reports = Field<MenuItem>(MainForm(), "menuFileReports");

		Assert.Equal(new[] { "Core", "Query", "Utility", "Database", "Activity" }, reports.MenuItems.Cast<MenuItem>().Select(m => m.Text));
		Assert.DoesNotContain("CDI Dashboard", reports.MenuItems[0].MenuItems.Cast<MenuItem>().Select(m => m.Text));
	}

	[Fact]
	public void TheParameterDialogRefusesADateMoreThanAYearAhead()
	{
		VELLETRA.CDIMonitorObjects.Report report = VELLETRA.CDIMonitorObjects.Report.GetReport("Query", "Query Status", ReportFolders.GetReportFolders(dbAccess));
		frmParametersDynamic dialog = new frmParametersDynamic(report.ReportName, report.Parameters);
		dialog.Show();
		ArrayList controls = dialog.ParameterDataEntryControls;

		((DateTimePicker)controls[2]).Value = DateTime.Now.AddYears(2);
		List<string> boxes = Answering(() => Click(dialog, "ok"));
		DialogResult refused = dialog.DialogResult;
		((DateTimePicker)controls[2]).Value = DateTime.Now;
		Click(dialog, "ok");
		dialog.Close();

		Assert.StartsWith("Please enter valid dates greater than 1/1/1900", Assert.Single(boxes));
		Assert.Equal(DialogResult.None + "|" + DialogResult.OK, refused + "|" + dialog.DialogResult);
	}

	[Fact]
	public void AnExportWithTheEndBeforeTheStartIsRefused()
	{
		List<string> boxes = Export("Encounter Data", false, new DateTime(2009, 12, 31), new DateTime(2009, 1, 1));

		Assert.StartsWith("Please enter an End Date that is greater or equal to the Start Date.", Assert.Single(boxes));
		Assert.Empty(Directory.GetFiles(dir, "*.csv"));
		Assert.Equal("0", Value("SELECT COUNT(*) FROM ActivityExports"));
	}

	#endregion

	#region Helpers

	/// <summary>frmCDIMain as after login: the user's data, then the report menus its role allows.</summary>
	frmCDIMain MainForm()
	{
		frmCDIMain main = new frmCDIMain();
		foreach (KeyValuePair<string, object> field in new Dictionary<string, object> { { "dbAccess", dbAccess }, { "parameters", parameters }, { "errorLogPath", Path.Combine(dir, "CDIError.log") } })
			typeof(frmCDIMain).GetField(field.Key, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(main, field.Value);
		main.cdiMonitorUser = user;
		typeof(frmCDIMain).GetMethod("LoadReportCategoriesAndMenus", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(main, null);
		return main;
	}

	static MenuItem ReportMenu(frmCDIMain main, string folder, string report)
	{
		MenuItem reports = Field<MenuItem>(main, "menuFileReports");
		return reports.MenuItems.Cast<MenuItem>().Single(m => m.Text == folder).MenuItems.Cast<MenuItem>().Single(m => m.Text == report);
	}

	/// <summary>The rows the viewer of the shown report window holds.</summary>
	static DataTable Shown(string title)
	{
		Form form = Application.OpenForms.Cast<Form>().Single(f => f is frmReport && f.Text == title);
		DataGrid grid = (DataGrid)form.Controls.OfType<CrystalReportViewer>().Single().Controls[0];
		return ((DataSet)grid.DataSource).Tables[grid.DataMember];
	}

	/// <summary>Tools > Export Data for North (the picker's choice): the user's entries, then Export Data.</summary>
	List<string> Export(string dataSet, bool excel, DateTime start, DateTime end)
	{
		frmDataExport2 form = new frmDataExport2(dbAccess, Path.Combine(dir, "CDIError.log"), user, parameters, "1", "North");
		form.Show();
		Field<ComboBox>(form, "cbxDataSet").SelectedItem = dataSet;
		Field<DateTimePicker>(form, "datStartDate").Value = start;
		Field<DateTimePicker>(form, "datEndDate").Value = end;
		Field<RadioButton>(form, excel ? "radExcel" : "radCSV").Checked = true;
		Field<TextBox>(form, "txtDestinationDirectory").Text = dir;
		List<string> boxes = Answering(() => Click(form, "btnExportData"));
		form.Close();
		return boxes;
	}

	/// <summary>The file written as folder + "\" + name: under MONO_IOMAP=all inside the folder, else beside it.</summary>
	string Exported(string name)
	{
		string inside = Path.Combine(dir, name);
		return File.Exists(inside) ? inside : dir + "\\" + name;
	}

	/// <summary>
	/// Runs the action while a timer answers what it opens: the facility picker keeps North only,
	/// the parameter dialog gets the dates and the named check boxes, message boxes are noted and
	/// closed with OK.
	/// </summary>
	static List<string> Answering(Action action, DateTime start = default(DateTime), DateTime end = default(DateTime), params string[] checks)
	{
		return TestSupport.Answering(action, () => DialogResult.OK, form =>
		{
			if (form is frmSelectFacilities)
			{
				foreach (TreeNode node in Field<TreeView>(form, "treeFacilities").Nodes)
					node.Checked = node.Text == "North";
				Click(form, "btnOK");
			}
			else if (form is frmParametersDynamic)
			{
				int i = 0;
				foreach (ReportParameter parameter in (ArrayList)Field<object>(form, "parametersList"))
				{
					Control control = (Control)((frmParametersDynamic)form).ParameterDataEntryControls[i++];
					if (control is DateTimePicker)
						((DateTimePicker)control).Value = parameter.CrystalParameterName.StartsWith("End") ? end : start;
					else if (control is CheckBox)
						((CheckBox)control).Checked = checks.Contains(parameter.CrystalParameterName);
				}
				Click(form, "ok");
			}
		});
	}

	/// <summary>Read beside the program's open connection, in its journal mode.</summary>
	string Value(string sql) { return Convert.ToString(Scalar(db, sql)); }

	/// <summary>
	/// One database for the class, copied per test: schema.sql, the client id, every DatabaseUpdate
	/// step, then two facilities with encounters, queries, quality queries and a user of both
	/// facilities whose role has the "All Reports" category only.
	/// </summary>
	public class Database : TestSupport.Database
	{
		public Database() : base(@"
				INSERT INTO Facility (RecID, Name) VALUES (1, 'North'), (2, 'South');
				INSERT INTO Specialty (RecID, Name) VALUES (1, 'Cardiology'), (2, 'Oncology');
				INSERT INTO Physician (RecID, LastName, SpecialtyRecID, FacilityRecID) VALUES (1, 'House', 1, 1), (2, 'Wilson', 2, 1);
				INSERT INTO CDS (RecID, LastName, FacilityRecID) VALUES (1, 'Nurse', 1);
				INSERT INTO Coder (RecID, LastName, FacilityRecID) VALUES (1, 'Codey', 1);
				INSERT INTO Query (RecID, Name) VALUES (901, 'Severity'), (902, 'Principal Diagnosis');
				INSERT INTO CDI (RecID, Encounter, MedicalRecordNumber, PatientLastName, FacilityRecID, InsuranceRecID, PhysicianRecID, CDSRecID, CoderRecID, Admitted, Discharged, CDSReview, CoderReviewDate,
					DRGInitial, DRGCDS, DRGCoder, DRGFinal, RW_Initial, RW_CDS, RW_Coder, RW_Final) VALUES
					(1, 'E1', 'M1', 'Able', 1, 0, 1, 1, 1, '2009-01-01 00:00:00', '2009-01-05 00:00:00', '2009-01-02 00:00:00', '2009-01-06 00:00:00', '100', '101', '101', '101', 1.0, 1.5, 1.5, 1.5),
					(2, 'E2', 'M2', 'Baker', 1, 0, 1, 1, 1, '2009-02-01 00:00:00', '2009-02-05 00:00:00', '2009-02-02 00:00:00', '2009-02-06 00:00:00', '200', '200', '200', '200', 1.0, 1.0, 1.0, 1.0),
					(3, 'E3', 'M3', 'Cole', 1, 0, 1, 1, 0, '2009-03-01 00:00:00', '1900-01-01 00:00:00', '2009-03-02 00:00:00', '1900-01-01 00:00:00', '300', '301', '', '301', 1.0, 1.25, 0, 1.25),
					(4, 'E4', 'M4', 'Dow', 2, 0, 1, 1, 1, '2009-01-10 00:00:00', '2009-01-12 00:00:00', '2009-01-11 00:00:00', '2009-01-13 00:00:00', '400', '401', '401', '401', 2.0, 2.5, 2.5, 2.5);
				INSERT INTO CDIQuery (CDIRecID, QueryRecID, PhysicianRecID, CDSRecID, CoderRecID, Response, QRYDATE) VALUES
					(1, 901, 1, 1, 0, 'Agree', '2009-01-02 00:00:00'), (1, 901, 1, 0, 1, 'Disagree', '2009-01-03 00:00:00'), (1, 902, 2, 1, 0, 'Agree', '2009-01-02 00:00:00'),
					(3, 901, 1, 1, 0, 'Awaiting', '2009-03-02 00:00:00'), (4, 901, 1, 1, 0, 'Agree', '2009-01-11 00:00:00');
				INSERT INTO QualityQuery (CDIRecID, QueryDate, QualityReviewerRecID, PhysicianRecID, QualityCriteriaRecID, CriteriaNotMetIndicator, Response) VALUES
					(1, '2009-01-03 00:00:00', 1, 1, 1, 1, 'Documentation Updated'), (4, '2009-01-11 00:00:00', 1, 1, 1, 0, 'Awaiting');
				INSERT INTO Roles (RecID, Name) VALUES (1, 'Manager');
				INSERT INTO RolesToSystemPermissions (RoleRecID, SystemPermissionRecID) SELECT 1, RecID FROM SystemPermissions;
				INSERT INTO RolesToReportCategories (RoleRecID, ReportCategoryRecID) VALUES (1, 1);
				INSERT INTO Users (RecID, UserName, Password, RoleRecID, PasswordExpirationDate) VALUES (1, 'anna', 'x', 1, '2030-01-01 00:00:00');
				INSERT INTO UsersToFacilities (UserRecID, FacilityRecID) VALUES (1, 1), (1, 2);") { }
	}

	#endregion
}
