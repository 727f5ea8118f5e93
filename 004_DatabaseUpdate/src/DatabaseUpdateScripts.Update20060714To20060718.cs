/*
 * Upgrades the database schema and data one step at a time. Each public static method builds an
 * ordered ArrayList of SqlPackage statements, picks SQLServer or the other dialect through
 * GetDatabaseType, and passes the whole list to ExecuteSQL in a single call. Every method adds the
 * Params version update as its last statement, writing its own step number into Value1. Later
 * steps rely on earlier ones: the third fills the security tables and fixed IDs created by the
 * first, and the last alters the archive tables made by the second. Any exception is written to
 * the error log file and reported as a false return instead of being thrown.
 */
using System;
using System.Collections;
using System.Data;
using VELLETRA;
using VELLETRA.Data;

namespace DatabaseUpdate
{
	internal partial class DatabaseUpdateScripts
	{
		/// <summary>
		/// Creates the role, user, permission and report category tables and their link tables,
		/// then seeds the permission list. Returns true once ExecuteSQL returns, and false after
		/// logging any exception.
		/// </summary>
		public static bool Update20060714(DatabaseAccess dbAccess, string errorLogFilePath)
		{
			try
			{
				// Statements run in list order, so each table is added after every table its
				// foreign keys reference; Facility and Reports must already exist for the link
				// tables to be created.
				ArrayList commands = new ArrayList();
				
				if (dbAccess.GetDatabaseType() == DatabaseType.SQLServer)
				{
					commands.Add(new SqlPackage("CREATE TABLE dbo.Roles (RecID INT NOT NULL IDENTITY(1, 1) PRIMARY KEY, [Name] VARCHAR(200) NOT NULL DEFAULT '')"));
					// RecID is an identity column, so inserting an explicit value needs identity
					// insert switched on for that insert and off again afterwards.
					commands.Add(new SqlPackage("SET IDENTITY_INSERT Roles ON"));
					// A placeholder role with RecID 0 is needed because Users.RoleRecID defaults
					// to 0 and references Roles. Without this row, adding a user with no role
					// would break FK_Users_Roles.
					commands.Add(new SqlPackage("INSERT INTO Roles (RecID, [Name]) VALUES (0, '')"));
					commands.Add(new SqlPackage("SET IDENTITY_INSERT Roles OFF"));
					
					// Users is created after Roles because FK_Users_Roles points at it.
					commands.Add(new SqlPackage("CREATE TABLE dbo.Users (RecID INT NOT NULL IDENTITY(1, 1) PRIMARY KEY, UserName VARCHAR(50) NOT NULL DEFAULT '', Password TEXT NOT NULL DEFAULT '', RoleRecID INT NOT NULL DEFAULT 0, PasswordExpirationDate DATETIME NOT NULL DEFAULT '1/1/1900', MustChangePasswordIndicator BIT NOT NULL DEFAULT 0, CONSTRAINT FK_Users_Roles FOREIGN KEY(RoleRecID) REFERENCES Roles(RecID))"));
					commands.Add(new SqlPackage("CREATE TABLE dbo.SystemPermissions (RecID INT NOT NULL IDENTITY(1, 1) PRIMARY KEY, [Name] VARCHAR(200) NOT NULL DEFAULT '')"));
					commands.Add(new SqlPackage("CREATE TABLE dbo.ReportCategories (RecID INT NOT NULL IDENTITY(1, 1) PRIMARY KEY, [Name] VARCHAR(200) NOT NULL DEFAULT '')"));
					commands.Add(new SqlPackage("CREATE TABLE dbo.UsersToFacilities (UserRecID INT NOT NULL, FacilityRecID INT NOT NULL, PRIMARY KEY (UserRecID, FacilityRecID), CONSTRAINT FK_UsersToFacilities_Users FOREIGN KEY (UserRecID) REFERENCES Users(RecID), CONSTRAINT FK_UsersToFacilities_Facilities FOREIGN KEY(FacilityRecID) REFERENCES Facility(RecID))"));
					commands.Add(new SqlPackage("CREATE TABLE dbo.RolesToReportCategories (RoleRecID INT NOT NULL, ReportCategoryRecID INT NOT NULL, PRIMARY KEY (RoleRecID, ReportCategoryRecID), CONSTRAINT FK_RolesToReportCategories_Roles FOREIGN KEY(RoleRecID) REFERENCES Roles(RecID), CONSTRAINT FK_RolesToReportCategories_ReportCategories FOREIGN KEY(ReportCategoryRecID) REFERENCES ReportCategories(RecID))"));
					commands.Add(new SqlPackage("CREATE TABLE dbo.ReportCategoriesToReports (ReportCategoryRecID INT NOT NULL, ReportRecID INT NOT NULL, PRIMARY KEY (ReportCategoryRecID, ReportRecID), CONSTRAINT FK_ReportCategoriesToReports_ReportCategories FOREIGN KEY(ReportCategoryRecID) REFERENCES ReportCategories(RecID), CONSTRAINT FK_ReportCategoriesToReports FOREIGN KEY(ReportRecID) REFERENCES Reports(RecID))"));
					commands.Add(new SqlPackage("CREATE TABLE dbo.RolesToSystemPermissions (RoleRecID INT NOT NULL, SystemPermissionRecID INT NOT NULL, PRIMARY KEY (RoleRecID, SystemPermissionRecID), CONSTRAINT FK_RolesToSystemPermissions_Roles FOREIGN KEY(RoleRecID) REFERENCES Roles(RecID), CONSTRAINT FK_RolesToSystemPermissions FOREIGN KEY(SystemPermissionRecID) REFERENCES SystemPermissions(RecID))"));

					// Permission RecIDs are fixed at 1 through 8 rather than generated, because
					// Update20060716 writes those numbers directly into RolesToSystemPermissions.
					commands.Add(new SqlPackage("SET IDENTITY_INSERT SystemPermissions ON"));
					commands.Add(new SqlPackage("INSERT INTO SystemPermissions(RecID, [Name]) VALUES(1, 'System Administrator')"));
					commands.Add(new SqlPackage("INSERT INTO SystemPermissions(RecID, [Name]) VALUES(2, 'Export Data')"));
					commands.Add(new SqlPackage("INSERT INTO SystemPermissions(RecID, [Name]) VALUES(3, 'Update Relative Weights')"));
					commands.Add(new SqlPackage("INSERT INTO SystemPermissions(RecID, [Name]) VALUES(4, 'View Seed Data')"));
					commands.Add(new SqlPackage("INSERT INTO SystemPermissions(RecID, [Name]) VALUES(5, 'Update & Delete Seed Data')"));
					commands.Add(new SqlPackage("INSERT INTO SystemPermissions(RecID, [Name]) VALUES(6, 'View Encounter Data')"));
					commands.Add(new SqlPackage("INSERT INTO SystemPermissions(RecID, [Name]) VALUES(7, 'Update Encounter Data')"));
					commands.Add(new SqlPackage("INSERT INTO SystemPermissions(RecID, [Name]) VALUES(8, 'Delete Encounter Data')"));
					commands.Add(new SqlPackage("SET IDENTITY_INSERT SystemPermissions OFF"));
				}
				else //MS Access
				{
					// The non-SQLServer branch creates the same tables without the dbo prefix. It
					// inserts explicit RecIDs without any identity-insert switch.
					commands.Add(new SqlPackage("CREATE TABLE Roles (RecID INT NOT NULL IDENTITY(1, 1) PRIMARY KEY, [Name] VARCHAR(200) NOT NULL DEFAULT '')"));
					// This is the same RecID 0 placeholder that the Users default role depends on.
					commands.Add(new SqlPackage("INSERT INTO Roles (RecID, [Name]) VALUES (0, '')"));
					commands.Add(new SqlPackage("CREATE TABLE Users (RecID INT NOT NULL IDENTITY(1, 1) PRIMARY KEY, UserName VARCHAR(50) NOT NULL DEFAULT '', [Password] TEXT NOT NULL DEFAULT '', RoleRecID INT NOT NULL DEFAULT 0, PasswordExpirationDate DATETIME NOT NULL DEFAULT '1/1/1900', MustChangePasswordIndicator BIT NOT NULL DEFAULT 0, CONSTRAINT FK_Users_Roles FOREIGN KEY(RoleRecID) REFERENCES Roles(RecID))"));
					commands.Add(new SqlPackage("CREATE TABLE SystemPermissions (RecID INT NOT NULL IDENTITY(1, 1) PRIMARY KEY, [Name] VARCHAR(200) NOT NULL DEFAULT '')"));
					commands.Add(new SqlPackage("CREATE TABLE ReportCategories (RecID INT NOT NULL IDENTITY(1, 1) PRIMARY KEY, [Name] VARCHAR(200) NOT NULL DEFAULT '')"));
					commands.Add(new SqlPackage("CREATE TABLE UsersToFacilities (UserRecID INT NOT NULL, FacilityRecID INT NOT NULL, PRIMARY KEY (UserRecID, FacilityRecID), CONSTRAINT FK_UsersToFacilities_Users FOREIGN KEY (UserRecID) REFERENCES Users(RecID), CONSTRAINT FK_UsersToFacilities_Facilities FOREIGN KEY(FacilityRecID) REFERENCES Facility(RecID))"));
					commands.Add(new SqlPackage("CREATE TABLE RolesToReportCategories (RoleRecID INT NOT NULL, ReportCategoryRecID INT NOT NULL, PRIMARY KEY (RoleRecID, ReportCategoryRecID), CONSTRAINT FK_RolesToReportCategories_Roles FOREIGN KEY(RoleRecID) REFERENCES Roles(RecID), CONSTRAINT FK_RolesToReportCategories_ReportCategories FOREIGN KEY(ReportCategoryRecID) REFERENCES ReportCategories(RecID))"));
					commands.Add(new SqlPackage("CREATE TABLE ReportCategoriesToReports (ReportCategoryRecID INT NOT NULL, ReportRecID INT NOT NULL, PRIMARY KEY (ReportCategoryRecID, ReportRecID), CONSTRAINT FK_ReportCategoriesToReports_ReportCategories FOREIGN KEY(ReportCategoryRecID) REFERENCES ReportCategories(RecID), CONSTRAINT FK_ReportCategoriesToReports FOREIGN KEY(ReportRecID) REFERENCES Reports(RecID))"));
					commands.Add(new SqlPackage("CREATE TABLE RolesToSystemPermissions (RoleRecID INT NOT NULL, SystemPermissionRecID INT NOT NULL, PRIMARY KEY (RoleRecID, SystemPermissionRecID), CONSTRAINT FK_RolesToSystemPermissions_Roles FOREIGN KEY(RoleRecID) REFERENCES Roles(RecID), CONSTRAINT FK_RolesToSystemPermissions FOREIGN KEY(SystemPermissionRecID) REFERENCES SystemPermissions(RecID))"));

					commands.Add(new SqlPackage("INSERT INTO SystemPermissions(RecID, [Name]) VALUES(1, 'System Administrator')"));
					commands.Add(new SqlPackage("INSERT INTO SystemPermissions(RecID, [Name]) VALUES(2, 'Export Data')"));
					commands.Add(new SqlPackage("INSERT INTO SystemPermissions(RecID, [Name]) VALUES(3, 'Update Relative Weights')"));
					commands.Add(new SqlPackage("INSERT INTO SystemPermissions(RecID, [Name]) VALUES(4, 'View Seed Data')"));
					commands.Add(new SqlPackage("INSERT INTO SystemPermissions(RecID, [Name]) VALUES(5, 'Update & Delete Seed Data')"));
					commands.Add(new SqlPackage("INSERT INTO SystemPermissions(RecID, [Name]) VALUES(6, 'View Encounter Data')"));
					commands.Add(new SqlPackage("INSERT INTO SystemPermissions(RecID, [Name]) VALUES(7, 'Update Encounter Data')"));
					commands.Add(new SqlPackage("INSERT INTO SystemPermissions(RecID, [Name]) VALUES(8, 'Delete Encounter Data')"));
				}

				// The version stamp is the final statement in the batch, after every schema change
				// it records.
				commands.Add(new SqlPackage("UPDATE Params SET Value1 = '20060714' WHERE ParameterName='VELLETRA_DB_VER'"));					
				// Nothing reaches the database before this call; the complete list is sent at
				// once.
				dbAccess.ExecuteSQL(commands);

				return true;
			}
			catch (Exception ex)
			{
				// Only ex.Message is logged; the caller learns of the failure only through the
				// false return.
				ErrorLog.LogError(errorLogFilePath, "CDI Monitor Database Update", "The following error occurred while running database update 20060714:  " + ex.Message);
				return false;
			}
		}

