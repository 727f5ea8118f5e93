/*
 * Uploads the Facility and CDI rows of the facilities chosen by the caller to a bulk upload web
 * service, and logs each attempt as upload activity. The constructor takes the database access,
 * the parameters and the two facility lists, and shows the names. On Upload, btnUpload_Click
 * builds the service address, calls GetClientData to fill a DataSet and sends it with the
 * encrypted client ID. GetClientData reads whole tables and keeps only the rows of the chosen
 * facilities.
 */
using System;
using System.Data;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using VELLETRA;
using VELLETRA.Data;
using VELLETRA.Security.Cryptography;
using VELLETRA.CDIMonitorObjects;

namespace CDIClient
{
	/// <summary>
	/// frmUploadDatabase sends the client's data of the chosen facilities to the VELNOMEX bulk
	/// database upload web service and logs the upload activity.
	/// </summary>
	public class frmUploadDatabase : ChildFormBase
	{

		#region "Declarations"
			private System.ComponentModel.Container components = null;
			private DatabaseAccess dbAccess = null;
			private Parameters parameters = null;
			private string errorLogFilePath = "";
			private CDIMonitorUser cdiMonitorUser = null;
			/// <summary>
			/// Comma-separated facility RecIDs, used directly inside the IN (...) filters of
			/// GetClientData; for example "3,7".
			/// </summary>
			private string facilityIDList = "";
			/// <summary>
			/// Facility names, used only for the on-screen label and the activity and status
			/// messages.
			/// </summary>
			private string facilityNameList = "";
		#endregion

		private System.Windows.Forms.Label lblTitle;
		private System.Windows.Forms.Label lblInstructions;
		private System.Windows.Forms.Label lblFacilities;
		private System.Windows.Forms.Label lblFacilitiesData;
		private System.Windows.Forms.Label lblStatus;
		private System.Windows.Forms.Button btnUpload;
		private System.Windows.Forms.Button btnCancel;

		#region "Constructor"
			public frmUploadDatabase(DatabaseAccess dbAccess, Parameters parameters, string errorLogFilePath, CDIMonitorUser cdiMonitorUser, string facilityIDList, string facilityNameList)
			{
				InitializeComponent();

				//Set class objects
				this.dbAccess = dbAccess;
				this.parameters = parameters;
				this.errorLogFilePath = errorLogFilePath;
				this.cdiMonitorUser = cdiMonitorUser;
				this.facilityIDList = facilityIDList;
				this.facilityNameList = facilityNameList;

				lblFacilitiesData.Text = facilityNameList;
			}
		#endregion

		#region "Methods"
			private void btnCancel_Click(object sender, System.EventArgs e)
			{
				Close();
			}

