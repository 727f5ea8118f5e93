using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CDIClient;
using VELLETRA.CDIMonitorObjects;
using VELLETRA.Data;
using Xunit;
using static TestSupport;

// Issue 4, the quality screens (Quality Reviewers, Quality Measures, Quality Criteria, Query E-mail
// CC Groups) and File > Setup (Settings, Security Settings, Manage Roles, Manage Users, Report
// Categories): each job through the business objects as the forms join them, with the Activity and
// SQLArchive rows the code writes, the rules each Validate checks, and, under Xvfb, what the forms
// themselves hold. All on copies of one database that DatabaseUpdate.exe built from schema.sql.
[CollectionDefinition("SetupScreens", DisableParallelization = true)]
public class SetupScreensCollection { }

[Collection("SetupScreens")]
public class SetupScreenTests : IClassFixture<SetupScreenTests.Database>, IDisposable
{
	const string User = "tester";

	/// <summary>The upgraded database with two facilities, a reviewer, a CC group and an administrator, built once.</summary>
	public class Database : TestSupport.Database
	{
		// The upgrade brings the quality measures (AMI = 1) with their criteria, the reports and category 1 'All Reports'.
		public Database() : base("INSERT INTO Facility (Name, ClientID, Inactive) VALUES ('North', 'N', 0), ('South', 'S', 0);"
			+ "INSERT INTO QualityReviewer (Name, Inactive, FacilityRecID, Email) VALUES ('Alice', 0, 1, '');"
			+ "INSERT INTO QueryEmailCCGroup (QueryEmailCCGroup, EmailAddresses) VALUES ('Cardiology', 'a@example.org');"
			+ "INSERT INTO Roles (Name) VALUES ('Administrator');"
			+ "INSERT INTO RolesToReportCategories (RoleRecID, ReportCategoryRecID) VALUES (1, 1);"
			+ "INSERT INTO Users (UserName, Password, RoleRecID, PasswordExpirationDate, MustChangePasswordIndicator) VALUES ('jdoe', '', 1, '1900-01-01 00:00:00', 1);") { }
	}

	readonly string dir = Temp("SetupScreenTests"), db;
	readonly DatabaseAccess dbAccess;
	readonly Parameters parameters;

	public SetupScreenTests(Database database)
	{
		db = database.CopyTo(dir);
		parameters = Connect(db, User, out dbAccess);
	}

	public void Dispose()
	{
		foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
			form.Dispose();
		dbAccess.CloseConnection();
		Directory.Delete(dir, true);
	}

	#region Jobs: add two, edit one, find it, delete one

	[Fact]
	public void QualityReviewers()
	{
		long logged = Last("ActivityLog");
		QualityReviewer bob = Saved(new QualityReviewer(dbAccess) { Name = "Bob", FacilityRecID = 2, Email = "bob@example.org" });
		QualityReviewer carol = Saved(new QualityReviewer(dbAccess) { Name = "Carol", FacilityRecID = 1 });
		QualityReviewer shown = new QualityReviewer(bob.RecID, dbAccess);
		shown.Email = "robert@example.org";
		Saved(shown);

		Assert.Equal(new[] { bob.RecID + "|Bob|South" }, Grid(VELLETRA.CDIMonitorObjects.QualityReviewers.GetDisplayTable(dbAccess, "QualityReviewer.[Name] LIKE 'Bo%'")));
		Assert.Equal("Bob|2|robert@example.org", Describe(new QualityReviewer(bob.RecID, dbAccess), "Name", "FacilityRecID", "Email"));
		new QualityReviewer(carol.RecID, dbAccess).Delete(User);
		Assert.Equal(new[] { "Alice", "Bob" }, new QualityReviewers(dbAccess, false).Cast<QualityReviewer>().Select(r => r.Name));
		Assert.Equal(new[] { "2001 INSERT INTO QualityReviewer", "2001 INSERT INTO QualityReviewer", "2002 UPDATE QualityReviewer SET", "2002 UPDATE QualityReviewer SET" }, Logged(logged));
	}

