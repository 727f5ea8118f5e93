-- The CDI Monitor database as the first upgrade step of DatabaseUpdate.exe expects it (SQLite, for the
-- System.Data.OleDb stand-in in stubs/OleDb). Apply with:  sqlite3 cdi.db < 004_DatabaseUpdate/schema.sql
-- then bring it to the newest version with DatabaseUpdate.exe. Every other table and column is made by
-- the upgrade steps, which fail on a column that already exists, so only the starting set stands here.
-- RecID identity columns are INTEGER PRIMARY KEY AUTOINCREMENT; text compares without case
-- (COLLATE NOCASE), as under SQL Server's default collation; dates are stored as 'yyyy-MM-dd HH:mm:ss'.

CREATE TABLE Params (ParameterName varchar(50) COLLATE NOCASE, Value1 varchar(255) COLLATE NOCASE, Value2 varchar(255) COLLATE NOCASE);
CREATE TABLE Facility (RecID INTEGER PRIMARY KEY AUTOINCREMENT, Name varchar(50) COLLATE NOCASE);
CREATE TABLE Insurance (RecID INTEGER PRIMARY KEY AUTOINCREMENT, Name varchar(50) COLLATE NOCASE);
CREATE TABLE Specialty (RecID INTEGER PRIMARY KEY AUTOINCREMENT, Name varchar(50) COLLATE NOCASE);
CREATE TABLE Query (RecID INTEGER PRIMARY KEY AUTOINCREMENT, Name varchar(50) COLLATE NOCASE);
CREATE TABLE Physician (RecID INTEGER PRIMARY KEY AUTOINCREMENT, FirstName varchar(50) COLLATE NOCASE, LastName varchar(50) COLLATE NOCASE, Specialty varchar(50) COLLATE NOCASE, Inactive bit);
CREATE TABLE CDS (RecID INTEGER PRIMARY KEY AUTOINCREMENT, FirstName varchar(50) COLLATE NOCASE, LastName varchar(50) COLLATE NOCASE, Facility varchar(50) COLLATE NOCASE, Inactive bit NOT NULL DEFAULT 0);
CREATE TABLE Coder (RecID INTEGER PRIMARY KEY AUTOINCREMENT, FirstName varchar(50) COLLATE NOCASE, LastName varchar(50) COLLATE NOCASE, Facility varchar(50) COLLATE NOCASE, Inactive bit NOT NULL DEFAULT 0);
-- RecID becomes an identity column in step 20040227.
CREATE TABLE Security (RecID int, UserName nvarchar(50) COLLATE NOCASE, Password nvarchar(50) COLLATE NOCASE, ReadData bit, UpdateData bit, DeleteData bit, Administrator bit);
CREATE TABLE CDI (RecID INTEGER PRIMARY KEY AUTOINCREMENT, MedicalRecordNumber nvarchar(20) COLLATE NOCASE, PatientFirstName nvarchar(50) COLLATE NOCASE, PatientLastName nvarchar(50) COLLATE NOCASE,
	Admitted smalldatetime, Discharged smalldatetime, Insurance nvarchar(50) COLLATE NOCASE, Physician nvarchar(50) COLLATE NOCASE, CDS nvarchar(50) COLLATE NOCASE, Coder nvarchar(50) COLLATE NOCASE,
	Facility nvarchar(50) COLLATE NOCASE, DRGInitial nvarchar(50) COLLATE NOCASE, DRGCoder nvarchar(50) COLLATE NOCASE, DRGFinal nvarchar(50) COLLATE NOCASE, CDSReview smalldatetime,
	Notes nvarchar(3000) COLLATE NOCASE, Encounter nvarchar(20) COLLATE NOCASE, RW_Initial float, RW_Coder float, RW_Final float);
CREATE TABLE CDIQuery (RecID INTEGER PRIMARY KEY AUTOINCREMENT, CDIRECID int, ENCOUNTER nvarchar(20) COLLATE NOCASE, QRYNAME nvarchar(50) COLLATE NOCASE, CDS bit,
	RESPONSE nvarchar(15) COLLATE NOCASE, PHYSICIAN nvarchar(50) COLLATE NOCASE, QRYDATE datetime);
CREATE TABLE Weight (RecID INTEGER PRIMARY KEY AUTOINCREMENT, EffectiveDate datetime, EndDate datetime, Version varchar(20) COLLATE NOCASE, DRG varchar(3) COLLATE NOCASE,
	MDC varchar(5) COLLATE NOCASE, Medical bit, Surgical bit, Description varchar(100) COLLATE NOCASE, RW float);
CREATE TABLE Weights_CMI (RecID INTEGER PRIMARY KEY AUTOINCREMENT, DRG varchar(3) COLLATE NOCASE, Payer_Group int, Cases float, Avg_Charge float, Weight float,
	Version varchar(20) COLLATE NOCASE, Effective_Date datetime);

-- Unique keys that step 20061102 drops and re-creates per facility.
CREATE UNIQUE INDEX IX_CDI_1 ON CDI (Encounter);
CREATE UNIQUE INDEX IX_CDS ON CDS (LastName);
CREATE UNIQUE INDEX IX_Coder ON Coder (LastName);
CREATE UNIQUE INDEX IX_Insurance ON Insurance (Name);
CREATE UNIQUE INDEX IX_Physician ON Physician (LastName);

-- The DRG system in use (CMS, APR, CMI or AP) and the base rate the steps copy into BaseRate.
-- VELLETRA_DB_VER is added by DatabaseUpdate itself; VELLETRA_ClientID (encrypted) by CDIClient's
-- first start (frmClientID).
INSERT INTO Params (ParameterName, Value1, Value2) VALUES ('VELLETRA_DRG_Type', 'CMS', '');
INSERT INTO Params (ParameterName, Value1, Value2) VALUES ('VELLETRA_Base_Rate', '0', '');
