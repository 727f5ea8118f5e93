/*
 * Takes an admit date range typed by the user, loads the CDI records in it through CDIs, shows
 * their count and asks for confirmation. Only after a Yes does it run CDIs.UpdateAndSaveRWs under
 * the current user's name. An activity log entry is written before the run and another after it,
 * finished on success or failed on an exception. The shared connection is closed after the load
 * and again after the save or the failure. Cancel, relabelled Close after a successful run, just
 * closes the form.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using VELLETRA.Data;
using VELLETRA;
using VELLETRA.CDIMonitorObjects;

namespace CDIClient
{
	/// <summary>
	/// frmRWRecalculate recalculates and saves the relative weights of the CDI records admitted in
	/// a date range, for example after new weights have been loaded.
	/// </summary>
	public class frmRWRecalculate : ChildFormBase
	{

		#region "Declarations"
			private System.ComponentModel.Container components = null;
			/// <summary>
			/// Target file of ErrorLog.LogError when the recalculation throws.
			/// </summary>
			private string errorLogFilePath = "";
			/// <summary>
			/// Passed to UpdateAndSaveRWs and to the error log as the acting user.
			/// </summary>
			private string userName = "";
			private DatabaseAccess dbAccess = null;
		#endregion

		private System.Windows.Forms.Label lblTitle;
		private System.Windows.Forms.Label lblInstructions;
		private System.Windows.Forms.Label lblStartDate;
		private System.Windows.Forms.TextBox txtStartDate;
		private System.Windows.Forms.Label lblEndDate;
		private System.Windows.Forms.TextBox txtEndDate;
		private System.Windows.Forms.Button btnRecalculate;
		private System.Windows.Forms.Button btnCancel;

		#region "Constructor"
			public frmRWRecalculate(DatabaseAccess dbAccess, string errorLogFilePath, Parameters parameters, string userName)
			{
				InitializeComponent();

				//Set class objects
				this.dbAccess = dbAccess;
				this.errorLogFilePath = errorLogFilePath;
				this.userName = userName;

				// Replaces the designer placeholder text "lblInstructions" at run time.
				lblInstructions.Text = "To recalculate the relative weights of CDI records please enter the admit date range and click the 'Recalculate' button.\r\n\r\n"
					+ "All records with admit dates from the start date through the end date will be recalculated from the current DRG weights.";
			}
		#endregion

		#region "Methods"
			private void btnCancel_Click(object sender, System.EventArgs e)
			{
				Close();
			}

			/// <summary>
			/// Validates the typed dates, counts the matching records, asks for confirmation, and
			/// only then recalculates and saves.
			/// </summary>
			private void btnRecalculate_Click(object sender, System.EventArgs e)
			{
				//validate the dates
				DateTime startDate;
				// Both dates are parsed in one try, so a bad start date or a bad end date gives
				// the same message and nothing is loaded.
				DateTime endDate;
				// Convert.ToDateTime throws on empty or unparseable text.
				try
				{
					startDate = Convert.ToDateTime(txtStartDate.Text);
					endDate = Convert.ToDateTime(txtEndDate.Text);
				}
				catch (Exception)
				{
					MessageBox.Show("Please enter a valid start date and end date.","CDI Monitor",MessageBoxButtons.OK,MessageBoxIcon.Error);
					return;
				}

				// Equal dates pass this check; only an end date earlier than the start date is
				// refused.
				if (endDate < startDate)
				{
					MessageBox.Show("The end date must be on or after the start date.","CDI Monitor",MessageBoxButtons.OK,MessageBoxIcon.Error);
					return;
				}

				//get the CDIs
				CDIs cdis = new CDIs(dbAccess, startDate, endDate);
				// Closes the connection once the records are loaded, so it is not left open while
				// the confirmation box waits for the user.
				dbAccess.CloseConnection();

				//check to see if they want to proceed
				DialogResult result = MessageBox.Show("Are you sure you want to recalculate the relative weights of the " + cdis.Count.ToString() + " records admitted from "
					+ startDate.ToShortDateString() + " through " + endDate.ToShortDateString() + "?","CDI Monitor",MessageBoxButtons.YesNo,MessageBoxIcon.Question,MessageBoxDefaultButton.Button1);
				// With YesNo buttons, No is the only other answer; it changes no records and
				// leaves the form open for another range.
				if (result != DialogResult.Yes)
				{
					MessageBox.Show("Relative weight recalculation canceled.","CDI Monitor",MessageBoxButtons.OK,MessageBoxIcon.Warning);
					return;
				}

				try
				{
					//perform the recalculation
					this.Cursor=Cursors.WaitCursor;
					// The started entry is logged before the update and the finished entry only
					// after it returns; an exception skips straight to the catch.
					Activity.LogDatabaseActivity(Activity.ActivityType.Database.RWRecalcStarted);
					cdis.UpdateAndSaveRWs(userName);
					Activity.LogDatabaseActivity(Activity.ActivityType.Database.RWRecalcFinished);
					dbAccess.CloseConnection();
					// After success the button says Close, and focusing it makes Enter click it
					// rather than the accept button, Recalculate.
					btnCancel.Text="Close";
					btnCancel.Focus();
					this.Cursor=Cursors.Default;
					// The count reported is the one loaded before the confirmation, cdis.Count,
					// not a value returned by the save.
					MessageBox.Show("The relative weights of " + cdis.Count.ToString() + " records have been recalculated.","CDI Monitor",MessageBoxButtons.OK,MessageBoxIcon.Information);
				}
				catch (Exception ex)
				{
					// UpdateAndSaveRWs rolls back its transaction, so no weights are changed.
					ErrorLog.LogError(errorLogFilePath, "CDI Monitor","The following error occurred while executing the CDIs.UpdateAndSaveRWs() method: " + ex.Message,userName);
					dbAccess.CloseConnection();
					// Wrapped in its own empty catch so that a failure while logging the failed
					// run cannot escape the handler; the error itself is already in the error log
					// file.
					try {Activity.LogDatabaseActivity(Activity.ActivityType.Database.RWRecalcFailed);} catch {}
					this.Cursor=Cursors.Default;
					MessageBox.Show("An error occurred recalculating the relative weights.  No relative weights have been changed.  Please contact VELNOMEX to resolve the issue."
						,"CDI Monitor",MessageBoxButtons.OK,MessageBoxIcon.Warning);
				}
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
			this.lblStartDate = new System.Windows.Forms.Label();
			this.txtStartDate = new System.Windows.Forms.TextBox();
			this.lblEndDate = new System.Windows.Forms.Label();
			this.txtEndDate = new System.Windows.Forms.TextBox();
			this.btnRecalculate = new System.Windows.Forms.Button();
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
			this.lblTitle.Text = "Update Relative Weights";
			// 
			// lblInstructions
			// 
			this.lblInstructions.Location = new System.Drawing.Point(16, 40);
			this.lblInstructions.Name = "lblInstructions";
			this.lblInstructions.Size = new System.Drawing.Size(336, 72);
			this.lblInstructions.TabIndex = 1;
			this.lblInstructions.Text = "lblInstructions";
			// 
			// lblStartDate
			// 
			this.lblStartDate.Location = new System.Drawing.Point(72, 124);
			this.lblStartDate.Name = "lblStartDate";
			this.lblStartDate.Size = new System.Drawing.Size(104, 16);
			this.lblStartDate.TabIndex = 2;
			this.lblStartDate.Text = "Admit Start Date:";
			// 
			// txtStartDate
			// 
			this.txtStartDate.Location = new System.Drawing.Point(184, 120);
			this.txtStartDate.Name = "txtStartDate";
			this.txtStartDate.TabIndex = 3;
			this.txtStartDate.Text = "";
			// 
			// lblEndDate
			// 
			this.lblEndDate.Location = new System.Drawing.Point(72, 152);
			this.lblEndDate.Name = "lblEndDate";
			this.lblEndDate.Size = new System.Drawing.Size(104, 16);
			this.lblEndDate.TabIndex = 4;
			this.lblEndDate.Text = "Admit End Date:";
			// 
			// txtEndDate
			// 
			this.txtEndDate.Location = new System.Drawing.Point(184, 148);
			this.txtEndDate.Name = "txtEndDate";
			this.txtEndDate.TabIndex = 5;
			this.txtEndDate.Text = "";
			// 
			// btnRecalculate
			// 
			this.btnRecalculate.Location = new System.Drawing.Point(64, 184);
			this.btnRecalculate.Name = "btnRecalculate";
			this.btnRecalculate.Size = new System.Drawing.Size(112, 23);
			this.btnRecalculate.TabIndex = 6;
			this.btnRecalculate.Text = "Recalculate";
			this.btnRecalculate.Click += new System.EventHandler(this.btnRecalculate_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Location = new System.Drawing.Point(184, 184);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(112, 23);
			this.btnCancel.TabIndex = 7;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// frmRWRecalculate
			// 
			this.AcceptButton = this.btnRecalculate;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(368, 220);
			this.Controls.Add(this.lblTitle);
			this.Controls.Add(this.lblInstructions);
			this.Controls.Add(this.lblStartDate);
			this.Controls.Add(this.txtStartDate);
			this.Controls.Add(this.lblEndDate);
			this.Controls.Add(this.txtEndDate);
			this.Controls.Add(this.btnRecalculate);
			this.Controls.Add(this.btnCancel);
			this.Name = "frmRWRecalculate";
			this.Text = "CDI Monitor Update Relative Weights";
			this.ResumeLayout(false);

		}
		#endregion

		#endregion
	}
}
