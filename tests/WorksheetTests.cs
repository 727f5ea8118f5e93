/*
 * Drives the CDI worksheet through its parent main form, each test using its own copy of one
 * seeded database. The Job tests add, find, edit, mail and delete encounters through toolbar
 * buttons and field edits, then check the saved rows by SQL. The Rule tests call the business
 * objects directly. The input helpers raise the controls' protected events by reflection through
 * Call and pump the message queue with Application.DoEvents, so the form's validating, leave and
 * click handlers run as they would for a user. Modal dialogs are answered from a queue of per-form
 * functions, and mail sent to the local SMTP process is gathered from its output into a shared
 * buffer.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using CDIClient;
using VELLETRA.CDIMonitorObjects;
using VELLETRA.Data;
using Xunit;
using static TestSupport;

// Issue 5, the CDI worksheet (Forms > CDI, frmCDI2) opened from frmCDIMain under Xvfb as after a
// login: encounters with their DRGs and weights, the look-ups, CDI and quality queries, the query
// e-mail to a local SMTP server (python3-aiosmtpd), and Tools > Update Relative Weights; then the
// rules they rest on. Dialogs are answered by a timer; Activity's static connection is set per
// test, so the class runs alone.
[CollectionDefinition("Worksheet", DisableParallelization = true)]
public class WorksheetCollection { }

[Collection("Worksheet")]
public class WorksheetTests : IClassFixture<WorksheetTests.Database>, IDisposable
{
	/// <summary>
	/// Used both as the login name given to the main form and as the user name the activity log is
	/// expected to record.
	/// </summary>
	const string User = "tester";

	/// <summary>The upgraded database (its DRG tables loaded) with the rows the worksheet picks from.</summary>
	public class Database : TestSupport.Database
	{
		// DRG systems 6-8 are CMS v23-25, 13 is HSCRC APR 7/2006-6/2007 (with severities).
		public Database() : base("INSERT INTO Facility (Name, ClientID, Inactive) VALUES ('North', 'N', 0), ('South', 'S', 0);"
			+ "INSERT INTO Specialty (Name, Inactive) VALUES ('Medicine', 0);"
			+ "INSERT INTO Physician (LastName, Inactive, ID, SpecialtyRecID, Email, FacilityRecID) VALUES ('Adams', 0, 'P1', 1, 'adams@example.org', 1), ('Baker', 0, 'P2', 1, '', 1), ('Clark', 0, 'P3', 1, '', 2);"
			+ "INSERT INTO CDS (LastName, Inactive, FacilityRecID, Email) VALUES ('Ann', 0, 1, 'ann@example.org');"
			+ "INSERT INTO Coder (LastName, Inactive, FacilityRecID, Email, ClientID) VALUES ('Cole', 0, 1, 'cole@example.org', 'C1');"
			+ "INSERT INTO Insurance (Name, Pay_Level, ClientID, Inactive, MedicareIndicator, FacilityRecID) VALUES ('Medicare', 1, 'M', 0, 1, 1), ('Blue Shield', 2, 'B', 0, 0, 1), ('Aetna', 2, 'A', 0, 0, 2);"
			+ "INSERT INTO PatientCareUnit (FacilityRecID, Name, ClientID, Inactive) VALUES (1, 'ICU', 'U1', 0);"
			+ "INSERT INTO Query (Name, Inactive, EmailSubject, EmailMessage) VALUES ('Malnutrition', 0, 'Query <<QueryName>> for <<PatientName>>', 'Dr. <<QueriedPhysician>>: <<MedicalRecordNumber>>/<<AccountNumber>> by <<CDSName>> (<<CoderName>>)');"
			+ "INSERT INTO QualityMeasure (QualityMeasure, Inactive) VALUES ('Heart Failure', 0);"
			+ "INSERT INTO QualityCriteria (Criteria, QualityMeasureRecID, StartDate, EndDate, Inactive, EmailSubject, EmailMessage) SELECT 'LVF assessment', MAX(RecID), '2009-01-01 00:00:00', '2030-01-01 00:00:00', 0, 'Quality <<QualityCriteria>> (<<QueryType>>)', 'Dr. <<QueriedPhysician>>, please review. <<QualityReviewer>>' FROM QualityMeasure;"
			+ "INSERT INTO QualityReviewer (Name, FacilityRecID, Inactive, Email) VALUES ('Quinn', 1, 0, 'quinn@example.org');"
			+ "INSERT INTO QueryEmailCCGroup (QueryEmailCCGroup, EmailAddresses) VALUES ('Managers', 'boss@example.org;chief@example.org');"
			+ "INSERT INTO ReimbursementMapping (StartDate, EndDate, FacilityRecID, InsuranceRecID, DRGSystemRecID, BaseRate) VALUES "
			+ "('2005-10-01 00:00:00', '2006-09-30 00:00:00', 1, 0, 6, 5000), ('2006-10-01 00:00:00', '2007-09-30 00:00:00', 1, 0, 7, 5100), "
			+ "('2007-10-01 00:00:00', '2008-09-30 00:00:00', 1, 0, 8, 5200), ('2006-07-01 00:00:00', '2007-06-30 00:00:00', 1, 2, 13, 6000);") { }
	}

	/// <summary>
	/// A new instance is built for each test, so each test gets its own directory and database
	/// copy.
	/// </summary>
	readonly string dir = Temp("WorksheetTests"), db;
	readonly DatabaseAccess dbAccess;
	readonly Parameters parameters;
	/// <summary>
	/// Set only by StartSmtp; tests that send no mail leave it unset.
	/// </summary>
	Process smtp;
	/// <summary>
	/// Appended to from the SMTP process output callback, so every access takes a lock on it.
	/// </summary>
	readonly StringBuilder mail = new StringBuilder();

	public WorksheetTests(Database database)
	{
		db = database.CopyTo(dir);
		parameters = Connect(db, User, out dbAccess);
	}

	public void Dispose()
	{
		Stop(smtp);
		// The open forms are copied to a list first, because disposing a form removes it from
		// Application.OpenForms during the loop.
		foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
			form.Dispose();
		dbAccess.CloseConnection();
		Directory.Delete(dir, true);
	}

	#region Jobs

	[Fact]
	public void Job1_EncounterWithWeightsOfTheSystemInForceIsSavedFoundEditedAndDeleted()
	{
		// Disposing the main form at the end of the using block also ends its MDI children.
		using (frmCDIMain main = MainForm())
		{
			frmCDI2 ws = Worksheet(main);
			StartEncounter(main, ws, "E100", "Medicare", "CDS Initial Review", "Ann", "2/15/2007", "2/10/2007", "2/20/2007");
			// The arguments are the working, CDS, coder and final DRGs, in that order.
			Drgs(ws, "127", "121", "89", "121");
			// Adds a query row, which is saved as Awaiting with the review date and the CDS
			// reviewer.
			Click(ws, "btnAddQuery");
			Enter(ws, "txtNotes", "Seen");
			Enter(ws, "drpPaymentDRG", "121");
			Enter(ws, "txtPaymentDate", "3/1/2007");
			Enter(ws, "txtPaymentAmount", "8100.5");
			// An empty list means the save raised no message, so validation passed.
			Assert.Empty(Answering(() => Toolbar(main, "Save")));

			// Discharged in FY2007: CMS v24 (system 7) weights.
			Assert.Equal(new[] { "E100|MRNE100|Jones|127|121|089|121|1.049|1.6166|1.0376|1.6166|Seen|2007-02-15 00:00:00|1|1" },
				Rows("SELECT Encounter, MedicalRecordNumber, PatientLastName, DRGInitial, DRGCDS, DRGCoder, DRGFinal, RW_Initial, RW_CDS, RW_Coder, RW_Final, Notes, CDSReview, CDSRecID, PatientCareUnitRecID FROM CDI"));
			// The query's date is the review date, and it is issued by CDS RecID 1.
			Assert.Equal(new[] { "1|Awaiting|2007-02-15 00:00:00|1" }, Rows("SELECT CDIRecID, RESPONSE, QRYDATE, CDSRecID FROM CDIQuery"));
			Assert.Equal(new[] { "121|2007-03-01 00:00:00|8100.5" }, Rows("SELECT DRGPayment, PaymentDate, PaymentAmount FROM CDI"));

			// The same encounter again at the facility: the duplicate message; then an empty save.
			Toolbar(main, "Add");
			// Coder Initial Review is used so the second encounter differs from the saved one in
			// everything but the encounter number.
			Review(ws, "North", "Coder Initial Review", "Cole", "2/16/2007");
			// No declines viewing the existing record; the required list below includes the
			// encounter, so the duplicate encounter number was not kept.
			List<string> duplicate = Answering(() => Enter(ws, "txtEncounter", "E100"), Box(DialogResult.No));
			List<string> required = Answering(() => Toolbar(main, "Save"));
			Assert.Equal(new[] { "You have entered a duplicate encounter.  Would you like to view the existing record?" }, duplicate);
			// Each missing field adds one line ending in "\n" to a single message.
			Assert.Contains("Please enter an Encounter.\nPlease enter a Patient Name.\nPlease select an attending Physician.\nPlease select an Facility.\nPlease select an Insurance type.\nPlease enter an Admit Date.\n", required.Single());
			// Cancel discards the unsaved record so the search below starts clean.
			Answering(() => Toolbar(main, "Cancel"));

			// A partial name is enough: "Jon" finds the record saved as Jones.
			Search(ws, "Patient Name", "Jon");
			Assert.Equal("E100", Field<TextBox>(ws, "txtEncounter").Text);
			Review(ws, null, "CDS Follow-Up", "Ann", "2/18/2007");
			Enter(ws, "txtPatientName", "Jonas");
			Assert.Empty(Answering(() => Toolbar(main, "Save")));
			// The follow-up review was saved as one FollowUpReviews row alongside the renamed
			// patient.
			Assert.Equal(new[] { "Jonas|1" }, Rows("SELECT PatientLastName, (SELECT COUNT(*) FROM FollowUpReviews) FROM CDI"));

			// The delete confirmation is closed with the default Yes.
			Assert.Equal(new[] { "Do you want to delete this record?" }, Answering(() => Toolbar(main, "Delete")));
			// Deleting the encounter also removes its query and follow-up rows, so the sum of the
			// three counts is 0.
			Assert.Equal(0L, Scalar("SELECT (SELECT COUNT(*) FROM CDI) + (SELECT COUNT(*) FROM CDIQuery) + (SELECT COUNT(*) FROM FollowUpReviews)"));
		}
	}

	[Fact]
	public void Job2_LookupsShowTheFacilityRowsAndTheDRGDetailTheWeightsOfTheSystem()
	{
		using (frmCDIMain main = MainForm())
		{
			frmCDI2 ws = Worksheet(main);
			StartEncounter(main, ws, "E200", "Medicare", "CDS Initial Review", "Ann", "2/15/2007", "2/10/2007", "2/20/2007");
			List<string> physicians = new List<string>(), insurances = new List<string>();
			// Lookup records the listed items before typing the search text. The physician list
			// holds only the two facility-1 physicians, and "ba" then selects the second one.
			Answering(() => Click(ws, "btnLookup"), Lookup<frmLookup>("ba", physicians));
			// The insurance list likewise leaves out the facility-2 insurer, and "blue" selects
			// Blue Shield.
			Answering(() => Click(ws, "btnLookupInsurance"), Lookup<frmLookupInsurance>("blue", insurances));
			Drgs(ws, "194", "", "", "194");
			// Blue Shield is insurance 2, whose mapping selects system 13 for this admit date, so
			// the severity levels 2 and 3 take part in the weights.
			Enter(ws, "drpLevelWorking", "2");
			Enter(ws, "drpLevelFinal", "3");
			// The DRG detail opens without a dialog, so it is found in Application.OpenForms
			// instead of through an answer.
			Click(ws, "btnWeightLookup");

			Assert.Equal(new[] { "Adams", "Baker" }, physicians);
			Assert.Equal(new[] { "Blue Shield", "Medicare" }, insurances);
			Assert.Equal("Baker|Blue Shield", Field<ComboBox>(ws, "drpPhysician").Text + "|" + Field<ComboBox>(ws, "drpInsurance").Text);
			frmDRGDetail detail = Application.OpenForms.OfType<frmDRGDetail>().Single();
			// One row is listed for each DRG entered: working and final, each with its level,
			// description and the weight for that level.
			Assert.Equal(new[] { "Working|194|2|HEART FAILURE|0.6261", "Final|194|3|HEART FAILURE|0.939" },
				Field<ListView>(detail, "listView").Items.Cast<ListViewItem>().Select(i => string.Join("|", i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text))));
			Assert.Empty(Answering(() => Toolbar(main, "Save")));
			// Both RecIDs are 2 because the lookups chose the second physician and the second
			// insurer.
			Assert.Equal(new[] { "2|2|2|0.6261|3|0.939" }, Rows("SELECT PhysicianRecID, InsuranceRecID, Level_Working, RW_Initial, Level_Final, RW_Final FROM CDI"));
		}
	}

	[Fact]
	public void Job3_QueriesAddedDeletedAnsweredNotedAndExpiredAtStart()
	{
		using (frmCDIMain main = MainForm())
		{
			frmCDI2 ws = Worksheet(main);
			StartEncounter(main, ws, "E300", "Medicare", "CDS Initial Review", "Ann", "2/15/2007", "2/10/2007", "2/20/2007");
			Click(ws, "btnAddQuery");
			// The delete confirmation is answered Yes by default, so the first query is removed
			// before the second is added.
			Answering(() => Click(ws, "btnDeleteQuery"));
			Click(ws, "btnAddQuery");
			// The signature starts the notes with the CDS name, padding and today's date, as the
			// assertion on Notes checks.
			Click(ws, "btnInsertSignature");
			// The response is set on the bound business object itself, so the save writes it
			// without any grid editing.
			CDI cdi = (CDI)ws.GetBusinessObject();
			cdi.CDIQueries[0].Response = "Agree";
			cdi.CDIQueries[0].ResponseDate = new DateTime(2007, 2, 16);
			Assert.Empty(Answering(() => Toolbar(main, "Save")));

			Assert.Equal(new[] { "Agree|2007-02-16 00:00:00" }, Rows("SELECT RESPONSE, ResponseDate FROM CDIQuery"));
			Assert.StartsWith("Ann     " + DateTime.Now.ToShortDateString(), Rows("SELECT Notes FROM CDI").Single());

			// A second Awaiting query is inserted directly with an old date, so the expiry pass
			// below has a row to change.
			dbAccess.ExecuteNonQuery("INSERT INTO CDIQuery (CDIRecID, RESPONSE, QRYDATE, CDSRecID, CoderRecID) VALUES (1, 'Awaiting', '2007-02-17 00:00:00', 1, 0)");
			// Only the Awaiting row is set to No Response; the answered row keeps Agree.
			CDIQueries.UpdateAwaitingQueries(dbAccess, parameters.QueryNoResponseDays);
			Assert.Equal(new[] { "Agree", "No Response" }, Rows("SELECT RESPONSE FROM CDIQuery ORDER BY RecID"));
		}
	}

	[Fact]
	public void Job4_QueryEmailIsBuiltFromTheTemplatesEditedSentStampedAndShown()
	{
		int port = StartSmtp();
		// These settings are changed on the in-memory Parameters that MainForm passes to the
		// worksheet, so they are never written to the database.
		parameters.EmailQueryIndicator = true;
		parameters.SmtpEmailIndicator = true;
		parameters.SmtpServer = "127.0.0.1:" + port;
		// The header and footer templates take the same << >> tokens as the query template and are
		// placed around its message.
		parameters.EmailQueryGlobalHeader = "MRN <<MedicalRecordNumber>>";
		parameters.EmailQueryGlobalFooter = "Attending <<AttendingPhysician>>";
		using (frmCDIMain main = MainForm())
		{
			frmCDI2 ws = Worksheet(main);
			StartEncounter(main, ws, "E400", "Medicare", "CDS Initial Review", "Ann", "2/15/2007", "2/10/2007", "2/20/2007");
			Click(ws, "btnAddQuery");
			// Two query rows are added; GridPick then sets the query type in row 0, column 2 and
			// the physician in row 1, column 3.
			Click(ws, "btnAddQuery");
			GridPick(ws, "cbxcolQry", 0, 2, "Malnutrition");
			// The second physician has no e-mail address, so sending that query opens the address
			// dialog.
			GridPick(ws, "cbxcolPhysician", 1, 3, "Baker");
			string shown = null;
			// The three answers are used in the order the dialogs open: the first query's pre-send
			// edit, the address dialog, then the second query's pre-send edit.
			Answering(() => Toolbar(main, "Save"),
				Answer<frmQueryEmailPreSendEdit>(f =>
				{
					// The text is captured before it is edited, so the assertion sees the
					// templates as filled in.
					shown = f.EmailSubject + "\n" + f.EmailMessage;
					// Checking the first CC group adds its semicolon-separated addresses to the Cc
					// line.
					Field<CheckedListBox>(f, "clbCCGroups").SetItemChecked(0, true);
					Field<TextBox>(f, "txtSubject").Text += "!";
					Click(f, "btnSend");
				}),
				Answer<frmAssignEmail>(f => { Field<TextBox>(f, "txtEmailAddress").Text = "baker@example.org"; Click(f, "btnSave"); }),
				Answer<frmQueryEmailPreSendEdit>(f => Click(f, "btnSend")));
			// Mail arrives on another process, so the test waits until the SMTP output holds one
			// END MESSAGE marker for each of the two messages.
			WaitFor(() => Count(mail, "END MESSAGE") == 2);

			// The subject is on the first line; header, message and footer are joined by blank
			// CRLF lines, and the coder token shows n/a because no coder is set.
			Assert.Equal("Query Malnutrition for Jones\nMRN MRNE400\r\n\r\nDr. Adams: MRNE400/E400 by Ann (n/a)\r\n\r\nAttending Adams", shown);
			string sent = mail.ToString();
			// The subject carries the "!" typed in the dialog, and the CC group's addresses appear
			// comma-separated.
			Assert.Contains("From: ann@example.org\nTo: adams@example.org\nCc: boss@example.org, chief@example.org\nSubject: Query Malnutrition for Jones!", sent);
			Assert.Contains("To: baker@example.org\nSubject: Medical Record Query Notification", sent);
			// The address typed in the address dialog is saved to the physician's row.
			Assert.Equal(new[] { "baker@example.org" }, Rows("SELECT Email FROM Physician WHERE RecID = 2"));
			List<string> stamps = Rows("SELECT EmailDate || '|' || SentEmailMessage FROM CDIQuery ORDER BY RecID");
			// Both queries are stamped with today's date at midnight and a record of the sent
			// message.
			Assert.Equal(2, stamps.Count(s => s.StartsWith(DateTime.Today.ToString("yyyy-MM-dd") + " 00:00:00|DATE SENT: ")));
			Assert.Contains("\r\nFROM: ann@example.org\r\n\r\nSUBJECT: \r\nQuery Malnutrition for Jones!\r\n\r\nMESSAGE:\r\nMRN MRNE400", stamps[0]);

			Review(ws, null, "CDS Follow-Up", "Ann", "2/18/2007");
			DataGrid grid = Field<DataGrid>(ws, "grdQuery");
			grid.CurrentCell = new DataGridCell(0, 4);
			Call(grid, "OnDoubleClick", EventArgs.Empty);
			// Substring(20) skips the date stamp and the "|" in front of it, "yyyy-MM-dd
			// 00:00:00|", which is 10 + 1 + 8 + 1 = 20 characters, leaving exactly what the viewer
			// shows.
			Assert.Equal(stamps[0].Substring(20), Field<TextBox>(Application.OpenForms.OfType<frmQueryEmailViewer>().Single(), "txtMessage").Text);
		}
	}

	/// <summary>The address dialog the query mail opens stays open on a refused address and closes with OK once a good one is saved.</summary>
	[Fact]
	public void TheEmailAddressDialogClosesWithOkOnlyAfterASave()
	{
		bool openAfterRefusal = false;
		DialogResult result = DialogResult.None;
		// The dialog is shown modally, so result holds the DialogResult it closed with.
		List<string> boxes = Answering(() => result = new frmAssignEmail(new Physician(2, dbAccess), null, null, User, null).ShowDialog(),
			Answer<frmAssignEmail>(f =>
			{
				Field<TextBox>(f, "txtEmailAddress").Text = "jones at hosp";
				Field<Button>(f, "btnSave").PerformClick();
				// The dialog's DialogResult is still None after the invalid address, which shows
				// the refused save did not close it.
				openAfterRefusal = f.DialogResult == DialogResult.None;
				Field<TextBox>(f, "txtEmailAddress").Text = "baker@example.org";
				Field<Button>(f, "btnSave").PerformClick();
			}));

		Assert.True(openAfterRefusal);
		// Only the invalid address raised a message box.
		Assert.Contains("Please enter a valid email address.", boxes.Single());
		Assert.Equal(DialogResult.OK, result);
		Assert.Equal(new[] { "baker@example.org" }, Rows("SELECT Email FROM Physician WHERE RecID = 2"));
	}

	[Fact]
	public void Job5_QualityQueryAddedMailedAnsweredInAFollowUpDeletedAndExpiredAtStart()
	{
		int port = StartSmtp();
		parameters.QualityMeasureEnabled = true;
		parameters.QualityMeasureQueryEmailEnabled = true;
		parameters.SmtpEmailIndicator = true;
		parameters.SmtpServer = "127.0.0.1:" + port;
		using (frmCDIMain main = MainForm())
		{
			frmCDI2 ws = Worksheet(main);
			// No discharge date is given; the quality review type makes StartEncounter use the
			// quality tab's admit date box.
			StartEncounter(main, ws, "E500", "Medicare", "Quality Concurrent Initial Review", "Quinn", "11/5/2009", "11/2/2009", null);
			Answering(() => Click(ws, "btnAddQualityQuery"), Answer<frmQualityQuery>(f =>
			{
				// The criteria are listed as the measure name and criteria name joined by a
				// hyphen.
				Pick(f, "drpQualityCriteria", "Heart Failure-LVF assessment");
				Enter(f, "txtNote", "LVF?");
				Click(f, "btnSave");
			}));
			// Saving sends the quality query mail through the pre-send edit dialog, which is
			// closed with Send.
			Answering(() => Toolbar(main, "Save"), Answer<frmQueryEmailPreSendEdit>(f => Click(f, "btnSend")));
			WaitFor(() => Count(mail, "END MESSAGE") == 1);

			Assert.Contains("From: quinn@example.org\nTo: adams@example.org\nSubject: Quality LVF assessment (Concurrent)", mail.ToString());
			Assert.Contains("Dr. Adams, please review. Quinn", mail.ToString());
			// The query takes the review date and reviewer, is flagged concurrent because of the
			// review type, and is stamped with today's date when mailed.
			Assert.Equal(new[] { "2009-11-05 00:00:00|1|True|1|LVF?|Awaiting|" + DateTime.Today.ToString("yyyy-MM-dd") + " 00:00:00" },
				Rows("SELECT QueryDate, QualityReviewerRecID, ConcurrentQueryIndicator, PhysicianRecID, Note, Response, EmailDate FROM QualityQuery"));
			// Saving the concurrent review also writes its date and reviewer onto the encounter.
			Assert.Equal(new[] { "2009-11-05 00:00:00|1" }, Rows("SELECT QualityConcurrentReviewDate, QualityConcurrentReviewerRecID FROM CDI"));

			Review(ws, null, "Quality Concurrent Follow-Up Review", "Quinn", "11/9/2009");
			DataGrid grid = Field<DataGrid>(ws, "grdQualityQueries");
			// Double-clicking the grid opens the row at CurrentRowIndex, so row 0 is selected
			// first.
			grid.CurrentRowIndex = 0;
			Answering(() => Call(grid, "OnDoubleClick", EventArgs.Empty), Answer<frmQualityQuery>(f =>
			{
				Pick(f, "drpResponse", "Documentation Updated");
				Enter(f, "txtResponseDate", "11/9/2009");
				Click(f, "btnSave");
			}));
			Assert.Empty(Answering(() => Toolbar(main, "Save")));
			// Each of the two tables holds one row, so the join without a condition returns one
			// row that pairs the answer with the concurrent follow-up review.
			Assert.Equal(new[] { "Documentation Updated|2009-11-09 00:00:00|2009-11-09 00:00:00|True" },
				Rows("SELECT Response, ResponseDate, ReviewDate, ConcurrentReviewIndicator FROM QualityQuery, QualityFollowUpReviews"));

			Review(ws, null, "Quality Retrospective Initial Review", "Quinn", "11/12/2009");
			// The delete confirmation is answered Yes by default.
			Answering(() => Click(ws, "btnDeleteQualityQuery"));
			Assert.Empty(Answering(() => Toolbar(main, "Save")));
			Assert.Equal(0L, Scalar("SELECT COUNT(*) FROM QualityQuery"));

			dbAccess.ExecuteNonQuery("INSERT INTO QualityQuery (CDIRecID, QueryDate, Response) VALUES (1, '2009-11-12 00:00:00', 'Awaiting')");
			// The inserted Awaiting row is older than the configured number of expiry days, so it
			// becomes No Response.
			QualityQueries.UpdateAwaitingQualityQueries(dbAccess, parameters.QualityMeasureQueryExpirationDays);
			Assert.Equal(new[] { "No Response" }, Rows("SELECT Response FROM QualityQuery"));
		}
	}

	[Fact]
	public void Job7_UpdateRelativeWeightsRefusesBadRangesThenSavesTheRangesWeightsAndLogsIt()
	{
		// E1 is admitted inside the range tried last and E2 after it; both start with zero
		// weights, and E2 has no final DRG.
		dbAccess.ExecuteNonQuery("INSERT INTO CDI (Encounter, FacilityRecID, InsuranceRecID, Admitted, Discharged, DRGInitial, Level_Working, RW_Initial, DRGFinal, Level_Final, RW_Final) VALUES "
			+ "('E1', 1, 1, '2007-02-10 00:00:00', '2007-02-20 00:00:00', '127', 0, 0, '121', 0, 0), ('E2', 1, 1, '2007-03-10 00:00:00', '2007-03-20 00:00:00', '127', 0, 0, '', 0, 0)");
		frmRWRecalculate form = new frmRWRecalculate(dbAccess, Path.Combine(dir, "CDIError.log"), parameters, User);
		form.Show();

		List<string> boxes = new List<string>();
		// The ranges tried are: empty, reversed, then valid. Each click's boxes are gathered in
		// order, and the confirmation for the valid range gets the default Yes.
		foreach (string[] range in new[] { new[] { "", "" }, new[] { "3/1/2007", "2/1/2007" }, new[] { "2/1/2007", "2/10/2007" } })
		{
			Field<TextBox>(form, "txtStartDate").Text = range[0];
			Field<TextBox>(form, "txtEndDate").Text = range[1];
			boxes.AddRange(Answering(() => Click(form, "btnRecalculate")));
		}

		Assert.Equal(new[] { "Please enter a valid start date and end date.", "The end date must be on or after the start date.",
			"Are you sure you want to recalculate the relative weights of the 1 records admitted from " + new DateTime(2007, 2, 1).ToShortDateString() + " through " + new DateTime(2007, 2, 10).ToShortDateString() + "?",
			"The relative weights of 1 records have been recalculated." }, boxes);
		// Only E1 is in the range, so only E1 gets weights; E2 keeps its zeros.
		Assert.Equal(new[] { "E1|1.049|1.6166", "E2|0|0" }, Rows("SELECT Encounter, RW_Initial, RW_Final FROM CDI ORDER BY Encounter"));
		// Of the three activity ids queried, the two expected appear, in log order, with the
		// user's name.
		Assert.Equal(new[] { "tester|2008", "tester|2009" }, Rows("SELECT UserName, ActivityId FROM ActivityLog WHERE ActivityId IN (2008, 2009, 2010) ORDER BY RecID"));
	}

	[Fact]
	public void AnEncounterWhosePhysicianSharesALastNameKeepsItsPhysician()
	{
		// A second physician, RecID 4, shares a last name with RecID 1, and the encounter below
		// points at RecID 4.
		dbAccess.ExecuteNonQuery("INSERT INTO Physician (LastName, Inactive, ID, SpecialtyRecID, Email, FacilityRecID) VALUES ('Adams', 0, 'P4', 1, '', 1)");
		dbAccess.ExecuteNonQuery("INSERT INTO CDI (MedicalRecordNumber, Encounter, PatientLastName, Admitted, FacilityRecID, PhysicianRecID, InsuranceRecID, PatientCareUnitRecID) VALUES ('M9', 'E900', 'Nine', '2007-02-10 00:00:00', 1, 4, 1, 1)");
		dbAccess.CloseConnection();
		using (frmCDIMain main = MainForm())
		{
			frmCDI2 ws = Worksheet(main);
			Search(ws, "Encounter", "E900");
			Enter(ws, "txtNotes", "Seen");
			Assert.Empty(Answering(() => Toolbar(main, "Save")));

			// The saved row keeps RecID 4 rather than the first physician with that last name.
			Assert.Equal(new[] { "4|Seen" }, Rows("SELECT PhysicianRecID, Notes FROM CDI WHERE Encounter = 'E900'"));
		}
	}

	[Fact]
	public void APaymentOfSixFiguresKeepsItsCentsWhenTheEncounterIsSaved()
	{
		// The payment has six figures before the decimal point and two after, and must come back
		// unchanged after a save through the form.
		dbAccess.ExecuteNonQuery("INSERT INTO CDI (MedicalRecordNumber, Encounter, PatientLastName, Admitted, FacilityRecID, PhysicianRecID, InsuranceRecID, PatientCareUnitRecID, PaymentAmount) VALUES ('M9', 'E901', 'Nine', '2007-02-10 00:00:00', 1, 1, 1, 1, 123456.78)");
		dbAccess.CloseConnection();
		using (frmCDIMain main = MainForm())
		{
			frmCDI2 ws = Worksheet(main);
			Search(ws, "Encounter", "E901");
			Enter(ws, "txtNotes", "Seen");
			Assert.Empty(Answering(() => Toolbar(main, "Save")));
			Assert.Equal(new[] { "123456.78" }, Rows("SELECT PaymentAmount FROM CDI WHERE Encounter = 'E901'"));
		}
	}

	[Fact]
	public void AReviewerChosenWhileTheReviewDateIsNotADateLeavesTheDateUnwritten()
	{
		using (frmCDIMain main = MainForm())
		{
			frmCDI2 ws = Worksheet(main);
			Toolbar(main, "Add");
			Pick(ws, "drpFacility", "North");
			Pick(ws, "cbxReviewType", "CDS Initial Review");
			TextBox date = Field<TextBox>(ws, "txtReviewDate");
			// The text is not a real date, so leaving the box raises the invalid-date message.
			date.Text = "2/30/2007";
			// The key press comes before Leave, as it would while typing, and the message box it
			// raises is captured.
			Assert.Equal(new[] { "Please enter a valid review date." }, Answering(() => { Call(date, "OnKeyPress", new KeyPressEventArgs('7')); Call(date, "OnLeave", EventArgs.Empty); }));
			Pick(ws, "cbxReviewedBy", "Ann");

			// The reviewer is still recorded on the business object even though the review date
			// was refused.
			Assert.Equal("Ann", ((CDI)ws.GetBusinessObject()).CDSText);
			Assert.False(Field<TextBox>(ws, "txtEncounter").Enabled);
		}
	}

	#endregion

	#region Rules the jobs rest on

	[Fact]
	public void DRGSystemIsTheInsurancesMappingElseTheFacilitysForTheDate()
	{
		// Insurance 1 has no mapping of its own, so the facility rows (insurance 0) decide: the
		// last day of system 6's range gives 6, and the next day gives 7.
		Assert.Equal(6, DRGSystem.GetDRGSystemID(dbAccess, 1, 1, new DateTime(2006, 9, 30)));
		Assert.Equal(7, DRGSystem.GetDRGSystemID(dbAccess, 1, 1, new DateTime(2006, 10, 1)));
		// Insurance 2 has its own row for system 13; after that row ends, the facility's row for
		// system 7 applies again.
		Assert.Equal(13, DRGSystem.GetDRGSystemID(dbAccess, 1, 2, new DateTime(2007, 6, 30)));
		Assert.Equal(7, DRGSystem.GetDRGSystemID(dbAccess, 1, 2, new DateTime(2007, 7, 1)));
		// Facility 2 has no mapping rows, and this earlier date is before every range of facility
		// 1, so both lookups give 0.
		Assert.Equal(0, DRGSystem.GetDRGSystemID(dbAccess, 2, 3, new DateTime(2007, 2, 1)));
		Assert.Equal(0, DRGSystem.GetDRGSystemID(dbAccess, 1, 1, new DateTime(2005, 9, 30)));
	}

	[Fact]
	public void WeightsComeFromTheVersionDateTheDRGAndItsSeverity()
	{
		CDI cdi = new CDI(dbAccess) { FacilityRecID = 1, InsuranceRecID = 1, AdmitDate = new DateTime(2007, 9, 20), CDSReviewDate = new DateTime(2007, 9, 25), DRGFinal = "121" };
		cdi.RecalculateWeights();
		// With no discharge date, the version date is the CDS review date rather than the admit
		// date.
		Assert.Equal(new DateTime(2007, 9, 25), cdi.GetVersionDate());
		Assert.Equal(1.6166, cdi.RW_Final);

		cdi.DischargeDate = new DateTime(2007, 10, 2);
		cdi.RecalculateWeights();
		// Once a discharge date is set the weight changes; the expected value is compared to 12
		// decimal places.
		Assert.Equal(0.880041191333333, cdi.RW_Final, 12);

		CDI apr = new CDI(dbAccess) { FacilityRecID = 1, InsuranceRecID = 2, AdmitDate = new DateTime(2007, 2, 1), DRGInitial = "194", LevelWorking = 4, DRGCoder = "194" };
		apr.RecalculateWeights();
		// Insurance 2 selects the severity-based system: the initial DRG with level 4 gets a
		// weight, while the coder DRG with no level gets 0.
		Assert.Equal(new[] { 1.8429, 0 }, new[] { apr.RW_Initial, apr.RW_Coder });
	}

	[Fact]
	public void ValidateChecksTheEncounterAtTheFacilityTheDRGsOfTheSystemAndTheirSeverities()
	{
		dbAccess.ExecuteNonQuery("INSERT INTO CDI (Encounter, FacilityRecID) VALUES ('E1', 1)");
		// This record is built to trip each check: a duplicate encounter at facility 1, a CDS DRG
		// without a CDS, a discharge before admit, DRG 999, and DRGs under a severity system
		// without levels.
		CDI cdi = new CDI(dbAccess) { Encounter = "E1", FacilityRecID = 1, InsuranceRecID = 2, PhysicianRecID = 1, PatientLastName = "Jones", AdmitDate = new DateTime(2007, 2, 1), DischargeDate = new DateTime(2007, 1, 31), DRGInitial = "194", DRGFinal = "999", DRGCDS = "194", LevelCDS = 1 };

		Assert.False(cdi.Validate());
		// The messages are joined into one Error string, each ending in "\n", in the order the
		// checks run.
		Assert.Equal("The Encounter you are adding already exists.\nYou must select a CDS if the CDS DRG is selected.\nPlease enter a Discharge Date greater than or equal to the Admit Date.\n"
			+ "You have selected an invalid Working DRG.  Please reenter.\nYou have selected an invalid Final DRG.  Please reenter.\n"
			+ "Please enter an Initial DRG Severity required for the Initial DRG.\nPlease enter a Final DRG Severity required for the Final DRG.\n", cdi.Error);

		cdi.FacilityRecID = 2;
		cdi.InsuranceRecID = 3;
		cdi.DischargeDate = new DateTime(1900, 1, 1);
		cdi.DRGInitial = cdi.DRGFinal = cdi.DRGCDS = "";
		cdi.LevelCDS = 0;
		// Facility 2 with insurance 3 maps to no system, and with the DRGs blank and the initial
		// discharge date the record passes.
		Assert.True(cdi.Validate(), cdi.Error);
	}

	[Fact]
	public void AQueryResponseAndItsDateGoTogether()
	{
		// The initial response date counts as no date, so Agree without a date is refused.
		Assert.Equal("Please enter a Response Date if an 'Agree' or 'Disagree' Response is entered.\n", QueryError("Agree", new DateTime(1900, 1, 1)));
		Assert.Equal("Please enter an 'Agree' or 'Disagree' Response if a Response Date is entered.\n", QueryError("Awaiting", new DateTime(2007, 2, 16)));
		// The response date is one day before the query date set in QueryError, so it is refused;
		// the same day is accepted.
		Assert.Equal("Please enter a Response Date that is greater than or equal to the Query Date.\n", QueryError("Disagree", new DateTime(2007, 2, 14)));
		Assert.Equal("", QueryError("Disagree", new DateTime(2007, 2, 15)));
	}

	[Fact]
	public void OnlyAwaitingQueriesOlderThanTheirDaysExpire()
	{
		// With 14 days as the limit, the 15-day-old Awaiting rows expire while the 13-day-old rows
		// stay; answered rows are left alone even when old.
		string old = DateTime.Today.AddDays(-15).ToString("yyyy-MM-dd HH:mm:ss"), recent = DateTime.Today.AddDays(-13).ToString("yyyy-MM-dd HH:mm:ss");
		dbAccess.ExecuteNonQuery(string.Format("INSERT INTO CDIQuery (CDIRecID, RESPONSE, QRYDATE) VALUES (1, 'Awaiting', '{0}'), (1, 'Awaiting', '{1}'), (1, 'Agree', '{0}');"
			+ "INSERT INTO QualityQuery (CDIRecID, Response, QueryDate) VALUES (1, 'Awaiting', '{0}'), (1, 'Awaiting', '{1}'), (1, 'Documentation Updated', '{0}')", old, recent));

		CDIQueries.UpdateAwaitingQueries(dbAccess, 14);
		QualityQueries.UpdateAwaitingQualityQueries(dbAccess, 14);

		Assert.Equal(new[] { "No Response", "Awaiting", "Agree" }, Rows("SELECT RESPONSE FROM CDIQuery ORDER BY RecID"));
		Assert.Equal(new[] { "No Response", "Awaiting", "Documentation Updated" }, Rows("SELECT Response FROM QualityQuery ORDER BY RecID"));
	}

	#endregion

	#region Helpers

	string QueryError(string response, DateTime responseDate)
	{
		// The query date is fixed so that the response dates in AQueryResponseAndItsDateGoTogether
		// fall before it, on it, or have none.
		CDIQuery query = new CDIQuery(dbAccess, 1) { QueryRecID = 1, PhysicianRecID = 1, QueryDate = new DateTime(2007, 2, 15), Response = response, ResponseDate = responseDate };
		query.SetQueryIssuer(1, 0);
		query.Validate();
		// Error is "" when Validate finds nothing to report.
		return query.Error;
	}

	/// <summary>frmCDIMain as after a login with every encounter and quality right (without its Load, which runs the whole start), shown.</summary>
	frmCDIMain MainForm()
	{
		// The user may see facilities 1 and 2, and the role grants every encounter and quality
		// right, so no toolbar action is refused.
		return TestSupport.MainForm(dbAccess, parameters, dir, new CDIMonitorUser(dbAccess) { UserName = User, FacilityIDList = "1,2" },
			new Role(0, "Role", "", "") { CanViewEncounters = true, CanUpdateEncounters = true, CanDeleteEncounters = true, CanViewQuality = true, CanUpdateQuality = true, CanDeleteQuality = true });
	}

	/// <summary>Forms > CDI.</summary>
	static frmCDI2 Worksheet(frmCDIMain main)
	{
		// LoadCDI is the Forms > CDI menu handler, called by reflection; the worksheet it opens is
		// the main form's only MDI child.
		Call(main, "LoadCDI", main, EventArgs.Empty);
		return (frmCDI2)main.MdiChildren.Single();
	}

	/// <summary>Add, the review log, then the medical record and its dates.</summary>
	static void StartEncounter(frmCDIMain main, frmCDI2 ws, string encounter, string insurance, string reviewType, string reviewer, string reviewDate, string admit, string discharge)
	{
		Toolbar(main, "Add");
		Review(ws, "North", reviewType, reviewer, reviewDate);
		Enter(ws, "txtEncounter", encounter);
		Enter(ws, "txtMRN", "MRN" + encounter);
		Enter(ws, "txtPatientName", "Jones");
		Pick(ws, "drpPCU", "ICU");
		Pick(ws, "drpPhysician", "Adams");
		Pick(ws, "drpInsurance", insurance);
		// A quality review has the quality tab's admit date box; the DRG tab is locked for it.
		Enter(ws, reviewType.StartsWith("Quality") ? "txtQualityAdmitDate" : "txtAdmitDate", admit);
		if (discharge != null)
			Enter(ws, "txtDischargeDate", discharge);
	}

	static void Review(frmCDI2 ws, string facility, string type, string reviewer, string date)
	{
		if (facility != null)
			Pick(ws, "drpFacility", facility);
		Pick(ws, "cbxReviewType", type);
		Pick(ws, "cbxReviewedBy", reviewer);
		TextBox box = Field<TextBox>(ws, "txtReviewDate");
		box.Text = date;
		// The key press comes before Leave, as typing would do, and the review date is processed
		// when the box is left.
		Call(box, "OnKeyPress", new KeyPressEventArgs('7'));
		Call(box, "OnLeave", EventArgs.Empty);
	}

	static void Drgs(frmCDI2 ws, string working, string cds, string coder, string final)
	{
		Enter(ws, "drpDRGWorking", working);
		Enter(ws, "drpDRGCDS", cds);
		Enter(ws, "drpDRGCoder", coder);
		Enter(ws, "drpDRGFinal", final);
	}

	static void Search(frmCDI2 ws, string field, string text)
	{
		Pick(ws, "cbxSearchField", field);
		Field<TextBox>(ws, "txtSearchFor").Text = text;
		// The Go button's click handler is called directly with the search field and text already
		// set.
		Call(ws, "btnGo_Click", ws, EventArgs.Empty);
	}

	/// <summary>Types into a box as a user does: its tab shown, then leaving it (validating and leave events).</summary>
	static void Enter(Form form, string name, string text)
	{
		Control box = Field<Control>(form, name);
		if (box.Parent is TabPage)
			((TabControl)box.Parent.Parent).SelectedTab = (TabPage)box.Parent;
		box.Text = text;
		Call(box, "OnValidating", new CancelEventArgs());
		Call(box, "OnLeave", EventArgs.Empty);
		Call(box, "OnLostFocus", EventArgs.Empty);
		// DoEvents runs the messages the handlers posted, so their effects are visible before the
		// next step.
		Application.DoEvents();
	}

	static void Pick(Form form, string name, string item)
	{
		ComboBox box = Field<ComboBox>(form, name);
		// FindStringExact returns -1 for an item that is not listed, and that index clears the
		// selection instead of throwing.
		box.SelectedIndex = box.FindStringExact(item);
		Call(box, "OnValidating", new CancelEventArgs());
		Application.DoEvents();
	}

	static void Click(Form form, string button)
	{
		Button b = Field<Button>(form, button);
		if (b.Parent is TabPage)
			((TabControl)b.Parent.Parent).SelectedTab = (TabPage)b.Parent;
		Call(b, "OnClick", EventArgs.Empty);
		Application.DoEvents();
	}

	/// <summary>Picks an item in the drop-down of a query grid cell.</summary>
	static void GridPick(frmCDI2 ws, string column, int row, int col, string item)
	{
		ComboBox box = Field<VELLETRA.Windows.Forms.DataGridComboBoxColumn>(ws, column).ColumnComboBox;
		// The current cell is set first so that committing the drop-down choice applies to that
		// row and column.
		Field<DataGrid>(ws, "grdQuery").CurrentCell = new DataGridCell(row, col);
		box.SelectedIndex = box.FindStringExact(item);
		Call(box, "OnSelectionChangeCommitted", EventArgs.Empty);
		Application.DoEvents();
	}

	static void Toolbar(frmCDIMain main, string button)
	{
		ToolBar toolBar = Field<ToolBar>(main, "toolBarMain");
		// Single throws unless exactly one toolbar button has this text, which catches a
		// misspelled button name.
		Call(main, "toolBarMain_ButtonClick", toolBar, new ToolBarButtonClickEventArgs(toolBar.Buttons.Cast<ToolBarButton>().Single(b => b.Text == button)));
		Application.DoEvents();
	}

	static Func<Form, bool> Answer<T>(Action<T> act) where T : Form
	{
		// The answer returns false for any other form type, so it stays at the head of the queue
		// until its own dialog opens.
		return f => { if (!(f is T)) return false; act((T)f); return true; };
	}

	static Func<Form, bool> Box(DialogResult result)
	{
		// Message boxes are recognized by the type name MessageBoxForm.
		return f => { if (f.GetType().Name != "MessageBoxForm") return false; f.DialogResult = result; return true; };
	}

	static Func<Form, bool> Lookup<T>(string search, List<string> shown) where T : Form
	{
		return Answer<T>(f =>
		{
			ListBox list = Field<ListBox>(f, "lbxItems");
			// The items are recorded before the search text is typed, so shown holds the full list
			// as first displayed.
			shown.AddRange(list.Items.Cast<object>().Select(i => list.GetItemText(i)));
			Field<TextBox>(f, "txtSearch").Text = search;
			Click(f, "btnSelect");
		});
	}

	/// <summary>
	/// Runs the action while a timer answers each dialog it opens: with the next answer that takes
	/// it, else (a message box) with Yes. Returns the message box texts shown.
	/// </summary>
	static List<string> Answering(Action action, params Func<Form, bool>[] answers)
	{
		List<string> texts = new List<string>();
		Queue<Func<Form, bool>> queue = new Queue<Func<Form, bool>>(answers);
		// seen makes sure each form is handled once, even though the timer sees it again on later
		// ticks while it is still open.
		HashSet<Form> seen = new HashSet<Form>();
		TestSupport.Answering(action, null, form =>
		{
			if (!seen.Add(form))
				return;
			// Answered after the tick, so that a dialog the answer opens gets its own tick.
			form.BeginInvoke((MethodInvoker)delegate
			{
				// BoxText gives null for any form that is not a message box, so only message box
				// texts are collected.
				string text = BoxText(form);
				if (text != null)
					texts.Add(text);
				// The queue head is removed only when it accepted the form; a message box it does
				// not take gets Yes, and any other dialog is left to a later answer.
				if (queue.Count > 0 && queue.Peek()(form))
					queue.Dequeue();
				else if (text != null)
					form.DialogResult = DialogResult.Yes;
			});
		});
		return texts;
	}

	/// <summary>Starts python3-aiosmtpd on a free 127.0.0.1 port; what it prints goes to mail.</summary>
	int StartSmtp()
	{
		// -u makes Python write its output unbuffered, so each received line reaches the callback
		// as it is printed; Python also returns the port through out.
		smtp = Python("-u -m aiosmtpd -n -l 127.0.0.1:{0}", out int port, line => { lock (mail) mail.Append(line).Append('\n'); });
		return port;
	}

	static int Count(StringBuilder text, string part)
	{
		// Removing every occurrence shortens the text by that many times the part's length; for
		// example, two "END MESSAGE" markers (11 characters) remove 22 characters, giving 2.
		lock (text) return (text.Length - text.ToString().Replace(part, "").Length) / part.Length;
	}

	long Scalar(string sql)
	{
		// The query must return exactly one row, and its text is converted to a long.
		return Convert.ToInt64(Rows(sql).Single());
	}

	/// <summary>
	/// Each row comes back as one string with its columns joined by "|", the form the assertions
	/// compare against.
	/// </summary>
	List<string> Rows(string sql) { return Lines(db, sql); }

	#endregion
}
