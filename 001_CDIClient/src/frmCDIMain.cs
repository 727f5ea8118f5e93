/*
 * Runs the main MDI window. Its Load handler walks a startup chain (ini connection string, client
 * ID, database update, Parameters, version check, login, menus, imports) and ends the application
 * when a required step fails. The dbAccess, parameters, cdiMonitorUser and reportFolders fields
 * filled there are shared by later handlers and child forms. ShowForm keeps one data-entry child
 * open, SetMode enables toolbar buttons by mode and role, and toolbar commands go to that child as
 * a frmBase. A timer compares a static LastActiveTime, stamped by control click and key handlers,
 * with the idle threshold and forces a new login.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Microsoft.Win32;
using CDIMonitorReporting;
namespace CDIClient
{
    /// <summary>
    /// CDIMain frmCDIMain
    /// </summary>
    public partial class frmCDIMain : System.Windows.Forms.Form
    {
        //A lot of the properties "should" be defined in the designer file.  But in an effort to reduce the number of files being edited at any given time
        //I've moved the properties to this file.
        #region Properties
        public static System.Collections.ArrayList ChildForms = new System.Collections.ArrayList();
        /// <summary>
        /// Holds the window's editing state, which is Blank from construction until SetMode changes
        /// it. EditModeIndicator, ShowForm and the Cancel, Close and setup handlers read it to
        /// decide whether to warn about unsaved changes. Only Edit triggers that warning.
        /// </summary>
        public FormMode CurrentFormMode = FormMode.Blank;
        /// <summary>
        /// Holds the folder the executable started from, always ending in a backslash. File names
        /// such as the ini file, DatabaseUpdate.exe or Excel.exe are appended to it directly, with
        /// no separator added.
        /// </summary>
        public string applicationPath;
        /// <summary>
        /// Full path of CDIError.log inside applicationPath. Every LogError call and most child
        /// form constructors receive it, so it has to be set before anything else runs.
        /// </summary>
        private string errorLogPath;

        /// <summary>
        /// Holds the decrypted connection string from the startup prompt loop. Of the code here,
        /// only the HL7 import receives this field; dbAccess is built from a fresh
        /// GetConnectionString call instead.
        /// </summary>
        private string connectionString;
        /// <summary>
        /// A single data access object shared by this window and every child form and dialog it
        /// creates. Several steps call CloseConnection on it after use, so a caller cannot assume
        /// the connection is still open.
        /// </summary>
        private VELLETRA.Data.DatabaseAccess dbAccess;
        /// <summary>
        /// System settings loaded once during startup, after any database update has run. Their
        /// flags decide which menus show, whether imports and auto logout run, and how many days
        /// pass before queries age.
        /// </summary>
        private VELLETRA.CDIMonitorObjects.Parameters parameters;
        /// <summary>
        /// The logged-in user, which stays null until the login dialog succeeds. Handlers that can
        /// run before login, such as SetConnectionString and UpdateDatabase, log "User Not Defined"
        /// instead of a user name.
        /// </summary>
        public VELLETRA.CDIMonitorObjects.CDIMonitorUser cdiMonitorUser;
        /// <summary>
        /// Folder tree loaded by LoadReportCategoriesAndMenus. ReportMenuItem_Click and
        /// PrintEncounter search it to find a report by folder name and report name. It stays
        /// unassigned when the role's report ID list is empty, because that method returns before
        /// loading it.
        /// </summary>
        private System.Collections.ArrayList reportFolders;

        /// <summary>
        /// Created only in InitializeAutoLogout, and only when automatic logoff applies.
        /// StartAutoLogoff, StopAutoLogoff and the tick handler all use it directly.
        /// </summary>
        private System.Windows.Forms.Timer logoutTimer;

        /// <summary>
        /// Inactivity threshold in minutes. It sets the timer interval (minutes times 60000 ms) and
        /// is also the idle span compared in the tick handler. The default of 10 is replaced by
        /// Parameters.InactivityThresholdTime when auto logout starts.
        /// </summary>
        private int autoLogoutMinutes = 10;
        /// <summary>
        /// Static so that the static Autologout_Click and Autologout_KeyDown handlers can stamp it
        /// from any control. logoutTimer_Tick subtracts it from the current time to measure
        /// idleness.
        /// </summary>
        public static DateTime LastActiveTime;

        #endregion
        /// <summary>
        /// Builds the designer controls, then sets the two paths, then purges the error log. The
        /// order matters: errorLogPath stays unset until SetApplicationAndErrorFilePaths runs, so
        /// purging first would pass PurgeErrorLog an unset path. All database work waits for the
        /// Load event.
        /// </summary>
        public frmCDIMain()
        {
            InitializeComponent();
            
            //Create a path for application assets and an error log.
           SetApplicationAndErrorFilePaths();  
            
            //purge the error log
            VELLETRA.ErrorLog.PurgeErrorLog(errorLogPath);
        }

        //--------------------------------------------------------------------------
		//	CDIMain_Load()								
		//--------------------------------------------------------------------------
		private void CDIMain_Load(System.Object sender, System.EventArgs e)
		{
			// The splash dialog is modal and receives the error log path and this window. A Cancel
			// result ends startup before the ini file or the database is touched.
			frmSplash splash = new frmSplash(errorLogPath, this);
            splash.ShowDialog();

            if (splash.DialogResult == System.Windows.Forms.DialogResult.Cancel)
            {
                // Application.Exit only asks the message loop to end. The return that follows is
                // what stops the remaining startup steps in this handler, and every failure branch
                // below uses the same pair.
                Application.Exit();
                return;
            }
			
            //Get the connection string from the .ini file
			try
			{
                // GetConnectionString yields an empty string when the ini file is absent, empty or
                // unreadable, because it swallows its own exceptions. The loop then asks for a new
                // string and stores it encrypted. It repeats until a non-empty value comes back,
                // so startup never continues with an empty connection string.
                connectionString = GetConnectionString();
              while (connectionString == "")
              {
                connectionString = GetNewConnectionString();
                SetConnectionString(connectionString);
              }
                
			}  //end try
			catch (Exception ex)
			{
				VELLETRA.ErrorLog.LogError(errorLogPath, "CDI Monitor", "The following error occurred while getting the connectionstring: " + ex.Message, "User Not Established - Initializing Data Connection");
				//message box that indicates well there was an error.
				MessageBox.Show("An error occurred opening the CDI Monitor.  Please contact VELNOMEX technical support to resolve the issue.",
					"CDI Monitor Error", MessageBoxButtons.OK,MessageBoxIcon.Stop);
                Application.Exit();
				return;
			} //end catch

            //Create a data access object
            try
            {
                // The data access object is built from a second read of the ini file through
                // GetConnectionString, not from the connectionString field. A constructor failure
                // here is reported as a likely wrong connection and ends the application.
                dbAccess = new VELLETRA.Data.DatabaseAccess(GetConnectionString());
            }
            catch (Exception ex)
            {
                VELLETRA.ErrorLog.LogError(errorLogPath, "CDI Monitor", "The following error occurred while creating the dbAccess object: " + ex.Message, "User Not Established - Initializing Data Connection");
                //message box that indicates well there was an error.
                MessageBox.Show("An error occurred opening the CDI Monitor.  The database connection is likely incorrect.  Please contact VELNOMEX technical support to resolve the issue.",
                    "CDI Monitor Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                Application.Exit();
                return;
            } //end catch
            //Initialize the static connection string in all of the business objects.
            VELLETRA.CDIMonitorObjects.Activity.ConnectionString = dbAccess.ConnectionString;

            //Check to see if a ClientID Value exists
            try
            {
                // The stored client ID counts as present only when the trimmed Value1 is
                // non-empty. A blank or whitespace-only value therefore leads to the same prompt
                // as a missing row.
                if (dbAccess.ExecuteScalar("SELECT Value1 FROM Params WHERE ParameterName = 'VELLETRA_ClientID'").Trim() == "")
                {
                    //if it does not exist, create one.  Client ID should be created in the Params table the first time the monitor is run.
                    frmClientID clientForm = new frmClientID();
                    // The client ID dialog opens centered and modal, and startup waits for it
                    // before reading the entered value.
                    clientForm.StartPosition = FormStartPosition.CenterScreen;

                    clientForm.ShowDialog();

                    // The dialog exposes the entered value as an int. Zero is treated as an
                    // invalid entry and ends the application; any other value is encrypted and
                    // saved.
                    int clientId = clientForm.clientID;
                    //Save the client ID to the Params Table
                    if (clientId != 0)
                    {
                        VELLETRA.Security.Cryptography.Encryptor Encryper = new VELLETRA.Security.Cryptography.Encryptor();
                        // The existing row is deleted before the insert, so at most one client ID
                        // row remains. The encrypted text has each single quote doubled so it can
                        // sit inside the quoted SQL literal. The insert goes through
                        // ExecuteScalar, and its result is ignored.
                        dbAccess.ExecuteNonQuery("DELETE FROM Params WHERE ParameterName = 'VELLETRA_ClientID'");
                        dbAccess.ExecuteScalar("INSERT INTO Params (ParameterName, Value1) VALUES ('VELLETRA_ClientID', '" + Encryper.Encrypt(clientId.ToString()).Replace("'", "''") + "')");
                    }
                    else
                    {
                        MessageBox.Show("Invalid Client ID entered.  Application will now exit.");
                        Application.Exit();
                        return;
                    }
                }
            } //end try
            catch (Exception ex)
            {
                VELLETRA.ErrorLog.LogError(errorLogPath, "CDI Monitor", "The following error occurred while checking for a client id: " + ex.Message, "User Not Established - Checking Client ID");
                //message box that indicates well there was an error.
                MessageBox.Show("An error occurred opening the CDI Monitor.  Please contact VELNOMEX technical support to resolve the issue.",
                    "CDI Monitor Error", MessageBoxButtons.OK,MessageBoxIcon.Stop);
                Application.Exit();
                return;
            } //end catch
            
            //Update the database if necessary
            try
            {
                // UpdateDatabase launches the external utility only when the configured compatible
                // version differs from the database version. It throws when the utility writes
                // anything to standard output, and that exception lands here and ends startup.
                UpdateDatabase();
            } //end try
            catch (Exception ex)
            {
                VELLETRA.ErrorLog.LogError(errorLogPath, "CDI Monitor", "The following error occurred while attempting to run the databaseupdate.exe utility." + ex.Message, "User Not Established - Updating Database");
                //message box that indicates well there was an error.
                MessageBox.Show("An error occurred updating the CDI Monitor database. Please contact VELNOMEX technical support to resolve the issue.",
                    "CDI Monitor Error", MessageBoxButtons.OK,MessageBoxIcon.Stop);
                Application.Exit();
                return;
            } //end catch

            //Get the parameters
            try
            {
                // The connection is closed before Parameters loads its values through the same
                // data access object. A constructor failure is fatal because nearly every later
                // step reads these settings.
                dbAccess.CloseConnection();
                parameters = new VELLETRA.CDIMonitorObjects.Parameters(dbAccess, "System Startup");
            } //end try
            catch (Exception ex)
            {
                VELLETRA.ErrorLog.LogError(errorLogPath, "CDI Monitor", "The following error occurred while creating the Parameters object: " + ex.Message, "User Not Established - Loading Parameters");
                //message box that indicates well there was an error.
                MessageBox.Show("An error occurred opening the CDI Monitor.  Please contact VELNOMEX technical support to resolve the issue.",
                    "CDI Monitor Error", MessageBoxButtons.OK,MessageBoxIcon.Stop);
                Application.Exit();
                return;
            } //end catch

            //Check the version number of the database - if it is out of date, notify the user and exit the application
            if (System.Configuration.ConfigurationSettings.AppSettings["CompatableDatabaseVersionNumber"] != parameters.DatabaseVersion.ToString())
            {
                // After any update, the compatible version string in the application config must
                // equal DatabaseVersion.ToString() exactly. The comparison is plain string
                // equality, so the config value must be written in the same textual form the
                // version produces.
                VELLETRA.ErrorLog.LogError(errorLogPath, "CDI Monitor", "The user attempted to start the system and the compatable version located in cdiclient.exe.config does not match the database version in the params table.", "User Not Established - Rechecking db version");
                //message box that indicates well there was an error.
                MessageBox.Show("This version of CDI Monitor is not compatable with the CDI Monitor database.  Please contact your system administrator or VELLETRA for an update.",
                    "CDI Monitor Error", MessageBoxButtons.OK,MessageBoxIcon.Stop);
                Application.Exit();
                return;
            } //end if

            dbAccess.CloseConnection();
            
            //Show the login form
            //Create the frmLogin object with the cdiMonitorUser property.
            try
            {
                // A fresh user object goes to the login dialog together with the settings and data
                // access. After an OK result, the code reads UserName and Role from this same
                // object. Any other result ends the application.
                cdiMonitorUser = new VELLETRA.CDIMonitorObjects.CDIMonitorUser(dbAccess);

                frmLogin loginForm = new frmLogin(cdiMonitorUser, errorLogPath, parameters, dbAccess);
                
                loginForm.ShowDialog();
                
                if (loginForm.DialogResult != DialogResult.OK)
                {
                    Application.Exit();
                    return;
                }

                //If we made it here then we were able to log in so log it.
                //Initialize the application logging system.
                VELLETRA.CDIMonitorObjects.Activity.Initialize(cdiMonitorUser.UserName, parameters.DatabaseVersion, dbAccess.GetDatabaseType(), parameters);

                //Log logins.
                VELLETRA.CDIMonitorObjects.Activity.LogSecurityActivity(VELLETRA.CDIMonitorObjects.Activity.ActivityType.Security.ApplicationStart);

            } //end try
            catch (Exception ex)
            {
                VELLETRA.ErrorLog.LogError(errorLogPath, "CDI Monitor", "The following error occurred while trying to log in the user:" + ex.Message, "User Not Established - Loading User Object");
                //message box that indicates well there was an error.
                MessageBox.Show("And error has occurred while checking user security.  Please contact VELNOMEX technical support to resolve the issue.",
                    "CDI Monitor Error", MessageBoxButtons.OK,MessageBoxIcon.Stop);
                Application.Exit();
                return;
            } //end catch

            //Hide menus based on user role.
            try
            {
                // Menu hiding has to follow the login because it reads the role of the user just
                // loaded. Any exception here is fatal, while the report menu step below only warns
                // and lets the session continue without reports.
                SetMenuOptions();
            } //end try
            catch (Exception ex)
            {
                VELLETRA.ErrorLog.LogError(errorLogPath, "CDI Monitor", "The following error occured while setting navigation menus: " + ex.Message, cdiMonitorUser.UserName);
                //message box that indicates well there was an error.
                MessageBox.Show("An error occured creating the menus.  Please contact VELNOMEX to resolve the issue.", "CDI Monitor Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                Application.Exit();
                return;
            } //end catch

            //Add the report folders and reports to the report menu.
            try
            {
                // A failure here is logged and shown but, unlike the steps above, does not end the
                // application. The report menus simply stay incomplete for the session.
                LoadReportCategoriesAndMenus();
            } //end try
            catch (Exception ex)
            {
                VELLETRA.ErrorLog.LogError(errorLogPath, "CDI Monitor", "The following error occured while loading the report menus: " + ex.Message, cdiMonitorUser.UserName);
                //message box that indicates well there was an error.
                MessageBox.Show("An error occured creating the report menu.  The system will continue to function but will not run reports.  Please contact VELNOMEX to resolve the issue.", "CDI Monitor Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            } //end catch

            //Hide the drg navigator menu option if desired.
            SetNavigatorMenuItemAndRegistryKey();

            //Set mode to cancel with blank form.
            SetMode(FormMode.Blank, FormType.NoForm);

            //Auto Import the data if desired.
            ProcessAutoImport();

            //Import HL7 data if desired.
            ProcessHL7Import();

            //Initialize Auto Logoff
            InitializeAutoLogout();

            //Truncate the activity and security logs if they are too big.
            VELLETRA.CDIMonitorObjects.Activity.TruncateActivityLog();
            VELLETRA.CDIMonitorObjects.Activity.TruncateSecurityLog();

            //remove a temporary file created to get around a crystal limitation
            DeleteExcelApplication();

            //Update awaiting queries with no response
            try
            {
                // Queries still awaiting a response are aged using QueryNoResponseDays from the
                // parameters. A failure only warns, and the rest of startup continues.
                VELLETRA.CDIMonitorObjects.CDIQueries.UpdateAwaitingQueries(dbAccess, parameters.QueryNoResponseDays);
            }
            catch (Exception ex)
            {
                VELLETRA.ErrorLog.LogError(errorLogPath, "CDI Monitor", "The following error occured while updating awaiting queries in frmMain line 539: " + ex.Message, cdiMonitorUser.UserName);
                //message box that indicates well there was an error.
                MessageBox.Show("An error occured updating the aged awaiting queries.  The system will continue to function but may not accurately display query status or report on query status.  Please contact VELNOMEX to resolve the issue.", "CDI Monitor Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }

            //Update awaiting quality queries with expirations
            try
            {
                // Quality queries follow the same pattern, driven by
                // QualityMeasureQueryExpirationDays. A failure is logged and shown, and startup
                // still completes.
                VELLETRA.CDIMonitorObjects.QualityQueries.UpdateAwaitingQualityQueries(dbAccess, parameters.QualityMeasureQueryExpirationDays);
            }
            catch (Exception ex)
            {
                VELLETRA.ErrorLog.LogError(errorLogPath, "CDI Monitor", "The following error occured while updating awaiting quality queries in frmMain line 539: " + ex.Message, cdiMonitorUser.UserName);
                //message box that indicates well there was an error.
                MessageBox.Show("An error occured updating the aged awaiting quality queries.  The system will continue to function but may not accurately display query status or report on query status.  Please contact VELNOMEX to resolve the issue.", "CDI Monitor Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }

			// Closes the shared connection at the end of startup, so the first handler that uses
			// dbAccess afterwards starts from a closed connection.
			dbAccess.CloseConnection();
		} // end method

        //--------------------------------------------------------------------------
        //	DeleteExcelApplication()								
        //--------------------------------------------------------------------------
        private void DeleteExcelApplication()
        {
            //remove a temporary file created to get around a crystal limitation
            try
            {
                // Deletes Excel.exe from the application folder when it exists. Any exception, for
                // example from a file in use, is swallowed so startup carries on.
                if (File.Exists(applicationPath + "Excel.exe"))
                {
                    File.Delete(applicationPath + "Excel.exe");
                }
            }
            catch (Exception)
            {

            }
        }

        //--------------------------------------------------------------------------
        //	SetApplicationAndErrorFilePaths()								
        //--------------------------------------------------------------------------
        private void SetApplicationAndErrorFilePaths()
        {
            // Application.StartupPath has no trailing separator, so one is added here. Everything
            // else in this class builds file paths by plain concatenation onto applicationPath.
            applicationPath = Application.StartupPath + "\\";
            errorLogPath = applicationPath + "CDIError.log";
        } // end method
        
        //--------------------------------------------------------------------------
		//	GetConnectionString()								
		//--------------------------------------------------------------------------
		public string GetConnectionString()
		{
			// Starts empty so that every failure path returns "": a missing file, an empty file,
			// or any exception while reading or decrypting, since the catch discards the error.
			// CDIMain_Load treats "" as a request for a new connection string.
			string connectionString = "";
			try
			{
                //read the connection string from the .ini files
                if (File.Exists(applicationPath + "VELLETRA_CDI.INI"))
                {

                    StreamReader iniFile = new StreamReader(applicationPath + "VELLETRA_CDI.INI");
                    // Reads the whole file as one encrypted block and decrypts it in a single
                    // call. Decryption is skipped for an empty file, so that case also yields "".
                    connectionString = iniFile.ReadToEnd();
                    iniFile.Close();
                    if (connectionString != "")
                    {
                        VELLETRA.Security.Cryptography.Decryptor decryper = new VELLETRA.Security.Cryptography.Decryptor();
                        connectionString = decryper.Decrypt(connectionString);
                    }

                }
               
			}  //end try
			catch (Exception)
			{
			} //end catch
			
			return connectionString;
        } // end method

        //--------------------------------------------------------------------------
        //	SetConnectionString()								
        //--------------------------------------------------------------------------
        public void SetConnectionString(string connectionString)
        {
            // Overwrites the ini file (append is false) with the encrypted form of the given
            // string, so the file only ever holds the latest value. Errors are logged and shown
            // but not rethrown, so the caller carries on.
            try
            {
                //write the connection string to the .ini files
               
                StreamWriter iniFile = new StreamWriter(applicationPath + "VELLETRA_CDI.INI", false);
               
                //encrypt the connection string
                VELLETRA.Security.Cryptography.Encryptor encryper = new VELLETRA.Security.Cryptography.Encryptor();
                    connectionString = encryper.Encrypt(connectionString);

                iniFile.Write(connectionString);
                iniFile.Close();
                
            }  //end try
            catch (Exception ex)
            {
                // This can run during startup before anyone has logged in, so the user field may
                // still be null and a placeholder name is logged instead.
                VELLETRA.ErrorLog.LogError(errorLogPath, "CDI Monitor", "The following error occurred while running the SetConnectionString method in frmMain: " + ex.Message, (cdiMonitorUser == null ? "User Not Defined" : cdiMonitorUser.UserName));
                //message box that indicates well there was an error.
                MessageBox.Show("An error occurred writing the database connection string to the .INI file.  Please contact VELNOMEX technical support to resolve this issue.",
                    "CDI Monitor Error", MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
            } //end catch

        } // end method
        
		//--------------------------------------------------------------------------
        //	SetMenuOptions()								
        //--------------------------------------------------------------------------
        private void SetMenuOptions()
		{
			//set visibility of menu items based on userconfig file setttings
			if ((!this.cdiMonitorUser.Role.CanViewSeedData) && 
                (!this.cdiMonitorUser.Role.CanUpdateDeleteSeedData) && 
                (!this.cdiMonitorUser.Role.CanViewEncounters) &&
                (!this.cdiMonitorUser.Role.CanUpdateEncounters) &&
                (!this.cdiMonitorUser.Role.CanDeleteEncounters) && 
                (!this.cdiMonitorUser.Role.CanViewQuality) && 
                (!this.cdiMonitorUser.Role.CanUpdateQuality) && 
                (!this.cdiMonitorUser.Role.CanDeleteQuality))
			{
				// The whole Forms submenu disappears and the toolbar Forms button is disabled only
				// when the role grants none of the eight seed-data, encounter and quality rights.
				// Every statement in this method only hides or disables, so a later block never
				// brings back an item an earlier block hid.
				menuFileForms.Visible = false;
				btnForms.Enabled = false;
			}

            if ((!this.cdiMonitorUser.Role.CanViewSeedData) && (!this.cdiMonitorUser.Role.CanUpdateDeleteSeedData))
			{
				// Without either seed-data right, each lookup-table form is hidden in both places
				// it appears: the main menu and the toolbar's Forms dropdown, which hold separate
				// MenuItem objects. The quality setup forms and the query email CC groups are
				// hidden under this same rule.
				menuFileFormsCDS.Visible = false;
				menuFileFormsCoders.Visible = false;
                menuFileFormsPatientCareUnits.Visible = false;
				menuFileFormsFacilities.Visible = false;
				menuFileFormsInsurance.Visible = false;
				menuFileFormsPhysicians.Visible = false;
				menuFileFormsQueries.Visible = false;
				menuFileFormsSpecialties.Visible = false;
				menuFileFormsDRGSystems.Visible = false;
				menuFileFormsDRGSystems.Visible = false;
				cmenuCDS.Visible = false;
				cmenuCoders.Visible = false;
                cmenuPatientCareUnits.Visible = false;
				cmenuFacilities.Visible = false;
				cmenuInsurance.Visible = false;
				cmenuPhysicians.Visible = false;
				cmenuQueries.Visible = false;
				cmenuSpecialties.Visible = false;
				cmenuDRGSystems.Visible = false;
                menuQualityCriteria.Visible = false;
                menuQualityMeasures.Visible = false;
                menuQualityReviewers.Visible = false;
                cmenuQualityCriteria.Visible = false;
                cmenuQualityMeasures.Visible = false;
                cmenuQualityReviewers.Visible = false;
                menuQueryEmailCCGroups.Visible = false;
                cmenuQueryEmailCCGroups.Visible = false;
			}

            if ((!this.cdiMonitorUser.Role.CanViewEncounters) && (!this.cdiMonitorUser.Role.CanUpdateEncounters) && (!this.cdiMonitorUser.Role.CanDeleteEncounters) && (!this.cdiMonitorUser.Role.CanViewQuality) && (!this.cdiMonitorUser.Role.CanUpdateQuality) && (!this.cdiMonitorUser.Role.CanDeleteQuality))
			{
				// The CDI form entry stays visible when the role has any encounter right or any
				// quality right.
				menuFileFormsCDI.Visible = false;
				cmenuCDI.Visible = false;
			}

            //If the quality reviewer system is turned off - hide the menus.
            if (!parameters.QualityMeasureEnabled)
            {
                // With the quality measure feature off, its three setup forms are hidden in both
                // menus regardless of role.
                menuQualityCriteria.Visible = false;
                menuQualityMeasures.Visible = false;
                menuQualityReviewers.Visible = false;
                cmenuQualityCriteria.Visible = false;
                cmenuQualityMeasures.Visible = false;
                cmenuQualityReviewers.Visible = false;
            }

            //If email-queries are turned off - hide the menus.
            if (!parameters.EmailQueryIndicator && !parameters.QualityMeasureQueryEmailEnabled)
            {
                // The CC groups form stays visible if either the query email setting or the
                // quality query email setting is on. It is hidden only when both are off.
                menuQueryEmailCCGroups.Visible = false;
                cmenuQueryEmailCCGroups.Visible = false;
            }

            //Hide setup and admin on a role basis
			if (!this.cdiMonitorUser.Role.CanAdminister)
			{
				// Going by the menu texts set in InitializeComponent, non-administrators lose the
				// Setup submenu, its two separator lines, the database upload item and the archive
				// and purge item.
				menuFileSetup.Visible = false;
				menuItem3.Visible = false;
				menuItem10.Visible = false;
                menuItem6.Visible = false;
                menuItem7.Visible = false;
			}
			
			//Hide export capabilities on a role basis
			if (!this.cdiMonitorUser.Role.CanExport)
			{
				// The Export Data item is hidden without the export right, and its click handler
				// checks the same right again.
				menuItem78.Visible = false;
			}
			
			//Hide DRG Update Capability on a role basis
			if (!this.cdiMonitorUser.Role.CanUpdateRW)
			{
				// The relative weight update item is hidden when the role lacks CanUpdateRW.
				menuItem4.Visible = false;
			}

		} // end method

        //--------------------------------------------------------------------------
        //	LoadReportCategoriesAndMenus()								
        //--------------------------------------------------------------------------
        private void LoadReportCategoriesAndMenus()
        {
            //If the user can't view any reports, then disable / hide the reporting system.
            if ( this.cdiMonitorUser.Role.ReportIDList == "")
            {
                // An empty report ID list disables the toolbar Reports button, hides the Reports
                // menu and returns before reportFolders is loaded. That field therefore stays
                // unset for such users.
                btnReports.Enabled = false;
                menuFileReports.Visible = false;
                return;
            }
            //load all report folders with reports    
            reportFolders = VELLETRA.CDIMonitorObjects.ReportFolders.GetReportFolders(dbAccess);

            //Must dynamically create these menus due to the fact that they are lised in the config table.
            foreach (VELLETRA.CDIMonitorObjects.ReportFolder reportFolder in reportFolders)
            {
                //Only add top level reports if they are available to the user
                if (VELLETRA.CDIMonitorObjects.ReportFolders.FolderContainsReportsInRoleIndicator(reportFolder, this.cdiMonitorUser.Role.ReportIDList))
                {
                    //Add report categories
                    System.Windows.Forms.MenuItem categoryMenuItem = new System.Windows.Forms.MenuItem(reportFolder.FolderName);
                    //Add Category Menu To Toolbar Menu
                    MenuItem cmenuCategory = new MenuItem(reportFolder.FolderName);
                    // Builds two separate trees in step, one under the File Reports menu and one
                    // under the toolbar Reports dropdown, with its own MenuItem object at each
                    // level. Folders that hold no report the role can see are skipped entirely.
                    btnReports.DropDownMenu.MenuItems.Add(cmenuCategory);

                    menuFileReports.MenuItems.Add(categoryMenuItem);

                    //add first level sub-folders for each report folder available to the user and their reports
                    foreach (VELLETRA.CDIMonitorObjects.ReportFolder reportSubFolder in reportFolder.Folders)
                    {
                        // Walks only one level of sub-folders. Reports in folders nested deeper
                        // are not added to either menu.
                        if (VELLETRA.CDIMonitorObjects.ReportFolders.FolderContainsReportsInRoleIndicator(reportSubFolder, this.cdiMonitorUser.Role.ReportIDList))
                        {
                            System.Windows.Forms.MenuItem subFolderMenuItem = new System.Windows.Forms.MenuItem(reportSubFolder.FolderName);
                            MenuItem cmenuSubFolder = new MenuItem(reportSubFolder.FolderName);
                            cmenuCategory.MenuItems.Add(cmenuSubFolder);
                            categoryMenuItem.MenuItems.Add(subFolderMenuItem);

                            foreach (VELLETRA.CDIMonitorObjects.Report report in reportSubFolder.Reports)
                            {
                                if (cdiMonitorUser.Role.IsReportRecIDInReportIDList(report.RecID))
                                {
                                    System.Windows.Forms.MenuItem reportMenuItem = new System.Windows.Forms.MenuItem(report.ReportName);
                                    MenuItem cmenuReport = new MenuItem(report.ReportName);
                                    //attach a handle
                                    reportMenuItem.Click += new System.EventHandler(this.ReportMenuItem_Click);
                                    // Both copies share ReportMenuItem_Click, which finds the
                                    // report by its own text and its parent menu's text. For a
                                    // report "Summary" in sub-folder "Monthly", the lookup is
                                    // GetReport("Monthly", "Summary", ...), so sub-folder names
                                    // take part in the lookup.
                                    cmenuReport.Click += new System.EventHandler(this.ReportMenuItem_Click);
                                    subFolderMenuItem.MenuItems.Add(reportMenuItem);

                                    cmenuSubFolder.MenuItems.Add(cmenuReport);
                                } //end if
                            } //end foreach
                        } // end if
                    } //end foreach

                    //now add top level reports for each report available to the user
                    foreach (VELLETRA.CDIMonitorObjects.Report report in reportFolder.Reports)
                    {
                        if (cdiMonitorUser.Role.IsReportRecIDInReportIDList(report.RecID))
                        {
                            System.Windows.Forms.MenuItem reportMenuItem = new System.Windows.Forms.MenuItem(report.ReportName);
                            MenuItem cmenuReport = new MenuItem(report.ReportName);
                            //attach a handle
                            reportMenuItem.Click += new System.EventHandler(this.ReportMenuItem_Click);
                            cmenuReport.Click += new System.EventHandler(this.ReportMenuItem_Click);
                            // Top-level reports hang directly under the category item. The parent
                            // text passed to GetReport for them is therefore the category name,
                            // not a sub-folder name.
                            categoryMenuItem.MenuItems.Add(reportMenuItem);

                            cmenuCategory.MenuItems.Add(cmenuReport);
                        } //end if
                        
                    } //end foreach
                } // end if
            } //end foreach
        } //end method

		//--------------------------------------------------------------------------
		//	UpdateDatabase()								
		//--------------------------------------------------------------------------
		private void UpdateDatabase()
		{
			//read database config file 
			if (System.Configuration.ConfigurationSettings.AppSettings["CompatableDatabaseVersionNumber"] != VELLETRA.CDIMonitorObjects.Parameters.GetDatabaseVersion(dbAccess).ToString())
            {
                //run database update
                StringBuilder parameterList = new StringBuilder();
                //put strings with spaces into quotations
                if (dbAccess.ConnectionString.IndexOf(" ") >= 0)
                {
                    // An argument that contains a space is wrapped in double quotes so the utility
                    // receives it as one argument. For example, Data Source=db1;Initial
                    // Catalog=cdi plus a log path with no spaces gives "Data Source=db1;Initial
                    // Catalog=cdi" C:\App\CDIError.log, which is two arguments.
                    parameterList.Append("\"");
                    parameterList.Append(dbAccess.ConnectionString);
                    parameterList.Append("\"");
                }
                else
                {
                    parameterList.Append(dbAccess.ConnectionString);
                }
                //put spaces aroundbetween parameters
                parameterList.Append(" ");
                //put strings with spaces into quotations
                if (errorLogPath.IndexOf(" ") >= 0)
                {
                    parameterList.Append("\"");
                    parameterList.Append(errorLogPath);
                    parameterList.Append("\"");
                }
                else
                {
                    parameterList.Append(errorLogPath);
                }
                // The progress window is shown and refreshed before the process starts. The UI
                // thread then blocks in ReadToEnd until the utility finishes, so the refresh is
                // the window's only chance to paint. The wait cursor is restored afterwards.
                frmDatabaseUpdateSplash databaseProcessingSplashScreen = new frmDatabaseUpdateSplash();
                databaseProcessingSplashScreen.Show();
                databaseProcessingSplashScreen.Refresh();
                this.Cursor = Cursors.WaitCursor;

                ProcessStartInfo databaseUpdateProcess = new ProcessStartInfo(applicationPath + "DatabaseUpdate.exe", parameterList.ToString());
                // Redirecting standard output requires UseShellExecute to be false. CreateNoWindow
                // keeps a console window from appearing while the utility runs.
                databaseUpdateProcess.RedirectStandardOutput = true;
                databaseUpdateProcess.UseShellExecute = false;
                databaseUpdateProcess.WindowStyle = ProcessWindowStyle.Minimized;
                databaseUpdateProcess.CreateNoWindow = true;
                
                Process databaseUpdate = Process.Start(databaseUpdateProcess);

                // ReadToEnd returns only when the utility closes its output, normally when it
                // exits, so this call waits for the whole update.
                string results = databaseUpdate.StandardOutput.ReadToEnd();

                databaseUpdate.Close();
                databaseProcessingSplashScreen.Close();

                this.Cursor = Cursors.Default;

                // Any output at all is treated as an error message: it is logged, shown with its
                // text, and thrown. CDIMain_Load's catch then logs again and ends the application.
                // An update that writes nothing counts as a success.
                if (results != "")
                {
                    VELLETRA.ErrorLog.LogError(errorLogPath, "CDI Monitor", "The following error occurred while running the UpdateDatabase method in the frmMain class: " + results, (cdiMonitorUser == null ? "User Not Defined" : cdiMonitorUser.UserName));
                    MessageBox.Show("An error occurred updating the CDI Monitor database. Please contact VELNOMEX technical support to resolve the issue.  Error Message: " + results, "CDI Monitor Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    throw new Exception(results);
                } 
            } //end if
		} //end method

        //--------------------------------------------------------------------------
        //	ProcessHL7Import()								
        //--------------------------------------------------------------------------
        private void ProcessHL7Import()
        {
            //check for HL7 import records
            if (parameters.HL7ImportEnabled && parameters.HL7ImportConnectionString != "")
            {
                // Runs only when HL7 import is enabled and its connection string is non-empty.
                // Creating the importer, checking for new records and importing each have their
                // own catch. A failure at any stage is reported and returns without trying the
                // later stages.
                VELLETRA.CDIMonitorObjects.HL7Import hl7Import = null;
                bool HL7Indicator = false;

                try
                {
                    // The importer receives the decrypted main connection string from the field,
                    // the HL7 source connection string, the application folder and the user name.
                    hl7Import = new VELLETRA.CDIMonitorObjects.HL7Import(this.connectionString, parameters.HL7ImportConnectionString, this.applicationPath, cdiMonitorUser.UserName);
                } //end try
                catch (Exception ex)
                {
                    VELLETRA.ErrorLog.LogError(errorLogPath, "CDI Monitor", "The following error occurred while creating the HL7Import object: " + ex.Message, cdiMonitorUser.UserName);
                    MessageBox.Show("An error occurred while processing the HL7 Import.  Please contact VELNOMEX to resolve this issue.", "HL7 Import Error", MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
                    return;
                } //end catch

                try
                {
                    HL7Indicator = hl7Import.NewRecordsIndicator();
                } //end try
                catch (Exception ex)
                {
                    VELLETRA.ErrorLog.LogError(errorLogPath, "CDI Monitor", "The following error occurred while firing the NewRecordsIndicator method of the HL7Import object: " + ex.Message, cdiMonitorUser.UserName);
                    MessageBox.Show("An error occurred while processing the HL7 Import.  Please contact VELNOMEX to resolve this issue.", "HL7 Import Error", MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
                    return;
                } //end catch

                try
                {
                    //if there are new records ask the user if they want to import
                    if (HL7Indicator)
                    {
                        // Records are imported only when some are waiting and the user answers
                        // Yes. The string that ProcessImport returns is shown as the result
                        // message.
                        if ((MessageBox.Show("New HL7 Records are available for import.  Do you want to import them now?", "HL7 Data Available",
                            MessageBoxButtons.YesNo, MessageBoxIcon.Question)) == DialogResult.Yes)
                        {
                            MessageBox.Show(hl7Import.ProcessImport(), "HL7 Import Results", MessageBoxButtons.OK,
                                MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                        }
                    }
                } //end try
                catch (Exception ex)
                {
                    VELLETRA.ErrorLog.LogError(errorLogPath, "CDI Monitor", "The following error occurred while firing the processimport method of the HL7Import object: " + ex.Message, cdiMonitorUser.UserName);
                    MessageBox.Show("An error occurred while processing the HL7 Import.  Please contact VELNOMEX to resolve this issue.", "HL7 Import Error", MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
                    return;
                } //end catch
            } //end if
        } // end method

        //--------------------------------------------------------------------------
        //	ProcessAutoImport()								
        //--------------------------------------------------------------------------
        private void ProcessAutoImport()
        {
            //check for auto import files
            if ((parameters.AutoImportEnabled) & (parameters.ImportConfigurationXml != ""))
            {
                // Runs only when auto import is enabled and the import configuration XML is
                // non-empty. The single & evaluates both operands but gives the same result as &&
                // here.
                try
                {
                    // The import form is constructed but never shown; ProcessAllImports is called
                    // on it directly. A failure is logged and shown, and the shared connection is
                    // closed before startup continues.
                    frmImport import = new frmImport(dbAccess, applicationPath, errorLogPath, parameters, cdiMonitorUser);
                    import.ProcessAllImports();
                } //end try
                catch (Exception ex)
                {
                    VELLETRA.ErrorLog.LogError(errorLogPath, "CDI Monitor", "The following error occured while running the auto import: " + ex.Message, cdiMonitorUser.UserName);
                    //message box that indicates well there was an error.
                    MessageBox.Show("An error occured while running the auto import.  The system will continue to function but it failed to import any data.  Please contact VELNOMEX to resolve the issue.", "CDI Monitor Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    dbAccess.CloseConnection();
                }
            }
        } // end method

        //--------------------------------------------------------------------------
        //	ProcessAutoImportx()								
        //--------------------------------------------------------------------------
        private void ProcessAutoImportx()
        {
            //check for auto import files
            if (parameters.AutoImportEnabled)
            {
                // File-based variant of the auto import check. The relative path "Profiles.xml"
                // resolves against the process's current directory, not applicationPath.
                try
                {
                    //if there is an auto import file - see if there are records to be processed.  If there are ask the user if they want to
                    //process them and process them.
                    string importProfilesFilePath = "Profiles.xml";

                    if (File.Exists(importProfilesFilePath))
                    {
                        VELLETRA.Products.HP3Import.Profiles importProfiles = new VELLETRA.Products.HP3Import.Profiles(importProfilesFilePath);

                        //we need at least 2 because the first one, number 0, is the add profile.  If there are more than 1 - we are going to import the 2nd record.
                        if (importProfiles.Count > 1)
                        {
                            //check the last import date in the database against the creation date of the file.

                            FileInfo importFileInfo = new FileInfo(importProfiles[1].NetworkFilePath);
                            // Max(ImportDate) comes back empty when the CDI table holds no import
                            // dates. The fallback date then lies before any file creation time, so
                            // the first file found always counts as new.
                            string lastImportDateTime = dbAccess.ExecuteScalar("SELECT Max(ImportDate) FROM CDI");
                            if (lastImportDateTime == "")
                                lastImportDateTime = "1/1/1900";

                            // Because && short-circuits, the prompt appears only when the second
                            // profile's file was created after the last recorded import. Answering
                            // Yes imports that one profile and reports success.
                            if ((Convert.ToDateTime(lastImportDateTime) < importFileInfo.CreationTime) && (MessageBox.Show("A new import file has been created.  Do you want to import these records now?", "CDI Monitor Auto Import", MessageBoxButtons.YesNo, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1) == DialogResult.Yes))
                            {
                                //process the file
                                frmImport.ProcessImport(importProfiles[1], frmImport.GetImportLogFilePath(applicationPath), dbAccess, parameters, cdiMonitorUser);
                                MessageBox.Show("Auto Import Succeeded.", "Auto Import", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                            }
                        }
                    }
                } //end try
                catch (Exception ex)
                {
                    VELLETRA.ErrorLog.LogError(errorLogPath, "CDI Monitor", "The following error occured while running the auto import: " + ex.Message, cdiMonitorUser.UserName);
                    //message box that indicates well there was an error.
                    MessageBox.Show("An error occured while running the auto import.  The system will continue to function but it failed to import any data.  Please contact VELNOMEX to resolve the issue.", "CDI Monitor Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    dbAccess.CloseConnection();
                }
            }
        } // end method

        //--------------------------------------------------------------------------
        //	SetNavigatorMenuItemAndRegistryKey()								
        //--------------------------------------------------------------------------
        private void SetNavigatorMenuItemAndRegistryKey()
		{
			// CreateSubKey opens the per-user key, or creates it if it is absent. The navigator
			// item is enabled only when its path value exists and is non-empty; the DRG system
			// name is then written to CDIMonitorDRGType. Any exception, including one from
			// SetValue after enabling, ends with the item disabled.
			try
			{
				//set the DRG path registry key for the navigator
                Microsoft.Win32.RegistryKey rk = Registry.CurrentUser.CreateSubKey(@"Software\VELLETRA");
				
                if (rk.GetValue("VELLETRA_DRG_Navigator") != null && rk.GetValue("VELLETRA_DRG_Navigator").ToString() != "")
				{
					menuToolsNavigator.Enabled = true;
				}
				else
				{
					menuToolsNavigator.Enabled = false;
				}
				
				//Set the DRG System used by the CDI monitor - this will allow us to find out what the product relative weights are supposed to be.
				rk.SetValue("CDIMonitorDRGType", parameters.DRG.ToString());
                
            } //end try
            catch (Exception ex)
			{
				VELLETRA.ErrorLog.LogError(errorLogPath, "CDI Monitor", "The following error occurred while running the SetNavigatorMenu method in frmMain: " + ex.Message, cdiMonitorUser.UserName);
                //Disable the DRG Menu Item.
                menuToolsNavigator.Enabled = false;
            } //end catch
        } // end method

        //--------------------------------------------------------------------------
        //	SetMode
        //--------------------------------------------------------------------------
        public void SetMode(FormMode formMode, FormType formType)
		{
			// Buttons are addressed by position in toolBarMain.Buttons, which follows the order
			// added in InitializeComponent: Forms, Reports, separator, Add, Edit, Delete,
			// separator, Save, Cancel, separator, Close. Reordering the toolbar would rewire every
			// index in this method.
			if (formMode == FormMode.View)
			{
				this.CurrentFormMode = FormMode.View;

				this.toolBarMain.Buttons[0].Enabled = true;  //Open Forms
				this.toolBarMain.Buttons[1].Enabled = true;  //Open Reports
				this.toolBarMain.Buttons[2].Enabled = true;  //Separator
                
                //Enable Add, Edit and Delete Buttons Based on user privs.
                switch (formType)
                {
                    case FormType.CDI:
                        {
                            // For the CDI form, Add and Edit follow CanUpdateEncounters while
                            // Delete follows CanDeleteEncounters. A role may therefore edit
                            // without deleting, or the reverse.
                            if (this.cdiMonitorUser.Role.CanUpdateEncounters)
                            {
                                this.toolBarMain.Buttons[3].Enabled = true;  //Add
                                this.toolBarMain.Buttons[4].Enabled = true;  //Edit
                                menuEditAdd.Enabled = true;
                                menuEditEdit.Enabled = true;
                            }
                            else
                            {
                                this.toolBarMain.Buttons[3].Enabled = false;  //Add
                                this.toolBarMain.Buttons[4].Enabled = false;  //Edit
                                menuEditAdd.Enabled = false;
                                menuEditEdit.Enabled = false;
                            }
                            if (this.cdiMonitorUser.Role.CanDeleteEncounters)
                            {
                                this.toolBarMain.Buttons[5].Enabled = true;  //Delete
                                menuEditDelete.Enabled = true;

                            }
                            else
                            {
                                this.toolBarMain.Buttons[5].Enabled = false;  //Delete
                                menuEditDelete.Enabled = false;
                            }
                        } break;
                    case FormType.SeedData:
                        {
                            // Seed-data forms use the single CanUpdateDeleteSeedData right for all
                            // three record actions.
                            if (this.cdiMonitorUser.Role.CanUpdateDeleteSeedData)
                            {
                                this.toolBarMain.Buttons[3].Enabled = true;  //Add
                                this.toolBarMain.Buttons[4].Enabled = true;  //Edit
                                this.toolBarMain.Buttons[5].Enabled = true;  //Delete
                                menuEditAdd.Enabled = true;
                                menuEditDelete.Enabled = true;
                                menuEditEdit.Enabled = true;
                            }
                            else
                            {
                                this.toolBarMain.Buttons[3].Enabled = false;  //Add
                                this.toolBarMain.Buttons[4].Enabled = false;  //Edit
                                this.toolBarMain.Buttons[5].Enabled = false;  //Delete
                                menuEditAdd.Enabled = false;
                                menuEditDelete.Enabled = false;
                                menuEditEdit.Enabled = false;
                            }
                        } break;
                    default:
                        {
                            // Any other form type gets Add, Edit and Delete enabled with no role
                            // check.
                            this.toolBarMain.Buttons[3].Enabled = true;  //Add
                            this.toolBarMain.Buttons[4].Enabled = true;  //Edit
                            this.toolBarMain.Buttons[5].Enabled = true;  //Delete
                            menuEditAdd.Enabled = true;
                            menuEditDelete.Enabled = true;
                            menuEditEdit.Enabled = true;
                        } break;
                }


				this.toolBarMain.Buttons[6].Enabled = true;  //Separator
				// In View mode, Save and Cancel stay off until the child form switches the window
				// into Edit mode.
				this.toolBarMain.Buttons[7].Enabled = false; //Save
				this.toolBarMain.Buttons[8].Enabled = false; //Cancel
				this.toolBarMain.Buttons[9].Enabled = true;  //Separator
				this.toolBarMain.Buttons[10].Enabled = true;  //Close

				this.menuEdit.Enabled = true;
				this.menuEditSave.Enabled = false;
			}
			else if (formMode == FormMode.Edit)
			{
				// In Edit mode, Save, Cancel and Close are the only record actions available, and
				// the Edit menu keeps only Save active.
				this.CurrentFormMode = FormMode.Edit;
				this.toolBarMain.Buttons[0].Enabled = true;  //Open Forms
				this.toolBarMain.Buttons[1].Enabled = true;  //Open Reports
				this.toolBarMain.Buttons[2].Enabled = true;  //Separator
				this.toolBarMain.Buttons[3].Enabled = false;  //Add
				this.toolBarMain.Buttons[4].Enabled = false;  //Edit
				this.toolBarMain.Buttons[5].Enabled = false;  //Delete
				this.toolBarMain.Buttons[6].Enabled = true;  //Separator
				this.toolBarMain.Buttons[7].Enabled = true; //Save
				this.toolBarMain.Buttons[8].Enabled = true; //Cancel
				this.toolBarMain.Buttons[9].Enabled = true;  //Separator
				this.toolBarMain.Buttons[10].Enabled = true;  //Close
                
                this.menuEdit.Enabled = true;
				this.menuEditSave.Enabled = true;
				this.menuEditAdd.Enabled = false;
				this.menuEditDelete.Enabled = false;
				this.menuEditEdit.Enabled = false;
			}
			else if (formMode == FormMode.Blank)
			{
				this.CurrentFormMode = FormMode.Blank;
				this.toolBarMain.Buttons[0].Enabled = true;  //Open Forms
				this.toolBarMain.Buttons[1].Enabled = true;  //Open Reports
				this.toolBarMain.Buttons[2].Enabled = true;  //Separator
				this.toolBarMain.Buttons[3].Enabled = false;  //Add
				this.toolBarMain.Buttons[4].Enabled = false;  //Edit
				this.toolBarMain.Buttons[5].Enabled = false;  //Delete
				this.toolBarMain.Buttons[6].Enabled = true;  //Separator
				this.toolBarMain.Buttons[7].Enabled = false; //Save
				this.toolBarMain.Buttons[8].Enabled = false; //Cancel
				this.toolBarMain.Buttons[9].Enabled = true;  //Separator
				// Blank mode also disables Close and the whole Edit menu. With no child open, the
				// toolbar record handlers would have no form to act on.
				this.toolBarMain.Buttons[10].Enabled = false;  //Close

				this.menuEdit.Enabled = false;
			}
			
			// These role checks run after every mode change and can switch off buttons enabled
			// above. For example, a role with no encounter or seed-data rights gets the Forms
			// button disabled in every mode.
			if ((!this.cdiMonitorUser.Role.CanViewEncounters) && (!this.cdiMonitorUser.Role.CanUpdateEncounters) && (!this.cdiMonitorUser.Role.CanDeleteEncounters) && (!this.cdiMonitorUser.Role.CanViewSeedData) && (!this.cdiMonitorUser.Role.CanUpdateDeleteSeedData))
			{
				this.toolBarMain.Buttons[0].Enabled = false;  //Open Forms if theyan't edit data, there is no need to open the data entry forms.
			}

             // With an empty report list, the Reports button ends up disabled whatever mode was
             // requested.
             if (this.cdiMonitorUser.Role.ReportIDList == "")
            {
                  this.toolBarMain.Buttons[1].Enabled = false;  //Open Reports if a user can't run reports there is no need to present any choices
            }

		} // end method

		//--------------------------------------------------------------------------
		//	closeAllForms()								
		//--------------------------------------------------------------------------
		public void closeAllForms()
		{
			// MdiChildren returns a new array on each read, so closing the child at index 0 and
			// reading again shrinks the count until no child remains.
			while (MdiChildren.GetLength(0) > 0)
			{
				MdiChildren[0].Close();
			} //end while

			// Shows the logo picture again once the client area is empty.
			pbxVELLETRA.Visible = true;
		} //end method

		//--------------------------------------------------------------------------
		//	EditModeIndicator()								
		//--------------------------------------------------------------------------
		private bool EditModeIndicator()
		{
			// Returns true, meaning stay on the current form, only in Edit mode when the user
			// answers No to leaving unsaved changes. In View or Blank mode, or after a Yes, it
			// returns false and leaves CurrentFormMode unchanged.
			bool booIndicator = false;

			if (this.CurrentFormMode == FormMode.Edit)
			{
				if (MessageBox.Show("Changes were made to the current record.  Do you want to continue without saving the record?", "Record Edited", MessageBoxButtons.YesNo, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1) == DialogResult.No)
				{
					booIndicator = true;
				}
			}
			
			return booIndicator;
		} //end method

		//--------------------------------------------------------------------------
		//	ShowForm
		//--------------------------------------------------------------------------
		public bool ShowForm(System.Windows.Forms.Form form)
		{
            // Asks the same unsaved-changes question as EditModeIndicator; a No returns false and
            // leaves the current child open. Callers that already got a Yes through
            // EditModeIndicator arrive here still in Edit mode, so the user sees the question
            // again.
            if (this.CurrentFormMode == FormMode.Edit)
            {
                if (MessageBox.Show("Changes were made to the current record.  Do you want to continue without saving the record?", "Record Edited", MessageBoxButtons.YesNo, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1) == DialogResult.No)
				{
					
                    return false;
				}
			}
			
			// Every existing child is closed first, so at most one data-entry form is open at a
			// time. The logo is hidden because the new child covers the client area.
			closeAllForms();
			
			pbxVELLETRA.Visible = false;
			// Setting MdiParent before Show makes the form open inside this window. Docking to
			// Fill and sizing it to the client rectangle make it cover the whole area. Callers
			// here ignore the returned value.
			form.MdiParent = this;

			LayoutMdi(System.Windows.Forms.MdiLayout.TileVertical);
			form.Dock = DockStyle.Fill;
			form.Show();
			Rectangle appSize = ClientRectangle;
			form.Location = new System.Drawing.Point(0, 0);
			form.Width =  appSize.Width;
			form.Height = appSize.Height;
			return true;
		}


        //--------------------------------------------------------------------------
        //	LoadCoders()								
        //--------------------------------------------------------------------------
        private void LoadCoders(object sender, System.EventArgs e)
		{
			if (EditModeIndicator())
			{
				return;
            } //end if

            // Each launcher follows this pattern. EditModeIndicator guards against abandoning
            // unsaved changes. A new form is then built with the shared data access object, this
            // window, the log path, the parameters and the user, and handed to ShowForm.
            frmCoder2 coderForm = new frmCoder2(dbAccess, this, errorLogPath, parameters, cdiMonitorUser);
            this.ShowForm(coderForm);

		} //end method

        //--------------------------------------------------------------------------
        //	LoadPatientCareUnits()								
        //--------------------------------------------------------------------------
        private void LoadPatientCareUnits(object sender, System.EventArgs e)
        {
            if (EditModeIndicator())
            {
                return;
            } //end if

            frmPatientCareUnit patientCareUnitForm = new frmPatientCareUnit(dbAccess, this, errorLogPath, parameters, cdiMonitorUser);
            this.ShowForm(patientCareUnitForm);

        } //end method

        //--------------------------------------------------------------------------
        //	LoadCDS()								
        //--------------------------------------------------------------------------
        private void LoadCDS(object sender, System.EventArgs e)
		{
			if (EditModeIndicator())
			{
				return;
            } //end if

            // Opens the CDS form the same way, and it shares this window's dbAccess and
            // parameters.
            frmCDS2 cdsForm = new frmCDS2(dbAccess, this, errorLogPath, parameters, cdiMonitorUser);
            this.ShowForm(cdsForm);

		} // end method

        //--------------------------------------------------------------------------
        //	LoadFacilities()								
        //--------------------------------------------------------------------------
        private void LoadFacilities(object sender, System.EventArgs e)
		{
			if (EditModeIndicator())
			{
				return;
            } //end if

            frmFacility2 facilityForm = new frmFacility2(dbAccess, this, errorLogPath, parameters, cdiMonitorUser);
            this.ShowForm(facilityForm);

		} //end method

        //--------------------------------------------------------------------------
        //	LoadInsurance()								
        //--------------------------------------------------------------------------
        private void LoadInsurance(object sender, System.EventArgs e)
		{
			if (EditModeIndicator())
			{
				return;
            } //end if

            // This constructor takes parameters before errorLogPath, the reverse of the coder and
            // facility forms. frmWeight2, frmCDI2 and frmQualityCriteria use the same order as
            // this one.
            frmInsurance2 insuranceForm = new frmInsurance2(dbAccess, this, parameters, errorLogPath, cdiMonitorUser);
            this.ShowForm(insuranceForm);

		} //end method

        //--------------------------------------------------------------------------
        //	LoadPhysicians()								
        //--------------------------------------------------------------------------
        private void LoadPhysicians(object sender, System.EventArgs e)
		{
			if (EditModeIndicator())
			{
				return;
            } //end if

            frmPhysician2 physicianForm = new frmPhysician2(dbAccess, this, errorLogPath, parameters, cdiMonitorUser);
            this.ShowForm(physicianForm);

		} //end method

        //--------------------------------------------------------------------------
        //	LoadQueries()								
        //--------------------------------------------------------------------------
        private void LoadQueries(object sender, System.EventArgs e)
		{
			if (EditModeIndicator())
			{
				return;
            } //end if

            frmQuery2 queryForm = new frmQuery2(dbAccess, this, errorLogPath, parameters, cdiMonitorUser);
            this.ShowForm(queryForm);

		} //end method

        //--------------------------------------------------------------------------
        //	LoadSpecialites()								
        //--------------------------------------------------------------------------
        private void LoadSpecialites(object sender, System.EventArgs e)
		{
			if (EditModeIndicator())
			{
				return;
            } //end if

            frmSpecialty2 specialtyForm = new frmSpecialty2(dbAccess, this, errorLogPath, parameters, cdiMonitorUser);
            this.ShowForm(specialtyForm);

		} //end method

        //--------------------------------------------------------------------------
        //	LoadDRGSystems()								
        //--------------------------------------------------------------------------
        private void LoadDRGSystems(object sender, System.EventArgs e)
		{
			if (EditModeIndicator())
			{
				return;
            } //end if

            frmBase frmDrgWeight = null;
            
            // Held as frmBase, the type the toolbar handler casts the active child to when it
            // forwards Add, Edit, Delete, Save and Cancel.
            frmDrgWeight = new frmWeight2(dbAccess, this, parameters, errorLogPath, cdiMonitorUser);

            this.ShowForm(frmDrgWeight);
            
		} // end method

        //--------------------------------------------------------------------------
        //	LoadCDI()								
        //--------------------------------------------------------------------------
        private void LoadCDI(object sender, System.EventArgs e)
		{
			if (EditModeIndicator())
			{
				return;
            } //end if

            frmCDI2 frmCDI = new frmCDI2(dbAccess, this, parameters, errorLogPath, cdiMonitorUser);
            this.ShowForm(frmCDI);

		} // end method

        //--------------------------------------------------------------------------
        //	LoadQualityReviewers()								
        //--------------------------------------------------------------------------
        private void LoadQualityReviewers(object sender, System.EventArgs e)
        {
            if (EditModeIndicator())
            {
                return;
            } //end if

            frmBase qualityReviewerForm = null;

            // The quality forms open the same way. SetMenuOptions hides these entries when the
            // quality feature or the seed-data rights are off, but the handlers themselves check
            // only for unsaved changes.
            qualityReviewerForm = new frmQualityReviewer(dbAccess, this, errorLogPath, parameters, cdiMonitorUser);
            this.ShowForm(qualityReviewerForm);

        } // end method

        //--------------------------------------------------------------------------
        //	LoadQualityMeasure()								
        //--------------------------------------------------------------------------
        private void LoadQualityMeasure(object sender, System.EventArgs e)
        {
            if (EditModeIndicator())
            {
                return;
            } //end if

            frmBase qualityMeasureForm = null;

            qualityMeasureForm = new frmQualityMeasure(dbAccess, this, errorLogPath, parameters, cdiMonitorUser);
            this.ShowForm(qualityMeasureForm);

        } // end method

        //--------------------------------------------------------------------------
        //	LoadQualityCriteria()								
        //--------------------------------------------------------------------------
        private void LoadQualityCriteria(object sender, System.EventArgs e)
        {
            if (EditModeIndicator())
            {
                return;
            } //end if

            frmBase qualityCriteriaForm = null;

            qualityCriteriaForm = new frmQualityCriteria(dbAccess, this, parameters, errorLogPath, cdiMonitorUser);
            this.ShowForm(qualityCriteriaForm);

        } // end method

        //--------------------------------------------------------------------------
        //	LoadQueryEmailCCGroups()								
        //--------------------------------------------------------------------------
        private void LoadQueryEmailCCGroups(object sender, System.EventArgs e)
        {
            if (EditModeIndicator())
            {
                return;
            } //end if

            frmBase queryEmailCCGroupForm = null;

            queryEmailCCGroupForm = new frmQueryEmailCCGroup(dbAccess, this, errorLogPath, parameters, cdiMonitorUser);
            this.ShowForm(queryEmailCCGroupForm);

        } // end method


		//--------------------------------------------------------------------------
		//	toolBarMain_ButtonClick()								
		//--------------------------------------------------------------------------
		private void toolBarMain_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			// response stays true unless a confirmation is answered negatively, so Cancel and
			// Close act immediately outside Edit mode.
			bool response = true;

			frmBase currentForm = null;

			//Test for child forms.
			if (MdiChildren.Length > 0)
			{
				// Commands go to the first MDI child, cast to frmBase. With no child open,
				// currentForm stays null, and the record commands rely on SetMode having disabled
				// their buttons in Blank mode.
				currentForm = (frmBase)MdiChildren[0];
			}
			
			ToolBarButton clickedButton = e.Button;
			
			// Dispatches on the button's Text, so the Text values set in InitializeComponent are
			// the keys. The Edit menu handlers reuse this switch by passing the matching button.
			switch (clickedButton.Text)
			{
				case "Forms":
					// The Forms dropdown opens at the bottom-left of the toolbar. Reports opens at
					// an offset equal to the Reports button's own width, which puts it under that
					// button when the Forms button has the same width.
					cmnuForms.Show(this.toolBarMain, new Point(0, e.Button.Rectangle.Height));
					break;
				case "Reports":
					cmnuReports.Show(this.toolBarMain, new Point(e.Button.Rectangle.Width, e.Button.Rectangle.Height));
					break;
				case "Add":
					currentForm.Add();
					break;
				case "Edit":
					currentForm.Edit();
					break;
				case "Delete":
					// Delete asks for confirmation on every call, whatever the current mode.
					response = (MessageBox.Show("Do you want to delete this record?", "Record Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1) == DialogResult.Yes);
					if (response)
					{
						currentForm.Delete();
					}
					break;
				case "Save":
					currentForm.Save();
					break;
				case "Cancel":
					
					if (CurrentFormMode == FormMode.Edit)
					{
						// In Edit mode, Cancel asks first and goes ahead unless the answer is No.
						// Outside Edit mode, it goes straight to the child's Cancel.
						response = (MessageBox.Show("Changes were made to the current record.  Do you want to continue without saving the record?", "Record Edited", MessageBoxButtons.YesNo, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1) != DialogResult.No);
					}
					
					if (response)
					{
						currentForm.Cancel();
					}
					break;
				case "Close":
					
					if (CurrentFormMode == FormMode.Edit)
					{
						response = (MessageBox.Show("Changes were made to the current record.  Do you want to continue without saving the record?", "Record Edited", MessageBoxButtons.YesNo, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1) != DialogResult.No);
					}

					if (response)
					{
						// Closes every child and returns the window to Blank mode, which disables
						// the record buttons and shows the logo again.
						closeAllForms();
						this.SetMode(FormMode.Blank, FormType.NoForm);
					}
					break;
			} // end switch

		} //end method

        #region menuEventHandlers
        //--------------------------------------------------------------------------
        //	menuFileExit_Click()								
        //--------------------------------------------------------------------------
        private void menuFileExit_Click(object sender, System.EventArgs e)
		{
			// Close ends the main window, which raises the Closed handler that closes the shared
			// connection.
			Close();
		} //end method

        //--------------------------------------------------------------------------
        //	menuFileSetupDatabase_Click()								
        //--------------------------------------------------------------------------
        private void menuFileSetupDatabase_Click(object sender, System.EventArgs e)
		{
			//to handle crystal bug.
			//Check for form edits - prompt and then set mode to blank and proceed if the user indicates they want to continue without saving.
			if (CurrentFormMode == FormMode.Edit)
			{
				// Unlike the form launchers, a Yes here also switches to Blank mode. All children
				// are closed even outside Edit mode before the modal setup dialog opens, so no
				// data-entry form stays open behind it.
				if (MessageBox.Show("Changes were made to the current record.  Do you want to continue without saving the record?", "Record Edited", MessageBoxButtons.YesNo, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1) == DialogResult.No)
					return;
				
				SetMode(FormMode.Blank, FormType.NoForm);
            } //end if
			
			closeAllForms();

			frmSetup setupForm = new frmSetup(this.parameters, this, applicationPath, this.cdiMonitorUser, errorLogPath);
			setupForm.StartPosition = FormStartPosition.CenterScreen;
			setupForm.ShowDialog();
		} //end method

        //--------------------------------------------------------------------------
        //	menuFileSetupSecuritySettings_Click()								
        //--------------------------------------------------------------------------
        private void menuFileSetupSecuritySettings_Click(object sender, System.EventArgs e)
		{
			//to handle crystal bug.
			//Check for form edits - prompt and then set mode to blank and proceed if the user indicates they want to continue without saving.
			if (CurrentFormMode == FormMode.Edit)
			{
				if (MessageBox.Show("Changes were made to the current record.  Do you want to continue without saving the record?", "Record Edited", MessageBoxButtons.YesNo, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1) == DialogResult.No)
					return;
				
				SetMode(FormMode.Blank, FormType.NoForm);
            } //end if
			
			closeAllForms();

			// The security settings dialog follows the same sequence: confirm, blank the mode,
			// close all children, then open modally and centered.
			frmSetupSecuritySettings frmSecuritySetup = new frmSetupSecuritySettings(this.parameters, this, applicationPath, this.cdiMonitorUser, errorLogPath);
			frmSecuritySetup.StartPosition = FormStartPosition.CenterScreen;
			frmSecuritySetup.ShowDialog();
		} //end method

        //--------------------------------------------------------------------------
        //	menuSetupSecurityRoles_Click()								
        //--------------------------------------------------------------------------
        private void menuSetupSecurityRoles_Click(object sender, System.EventArgs e)
		{
			if (EditModeIndicator())
			{
				return;
            } //end if

            frmBase objFormToShow = null;
            // Roles, users and report categories open as ordinary MDI children through ShowForm,
            // not as modal dialogs.
            objFormToShow = new frmSetupSecurityRoles(dbAccess, this, errorLogPath, parameters, cdiMonitorUser);
            this.ShowForm(objFormToShow);

		} //end method

        //--------------------------------------------------------------------------
        //	menuItem7_Click()								
        //--------------------------------------------------------------------------
        private void menuItem7_Click(object sender, System.EventArgs e)
        {
            //to handle crystal bug.
            //Check for form edits - prompt and then set mode to blank and proceed if the user indicates they want to continue without saving.
            if (CurrentFormMode == FormMode.Edit)
            {
                if (MessageBox.Show("Changes were made to the current record.  Do you want to continue without saving the record?", "Record Edited", MessageBoxButtons.YesNo, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1) == DialogResult.No)
                    return;

                SetMode(FormMode.Blank, FormType.NoForm);
            } //end if

            closeAllForms();

            // The archive and purge dialog also receives the shared data access object, unlike the
            // two setup dialogs above.
            ArchiveAndPurge frmArchiveAndPurge = new ArchiveAndPurge(this.parameters, this, applicationPath, this.cdiMonitorUser, errorLogPath, this.dbAccess);
            frmArchiveAndPurge.StartPosition = FormStartPosition.CenterScreen;
            frmArchiveAndPurge.ShowDialog();
        } //end method
        //--------------------------------------------------------------------------
        //	menuSetupSecurityUsers_Click()								
        //--------------------------------------------------------------------------
        private void menuSetupSecurityUsers_Click(object sender, System.EventArgs e)
		{
			if (EditModeIndicator())
			{
				return;
            } //end if

            frmBase frmSecurity2ToShow = null;
            frmSecurity2ToShow = new frmSecurity2(dbAccess, this, errorLogPath, parameters, cdiMonitorUser);
            ShowForm(frmSecurity2ToShow);

		} //end method

        //--------------------------------------------------------------------------
        //	menuSetupSecurityReportCategories_Click								
        //--------------------------------------------------------------------------
        private void menuSetupSecurityReportCategories_Click(object sender, System.EventArgs e)
		{
			if (EditModeIndicator())
			{
				return;
            } //end if

            frmBase frmFormToShow = null;
            frmFormToShow = new frmSetupSecurityReportCategories(dbAccess, this, errorLogPath, parameters, cdiMonitorUser);
            ShowForm(frmFormToShow);

		} //end method

        //--------------------------------------------------------------------------
        //	menuEditSave_Click()								
        //--------------------------------------------------------------------------
        private void menuEditSave_Click(object sender, System.EventArgs e)
		{
			// The menu shortcuts F2 to F5 call these handlers. Building event args around the
			// matching toolbar button sends each call through the same Text-based dispatch, so the
			// menu and the toolbar behave identically.
			toolBarMain_ButtonClick(this, new System.Windows.Forms.ToolBarButtonClickEventArgs(btnSave));
		} //end method

        //--------------------------------------------------------------------------
        //	menuEditEdit_Click()								
        //--------------------------------------------------------------------------
        private void menuEditEdit_Click(object sender, System.EventArgs e)
		{
			toolBarMain_ButtonClick(this, new System.Windows.Forms.ToolBarButtonClickEventArgs(btnEdit));
		} //end method

        //--------------------------------------------------------------------------
        //	menuEditDelete_Click()								
        //--------------------------------------------------------------------------
        private void menuEditDelete_Click(object sender, System.EventArgs e)
		{
			toolBarMain_ButtonClick(this, new System.Windows.Forms.ToolBarButtonClickEventArgs(btnDelete));
		} //end method

        //--------------------------------------------------------------------------
        //	menuEditAdd_Click()								
        //--------------------------------------------------------------------------
        private void menuEditAdd_Click(object sender, System.EventArgs e)
		{
			toolBarMain_ButtonClick(this, new System.Windows.Forms.ToolBarButtonClickEventArgs(btnAdd));
		} //end method

        //--------------------------------------------------------------------------
        //	menuHelpAbout_Click()								
        //--------------------------------------------------------------------------
        private void menuHelpAbout_Click(object sender, System.EventArgs e)
		{
			frmAbout aboutForm = new frmAbout();
			aboutForm.StartPosition = FormStartPosition.CenterScreen;
			aboutForm.ShowDialog();
		} //end method

        //--------------------------------------------------------------------------
        //	ReportMenuItem_Click()								
        //--------------------------------------------------------------------------
        private void ReportMenuItem_Click(object sender, System.EventArgs e)
        {
            // Collects "name=value; " pairs for every prompted parameter, for example "Count=5; ".
            // The text is written to the activity log only if the report form opens.
            string parameterLogText = "";
            try
            {
                System.Windows.Forms.MenuItem reportMenuItem = (System.Windows.Forms.MenuItem)sender;
                // The clicked item's parent supplies the folder name for the lookup: the
                // sub-folder name for nested reports, the category name for top-level ones. Both
                // the main menu and toolbar copies resolve because each has a parent with the same
                // text.
                System.Windows.Forms.MenuItem subFolderMenuItem = (System.Windows.Forms.MenuItem)reportMenuItem.Parent;

                VELLETRA.CDIMonitorObjects.Report reportToRun = VELLETRA.CDIMonitorObjects.Report.GetReport(subFolderMenuItem.Text, reportMenuItem.Text, reportFolders);

                //Not all reports will prompt for a facility.  So we have to check the fileName string to see if the report we're looking at is one of the ones
                //that requires a facility selection.

                string selectedFacilitiesIDList = "";
                string selectedFacilitiesNameList = "";
                
                // Reports whose file name is in this list skip facility selection and run with
                // empty facility lists. The comparison is exact and case-sensitive, so "cds.rpt"
                // would not match.
                if (reportToRun.FileName != "CDS.rpt" &&
                    reportToRun.FileName != "Coder.rpt" &&
                    reportToRun.FileName != "Facility.rpt" &&
                    reportToRun.FileName != "Insurance.rpt" &&
                    reportToRun.FileName != "Physician.rpt" &&
                    reportToRun.FileName != "Query.rpt" &&
                    reportToRun.FileName != "Specialty.rpt" &&
                    reportToRun.FileName != "Weight.rpt" &&
                    reportToRun.FileName != "CDIDataForm.rpt" &&
                    reportToRun.FileName != "CDIEncounterForm.rpt" &&
                    reportToRun.FileName != "EnterpriseImportServiceRecords.rpt" &&
                    reportToRun.FileName != "ReimbursementConfiguration.rpt")
                {
                    // The facility name list is split on commas to count facilities. An empty
                    // string splits to one empty element, so users with no facility or one
                    // facility both skip the prompt and pass their own lists. "North,South" gives
                    // two elements and opens the selection dialog.
                    string[] nameArray = cdiMonitorUser.FacilityNameList.Split(",".ToCharArray());

                    //If they only have access to 1 facility, then there is no prompt for facility.
                    if (nameArray.Length == 0 || nameArray.Length == 1)
                    {
                        selectedFacilitiesIDList = cdiMonitorUser.FacilityIDList;
                        selectedFacilitiesNameList = cdiMonitorUser.FacilityNameList;
                    }
                    else //if not prompt for facility
                    {
                        frmSelectFacilities frmSingleSelect = new frmSelectFacilities(dbAccess, errorLogPath, cdiMonitorUser, "Report");
                        DialogResult result =  frmSingleSelect.ShowDialog(this);
                        // Cancelling the facility dialog returns without running or logging the
                        // report.
                        if (result != DialogResult.OK)
                            return;
                        selectedFacilitiesIDList = frmSingleSelect.SelectedFacilitiesIDList;
                        selectedFacilitiesNameList = frmSingleSelect.SelectedFacilitiesNameList;
                    } // end else

                }
              

                //if the report has parameters prompt for the user to enter them.
                // not all reports have parameters.
                if ((reportToRun.Parameters.Count > 0) && (reportToRun.ReportName != "Weights"))
                {
                    // Skips parameter prompting for a report named "Weights" even when it lists
                    // parameters. For any other report, the dialog builds one entry control per
                    // parameter.
                    frmParametersDynamic frmReportParameters = new frmParametersDynamic(reportToRun.ReportName, reportToRun.Parameters);
                    frmReportParameters.ShowDialog();
                    //If the user didn't indicate that they want to run the report, just close the parameter screen.
                    if (frmReportParameters.DialogResult != DialogResult.OK)
                        return;

                    //Get parameters.
                    ArrayList objControls = frmReportParameters.ParameterDataEntryControls;
                   
                    //Retrieve parameter values from user and add them to an array.
                    for (int i = 0; i < reportToRun.Parameters.Count; i++)
                    {
                        // Values are read back by index, so the i-th control must belong to the
                        // i-th parameter. The DataType text decides which control type the entry
                        // is cast to, and a type not listed here leaves DataValue unchanged.
                        VELLETRA.CDIMonitorObjects.ReportParameter objParameter = (VELLETRA.CDIMonitorObjects.ReportParameter)reportToRun.Parameters[i];

                        switch (objParameter.DataType)
                        {
                            
                             
                            case "String":
                            case "Text":
                            {
                                objParameter.DataValue = ((TextBox)objControls[i]).Text;
                            } break;
                             
                            case "Double":
                            {
                                 // Numeric types are converted from the text box with Convert.
                                 // Text such as "abc", or an empty box, throws FormatException,
                                 // which the outer catch logs and reports as a failed report run.
                                 objParameter.DataValue = Convert.ToDouble(((TextBox)objControls[i]).Text);
                            } break;
                                  
                            case "Integer":
                            {
                                objParameter.DataValue = Convert.ToInt32(((TextBox)objControls[i]).Text);
                            } break;
                                 
                        	 case "Decimal":
                            {
                                objParameter.DataValue = Convert.ToDecimal(((TextBox)objControls[i]).Text);
                            } break;
                                 
                            case "DateTime":
                            case "DateMonthYear":
                            {
                                // Mono's picker answers an empty Text once the dialog has closed, so
                                // the date is read from Value, without the time of day the Short
                                // format hid.
                                objParameter.DataValue = ((DateTimePicker)objControls[i]).Value.Date;
                            } break;
                            
                            case "Boolean":
                            {
                                // A Boolean parameter takes the check box state directly as a
                                // bool, with no conversion that could fail.
                                objParameter.DataValue = ((CheckBox)objControls[i]).Checked;
                            } break;
                            
                                case "ComboBox":
                                {
                                    // The selected option's CrystalName becomes the value, not its
                                    // display text. With nothing selected, the item is null and
                                    // the property access throws into the outer catch.
                                    objParameter.DataValue = ((VELLETRA.CDIMonitorObjects.ReportParameterOption)((ComboBox)objControls[i]).SelectedItem).CrystalName;
                                }
                                break;
                            
                            case "RadioButton":
                            {
                                // Every child of the group box is treated as a RadioButton. For
                                // the first checked button, the option whose Name equals its text
                                // supplies CrystalName. The inner break ends the option search and
                                // the outer break stops at that button. With no button checked,
                                // DataValue keeps its previous value.
                                GroupBox gb = (GroupBox) objControls[i];
                                foreach (RadioButton rb in gb.Controls)
                                    if (rb.Checked)
                                    {
                                        foreach (VELLETRA.CDIMonitorObjects.ReportParameterOption option in objParameter.ParameterOptions)
                                        {
                                            if (rb.Text == option.Name)
                                            {
                                                objParameter.DataValue = option.CrystalName;
                                                break;
                                            }
                                        }
                                        break;
                                    }
                                   
                            } break;
                        } //end switch

                        //Will Log parameters to Activity Log - depending on user config
                        parameterLogText += (objParameter.CrystalParameterName + "=" + (objParameter.DataValue).ToString() + "; ");

                    } //end for

                }

                //Create a form to display the report.      
                frmReport currentReport = new frmReport(reportToRun, this.dbAccess, this.cdiMonitorUser, selectedFacilitiesIDList, selectedFacilitiesNameList, parameters);
                // The report form reports through IsValidForm whether it can be shown. When it is
                // false, nothing is displayed and nothing is logged.
                if (currentReport.IsValidForm == true)
                {
                    //Open the report display form and align it.
                    currentReport.Location = new System.Drawing.Point(0, 0);
                    // The report form is placed at the origin, sized to this window's client
                    // rectangle and docked to Fill before it is shown.
                    Rectangle appSize = this.ClientRectangle;
                    currentReport.Width = appSize.Width;
                    currentReport.Height = appSize.Height;
                    currentReport.Dock = DockStyle.Fill;
                    LayoutMdi(System.Windows.Forms.MdiLayout.TileVertical);
                    currentReport.Show();

                    //Log the report
                    VELLETRA.CDIMonitorObjects.Activity.LogReportActivity(VELLETRA.CDIMonitorObjects.Activity.ActivityType.Report.ReportRequest, reportToRun.ReportName, parameterLogText);
                }
            } //end try
            catch (Exception ex)
            {
                VELLETRA.ErrorLog.LogError(errorLogPath, "CDI Monitor", "The following error occurred while attempting to run a report: " + ex.Message, cdiMonitorUser.UserName);
                //message box that indicates well there was an error.
                MessageBox.Show("An error occurred running the report you selected.  Please contact VELNOMEX to resolve the issue.", "Report Error", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                // Any failure during lookup, prompting or conversion is logged and shown as a
                // warning, and the shared connection is closed.
                dbAccess.CloseConnection();
            } //end catch
        } //end method

        /// <summary>
        /// Handles data export. The role is checked again even though SetMenuOptions hides the item
        /// without the export right, and a user with no facility IDs is refused. Facility choice
        /// then follows the same one-or-prompt rule as reports before the modal export dialog
        /// opens.
        /// </summary>
        private void menuItem78_Click(object sender, System.EventArgs e)
		{
            try
            {
                //Check for role too.


                if (!cdiMonitorUser.Role.CanExport)
                {
                    MessageBox.Show("You do not have permission to export data.  Please contact your administrator to resolve this issue.", "CDI Monitor", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                //check for facility.
                else if (cdiMonitorUser.FacilityIDList == "")
                {
                    MessageBox.Show("You do not have permission to access facility data.  Please contact your administrator to resolve this issue.", "CDI Monitor", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    // As with reports, one facility or none passes the user's own lists, while
                    // several open the selection dialog. Cancelling that dialog abandons the
                    // export.
                    string[] nameArray = cdiMonitorUser.FacilityNameList.Split(",".ToCharArray());

                    string selectedFacilitiesIDList = "";
                    string selectedFacilitiesNameList = "";
                    //If they only have access to 1 facility, then there is no prompt for facility.
                    if (nameArray.Length == 0 || nameArray.Length == 1)
                    {
                        selectedFacilitiesIDList = cdiMonitorUser.FacilityIDList;
                        selectedFacilitiesNameList = cdiMonitorUser.FacilityNameList;
                    }
                    else //if not prompt for facility
                    {
                        frmSelectFacilities frmSingleSelect = new frmSelectFacilities(dbAccess, errorLogPath, cdiMonitorUser, "Report");
                        DialogResult result = frmSingleSelect.ShowDialog(this);
                        if (result != DialogResult.OK)
                            return;
                        selectedFacilitiesIDList = frmSingleSelect.SelectedFacilitiesIDList;
                        selectedFacilitiesNameList = frmSingleSelect.SelectedFacilitiesNameList;
                    } // end else
                    //show data export form - it will show a form to perform the data export.
                    Form frm = new frmDataExport2(dbAccess, errorLogPath, cdiMonitorUser, parameters, selectedFacilitiesIDList, selectedFacilitiesNameList);
                    frm.ShowDialog(this);
                } // end if
            }
            catch (Exception ex)
            {
                VELLETRA.ErrorLog.LogError(errorLogPath, "CDI Monitor", "The following error occurred while attempting to run a data export: " + ex.Message, cdiMonitorUser.UserName);
                MessageBox.Show("An error occurred while exporting data.  Please contact VELNOMEX to have issue resolved.",
                    "Database Export Not Available", 
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
            }
		}

        //--------------------------------------------------------------------------
        //	menuItem4_Click()								
        //--------------------------------------------------------------------------
        private void menuItem4_Click(object sender, EventArgs e)
		{
            try
            {
                // Opens the relative weight recalculation dialog modally. It receives only the
                // user name, not the user object, and failures are logged and shown.
                frmRWRecalculate rwRecalcForm = new frmRWRecalculate(dbAccess, errorLogPath, parameters, cdiMonitorUser.UserName);
                rwRecalcForm.ShowDialog(this);
            }
            catch (Exception ex)
            {
                VELLETRA.ErrorLog.LogError(errorLogPath, "CDI Monitor", "The following error occurred while attempting to recalculate the relative weights: " + ex.Message, cdiMonitorUser.UserName);
                MessageBox.Show("An error occurred while recalculating the relative weights.  Please contact VELNOMEX to have issue resolved.",
                    "Relative Weight Recalculation Failed",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
            }  //end try
		} // end method

        //--------------------------------------------------------------------------
        //	menuItem2_Click()								
        //--------------------------------------------------------------------------
        private void menuItem2_Click(object sender, EventArgs e)
        {
            // Opens the import dialog without a profiles argument, unlike menuItem2x_Click.
            frmImport importForm = new frmImport(dbAccess, applicationPath, errorLogPath, parameters, cdiMonitorUser);
            importForm.ShowDialog(this);
        } // end method

        //--------------------------------------------------------------------------
        //	menuItem2x_Click()								
        //--------------------------------------------------------------------------
        private void menuItem2x_Click(object sender, EventArgs e)
        {
            // Profile-file variant of the import. It checks that the file under applicationPath
            // exists and holds more than one profile, the same count rule ProcessAutoImportx
            // applies, before passing the loaded profiles to the dialog.
            string importProfilesFilePath = this.applicationPath + "Profiles.xml";

            //if there is not an import profile - tell the user that Import has not been configured.
            if (!File.Exists(importProfilesFilePath))
            {
                MessageBox.Show(this, "CDI data import has not been configured for this installation.  To have data import set up Please contact VELNOMEX.", "Import Not Configured", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            } //end if

            //Get the import profiles
            VELLETRA.Products.HP3Import.Profiles importProfiles;

            try
            {
                importProfiles = new VELLETRA.Products.HP3Import.Profiles(importProfilesFilePath);

                //Even if there is an import profile there may not be any import profiles.
                //if there are no profiles - no need to create a frmImport object
                if (importProfiles.Count <= 1)
                {
                    MessageBox.Show("There are no import profiles created.  Please contact VELNOMEX to set up import profiles.", "CDI Monitor Import", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return;
                } // end if
            } //end try
            catch (Exception ex)
            {
                VELLETRA.ErrorLog.LogError(errorLogPath, "CDI Monitor", "The following error occurred instantiating the VELLETRA.Products.HP3Import.Profiles object: " + ex.Message, cdiMonitorUser.UserName);
                //message box that indicates well there was an error.
                MessageBox.Show("An error occurred creating the import form.  Please contact VELNOMEX to resolve the issue.", "CDI Monitor Import Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            } //end catch


            //if there is an existing config file, and there are existing import profiles, show the Import Data screen.
            frmImport importForm = new frmImport(importProfiles, dbAccess, applicationPath, errorLogPath, parameters, cdiMonitorUser);
            importForm.ShowDialog(this);
        } // end method

        //--------------------------------------------------------------------------
        //	menuToolsNavigator_Click()								
        //--------------------------------------------------------------------------
        private void menuToolsNavigator_Click(object sender, System.EventArgs e)
		{
			//Open VELLETRA NAVIGATOR, finding it's path from the registry.
			try
            {
                // Appends the executable name to the folder path stored in the per-user registry
                // value and strips any "file:\" prefix. A stored value of file:\C:\Nav gives
                // C:\Nav\ followed by the executable name. When the value is missing, only the
                // bare name with a leading backslash remains, File.Exists fails, and the not-found
                // message appears.
                string launchPath = "";
                Microsoft.Win32.RegistryKey rk = Registry.CurrentUser.CreateSubKey(@"Software\VELLETRA");
                if (rk.GetValue("VELLETRA_DRG_Navigator") != null)
                {
                    launchPath = rk.GetValue("VELLETRA_DRG_Navigator").ToString();
                }

                launchPath += @"\DRG_Navigator_PC.exe";
                launchPath = launchPath.Replace("file:\\", "");

                //if it exists, launch it, otherwise show an error message
                if (File.Exists(launchPath))
                {
                    Process myProcess = new Process();
                    myProcess.StartInfo.FileName = launchPath;
                    myProcess.Start();
                }
                else
                {
                    MessageBox.Show("The DRG Navigator program was not found.  Please contact VELNOMEX Support to resolve this issue.", "CDI Monitor Error", MessageBoxButtons.OK, MessageBoxIcon.Stop,
                    MessageBoxDefaultButton.Button1);
                }
            } //end try
            catch (Exception ex)
			{
				VELLETRA.ErrorLog.LogError(errorLogPath, "CDI Monitor", "The following error occurred running the menuToolsNavigator_Click method in frmMain: "
					+ ex.Message, cdiMonitorUser.UserName);
				//message box that indicates well there was an error.
				MessageBox.Show("An error occurred opening the VELLETRA DRG Navigator.  Please contact VELNOMEX Technical Support to resolve the issue.",
					"CDI Monitor Error", MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
			}
		} // end method

        //--------------------------------------------------------------------------
        //	menuItem6_Click()								
        //--------------------------------------------------------------------------
        private void menuItem6_Click(object sender, EventArgs e)
        {
            // Upload needs a non-zero client ID and both web service settings. Without them, the
            // user is told upload is unavailable and nothing else runs.
            if (parameters.ClientID == 0 || parameters.WebServiceSiteURL == "" || parameters.WebServiceBulkDatabaseUploadPath == "")
            {
                MessageBox.Show("Database upload is not available in this install.  Please contact VELNOMEX to have database upload configured.",
                    "Database Upload Not Available",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
                return;
            }  

            //Test for facility
            try
            {
                string[] nameArray = cdiMonitorUser.FacilityNameList.Split(",".ToCharArray());

                string selectedFacilitiesIDList = "";
                string selectedFacilitiesNameList = "";
                //If they only have access to 1 facility, then there is no prompt for facility.
                if (nameArray.Length == 0 || nameArray.Length == 1)
                {
                    selectedFacilitiesIDList = cdiMonitorUser.FacilityIDList;
                    selectedFacilitiesNameList = cdiMonitorUser.FacilityNameList;
                }
                else //if not prompt for facility
                {
                    // Facility selection follows the same rule as reports and export, and
                    // cancelling the dialog abandons the upload.
                    frmSelectFacilities frmSingleSelect = new frmSelectFacilities(dbAccess, errorLogPath, cdiMonitorUser, "Report");
                    DialogResult result = frmSingleSelect.ShowDialog(this);
                    if (result != DialogResult.OK)
                        return;
                    selectedFacilitiesIDList = frmSingleSelect.SelectedFacilitiesIDList;
                    selectedFacilitiesNameList = frmSingleSelect.SelectedFacilitiesNameList;
                } // end else
                //show database upload form - it will show a form to perform the database upload.
                Form frm = new frmUploadDatabase(dbAccess, parameters, errorLogPath, cdiMonitorUser, selectedFacilitiesIDList, selectedFacilitiesNameList);
                frm.ShowDialog(this);
            }
            catch (Exception ex)
            {
                VELLETRA.ErrorLog.LogError(errorLogPath, "CDI Monitor", "The following error occurred while attempting to run a database upload: " + ex.Message, cdiMonitorUser.UserName);
                // Any later failure logs the real error but shows the user the same unavailable
                // message.
                MessageBox.Show("Database upload is not available in this install.  Please contact VELNOMEX to have database upload configured.",
                    "Database Upload Not Available",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
            }

        } //end method

        //--------------------------------------------------------------------------
        //	PrintEncounter()								
        //--------------------------------------------------------------------------
        public void PrintEncounter(string encounter)
        {
            //Print an encounter from the client form - using the CDI Encounter Form Report.
            //This method is a bit awkward - and reuses a lot of code from the ReportMenuItem_Click method.
            try
            {
                //Get the Report Object - there is an odd case where the ReportFolder is "Utility"
                VELLETRA.CDIMonitorObjects.Report reportToRun = VELLETRA.CDIMonitorObjects.Report.GetReport("Utility", "CDI Encounter Form", reportFolders);
                
                //Set the encounter number in the parameter.
                VELLETRA.CDIMonitorObjects.ReportParameter param = (VELLETRA.CDIMonitorObjects.ReportParameter)reportToRun.Parameters[0];
                // Looks up the encounter form report under the "Utility" folder and writes the
                // encounter number into its first parameter, which skips the parameter dialog. The
                // facility lists are passed empty, and unlike report menu runs, nothing is written
                // to the activity log.
                param.DataValue = encounter;

                //Create a form to display the report.      
                //Utility reports don't have selected facilites.
                
                frmReport currentReport = new frmReport(reportToRun, this.dbAccess, this.cdiMonitorUser, "", "", parameters);
                
                // Displays the report exactly as ReportMenuItem_Click does: at the origin, sized
                // to the client rectangle and docked to Fill.
                if (currentReport.IsValidForm == true)
                {
                    //Open the report display form and align it.
                    currentReport.Location = new System.Drawing.Point(0, 0);
                    Rectangle appSize = this.ClientRectangle;
                    currentReport.Width = appSize.Width;
                    currentReport.Height = appSize.Height;
                    currentReport.Dock = DockStyle.Fill;
                    LayoutMdi(System.Windows.Forms.MdiLayout.TileVertical);
                    currentReport.Show();
                }
            } //end try
            catch (Exception ex)
            {
                VELLETRA.ErrorLog.LogError(errorLogPath, "CDI Monitor", "The following error occurred printing an encounter from the CDI form: " + ex.Message, cdiMonitorUser.UserName);
                //message box that indicates well there was an error.
                MessageBox.Show("An error occurred printing this Encounter.  Please contact VELNOMEX to resolve the issue.  You can continue to operate the CDI Monitor but may not be able to access reports.", "CDI Monitor Import Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                // After a failure, the shared connection is closed so later report or form work
                // starts fresh.
                dbAccess.CloseConnection();
            }
            
        } //end method

        //--------------------------------------------------------------------------
        //	menuItem5_Click()								
        //--------------------------------------------------------------------------
        private void menuItem5_Click(object sender, EventArgs e)
        {
            // Opens the log viewer modeless, so the main window stays usable while it is open.
            frmErrorLogs errLogForm = new frmErrorLogs(applicationPath, errorLogPath, cdiMonitorUser.UserName);
            errLogForm.Show();
        } //end method

        #endregion

        private void frmCDIMain_Closed(object sender, EventArgs e)
        {
            // dbAccess is still null when Load ended before creating it, for example after a
            // Cancel on the splash screen, hence the check.
            if (dbAccess != null)
                dbAccess.CloseConnection();
        }

        //Automatic logout functionality.
        #region Automatic Logout
        private void InitializeAutoLogout()
        {
            //If the number of users in the database is 0, it means it is a brand new install and they need to be able to use the app to create an administrator login.
            int numUsers = VELLETRA.CDIMonitorObjects.CDIMonitorUsers.GetUserCount(dbAccess);
            // Reads the user count first and closes the connection again.
            dbAccess.CloseConnection();

            // Sets up the timer only when application security is on, Windows user names are not
            // used, automatic logoff is enabled and at least one user exists. Otherwise
            // logoutTimer stays null.
            if (parameters.UseApplicationSecurityIndicator && !parameters.UseWindowsUserNameIndicator && parameters.AutomaticLogoffEnabled && numUsers > 0)
            {
                logoutTimer = new System.Windows.Forms.Timer();
                logoutTimer.Tick += new EventHandler(logoutTimer_Tick);

                // Attaches the handlers recursively to this window and to every control it
                // contains at this moment. Controls and child forms created later are not walked.
                RegisterAutoLogoutEvents(this);

                autoLogoutMinutes = parameters.InactivityThresholdTime;
                
                StartAutoLogoff();
            }
        }

        private void RegisterAutoLogoutEvents(Control control)
        {
            control.Click += new EventHandler(Autologout_Click);
            control.KeyDown += new KeyEventHandler(Autologout_KeyDown);
            foreach (Control ctrl in control.Controls)
            {
                RegisterAutoLogoutEvents(ctrl);
            }
        }

        public void StartAutoLogoff()
        {
            LastActiveTime = DateTime.Now;
            // The interval is the threshold in milliseconds, so 10 minutes gives 600000.
            // LastActiveTime is reset so the countdown starts now.
            logoutTimer.Interval = autoLogoutMinutes * 60000;
            logoutTimer.Start();
        }

        public void StopAutoLogoff()
        {
            logoutTimer.Stop();
        }

        /// <summary>
        /// Only stamps the time. The timer keeps its interval, and the tick handler works out how
        /// long to wait next.
        /// </summary>
        public static void Autologout_Click(object sender, EventArgs e)
        {
            LastActiveTime = DateTime.Now;
        }

        public static void Autologout_KeyDown(object sender, KeyEventArgs e)
        {
            LastActiveTime = DateTime.Now;
        }

        private void logoutTimer_Tick(object sender, EventArgs e)
        {
            // Each tick compares the idle time with the threshold. With a 10-minute threshold and
            // the last activity 4 minutes ago, the next tick is set for the remaining 6 minutes
            // (360000 ms). Logout therefore lands 10 minutes after the last click or key.
            TimeSpan inactiveSpan = new TimeSpan(0, autoLogoutMinutes, 0);
            TimeSpan timespan = DateTime.Now - LastActiveTime;

            if (timespan < inactiveSpan)
            {

                int logoutMilliSecs = Convert.ToInt32(inactiveSpan.TotalMilliseconds - timespan.TotalMilliseconds);
                // The remainder is rounded by Convert.ToInt32, so a gap of 0.4 ms becomes 0. That
                // is replaced with the full interval because a Windows Forms timer needs a
                // positive interval.
                if (logoutMilliSecs <= 0) logoutMilliSecs = autoLogoutMinutes * 60000;
                logoutTimer.Interval = logoutMilliSecs;
            }
            else
            {
                logoutTimer.Stop();

                // Once idle long enough, the timer stops, the main window and every form in
                // ChildForms are hidden, the logout is logged, and a modal re-login dialog opens
                // with the current mode and threshold.
                this.Hide();
                foreach (Form f in ChildForms)
                {
                    f.Hide();
                }

                frmAutoLogout autoLogout = new frmAutoLogout(cdiMonitorUser, dbAccess, this.CurrentFormMode, autoLogoutMinutes);
                VELLETRA.CDIMonitorObjects.Activity.LogSecurityActivity(VELLETRA.CDIMonitorObjects.Activity.ActivityType.Security.UserLogout, this.cdiMonitorUser.UserName);

                ArrayList badList = new ArrayList();

                if (autoLogout.ShowDialog() == DialogResult.OK)
                {
                    // The re-login is already logged as UserLogin by IsValidUser in frmAutoLogout.
                    this.Show();

                    foreach (Form f in ChildForms)
                    {
                        try
                        {
                            // Forms that throw when shown are collected in badList and removed
                            // only after the loop, because removing from an ArrayList while a
                            // foreach walks it throws InvalidOperationException.
                            f.Show();
                        }
                        catch (Exception)
                        {
                            //forms that can no longer be shown are removed from the list.
                            badList.Add(f);
                        }

                    }
                    foreach (Form f in badList)
                        ChildForms.Remove(f);
                    // After a successful re-login, the countdown restarts at the full threshold.
                    logoutTimer.Interval = autoLogoutMinutes * 60000;
                    logoutTimer.Start();
                }
                else
                {
                    // Any result other than OK closes the window and ends the application.
                    this.Close();
                    Application.Exit();
                }
            }
        }
        #endregion

        #region Designer Generated

        //Menus 
        #region MainMenuAndToolbarMenus

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// The main menu is assigned to Menu in InitializeComponent, and Dispose clears that
        /// assignment first.
        /// </summary>
        private System.Windows.Forms.MainMenu mainMenuCDI;
        private System.Windows.Forms.MenuItem menuFile;
        private System.Windows.Forms.MenuItem menuFileForms;
        private System.Windows.Forms.MenuItem menuFileFormsCDI;
        private System.Windows.Forms.MenuItem menuFileFormsCDS;
        private System.Windows.Forms.MenuItem menuFileFormsCoders;
        private System.Windows.Forms.MenuItem menuFileFormsFacilities;
        private System.Windows.Forms.MenuItem menuFileFormsInsurance;
        private System.Windows.Forms.MenuItem menuFileFormsPatientCareUnits;
        private System.Windows.Forms.MenuItem menuFileFormsPhysicians;
        private System.Windows.Forms.MenuItem menuFileFormsQueries;
        private System.Windows.Forms.MenuItem menuFileFormsSpecialties;
        private System.Windows.Forms.MenuItem menuFileFormsDRGSystems;
        private System.Windows.Forms.MenuItem menuQualityReviewers;
        private System.Windows.Forms.MenuItem menuQualityMeasures;
        private System.Windows.Forms.MenuItem menuQualityCriteria;
        private System.Windows.Forms.MenuItem menuQueryEmailCCGroups;
        /// <summary>
        /// Public, unlike most menu fields. LoadReportCategoriesAndMenus adds report categories to
        /// it at run time.
        /// </summary>
        public System.Windows.Forms.MenuItem menuFileReports;
        private System.Windows.Forms.MenuItem menuItem10;
        private System.Windows.Forms.MenuItem menuFileSetup;
        private System.Windows.Forms.MenuItem menuFileSetupDatabase;
        private System.Windows.Forms.MenuItem menuFileSetupSecurity;
        private System.Windows.Forms.MenuItem menuFileSetupSecuritySettings;
        private System.Windows.Forms.MenuItem menuSetupSecurityRoles;
        private System.Windows.Forms.MenuItem menuSetupSecurityUsers;
        private System.Windows.Forms.MenuItem menuSetupSecurityReportCategories;
        private System.Windows.Forms.MenuItem menuItem3;
        private System.Windows.Forms.MenuItem menuFileExit;
        private System.Windows.Forms.MenuItem menuEdit;
        private System.Windows.Forms.MenuItem menuEditSave;
        private System.Windows.Forms.MenuItem menuEditEdit;
        private System.Windows.Forms.MenuItem menuEditAdd;
        private System.Windows.Forms.MenuItem menuEditDelete;
        private System.Windows.Forms.MenuItem menuTools;
        private System.Windows.Forms.MenuItem menuToolsNavigator;
        private System.Windows.Forms.MenuItem menuItem2;
        private System.Windows.Forms.MenuItem menuItem6;
        private System.Windows.Forms.MenuItem menuItem78;
        private System.Windows.Forms.MenuItem menuItem4;
        private System.Windows.Forms.MenuItem menuItem7; 
        private System.Windows.Forms.MenuItem menuItem1;
        private System.Windows.Forms.MenuItem menuHelpAbout;
        private System.Windows.Forms.MenuItem menuItem5;
        private System.Windows.Forms.MenuItem menuFileReportsFinancial;
        private System.Windows.Forms.MenuItem menuFileReportsFinancialCFO;
        private System.Windows.Forms.MenuItem menuFileReportsFinancialCDS;
        private System.Windows.Forms.MenuItem menuFileReportsFinancialCoder;
        private System.Windows.Forms.MenuItem menuFileReportsProductivity;
        private System.Windows.Forms.MenuItem menuFileReportsProductivityCDS;
        private System.Windows.Forms.MenuItem menuFileReportsProductivityCoder;
        private System.Windows.Forms.MenuItem menuFileReportsProductivityPhysician;
        private System.Windows.Forms.MenuItem menuFileReportsProductivityQuery;
        private System.Windows.Forms.MenuItem menuFileReportsProductivityNoResponse;
        private System.Windows.Forms.MenuItem menuFileReportsDatabase;
        private System.Windows.Forms.MenuItem menuFileReportsDatabaseCDS;
        private System.Windows.Forms.MenuItem menuFileReportsDatabaseCoders;
        private System.Windows.Forms.MenuItem menuFileReportsDatabaseFacilities;
        private System.Windows.Forms.MenuItem menuFileReportsDatabaseInsurance;
        private System.Windows.Forms.MenuItem menuFileReportsDatabasePhysicians;
        private System.Windows.Forms.MenuItem menuFileReportsDatabaseQueries;
        private System.Windows.Forms.MenuItem menuFileReportsDatabaseSpecialties;
        private System.Windows.Forms.MenuItem menuFileReportsDatabaseWeights;
        private System.Windows.Forms.MenuItem menuFileReportsDRG;
        private System.Windows.Forms.MenuItem menuFileReportsDRGWorking;
        private System.Windows.Forms.MenuItem menuFileReportsDRGCoder;
        private System.Windows.Forms.MenuItem menuFileReportsDRGSummary;
        private System.Windows.Forms.MenuItem menuFileReportsStatus;
        private System.Windows.Forms.MenuItem menuFileReportsStatusQuery;
        private System.Windows.Forms.MenuItem cmenuCDI;
        private System.Windows.Forms.MenuItem cmenuCDS;
        private System.Windows.Forms.MenuItem cmenuCoders;
        private System.Windows.Forms.MenuItem cmenuPatientCareUnits;
        private System.Windows.Forms.MenuItem cmenuFacilities;
        private System.Windows.Forms.MenuItem cmenuInsurance;
        private System.Windows.Forms.MenuItem cmenuPhysicians;
        private System.Windows.Forms.MenuItem cmenuQueries;
        private System.Windows.Forms.MenuItem cmenuSpecialties;
        private System.Windows.Forms.MenuItem cmenuDRGSystems;
        private System.Windows.Forms.MenuItem cmenuQualityReviewers;
        private System.Windows.Forms.MenuItem cmenuQualityMeasures;
        private System.Windows.Forms.MenuItem cmenuQualityCriteria;
        private System.Windows.Forms.MenuItem cmenuQueryEmailCCGroups;
        private System.Windows.Forms.MenuItem cmenureportsfinancial;
        private System.Windows.Forms.MenuItem cmenureportsfinancialCFO;
        private System.Windows.Forms.MenuItem cmenureportsfinancialCDS;
        private System.Windows.Forms.MenuItem cmenureportsfinancialCoder;
        private System.Windows.Forms.MenuItem cmenureportsProductivity;
        private System.Windows.Forms.MenuItem cmenureportsProductivityCDS;
        private System.Windows.Forms.MenuItem cmenureportsProductivityCoder;
        private System.Windows.Forms.MenuItem cmenureportsProductivityPhysician;
        private System.Windows.Forms.MenuItem cmenureportsProductivityQuery;
        private System.Windows.Forms.MenuItem cmenureportsProductivityNoResponse;
        private System.Windows.Forms.MenuItem menuItem8;
        private System.Windows.Forms.MenuItem menuItem9;
        private System.Windows.Forms.MenuItem cmenureportsDRG;
        private System.Windows.Forms.MenuItem cmenureportsDRGWorking;
        private System.Windows.Forms.MenuItem cmenureportsDRGCoder;
        private System.Windows.Forms.MenuItem cmenureportsDRGSummary;
        private System.Windows.Forms.MenuItem cmenureportsdatabase;
        private System.Windows.Forms.MenuItem cmenureportsdatabaseCDS;
        private System.Windows.Forms.MenuItem cmenureportsdatabaseCoders;
        private System.Windows.Forms.MenuItem cmenureportsdatabaseFacilities;
        private System.Windows.Forms.MenuItem cmenureportsdatabaseInsurance;
        private System.Windows.Forms.MenuItem cmenureportsdatabasePhysicians;
        private System.Windows.Forms.MenuItem cmenureportsdatabaseQueries;
        private System.Windows.Forms.MenuItem cmenureportsdatabaseSpecialties;
        private System.Windows.Forms.MenuItem cmenureportsdatabaseWeights;
        /// <summary>
        /// SetMode's numeric indices depend on the order in which buttons are added to this
        /// toolbar.
        /// </summary>
        private System.Windows.Forms.ToolBar toolBarMain;
        private System.Windows.Forms.ToolBarButton btnForms;
        /// <summary>
        /// Public dropdown attached to btnForms. toolBarMain_ButtonClick shows it under the Forms
        /// button.
        /// </summary>
        public System.Windows.Forms.ContextMenu cmnuForms;
        private System.Windows.Forms.ToolBarButton btnReports;
        /// <summary>
        /// Public dropdown attached to btnReports. Report categories reach it through
        /// btnReports.DropDownMenu.
        /// </summary>
        public System.Windows.Forms.ContextMenu cmnuReports;
        private System.Windows.Forms.ToolBarButton btnS2;
        private System.Windows.Forms.ToolBarButton btnAdd;
        private System.Windows.Forms.ToolBarButton btnEdit;
        private System.Windows.Forms.ToolBarButton btnDelete;
        private System.Windows.Forms.ToolBarButton btnS4;
        private System.Windows.Forms.ToolBarButton btnSave;
        private System.Windows.Forms.ToolBarButton btnCancel;
        private System.Windows.Forms.ToolBarButton btnS6;
        private System.Windows.Forms.ToolBarButton btnClose;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.ImageList imageListLarge;
        private System.Windows.Forms.ImageList imageList2;
        /// <summary>
        /// Logo picture docked to Fill behind the child forms. ShowForm hides it and closeAllForms
        /// shows it again.
        /// </summary>
        private System.Windows.Forms.PictureBox pbxVELLETRA;

        #endregion

        //--------------------------------------------------------------------------
        //	Dispose
        //--------------------------------------------------------------------------
        protected override void Dispose(bool disposing)
        {
            // The menu is taken off first: when Application.Exit runs inside CDIMain_Load, Mono
            // would otherwise set it on the destroyed window once Load returns, and crash.
            Menu = null;
            // components holds the main menu and the image lists created with this.components, so
            // disposing it releases them.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        //--------------------------------------------------------------------------
        //	InitializeComponent
        //--------------------------------------------------------------------------
        private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCDIMain));
            this.mainMenuCDI = new System.Windows.Forms.MainMenu(this.components);
            this.menuFile = new System.Windows.Forms.MenuItem();
            this.menuFileForms = new System.Windows.Forms.MenuItem();
            this.menuFileFormsCDI = new System.Windows.Forms.MenuItem();
            this.menuFileFormsCDS = new System.Windows.Forms.MenuItem();
            this.menuFileFormsCoders = new System.Windows.Forms.MenuItem();
            this.menuFileFormsFacilities = new System.Windows.Forms.MenuItem();
            this.menuFileFormsInsurance = new System.Windows.Forms.MenuItem();
            this.menuFileFormsPatientCareUnits = new System.Windows.Forms.MenuItem();
            this.menuFileFormsPhysicians = new System.Windows.Forms.MenuItem();
            this.menuFileFormsQueries = new System.Windows.Forms.MenuItem();
            this.menuFileFormsSpecialties = new System.Windows.Forms.MenuItem();
            this.menuFileFormsDRGSystems = new System.Windows.Forms.MenuItem();
            this.menuFileReports = new System.Windows.Forms.MenuItem();
            this.menuItem10 = new System.Windows.Forms.MenuItem();
            this.menuFileSetup = new System.Windows.Forms.MenuItem();
            this.menuFileSetupDatabase = new System.Windows.Forms.MenuItem();
            this.menuFileSetupSecurity = new System.Windows.Forms.MenuItem();
            this.menuFileSetupSecuritySettings = new System.Windows.Forms.MenuItem();
            this.menuSetupSecurityRoles = new System.Windows.Forms.MenuItem();
            this.menuSetupSecurityUsers = new System.Windows.Forms.MenuItem();
            this.menuSetupSecurityReportCategories = new System.Windows.Forms.MenuItem();
            this.menuItem3 = new System.Windows.Forms.MenuItem();
            this.menuFileExit = new System.Windows.Forms.MenuItem();
            this.menuEdit = new System.Windows.Forms.MenuItem();
            this.menuEditSave = new System.Windows.Forms.MenuItem();
            this.menuEditEdit = new System.Windows.Forms.MenuItem();
            this.menuEditAdd = new System.Windows.Forms.MenuItem();
            this.menuEditDelete = new System.Windows.Forms.MenuItem();
            this.menuTools = new System.Windows.Forms.MenuItem();
            this.menuToolsNavigator = new System.Windows.Forms.MenuItem();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.menuItem6 = new System.Windows.Forms.MenuItem();
            this.menuItem78 = new System.Windows.Forms.MenuItem();
            this.menuItem4 = new System.Windows.Forms.MenuItem();
            this.menuItem7 = new System.Windows.Forms.MenuItem();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.menuHelpAbout = new System.Windows.Forms.MenuItem();
            this.menuItem5 = new System.Windows.Forms.MenuItem();
            this.menuFileReportsFinancial = new System.Windows.Forms.MenuItem();
            this.menuFileReportsFinancialCFO = new System.Windows.Forms.MenuItem();
            this.menuFileReportsFinancialCDS = new System.Windows.Forms.MenuItem();
            this.menuFileReportsFinancialCoder = new System.Windows.Forms.MenuItem();
            this.menuFileReportsProductivity = new System.Windows.Forms.MenuItem();
            this.menuFileReportsProductivityCDS = new System.Windows.Forms.MenuItem();
            this.menuFileReportsProductivityCoder = new System.Windows.Forms.MenuItem();
            this.menuFileReportsProductivityPhysician = new System.Windows.Forms.MenuItem();
            this.menuFileReportsProductivityQuery = new System.Windows.Forms.MenuItem();
            this.menuFileReportsProductivityNoResponse = new System.Windows.Forms.MenuItem();
            this.menuFileReportsStatus = new System.Windows.Forms.MenuItem();
            this.menuFileReportsStatusQuery = new System.Windows.Forms.MenuItem();
            this.menuFileReportsDRG = new System.Windows.Forms.MenuItem();
            this.menuFileReportsDRGWorking = new System.Windows.Forms.MenuItem();
            this.menuFileReportsDRGCoder = new System.Windows.Forms.MenuItem();
            this.menuFileReportsDRGSummary = new System.Windows.Forms.MenuItem();
            this.menuFileReportsDatabase = new System.Windows.Forms.MenuItem();
            this.menuFileReportsDatabaseCDS = new System.Windows.Forms.MenuItem();
            this.menuFileReportsDatabaseCoders = new System.Windows.Forms.MenuItem();
            this.menuFileReportsDatabaseFacilities = new System.Windows.Forms.MenuItem();
            this.menuFileReportsDatabaseInsurance = new System.Windows.Forms.MenuItem();
            this.menuFileReportsDatabasePhysicians = new System.Windows.Forms.MenuItem();
            this.menuFileReportsDatabaseQueries = new System.Windows.Forms.MenuItem();
            this.menuFileReportsDatabaseSpecialties = new System.Windows.Forms.MenuItem();
            this.menuFileReportsDatabaseWeights = new System.Windows.Forms.MenuItem();
            this.toolBarMain = new System.Windows.Forms.ToolBar();
            this.btnForms = new System.Windows.Forms.ToolBarButton();
            this.cmnuForms = new System.Windows.Forms.ContextMenu();
            this.cmenuCDI = new System.Windows.Forms.MenuItem();
            this.cmenuCDS = new System.Windows.Forms.MenuItem();
            this.cmenuCoders = new System.Windows.Forms.MenuItem();
            this.cmenuFacilities = new System.Windows.Forms.MenuItem();
            this.cmenuInsurance = new System.Windows.Forms.MenuItem();
            this.cmenuPatientCareUnits = new System.Windows.Forms.MenuItem();
            this.cmenuPhysicians = new System.Windows.Forms.MenuItem();
            this.cmenuQueries = new System.Windows.Forms.MenuItem();
            this.cmenuSpecialties = new System.Windows.Forms.MenuItem();
            this.cmenuDRGSystems = new System.Windows.Forms.MenuItem();
            this.btnReports = new System.Windows.Forms.ToolBarButton();
            this.cmnuReports = new System.Windows.Forms.ContextMenu();
            this.btnS2 = new System.Windows.Forms.ToolBarButton();
            this.btnAdd = new System.Windows.Forms.ToolBarButton();
            this.btnEdit = new System.Windows.Forms.ToolBarButton();
            this.btnDelete = new System.Windows.Forms.ToolBarButton();
            this.btnS4 = new System.Windows.Forms.ToolBarButton();
            this.btnSave = new System.Windows.Forms.ToolBarButton();
            this.btnCancel = new System.Windows.Forms.ToolBarButton();
            this.btnS6 = new System.Windows.Forms.ToolBarButton();
            this.btnClose = new System.Windows.Forms.ToolBarButton();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.cmenureportsfinancial = new System.Windows.Forms.MenuItem();
            this.cmenureportsfinancialCFO = new System.Windows.Forms.MenuItem();
            this.cmenureportsfinancialCDS = new System.Windows.Forms.MenuItem();
            this.cmenureportsfinancialCoder = new System.Windows.Forms.MenuItem();
            this.cmenureportsProductivity = new System.Windows.Forms.MenuItem();
            this.cmenureportsProductivityCDS = new System.Windows.Forms.MenuItem();
            this.cmenureportsProductivityCoder = new System.Windows.Forms.MenuItem();
            this.cmenureportsProductivityPhysician = new System.Windows.Forms.MenuItem();
            this.cmenureportsProductivityQuery = new System.Windows.Forms.MenuItem();
            this.cmenureportsProductivityNoResponse = new System.Windows.Forms.MenuItem();
            this.menuItem8 = new System.Windows.Forms.MenuItem();
            this.menuItem9 = new System.Windows.Forms.MenuItem();
            this.cmenureportsDRG = new System.Windows.Forms.MenuItem();
            this.cmenureportsDRGWorking = new System.Windows.Forms.MenuItem();
            this.cmenureportsDRGCoder = new System.Windows.Forms.MenuItem();
            this.cmenureportsDRGSummary = new System.Windows.Forms.MenuItem();
            this.cmenureportsdatabase = new System.Windows.Forms.MenuItem();
            this.cmenureportsdatabaseCDS = new System.Windows.Forms.MenuItem();
            this.cmenureportsdatabaseCoders = new System.Windows.Forms.MenuItem();
            this.cmenureportsdatabaseFacilities = new System.Windows.Forms.MenuItem();
            this.cmenureportsdatabaseInsurance = new System.Windows.Forms.MenuItem();
            this.cmenureportsdatabasePhysicians = new System.Windows.Forms.MenuItem();
            this.cmenureportsdatabaseQueries = new System.Windows.Forms.MenuItem();
            this.cmenureportsdatabaseSpecialties = new System.Windows.Forms.MenuItem();
            this.cmenureportsdatabaseWeights = new System.Windows.Forms.MenuItem();
            this.imageListLarge = new System.Windows.Forms.ImageList(this.components);
            this.imageList2 = new System.Windows.Forms.ImageList(this.components);
            this.pbxVELLETRA = new System.Windows.Forms.PictureBox();
            this.menuQualityReviewers = new System.Windows.Forms.MenuItem();
            this.menuQualityMeasures = new System.Windows.Forms.MenuItem();
            this.menuQualityCriteria = new System.Windows.Forms.MenuItem();
            this.cmenuQualityReviewers = new System.Windows.Forms.MenuItem();
            this.cmenuQualityMeasures = new System.Windows.Forms.MenuItem();
            this.cmenuQualityCriteria = new System.Windows.Forms.MenuItem();
            this.menuQueryEmailCCGroups = new System.Windows.Forms.MenuItem();
            this.cmenuQueryEmailCCGroups = new System.Windows.Forms.MenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.pbxVELLETRA)).BeginInit();
            this.SuspendLayout();
            // 
            // mainMenuCDI
            // 
            this.mainMenuCDI.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuFile,
            this.menuEdit,
            this.menuTools,
            this.menuItem1});
            // 
            // menuFile
            // 
            this.menuFile.Index = 0;
            this.menuFile.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuFileForms,
            this.menuFileReports,
            this.menuItem10,
            this.menuFileSetup,
            this.menuItem3,
            this.menuFileExit});
            this.menuFile.Text = "&File";
            // 
            // menuFileForms
            // 
            this.menuFileForms.Index = 0;
            this.menuFileForms.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuFileFormsCDI,
            this.menuFileFormsCDS,
            this.menuFileFormsCoders,
            this.menuFileFormsFacilities,
            this.menuFileFormsInsurance,
            this.menuFileFormsPatientCareUnits,
            this.menuFileFormsPhysicians,
            this.menuFileFormsQueries,
            this.menuFileFormsSpecialties,
            this.menuFileFormsDRGSystems,
            this.menuQualityReviewers,
            this.menuQualityMeasures,
            this.menuQualityCriteria,
            this.menuQueryEmailCCGroups});
            this.menuFileForms.Text = "&Forms";
            // 
            // menuFileFormsCDI
            // 
            this.menuFileFormsCDI.Index = 0;
            this.menuFileFormsCDI.Text = "&CDI";
            this.menuFileFormsCDI.Click += new System.EventHandler(this.LoadCDI);
            // 
            // menuFileFormsCDS
            // 
            this.menuFileFormsCDS.Index = 1;
            this.menuFileFormsCDS.Text = "C&DS";
            this.menuFileFormsCDS.Click += new System.EventHandler(this.LoadCDS);
            // 
            // menuFileFormsCoders
            // 
            this.menuFileFormsCoders.Index = 2;
            this.menuFileFormsCoders.Text = "C&oders";
            this.menuFileFormsCoders.Click += new System.EventHandler(this.LoadCoders);
            // 
            // menuFileFormsFacilities
            // 
            this.menuFileFormsFacilities.Index = 3;
            this.menuFileFormsFacilities.Text = "&Facilities";
            this.menuFileFormsFacilities.Click += new System.EventHandler(this.LoadFacilities);
            // 
            // menuFileFormsInsurance
            // 
            this.menuFileFormsInsurance.Index = 4;
            this.menuFileFormsInsurance.Text = "&Insurance";
            this.menuFileFormsInsurance.Click += new System.EventHandler(this.LoadInsurance);
            // 
            // menuFileFormsPatientCareUnits
            // 
            this.menuFileFormsPatientCareUnits.Index = 5;
            this.menuFileFormsPatientCareUnits.Text = "&Patient Care Units";
            this.menuFileFormsPatientCareUnits.Click += new System.EventHandler(this.LoadPatientCareUnits);
            // 
            // menuFileFormsPhysicians
            // 
            this.menuFileFormsPhysicians.Index = 6;
            this.menuFileFormsPhysicians.Text = "&Physicians";
            this.menuFileFormsPhysicians.Click += new System.EventHandler(this.LoadPhysicians);
            // 
            // menuFileFormsQueries
            // 
            this.menuFileFormsQueries.Index = 7;
            this.menuFileFormsQueries.Text = "&Queries";
            this.menuFileFormsQueries.Click += new System.EventHandler(this.LoadQueries);
            // 
            // menuFileFormsSpecialties
            // 
            this.menuFileFormsSpecialties.Index = 8;
            this.menuFileFormsSpecialties.Text = "&Specialties";
            this.menuFileFormsSpecialties.Click += new System.EventHandler(this.LoadSpecialites);
            // 
            // menuFileFormsDRGSystems
            // 
            this.menuFileFormsDRGSystems.Index = 9;
            this.menuFileFormsDRGSystems.Text = "&DRG Systems";
            this.menuFileFormsDRGSystems.Click += new System.EventHandler(this.LoadDRGSystems);
            // 
            // menuFileReports
            // 
            this.menuFileReports.Index = 1;
            this.menuFileReports.Text = "&Reports";
            // 
            // menuItem10
            // 
            this.menuItem10.Index = 2;
            this.menuItem10.Text = "-";
            // 
            // menuFileSetup
            // 
            this.menuFileSetup.Index = 3;
            this.menuFileSetup.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuFileSetupDatabase,
            this.menuFileSetupSecurity});
            this.menuFileSetup.Text = "&Setup";
            // 
            // menuFileSetupDatabase
            // 
            this.menuFileSetupDatabase.Index = 0;
            this.menuFileSetupDatabase.Text = "&Settings";
            this.menuFileSetupDatabase.Click += new System.EventHandler(this.menuFileSetupDatabase_Click);
            // 
            // menuFileSetupSecurity
            // 
            this.menuFileSetupSecurity.Index = 1;
            this.menuFileSetupSecurity.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuFileSetupSecuritySettings,
            this.menuSetupSecurityRoles,
            this.menuSetupSecurityUsers,
            this.menuSetupSecurityReportCategories});
            this.menuFileSetupSecurity.Text = "S&ecurity";
            // 
            // menuFileSetupSecuritySettings
            // 
            this.menuFileSetupSecuritySettings.Index = 0;
            this.menuFileSetupSecuritySettings.Text = "Security Settings";
            this.menuFileSetupSecuritySettings.Click += new System.EventHandler(this.menuFileSetupSecuritySettings_Click);
            // 
            // menuSetupSecurityRoles
            // 
            this.menuSetupSecurityRoles.Index = 1;
            this.menuSetupSecurityRoles.Text = "Manage Roles";
            this.menuSetupSecurityRoles.Click += new System.EventHandler(this.menuSetupSecurityRoles_Click);
            // 
            // menuSetupSecurityUsers
            // 
            this.menuSetupSecurityUsers.Index = 2;
            this.menuSetupSecurityUsers.Text = "Manage Users";
            this.menuSetupSecurityUsers.Click += new System.EventHandler(this.menuSetupSecurityUsers_Click);
            // 
            // menuSetupSecurityReportCategories
            // 
            this.menuSetupSecurityReportCategories.Index = 3;
            this.menuSetupSecurityReportCategories.Text = "Report Categories";
            this.menuSetupSecurityReportCategories.Click += new System.EventHandler(this.menuSetupSecurityReportCategories_Click);
            // 
            // menuItem3
            // 
            this.menuItem3.Index = 4;
            this.menuItem3.Text = "-";
            // 
            // menuFileExit
            // 
            this.menuFileExit.Index = 5;
            this.menuFileExit.Text = "&Exit";
            this.menuFileExit.Click += new System.EventHandler(this.menuFileExit_Click);
            // 
            // menuEdit
            // 
            this.menuEdit.Index = 1;
            this.menuEdit.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuEditSave,
            this.menuEditEdit,
            this.menuEditAdd,
            this.menuEditDelete});
            this.menuEdit.Text = "&Edit";
            // 
            // menuEditSave
            // 
            this.menuEditSave.Index = 0;
            this.menuEditSave.Shortcut = System.Windows.Forms.Shortcut.F2;
            this.menuEditSave.Text = "&Save Record";
            this.menuEditSave.Click += new System.EventHandler(this.menuEditSave_Click);
            // 
            // menuEditEdit
            // 
            this.menuEditEdit.Index = 1;
            this.menuEditEdit.Shortcut = System.Windows.Forms.Shortcut.F3;
            this.menuEditEdit.Text = "&Edit Record";
            this.menuEditEdit.Click += new System.EventHandler(this.menuEditEdit_Click);
            // 
            // menuEditAdd
            // 
            this.menuEditAdd.Index = 2;
            this.menuEditAdd.Shortcut = System.Windows.Forms.Shortcut.F4;
            this.menuEditAdd.Text = "&Add Record";
            this.menuEditAdd.Click += new System.EventHandler(this.menuEditAdd_Click);
            // 
            // menuEditDelete
            // 
            this.menuEditDelete.Index = 3;
            this.menuEditDelete.Shortcut = System.Windows.Forms.Shortcut.F5;
            this.menuEditDelete.Text = "&Delete Record";
            this.menuEditDelete.Click += new System.EventHandler(this.menuEditDelete_Click);
            // 
            // menuTools
            // 
            this.menuTools.Index = 2;
            this.menuTools.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuToolsNavigator,
            this.menuItem2,
            this.menuItem6,
            this.menuItem78,
            this.menuItem4,
            this.menuItem7});
            this.menuTools.Text = "&Tools";
            // 
            // menuToolsNavigator
            // 
            this.menuToolsNavigator.Index = 0;
            this.menuToolsNavigator.Text = "DRG Navigator";
            this.menuToolsNavigator.Click += new System.EventHandler(this.menuToolsNavigator_Click);
            // 
            // menuItem2
            // 
            this.menuItem2.Index = 1;
            this.menuItem2.Text = "Import Data";
            this.menuItem2.Click += new System.EventHandler(this.menuItem2_Click);
            // 
            // menuItem6
            // 
            this.menuItem6.Index = 2;
            this.menuItem6.Text = "Upload Database To VELNOMEX";
            this.menuItem6.Click += new System.EventHandler(this.menuItem6_Click);
            // 
            // menuItem78
            // 
            this.menuItem78.Index = 3;
            this.menuItem78.Text = "Export Data";
            this.menuItem78.Click += new System.EventHandler(this.menuItem78_Click);
            // 
            // menuItem4
            // 
            this.menuItem4.Index = 4;
            this.menuItem4.Text = "Update Relative Weights";
            this.menuItem4.Click += new System.EventHandler(this.menuItem4_Click);
            // 
            // menuItem7
            // 
            this.menuItem7.Index = 5;
            this.menuItem7.Text = "Archive && Purge Records";
            this.menuItem7.Click += new System.EventHandler(this.menuItem7_Click);
            // 
            // menuItem1
            // 
            this.menuItem1.Index = 3;
            this.menuItem1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuHelpAbout,
            this.menuItem5});
            this.menuItem1.Text = "&Help";
            // 
            // menuHelpAbout
            // 
            this.menuHelpAbout.Index = 0;
            this.menuHelpAbout.Text = "&About CDI Monitor";
            this.menuHelpAbout.Click += new System.EventHandler(this.menuHelpAbout_Click);
            // 
            // menuItem5
            // 
            this.menuItem5.Index = 1;
            this.menuItem5.Text = "View Application  Logs";
            this.menuItem5.Click += new System.EventHandler(this.menuItem5_Click);
            // 
            // menuFileReportsFinancial
            // 
            this.menuFileReportsFinancial.Index = -1;
            this.menuFileReportsFinancial.Text = "";
            // 
            // menuFileReportsFinancialCFO
            // 
            this.menuFileReportsFinancialCFO.Index = -1;
            this.menuFileReportsFinancialCFO.Text = "";
            // 
            // menuFileReportsFinancialCDS
            // 
            this.menuFileReportsFinancialCDS.Index = -1;
            this.menuFileReportsFinancialCDS.Text = "";
            // 
            // menuFileReportsFinancialCoder
            // 
            this.menuFileReportsFinancialCoder.Index = -1;
            this.menuFileReportsFinancialCoder.Text = "";
            // 
            // menuFileReportsProductivity
            // 
            this.menuFileReportsProductivity.Index = -1;
            this.menuFileReportsProductivity.Text = "";
            // 
            // menuFileReportsProductivityCDS
            // 
            this.menuFileReportsProductivityCDS.Index = -1;
            this.menuFileReportsProductivityCDS.Text = "";
            // 
            // menuFileReportsProductivityCoder
            // 
            this.menuFileReportsProductivityCoder.Index = -1;
            this.menuFileReportsProductivityCoder.Text = "";
            // 
            // menuFileReportsProductivityPhysician
            // 
            this.menuFileReportsProductivityPhysician.Index = -1;
            this.menuFileReportsProductivityPhysician.Text = "";
            // 
            // menuFileReportsProductivityQuery
            // 
            this.menuFileReportsProductivityQuery.Index = -1;
            this.menuFileReportsProductivityQuery.Text = "";
            // 
            // menuFileReportsProductivityNoResponse
            // 
            this.menuFileReportsProductivityNoResponse.Index = -1;
            this.menuFileReportsProductivityNoResponse.Text = "";
            // 
            // menuFileReportsStatus
            // 
            this.menuFileReportsStatus.Index = -1;
            this.menuFileReportsStatus.Text = "";
            // 
            // menuFileReportsStatusQuery
            // 
            this.menuFileReportsStatusQuery.Index = -1;
            this.menuFileReportsStatusQuery.Text = "";
            // 
            // menuFileReportsDRG
            // 
            this.menuFileReportsDRG.Index = -1;
            this.menuFileReportsDRG.Text = "";
            // 
            // menuFileReportsDRGWorking
            // 
            this.menuFileReportsDRGWorking.Index = -1;
            this.menuFileReportsDRGWorking.Text = "";
            // 
            // menuFileReportsDRGCoder
            // 
            this.menuFileReportsDRGCoder.Index = -1;
            this.menuFileReportsDRGCoder.Text = "";
            // 
            // menuFileReportsDRGSummary
            // 
            this.menuFileReportsDRGSummary.Index = -1;
            this.menuFileReportsDRGSummary.Text = "";
            // 
            // menuFileReportsDatabase
            // 
            this.menuFileReportsDatabase.Index = -1;
            this.menuFileReportsDatabase.Text = "";
            // 
            // menuFileReportsDatabaseCDS
            // 
            this.menuFileReportsDatabaseCDS.Index = -1;
            this.menuFileReportsDatabaseCDS.Text = "";
            // 
            // menuFileReportsDatabaseCoders
            // 
            this.menuFileReportsDatabaseCoders.Index = -1;
            this.menuFileReportsDatabaseCoders.Text = "";
            // 
            // menuFileReportsDatabaseFacilities
            // 
            this.menuFileReportsDatabaseFacilities.Index = -1;
            this.menuFileReportsDatabaseFacilities.Text = "";
            // 
            // menuFileReportsDatabaseInsurance
            // 
            this.menuFileReportsDatabaseInsurance.Index = -1;
            this.menuFileReportsDatabaseInsurance.Text = "";
            // 
            // menuFileReportsDatabasePhysicians
            // 
            this.menuFileReportsDatabasePhysicians.Index = -1;
            this.menuFileReportsDatabasePhysicians.Text = "";
            // 
            // menuFileReportsDatabaseQueries
            // 
            this.menuFileReportsDatabaseQueries.Index = -1;
            this.menuFileReportsDatabaseQueries.Text = "";
            // 
            // menuFileReportsDatabaseSpecialties
            // 
            this.menuFileReportsDatabaseSpecialties.Index = -1;
            this.menuFileReportsDatabaseSpecialties.Text = "";
            // 
            // menuFileReportsDatabaseWeights
            // 
            this.menuFileReportsDatabaseWeights.Index = -1;
            this.menuFileReportsDatabaseWeights.Text = "";
            // 
            // toolBarMain
            // 
            this.toolBarMain.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
            this.toolBarMain.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
            this.btnForms,
            this.btnReports,
            this.btnS2,
            this.btnAdd,
            this.btnEdit,
            this.btnDelete,
            this.btnS4,
            this.btnSave,
            this.btnCancel,
            this.btnS6,
            this.btnClose});
            this.toolBarMain.ButtonSize = new System.Drawing.Size(75, 22);
            this.toolBarMain.DropDownArrows = true;
            this.toolBarMain.ImageList = this.imageList1;
            this.toolBarMain.Location = new System.Drawing.Point(0, 0);
            this.toolBarMain.Name = "toolBarMain";
            this.toolBarMain.ShowToolTips = true;
            this.toolBarMain.Size = new System.Drawing.Size(792, 28);
            this.toolBarMain.TabIndex = 1;
            this.toolBarMain.TextAlign = System.Windows.Forms.ToolBarTextAlign.Right;
            this.toolBarMain.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBarMain_ButtonClick);
            // 
            // btnForms
            // 
            this.btnForms.DropDownMenu = this.cmnuForms;
            this.btnForms.ImageIndex = 6;
            this.btnForms.Name = "btnForms";
            this.btnForms.Style = System.Windows.Forms.ToolBarButtonStyle.DropDownButton;
            this.btnForms.Tag = "tgForms";
            this.btnForms.Text = "Forms";
            this.btnForms.ToolTipText = "Select Form to View";
            // 
            // cmnuForms
            // 
            this.cmnuForms.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.cmenuCDI,
            this.cmenuCDS,
            this.cmenuCoders,
            this.cmenuFacilities,
            this.cmenuInsurance,
            this.cmenuPatientCareUnits,
            this.cmenuPhysicians,
            this.cmenuQueries,
            this.cmenuSpecialties,
            this.cmenuDRGSystems,
            this.cmenuQualityReviewers,
            this.cmenuQualityMeasures,
            this.cmenuQualityCriteria,
            this.cmenuQueryEmailCCGroups});
            // 
            // cmenuCDI
            // 
            this.cmenuCDI.Index = 0;
            this.cmenuCDI.Text = "CDI";
            this.cmenuCDI.Click += new System.EventHandler(this.LoadCDI);
            // 
            // cmenuCDS
            // 
            this.cmenuCDS.Index = 1;
            this.cmenuCDS.Text = "CDS";
            this.cmenuCDS.Click += new System.EventHandler(this.LoadCDS);
            // 
            // cmenuCoders
            // 
            this.cmenuCoders.Index = 2;
            this.cmenuCoders.Text = "Coders";
            this.cmenuCoders.Click += new System.EventHandler(this.LoadCoders);
            // 
            // cmenuFacilities
            // 
            this.cmenuFacilities.Index = 3;
            this.cmenuFacilities.Text = "Facilities";
            this.cmenuFacilities.Click += new System.EventHandler(this.LoadFacilities);
            // 
            // cmenuInsurance
            // 
            this.cmenuInsurance.Index = 4;
            this.cmenuInsurance.Text = "Insurance";
            this.cmenuInsurance.Click += new System.EventHandler(this.LoadInsurance);
            // 
            // cmenuPatientCareUnits
            // 
            this.cmenuPatientCareUnits.Index = 5;
            this.cmenuPatientCareUnits.Text = "Patient Care Units";
            this.cmenuPatientCareUnits.Click += new System.EventHandler(this.LoadPatientCareUnits);
            // 
            // cmenuPhysicians
            // 
            this.cmenuPhysicians.Index = 6;
            this.cmenuPhysicians.Text = "Physicians";
            this.cmenuPhysicians.Click += new System.EventHandler(this.LoadPhysicians);
            // 
            // cmenuQueries
            // 
            this.cmenuQueries.Index = 7;
            this.cmenuQueries.Text = "Queries";
            this.cmenuQueries.Click += new System.EventHandler(this.LoadQueries);
            // 
            // cmenuSpecialties
            // 
            this.cmenuSpecialties.Index = 8;
            this.cmenuSpecialties.Text = "Specialties";
            this.cmenuSpecialties.Click += new System.EventHandler(this.LoadSpecialites);
            // 
            // cmenuDRGSystems
            // 
            this.cmenuDRGSystems.Index = 9;
            this.cmenuDRGSystems.Text = "DRG Systems";
            this.cmenuDRGSystems.Click += new System.EventHandler(this.LoadDRGSystems);
            // 
            // cmenuQualityReviewers
            // 
            this.cmenuQualityReviewers.Index = 10;
            this.cmenuQualityReviewers.Text = "Quality Reviewers";
            this.cmenuQualityReviewers.Click += new System.EventHandler(this.LoadQualityReviewers);
            // 
            // cmenuQualityMeasures
            // 
            this.cmenuQualityMeasures.Index = 11;
            this.cmenuQualityMeasures.Text = "Quality Measures";
            this.cmenuQualityMeasures.Click += new System.EventHandler(this.LoadQualityMeasure);
            // 
            // cmenuQualityCriteria
            // 
            this.cmenuQualityCriteria.Index = 12;
            this.cmenuQualityCriteria.Text = "Quality Criteria";
            this.cmenuQualityCriteria.Click += new System.EventHandler(this.LoadQualityCriteria);
            // 
            // cmenuQueryEmailCCGroups
            // 
            this.cmenuQueryEmailCCGroups.Index = 13;
            this.cmenuQueryEmailCCGroups.Text = "Query Email CC Groups";
            this.cmenuQueryEmailCCGroups.Click += new System.EventHandler(this.LoadQueryEmailCCGroups);
            // 
            // btnReports
            // 
            this.btnReports.DropDownMenu = this.cmnuReports;
            this.btnReports.ImageIndex = 7;
            this.btnReports.Name = "btnReports";
            this.btnReports.Style = System.Windows.Forms.ToolBarButtonStyle.DropDownButton;
            this.btnReports.Tag = "tgReports";
            this.btnReports.Text = "Reports";
            this.btnReports.ToolTipText = "Select Report to View";
            // 
            // btnS2
            // 
            this.btnS2.Name = "btnS2";
            this.btnS2.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // btnAdd
            // 
            this.btnAdd.ImageIndex = 0;
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Tag = "tgAdd";
            this.btnAdd.Text = "Add";
            this.btnAdd.ToolTipText = "Add new record";
            // 
            // btnEdit
            // 
            this.btnEdit.ImageIndex = 1;
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Tag = "tgEdit";
            this.btnEdit.Text = "Edit";
            this.btnEdit.ToolTipText = "Edit displayed record";
            // 
            // btnDelete
            // 
            this.btnDelete.ImageIndex = 2;
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Tag = "tgDelete";
            this.btnDelete.Text = "Delete";
            this.btnDelete.ToolTipText = "Delete displayed record";
            // 
            // btnS4
            // 
            this.btnS4.Name = "btnS4";
            this.btnS4.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // btnSave
            // 
            this.btnSave.ImageIndex = 3;
            this.btnSave.Name = "btnSave";
            this.btnSave.Tag = "tgSave";
            this.btnSave.Text = "Save";
            this.btnSave.ToolTipText = "Save Record";
            // 
            // btnCancel
            // 
            this.btnCancel.ImageIndex = 4;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Tag = "tgCancel";
            this.btnCancel.Text = "Cancel";
            this.btnCancel.ToolTipText = "Cancel Record Add or Edit";
            // 
            // btnS6
            // 
            this.btnS6.Name = "btnS6";
            this.btnS6.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // btnClose
            // 
            this.btnClose.ImageIndex = 5;
            this.btnClose.Name = "btnClose";
            this.btnClose.Tag = "tgClose";
            this.btnClose.Text = "Close";
            this.btnClose.ToolTipText = "Close Active Form";
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Magenta;
            this.imageList1.Images.SetKeyName(0, "");
            this.imageList1.Images.SetKeyName(1, "");
            this.imageList1.Images.SetKeyName(2, "");
            this.imageList1.Images.SetKeyName(3, "");
            this.imageList1.Images.SetKeyName(4, "");
            this.imageList1.Images.SetKeyName(5, "");
            this.imageList1.Images.SetKeyName(6, "");
            this.imageList1.Images.SetKeyName(7, "");
            this.imageList1.Images.SetKeyName(8, "");
            this.imageList1.Images.SetKeyName(9, "");
            this.imageList1.Images.SetKeyName(10, "");
            // 
            // cmenureportsfinancial
            // 
            this.cmenureportsfinancial.Index = -1;
            this.cmenureportsfinancial.Text = "";
            // 
            // cmenureportsfinancialCFO
            // 
            this.cmenureportsfinancialCFO.Index = -1;
            this.cmenureportsfinancialCFO.Text = "";
            // 
            // cmenureportsfinancialCDS
            // 
            this.cmenureportsfinancialCDS.Index = -1;
            this.cmenureportsfinancialCDS.Text = "";
            // 
            // cmenureportsfinancialCoder
            // 
            this.cmenureportsfinancialCoder.Index = -1;
            this.cmenureportsfinancialCoder.Text = "";
            // 
            // cmenureportsProductivity
            // 
            this.cmenureportsProductivity.Index = -1;
            this.cmenureportsProductivity.Text = "";
            // 
            // cmenureportsProductivityCDS
            // 
            this.cmenureportsProductivityCDS.Index = -1;
            this.cmenureportsProductivityCDS.Text = "";
            // 
            // cmenureportsProductivityCoder
            // 
            this.cmenureportsProductivityCoder.Index = -1;
            this.cmenureportsProductivityCoder.Text = "";
            // 
            // cmenureportsProductivityPhysician
            // 
            this.cmenureportsProductivityPhysician.Index = -1;
            this.cmenureportsProductivityPhysician.Text = "";
            // 
            // cmenureportsProductivityQuery
            // 
            this.cmenureportsProductivityQuery.Index = -1;
            this.cmenureportsProductivityQuery.Text = "";
            // 
            // cmenureportsProductivityNoResponse
            // 
            this.cmenureportsProductivityNoResponse.Index = -1;
            this.cmenureportsProductivityNoResponse.Text = "";
            // 
            // menuItem8
            // 
            this.menuItem8.Index = -1;
            this.menuItem8.Text = "";
            // 
            // menuItem9
            // 
            this.menuItem9.Index = -1;
            this.menuItem9.Text = "";
            // 
            // cmenureportsDRG
            // 
            this.cmenureportsDRG.Index = -1;
            this.cmenureportsDRG.Text = "";
            // 
            // cmenureportsDRGWorking
            // 
            this.cmenureportsDRGWorking.Index = -1;
            this.cmenureportsDRGWorking.Text = "";
            // 
            // cmenureportsDRGCoder
            // 
            this.cmenureportsDRGCoder.Index = -1;
            this.cmenureportsDRGCoder.Text = "";
            // 
            // cmenureportsDRGSummary
            // 
            this.cmenureportsDRGSummary.Index = -1;
            this.cmenureportsDRGSummary.Text = "";
            // 
            // cmenureportsdatabase
            // 
            this.cmenureportsdatabase.Index = -1;
            this.cmenureportsdatabase.Text = "";
            // 
            // cmenureportsdatabaseCDS
            // 
            this.cmenureportsdatabaseCDS.Index = -1;
            this.cmenureportsdatabaseCDS.Text = "";
            // 
            // cmenureportsdatabaseCoders
            // 
            this.cmenureportsdatabaseCoders.Index = -1;
            this.cmenureportsdatabaseCoders.Text = "";
            // 
            // cmenureportsdatabaseFacilities
            // 
            this.cmenureportsdatabaseFacilities.Index = -1;
            this.cmenureportsdatabaseFacilities.Text = "";
            // 
            // cmenureportsdatabaseInsurance
            // 
            this.cmenureportsdatabaseInsurance.Index = -1;
            this.cmenureportsdatabaseInsurance.Text = "";
            // 
            // cmenureportsdatabasePhysicians
            // 
            this.cmenureportsdatabasePhysicians.Index = -1;
            this.cmenureportsdatabasePhysicians.Text = "";
            // 
            // cmenureportsdatabaseQueries
            // 
            this.cmenureportsdatabaseQueries.Index = -1;
            this.cmenureportsdatabaseQueries.Text = "";
            // 
            // cmenureportsdatabaseSpecialties
            // 
            this.cmenureportsdatabaseSpecialties.Index = -1;
            this.cmenureportsdatabaseSpecialties.Text = "";
            // 
            // cmenureportsdatabaseWeights
            // 
            this.cmenureportsdatabaseWeights.Index = -1;
            this.cmenureportsdatabaseWeights.Text = "";
            // 
            // imageListLarge
            // 
            this.imageListLarge.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListLarge.ImageStream")));
            this.imageListLarge.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListLarge.Images.SetKeyName(0, "");
            this.imageListLarge.Images.SetKeyName(1, "");
            this.imageListLarge.Images.SetKeyName(2, "");
            this.imageListLarge.Images.SetKeyName(3, "");
            this.imageListLarge.Images.SetKeyName(4, "");
            this.imageListLarge.Images.SetKeyName(5, "");
            this.imageListLarge.Images.SetKeyName(6, "");
            // 
            // imageList2
            // 
            this.imageList2.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList2.ImageStream")));
            this.imageList2.TransparentColor = System.Drawing.Color.Magenta;
            this.imageList2.Images.SetKeyName(0, "");
            this.imageList2.Images.SetKeyName(1, "");
            this.imageList2.Images.SetKeyName(2, "");
            // 
            // pbxVELLETRA
            // 
            this.pbxVELLETRA.BackColor = System.Drawing.Color.White;
            this.pbxVELLETRA.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pbxVELLETRA.Image = ((System.Drawing.Image)(resources.GetObject("pbxVELLETRA.Image")));
            this.pbxVELLETRA.Location = new System.Drawing.Point(0, 28);
            this.pbxVELLETRA.Name = "pbxVELLETRA";
            this.pbxVELLETRA.Size = new System.Drawing.Size(792, 509);
            this.pbxVELLETRA.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pbxVELLETRA.TabIndex = 28;
            this.pbxVELLETRA.TabStop = false;
            // 
            // menuQualityReviewers
            // 
            this.menuQualityReviewers.Index = 10;
            this.menuQualityReviewers.Text = "Quality Reviewers";
            this.menuQualityReviewers.Click += new System.EventHandler(this.LoadQualityReviewers);
            // 
            // menuQualityMeasures
            // 
            this.menuQualityMeasures.Index = 11;
            this.menuQualityMeasures.Text = "Quality Measures";
            this.menuQualityMeasures.Click += new System.EventHandler(this.LoadQualityMeasure);
            // 
            // menuQualityCriteria
            // 
            this.menuQualityCriteria.Index = 12;
            this.menuQualityCriteria.Text = "Quality Criteria";
            this.menuQualityCriteria.Click += new System.EventHandler(this.LoadQualityCriteria);
            // 
            // menuQueryEmailCCGroups
            // 
            this.menuQueryEmailCCGroups.Index = 13;
            this.menuQueryEmailCCGroups.Text = "Query Email CC Groups";
            this.menuQueryEmailCCGroups.Click += new System.EventHandler(this.LoadQueryEmailCCGroups);
            // 
            // frmCDIMain
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(792, 537);
            this.Controls.Add(this.pbxVELLETRA);
            this.Controls.Add(this.toolBarMain);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.IsMdiContainer = true;
            this.KeyPreview = true;
            this.Menu = this.mainMenuCDI;
            this.Name = "frmCDIMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "CDI Monitor";
            this.Load += new System.EventHandler(this.CDIMain_Load);
            this.Closed += new System.EventHandler(this.frmCDIMain_Closed);
            ((System.ComponentModel.ISupportInitialize)(this.pbxVELLETRA)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        /// <summary>
        /// Windows Forms needs a single-threaded apartment on the UI thread for COM-based features
        /// such as common dialogs and the clipboard.
        /// </summary>
        [STAThread]
        private static void Main()
        {
            // Application.Run returns only after the main window closes, including after
            // Application.Exit in Load. The shutdown entry is then written, and any exception from
            // that logging is ignored so the process still ends normally.
            Application.Run(new frmCDIMain());
            try
            {
                VELLETRA.CDIMonitorObjects.Activity.LogSecurityActivity(VELLETRA.CDIMonitorObjects.Activity.ActivityType.Security.ApplicationShutdown);
            }
            catch
            {}
        }

	}
}