		/// <summary>
		/// Adds the ArchiveDate parameter and creates two archive tables whose columns mirror CDI
		/// and CDIQuery.
		/// </summary>
		public static bool Update20060715(DatabaseAccess dbAccess, string errorLogFilePath)
		{
			try
			{
				ArrayList commands = new ArrayList();
				
				if (dbAccess.GetDatabaseType() == DatabaseType.SQLServer)
				{
					// This is an INSERT rather than an UPDATE, so it adds a new ArchiveDate row
					// with the default date as its starting value.
					commands.Add(new SqlPackage("INSERT INTO Params (ParameterName, Value1) VALUES('ArchiveDate', '1/1/1900')"));
					// RecID is a plain primary key without IDENTITY, so every row put into the
					// archive must supply its own RecID.
					commands.Add(new SqlPackage("CREATE TABLE dbo.CDIArchive ([RecID] [int] NOT NULL PRIMARY KEY, [MedicalRecordNumber] [nvarchar] (20),\t[PatientFirstName] [nvarchar] (50), [PatientLastName] [nvarchar] (50), [Admitted] [smalldatetime] NULL,\t[Discharged] [smalldatetime] NULL, [Insurance] [nvarchar] (50), [Physician] [nvarchar] (50), [CDS] [nvarchar] (50), [DRGInitial] [nvarchar] (50), [Coder] [nvarchar] (50), [DRGCoder] [nvarchar] (50), [CDSReview] [smalldatetime] NULL, [DRGFinal] [nvarchar] (50), [Notes] [nvarchar] (3000), [Encounter] [nvarchar] (20), [RW_Initial] [float] NULL, [RW_Coder] [float] NULL, [RW_Final] [float] NULL, [Facility] [nvarchar] (50), [Level_Working] [int] NULL, [Level_Coder] [int] NULL, [Level_Final] [int] NULL, [FacilityRecID] [int] NULL, [InsuranceRecID] [int] NULL, [PhysicianRecID] [int] NULL, [CDSRecID] [int] NULL, [CoderRecID] [int] NULL, [ImportDate] [datetime] NULL, [BillingImportDate] [smalldatetime] NULL, [DRGPayment] [varchar] (3) , [Level_Payment] [int] NULL , [PaymentDate] [smalldatetime] NULL , [PaymentAmount] [float] NULL , [PaymentImportDate] [smalldatetime] NULL, [DRGCDS] [varchar] (3) , [Level_CDS] [int] NULL , [RW_CDS] [float] NULL , [CreateDate] [datetime] NULL, [ModifyDate] [datetime] NULL)"));
					commands.Add(new SqlPackage("CREATE TABLE dbo.CDIQueryArchive ([RecID] [int] NOT NULL PRIMARY KEY, [CDIRECID] [int] NULL, [ENCOUNTER] [nvarchar] (20), [QRYNAME] [nvarchar] (50), [CDS] [bit] NULL, [RESPONSE] [nvarchar] (15), [PHYSICIAN] [nvarchar] (50), [QRYDATE] [datetime] NULL, [QueryRecID] [int] NULL, [PhysicianRecID] [int] NULL, [ResponseDate] [datetime] NULL, [EmailDate] [datetime] NULL, [SentEmailMessage] [varchar] (2056), [CreateDate] [datetime] NULL, [ModifyDate] [datetime] NULL)"));
				}
				else
				{
					commands.Add(new SqlPackage("INSERT INTO Params (ParameterName, Value1) VALUES('ArchiveDate', '1/1/1900')"));
					// This branch uses unbracketed type names. Notes and SentEmailMessage become
					// TEXT instead of sized nvarchar or varchar columns.
					commands.Add(new SqlPackage("CREATE TABLE CDIArchive (RecID int NOT NULL PRIMARY KEY, MedicalRecordNumber nvarchar (20),\tPatientFirstName nvarchar (50), PatientLastName nvarchar (50), Admitted smalldatetime NULL,\tDischarged smalldatetime NULL, Insurance nvarchar (50), Physician nvarchar (50), CDS nvarchar (50), DRGInitial nvarchar (50), Coder nvarchar (50), DRGCoder nvarchar (50), CDSReview smalldatetime NULL, DRGFinal nvarchar (50), Notes TEXT, Encounter nvarchar (20), RW_Initial float NULL, RW_Coder float NULL, RW_Final float NULL, Facility nvarchar (50), Level_Working int NULL, Level_Coder int NULL, Level_Final int NULL, FacilityRecID int NULL, InsuranceRecID int NULL, PhysicianRecID int NULL, CDSRecID int NULL, CoderRecID int NULL, ImportDate datetime NULL, BillingImportDate smalldatetime NULL, DRGPayment varchar (3), Level_Payment int NULL , PaymentDate smalldatetime NULL , PaymentAmount float NULL , PaymentImportDate smalldatetime NULL, DRGCDS varchar (3) , Level_CDS int NULL , RW_CDS float NULL, CreateDate datetime NULL, ModifyDate datetime NULL)"));
					commands.Add(new SqlPackage("CREATE TABLE CDIQueryArchive (RecID int NOT NULL PRIMARY KEY, CDIRECID int NULL, ENCOUNTER nvarchar (20), QRYNAME nvarchar (50), CDS bit NULL, RESPONSE nvarchar (15), PHYSICIAN nvarchar (50), QRYDATE datetime NULL, QueryRecID int NULL, PhysicianRecID int NULL, ResponseDate datetime NULL, EmailDate datetime NULL, SentEmailMessage TEXT, CreateDate datetime NULL, ModifyDate datetime NULL)"));
				}
				
				commands.Add(new SqlPackage("UPDATE Params SET Value1 = '20060715' WHERE ParameterName='VELLETRA_DB_VER'"));					
				dbAccess.ExecuteSQL(commands);						

				return true;
			}
			catch (Exception ex)
			{
				ErrorLog.LogError(errorLogFilePath, "CDI Monitor Database Update", "The following error occurred while running database update 20060715:  " + ex.Message);
				return false;
			}
		}