	[Fact]
	public void QualityMeasures()
	{
		long logged = Last("ActivityLog");
		QualityMeasure sepsis = Saved(new QualityMeasure(dbAccess) { QualityMeasureText = "Sepsis" });
		QualityMeasure stroke = Saved(new QualityMeasure(dbAccess) { QualityMeasureText = "Stroke" });
		QualityMeasure shown = new QualityMeasure(sepsis.RecID, dbAccess);
		shown.QualityMeasureText = "Sepsis Bundle";
		Saved(shown);

		Assert.Equal(new[] { sepsis.RecID + "|Sepsis Bundle" }, Grid(VELLETRA.CDIMonitorObjects.QualityMeasures.GetDisplayTable(dbAccess, "QualityMeasure LIKE 'Seps%'")));
		new QualityMeasure(stroke.RecID, dbAccess).Delete(User);
		Assert.True(new QualityMeasure(stroke.RecID, dbAccess).Inactive);
		Assert.DoesNotContain("Stroke", new QualityMeasures(dbAccess, false).Cast<QualityMeasure>().Select(m => m.QualityMeasureText));
		Assert.Equal(new[] { "2001 INSERT INTO QualityMeasure", "2001 INSERT INTO QualityMeasure", "2002 UPDATE QualityMeasure SET", "2002 UPDATE QualityMeasure SET" }, Logged(logged));
	}

	[Fact]
	public void QualityCriteriaWithTheirDatesAndEmail()
	{
		long logged = Last("ActivityLog");
		QualityCriteria balloon = Saved(new QualityCriteria(dbAccess) { Criteria = "Door to balloon", QualityMeasureRecID = 1, StartDate = new DateTime(2024, 1, 1), EndDate = new DateTime(2024, 12, 31), EmailSubject = "Query: <<QualityCriteria>>", EmailMessage = "Dear <<QueriedPhysician>>,\r\n<<MedicalRecordNumber>>" });
		QualityCriteria lytics = Saved(new QualityCriteria(dbAccess) { Criteria = "Lytics", QualityMeasureRecID = 1, StartDate = new DateTime(2024, 1, 1), EndDate = new DateTime(2024, 1, 1) });
		QualityCriteria shown = new QualityCriteria(balloon.RecID, dbAccess);
		shown.Criteria = "Door to balloon time";
		shown.QualityMeasureRecID = 2;
		Saved(shown);

		Assert.Equal(new[] { balloon.RecID + "|Door to balloon time" }, Grid(QualityCriterias.GetDisplayTable(dbAccess, "[Criteria] LIKE 'Door%'")));
		Assert.Equal("Door to balloon time|2|2024-01-01|2024-12-31|Query: <<QualityCriteria>>|Dear <<QueriedPhysician>>,\r\n<<MedicalRecordNumber>>",
			Describe(new QualityCriteria(balloon.RecID, dbAccess), "Criteria", "QualityMeasureRecID", "StartDate", "EndDate", "EmailSubject", "EmailMessage"));
		new QualityCriteria(lytics.RecID, dbAccess).Delete(User);
		Assert.True(new QualityCriteria(lytics.RecID, dbAccess).Inactive);
		Assert.Equal(new[] { "2001 INSERT INTO QualityCriteria", "2001 INSERT INTO QualityCriteria", "2002 UPDATE QualityCriteria SET", "2002 UPDATE QualityCriteria SET" }, Logged(logged));
	}

	[Fact]
	public void QueryEmailCcGroups()
	{
		long logged = Last("ActivityLog");
		QueryEmailCCGroup surgery = Saved(new QueryEmailCCGroup(dbAccess) { QueryEmailCCGroupText = "Surgery", EmailAddresses = "s@example.org; t@example.org" });
		QueryEmailCCGroup wards = Saved(new QueryEmailCCGroup(dbAccess) { QueryEmailCCGroupText = "Wards", EmailAddresses = "w@example.org" });
		QueryEmailCCGroup shown = new QueryEmailCCGroup(surgery.RecID, dbAccess);
		shown.QueryEmailCCGroupText = "Surgery Team";
		Saved(shown);

		Assert.Equal(new[] { surgery.RecID + "|Surgery Team" }, Grid(QueryEmailCCGroups.GetDisplayTable(dbAccess, "QueryEmailCCGroup LIKE 'Sur%'")));
		new QueryEmailCCGroup(wards.RecID, dbAccess).Delete(User);
		// The list the pre-send e-mail dialog offers, addresses without the spaces Validate takes out.
		Assert.Equal(new[] { "Cardiology a@example.org", "Surgery Team s@example.org;t@example.org" }, new QueryEmailCCGroups(dbAccess).Cast<QueryEmailCCGroup>().Select(g => g.QueryEmailCCGroupText + " " + g.EmailAddresses));
		Assert.Equal(new[] { "2001 INSERT INTO QueryEmailCCGroup", "2001 INSERT INTO QueryEmailCCGroup", "2002 UPDATE QueryEmailCCGroup SET", "2002 DELETE FROM QueryEmailCCGroup" }, Logged(logged));
	}

