/*
 * Checks five report builders against a small seeded database, each test calling one builder
 * through the shared fixture and comparing the first table's rows, in order, with expected
 * strings. The fixture inserts two facilities, five encounters and their queries once for the
 * whole class, and tests only read it. Get fixes the 2009 range and the "CMS" DRG type, so tests
 * vary only the facility list, date type and the two flags. Column and Rows flatten rows into
 * strings so one Assert.Equal checks order and values together.
 */
using System;
using System.Data;
using System.Linq;
using CDIMonitorReporting;
using VELLETRA.Data;
using Xunit;

// Issue 6 (reports, export): the five eight-argument ReportData builders of 003 (compiled into
// CDIClient.exe), on a temp database made from schema.sql and brought up by DatabaseUpdate.exe.
public class ReportDataTests : IClassFixture<ReportDataTests.Database>
{
	/// <summary>
	/// Shared by every test of the class; xUnit builds it once, before the first test.
	/// </summary>
	readonly Database data;

	public ReportDataTests(Database data)
	{
		this.data = data;
	}

	#region Jobs

	[Fact]
	public void EncounterDataListsEachEncounterWithNamesBaseRateVarianceAndQueryCounts()
	{
		// Incomplete rows are left out here, so E3 is missing, and E5 drops out because it was
		// admitted in 2008.
		DataTable t = data.Get(ReportData.GetEncounterDataSet, "1,2", "Admit", false, false);

		Assert.Equal(new[] { "E1", "E2", "E4" }, Column(t, "Encounter"));
		DataRow e1 = t.Rows[0];
		Assert.Equal("North|Medicare|House|Nurse|Codey", string.Join("|", e1["Facility"], e1["Insurance"], e1["PhysicianName"], e1["CDSName"], e1["CoderName"]));
		// The insurance's rate wins over the facility's; without any mapping the rate is 0.
		Assert.Equal(new[] { 6000.0, 5000.0, 0.0 }, t.Rows.Cast<DataRow>().Select(r => Convert.ToDouble(r["BaseRate"])));
		// E1's RW goes from 1.0 to 1.5 and its base rate is 6000, and the expected 3000 matches
		// 0.5 × 6000; the last argument is a precision of six decimal places.
		Assert.Equal(3000.0, Convert.ToDouble(e1["FinancialVariance"]), 6);
		// E1 has two CDS queries (901 and 902, both Agree) and one coder query (901, Disagree).
		Assert.Equal("2|2|1|0", string.Join("|", e1["CDSQueries"], e1["CDSAgreeQueries"], e1["CoderQueries"], e1["CoderAgreeQueries"]));
	}

	[Fact]
	public void CDSPerformanceSumsTheEncountersOfEachCDSPerFacility()
	{
		DataTable t = data.Get(ReportData.GetCDSPerformanceDataSet, "1,2", "Admit", false, true);

		// North's 3 encounters are E1, E2 and E3, so RW_Final is 1.5 + 1.0 + 1.25 = 3.75; South
		// has no reimbursement mapping, so its variance is 0.
		Assert.Equal(new[] { "North|Nurse|3|3.75|3000|3|2", "South|Nurse|1|2.5|0|1|0" },
			Rows(t, "Facility", "CDSName", "Encounters", "RW_Final", "FinancialVariance", "Queries", "AgreeQueries"));
	}

	[Fact]
	public void CoderPerformanceCountsOnlyEncountersWithACoder()
	{
		DataTable t = data.Get(ReportData.GetCoderPerformanceDataSet, "1,2", "Admit", false, true);

		// E3 has CoderRecID 0, so North counts only E1 and E2, and RW_Coder is 1.5 + 1.0 = 2.5.
		Assert.Equal(new[] { "North|Codey|2|2.5|3000|1|0", "South|Codey|1|2.5|0|0|0" },
			Rows(t, "Facility", "CoderName", "Encounters", "RW_Coder", "FinancialVariance", "Queries", "AgreeQueries"));
	}

	[Fact]
	public void PhysicianPerformanceCountsTheQueriedPhysiciansResponses()
	{
		DataTable t = data.Get(ReportData.GetPhysicianPerformanceDataSet, "1,2", "Admit", false, true);

		// House on North has E1's Agree and Disagree plus E3's Awaiting; South's only query, on
		// E4, has the response 'No Response'.
		Assert.Equal(new[] { "North|House|Cardiology|3|1|1|1|0", "North|Wilson|Oncology|1|1|0|0|0", "South|House|Cardiology|1|0|0|0|1" },
			Rows(t, "Facility", "PhysicianName", "PhysicianSpecialty", "Queries", "AgreeQueries", "DisagreeQueries", "AwaitingQueries", "NoResponseQueries"));
	}