		/// <summary>
		/// Turns on application security and moves the old Security table into the role-based
		/// tables. Each distinct combination of the four Security flags becomes one role, and each
		/// Security row becomes one user of that role.
		/// </summary>
		public static bool Update20060716(DatabaseAccess dbAccess, string errorLogFilePath)
		{
			try
			{
				ArrayList commands = new ArrayList();
				
				commands.Add(new SqlPackage("UPDATE Params SET Value1 = 'true' WHERE ParameterName = 'UseApplicationSecurityIndicator'"));
				if (dbAccess.GetDatabaseType() == DatabaseType.SQLServer)
				{
					commands.Add(new SqlPackage("SET IDENTITY_INSERT ReportCategories ON"));
				}
				// Category 1 gets a fixed RecID because the report links and role grants below
				// refer to it by number.
				commands.Add(new SqlPackage("INSERT INTO ReportCategories(RecID, [Name]) VALUES(1, 'All Reports')"));
				if (dbAccess.GetDatabaseType() == DatabaseType.SQLServer)
				{
					commands.Add(new SqlPackage("SET IDENTITY_INSERT ReportCategories OFF"));
				}
														
				// ExecuteDataSet runs immediately, while the INSERTs above are only queued. The
				// report list is therefore the one present before this step's batch executes.
				DataSet allReportsDataSet = dbAccess.ExecuteDataSet("SELECT RecID FROM Reports");
				foreach (DataRow dr in allReportsDataSet.Tables[0].Rows)
				{
					// Every existing report is linked to category 1.
					string command = "INSERT INTO ReportCategoriesToReports (ReportCategoryRecID, ReportRecID) VALUES(1, " + dr[0].ToString() + ")";
					commands.Add(new SqlPackage(command));
				}

				// Role and user RecIDs are assigned by hand starting at 1. This assumes Roles
				// holds only the placeholder row 0 and Users is empty; otherwise the inserts would
				// collide on primary keys.
				int newRoleRecID = 1;
				// newUserRecID is never reset per role, so user IDs run on across roles. For
				// example, two roles with 3 and 2 users give user IDs 1 to 5.
				int newUserRecID = 1;
				// Active facilities are read once and reused for every user below.
				DataSet activeFacilityDataSet = dbAccess.ExecuteDataSet("SELECT RecID FROM Facility WHERE Inactive = " + dbAccess.FormatBool(false));

				// Columns are read by position: 0 ReadData, 1 UpdateData, 2 DeleteData, 3
				// Administrator.
				DataSet rolesDataSet = dbAccess.ExecuteDataSet("SELECT DISTINCT ReadData, UpdateData, DeleteData, Administrator FROM Security");
				foreach (DataRow drole in rolesDataSet.Tables[0].Rows)
				{
					if (dbAccess.GetDatabaseType() == DatabaseType.SQLServer)
					{
						// Identity insert is switched on and off around each role insert, so it is
						// off again before it is switched on for Users; SQL Server allows it on
						// only one table at a time in a session.
						commands.Add(new SqlPackage("SET IDENTITY_INSERT Roles ON"));
					}
					// Each role is named from its RecID; the second flag combination becomes RecID
					// 2 with the name 'Role 2'.
					string roleCommand = "INSERT INTO Roles(RecID, [Name]) VALUES(" + newRoleRecID.ToString() + ", 'Role " + newRoleRecID.ToString() + "')";
					commands.Add(new SqlPackage(roleCommand));
					if (dbAccess.GetDatabaseType() == DatabaseType.SQLServer)
					{
						commands.Add(new SqlPackage("SET IDENTITY_INSERT Roles OFF"));
					}

					// A Boolean value converts to the string "True" or "False". The Administrator
					// flag grants permissions 1 and 3.
					if (drole[3].ToString() == "True")
					{
						commands.Add(new SqlPackage("INSERT INTO RolesToSystemPermissions (RoleRecID, SystemPermissionRecID) VALUES(" + newRoleRecID.ToString() + ", 1)"));
						commands.Add(new SqlPackage("INSERT INTO RolesToSystemPermissions (RoleRecID, SystemPermissionRecID) VALUES(" + newRoleRecID.ToString() + ", 3)"));
					}

					// The ReadData flag grants permission 2 and category 1, so the role can see
					// every linked report.
					if (drole[0].ToString() == "True")
					{
						commands.Add(new SqlPackage("INSERT INTO RolesToSystemPermissions (RoleRecID, SystemPermissionRecID) VALUES(" + newRoleRecID.ToString() + ", 2)"));
						commands.Add(new SqlPackage("INSERT INTO RolesToReportCategories (RoleRecID, ReportCategoryRecID) VALUES(" + newRoleRecID.ToString() + ", 1)"));
					}

					// Either UpdateData or DeleteData grants permissions 4 through 8. For example,
					// flags true, false, true, false give the role permissions 2, 4, 5, 6, 7 and 8
					// plus category 1.
					if (drole[1].ToString() == "True" || drole[2].ToString() == "True")
					{
						commands.Add(new SqlPackage("INSERT INTO RolesToSystemPermissions (RoleRecID, SystemPermissionRecID) VALUES(" + newRoleRecID.ToString() + ", 4)"));
						commands.Add(new SqlPackage("INSERT INTO RolesToSystemPermissions (RoleRecID, SystemPermissionRecID) VALUES(" + newRoleRecID.ToString() + ", 5)"));
						commands.Add(new SqlPackage("INSERT INTO RolesToSystemPermissions (RoleRecID, SystemPermissionRecID) VALUES(" + newRoleRecID.ToString() + ", 6)"));
						commands.Add(new SqlPackage("INSERT INTO RolesToSystemPermissions (RoleRecID, SystemPermissionRecID) VALUES(" + newRoleRecID.ToString() + ", 7)"));
						commands.Add(new SqlPackage("INSERT INTO RolesToSystemPermissions (RoleRecID, SystemPermissionRecID) VALUES(" + newRoleRecID.ToString() + ", 8)"));
					}

					// Selects the Security rows whose four flags exactly match this combination.
					// Each flag string is passed through FormatBool to suit the current database
					// type.
					string usernameCommand = "SELECT UserName, Password, PasswordExpirationDate, MustChangePasswordIndicator FROM Security WHERE ReadData = " + dbAccess.FormatBool(drole[0].ToString()) + " AND UpdateData = " + dbAccess.FormatBool(drole[1].ToString()) + " AND DeleteData = " + dbAccess.FormatBool(drole[2].ToString()) + " AND Administrator = " + dbAccess.FormatBool(drole[3].ToString());
					DataSet usernameDataSet = dbAccess.ExecuteDataSet(usernameCommand);

					if (dbAccess.GetDatabaseType() == DatabaseType.SQLServer)
					{
						commands.Add(new SqlPackage("SET IDENTITY_INSERT Users ON"));
					}
					foreach (DataRow dr in usernameDataSet.Tables[0].Rows)
					{
						// Single quotes in the user name and password are doubled so they stay
						// inside the SQL string literals. An empty expiration date is replaced by
						// the default date before Convert.ToDateTime, which would otherwise throw
						// on an empty string.
						string userCommand = "INSERT INTO Users(RecID, UserName, [Password], RoleRecID, PasswordExpirationDate, MustChangePasswordIndicator) VALUES(" + newUserRecID.ToString() + ", '" + dr[0].ToString().Replace("'", "''") + "', '" + dr[1].ToString().Replace("'", "''") + "', " + newRoleRecID.ToString() + ", " + dbAccess.FormatDate(Convert.ToDateTime((dr[2].ToString() == "" ? "1/1/1900" : dr[2].ToString()))) + ", " + dbAccess.FormatBool(dr[3].ToString()) + ")";
						commands.Add(new SqlPackage(userCommand));

						// Each user is linked to every active facility, so 5 users and 4 active
						// facilities produce 20 UsersToFacilities rows.
						foreach (DataRow factrow in activeFacilityDataSet.Tables[0].Rows)
						{
							string factCommand = "INSERT INTO UsersToFacilities(UserRecID, FacilityRecID) VALUES(" + newUserRecID.ToString() + ", " + factrow[0].ToString() + ")";
							commands.Add(new SqlPackage(factCommand));
						}
						
						newUserRecID += 1;
					}
					if (dbAccess.GetDatabaseType() == DatabaseType.SQLServer)
					{
						commands.Add(new SqlPackage("SET IDENTITY_INSERT Users OFF"));
					}

					newRoleRecID += 1;
				}

				commands.Add(new SqlPackage("UPDATE Params SET Value1 = '20060716' WHERE ParameterName='VELLETRA_DB_VER'"));	
				dbAccess.ExecuteSQL(commands);	
				
				return true;
			}
			catch (Exception ex)
			{
				ErrorLog.LogError(errorLogFilePath, "CDI Monitor Database Update", "The following error occurred while running database update 20060716:  " + ex.Message);
				return false;
			}
		}