	/// <summary>The Params that File > Setup > Settings binds are written at once and read back by the next start.</summary>
	[Fact]
	public void SettingsAreSavedAndReadBack()
	{
		long logged = Last("ActivityLog");
		parameters.QueryNoResponseDays = 21;
		parameters.CDSReviewsPerDay = 7;
		parameters.MRNRequired = true;
		parameters.ClientNameDisplayForReports = "Test Hospital";
		parameters.EmailQueryIndicator = true;
		parameters.SmtpEmailIndicator = true;
		parameters.SmtpServer = "127.0.0.1";
		parameters.EmailQueryGlobalFooter = "Thanks, <<CDSName>>";
		parameters.QualityMeasureEnabled = true;
		parameters.QualityMeasureQueryExpirationDays = 10;
		parameters.QualityMeasureQueryEmailEnabled = true;
		parameters.QualityMeasureQueryEmailDefaultFooter = "<<QualityReviewer>>";
		parameters.SecurityLogRecordStorageTime = 180;

		Assert.Equal("21|7|True|Test Hospital|True|True|127.0.0.1|Thanks, <<CDSName>>|True|10|True|<<QualityReviewer>>|180",
			Describe(new Parameters(dbAccess, User), "QueryNoResponseDays", "CDSReviewsPerDay", "MRNRequired", "ClientNameDisplayForReports", "EmailQueryIndicator", "SmtpEmailIndicator", "SmtpServer",
				"EmailQueryGlobalFooter", "QualityMeasureEnabled", "QualityMeasureQueryExpirationDays", "QualityMeasureQueryEmailEnabled", "QualityMeasureQueryEmailDefaultFooter", "SecurityLogRecordStorageTime"));
		Assert.Contains("2002 UPDATE Params SET", Logged(logged));
	}

	/// <summary>
	/// Manage Roles: the rights and the checked report categories are saved; a role still given to a
	/// user is not deleted (the form asks UserAssociationExists first).
	/// </summary>
	[Fact]
	public void Roles()
	{
		Role clerk = new Role(dbAccess) { Name = "Clerk", CanViewSeedData = true, CanViewQuality = true };
		clerk.ReportCategoriesIDList = "1";
		Saved(clerk);
		Role auditor = Saved(new Role(dbAccess) { Name = "Auditor", CanExport = true });
		Role shown = new Role(clerk.RecID, dbAccess);
		shown.CanUpdateQuality = true;
		Saved(shown);

		Role read = new Role(clerk.RecID, dbAccess);
		Assert.Equal("Clerk|False|True|False|True|True|1|" + Reports.GetReportIDList(dbAccess, 1), Describe(read, "Name", "CanAdminister", "CanViewSeedData", "CanUpdateDeleteSeedData", "CanViewQuality", "CanUpdateQuality", "ReportCategoriesIDList", "ReportIDList"));
		Assert.Equal(new[] { "Administrator", "Auditor", "Clerk" }, Grid(VELLETRA.CDIMonitorObjects.Roles.GetDisplayTable(dbAccess)).Select(r => r.Split('|')[1]));
		Assert.True(new Role(1, dbAccess).UserAssociationExists());
		Assert.False(read.UserAssociationExists());

		long logged = Last("ActivityLog");
		new Role(auditor.RecID, dbAccess).Delete(User);
		Assert.Equal(new[] { "2003 DELETE FROM Roles" }, Logged(logged));
		Assert.Equal(0L, Scalar("SELECT COUNT(*) FROM RolesToSystemPermissions WHERE RoleRecID = " + auditor.RecID));
		Assert.Equal(new[] { clerk.RecID + "|9", clerk.RecID + "|10" }, Rows("SELECT RoleRecID, SystemPermissionRecID FROM RolesToSystemPermissions WHERE RoleRecID <> 1 AND SystemPermissionRecID > 8 ORDER BY 2"));
	}