	[Fact]
	public void QueryPerformanceCountsEachQueryNamesResponses()
	{
		DataTable t = data.Get(ReportData.GetQueryPerformanceDataSet, "1,2", "Admit", false, true);

		// North's three Severity queries are E1's Agree and Disagree and E3's Awaiting.
		Assert.Equal(new[] { "North|Principal Diagnosis|1|1|0", "North|Severity|3|1|1", "South|Severity|1|0|0" },
			Rows(t, "Facility", "QueryName", "Queries", "AgreeQueries", "DisagreeQueries"));
	}

	#endregion

	#region Rules

	[Fact]
	public void OnlyTheListedFacilitiesCount()
	{
		Assert.Equal(new[] { "E1", "E2" }, Column(data.Get(ReportData.GetEncounterDataSet, "1", "Admit", false, false), "Encounter"));
		// With only facility 2 listed, every row is South's, even though CDS Nurse belongs to
		// facility 1.
		Assert.Equal(new[] { "South" }, Column(data.Get(ReportData.GetCDSPerformanceDataSet, "2", "Admit", false, false), "Facility"));
	}

	[Fact]
	public void TheDateTypeChoosesWhichDateTheRangeFilters()
	{
		// E5 was admitted in 2008 but discharged in 2009.
		Assert.Equal(new[] { "E1", "E2", "E5", "E4" }, Column(data.Get(ReportData.GetEncounterDataSet, "1,2", "Discharge", false, false), "Encounter"));
	}

	[Fact]
	public void IncompleteEncountersCountOnlyWhenIncluded()
	{
		// E3 has no coder, no coder DRG and no discharge date.
		Assert.Equal(new[] { "E1", "E2", "E3", "E4" }, Column(data.Get(ReportData.GetEncounterDataSet, "1,2", "Admit", false, true), "Encounter"));
		// Without E3, North keeps E1 and E2 and only E1's two CDS queries.
		Assert.Equal(new[] { "North|2|2", "South|1|1" }, Rows(data.Get(ReportData.GetCDSPerformanceDataSet, "1,2", "Admit", false, false), "Facility", "Encounters", "Queries"));
	}

	[Fact]
	public void FinancialVarianceOnlyKeepsEncountersWhoseRWChanged()
	{
		// E2 keeps RW 1.0 from start to end, so only E1 (1.0 to 1.5) and E4 (2.0 to 2.5) remain.
		Assert.Equal(new[] { "E1", "E4" }, Column(data.Get(ReportData.GetEncounterDataSet, "1,2", "Admit", true, false), "Encounter"));
		// E3's Awaiting Severity query drops out, so North's Severity count falls from 3 to 2.
		Assert.Equal(new[] { "North|Principal Diagnosis|1", "North|Severity|2", "South|Severity|1" }, Rows(data.GetQueryPerformance("1,2", "Admit", true), "Facility", "QueryName", "Queries"));
	}

	#endregion

	#region Helpers

	/// <summary>
	/// Matches the eight-argument builders so their method groups convert to it.
	/// </summary>
	public delegate DataSet Builder(DatabaseAccess dbAccess, DateTime startDate, DateTime endDate, string facilityIDList, string drgType, string dateType, bool financialVarianceEncountersOnly, bool includeIncomplete);

	static string[] Column(DataTable t, string column)
	{
		return t.Rows.Cast<DataRow>().Select(r => r[column].ToString()).ToArray();
	}

	static string[] Rows(DataTable t, params string[] columns)
	{
		// The invariant culture keeps decimals such as 3.75 written with a dot, whatever the
		// machine's locale.
		return t.Rows.Cast<DataRow>().Select(r => string.Join("|", columns.Select(c => Convert.ToString(r[c], System.Globalization.CultureInfo.InvariantCulture)))).ToArray();
	}

	/// <summary>
	/// One database for the class (the tests only read it): schema.sql, the client id, every
	/// DatabaseUpdate step, then two facilities with five encounters and their queries.
	/// </summary>
	public class Database : TestSupport.Database
	{
		readonly DatabaseAccess dbAccess;