			/// <summary>
			/// Builds the service address from the web service parameters, as ArchiveUploader
			/// does, and sends the facility and CDI rows of the chosen facilities with the
			/// encrypted client ID.
			/// </summary>
			private void btnUpload_Click(object sender, System.EventArgs e)
			{
				// The address is site URL, then ":port" only when a port is set, then the upload
				// path; for site S, port 8080 and path /bulk the result is S:8080/bulk.
				string siteURL = parameters.WebServiceSiteURL;
				if (parameters.WebServiceSitePort != "")
				{
					siteURL = siteURL + ":" + parameters.WebServiceSitePort;
				}
				siteURL = siteURL + parameters.WebServiceBulkDatabaseUploadPath;

				this.Cursor = Cursors.WaitCursor;
				lblStatus.Text = "Uploading...";
				// Refresh repaints the label now, because the upload runs on the UI thread and
				// nothing else repaints until the handler returns.
				lblStatus.Refresh();
				try
				{
					Activity.LogUploadActivity(Activity.ActivityType.Upload.UploadStarted, siteURL, "Facilities: " + facilityNameList);

					DataSet clientData = GetClientData();
					CDIMonitorPush.BulkDatabaseUpload bulkUpload = new CDIMonitorPush.BulkDatabaseUpload();
					bulkUpload.Url = siteURL;
					// The client ID is sent encrypted, in the form it is stored in Params.
					string encryptedClientID = new Encryptor().Encrypt(parameters.ClientID.ToString());

					// A false return means the service refused the data; only an exception reaches
					// the catch block below.
					if (bulkUpload.PushClientData("CDIMonitorKeyValue", encryptedClientID, parameters.DatabaseVersion, cdiMonitorUser.UserName, clientData))
					{
						string message = clientData.Tables["CDI"].Rows.Count.ToString() + " CDI records of " + facilityNameList + " uploaded.";
						Activity.LogUploadActivity(Activity.ActivityType.Upload.UploadFinished, siteURL, message);
						lblStatus.Text = message;
						MessageBox.Show("The database upload has completed successfully.", "CDI Monitor", MessageBoxButtons.OK, MessageBoxIcon.Information);
					}
					else
					{
						Activity.LogUploadActivity(Activity.ActivityType.Upload.UploadFailed, siteURL, "The web service did not accept the upload.");
						lblStatus.Text = "The upload was not accepted.";
						MessageBox.Show("The database upload was not accepted by VELNOMEX.  Please contact VELNOMEX to resolve the issue.", "CDI Monitor", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					}
				}
				catch (Exception ex)
				{
					ErrorLog.LogError(errorLogFilePath, "CDI Monitor", "The following error occurred while uploading the database to " + siteURL + ": " + ex.Message, cdiMonitorUser.UserName);
					// Logging here has its own try, so a failure to write the activity cannot
					// escape from the error handler.
					try {Activity.LogUploadActivity(Activity.ActivityType.Upload.UploadFailed, siteURL, ex.Message);} catch {}
					lblStatus.Text = "The upload failed.";
					MessageBox.Show("An error occurred uploading the database.  Please contact VELNOMEX to resolve the issue.", "CDI Monitor", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
				// The connection is closed and the cursor restored after success, refusal or error
				// alike.
				dbAccess.CloseConnection();
				this.Cursor = Cursors.Default;
				btnCancel.Text = "Close";
			}

			/// <summary>
			/// Reads the Facility and CDI rows of the chosen facilities into the tables "Facility"
			/// and "CDI". The rows are picked by a filter on the read table, so no value goes into
			/// the SQL.
			/// </summary>
			private DataSet GetClientData()
			{
				DataSet clientData = new DataSet("ClientData");
				string[] tableNames = new string[] {"Facility", "CDI"};
				// Paired by index with tableNames: Facility rows are picked by RecID and CDI rows
				// by FacilityRecID, so with IDs "3,7" the CDI filter is "FacilityRecID IN (3,7)".
				string[] facilityColumns = new string[] {"RecID", "FacilityRecID"};

				for (int i = 0; i < tableNames.Length; i++)
				{
					DataTable table = dbAccess.ExecuteDataSet("SELECT * FROM " + tableNames[i]).Tables[0];
					DataView chosenRows = new DataView(table, facilityColumns[i] + " IN (" + facilityIDList + ")", "", DataViewRowState.CurrentRows);
					// ToTable copies only the rows that passed the filter, under the table name
					// the upload and the CDI count in btnUpload_Click look for.
					clientData.Tables.Add(chosenRows.ToTable(tableNames[i]));
				}
				dbAccess.CloseConnection();
				// The rows go as read, not as inserted changes.
				clientData.AcceptChanges();
				return clientData;
			}
		#endregion

		#region "Component Designer generated code"
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblTitle = new System.Windows.Forms.Label();
			this.lblInstructions = new System.Windows.Forms.Label();
			this.lblFacilities = new System.Windows.Forms.Label();
			this.lblFacilitiesData = new System.Windows.Forms.Label();
			this.lblStatus = new System.Windows.Forms.Label();
			this.btnUpload = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblTitle
			// 
			this.lblTitle.Font = new System.Drawing.Font("Arial", 12F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblTitle.Location = new System.Drawing.Point(16, 8);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(336, 23);
			this.lblTitle.TabIndex = 0;
			this.lblTitle.Text = "Upload Database To VELNOMEX";
			// 
			// lblInstructions
			// 
			this.lblInstructions.Location = new System.Drawing.Point(16, 40);
			this.lblInstructions.Name = "lblInstructions";
			this.lblInstructions.Size = new System.Drawing.Size(336, 32);
			this.lblInstructions.TabIndex = 1;
			this.lblInstructions.Text = "The CDI records of the facilities below will be sent to VELNOMEX.  To start click the 'Upload' button.";
			// 
			// lblFacilities
			// 
			this.lblFacilities.Location = new System.Drawing.Point(16, 84);
			this.lblFacilities.Name = "lblFacilities";
			this.lblFacilities.Size = new System.Drawing.Size(64, 16);
			this.lblFacilities.TabIndex = 2;
			this.lblFacilities.Text = "Facilities:";
			// 
			// lblFacilitiesData
			// 
			this.lblFacilitiesData.Location = new System.Drawing.Point(80, 84);
			this.lblFacilitiesData.Name = "lblFacilitiesData";
			this.lblFacilitiesData.Size = new System.Drawing.Size(272, 32);
			this.lblFacilitiesData.TabIndex = 3;
			// 
			// lblStatus
			// 
			this.lblStatus.Location = new System.Drawing.Point(16, 124);
			this.lblStatus.Name = "lblStatus";
			this.lblStatus.Size = new System.Drawing.Size(336, 32);
			this.lblStatus.TabIndex = 4;
			// 
			// btnUpload
			// 
			this.btnUpload.Location = new System.Drawing.Point(64, 164);
			this.btnUpload.Name = "btnUpload";
			this.btnUpload.Size = new System.Drawing.Size(112, 23);
			this.btnUpload.TabIndex = 5;
			this.btnUpload.Text = "Upload";
			this.btnUpload.Click += new System.EventHandler(this.btnUpload_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Location = new System.Drawing.Point(184, 164);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(112, 23);
			this.btnCancel.TabIndex = 6;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// frmUploadDatabase
			// 
			this.AcceptButton = this.btnUpload;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(368, 200);
			this.Controls.Add(this.lblTitle);
			this.Controls.Add(this.lblInstructions);
			this.Controls.Add(this.lblFacilities);
			this.Controls.Add(this.lblFacilitiesData);
			this.Controls.Add(this.lblStatus);
			this.Controls.Add(this.btnUpload);
			this.Controls.Add(this.btnCancel);
			this.Name = "frmUploadDatabase";
			this.Text = "CDI Monitor Database Upload";
			this.ResumeLayout(false);

		}
		#endregion

		#endregion
	}
}