	/// <summary>
	/// Manage Users: a user saved as frmSecurity2 saves it (name, role, checked facilities, no password)
	/// logs in with a blank password and must choose one; with it set as the login does, only that
	/// password lets the user in until Reset Password blanks it again.
	/// </summary>
	[Fact]
	public void ManageUsers()
	{
		long logged = Last("ActivityLog");
		CDIMonitorUser clerk = Saved(new CDIMonitorUser(dbAccess) { UserName = "clerk", RoleRecID = 1, FacilityIDList = "2,1" });
		CDIMonitorUser temp = Saved(new CDIMonitorUser(dbAccess) { UserName = "temp", RoleRecID = 1 });

		CDIMonitorUser first = LogIn("clerk", "");
		Assert.True(first.MustChangePasswordIndicator);
		Assert.Equal("1,2|North, South|Administrator", Describe(first, "FacilityIDList", "FacilityNameList") + "|" + first.Role.Name);
		first.Password = "Secret12";
		first.MustChangePasswordIndicator = false;
		Saved(first);
		Assert.False(LogIn("clerk", "Secret12").MustChangePasswordIndicator);
		Assert.Null(LogIn("clerk", "Secret13"));
		Assert.Null(LogIn("clerk", ""));

		CDIMonitorUser reset = new CDIMonitorUser(clerk.RecID, dbAccess);
		reset.Password = "";
		reset.MustChangePasswordIndicator = true;
		reset.Save(reset.UserName);
		Assert.Null(LogIn("clerk", "Secret12"));
		Assert.True(LogIn("clerk", "").MustChangePasswordIndicator);

		Assert.Equal(new[] { "clerk" }, Grid(CDIMonitorUsers.GetDisplayTable(dbAccess, "[UserName] LIKE '%ler%'")).Select(r => r.Split('|')[1]));
		new CDIMonitorUser(temp.RecID, dbAccess).Delete(User);
		Assert.Equal(new[] { "clerk", "jdoe" }, Rows("SELECT UserName FROM Users ORDER BY UserName"));
		Assert.Equal(new[] { clerk.RecID + "|1", clerk.RecID + "|2" }, Rows("SELECT UserRecID, FacilityRecID FROM UsersToFacilities ORDER BY 2"));
		List<string> log = Logged(logged);
		Assert.Equal(new[] { "2001 INSERT INTO Users", "2001 INSERT INTO Users" }, log.Where(l => l.StartsWith("2001 INSERT INTO Users")));
		Assert.Equal(new[] { "2003 DELETE FROM UsersToFacilities", "2003 DELETE FROM Users" }, log.Skip(log.Count - 2));
	}

	#endregion

	#region Rules

	/// <summary>What each object's Validate refuses, with its message (blank: it may be saved).</summary>
	[Theory]
	// Quality reviewer: name, one name per facility, facility, e-mail
	[InlineData("QualityReviewer", "Name=&FacilityRecID=1", "Please enter a Name.")]
	[InlineData("QualityReviewer", "Name=Alice&FacilityRecID=1", "The Quality Reviewer you are adding already exists at that facility.")]
	[InlineData("QualityReviewer", "Name=X&FacilityRecID=0", "Please enter a facility.")]
	[InlineData("QualityReviewer", "Name=X&FacilityRecID=1&Email=x@", "Please enter a valid email address.")]
	[InlineData("QualityReviewer", "Name=Alice&FacilityRecID=2&Email=alice@example.org", "")]
	// Quality measure: text, not used already
	[InlineData("QualityMeasure", "QualityMeasureText=", "Please enter a Quality Measure.")]
	[InlineData("QualityMeasure", "QualityMeasureText=AMI", "The Quality Measure you are adding already exists.")]
	// Quality criteria: text, measure, one per measure, dates from 2009 to 2050, end not before start
	[InlineData("QualityCriteria", "Criteria=&QualityMeasureRecID=1&StartDate=2024-01-01&EndDate=2024-01-01", "Please enter a Quality Criteria.")]
	[InlineData("QualityCriteria", "Criteria=X&QualityMeasureRecID=0&StartDate=2024-01-01&EndDate=2024-01-01", "Please select a Quality Measure.")]
	[InlineData("QualityCriteria", "Criteria=Aspirin at arrival&QualityMeasureRecID=1&StartDate=2024-01-01&EndDate=2024-01-01", "A Quality Criteria for this Quality Measure already exists.")]
	[InlineData("QualityCriteria", "Criteria=X&QualityMeasureRecID=1&StartDate=2008-12-31&EndDate=2024-01-01", "Please enter a Start Date between 1/1/2009 and 1/1/2050")]
	[InlineData("QualityCriteria", "Criteria=X&QualityMeasureRecID=1&StartDate=2024-01-01&EndDate=2050-01-02", "Please enter an End Date between 1/1/2009 and 1/1/2050.")]
	[InlineData("QualityCriteria", "Criteria=X&QualityMeasureRecID=1&StartDate=2024-01-02&EndDate=2024-01-01", "Please enter an End Date greater or equal to the Start Date.")]
	[InlineData("QualityCriteria", "Criteria=Aspirin at arrival&QualityMeasureRecID=2&StartDate=2009-01-01&EndDate=2050-01-01", "")]
	// CC group: title, not used already, each address an e-mail address
	[InlineData("QueryEmailCCGroup", "QueryEmailCCGroupText=", "Please enter a Query Email CC Group Title.")]
	[InlineData("QueryEmailCCGroup", "QueryEmailCCGroupText=Cardiology", "The Query Email CC Group you are adding already exists.")]
	[InlineData("QueryEmailCCGroup", "QueryEmailCCGroupText=X&EmailAddresses=a@example.org; b", "One or more of the email addresses are of an incorrect format.")]
	[InlineData("QueryEmailCCGroup", "QueryEmailCCGroupText=X&EmailAddresses=a@example.org; b@example.org", "")]
	// Role and report category: a name, not used already
	[InlineData("Role", "Name=", "Please enter a Role Name.")]
	[InlineData("Role", "Name=Administrator", "The Role you are adding already exists.")]
	[InlineData("ReportCategory", "Name=", "Please enter a Report Category Name.")]
	[InlineData("ReportCategory", "Name=All Reports", "The ReportCategory you are adding already exists.")]
	// User: a name, not used already; a password (if any) as the security settings ask, not "password", not the name (a blank one is the blank name)
	[InlineData("CDIMonitorUser", "UserName=", "A user name is required.{password}")]
	[InlineData("CDIMonitorUser", "UserName=jdoe", "The user you are adding already exists.")]
	[InlineData("CDIMonitorUser", "UserName=bob&Password=abc12", "{password}")]
	[InlineData("CDIMonitorUser", "UserName=bob&Password=password", "{password}")]
	[InlineData("CDIMonitorUser", "UserName=bob123&Password=bob123", "{password}")]
	[InlineData("CDIMonitorUser", "UserName=bob&Password=Secret12", "")]
	public void ValidateRefuses(string type, string values, string message)
	{
		BaseItem item = (BaseItem)Activator.CreateInstance(typeof(Role).Assembly.GetType("VELLETRA.CDIMonitorObjects." + type), dbAccess);
		foreach (string[] pair in values.Split('&').Select(v => v.Split(new[] { '=' }, 2)))
		{
			PropertyInfo property = item.GetType().GetProperty(pair[0]);
			property.SetValue(item, property.PropertyType == typeof(string) ? pair[1] : Convert.ChangeType(pair[1], property.PropertyType), null);
		}

		Assert.Equal(message == "", item.Validate());
		Assert.Equal(message.Replace("{password}", "The password format is incorrect, the format must be: " + parameters.PasswordRequirementsDescription), item.Error.Replace("\n", ""));
	}