		/// <summary>
		/// InsuranceRecID 0 means no insurance, so E2, E3 and E5 take facility 1's rate of 5000 and
		/// E4 finds no mapping. E3's '1900-01-01' dates and empty DRGCoder make it the incomplete
		/// encounter. E5's admission in 2008 and discharge in 2009 put it on either side of the
		/// range depending on the date type.
		/// </summary>
		public Database() : base(@"
				INSERT INTO Facility (RecID, Name) VALUES (1, 'North'), (2, 'South');
				INSERT INTO Insurance (RecID, Name, FacilityRecID) VALUES (1, 'Medicare', 1);
				INSERT INTO Specialty (RecID, Name) VALUES (1, 'Cardiology'), (2, 'Oncology');
				INSERT INTO Physician (RecID, LastName, SpecialtyRecID, FacilityRecID) VALUES (1, 'House', 1, 1), (2, 'Wilson', 2, 1);
				INSERT INTO CDS (RecID, LastName, FacilityRecID) VALUES (1, 'Nurse', 1);
				INSERT INTO Coder (RecID, LastName, FacilityRecID) VALUES (1, 'Codey', 1);
				INSERT INTO Query (RecID, Name) VALUES (901, 'Severity'), (902, 'Principal Diagnosis');
				INSERT INTO ReimbursementMapping (StartDate, EndDate, FacilityRecID, InsuranceRecID, DRGSystemRecID, BaseRate) VALUES
					('2008-10-01 00:00:00', '2009-12-31 00:00:00', 1, 0, 9, 5000), ('2008-10-01 00:00:00', '2009-12-31 00:00:00', 1, 1, 9, 6000);
				INSERT INTO CDI (RecID, Encounter, FacilityRecID, InsuranceRecID, PhysicianRecID, CDSRecID, CoderRecID, Admitted, Discharged, CDSReview, CoderReviewDate,
					DRGInitial, DRGCDS, DRGCoder, DRGFinal, RW_Initial, RW_CDS, RW_Coder, RW_Final) VALUES
					(1, 'E1', 1, 1, 1, 1, 1, '2009-01-01 00:00:00', '2009-01-05 00:00:00', '2009-01-02 00:00:00', '2009-01-06 00:00:00', '100', '101', '101', '101', 1.0, 1.5, 1.5, 1.5),
					(2, 'E2', 1, 0, 1, 1, 1, '2009-02-01 00:00:00', '2009-02-05 00:00:00', '2009-02-02 00:00:00', '2009-02-06 00:00:00', '200', '200', '200', '200', 1.0, 1.0, 1.0, 1.0),
					(3, 'E3', 1, 0, 1, 1, 0, '2009-03-01 00:00:00', '1900-01-01 00:00:00', '2009-03-02 00:00:00', '1900-01-01 00:00:00', '300', '301', '', '301', 1.0, 1.25, 0, 1.25),
					(4, 'E4', 2, 0, 1, 1, 1, '2009-01-10 00:00:00', '2009-01-12 00:00:00', '2009-01-11 00:00:00', '2009-01-13 00:00:00', '400', '401', '401', '401', 2.0, 2.5, 2.5, 2.5),
					(5, 'E5', 1, 0, 1, 1, 1, '2008-12-20 00:00:00', '2009-01-03 00:00:00', '2009-01-02 00:00:00', '2009-01-04 00:00:00', '500', '500', '500', '500', 1.0, 1.0, 1.0, 1.0);
				INSERT INTO CDIQuery (CDIRecID, QueryRecID, PhysicianRecID, CDSRecID, CoderRecID, Response) VALUES
					(1, 901, 1, 1, 0, 'Agree'), (1, 901, 1, 0, 1, 'Disagree'), (1, 902, 2, 1, 0, 'Agree'), (3, 901, 1, 1, 0, 'Awaiting'), (4, 901, 1, 1, 0, 'No Response');")
		{
			// One connection for all tests, pointed at the fixture's database file.
			dbAccess = new DatabaseAccess("Provider=SQLOLEDB;Data Source=" + File);
		}

		/// <summary>A builder's first table for 2009, drgType CMS.</summary>
		public DataTable Get(Builder builder, string facilityIDList, string dateType, bool financialVarianceEncountersOnly, bool includeIncomplete)
		{
			// Only the builder's first table is returned; the builder's other tables are not
			// checked.
			return builder(dbAccess, new DateTime(2009, 1, 1), new DateTime(2009, 12, 31), facilityIDList, "CMS", dateType, financialVarianceEncountersOnly, includeIncomplete).Tables[0];
		}

		/// <summary>The seven-argument overload, as the Financial Variance report by query calls it.</summary>
		public DataTable GetQueryPerformance(string facilityIDList, string dateType, bool financialVarianceEncountersOnly)
		{
			// Has no includeIncomplete argument.
			return ReportData.GetQueryPerformanceDataSet(dbAccess, new DateTime(2009, 1, 1), new DateTime(2009, 12, 31), facilityIDList, "CMS", dateType, financialVarianceEncountersOnly).Tables[0];
		}

		public override void Dispose()
		{
			// Closed before the base class's own cleanup runs on the database.
			dbAccess.CloseConnection();
			base.Dispose();
		}
	}

	#endregion
}
