-- The HL7 interface database that CDIClient's HL7 import (002 HL7Import.cs) reads at start when
-- VELLETRA_HL7ImportEnabled is True: the table and columns HL7Import uses (SQLite, for the
-- System.Data.OleDb stand-in in stubs/OleDb). Apply with:  sqlite3 hl7.db < 004_DatabaseUpdate/hl7schema.sql
-- and set Params VELLETRA_HL7ImportConnectionString to  Provider=SQLOLEDB;Data Source=hl7.db
-- A row waits while ArchiveDate is NULL (or not after 1900-01-01); the import stamps it when done.
-- Facility, Insurance and Physician hold the ids matched to Facility.ClientID, Insurance.ClientID and
-- Physician.ID of the CDI Monitor database; dates are stored as 'yyyy-MM-dd HH:mm:ss'.

CREATE TABLE CDI_Import (RecID INTEGER PRIMARY KEY AUTOINCREMENT, MedicalRecordNumber nvarchar(20) COLLATE NOCASE, Encounter nvarchar(20) COLLATE NOCASE,
	Admitted datetime, PatientName nvarchar(50) COLLATE NOCASE, Facility nvarchar(50) COLLATE NOCASE, Insurance nvarchar(50) COLLATE NOCASE,
	Physician nvarchar(50) COLLATE NOCASE, ArchiveDate datetime);