	#endregion

	#region Forms (Xvfb)

	/// <summary>
	/// Each quality screen and the CC groups open from the File > Forms menu in view mode on their first
	/// record and find a record through the search; from the toolbar's drop-down, for a role that may
	/// only view seed data, the screen locks its own fields.
	/// </summary>
	[Theory]
	[InlineData("QualityReviewers", "txtQualityReviewer", "Name", "Ali", "Alice")]
	[InlineData("QualityMeasures", "txtQualityMeasure", "Measure", "SCIP-I", "SCIP-Inf")]
	[InlineData("QualityCriteria", "txtCriteria", "Criteria", "Aspirin p", "Aspirin prescribed at discharge")]
	[InlineData("QueryEmailCCGroups", "txtEmailGroupName", "Email Group Name", "Card", "Cardiology")]
	public void EachScreenOpensFromItsMenusFindsARecordAndLocksForAViewOnlyRole(string screen, string nameBox, string searchField, string search, string found)
	{
		using (frmCDIMain main = MainForm(true))
		{
			Field<MenuItem>(main, "menu" + screen).PerformClick();
			frmBase form = (frmBase)main.MdiChildren.Single();
			Application.DoEvents();
			Assert.Equal(FormMode.View, main.CurrentFormMode);

			Field<ComboBox>(form, "cbxSearchField").SelectedItem = searchField;
			Field<TextBox>(form, "txtSearchFor").Text = search;
			Assert.Empty(Answering(() => Field<Button>(form, "btnGo").PerformClick()));
			Assert.Equal(found, Field<TextBox>(form, nameBox).Text);
			Assert.True(Field<TextBox>(form, nameBox).Enabled);
		}
		using (frmCDIMain main = MainForm(false))
		{
			Field<MenuItem>(main, "cmenu" + screen).PerformClick();
			Assert.False(Field<TextBox>(main.MdiChildren.Single(), nameBox).Enabled);
		}
	}