		/// <summary>
		/// Renames stored query responses in CDIQuery, turning 'Yes' into 'Agree' and 'No' into
		/// 'Disagree'. Other values are left as they are, and running it again changes nothing
		/// further.
		/// </summary>
		public static bool Update20060717(DatabaseAccess dbAccess, string errorLogFilePath)
		{
			try
			{
				ArrayList commands = new ArrayList();
				
				commands.Add(new SqlPackage("UPDATE CDIQuery SET Response = 'Agree' WHERE Response = 'Yes'"));
				commands.Add(new SqlPackage("UPDATE CDIQuery SET Response = 'Disagree' WHERE Response = 'No'"));
				commands.Add(new SqlPackage("UPDATE Params SET Value1 = '20060717' WHERE ParameterName='VELLETRA_DB_VER'"));					
				dbAccess.ExecuteSQL(commands);						

				return true;
			}
			catch (Exception ex)
			{
				ErrorLog.LogError(errorLogFilePath, "CDI Monitor Database Update", "The following error occurred while running database update 20060717:  " + ex.Message);
				return false;
			}
		}

		public static bool Update20060718(DatabaseAccess dbAccess, string errorLogFilePath)
		{
			try
			{
				ArrayList commands = new ArrayList();
				
				if (dbAccess.GetDatabaseType() == DatabaseType.SQLServer)
				{
					// Because the new column is NOT NULL with a default, existing CDI rows receive
					// the default date.
					commands.Add(new SqlPackage("ALTER TABLE dbo.CDI ADD CoderReviewDate DATETIME NOT NULL DEFAULT '1/1/1900'"));
					// Existing query rows get 0 for both new IDs.
					commands.Add(new SqlPackage("ALTER TABLE dbo.CDIQuery ADD CDSRecID INT NOT NULL DEFAULT 0, CoderRecID INT NOT NULL DEFAULT 0"));
					commands.Add(new SqlPackage("CREATE TABLE dbo.FollowUpReviews (RecID INT NOT NULL PRIMARY KEY IDENTITY(1, 1), CDIRecID INT NOT NULL DEFAULT 0, ReviewDate DATETIME NOT NULL DEFAULT '1/1/1900', CDSRecID INT NOT NULL DEFAULT 0, CoderRecID INT NOT NULL DEFAULT 0)"));

					commands.Add(new SqlPackage("ALTER TABLE dbo.CDIArchive ADD CoderReviewDate DATETIME NOT NULL DEFAULT '1/1/1900'"));
					commands.Add(new SqlPackage("ALTER TABLE dbo.CDIQueryArchive ADD CDSRecID INT NOT NULL DEFAULT 0, CoderRecID INT NOT NULL DEFAULT 0"));
					// The archive copy of FollowUpReviews has no IDENTITY on RecID, so archived
					// rows keep the RecID they are given.
					commands.Add(new SqlPackage("CREATE TABLE dbo.FollowUpReviewsArchive (RecID INT NOT NULL PRIMARY KEY, CDIRecID INT NOT NULL DEFAULT 0, ReviewDate DATETIME NOT NULL DEFAULT '1/1/1900', CDSRecID INT NOT NULL DEFAULT 0, CoderRecID INT NOT NULL DEFAULT 0)"));
				}
				else
				{
					// This branch writes the default date as a #-delimited literal rather than a
					// quoted string.
					commands.Add(new SqlPackage("ALTER TABLE CDI ADD CoderReviewDate DATETIME NOT NULL DEFAULT #1/1/1900#"));
					commands.Add(new SqlPackage("ALTER TABLE CDIQuery ADD CDSRecID INT NOT NULL DEFAULT 0, CoderRecID INT NOT NULL DEFAULT 0"));
					// Here IDENTITY comes before PRIMARY KEY, the reverse of the SQLServer branch;
					// both give an auto-numbered key.
					commands.Add(new SqlPackage("CREATE TABLE FollowUpReviews (RecID INT NOT NULL IDENTITY(1, 1) PRIMARY KEY, CDIRecID INT NOT NULL DEFAULT 0, ReviewDate DATETIME NOT NULL DEFAULT #1/1/1900#, CDSRecID INT NOT NULL DEFAULT 0, CoderRecID INT NOT NULL DEFAULT 0)"));

					commands.Add(new SqlPackage("ALTER TABLE CDIArchive ADD CoderReviewDate DATETIME NOT NULL DEFAULT #1/1/1900#"));
					commands.Add(new SqlPackage("ALTER TABLE CDIQueryArchive ADD CDSRecID INT NOT NULL DEFAULT 0, CoderRecID INT NOT NULL DEFAULT 0"));
					commands.Add(new SqlPackage("CREATE TABLE FollowUpReviewsArchive (RecID INT NOT NULL PRIMARY KEY, CDIRecID INT NOT NULL DEFAULT 0, ReviewDate DATETIME NOT NULL DEFAULT #1/1/1900#, CDSRecID INT NOT NULL DEFAULT 0, CoderRecID INT NOT NULL DEFAULT 0)"));
				}
	
				// The backfill runs after either branch and only on CDI, so archive rows keep the
				// default. This first pass copies CDSReview into CoderReviewDate wherever a coder
				// is assigned.
				commands.Add(new SqlPackage("UPDATE CDI SET CoderReviewDate = CDSReview WHERE CDSReview IS NOT NULL AND CoderRecID > 0"));
				// Rows whose CDSReview still holds the default date fall back to Admitted when a
				// CDS is assigned. These statements must follow the first pass. For example, a row
				// with a default CDSReview and CoderRecID 5 first gets the default date, and the
				// next statement overwrites it with Admitted.
				commands.Add(new SqlPackage("UPDATE CDI SET CoderReviewDate = Admitted WHERE CDSReview = " + dbAccess.FormatDate(new DateTime(1900, 1, 1)) + " and CDSRecID > 0"));
				// Applies the same Admitted fallback to rows that have a coder assigned.
				commands.Add(new SqlPackage("UPDATE CDI SET CoderReviewDate = Admitted WHERE CDSReview = " + dbAccess.FormatDate(new DateTime(1900, 1, 1)) + " and CoderRecID > 0"));

				// The version stamp follows the backfill so it is the last statement sent.
				commands.Add(new SqlPackage("UPDATE Params SET Value1 = '20060718' WHERE ParameterName='VELLETRA_DB_VER'"));					
				dbAccess.ExecuteSQL(commands);	
				
				return true;
			}
			catch (Exception ex)
			{
				ErrorLog.LogError(errorLogFilePath, "CDI Monitor Database Update", "The following error occurred while running database update 20060718:  " + ex.Message);
				return false;
			}
		}
	}
}
