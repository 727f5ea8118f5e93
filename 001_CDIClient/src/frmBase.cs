/*
 * Runs the shared search-and-edit screen that its derived forms build on: a left pane with a
 * search field, search text and result grid, and record actions beside it. Derived forms supply
 * the business object, bindings, grid contents and counts by overriding virtual hooks that throw
 * here, and the base decides when to call them. A search counts the matches and fills the grid.
 * Picking a row loads that record by its RecID and rebinds the controls. Edit mode locks the
 * search pane until Save, Cancel or Delete returns to view mode. After a successful save of a CDI
 * record, notice emails go out for the queries that were new, and the database connection is
 * closed after each load.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;

using VELLETRA;
using VELLETRA.Data;
using VELLETRA.Web;
using VELLETRA.CDIMonitorObjects;
using VELLETRA.Collections;

namespace CDIClient
{
	/// <summary>
	/// Base form for record search and maintenance screens.
	/// </summary>
	public class frmBase : ChildFormBase
	{
		private System.Windows.Forms.TabPage tabPage2;
		private System.Windows.Forms.Label label3;
		protected System.Windows.Forms.ComboBox cbxSearchField;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Splitter splitter2;
		private System.Windows.Forms.Splitter splitter1;
		private System.Windows.Forms.TabControl tabSearch;
		/// <summary>
		/// Derived forms must give this grid a DataView whose rows carry a RecID column, because
		/// the row-selection code casts DataSource to DataView and reads RecID from the current
		/// row.
		/// </summary>
		protected System.Windows.Forms.DataGrid searchGrid;
		protected System.Windows.Forms.Label lblFormTitle;
		protected System.Windows.Forms.TextBox txtSearchFor;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.ImageList imageList1;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ContextMenu mnuForms;
		private System.Windows.Forms.ContextMenu mnuReports;
		private System.Windows.Forms.MenuItem mi;

		/// <summary>
		/// These are shared with the derived forms. parentForm receives mode changes, dbAccess is
		/// the connection each load uses and this form closes, and parameters holds the email
		/// switches and templates read by Save.
		/// </summary>
		protected frmCDIMain parentForm;
		protected DatabaseAccess dbAccess;
		protected string errorLogFilePath;
		protected Parameters parameters;
		
		private System.Windows.Forms.Button btnGo;
		/// <summary>
		/// Supplies the user name for error logs and email dialogs; Save and Delete instead pass
		/// parentForm.cdiMonitorUser.UserName to the business object.
		/// </summary>
		protected CDIMonitorUser cdiMonitorUser;

		public frmBase()
		{
		}

		/// <summary>
		/// InitializeComponent must run before anything else here, because it creates the controls
		/// and the context menus that the last two lines replace.
		/// </summary>
		public frmBase(DatabaseAccess dbAccess, frmCDIMain parentForm, string errorLogFilePath, Parameters parameters, CDIMonitorUser cdiMonitorUser)
		{
			InitializeComponent();

			this.dbAccess = dbAccess;
			this.parentForm = parentForm;
			this.errorLogFilePath = errorLogFilePath;
			this.parameters = parameters;
			this.cdiMonitorUser = cdiMonitorUser;

			// The menus created in InitializeComponent are overwritten with the parent form's
			// menus, so this screen shares the parent's menu objects; moving these lines above
			// InitializeComponent would let the designer code overwrite them.
			mnuForms = parentForm.cmnuForms;
			mnuReports = parentForm.cmnuReports;
		}

		/// <summary>
		/// Appends to any items already present and selects the first one, so index 0 becomes the
		/// default search field; an empty array adds nothing and leaves the selection as it was.
		/// </summary>
		protected void PopulateSearchDropdown(string[] entries)
		{
			foreach(string entry in entries)
			{
				cbxSearchField.Items.Add(entry);
			}
			
			if(cbxSearchField.Items.Count > 0)
			{
				cbxSearchField.SelectedItem = cbxSearchField.Items[0];
			}
		}

		/// <summary>
		/// Shortcut for a single-column grid: the column takes the full 100 percent of the usable
		/// width.
		/// </summary>
		protected void BuildTableStyle(string tableName, string fieldName, string headerText)
		{
			ArrayList columnArray = new ArrayList();

			columnArray.Add(new string[] {fieldName, headerText, "100"});

			BuildTableStyle(tableName, columnArray);		
		}

		/// <summary>
		/// Each entry of columnArray is a string array of field name, header text and width
		/// percent. Every existing table style is cleared and this one added, and the style only
		/// applies when tableName matches the mapping name of the list shown in the grid.
		/// </summary>
		protected void BuildTableStyle(string tableName, ArrayList columnArray)
		{
			DataGridTableStyle ts1 = new DataGridTableStyle();
			ts1.MappingName = tableName;
			ts1.AlternatingBackColor = Color.LightGray;
			ts1.RowHeaderWidth = 5;

			ts1.AllowSorting = false;
			
			foreach(string[] columnDef in columnArray)
			{
				DataGridTextBoxColumn col1 = new DataGridTextBoxColumn();
				col1.MappingName = columnDef[0].ToString();
				col1.HeaderText = columnDef[1].ToString();
				// The usable width is the grid width minus the row header and 10 pixels, scaled by
				// the percent; the multiplication comes before the division so integer math keeps
				// precision. With the designer width 141, a 50 column gets (141 - 5 - 10) * 50 /
				// 100 = 63.
				col1.Width = (searchGrid.Width - ts1.RowHeaderWidth - 10) * Convert.ToInt32(columnDef[2].ToString()) / 100;
				ts1.GridColumnStyles.Add(col1);
			}
			
			this.searchGrid.TableStyles.Clear();
			this.searchGrid.TableStyles.Add(ts1);
		}

		/// <summary>
		/// The category sent to the parent is chosen by the runtime class name of the derived form,
		/// so renaming a derived class moves it into the default OtherForm category.
		/// </summary>
		protected void SetMode(FormMode formMode)
		{
			switch (this.GetType().Name)
			{
				case "frmCDI2":
					parentForm.SetMode(formMode, FormType.CDI);
					break;

				case "frmAPRWeight2":
				case "frmAPWeight":
				case "frmCDS2":
				case "frmCoder2":
				case "frmFacility2":
				case "frmInsurance2":
				case "frmPhysician2":
				case "frmQuery2":
				case "frmSpecialty2":
				case "frmWeight2":
					parentForm.SetMode(formMode, FormType.SeedData);
					break;

				default:
					parentForm.SetMode(formMode, FormType.OtherForm);
					break;
			}

			// While editing, the whole search pane is disabled so the selected record cannot
			// change under unsaved edits; any other mode re-enables it.
			if (formMode == FormMode.Edit)
			{
				searchGrid.Enabled = false;
				txtSearchFor.Enabled = false;
				cbxSearchField.Enabled = false;
				btnGo.Enabled = false;
			}
			else
			{
				searchGrid.Enabled = true;
				txtSearchFor.Enabled = true;
				cbxSearchField.Enabled = true;
				btnGo.Enabled = true;
			}
		}

		/// <summary>
		/// Loads whatever record the grid now points at, or a fresh object when the row index is
		/// outside the view. It then marks the loaded values as unchanged, closes the connection
		/// and rebinds, so the controls always follow the object just chosen. btnGo_Click and
		/// frmBase_Load also call it directly.
		/// </summary>
		protected void searchGrid_CurrentCellChanged(object sender, System.EventArgs e)
		{
			if(searchGrid.CurrentRowIndex > -1 && searchGrid.CurrentRowIndex < ((DataView)searchGrid.DataSource).Count)	// Mono's DataGrid answers 0, not -1, for an empty list
			{
				SetExistingBusinessObject(Convert.ToInt32(((DataView)searchGrid.DataSource)[searchGrid.CurrentRowIndex]["RecID"]));
			}
			else
			{
				SetNewBusinessObject();
			}

			GetBusinessObject().AcceptValues();	// the loaded values are the unchanged ones: Mono's bindings write them back when the form is activated
			dbAccess.CloseConnection();
			
			SetBindings();
		}

		private void btnGo_Click(object sender, System.EventArgs e)
		{
			try
			{
				int gridCount = GetGridCount();
				
				// GetGridCount's return value carries three signals: 0 means no match, 99999 means
				// the search date could not be read, and any other value is the match count.
				if(gridCount == 0)
				{
					MessageBox.Show("No records found.  Please try another search.",
						"CDI Monitor",
						MessageBoxButtons.OK,
						MessageBoxIcon.Warning);

					return;
				}

				// This test has to come before the large-result check, since 99999 is also greater
				// than 250 and would otherwise be offered as a huge result.
				if(gridCount == 99999)
				{
					MessageBox.Show("Please enter a valid search date. (mm/dd/yyyy)",
						"CDI Monitor",
						MessageBoxButtons.OK,
						MessageBoxIcon.Warning);

					return;
				}

				// Above 250 matches the user must confirm, with No as the default button; at
				// exactly 250 the search goes ahead without asking.
				if(gridCount > 250)
				{
					DialogResult result;

					result = MessageBox.Show(string.Format("{0} records found.  Returning large numbers of records may be slow.  " +
						"Refining your search may improve speed.  Do you wish to continue?", gridCount),
						"CDI Monitor",
						MessageBoxButtons.YesNo,
						MessageBoxIcon.Warning,
						MessageBoxDefaultButton.Button2);
					
					if(result == DialogResult.No)
					{
						return;
					}
				}
				
				// The grid is filled first, then the selection handler is invoked by hand so the
				// record under the current row is loaded and bound.
				SetLookupGrid();
				searchGrid_CurrentCellChanged(this, new System.EventArgs());

			}
			catch(Exception err)
			{
				ErrorLog.LogError(errorLogFilePath, "CDI Monitor", "The following error occurred while searching (btnGo_click) in frmBase: " + err.Message, cdiMonitorUser.UserName);

				MessageBox.Show("An error occurred searching for records.  Try again and if the " +
					"error continues Please contact VELNOMEX for support.", 
					"CDI Monitor", 
					MessageBoxButtons.OK, 
					MessageBoxIcon.Error);
			}
		}
		
		/// <summary>
		/// Picks which object the form shows. With isNewIndicator set, a new object is made.
		/// Otherwise the current grid row is loaded when no object or RecID 0 is held. An existing
		/// object with a positive RecID keeps its record and only the grid is refreshed. Anything
		/// else falls back to a new object. Every path ends with the values accepted and the
		/// connection closed.
		/// </summary>
		protected void SetFormData(bool isNewIndicator)
		{
			if(isNewIndicator)
			{
				SetNewBusinessObject();

				SetBindings();
			}
			else
			{
				if((GetBusinessObject() == null || GetRecID() == 0) && searchGrid.CurrentRowIndex > -1 && searchGrid.CurrentRowIndex < ((DataView)searchGrid.DataSource).Count)
				{
					SetExistingBusinessObject(Convert.ToInt32(((DataView)searchGrid.DataSource)[searchGrid.CurrentRowIndex]["RecID"]));

					SetBindings();
				}
				else if(GetBusinessObject() != null && GetRecID() > 0)
				{
					SetLookupGrid();

					SetBindings();
				}
				else
				{
					SetNewBusinessObject();

					SetBindings();
				}
			}

			GetBusinessObject().AcceptValues();
			dbAccess.CloseConnection();
		}

		/// <summary>
		/// A hook for derived forms, called after the child list's edits are committed in Save; it
		/// does nothing here.
		/// </summary>
		protected virtual void SetFocusControl()
		{

		}

		/// <summary>
		/// The pending edits in the bound controls are pushed into the business object, and into
		/// the child list when there is one, before anything is read or saved; without this the
		/// last edited field could be missed.
		/// </summary>
		public virtual void Save()
		{
			try
			{
				this.BindingContext[GetBusinessObject()].EndCurrentEdit();

				if(GetChildList() != null)
				{
					this.BindingContext[GetChildList()].EndCurrentEdit();

					SetFocusControl();
				}

				// Positions of the CDI queries that report IsNewObject before the save are
				// recorded so that only those get notice emails; the email routine looks them up
				// again by index in cdi.CDIQueries.
				ArrayList newCDIQueryList = new ArrayList();
				if(parameters.EmailQueryIndicator && GetBusinessObject().GetType() == typeof(CDI))
				{
					CDI cdi = (CDI)GetBusinessObject();

					for(int i=0; i<cdi.CDIQueries.Count; i++)
					{
						CDIQuery cdiQuery = cdi.CDIQueries[i];

						if(cdiQuery.IsNewObject())
						{
							newCDIQueryList.Add(i);
						}
					}
				}

				ArrayList newQualityQueryList = new ArrayList();
				if(parameters.QualityMeasureQueryEmailEnabled && GetBusinessObject().GetType() == typeof(CDI))
				{
					CDI cdi = (CDI)GetBusinessObject();

					for(int i=0; i<cdi.QualityQueries.Count; i++)
					{
						QualityQuery qualityQuery = cdi.QualityQueries[i];

						if(qualityQuery.IsNewObject())
						{
							newQualityQueryList.Add(i);
						}
					}
				}

				// Save returns false when the object does not pass its checks; then Error holds
				// the text shown to the user and nothing below runs.
				if(GetBusinessObject().Save(parentForm.cdiMonitorUser.UserName))
				{
					if(GetBusinessObject().GetType() == typeof(CDIMonitorUser) && parameters.UseApplicationSecurityIndicator && !parameters.UseWindowsUserNameIndicator && GetBusinessObject().IsNewObject())
					{
						MessageBox.Show("The account has been created with a blank password.  " + 
							"The first time the user logs in they will be prompted to create a password.",
							"CDI Monitor Login", 
							MessageBoxButtons.OK, 
							MessageBoxIcon.Information, 
							MessageBoxDefaultButton.Button1);
					}

					// Each email routine has its own try block, so a mail failure is logged and
					// reported without undoing the save or skipping the other routine and the
					// return to view mode.
					try
					{
						ProcessCDIQueryEmail(newCDIQueryList);
					}
					catch(Exception err)
					{
						ErrorLog.LogError(errorLogFilePath, "CDI Monitor", "The following error occurred while running the email notification routine in the Save() of frmBase: " + err.Message, cdiMonitorUser.UserName);

						MessageBox.Show("An error occurred while emailing CDI Query notification to the physician.  The encounter information has been successfully saved.  Please notify the physician and check the email address in the system.  If similar errors continue Please contact VELNOMEX to resolve the issue.", 
							"CDI Monitor Error", 
							MessageBoxButtons.OK, 
							MessageBoxIcon.Error, 
							MessageBoxDefaultButton.Button1);
					}

					try
					{
						ProcessQualityQueryEmail(newQualityQueryList);
					}
					catch(Exception err)
					{
						ErrorLog.LogError(errorLogFilePath, "CDI Monitor", "The following error occurred while running the email notification routine in the Save() of frmBase: " + err.Message, cdiMonitorUser.UserName);

						MessageBox.Show("An error occurred while emailing Quality Query notification to the physician.  The encounter information has been successfully saved.  Please notify the physician and check the email address in the system.  If similar errors continue Please contact VELNOMEX to resolve the issue.", 
							"CDI Monitor Error", 
							MessageBoxButtons.OK, 
							MessageBoxIcon.Error, 
							MessageBoxDefaultButton.Button1);
					}

					// Returns to view mode and reloads; SetFormData(false) sees a held object with
					// a positive RecID and refreshes the grid.
					SetMode(FormMode.View);
					SetFormData(false);
				}
				else
				{
					dbAccess.CloseConnection();

					MessageBox.Show("Please correct the following errors:\n\n" + GetBusinessObject().Error, "Invalid Save");
				}
			}
			catch(Exception err)
			{
				ErrorLog.LogError(errorLogFilePath, "CDI Monitor", "The following error occurred while running the Save() method of frmBase: " + err.Message, cdiMonitorUser.UserName);

				MessageBox.Show("An error occurred while saving the record.  The data may not be saved.  Please try again and if the error continues contact VELLETRA to resolve the issue.", 
					"CDI Monitor Error", 
					MessageBoxButtons.OK, 
					MessageBoxIcon.Error, 
					MessageBoxDefaultButton.Button1);
			}
		}

		/// <summary>
		/// Handles each listed query in turn. A notice goes out only when the user confirms the
		/// pre-send dialog, and only then are EmailDate and SentEmailMessage set and the query
		/// saved again. Cancelling any address prompt skips that query and moves on to the next.
		/// </summary>
		public void ProcessCDIQueryEmail(ArrayList newCDIQueries)
		{
			if(GetBusinessObject().GetType() == typeof(CDI) && parameters.EmailQueryIndicator)
			{
				CDI cdi = (CDI)GetBusinessObject();
		
				foreach(int cdiQueryIndex in newCDIQueries)
				{
					CDIQuery cdiQuery = cdi.CDIQueries[cdiQueryIndex];

					// Load related tables
					Physician attendingPhysician = new Physician(cdi.PhysicianRecID, dbAccess);
					Physician queriedPhysician = new Physician(cdiQuery.PhysicianRecID, dbAccess);
					Coder coder = null;
					CDS cds = null;
					// A query with CDSRecID 0 is a standard query from a coder; otherwise it comes
					// from a CDS. Exactly one of coder and cds is loaded, and the other stays null
					// for the placeholder code.
					if(cdiQuery.CDSRecID == 0)
					{
						coder = new Coder(cdiQuery.CoderRecID, dbAccess);
					}
					else
					{
						cds = new CDS(cdiQuery.CDSRecID, dbAccess);
					}

					Query query = new Query(cdiQuery.QueryRecID, dbAccess);
					// The connection is closed before any dialog opens, so it is not held while
					// the user is prompted.
					dbAccess.CloseConnection();

					// If Email is empty ... error.
					if(queriedPhysician.Email == "")
					{
						// Prompt: Update Physician email and cancel email, or
						//		   Cancel email
						frmAssignEmail frmEmailUpdate = new frmAssignEmail(queriedPhysician, null, null, cdiMonitorUser.UserName, null);

						if(frmEmailUpdate.ShowDialog() != DialogResult.OK)
						{
							continue;
						}
					}
					
					if(cdiQuery.CDSRecID > 0)
					{
						// CDI Query
						if(cds.Email == "")
						{
							frmAssignEmail frmEmailUpdate = new frmAssignEmail(null, cds, null, cdiMonitorUser.UserName, null);

							if(frmEmailUpdate.ShowDialog() != DialogResult.OK)
							{
								continue;
							}
						}
					}
					else
					{
						// Standard Query
						if(coder.Email == "")
						{
							frmAssignEmail frmEmailUpdate = new frmAssignEmail(null, null, coder, cdiMonitorUser.UserName, null);
					
							if(frmEmailUpdate.ShowDialog() != DialogResult.OK)
							{
								continue;
							}
						}
					}

					// Generate Query Message				

					string emailSubject = "";
					string emailMessage = "";

					// An empty subject template falls back to a fixed subject; a non-empty one
					// gets its placeholders filled.
					if(query.EmailSubject == "")
					{
						emailSubject = "Medical Record Query Notification";
					}
					else
					{
						emailSubject = InsertEmailQueryData(query.EmailSubject, cdi, cdiQuery, attendingPhysician, queriedPhysician, coder, cds, query);
					}

					// The body is built as global header, blank line, query-specific text, blank
					// line and global footer, each run through the same placeholder replacement.
					emailMessage = InsertEmailQueryData(parameters.EmailQueryGlobalHeader, cdi, cdiQuery, attendingPhysician, queriedPhysician, coder, cds, query);
					emailMessage += "\r\n\r\n";
					emailMessage += InsertEmailQueryData(query.EmailMessage, cdi, cdiQuery, attendingPhysician, queriedPhysician, coder, cds, query);
					emailMessage += "\r\n\r\n";
					emailMessage += InsertEmailQueryData(parameters.EmailQueryGlobalFooter, cdi, cdiQuery, attendingPhysician, queriedPhysician, coder, cds, query);
					
					frmQueryEmailPreSendEdit frmEmailPreSendEdit = new frmQueryEmailPreSendEdit(emailSubject, emailMessage, dbAccess);

					if(frmEmailPreSendEdit.ShowDialog() == DialogResult.OK)
					{
						emailMessage = frmEmailPreSendEdit.EmailMessage;
						emailSubject = frmEmailPreSendEdit.EmailSubject;
						string emailCCAddress = frmEmailPreSendEdit.EmailCCAddresses;

						// The sender is the CDS email for a CDI query and the coder email for a
						// standard one, mirroring the earlier branch; the mail system is SMTP or
						// MAPI as set by SmtpEmailIndicator.
						Mail.SendMail(parameters.SmtpEmailIndicator ? EmailSystemType.SMTP : EmailSystemType.MAPI,
							parameters.SmtpServer, 
							parameters.MapiProfile, 
							parameters.MapiPassword, 
							queriedPhysician.Email, 
							cdiQuery.CDSRecID > 0 ? cds.Email : coder.Email, 
							emailSubject, 
							emailMessage, 
							emailCCAddress);

						cdiQuery.EmailDate = DateTime.Now;
						// Keeps a plain-text copy of what was sent, using the edited subject and
						// message from the dialog rather than the generated ones.
						cdiQuery.SentEmailMessage = "DATE SENT: " + cdiQuery.EmailDate.ToShortDateString() + 
							"\r\nTO: " + queriedPhysician.Email + 
							"\r\nFROM: " + (cdiQuery.CDSRecID > 0 ? cds.Email : coder.Email)+ 
							"\r\n\r\nSUBJECT: \r\n" + emailSubject + 
							"\r\n\r\nMESSAGE:\r\n" + emailMessage;
						cdiQuery.Save(cdiMonitorUser.UserName);
					}
				}
			}
		}

		/// <summary>
		/// Follows the same flow as ProcessCDIQueryEmail, with the quality reviewer as both the
		/// second address to check and the sender, and the criteria record supplying the subject
		/// and message templates.
		/// </summary>
		public void ProcessQualityQueryEmail(ArrayList newQualityQueries)
		{
			if(GetBusinessObject().GetType() == typeof(CDI) && parameters.QualityMeasureQueryEmailEnabled)
			{
				CDI cdi = (CDI)GetBusinessObject();
		
				foreach(int qualityQueryIndex in newQualityQueries)
				{
					QualityQuery qualityQuery = cdi.QualityQueries[qualityQueryIndex];

					// Load related tables
					Physician attendingPhysician = new Physician(cdi.PhysicianRecID, dbAccess);
					Physician queriedPhysician = new Physician(qualityQuery.PhysicianRecID, dbAccess);
					QualityReviewer qualityReviewer = new QualityReviewer(qualityQuery.QualityReviewerRecID, dbAccess);
					QualityCriteria qualityCriteria = new QualityCriteria(qualityQuery.QualityCriteriaRecID, dbAccess);

					dbAccess.CloseConnection();

					// If Email is empty ... error.
					if(queriedPhysician.Email == "")
					{
						// Prompt: Update Physician email and cancel email, or
						//		   Cancel email
						frmAssignEmail frmEmailUpdate = new frmAssignEmail(queriedPhysician, null, null, cdiMonitorUser.UserName, null);

						if(frmEmailUpdate.ShowDialog() != DialogResult.OK)
						{
							continue;
						}
					}
					
					if(qualityReviewer.Email == "")
					{
						frmAssignEmail frmEmailUpdate = new frmAssignEmail(null, null, null, cdiMonitorUser.UserName, qualityReviewer);
			
						if(frmEmailUpdate.ShowDialog() != DialogResult.OK)
						{
							continue;
						}
					}

					// Generate Query Message				

					string emailSubject = "";
					string emailMessage = "";

					if(qualityCriteria.EmailSubject == "")
					{
						emailSubject = "Medical Record Quality Query Notification";
					}
					else
					{
						emailSubject = InsertEmailQualityQueryData(qualityCriteria.EmailSubject, cdi, qualityQuery, attendingPhysician, queriedPhysician, qualityReviewer, qualityCriteria);
					}

					emailMessage = InsertEmailQualityQueryData(parameters.QualityMeasureQueryEmailDefaultHeader, cdi, qualityQuery, attendingPhysician, queriedPhysician, qualityReviewer, qualityCriteria);
					emailMessage += "\r\n\r\n";
					emailMessage += InsertEmailQualityQueryData(qualityCriteria.EmailMessage, cdi, qualityQuery, attendingPhysician, queriedPhysician, qualityReviewer, qualityCriteria);
					emailMessage += "\r\n\r\n";
					emailMessage += InsertEmailQualityQueryData(parameters.QualityMeasureQueryEmailDefaultFooter, cdi, qualityQuery, attendingPhysician, queriedPhysician, qualityReviewer, qualityCriteria);
					
					frmQueryEmailPreSendEdit frmEmailPreSendEdit = new frmQueryEmailPreSendEdit(emailSubject, emailMessage, dbAccess);

					if(frmEmailPreSendEdit.ShowDialog() == DialogResult.OK)
					{
						emailMessage = frmEmailPreSendEdit.EmailMessage;
						emailSubject = frmEmailPreSendEdit.EmailSubject;
						string emailCCAddress = frmEmailPreSendEdit.EmailCCAddresses;

						Mail.SendMail(parameters.SmtpEmailIndicator ? EmailSystemType.SMTP : EmailSystemType.MAPI,
							parameters.SmtpServer, 
							parameters.MapiProfile, 
							parameters.MapiPassword, 
							queriedPhysician.Email, 
							qualityReviewer.Email, 
							emailSubject, 
							emailMessage, 
							emailCCAddress);

						qualityQuery.EmailDate = DateTime.Now;
						qualityQuery.SentEmailMessage = "DATE SENT: " + qualityQuery.EmailDate.ToShortDateString() + 
							"\r\nTO: " + queriedPhysician.Email + 
							"\r\nFROM: " + qualityReviewer.Name+
							"\r\n\r\nSUBJECT: \r\n" + emailSubject + 
							"\r\n\r\nMESSAGE:\r\n" + emailMessage;
						qualityQuery.Save(cdiMonitorUser.UserName);
					}
				}
			}
		}


		/// <summary>
		/// Each Replace swaps every occurrence of a tag, and tags not listed here stay in the text
		/// unchanged. With no coder, "By &lt;&lt;CoderName&gt;&gt;" becomes "By n/a"; names are
		/// last names only, so "Dear Dr. &lt;&lt;QueriedPhysician&gt;&gt;" gives the physician's
		/// last name.
		/// </summary>
		private string InsertEmailQueryData(string content, CDI cdi, CDIQuery cdiQuery, Physician attendingPhysician, Physician queriedPhysician, Coder coder, CDS cds, Query query)
		{
			string newContent = content;

			newContent = newContent.Replace("<<MedicalRecordNumber>>", cdi.MedicalRecordNumber);
			newContent = newContent.Replace("<<AccountNumber>>", cdi.Encounter);
			newContent = newContent.Replace("<<PatientName>>", cdi.PatientLastName);
			newContent = newContent.Replace("<<AttendingPhysician>>", attendingPhysician.LastName);
			newContent = newContent.Replace("<<QueriedPhysician>>", queriedPhysician.LastName);

			if(coder != null)
			{
				newContent = newContent.Replace("<<CoderName>>", coder.LastName);
			}
			else
			{
				newContent = newContent.Replace("<<CoderName>>", "n/a");
			}

			if(cds != null)
			{
				newContent = newContent.Replace("<<CDSName>>", cds.LastName);
			}
			else
			{
				newContent = newContent.Replace("<<CDSName>>", "n/a");
			}

			newContent = newContent.Replace("<<QueryDate>>", cdiQuery.QueryDate.ToShortDateString());
			newContent = newContent.Replace("<<QueryName>>", query.Name);

			return newContent;
		}

		/// <summary>
		/// Fills the quality-query tags in the same way; the reviewer is inserted by Name and the
		/// criteria by its Criteria text.
		/// </summary>
		private string InsertEmailQualityQueryData(string content, CDI cdi, QualityQuery qualityQuery, Physician attendingPhysician, Physician queriedPhysician, QualityReviewer qualityReviewer, QualityCriteria qualityCriteria)
		{
			string newContent = content;

			newContent = newContent.Replace("<<MedicalRecordNumber>>", cdi.MedicalRecordNumber);
			newContent = newContent.Replace("<<AccountNumber>>", cdi.Encounter);
			newContent = newContent.Replace("<<PatientName>>", cdi.PatientLastName);
			newContent = newContent.Replace("<<AttendingPhysician>>", attendingPhysician.LastName);
			newContent = newContent.Replace("<<QueriedPhysician>>", queriedPhysician.LastName);
			newContent = newContent.Replace("<<QualityReviewer>>", qualityReviewer.Name);
			newContent = newContent.Replace("<<QueryDate>>", qualityQuery.QueryDate.ToShortDateString());
			newContent = newContent.Replace("<<QualityCriteria>>", qualityCriteria.Criteria);
			newContent = newContent.Replace("<<QueryType>>", qualityQuery.QueryType);

			return newContent;
		}



		/// <summary>
		/// Reloads the object by its current RecID, discarding edits held only in memory, then
		/// rebinds and returns to view mode.
		/// </summary>
		public void Cancel()
		{
			//Need to reload current item.

			SetExistingBusinessObject(GetRecID());

			SetFormData(false);

			SetMode(FormMode.View);
		}

		/// <summary>
		/// After deleting, the form takes a new object and refreshes the grid. SetFormData(false)
		/// then loads the grid's current row if the new object's RecID is 0, or binds the new
		/// object when no row is current.
		/// </summary>
		public virtual void Delete()
		{
			try
			{
				GetBusinessObject().Delete(parentForm.cdiMonitorUser.UserName);

				SetNewBusinessObject();

				SetLookupGrid();

				SetFormData(false);

				SetMode(FormMode.View);
			}
			catch(Exception err)
			{
				ErrorLog.LogError(errorLogFilePath, "CDI Monitor", "The following error occurred while running the Delete() method of frmBase: " + err.Message, cdiMonitorUser.UserName);

				MessageBox.Show("An error occurred while deleting the record.  The data has not been deleted.  Please try again and if the error continues contact VELLETRA to resolve the issue.", 
					"CDI Monitor Error", 
					MessageBoxButtons.OK, 
					MessageBoxIcon.Error, 
					MessageBoxDefaultButton.Button1);
			}
		}

		/// <summary>
		/// Starts a new record in edit mode, so the search pane is locked until Save, Cancel or
		/// Delete.
		/// </summary>
		public void Add()
		{
			try
			{
				SetNewBusinessObject();

				SetFormData(true);

				SetBindings();

				SetMode(FormMode.Edit);
			}
			catch(Exception err)
			{
				ErrorLog.LogError(errorLogFilePath, "CDI Monitor", "The following error occurred while running the Add() method of frmBase: " + err.Message, cdiMonitorUser.UserName);

				MessageBox.Show("An error occurred while adding a record.  A record has not been added.  Please try again and if the error continues contact VELLETRA to resolve the issue.", 
					"CDI Monitor Error", 
					MessageBoxButtons.OK, 
					MessageBoxIcon.Error, 
					MessageBoxDefaultButton.Button1);
			}
		}

		public void Edit()
		{
			SetMode(FormMode.Edit);
		}

		/// <summary>
		/// Meant as a handler for the business object's change event: the first change made to the
		/// current object switches the screen into edit mode.
		/// </summary>
		protected void base_BusinessObjectChanged(object sender, System.EventArgs e)
		{
			if(sender == GetBusinessObject())	// Mono keeps cleared bindings on the control's Validating, and they write into the records shown before
				SetMode(FormMode.Edit);
		}

		/// <summary>
		/// From here down, each hook throws unless a derived form overrides it. The base calls
		/// GetBusinessObject, GetChildList, GetRecID, SetNewBusinessObject,
		/// SetExistingBusinessObject, SetBindings, SetLookupGrid, GetGridCount and FilterSQL. A
		/// form without a child list must still override GetChildList and return null, because Save
		/// checks for null.
		/// </summary>
		public virtual BaseItem GetBusinessObject()
		{
			throw new Exception("frmBase GetBusinessObject must be implemented in the derived form class.");
		}

		public virtual BaseList GetChildList()
		{
			throw new Exception("frmBase GetBusinessObject must be implemented in the derived form class.");
		}

		public virtual int GetRecID()
		{
			throw new Exception("frmBase GetRecID must be implemented in the derived form class.");
		}

		public virtual void SetNewBusinessObject()
		{
			throw new Exception("frmBase SetNewBusinessObject must be implemented in the derived form class.");
		}

		public virtual void SetExistingBusinessObject(int recID)
		{
			throw new Exception("frmBase SetExistingBusinessObject must be implemented in the derived form class.");
		}

		protected virtual void SetBindings()
		{
			throw new Exception("frmBase SetBindings must be implemented in the derived form class.");
		}

		protected virtual void SetLookupGrid()
		{
			throw new Exception("frmBase SetLookupGrid must be implemented in the derived form class.");
		}

		protected virtual int GetGridCount()
		{
			throw new Exception("frmBase GetGridCount must be implemented in the derived form class.");
		}

		public virtual string GetGridDisplayColumnName()
		{
			throw new Exception("frmBase GetGridDisplayColumnName must be implemented in the derived form class.");
		}

		public virtual string GetGridDisplayValue()
		{
			throw new Exception("frmBase GetGridDisplayValue must be implemented in the derived form class.");
		}

		public virtual string FilterSQL()
		{
			throw new Exception("frmBase FilterSQL must be implemented in the derived form class.");
		}

		/// <summary>
		/// For screens that search a display table already read: the rows that FilterSQL's LIKE
		/// finds for the search text followed by %.
		/// </summary>
		protected DataView FilterDisplayTable(DataView displayTable)
		{
			// Single quotes in the search text are doubled to keep the literal valid. If FilterSQL
			// returns "LastName LIKE " and the text is O'Br, the filter becomes LastName LIKE
			// 'O''Br%'.
			displayTable.RowFilter = FilterSQL() + "'" + txtSearchFor.Text.Replace("'", "''") + "%'";
			return displayTable;
		}


		private void frmBase_Load(object sender, System.EventArgs e)
		{
			// Launch the grid current cell changed event.. to fill up the grid
			searchGrid_CurrentCellChanged(searchGrid, new System.EventArgs());
		}

		/// <summary>
		/// Disposes the designer's component container, which owns imageList1, when called from
		/// Dispose rather than from finalization.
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
			this.components = new System.ComponentModel.Container();
			this.tabSearch = new System.Windows.Forms.TabControl();
			this.tabPage2 = new System.Windows.Forms.TabPage();
			this.txtSearchFor = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.cbxSearchField = new System.Windows.Forms.ComboBox();
			this.label4 = new System.Windows.Forms.Label();
			this.searchGrid = new System.Windows.Forms.DataGrid();
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.btnGo = new System.Windows.Forms.Button();
			this.splitter2 = new System.Windows.Forms.Splitter();
			this.lblFormTitle = new System.Windows.Forms.Label();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.mnuForms = new System.Windows.Forms.ContextMenu();
			this.mnuReports = new System.Windows.Forms.ContextMenu();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.mi = new System.Windows.Forms.MenuItem();
			this.tabSearch.SuspendLayout();
			this.tabPage2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.searchGrid)).BeginInit();
			this.SuspendLayout();
			// 
			// tabSearch
			// 
			this.tabSearch.Controls.Add(this.tabPage2);
			this.tabSearch.Location = new System.Drawing.Point(0, 0);
			this.tabSearch.Name = "tabSearch";
			this.tabSearch.SelectedIndex = 0;
			this.tabSearch.Size = new System.Drawing.Size(152, 496);
			this.tabSearch.TabIndex = 32;
			// 
			// tabPage2
			// 
			this.tabPage2.Controls.Add(this.txtSearchFor);
			this.tabPage2.Controls.Add(this.label3);
			this.tabPage2.Controls.Add(this.cbxSearchField);
			this.tabPage2.Controls.Add(this.label4);
			this.tabPage2.Controls.Add(this.searchGrid);
			this.tabPage2.Controls.Add(this.splitter1);
			this.tabPage2.Controls.Add(this.btnGo);
			this.tabPage2.Controls.Add(this.splitter2);
			this.tabPage2.Location = new System.Drawing.Point(4, 22);
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.Size = new System.Drawing.Size(144, 470);
			this.tabPage2.TabIndex = 1;
			this.tabPage2.Text = "Select Record";
			// 
			// txtSearchFor
			// 
			this.txtSearchFor.Location = new System.Drawing.Point(8, 56);
			this.txtSearchFor.Name = "txtSearchFor";
			this.txtSearchFor.Size = new System.Drawing.Size(120, 20);
			this.txtSearchFor.TabIndex = 49;
			this.txtSearchFor.Text = "";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(8, 40);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(54, 20);
			this.label3.TabIndex = 48;
			this.label3.Text = "Look For:";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// cbxSearchField
			// 
			this.cbxSearchField.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbxSearchField.Location = new System.Drawing.Point(8, 18);
			this.cbxSearchField.Name = "cbxSearchField";
			this.cbxSearchField.Size = new System.Drawing.Size(120, 21);
			this.cbxSearchField.TabIndex = 47;
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(8, 2);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(112, 20);
			this.label4.TabIndex = 46;
			this.label4.Text = "Search Field:";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// searchGrid
			// 
			this.searchGrid.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.searchGrid.CaptionFont = new System.Drawing.Font("Arial", 9.75F, (System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic), System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.searchGrid.CaptionText = "Records:";
			this.searchGrid.DataMember = "";
			this.searchGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.searchGrid.HeaderFont = new System.Drawing.Font("Arial", 9.75F, (System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic), System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.searchGrid.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.searchGrid.Location = new System.Drawing.Point(3, 112);
			this.searchGrid.Name = "searchGrid";
			this.searchGrid.PreferredColumnWidth = 130;
			this.searchGrid.ReadOnly = true;
			this.searchGrid.RowHeaderWidth = 5;
			this.searchGrid.Size = new System.Drawing.Size(141, 358);
			this.searchGrid.TabIndex = 6;
			this.searchGrid.CurrentCellChanged += new System.EventHandler(this.searchGrid_CurrentCellChanged);
			// 
			// splitter1
			// 
			this.splitter1.Location = new System.Drawing.Point(0, 112);
			this.splitter1.Name = "splitter1";
			this.splitter1.Size = new System.Drawing.Size(3, 358);
			this.splitter1.TabIndex = 4;
			this.splitter1.TabStop = false;
			// 
			// btnGo
			// 
			this.btnGo.Location = new System.Drawing.Point(24, 84);
			this.btnGo.Name = "btnGo";
			this.btnGo.Size = new System.Drawing.Size(88, 20);
			this.btnGo.TabIndex = 50;
			this.btnGo.Text = "Search";
			this.btnGo.Click += new System.EventHandler(this.btnGo_Click);
			// 
			// splitter2
			// 
			this.splitter2.Dock = System.Windows.Forms.DockStyle.Top;
			this.splitter2.Enabled = false;
			this.splitter2.Location = new System.Drawing.Point(0, 0);
			this.splitter2.Name = "splitter2";
			this.splitter2.Size = new System.Drawing.Size(144, 112);
			this.splitter2.TabIndex = 5;
			this.splitter2.TabStop = false;
			// 
			// lblFormTitle
			// 
			this.lblFormTitle.BackColor = System.Drawing.SystemColors.ActiveCaption;
			this.lblFormTitle.Font = new System.Drawing.Font("Arial", 12F, (System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic), System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblFormTitle.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.lblFormTitle.Location = new System.Drawing.Point(160, 0);
			this.lblFormTitle.Name = "lblFormTitle";
			this.lblFormTitle.Size = new System.Drawing.Size(624, 23);
			this.lblFormTitle.TabIndex = 33;
			this.lblFormTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// groupBox2
			// 
			this.groupBox2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.groupBox2.Location = new System.Drawing.Point(152, -16);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(8, 552);
			this.groupBox2.TabIndex = 35;
			this.groupBox2.TabStop = false;
			// 
			// imageList1
			// 
			this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// mi
			// 
			this.mi.Index = -1;
			this.mi.Text = "";
			// 
			// frmBase
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(783, 496);
			this.ControlBox = false;
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.tabSearch);
			this.Controls.Add(this.lblFormTitle);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmBase";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Load += new System.EventHandler(this.frmBase_Load);
			this.tabSearch.ResumeLayout(false);
			this.tabPage2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.searchGrid)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