	/// <summary>
	/// Manage Roles and Report Categories search their names: the text typed lists just the names it
	/// begins and the first is loaded; a text that begins none gets frmBase's own message.
	/// </summary>
	[Theory]
	[InlineData("menuSetupSecurityRoles", "INSERT INTO Roles (Name) VALUES ('Clerk')", "adm", "Administrator")]
	[InlineData("menuSetupSecurityReportCategories", "INSERT INTO ReportCategories (Name) VALUES ('Query Reports')", "Que", "Query Reports")]
	public void RolesAndReportCategoriesFindTheNamesTheSearchTextBegins(string menu, string otherRow, string search, string found)
	{
		Sql(db, otherRow);
		using (frmCDIMain main = MainForm(true))
		{
			Field<MenuItem>(main, menu).PerformClick();
			frmBase form = (frmBase)main.MdiChildren.Single();
			Assert.Equal(2, ((DataView)Field<DataGrid>(form, "searchGrid").DataSource).Count);

			Field<TextBox>(form, "txtSearchFor").Text = search;
			Assert.Empty(Answering(() => Field<Button>(form, "btnGo").PerformClick()));
			Assert.Equal(new[] { found }, ((DataView)Field<DataGrid>(form, "searchGrid").DataSource).Cast<DataRowView>().Select(r => r["Name"]));
			Assert.Equal(found, Field<TextBox>(form, "txtName").Text);

			Field<TextBox>(form, "txtSearchFor").Text = "Zz";
			Assert.Equal(new[] { "No records found.  Please try another search." }, Answering(() => Field<Button>(form, "btnGo").PerformClick()));
		}
	}

	/// <summary>
	/// Quality Criteria through the Edit menu and toolbar: the refused dates and their message, the
	/// subject written with the e-mail builder, then edit, find, delete; a record shown after another
	/// stays in view mode when its fields are validated (Mono keeps the cleared bindings).
	/// </summary>
	[Fact]
	public void TheToolbarAndEditMenuDriveQualityCriteriaWithItsDatesAndEmailBuilder()
	{
		using (frmCDIMain main = MainForm(true))
		{
			Field<MenuItem>(main, "menuQualityCriteria").PerformClick();
			frmBase form = (frmBase)main.MdiChildren.Single();
			Field<MenuItem>(main, "menuEditAdd").PerformClick();
			Field<TextBox>(form, "txtCriteria").Text = "Door to balloon";
			ComboBox measure = Field<ComboBox>(form, "drpQualityMeasure");
			measure.SelectedIndex = measure.FindStringExact("AMI");
			Assert.Equal(new[] { "Please correct the following errors:\n\nPlease enter a Start Date between 1/1/2009 and 1/1/2050\nPlease enter an End Date between 1/1/2009 and 1/1/2050.\n" }, Answering(() => Toolbar(main, "Save")));

			Field<DateTimePicker>(form, "datStartDate").Value = new DateTime(2024, 1, 1);
			Field<DateTimePicker>(form, "datEndDate").Value = new DateTime(2024, 12, 31);
			Answering(() => Field<Button>(form, "btnEditEmailSubject").PerformClick(), builder =>
			{
				TextBox content = Field<TextBox>(builder, "txtContent");
				Assert.False(content.Multiline);
				content.Text = "Query: ";
				content.SelectionStart = content.Text.Length;
				Field<Button>(builder, "btnQueryName").PerformClick();
				Field<Button>(builder, "btnOK").PerformClick();
			});
			Assert.Empty(Answering(() => Field<MenuItem>(main, "menuEditSave").PerformClick()));
			Assert.Equal(FormMode.View, main.CurrentFormMode);
			int door = ((QualityCriteria)form.GetBusinessObject()).RecID;
			Assert.Equal("Door to balloon|1|2024-01-01|2024-12-31|Query: <<QualityCriteria>>", Describe(new QualityCriteria(door, dbAccess), "Criteria", "QualityMeasureRecID", "StartDate", "EndDate", "EmailSubject"));

			Field<TextBox>(form, "txtSearchFor").Text = "Aspirin a";
			Field<Button>(form, "btnGo").PerformClick();
			form.ValidateChildren();
			Assert.Equal(FormMode.View, main.CurrentFormMode);

			Field<TextBox>(form, "txtSearchFor").Text = "Door";
			Field<Button>(form, "btnGo").PerformClick();
			Field<MenuItem>(main, "menuEditEdit").PerformClick();
			Field<TextBox>(form, "txtCriteria").Text = "Door to balloon time";
			Toolbar(main, "Save");
			Assert.Equal("Door to balloon time", new QualityCriteria(door, dbAccess).Criteria);
			Assert.Equal(new[] { "Do you want to delete this record?" }, Answering(() => Field<MenuItem>(main, "menuEditDelete").PerformClick()));
			Assert.True(new QualityCriteria(door, dbAccess).Inactive);
		}
	}

