/*
 * Tests drive the record objects and their Forms screens against a seeded database, one private
 * copy per test. The class fixture builds the database once; each test's constructor copies it
 * into its own temporary directory and connects to the copy. Dispose then disposes every open
 * form, closes the connection and deletes the directory. The rule theory builds any record type
 * from its name through reflection and fills its properties from a short string. The screen tests
 * open frmCDIMain with a role whose seed-data rights vary, click controls looked up by field name,
 * and check the message-box texts that Answering collects.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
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

// Issue 4, the Forms screens (Coders, CDS, Physicians, Specialties, Queries, Patient Care Units,
// Facilities, Insurance, DRG Systems): each job through the business objects as the forms join
// them, the rules their Validate checks, and, under Xvfb, what the forms themselves hold. All on
// copies of one database that DatabaseUpdate.exe built from schema.sql.
[CollectionDefinition("RecordScreens", DisableParallelization = true)]
public class RecordScreensCollection { }

/// <summary>
/// xUnit makes a new instance for each test, so each test gets its own copy and connection. The
/// class fixture is built only once. The collection is kept off parallel runs because
/// Application.OpenForms is process-wide, and Dispose disposes every form in it.
/// </summary>
[Collection("RecordScreens")]
public class RecordScreenTests : IClassFixture<RecordScreenTests.Database>, IDisposable
{
	/// <summary>
	/// The user name passed to every Save and Delete and given to the main form's user. The archive
	/// test expects it in both the activity log and the SQL archive.
	/// </summary>
	const string User = "tester";

	/// <summary>The upgraded database with a few rows of each kind, built once.</summary>
	public class Database : TestSupport.Database
	{
		// Query 'CHF' and DRG system 7 'CMS Version 24' with its DRGs come with the upgrade.
		public Database() : base("INSERT INTO Facility (Name, ClientID, Inactive) VALUES ('North', 'N', 0), ('South', 'S', 0);"
			+ "INSERT INTO Specialty (Name, Inactive) VALUES ('Cardiology', 0);"
			+ "INSERT INTO Coder (LastName, Inactive, FacilityRecID, Email, ClientID) VALUES ('Smith', 0, 1, '', 'C1');"
			+ "INSERT INTO CDS (LastName, Inactive, FacilityRecID, Email) VALUES ('Adams', 0, 1, '');"
			+ "INSERT INTO Physician (LastName, Inactive, ID, SpecialtyRecID, Email, FacilityRecID) VALUES ('Lee', 0, 'P1', 1, '', 1);"
			+ "INSERT INTO PatientCareUnit (FacilityRecID, Name, ClientID, Inactive) VALUES (1, 'ICU', 'U1', 0);"
			+ "INSERT INTO Insurance (Name, Pay_Level, ClientID, Inactive, MedicareIndicator, FacilityRecID) VALUES ('Medicare', 0, 'M1', 0, 0, 1);") { }
	}

	/// <summary>
	/// Field initializers run before the constructor body, so dir is set when the constructor
	/// copies the database into it. db is the path of that copy.
	/// </summary>
	readonly string dir = Temp("RecordScreenTests"), db;
	/// <summary>
	/// Set through Connect's out parameter. Every business object and raw SQL call in the tests
	/// goes through this one connection.
	/// </summary>
	readonly DatabaseAccess dbAccess;
	/// <summary>
	/// Its DatabaseVersion appears in the expected archive rows, and MainForm hands it to the main
	/// form.
	/// </summary>
	readonly Parameters parameters;

	public RecordScreenTests(Database database)
	{
		// Each test writes only to its own copy, so the fixture's rows are the same at the start
		// of every test.
		db = database.CopyTo(dir);
		parameters = Connect(db, User, out dbAccess);
	}

	/// <summary>
	/// OpenForms is copied with ToList before the loop, because disposing a form removes it from
	/// that collection. The directory is deleted recursively, last.
	/// </summary>
	public void Dispose()
	{
		foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
			form.Dispose();
		dbAccess.CloseConnection();
		Directory.Delete(dir, true);
	}

	#region Jobs: add two, edit one, find it, delete one

	/// <summary>
	/// Adds two coders, renames one through a freshly loaded object, searches the grid, reloads,
	/// and soft-deletes the other.
	/// </summary>
	[Fact]
	public void Coders()
	{
		// Client ID C1 is accepted at facility 2 even though the seeded coder has C1 at facility
		// 1, because uniqueness is checked per facility.
		Coder jones = Saved(new Coder(dbAccess) { LastName = "Jones", FacilityRecID = 2, ClientID = "C1", Email = "jones@example.org" });
		Coder brown = Saved(new Coder(dbAccess) { LastName = "Brown", FacilityRecID = 1, ClientID = "C2" });
		// A fresh object loaded by RecID, as the screen loads a record. The rename is saved
		// through it, not through the object that did the insert.
		Coder shown = new Coder(jones.RecID, dbAccess);
		shown.LastName = "Jonas";
		Saved(shown);

		// A grid row is RecID, last name and facility name. Facility 2 is South because the seed
		// inserts North and then South.
		Assert.Equal(new[] { jones.RecID + "|Jonas|South" }, Grid(VELLETRA.CDIMonitorObjects.Coders.GetDisplayTable(dbAccess, "LastName LIKE 'Jo%'")));
		Assert.Equal("Jonas|2|C1|jones@example.org|False", Describe(new Coder(jones.RecID, dbAccess), "LastName", "FacilityRecID", "ClientID", "Email", "Inactive"));
		// Delete keeps the row and only sets Inactive, as the next assertion shows.
		new Coder(brown.RecID, dbAccess).Delete(User);
		Assert.True(new Coder(brown.RecID, dbAccess).Inactive);
		// For facility 1 with false, the deleted coder is left out and the renamed coder at
		// facility 2 is not listed, so only the seeded coder remains.
		Assert.Equal(new[] { "Smith" }, new Coders(dbAccess, 1, false).Cast<Coder>().Select(c => c.LastName));
	}

	/// <summary>
	/// The same job for CDS records, whose rows carry no client ID.
	/// </summary>
	[Fact]
	public void Cds()
	{
		CDS baker = Saved(new CDS(dbAccess) { LastName = "Baker", FacilityRecID = 2, Email = "baker@example.org" });
		CDS clark = Saved(new CDS(dbAccess) { LastName = "Clark", FacilityRecID = 1 });
		CDS shown = new CDS(baker.RecID, dbAccess);
		shown.LastName = "Bakers";
		Saved(shown);

		// The rename shows up in the grid; the row again joins in the facility name, South for
		// facility 2.
		Assert.Equal(new[] { baker.RecID + "|Bakers|South" }, Grid(CDSs.GetDisplayTable(dbAccess, "LastName LIKE 'Ba%'")));
		Assert.Equal("Bakers|2|baker@example.org", Describe(new CDS(baker.RecID, dbAccess), "LastName", "FacilityRecID", "Email"));
		new CDS(clark.RecID, dbAccess).Delete(User);
		// This list takes no facility, so active CDS records from both facilities appear; the
		// deleted one does not.
		Assert.Equal(new[] { "Adams", "Bakers" }, new CDSs(dbAccess, false).Cast<CDS>().Select(c => c.LastName));
	}

	/// <summary>
	/// Physicians point at a specialty, so renaming the specialty changes what the physician grid
	/// shows.
	/// </summary>
	[Fact]
	public void SpecialtiesAndPhysiciansWithTheirSpecialty()
	{
		Specialty neurology = Saved(new Specialty(dbAccess) { Name = "Neurology" });
		Specialty oncology = Saved(new Specialty(dbAccess) { Name = "Oncology" });
		// The new specialty's RecID is used here, which is only known after the Save above.
		Physician kim = Saved(new Physician(dbAccess) { LastName = "Kim", ClientID = "P2", FacilityRecID = 1, SpecialtyRecID = neurology.RecID });
		Physician moss = Saved(new Physician(dbAccess) { LastName = "Moss", ClientID = "P3", FacilityRecID = 2, SpecialtyRecID = 1 });
		Physician shown = new Physician(kim.RecID, dbAccess);
		shown.Email = "kim@example.org";
		Saved(shown);
		// The specialty is renamed after the physician's save. The grid search below still finds
		// the physician through the join, under the new name.
		Specialty renamed = new Specialty(neurology.RecID, dbAccess);
		renamed.Name = "Neurosurgery";
		Saved(renamed);

		// The physician screen's two search fields: last name, and the specialty's name.
		Assert.Equal(new[] { kim.RecID + "|Kim|North|Neurosurgery" }, Grid(Physicians.GetDisplayTable(dbAccess, "Specialty.[Name] LIKE 'Neuro%'")));
		// Only Email changed on the reloaded object; the other fields come back as first saved.
		Assert.Equal("Kim|P2|kim@example.org", Describe(new Physician(kim.RecID, dbAccess), "LastName", "ClientID", "Email"));
		Assert.Equal(new[] { oncology.RecID + "|Oncology" }, Grid(Specialties.GetDisplayTable(dbAccess, "[Name] LIKE 'Onc%'")));
		// Physician and specialty deletes both leave their rows inactive, so neither appears in
		// the active lists that follow.
		new Physician(moss.RecID, dbAccess).Delete(User);
		new Specialty(oncology.RecID, dbAccess).Delete(User);
		// The physician at facility 2 is gone, and the seeded one remains.
		Assert.Equal(new[] { "Kim", "Lee" }, new Physicians(dbAccess, false).Cast<Physician>().Select(p => p.LastName));
		// The deleted specialty is gone, and the renamed one is listed under its new name.
		Assert.Equal(new[] { "Cardiology", "Neurosurgery" }, new Specialties(dbAccess, false).Cast<Specialty>().Select(s => s.Name));
	}

	/// <summary>
	/// Subjects and messages are stored with their &lt;&lt;...&gt;&gt; placeholders as typed.
	/// </summary>
	[Fact]
	public void QueriesWithTheirEmailSubjectAndMessage()
	{
		Query sepsis = Saved(new Query(dbAccess) { Name = "Sepsis", EmailSubject = "Query for <<PatientName>>", EmailMessage = "Dear <<QueriedPhysician>>,\r\n<<QueryName>>" });
		Query anemia = Saved(new Query(dbAccess) { Name = "Anemia" });
		// Only the subject is changed on the reloaded object. The message must survive the round
		// trip unchanged, line break included.
		Query shown = new Query(sepsis.RecID, dbAccess);
		shown.EmailSubject = "Query <<QueryName>> for <<PatientName>>";
		Saved(shown);

		// The grid row for a query is RecID and name.
		Assert.Equal(new[] { sepsis.RecID + "|Sepsis" }, Grid(VELLETRA.CDIMonitorObjects.Queries.GetDisplayTable(dbAccess, "[Name] LIKE 'Seps%'")));
		Assert.Equal("Query <<QueryName>> for <<PatientName>>|Dear <<QueriedPhysician>>,\r\n<<QueryName>>", Describe(new Query(sepsis.RecID, dbAccess), "EmailSubject", "EmailMessage"));
		new Query(anemia.RecID, dbAccess).Delete(User);
		// The upgrade also brings query CHF, so absence is checked instead of an exact list.
		Assert.DoesNotContain("Anemia", new Queries(dbAccess, false).Cast<Query>().Select(q => q.Name));
	}

	/// <summary>
	/// A unit belongs to a facility; its grid row and list items carry the facility's name.
	/// </summary>
	[Fact]
	public void PatientCareUnits()
	{
		PatientCareUnit ward = Saved(new PatientCareUnit(dbAccess) { Name = "Ward 3", FacilityRecID = 1, ClientID = "W3" });
		// Saved without a client ID, which the unit's rules do not require.
		PatientCareUnit ccu = Saved(new PatientCareUnit(dbAccess) { Name = "CCU", FacilityRecID = 1 });
		PatientCareUnit shown = new PatientCareUnit(ward.RecID, dbAccess);
		shown.Name = "Ward 4";
		Saved(shown);

		// The search names the table because the grid joins Facility, which also has a Name
		// column.
		Assert.Equal(new[] { ward.RecID + "|Ward 4|North" }, Grid(VELLETRA.CDIMonitorObjects.PatientCareUnits.GetDisplayTable(dbAccess, "PatientCareUnit.[Name] LIKE 'War%'")));
		new PatientCareUnit(ccu.RecID, dbAccess).Delete(User);
		// FacilityText holds the facility name; the deleted unit is left out of facility 1's list.
		Assert.Equal(new[] { "ICU|North", "Ward 4|North" }, new PatientCareUnits(dbAccess, 1, false).Cast<PatientCareUnit>().Select(p => p.Name + "|" + p.FacilityText));
	}

	/// <summary>
	/// Reimbursement configurations are a child list saved together with their facility.
	/// </summary>
	[Fact]
	public void FacilitiesWithTheirReimbursementConfigurations()
	{
		// The two configurations are added before the facility has a RecID; the single Save stores
		// the parent and its children.
		Facility east = new Facility(dbAccess) { Name = "East" };
		east.ReimbursementConfigurations.Add(Config(2008, "CMS Version 24", 5000.5));
		east.ReimbursementConfigurations.Add(Config(2009, "CMS Version 25", 4800));
		Saved(east);
		Facility west = Saved(new Facility(dbAccess) { Name = "West" });
		Facility shown = new Facility(east.RecID, dbAccess);
		shown.Name = "East Campus";
		// Removes the first configuration; the next Save deletes its row.
		shown.ReimbursementConfigurations.Remove(shown.ReimbursementConfigurations[0]);
		Saved(shown);

		Assert.Equal(new[] { east.RecID + "|East Campus" }, Grid(Facilities.GetDisplayTable(dbAccess, "[Name] LIKE 'Eas%'")));
		// The remaining configuration keeps the facility's RecID and has InsuranceRecID 0, because
		// it belongs to the facility and not to an insurer.
		Assert.Equal(new[] { "2009-01-01|2009-12-31|CMS Version 25|4800|" + east.RecID + "|0" }, Configs(new Facility(east.RecID, dbAccess).ReimbursementConfigurations));
		Facility deleted = new Facility(east.RecID, dbAccess);
		// The child list is loaded before Delete, as it would be on the screen.
		Assert.Single(deleted.ReimbursementConfigurations);	// loaded, as the screen's grid does
		deleted.Delete(User);
		Assert.True(new Facility(east.RecID, dbAccess).Inactive);
		// The facility row stays inactive, but its mappings are removed. No other mappings exist
		// in this copy, so the count is 0.
		Assert.Equal(0L, Scalar("SELECT COUNT(*) FROM ReimbursementMapping"));
		// The renamed facility is inactive now and drops out; the facility saved with no
		// configurations stays.
		Assert.Equal(new[] { "North", "South", "West" }, new Facilities(dbAccess, false).Cast<Facility>().Select(f => f.Name));
	}

	/// <summary>
	/// An insurer's configurations carry both its facility and its own RecID.
	/// </summary>
	[Fact]
	public void InsuranceWithItsReimbursementConfigurationsAndTheFacilitysLookupList()
	{
		Insurance aetna = new Insurance(dbAccess) { Name = "Aetna", ClientID = "A1", FacilityRecID = 1 };
		aetna.ReimbursementConfigurations.Add(Config(2009, "CMS Version 25", 4800));
		Saved(aetna);
		Insurance blue = Saved(new Insurance(dbAccess) { Name = "Blue Cross", ClientID = "B1", FacilityRecID = 1 });
		Insurance shown = new Insurance(aetna.RecID, dbAccess);
		shown.Name = "Aetna Plus";
		Saved(shown);

		Assert.Equal(new[] { aetna.RecID + "|Aetna Plus|North" }, Grid(Insurances.GetDisplayTable(dbAccess, "Insurance.[Name] LIKE 'Aet%'")));
		// The mapping stores facility 1 and the insurer's RecID, unlike a facility-level mapping,
		// which stores 0.
		Assert.Equal(new[] { "2009-01-01|2009-12-31|CMS Version 25|4800|1|" + aetna.RecID }, Configs(new Insurance(aetna.RecID, dbAccess).ReimbursementConfigurations));
		// Only active insurers of facility 1 should remain, which the next assertion checks.
		new Insurance(blue.RecID, dbAccess).Delete(User);
		// The worksheet's insurance lookup lists the facility's active insurers.
		Assert.Equal(new[] { "Aetna Plus", "Medicare" }, new Insurances(dbAccess, 1, false).Cast<Insurance>().Select(i => i.Name));
	}

	/// <summary>
	/// DRG rows belong to a system. They are inserted with raw SQL, edited and removed through the
	/// system's DRGs list, then read back.
	/// </summary>
	[Fact]
	public void DrgSystemsAndTheirWeights()
	{
		DRGSystem test = Saved(new DRGSystem(dbAccess) { DRGSystemName = "Test System" });
		DRGSystem spare = Saved(new DRGSystem(dbAccess) { DRGSystemName = "Spare System", APRSeverityIndicator = true });
		// The import popup's inserts.
		dbAccess.ExecuteSQL("insert into DRG (DRGSystemID, DRG, SOI, [Description], RW) values (" + test.RecID + ", '001', 0, 'Heart', 1.2345)");
		// The two rows are inserted in order, so when the system loads, DRGs[0] is '001' and
		// DRGs[1] is '002'.
		dbAccess.ExecuteSQL("insert into DRG (DRGSystemID, DRG, SOI, [Description], RW) values (" + test.RecID + ", '002', 0, 'Brain', 0.8)");
		DRGSystem shown = new DRGSystem(test.RecID, dbAccess);
		// Changes '002' and removes '001'; one Save then writes the update and the delete.
		shown.DRGs[1].RW = 0.9;
		shown.DRGs.Remove(shown.DRGs[0]);
		Saved(shown);

		Assert.Equal(new[] { test.RecID + "|Test System" }, Grid(DRGSystems.GetDisplayTable(dbAccess, "DRGSystemName LIKE 'Test%'")));
		Assert.Equal(new[] { "002|0|Brain|0.9" }, new DRGSystem(test.RecID, dbAccess).DRGs.Cast<DRG>().Select(d => d.DRGString + "|" + d.SOI + "|" + d.Description + "|" + d.RW));
		// GetRW looks the weight up by system, DRG and SOI, and sees the saved 0.9.
		Assert.Equal(0.9, DRG.GetRW(dbAccess, test.RecID, "002", 0));
		// Unlike most records here, a DRG system's delete removes its row, so the count is 0.
		new DRGSystem(spare.RecID, dbAccess).Delete(User);
		Assert.Equal(0L, Scalar("SELECT COUNT(*) FROM DRGSystem WHERE RecID = " + spare.RecID));
	}

	#endregion

	#region Rules

	/// <summary>
	/// What each object's Validate refuses, with its message (blank: saved). "+List" adds the new row
	/// a grid adds to that child list.
	/// </summary>
	[Theory]
	// Coder: name, client id, one client id per facility, facility, e-mail
	[InlineData("Coder", "LastName=;FacilityRecID=1;ClientID=C9", "Please enter a Name.")]
	[InlineData("Coder", "LastName=X;FacilityRecID=1;ClientID=", "Please enter a unique Client ID for this Coder at this facility.Please enter a Client ID.")]
	[InlineData("Coder", "LastName=X;FacilityRecID=1;ClientID=C1", "A Coder with this Client ID already exists for this facility.")]
	[InlineData("Coder", "LastName=X;FacilityRecID=0;ClientID=C9", "Please enter a facility.")]
	[InlineData("Coder", "LastName=X;FacilityRecID=1;ClientID=C9;Email=x@", "Please enter a valid email address.")]
	[InlineData("Coder", "LastName=X;FacilityRecID=2;ClientID=C1;Email=x@example.org", "")]
	// CDS: name, one name per facility, facility, e-mail
	[InlineData("CDS", "LastName=;FacilityRecID=1", "Please enter a Name.")]
	[InlineData("CDS", "LastName=Adams;FacilityRecID=1", "The CDS you are adding already exists at that facility.")]
	[InlineData("CDS", "LastName=X;FacilityRecID=0", "Please enter a facility.")]
	[InlineData("CDS", "LastName=X;FacilityRecID=1;Email=x@y@z", "Please enter a valid email address.")]
	[InlineData("CDS", "LastName=Adams;FacilityRecID=2", "")]
	// Physician: name, client id, one client id per facility, specialty, e-mail
	[InlineData("Physician", "LastName=;ClientID=P9;FacilityRecID=1;SpecialtyRecID=1", "Please enter a Name.")]
	[InlineData("Physician", "LastName=X;ClientID=;FacilityRecID=1;SpecialtyRecID=1", "Please enter a unique Client ID for this physician at this facility.")]
	[InlineData("Physician", "LastName=X;ClientID=P1;FacilityRecID=1;SpecialtyRecID=1", "The Physician you are adding already exists at this facility.")]
	[InlineData("Physician", "LastName=X;ClientID=P9;FacilityRecID=1;SpecialtyRecID=0", "Please enter a specialty.")]
	[InlineData("Physician", "LastName=X;ClientID=P9;FacilityRecID=1;SpecialtyRecID=1;Email=x", "Please enter a valid email address.")]
	[InlineData("Physician", "LastName=X;ClientID=P1;FacilityRecID=2;SpecialtyRecID=1", "")]
	// Specialty, Query, Facility, DRG system: a name, not used already
	[InlineData("Specialty", "Name=", "Please enter a Specialty Name.")]
	[InlineData("Specialty", "Name=cardiology", "The Specialty you are adding already exists.")]
	[InlineData("Query", "Name=", "Please enter a Query Name.")]
	[InlineData("Query", "Name=CHF", "The Query you are adding already exists.")]
	[InlineData("Facility", "Name=", "Please enter a Facility Name.")]
	[InlineData("Facility", "Name=North", "The Facility you are adding already exists.")]
	[InlineData("DRGSystem", "DRGSystemName=", "Please enter a DRG System Name.")]
	[InlineData("DRGSystem", "DRGSystemName=CMS Version 24", "The DRG System Name you are adding already exists.")]
	// Patient care unit: facility, name, one name per facility
	[InlineData("PatientCareUnit", "Name=X;FacilityRecID=0", "Please select a facility the unit is housed in.")]
	[InlineData("PatientCareUnit", "Name=;FacilityRecID=1", "Please enter a patient care unit name.")]
	[InlineData("PatientCareUnit", "Name=ICU;FacilityRecID=1", "The unit you entered already exists in this facility.  Please enter a patient care unit name.")]
	[InlineData("PatientCareUnit", "Name=ICU;FacilityRecID=2", "")]
	// Insurance: name, one client id per facility
	[InlineData("Insurance", "Name=;ClientID=A1;FacilityRecID=1", "Please enter an Insurance Name.")]
	[InlineData("Insurance", "Name=X;ClientID=M1;FacilityRecID=1", "The Insurance you are adding already exists at this facility.")]
	[InlineData("Insurance", "Name=X;ClientID=M1;FacilityRecID=2", "")]
	// Reimbursement configuration: dates from 2000 to 2079, a DRG system, no negative rate
	[InlineData("ReimbursementConfiguration", "StartDate=1999-12-31;EndDate=2009-12-31;DRGSystemRecID=7", "Please enter a valide Start Date (between 1/1/2000 and 1/1/2079).")]
	[InlineData("ReimbursementConfiguration", "StartDate=2009-01-01;EndDate=2079-01-02;DRGSystemRecID=7", "Please enter a valide End Date (between 1/1/2000 and 1/1/2079).")]
	[InlineData("ReimbursementConfiguration", "StartDate=2009-01-01;EndDate=2009-12-31;DRGSystemRecID=0", "Please select a DRG System for the Reimbursement Configuration.")]
	[InlineData("ReimbursementConfiguration", "StartDate=2009-01-01;EndDate=2009-12-31;DRGSystemRecID=7;BaseRate=-1", "Please enter a rate greater than 0.")]
	[InlineData("ReimbursementConfiguration", "StartDate=2000-01-01;EndDate=2079-01-01;DRGSystemRecID=7;BaseRate=0", "")]
	// DRG: system, DRG, one DRG/SOI per system
	[InlineData("DRG", "DRGSystemID=0;DRGString=999", "Please enter a DRG System ID.")]
	[InlineData("DRG", "DRGSystemID=7;DRGString=", "Please enter a DRG.")]
	[InlineData("DRG", "DRGSystemID=7;DRGString=001;SOI=0", "This DRG/SOI combination already exists for this DRG System.  Please change the values or edit the existing DRG.")]
	[InlineData("DRG", "DRGSystemID=7;DRGString=001;SOI=1", "")]
	// A grid's new, blank row refuses its parent.
	[InlineData("Facility", "Name=East;+ReimbursementConfigurations", "There was an error in the Reimbursement Configurations.")]
	[InlineData("Insurance", "Name=X;ClientID=A1;FacilityRecID=1;+ReimbursementConfigurations", "There was an error in the Reimbursement Configurations.")]
	[InlineData("DRGSystem", "DRGSystemName=Test;+DRGs", "There was an error in the DRGs.")]
	public void ValidateRefusesWithTheScreensMessage(string type, string values, string message)
	{
		// The type comes from the name under VELLETRA.CDIMonitorObjects in Coder's assembly, built
		// with its dbAccess constructor. For example, "CDS" gives VELLETRA.CDIMonitorObjects.CDS.
		BaseItem item = (BaseItem)Activator.CreateInstance(typeof(Coder).Assembly.GetType("VELLETRA.CDIMonitorObjects." + type), dbAccess);
		// Entries are split on ';', so a value cannot contain one. Only the text between the first
		// and second '=' is used as the value.
		foreach (string value in values.Split(';'))
		{
			// "+Name" calls AddNew on that IBindingList property, leaving a blank child that the
			// parent's Validate then checks.
			if (value.StartsWith("+"))
			{
				((IBindingList)item.GetType().GetProperty(value.Substring(1)).GetValue(item, null)).AddNew();
				continue;
			}
			// An unknown property name returns null and fails the test with an exception.
			PropertyInfo property = item.GetType().GetProperty(value.Split('=')[0]);
			// The invariant converter parses the text into the property's type. "2009-01-01"
			// becomes a DateTime, "-1" becomes the rate's number, and "LastName=" gives an empty
			// string.
			property.SetValue(item, TypeDescriptor.GetConverter(property.PropertyType).ConvertFromInvariantString(value.Split('=')[1]), null);
		}

		// Validate returns true exactly when the expected message is blank.
		Assert.Equal(message == "", item.Validate());
		// TrimEnd drops trailing newlines, so expected texts can leave them out. Newlines inside
		// the text are kept as Validate wrote them.
		Assert.Equal(message, item.Error.TrimEnd('\n'));
	}

	[Fact]
	public void InsurancePayLevelIsCheckedOnlyWithCmiWeights()
	{
		// With the upgrade's DRG type, the default pay level passes.
		Assert.True(new Insurance(dbAccess) { Name = "X", ClientID = "X1", FacilityRecID = 1 }.Validate());
		// Insurers built after this update see the CMI setting, so they check the pay level.
		dbAccess.ExecuteSQL("UPDATE Params SET Value1 = 'CMI' WHERE ParameterName = 'VELLETRA_DRG_Type'");

		Insurance insurance = new Insurance(dbAccess) { Name = "X", ClientID = "X1", FacilityRecID = 1, PayLevel = 7 };
		// 7 is above the allowed range of 1 to 6.
		Assert.False(insurance.Validate());
		Assert.Equal("Please enter a Pay Level between 1 and 6.\n", insurance.Error);
		// 6, the top of the range, is accepted.
		Assert.True(new Insurance(dbAccess) { Name = "X", ClientID = "X1", FacilityRecID = 1, PayLevel = 6 }.Validate());
	}

	[Fact]
	public void EachSaveAndDeleteArchivesItsSqlAndLogsTheActivity()
	{
		// Activity rows with a higher RecID belong to this test, which keeps the check independent
		// of rows the upgrade or seed wrote.
		long last = Scalar("SELECT MAX(RecID) FROM ActivityLog");
		Specialty specialty = Saved(new Specialty(dbAccess) { Name = "Neurology" });
		specialty.Name = "Neurology2";
		Saved(specialty);
		specialty.Delete(User);
		// A duplicate name fails Validate, and the expected list shows it writes no activity.
		Assert.False(new Specialty(dbAccess) { Name = "Cardiology" }.Save(User));
		Facility north = new Facility(1, dbAccess);
		north.ReimbursementConfigurations.Add(Config(2009, "CMS Version 25", 1));
		Saved(north);
		// The RecID is read after the Save, which assigned it; it appears in the expected DELETE.
		int mapping = north.ReimbursementConfigurations[0].RecID;
		north.ReimbursementConfigurations.Remove(north.ReimbursementConfigurations[0]);
		Saved(north);

		// Each row is the activity user, the archive user, the database version and an
		// UploadedIndicator of False, followed by the SQL.
		string archived = "|" + User + "|" + User + "|" + parameters.DatabaseVersion + "|False|";
		// A changed child list marks its facility changed too.
		string facility = "UPDATE Facility SET [Name] = 'North', ClientID = 'N', Inactive = 0 WHERE RecID = 1";
		// Activity ids are 2001 for inserts, 2002 for updates, soft deletes included, and 2003 for
		// the hard delete. Each facility Save logs its own UPDATE before the child's statement.
		// The mapping insert has system 8, looked up from the name given, and M/d/yyyy dates.
		Assert.Equal(new[]
		{
			"2001" + archived + "INSERT INTO Specialty(Name, Inactive) VALUES('Neurology', 0)",
			"2002" + archived + "UPDATE Specialty SET  Name = 'Neurology2', Inactive = 0 WHERE RecID = " + specialty.RecID,
			"2002" + archived + "UPDATE Specialty SET Inactive = 1 WHERE RecID = " + specialty.RecID,
			"2002" + archived + facility,
			"2001" + archived + "INSERT INTO ReimbursementMapping(StartDate, EndDate, FacilityRecID, InsuranceRecID, DRGSystemRecID, BaseRate) VALUES('1/1/2009', '12/31/2009', 1, 0, 8, 1)",
			"2002" + archived + facility,
			"2003" + archived + "DELETE FROM ReimbursementMapping WHERE RecID = " + mapping,
		}, Rows("SELECT a.ActivityId, a.UserName, s.UserName, s.DatabaseVersion, s.UploadedIndicator, s.[SQL] FROM ActivityLog a "
			+ "JOIN ActivityLogToSqlArchive l ON l.ActivityLogRecid = a.RecID JOIN SQLArchive s ON s.RecID = l.SqlArchiveRecid WHERE a.RecID > " + last + " ORDER BY a.RecID"));
	}

	/// <summary>A fractional weight saved under a culture with a decimal comma is stored and read back whole.</summary>
	[Fact]
	public void CmsWeightWithAFractionIsSavedUnderADecimalCommaCulture()
	{
		// The thread's culture is saved so that finally can restore it for the code that runs
		// after this test.
		System.Globalization.CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentCulture;
		// Under de-DE, 1.5f formats as "1,5". The read-back therefore only matches if the save
		// does not format the weight with the thread's culture.
		System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
		try
		{
			// Both weights have fractional parts, 1.5 and 0.25, so a lost fraction would show.
			CMSWeight weight = Saved(new CMSWeight(dbAccess) { EffectiveDate = new DateTime(2024, 10, 1), EndDate = new DateTime(2025, 9, 30), Version = "42", DRG = "291", MDC = "05", Description = "Heart failure", RW = 1.5f, PotentialDRG = "", PotentialRW = 0.25f });
			CMSWeight shown = new CMSWeight(weight.RecID, dbAccess);
			Assert.Equal(new[] { 1.5f, 0.25f }, new[] { shown.RW, shown.PotentialRW });
		}
		finally
		{
			// Restored in finally, so a failed assertion still leaves the thread's culture as it
			// was.
			System.Threading.Thread.CurrentThread.CurrentCulture = culture;
		}
	}

	#endregion

	#region Forms (Xvfb)

	/// <summary>
	/// Each screen from the File > Forms menu opens in view mode on its first record and finds a record
	/// through its search drop-down; from the toolbar's drop-down, for a role that may only view seed
	/// data, its fields are locked and (except on the patient care units, which frmBase does not list
	/// as seed data) so are Add, Edit and Delete.
	/// </summary>
	[Theory]
	[InlineData("Coders", "txtUserName", "Last Name", "Smi", "Smith", true)]
	[InlineData("CDS", "txtCDSName", "Last Name", "Ada", "Adams", true)]
	[InlineData("Physicians", "txtPhysicianName", "Specialty", "Card", "Lee", true)]
	[InlineData("Specialties", "txtSpecialtyName", "Name", "Card", "Cardiology", true)]
	[InlineData("Queries", "txtQueryName", "Name", "CH", "CHF", true)]
	[InlineData("PatientCareUnits", "txtName", "Name", "IC", "ICU", false)]
	[InlineData("Facilities", "txtFacilityName", "Facility Name", "Sou", "South", true)]
	[InlineData("Insurance", "txtInsurance", "Insurance Name", "Med", "Medicare", true)]
	[InlineData("DRGSystems", "txtDRGSystemName", "DRG System", "CMS Version 24", "CMS Version 24", true)]
	public void EachScreenOpensFromItsMenusFindsARecordAndHonoursTheRole(string screen, string nameBox, string searchField, string search, string found, bool seedData)
	{
		// The first pass uses a role that may update and delete seed data.
		using (frmCDIMain main = MainForm(true))
		{
			// The menu item field is "menuFileForms" plus the screen, for example
			// menuFileFormsCoders.
			Field<MenuItem>(main, "menuFileForms" + screen).PerformClick();
			// Single also asserts that exactly one MDI child opened.
			frmBase form = (frmBase)main.MdiChildren.Single();
			// Lets the pending window messages of the new child run before the mode and buttons
			// are read.
			Application.DoEvents();
			Assert.Equal(FormMode.View, main.CurrentFormMode);
			Assert.True(Field<ToolBarButton>(main, "btnAdd").Enabled);

			// The search field is chosen by the combo item's display text.
			Field<ComboBox>(form, "cbxSearchField").SelectedItem = searchField;
			Field<TextBox>(form, "txtSearchFor").Text = search;
			// No message box appeared, so the search found a record without any prompt.
			Assert.Empty(Answering(() => Field<Button>(form, "btnGo").PerformClick()));
			// The found record is shown in the screen's name box.
			Assert.Equal(found, Field<TextBox>(form, nameBox).Text);
			Assert.True(Field<TextBox>(form, nameBox).Enabled);
		}
		// The second pass uses a role that may only view seed data.
		using (frmCDIMain main = MainForm(false))
		{
			// "cmenu" plus the screen is the item in the toolbar's drop-down.
			Field<MenuItem>(main, "cmenu" + screen).PerformClick();
			frmBase form = (frmBase)main.MdiChildren.Single();
			Assert.False(Field<TextBox>(form, nameBox).Enabled);
			// For seed-data screens all three buttons are disabled; for patient care units all
			// three stay enabled.
			Assert.Equal(new[] { !seedData, !seedData, !seedData }, new[] { "btnAdd", "btnEdit", "btnDelete" }.Select(b => Field<ToolBarButton>(main, b).Enabled));
		}
	}

	[Fact]
	public void TheToolbarAndEditMenuDriveAScreenThroughFrmBase()
	{
		// One coder goes through frmBase from start to end: add, a refused save, cancel, edit,
		// delete and close.
		using (frmCDIMain main = MainForm(true))
		{
			Field<MenuItem>(main, "menuFileFormsCoders").PerformClick();
			frmBase form = (frmBase)main.MdiChildren.Single();

			// Add switches the main form into Edit mode.
			Field<MenuItem>(main, "menuEditAdd").PerformClick();
			Assert.Equal(FormMode.Edit, main.CurrentFormMode);
			// The client ID is free at South, because the seeded coder's C1 is at North.
			Enter(form, "Jones", "South", "C1");
			Assert.Empty(Answering(() => Field<MenuItem>(main, "menuEditSave").PerformClick()));
			Assert.Equal(FormMode.View, main.CurrentFormMode);
			// The saved RecID is taken from the screen's business object so the database checks
			// below can reload the coder.
			int jones = ((Coder)form.GetBusinessObject()).RecID;

			Toolbar(main, "Add");
			Enter(form, "Brown", "South", "C1");
			// The same client ID at the same facility is refused. The screen puts Validate's
			// message under its own heading, and the mode stays Edit.
			Assert.Equal(new[] { "Please correct the following errors:\n\nA Coder with this Client ID already exists for this facility.\n" }, Answering(() => Toolbar(main, "Save")));
			Assert.Equal(FormMode.Edit, main.CurrentFormMode);
			// Cancel after changes asks first; Answering says Yes, so the changes are dropped and
			// the mode returns to View.
			Assert.Equal(new[] { "Changes were made to the current record.  Do you want to continue without saving the record?" }, Answering(() => Toolbar(main, "Cancel")));
			Assert.Equal(FormMode.View, main.CurrentFormMode);

			// The search finds the coder saved above.
			Field<TextBox>(form, "txtSearchFor").Text = "Jo";
			Field<Button>(form, "btnGo").PerformClick();
			Field<MenuItem>(main, "menuEditEdit").PerformClick();
			Assert.Equal(FormMode.Edit, main.CurrentFormMode);
			Field<TextBox>(form, "txtEmailAddress").Text = "jones@example.org";
			Toolbar(main, "Save");
			// The e-mail change reached the database.
			Assert.Equal("jones@example.org", new Coder(jones, dbAccess).Email);

			// Delete asks first; with Yes the row stays in the table but becomes inactive.
			Assert.Equal(new[] { "Do you want to delete this record?" }, Answering(() => Field<MenuItem>(main, "menuEditDelete").PerformClick()));
			Assert.True(new Coder(jones, dbAccess).Inactive);
			// The seeded coder plus the one saved here. The refused coder was never written, and
			// the deleted row still counts.
			Assert.Equal(2L, Scalar("SELECT COUNT(*) FROM Coder"));

			// Closing the only screen leaves the main form in Blank mode.
			Toolbar(main, "Close");
			Assert.Empty(main.MdiChildren);
			Assert.Equal(FormMode.Blank, main.CurrentFormMode);
		}
	}

	[Fact]
	public void AFacilitysReimbursementGridTakesItsFirstRowAndLosesItsLast()
	{
		// The facility screen opens on its first record, the seeded North, which has no
		// configurations yet.
		using (frmCDIMain main = MainForm(true))
		{
			Field<MenuItem>(main, "menuFileFormsFacilities").PerformClick();
			frmBase form = (frmBase)main.MdiChildren.Single();
			Facility north = (Facility)form.GetBusinessObject();

			// The add button adds a row to the business object's list and moves the screen into
			// Edit mode.
			Field<Button>(form, "btnAddReimbursementConfiguration").PerformClick();
			Assert.Single(north.ReimbursementConfigurations);
			Assert.Equal(FormMode.Edit, main.CurrentFormMode);
			// Any confirmation is answered Yes, so the only row is removed.
			Answering(() => Field<Button>(form, "btnDeleteReimbursementConfiguration").PerformClick());
			Assert.Empty(north.ReimbursementConfigurations);
		}
	}

	[Fact]
	public void ADrgSystemUsedByAReimbursementMappingIsNotDeleted()
	{
		// A mapping that uses system 7 is inserted straight into the table, so the screen's delete
		// sees the system in use.
		dbAccess.ExecuteSQL("INSERT INTO ReimbursementMapping (StartDate, EndDate, FacilityRecID, InsuranceRecID, DRGSystemRecID, BaseRate) VALUES ('2009-01-01', '2009-12-31', 1, 0, 7, 0)");
		using (frmCDIMain main = MainForm(true))
		{
			Field<MenuItem>(main, "menuFileFormsDRGSystems").PerformClick();
			frmBase form = (frmBase)main.MdiChildren.Single();
			// Both systems come with the upgrade; only the first one is used by a mapping.
			foreach (string system in new[] { "CMS Version 24", "CMS Version 23" })
			{
				Field<TextBox>(form, "txtSearchFor").Text = system;
				Field<Button>(form, "btnGo").PerformClick();
				Assert.Equal(system, ((DRGSystem)form.GetBusinessObject()).DRGSystemName);
				// Each prompt is answered Yes, so only the usage check can keep a system.
				Answering(() => Toolbar(main, "Delete"));
			}
		}

		// The system in use survives, and the unused one is deleted.
		Assert.Equal(new[] { "CMS Version 24" }, Rows("SELECT DRGSystemName FROM DRGSystem WHERE DRGSystemName IN ('CMS Version 23', 'CMS Version 24')"));
	}

	[Fact]
	public void TheQueryEmailBuilderInsertsTheFieldsTheQueryEmailFills()
	{
		// The builder starts with the caption and the initial text "Dear ".
		using (frmQueryEmailBuilder builder = new frmQueryEmailBuilder("Email Message", "Dear "))
		{
			builder.Show();
			TextBox content = Field<TextBox>(builder, "txtContent");
			// The caret is placed at the end, so each button appends its field.
			content.SelectionStart = content.Text.Length;
			foreach (string button in new[] { "btnQueriedPhysician", "btnCoderName", "btnCDSName", "btnQueryName", "btnMRN" })
				Field<Button>(builder, button).PerformClick();

			// Each button inserts its placeholder at the caret, in the order clicked; the MRN
			// button inserts <<MedicalRecordNumber>>.
			Assert.Equal("Dear <<QueriedPhysician>><<CoderName>><<CDSName>><<QueryName>><<MedicalRecordNumber>>", builder.EmailContent);
		}
	}

	[Fact]
	public void TheInsuranceLookupListsTheFacilitysActiveInsurersAndFindsByName()
	{
		// Adds one active insurer at facility 1, one inactive insurer at facility 1, and one
		// active insurer at facility 2.
		dbAccess.ExecuteSQL("INSERT INTO Insurance (Name, Pay_Level, ClientID, Inactive, MedicareIndicator, FacilityRecID) VALUES ('Aetna', 0, 'A1', 0, 0, 1), ('Blue', 0, 'B1', 1, 0, 1), ('Cigna', 0, 'C1', 0, 0, 2)");
		using (frmLookupInsurance lookup = new frmLookupInsurance(dbAccess, 1))
		{
			lookup.Show();
			// Only facility 1's active insurers are listed, by name: the new one and the seeded
			// one.
			Assert.Equal(new[] { "Aetna", "Medicare" }, lookup.lbxItems.Items.Cast<Insurance>().Select(i => i.Name));
			// The lowercase fragment selects the seeded insurer, so the match ignores case.
			Field<TextBox>(lookup, "txtSearch").Text = "me";
			Assert.Equal("Medicare", ((Insurance)lookup.lbxItems.SelectedItem).Name);
		}
	}

	[Fact]
	public void AViewOnlyRoleCannotDeleteOrImportTheDRGsOfASystem()
	{
		// A role that may only view seed data.
		using (frmCDIMain main = MainForm(false))
		{
			Field<MenuItem>(main, "cmenuDRGSystems").PerformClick();
			frmBase form = (frmBase)main.MdiChildren.Single();
			Field<ComboBox>(form, "cbxSearchField").SelectedItem = "DRG System";
			Field<TextBox>(form, "txtSearchFor").Text = "CMS Version 24";
			Field<Button>(form, "btnGo").PerformClick();
			Assert.Equal("CMS Version 24", ((DRGSystem)form.GetBusinessObject()).DRGSystemName);
			// Both DRG buttons are disabled even with a system loaded.
			Assert.Equal(new[] { false, false }, new[] { "btnDeleteDRGs", "btnImportDRGs" }.Select(b => Field<Button>(form, b).Enabled));
		}
	}

	[Fact]
	public void ThePhysicianLookupClosedWithoutAChoiceChoosesNoneAndTakesAnEmptyFacility()
	{
		// The physician lookup for facility 1, where the seeded physician works.
		using (frmLookup lookup = new frmLookup(dbAccess, 1))
		{
			// The dialog is shown and closed through its btnClose button without any item being
			// chosen.
			TestSupport.Answering(() => lookup.ShowDialog(), null, f => Click(f, "btnClose"));
			// Closing without a choice leaves nothing selected.
			Assert.Equal(-1, lookup.lbxItems.SelectedIndex);
		}
		// Facility 2 has no physicians, so the list is empty.
		using (frmLookup lookup = new frmLookup(dbAccess, 2))
		{
			lookup.Show();
			Field<TextBox>(lookup, "txtSearch").Text = "L";
			// Typing and then clearing the search on an empty list leaves the index at -1.
			Field<TextBox>(lookup, "txtSearch").Text = "";
			Assert.Equal(-1, lookup.lbxItems.SelectedIndex);
		}
	}

	#endregion

	#region Helpers

	/// <summary>
	/// An unsaved configuration for January 1 to December 31 of the given year. The system is named
	/// by text, and the archive test shows its RecID is looked up on save.
	/// </summary>
	ReimbursementConfiguration Config(int year, string drgSystem, double baseRate)
	{
		ReimbursementConfiguration config = new ReimbursementConfiguration(dbAccess);
		config.StartDate = new DateTime(year, 1, 1);
		config.EndDate = new DateTime(year, 12, 31);
		config.DRGSystemText = drgSystem;
		config.BaseRate = baseRate;
		return config;
	}

	/// <summary>
	/// One line per configuration: dates as yyyy-MM-dd, then system name, rate, facility and
	/// insurer RecIDs.
	/// </summary>
	static IEnumerable<string> Configs(ReimbursementConfigurations configs)
	{
		return configs.Cast<ReimbursementConfiguration>().Select(c => c.StartDate.ToString("yyyy-MM-dd") + "|" + c.EndDate.ToString("yyyy-MM-dd") + "|" + c.DRGSystemText + "|" + c.BaseRate + "|" + c.FacilityRecID + "|" + c.InsuranceRecID);
	}

	/// <summary>frmCDIMain as after a login (without its Load, which runs the whole start), shown.</summary>
	frmCDIMain MainForm(bool updateSeedData)
	{
		// Every role here may view seed data and encounters; only the right to update and delete
		// seed data varies.
		return TestSupport.MainForm(dbAccess, parameters, dir, new CDIMonitorUser(dbAccess) { UserName = User },
			new Role(0, "Role", "", "") { CanViewSeedData = true, CanUpdateDeleteSeedData = updateSeedData, CanViewEncounters = true });
	}

	static void Enter(frmBase form, string name, string facility, string clientId)
	{
		// These control names are the coder screen's; other screens name their boxes differently.
		Field<TextBox>(form, "txtUserName").Text = name;
		// FindStringExact returns -1 for a name not in the list, which leaves no facility
		// selected.
		Field<ComboBox>(form, "drpFacility").SelectedIndex = Field<ComboBox>(form, "drpFacility").FindStringExact(facility);
		Field<TextBox>(form, "txtCoderID").Text = clientId;
	}

	/// <summary>Runs the action while a timer answers each message box with Yes; returns their texts.</summary>
	static List<string> Answering(Action action)
	{
		// Unlike the lookup test, no handler is passed beyond the Yes answer.
		return TestSupport.Answering(action, () => DialogResult.Yes);
	}

	/// <summary>
	/// Runs the SQL on this test's copy and returns a long, so counts compare against values like
	/// 0L.
	/// </summary>
	long Scalar(string sql) { return TestSupport.Scalar(dbAccess, sql); }

	/// <summary>
	/// Returns one string per row in the order the query gives.
	/// </summary>
	List<string> Rows(string sql) { return TestSupport.Rows(dbAccess, sql); }

	#endregion
}
