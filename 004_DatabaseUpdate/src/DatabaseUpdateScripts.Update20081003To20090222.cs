/*
 * Holds three database upgrade steps that share one pattern. Each builds an ordered list of
 * SqlPackage statements, sends the whole list to DatabaseAccess.ExecuteSQL in a single call, and
 * returns true; any exception is logged to the given error log file and the step returns false.
 * Update20081003 creates ReimbursementMapping and fills it by cutting each BaseRate row's date
 * range across fixed DRG system periods, chosen by the VELLETRA_DRG_Type parameter. It then swaps
 * report rows and pads DRG codes. Update20081107 only records its version, and Update20090222
 * adjusts report 34's parameters and adds missing Query names. Each step ends by writing its own
 * version number to the VELLETRA_DB_VER parameter.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.Data.Common;
using System.Configuration;
using System.Resources;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Xml.Serialization;
using System.Xml.Schema;

using VELLETRA.Data;

namespace DatabaseUpdate
{
	partial class DatabaseUpdateScripts
	{
		/// <summary>
		/// Reads, the DRG-type lookup and the two BaseRate updates happen immediately, while every
		/// CREATE, insert and delete is only queued in dboscripts. The queue runs in list order in
		/// the one ExecuteSQL call at the end, so the table and its keys exist before any of its
		/// rows are inserted.
		/// </summary>
		public static bool Update20081003(DatabaseAccess dbAccess, string errorLogFilePath)
		{
			try
			{
				ArrayList dboscripts = new ArrayList();

				// Establish the baseline of rows and set defaults
				dbAccess.ExecuteSQL("update BaseRate set FacilityRecID = 0 where FacilityRecID is null");
				// These two updates run before the BaseRate read below, so the rows read there
				// carry 0 instead of null. The AP branch relies on this when it compares
				// InsuranceRecID with "0" and passes it to Convert.ToInt32, which throws on
				// DBNull.
				dbAccess.ExecuteSQL("update BaseRate set InsuranceRecID = 0 where InsuranceRecID is null");

				dboscripts.Add(new SqlPackage("CREATE TABLE dbo.ReimbursementMapping (RecID int NOT NULL IDENTITY (1, 1), StartDate datetime NOT NULL, EndDate datetime NOT NULL, FacilityRecID int NOT NULL, InsuranceRecID int NOT NULL, DRGSystemRecID int NOT NULL, BaseRate float(53) NOT NULL)  ON [PRIMARY]"));

				dboscripts.Add(new SqlPackage("ALTER TABLE dbo.ReimbursementMapping ADD CONSTRAINT PK_ReimbursementMapping PRIMARY KEY NONCLUSTERED (RecID) "));

				// With these keys in place, every FacilityRecID, InsuranceRecID and DRGSystemRecID
				// inserted below needs a matching RecID in Facility, Insurance or DRGSystem when
				// the batch runs.
				dboscripts.Add(new SqlPackage("ALTER TABLE dbo.ReimbursementMapping ADD CONSTRAINT FK_Facility_ReimbursementMapping FOREIGN KEY (FacilityRecID) REFERENCES dbo.Facility (RecID) ON UPDATE  NO ACTION ON DELETE  NO ACTION "));

				dboscripts.Add(new SqlPackage("ALTER TABLE dbo.ReimbursementMapping ADD CONSTRAINT FK_Insurance_ReimbursementMapping FOREIGN KEY ( InsuranceRecID ) REFERENCES dbo.Insurance ( RecID ) ON UPDATE  NO ACTION ON DELETE  NO ACTION "));

				dboscripts.Add(new SqlPackage("ALTER TABLE dbo.ReimbursementMapping ADD CONSTRAINT FK_DRGSystem_ReimbursementMapping FOREIGN KEY ( DRGSystemRecID ) REFERENCES dbo.DRGSystem ( RecID ) ON UPDATE  NO ACTION ON DELETE  NO ACTION "));

				// Migrate existing data based on the drg setting
				string drgType = dbAccess.ExecuteScalar("select Value1 from params where ParameterName = 'VELLETRA_DRG_Type'");

				// The split loops below write an advanced StartDate back into these in-memory rows
				// only; nothing here writes them back to BaseRate.
				DataSet brSet = dbAccess.ExecuteDataSet("select * from BaseRate order by FacilityRecID, InsuranceRecID, StartDate");

				// Build the CMS drg reference data
				ArrayList drgSystemListCMS = new ArrayList();
				// Each entry holds an inclusive start date, an inclusive end date and a
				// DRGSystemRecID. The split loops expect each list to be ascending with no
				// overlaps, since a row is cut at one period's end and resumes the next day.
				drgSystemListCMS.Add(new DRGSystem(new DateTime(2000,10,1),new DateTime(2001,9,30), 1));
				drgSystemListCMS.Add(new DRGSystem(new DateTime(2001,10,1),new DateTime(2002,9,30), 2));
				drgSystemListCMS.Add(new DRGSystem(new DateTime(2002,10,1),new DateTime(2003,9,30), 3));
				drgSystemListCMS.Add(new DRGSystem(new DateTime(2003,10,1),new DateTime(2004,9,30), 4));
				drgSystemListCMS.Add(new DRGSystem(new DateTime(2004,10,1),new DateTime(2005,9,30), 5));
				drgSystemListCMS.Add(new DRGSystem(new DateTime(2005,10,1),new DateTime(2006,9,30), 6));
				drgSystemListCMS.Add(new DRGSystem(new DateTime(2006,10,1),new DateTime(2007,9,30), 7));
				drgSystemListCMS.Add(new DRGSystem(new DateTime(2007,10,1),new DateTime(2008,9,30), 8));
				drgSystemListCMS.Add(new DRGSystem(new DateTime(2008,10,1),new DateTime(2009,9,30), 9));

				// Build the APR drg reference data
				ArrayList drgSystemListAPR = new ArrayList();
				drgSystemListAPR.Add(new DRGSystem(new DateTime(2003,7,1),new DateTime(2004,6,30), 10));
				drgSystemListAPR.Add(new DRGSystem(new DateTime(2004,7,1),new DateTime(2005,6,30), 11));
				drgSystemListAPR.Add(new DRGSystem(new DateTime(2005,7,1),new DateTime(2006,6,30), 12));
				drgSystemListAPR.Add(new DRGSystem(new DateTime(2006,7,1),new DateTime(2007,6,30), 13));
				drgSystemListAPR.Add(new DRGSystem(new DateTime(2007,7,1),new DateTime(2008,6,30), 14));
				drgSystemListAPR.Add(new DRGSystem(new DateTime(2008,7,1),new DateTime(2009,6,30), 30));

				// Build the AP drg reference data
				ArrayList drgSystemListAP = new ArrayList();
				drgSystemListAP.Add(new DRGSystem(new DateTime(2000,1,1),new DateTime(2005,12,31), 15));
				drgSystemListAP.Add(new DRGSystem(new DateTime(2006,1,1),new DateTime(2007,12,31), 16));
				drgSystemListAP.Add(new DRGSystem(new DateTime(2008,1,1),new DateTime(2008,6,30), 17));
				drgSystemListAP.Add(new DRGSystem(new DateTime(2008,7,1),new DateTime(2008,12,31), 18));
				drgSystemListAP.Add(new DRGSystem(new DateTime(2009,1,1),new DateTime(2009,12,31), 20));

				// An unrecognised VELLETRA_DRG_Type migrates no base rates, yet the table and later
				// steps still run.
				switch (drgType)
				{
					case "CMS":
						foreach (DataRow row in brSet.Tables[0].Rows)
						{
							// The bound 9 and the i == 8 test below both depend on the CMS list
							// length, so adding a period means changing both.
							for (int i=0; i < 9; i++)
							{
								DRGSystem drg = (DRGSystem) drgSystemListCMS[i];
								// This is an inclusive overlap test against the row's current
								// StartDate, which an earlier iteration may already have advanced.
								if (Convert.ToDateTime(row["StartDate"]) <= drg.EndDate && Convert.ToDateTime(row["EndDate"]) >= drg.StartDate)
								{
									// This branch is taken when the row ends within this period,
									// or when this is the last period, which then takes everything
									// up to the row's own EndDate. Example: a row from 2007-01-01
									// to 2008-12-31 yields system 7 for 2007-01-01 to 2007-09-30,
									// then system 8 for 2007-10-01 to 2008-09-30, and at i == 8
									// system 9 for 2008-10-01 to 2008-12-31.
									if (Convert.ToDateTime(row["EndDate"]) <= drg.EndDate || i == 8)
									{
										dboscripts.Add(new SqlPackage(string.Format("insert into ReimbursementMapping(StartDate, EndDate, FacilityRecID, InsuranceRecID, DRGSystemRecID, BaseRate) values ('{0}', '{1}', {2}, {3}, {4}, {5})", row["StartDate"].ToString(), row["EndDate"].ToString(), row["FacilityRecID"], row["InsuranceRecID"], drg.DRGSystemRecID, row["Rate"]))); 
									}
									else
									{
										dboscripts.Add(new SqlPackage(string.Format("insert into ReimbursementMapping(StartDate, EndDate, FacilityRecID, InsuranceRecID, DRGSystemRecID, BaseRate) values ('{0}', '{1}', {2}, {3}, {4}, {5})", row["StartDate"].ToString(), drg.EndDate.ToString(), row["FacilityRecID"], row["InsuranceRecID"], drg.DRGSystemRecID, row["Rate"])));
										// Moving the start to the day after the inserted slice
										// keeps later periods from repeating these days. A row
										// ending before 2000-10-01 or starting after 2009-09-30
										// overlaps no period and produces no insert.
										row["StartDate"] = drg.EndDate.AddDays(1);
									}
								}
							}
						}
						break;

					case "APR":
						foreach (DataRow row in brSet.Tables[0].Rows)
						{
							// This is the same split as the CMS branch over the six APR periods,
							// with the bound 6 and the i == 5 test tied to that list's length.
							for (int i=0; i < 6; i++)
							{
								DRGSystem drg = (DRGSystem) drgSystemListAPR[i];
								if (Convert.ToDateTime(row["StartDate"]) <= drg.EndDate && Convert.ToDateTime(row["EndDate"]) >= drg.StartDate)
								{
									if (Convert.ToDateTime(row["EndDate"]) <= drg.EndDate || i == 5)
									{
										dboscripts.Add(new SqlPackage(string.Format("insert into ReimbursementMapping(StartDate, EndDate, FacilityRecID, InsuranceRecID, DRGSystemRecID, BaseRate) values ('{0}', '{1}', {2}, {3}, {4}, {5})", row["StartDate"].ToString(), row["EndDate"].ToString(), row["FacilityRecID"], row["InsuranceRecID"], drg.DRGSystemRecID, row["Rate"]))); 
									}
									else
									{
										dboscripts.Add(new SqlPackage(string.Format("insert into ReimbursementMapping(StartDate, EndDate, FacilityRecID, InsuranceRecID, DRGSystemRecID, BaseRate) values ('{0}', '{1}', {2}, {3}, {4}, {5})", row["StartDate"].ToString(), drg.EndDate.ToString(), row["FacilityRecID"], row["InsuranceRecID"], drg.DRGSystemRecID, row["Rate"])));
										row["StartDate"] = drg.EndDate.AddDays(1);
									}
								}
							}
						}
						break;

					case "AP":
						// apv stays empty if no weights_ap row for DRG '1' matches one of the
						// three RW values. In that case both facility-wide and insurance-specific
						// AP rows go through the AP period split.
						string apv = "";
						DataSet apWeights = dbAccess.ExecuteDataSet("select RW from weights_ap where DRG = '1'");
						DataSet insSet = dbAccess.ExecuteDataSet("select * from insurance where MedicareIndicator = 0");

						// RW is compared as text from ToString, so it must print exactly as
						// written. If several rows match, the last matching row sets apv.
						foreach (DataRow row in apWeights.Tables[0].Rows)
						{
							//ap version 20
							if (row["RW"].ToString() == "3.6514") 
							{
								apv = "MAP";
							}
							//ap version 24
							if (row["RW"].ToString() == "5.1967")
							{
								apv = "NYAP";
							}
							//map ap version 24
							if (row["RW"].ToString() == "3.4651")
							{
								apv = "CMS24";
							}
						}


						foreach (DataRow row in brSet.Tables[0].Rows)
						{
							// CMS-typed rows are split over the CMS periods as in the CMS case.
							// This test comes before the insurance test, so a CMS row with
							// InsuranceRecID 0 is not copied per insurance.
							if (row["DRGType"].ToString() == "CMS")
							{
								for (int i=0; i < 9; i++)
								{
									DRGSystem drg = (DRGSystem) drgSystemListCMS[i];
									if (Convert.ToDateTime(row["StartDate"]) <= drg.EndDate && Convert.ToDateTime(row["EndDate"]) >= drg.StartDate)
									{
										if (Convert.ToDateTime(row["EndDate"]) <= drg.EndDate || i == 8)
										{
											dboscripts.Add(new SqlPackage(string.Format("insert into ReimbursementMapping(StartDate, EndDate, FacilityRecID, InsuranceRecID, DRGSystemRecID, BaseRate) values ('{0}', '{1}', {2}, {3}, {4}, {5})", row["StartDate"].ToString(), row["EndDate"].ToString(), row["FacilityRecID"], row["InsuranceRecID"], drg.DRGSystemRecID, row["Rate"]))); 
										}
										else
										{
											dboscripts.Add(new SqlPackage(string.Format("insert into ReimbursementMapping(StartDate, EndDate, FacilityRecID, InsuranceRecID, DRGSystemRecID, BaseRate) values ('{0}', '{1}', {2}, {3}, {4}, {5})", row["StartDate"].ToString(), drg.EndDate.ToString(), row["FacilityRecID"], row["InsuranceRecID"], drg.DRGSystemRecID, row["Rate"])));
											row["StartDate"] = drg.EndDate.AddDays(1);
										}
									}
								}
							}
							else if (row["InsuranceRecID"].ToString() == "0")
							{
								// A row with InsuranceRecID 0 is expanded into one set of inserts
								// for each insurance in insSet. Rows of any other DRGType with a
								// nonzero InsuranceRecID are skipped here; only the AP ones are
								// picked up by the two loops below.
								DateTime rowstart = Convert.ToDateTime(row["StartDate"]);
								//all insurance recids for current hospital
								foreach (DataRow wt in insSet.Tables[0].Rows)
								{
									// StartDate is reset for each insurance because the AP split
									// below advances it; without the reset, the next insurance
									// would start where the previous one's split ended.
									row["StartDate"] = rowstart;

									// Facility ids are matched as trimmed text, and the insurance
									// with RecID 0 is left out.
									if (wt["RecID"].ToString() != "0" && wt["FacilityRecID"].ToString().Trim() == row["FacilityRecID"].ToString().Trim())
									{
										if (apv == "CMS24")
										{
											// CMS24 and MAP put the whole date range under one
											// fixed system, 7 or 19, with no splitting.
											dboscripts.Add(new SqlPackage(string.Format("insert into ReimbursementMapping(StartDate, EndDate, FacilityRecID, InsuranceRecID, DRGSystemRecID, BaseRate) values ('{0}', '{1}', {2}, {3}, {4}, {5})", row["StartDate"].ToString(), row["EndDate"].ToString(), row["FacilityRecID"], wt["RecID"], "7", row["Rate"])));
										}
										else if (apv == "MAP")
										{
											dboscripts.Add(new SqlPackage(string.Format("insert into ReimbursementMapping(StartDate, EndDate, FacilityRecID, InsuranceRecID, DRGSystemRecID, BaseRate) values ('{0}', '{1}', {2}, {3}, {4}, {5})", row["StartDate"].ToString(), row["EndDate"].ToString(), row["FacilityRecID"], wt["RecID"], "19", row["Rate"])));
										}
										else
										{
											// Example: a row from 2007-06-01 to 2008-09-30 gives
											// system 16 up to 2007-12-31, system 17 from
											// 2008-01-01 to 2008-06-30, and system 18 from
											// 2008-07-01 to 2008-09-30. The bound 5 and the i == 4
											// test track the AP list length.
											for (int i=0; i < 5; i++)
											{
												DRGSystem drv = (DRGSystem) drgSystemListAP[i];
												if (Convert.ToDateTime(row["StartDate"]) <= drv.EndDate && Convert.ToDateTime(row["EndDate"]) >= drv.StartDate)
												{
													if (Convert.ToDateTime(row["EndDate"]) <= drv.EndDate || i == 4)
													{
														dboscripts.Add(new SqlPackage(string.Format("insert into ReimbursementMapping(StartDate, EndDate, FacilityRecID, InsuranceRecID, DRGSystemRecID, BaseRate) values ('{0}', '{1}', {2}, {3}, {4}, {5})", row["StartDate"].ToString(), row["EndDate"].ToString(), row["FacilityRecID"], wt["RecID"], drv.DRGSystemRecID, row["Rate"]))); 
													}
													else
													{
														dboscripts.Add(new SqlPackage(string.Format("insert into ReimbursementMapping(StartDate, EndDate, FacilityRecID, InsuranceRecID, DRGSystemRecID, BaseRate) values ('{0}', '{1}', {2}, {3}, {4}, {5})", row["StartDate"].ToString(), drv.EndDate.ToString(), row["FacilityRecID"], wt["RecID"], drv.DRGSystemRecID, row["Rate"])));
														row["StartDate"] = drv.EndDate.AddDays(1);
													}
												}
											}
										}
									}
								}
							}
						}
						// These deletes are queued after every facility-wide insert and match on
						// InsuranceRecID alone, with no FacilityRecID filter.
						foreach (DataRow row in brSet.Tables[0].Rows)
						{
							if (row["DRGType"].ToString() == "AP" && Convert.ToInt32(row["InsuranceRecID"]) > 0)
							{
								// Queued after the facility-wide inserts, so insurance-specific AP
								// rates replace any copies made above for the same insurance; only
								// the AP systems of this version are deleted, so its CMS-type rates
								// stay, save that CMS24 shares system 7 with the 2006-10-01 to
								// 2007-09-30 CMS period. A delete is queued once per matching
								// row, so duplicate InsuranceRecIDs repeat it harmlessly.
								dboscripts.Add(new SqlPackage(string.Format("delete from ReimbursementMapping where InsuranceRecID = {0} and DRGSystemRecID in ({1})", row["InsuranceRecID"], apv == "CMS24" ? "7" : apv == "MAP" ? "19" : "15, 16, 17, 18, 20")));
							}
						}

						// The first loop skipped these rows, so their StartDate is still the value
						// read from BaseRate when they are split here.
						foreach (DataRow row in brSet.Tables[0].Rows)
						{
							if (row["DRGType"].ToString() == "AP" && Convert.ToInt32(row["InsuranceRecID"]) > 0)
							{
								if (apv == "CMS24")
								{
									dboscripts.Add(new SqlPackage(string.Format("insert into ReimbursementMapping(StartDate, EndDate, FacilityRecID, InsuranceRecID, DRGSystemRecID, BaseRate) values ('{0}', '{1}', {2}, {3}, {4}, {5})", row["StartDate"].ToString(), row["EndDate"].ToString(), row["FacilityRecID"], row["InsuranceRecID"], "7", row["Rate"])));
								}
								else if (apv == "MAP")
								{
									dboscripts.Add(new SqlPackage(string.Format("insert into ReimbursementMapping(StartDate, EndDate, FacilityRecID, InsuranceRecID, DRGSystemRecID, BaseRate) values ('{0}', '{1}', {2}, {3}, {4}, {5})", row["StartDate"].ToString(), row["EndDate"].ToString(), row["FacilityRecID"], row["InsuranceRecID"], "19", row["Rate"])));
								}
								else
								{
									for (int i=0; i < 5; i++)
									{
										DRGSystem drv = (DRGSystem) drgSystemListAP[i];
										if (Convert.ToDateTime(row["StartDate"]) <= drv.EndDate && Convert.ToDateTime(row["EndDate"]) >= drv.StartDate)
										{
											if (Convert.ToDateTime(row["EndDate"]) <= drv.EndDate || i == 4)
											{
												dboscripts.Add(new SqlPackage(string.Format("insert into ReimbursementMapping(StartDate, EndDate, FacilityRecID, InsuranceRecID, DRGSystemRecID, BaseRate) values ('{0}', '{1}', {2}, {3}, {4}, {5})", row["StartDate"].ToString(), row["EndDate"].ToString(), row["FacilityRecID"], row["InsuranceRecID"], drv.DRGSystemRecID, row["Rate"]))); 
											}
											else
											{
												dboscripts.Add(new SqlPackage(string.Format("insert into ReimbursementMapping(StartDate, EndDate, FacilityRecID, InsuranceRecID, DRGSystemRecID, BaseRate) values ('{0}', '{1}', {2}, {3}, {4}, {5})", row["StartDate"].ToString(), drv.EndDate.ToString(), row["FacilityRecID"], row["InsuranceRecID"], drv.DRGSystemRecID, row["Rate"])));
												row["StartDate"] = drv.EndDate.AddDays(1);
											}
										}
									}
								}
							}
						}
						break;
				}


				// Remove the Reimbursement Configuration report from the existing reports
				dboscripts.Add(new SqlPackage("delete from ReportParameterOptions where ReportParameterRecID = 44"));
				// Parameter options are deleted before parameter 44, and category links before
				// report 10, so rows keyed by those ids are gone before the rows they refer to.
				dboscripts.Add(new SqlPackage("delete from ReportParameters where RecID = 44"));
				dboscripts.Add(new SqlPackage("delete from ReportCategoriesToReports where ReportRecID = 10"));
				dboscripts.Add(new SqlPackage("delete from Reports where RecID = 10"));

				// Add new reports
				dboscripts.Add(new SqlPackage("SET IDENTITY_INSERT Reports ON"));
				// The explicit RecIDs 33 and 34 need IDENTITY_INSERT on. Report 34 is the one that
				// parameters 110 and 111 below, and Update20090222, attach to.
				dboscripts.Add(new SqlPackage("INSERT INTO Reports (RecID, [Name], FileName, ReportFolderRecID) VALUES (33, 'Reimbursement Configuration', 'ReimbursementConfiguration.rpt', 6)"));
				dboscripts.Add(new SqlPackage("INSERT INTO Reports (RecID, [Name], FileName, ReportFolderRecID) VALUES (34, 'CDI Dashboard', 'CDIDashboard.rpt', 1)"));
				// SQL Server allows IDENTITY_INSERT on only one table per session at a time, so
				// Reports is switched off before ReportParameters is switched on.
				dboscripts.Add(new SqlPackage("SET IDENTITY_INSERT Reports OFF"));
				dboscripts.Add(new SqlPackage("SET IDENTITY_INSERT ReportParameters ON"));
				dboscripts.Add(new SqlPackage("INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) VALUES(110, 34, 'Admit Start Date', 'StartDate', 'DateTime')"));
				dboscripts.Add(new SqlPackage("INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) VALUES(111, 34, 'Admit End Date', 'EndDate', 'DateTime')"));
				dboscripts.Add(new SqlPackage("SET IDENTITY_INSERT ReportParameters OFF"));

				// Pad existing DRGs with the correct number of zeros
				dboscripts.Add(new SqlPackage("UPDATE DRG set DRG = '00' + DRG WHERE LEN(DRG) = 1"));
				// This runs after the length-1 update: '5' becomes '005' and '12' becomes '012',
				// while values already three or more characters long are untouched, so running
				// both updates again changes nothing.
				dboscripts.Add(new SqlPackage("UPDATE DRG set DRG = '0' + DRG WHERE LEN(DRG) = 2"));

				// Track the current database version level
				dboscripts.Add(new SqlPackage("UPDATE Params SET Value1 = '20081003' WHERE ParameterName='VELLETRA_DB_VER'"));

				// The whole queue is sent at once; an exception from it, or from any read or
				// conversion above, lands in the catch.
				dbAccess.ExecuteSQL(dboscripts);
	
			}
			catch (Exception e)
			{
				// Only the exception message is logged, and the caller sees false.
				VELLETRA.ErrorLog.LogError(errorLogFilePath,"CDI Monitor Database Update","The following error occurred while running database update 20081003:  " + e.Message);
				return false;
			}
			// This is reached only when every step above, including the batch call, returned
			// without throwing.
			return true;
		}

		// Track database version change
		public static bool Update20081107(DatabaseAccess dbAccess, string errorLogFilePath)
		{
			try
			{
				ArrayList dboscripts = new ArrayList();

				// Only the version marker changes in this step.
				dboscripts.Add(new SqlPackage("UPDATE Params SET Value1 = '20081107' WHERE ParameterName='VELLETRA_DB_VER'"));

				dbAccess.ExecuteSQL(dboscripts);
			}
			catch (Exception e)
			{
				VELLETRA.ErrorLog.LogError(errorLogFilePath,"CDI Monitor Database Update","The following error occurred while running database update 20081107:  " + e.Message);
				return false;
			}
			return true;
		}


		// Update Reports for new Date parameters for new Dashboard Number Format
		public static bool Update20090222(DatabaseAccess dbAccess, string errorLogFilePath)
		{
			try
			{
				ArrayList dboscripts = new ArrayList();

				// update Dashboard params
				dboscripts.Add(new SqlPackage("UPDATE ReportParameters set [Name] = 'Admit Start Month' where RecID = 110"));
				dboscripts.Add(new SqlPackage("UPDATE ReportParameters set [Name] = 'Admit End Month (Max 12 Months)' where RecID = 111"));

				// add new footer parameter
				dboscripts.Add(new SqlPackage("SET IDENTITY_INSERT ReportParameters ON"));
				// Parameter 112 is inserted for report 34 with an explicit RecID, hence the
				// IDENTITY_INSERT pair around it.
				dboscripts.Add(new SqlPackage("INSERT INTO ReportParameters(RecID, ReportRecID, [Name], CrystalName, DataType) VALUES(112, 34, 'Report Foot Notes', 'Footnotes', 'Text')"));
				dboscripts.Add(new SqlPackage("SET IDENTITY_INSERT ReportParameters OFF"));

				// Insert missing queries
				if (dbAccess.ExecuteScalar("select count(*) from Query where [Name] = 'Abnormal Nutrition'") == "0")
				{
					// Each count runs at once while its insert is only queued, so every check sees
					// the Query table as it was before this update and names already present are
					// skipped. ExecuteScalar's result is compared with the text "0".
					dboscripts.Add(new SqlPackage("insert into Query([Name], Inactive) values('Abnormal Nutrition', 0)"));
				}
				if (dbAccess.ExecuteScalar("select count(*) from Query where [Name] = 'Acute Renal Failure'") == "0")
				{
					dboscripts.Add(new SqlPackage("insert into Query([Name], Inactive) values('Acute Renal Failure', 0)"));
				}
				if (dbAccess.ExecuteScalar("select count(*) from Query where [Name] = 'CHF'") == "0")
				{
					dboscripts.Add(new SqlPackage("insert into Query([Name], Inactive) values('CHF', 0)"));
				}
				if (dbAccess.ExecuteScalar("select count(*) from Query where [Name] = 'Chronic Kidney Disease'") == "0")
				{
					dboscripts.Add(new SqlPackage("insert into Query([Name], Inactive) values('Chronic Kidney Disease', 0)"));
				}
				if (dbAccess.ExecuteScalar("select count(*) from Query where [Name] = 'Diabetes'") == "0")
				{
					dboscripts.Add(new SqlPackage("insert into Query([Name], Inactive) values('Diabetes', 0)"));
				}
				if (dbAccess.ExecuteScalar("select count(*) from Query where [Name] = 'Morbid Obesity'") == "0")
				{
					dboscripts.Add(new SqlPackage("insert into Query([Name], Inactive) values('Morbid Obesity', 0)"));
				}
				if (dbAccess.ExecuteScalar("select count(*) from Query where [Name] = 'Present on Admission'") == "0")
				{
					dboscripts.Add(new SqlPackage("insert into Query([Name], Inactive) values('Present on Admission', 0)"));
				}
				if (dbAccess.ExecuteScalar("select count(*) from Query where [Name] = 'Systematic Infection or Response'") == "0")
				{
					dboscripts.Add(new SqlPackage("insert into Query([Name], Inactive) values('Systematic Infection or Response', 0)"));
				}
				if (dbAccess.ExecuteScalar("select count(*) from Query where [Name] = 'Skin Ulcer'") == "0")
				{
					dboscripts.Add(new SqlPackage("insert into Query([Name], Inactive) values('Skin Ulcer', 0)"));
				}
				if (dbAccess.ExecuteScalar("select count(*) from Query where [Name] = 'Substance Abuse'") == "0")
				{
					dboscripts.Add(new SqlPackage("insert into Query([Name], Inactive) values('Substance Abuse', 0)"));
				}
				if (dbAccess.ExecuteScalar("select count(*) from Query where [Name] = 'TIA'") == "0")
				{
					dboscripts.Add(new SqlPackage("insert into Query([Name], Inactive) values('TIA', 0)"));
				}

				// Track the current database version level
				dboscripts.Add(new SqlPackage("UPDATE Params SET Value1 = '20090222' WHERE ParameterName='VELLETRA_DB_VER'"));

				// Renames, the footnote parameter, any missing queries and the version marker all
				// run here in the order they were queued.
				dbAccess.ExecuteSQL(dboscripts);
			}
			catch (Exception e)
			{
				VELLETRA.ErrorLog.LogError(errorLogFilePath,"CDI Monitor Database Update","The following error occurred while running database update 20090222:  " + e.Message);
				return false;
			}
			return true;
		}





	}
}