	/// <summary>The quality e-mail builder's buttons write exactly the fields frmBase fills into a quality query e-mail.</summary>
	[Fact]
	public void TheQualityEmailBuilderInsertsTheFieldsTheQualityQueryEmailFills()
	{
		using (frmQualityQueryEmailBuilder builder = new frmQualityQueryEmailBuilder("Email Message", ""))
		{
			builder.Show();
			TextBox content = Field<TextBox>(builder, "txtContent");
			foreach (Button button in Field<GroupBox>(builder, "grpDataFields").Controls.Cast<Button>())
			{
				content.SelectionStart = content.Text.Length;
				button.PerformClick();
			}

			string[] filled = { "MedicalRecordNumber", "AccountNumber", "PatientName", "AttendingPhysician", "QueriedPhysician", "QualityReviewer", "QueryDate", "QualityCriteria", "QueryType" };
			Assert.Equal(filled.OrderBy(f => f), builder.EmailContent.Split(new[] { "<<", ">>" }, StringSplitOptions.RemoveEmptyEntries).OrderBy(f => f));
		}
	}

	/// <summary>
	/// Settings' OK: the mail system (radio buttons, not bound) and the log days are copied into the
	/// Params by the form; an empty log days box is refused.
	/// </summary>
	[Fact]
	public void SettingsOkSavesTheMailSystemAndLogDaysTheFormHolds()
	{
		using (frmSetup setup = new frmSetup(parameters, null, dir, null, Path.Combine(dir, "CDIError.log")))
		{
			setup.Show();
			Field<RadioButton>(setup, "radSMTPEmail").Checked = true;
			Field<TextBox>(setup, "tbxNoReponse").Text = "30";
			Field<TextBox>(setup, "txtActivityLogThreshold").Text = "";
			Assert.Equal(new[] { "\nPlease enter a value in Activity Log." }, Answering(() => Field<Button>(setup, "btnExit").PerformClick()));
			Assert.True(setup.Visible);

			Field<TextBox>(setup, "txtActivityLogThreshold").Text = "365";
			Assert.Equal(new[] { "The CDI Monitor must be restarted for any changes to take affect." }, Answering(() => Field<Button>(setup, "btnExit").PerformClick()));
		}
		Assert.Equal("True|365|30", Describe(new Parameters(dbAccess, User), "SmtpEmailIndicator", "ActivityLogRecordStorageTime", "QueryNoResponseDays"));
	}

	/// <summary>
	/// Security Settings: the form refuses a password pattern that is no regular expression and an
	/// idle time out of range, then copies its settings into the Params.
	/// </summary>
	[Fact]
	public void SecuritySettingsRefuseWhatTheFormChecksAndSaveTheRest()
	{
		using (frmSetupSecuritySettings settings = new frmSetupSecuritySettings(parameters, null, dir, null, Path.Combine(dir, "CDIError.log")))
		{
			settings.Show();
			Field<TextBox>(settings, "txtPWRegularExpression").Text = "^([a-z]";
			Field<CheckBox>(settings, "cbxAutomaticLogoff").Checked = true;
			Field<TextBox>(settings, "txtInactivityThreshold").Text = "61";
			Field<CheckBox>(settings, "cbxPasswordExpiration").Checked = true;
			Field<TextBox>(settings, "txtPasswordLife").Text = "90";
			string refused = Answering(() => Field<Button>(settings, "btnSave").PerformClick()).Single();
			Assert.StartsWith("Please correct the following errors to save your changes:\n\nPlease enter an Inactivity Threshold Time must be between 1 and 60 minutes.\nPlease enter a valid password regular expression.", refused);

			Field<TextBox>(settings, "txtPWRegularExpression").Text = "^\\w{8}";
			Field<TextBox>(settings, "txtInactivityThreshold").Text = "15";
			Assert.Equal(new[] { "The CDI Monitor must be restarted for any changes to take affect." }, Answering(() => Field<Button>(settings, "btnSave").PerformClick()));
		}
		Assert.Equal("^\\w{8}|True|15|True|90|False", Describe(new Parameters(dbAccess, User), "PasswordRegularExpression", "AutomaticLogoffEnabled", "InactivityThresholdTime", "UserPasswordAgingIndicator", "UserPasswordExpirationDays", "UseWindowsUserNameIndicator"));
	}

	/// <summary>
	/// Report Categories, opened from its menu: the reports checked in the tree (a folder checks its
	/// reports) are saved, and for a role given that category they are the whole Reports menu.
	/// </summary>
	[Fact]
	public void CheckedReportsAreSavedAndDecideTheReportsMenuOfARole()
	{
		using (frmCDIMain main = MainForm(true))
		{
			Field<MenuItem>(main, "menuSetupSecurityReportCategories").PerformClick();
			frmBase form = (frmBase)main.MdiChildren.Single();
			Toolbar(main, "Add");
			Field<TextBox>(form, "txtName").Text = "Activity Only";
			TreeView tree = Field<TreeView>(form, "treeReports");
			TreeNode activity = tree.Nodes.Cast<TreeNode>().Single(n => n.Text == "Activity");
			activity.Checked = true;
			activity.Nodes.Cast<TreeNode>().Single(n => n.Text == "Activity Summary").Checked = false;
			tree.Nodes.Cast<TreeNode>().Single(n => n.Text == "Query").Nodes.Cast<TreeNode>().Single(n => n.Text == "Query Status").Checked = true;
			Assert.Empty(Answering(() => Toolbar(main, "Save")));

			int category = ((ReportCategory)form.GetBusinessObject()).RecID;
			Assert.Equal(new[] { "9", "19", "20", "21", "22", "23", "24", "25" }, Rows("SELECT ReportRecID FROM ReportCategoriesToReports WHERE ReportCategoryRecID = " + category + " ORDER BY 1"));

			Role clerk = new Role(dbAccess) { Name = "Clerk", CanViewSeedData = true };
			clerk.ReportCategoriesIDList = category.ToString();
			Saved(clerk);
			main.cdiMonitorUser = new CDIMonitorUser(Saved(new CDIMonitorUser(dbAccess) { UserName = "clerk", RoleRecID = clerk.RecID }).RecID, dbAccess);
			typeof(frmCDIMain).GetMethod("LoadReportCategoriesAndMenus", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(main, null);

			Assert.Equal(new[] { "Query: Query Status", "Activity: Security Activity, Encounter Activity, Registry Update Activity, Data Upload Activity, Report View Activity, Data Export Activity, Database Update Activity" },
				main.menuFileReports.MenuItems.Cast<MenuItem>().Select(m => m.Text + ": " + string.Join(", ", m.MenuItems.Cast<MenuItem>().Select(r => r.Text))));
		}
	}

	#endregion

	#region Helpers

	/// <summary>The user as the login form checks it, or null when refused.</summary>
	CDIMonitorUser LogIn(string userName, string password)
	{
		CDIMonitorUser user = new CDIMonitorUser(dbAccess) { UserName = userName };
		user.Password = password;
		bool valid = user.IsValidUser(dbAccess);
		dbAccess.CloseConnection();
		return valid ? user : null;
	}

	long Last(string table)
	{
		return Scalar("SELECT COALESCE(MAX(RecID), 0) FROM " + table);
	}

	/// <summary>The activities logged after the given one, each with the first words of the SQL archived with it.</summary>
	List<string> Logged(long after)
	{
		return Rows("SELECT a.ActivityID, s.[SQL] FROM ActivityLog a JOIN ActivityLogToSQLArchive l ON l.ActivityLogRecID = a.RecID JOIN SQLArchive s ON s.RecID = l.SQLArchiveRecID WHERE a.UserName = '" + User + "' AND a.RecID > " + after + " ORDER BY a.RecID")
			.Select(r => string.Join(" ", r.Split(new[] { '|', ' ', '(' }, StringSplitOptions.RemoveEmptyEntries).Take(4))).ToList();
	}

	/// <summary>frmCDIMain as after a login (without its Load, which runs the whole start), shown.</summary>
	frmCDIMain MainForm(bool updateSeedData)
	{
		return TestSupport.MainForm(dbAccess, parameters, dir, new CDIMonitorUser(dbAccess) { UserName = User },
			new Role(0, "Role", "", "") { CanAdminister = true, CanViewSeedData = true, CanUpdateDeleteSeedData = updateSeedData, CanViewQuality = true });
	}

	/// <summary>
	/// Runs the action while a timer answers each message box with Yes (returning their texts) and
	/// hands each other dialog that opens to the given handler.
	/// </summary>
	static List<string> Answering(Action action, Action<Form> dialog = null)
	{
		List<Form> seen = new List<Form>();
		return TestSupport.Answering(action, () => DialogResult.Yes, box => { if (!seen.Contains(box)) { seen.Add(box); dialog(box); } });
	}

	long Scalar(string sql) { return TestSupport.Scalar(dbAccess, sql); }

	List<string> Rows(string sql) { return TestSupport.Rows(dbAccess, sql); }

	#endregion
}
