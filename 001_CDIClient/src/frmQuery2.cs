/*
 * Edits one CDI query type record inside the shared frmBase screen, supplying the grid, filter and
 * record hooks that frmBase calls. The query field holds the current record. SetBindings ties the
 * name, Inactive and e-mail boxes to it and hooks its change event into the base form. The e-mail
 * subject and message change only through the builder dialog, and users lacking seed-data rights
 * get the editing controls disabled.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using VELLETRA.CDIMonitorObjects;
using VELLETRA.Data;
using VELLETRA.Collections;

namespace CDIClient
{
	/// <summary>
	/// Screen for the CDI query types: a name, an Inactive flag, and the e-mail subject and message
	/// templates that frmBase fills in when a new query of this type is mailed to the physician.
	/// </summary>
	public class frmQuery2 : frmBase
	{
		#region Private Member Variables
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.Label lblQueryName;
		private System.Windows.Forms.TextBox txtQueryName;
		private System.Windows.Forms.Label lblInactive;
		private System.Windows.Forms.CheckBox cbxInactive;
		private System.Windows.Forms.Label lblEmailSubject;
		private System.Windows.Forms.TextBox txtEmailSubject;
		private System.Windows.Forms.Button btnEditEmailSubject;
		private System.Windows.Forms.Label lblEmailMessage;
		private System.Windows.Forms.TextBox txtEmailMessage;
		private System.Windows.Forms.Button btnEditEmailMessage;
		/// <summary>
		/// Replaced whole by SetNewBusinessObject or SetExistingBusinessObject; the bindings point
		/// at the old object until SetBindings runs again.
		/// </summary>
		private Query query;
		#endregion

		#region Constructors
		public frmQuery2(DatabaseAccess dbAccess, frmCDIMain frmParent, string errorLogFilePath,
			Parameters parameters, CDIMonitorUser cdiMonitorUser)
			: base(dbAccess, frmParent, errorLogFilePath, parameters, cdiMonitorUser)
		{
			// The query object must exist before SetFormData, since SetBindings binds to it.
			InitializeComponent();
			SetNewBusinessObject();
			SetControlProperties();
			SetLookupGrid();
			SetFormData(false);
		}
		#endregion

		#region Setters
		protected override void SetBindings()
		{
			// Cleared first because Windows Forms rejects a second binding on the same control
			// property.
			txtQueryName.DataBindings.Clear();
			cbxInactive.DataBindings.Clear();
			txtEmailSubject.DataBindings.Clear();
			txtEmailMessage.DataBindings.Clear();

			txtQueryName.DataBindings.Add("Text", query, "Name");
			cbxInactive.DataBindings.Add("Checked", query, "Inactive");
			txtEmailSubject.DataBindings.Add("Text", query, "EmailSubject");
			txtEmailMessage.DataBindings.Add("Text", query, "EmailMessage");

			// Subscribed per record object, so each newly loaded query gets its own hookup here.
			query.BusinessObjectChanged += new EventHandler(base.base_BusinessObjectChanged);

			SetMode(FormMode.View);

			// Without rights to change seed data, the user can still browse queries in the grid
			// but cannot edit them.
			if (!this.cdiMonitorUser.Role.CanUpdateDeleteSeedData)
			{
				LockAllControls();
			}
		}

		private void LockAllControls()
		{
			// The read-only e-mail boxes need no change; disabling their Edit buttons removes the
			// only way to alter them.
			txtQueryName.Enabled = false;
			cbxInactive.Enabled = false;
			btnEditEmailSubject.Enabled = false;
			btnEditEmailMessage.Enabled = false;
		}

		protected override void SetLookupGrid()
		{
			// Grid rows are limited to names starting with the search text.
			searchGrid.DataSource = Queries.GetDisplayTable(dbAccess, FilterSQL());
		}

		protected override int GetGridCount()
		{
			if (FilterSQL() == "")
			{
				return 99999;
			}
			return Queries.GetDisplayTableCount(dbAccess, FilterSQL());
		}
		#endregion

		#region Control Properties
		private void SetControlProperties()
		{
			this.lblFormTitle.Text = "Queries";
			PopulateSearchDropdown(new string[] { "Name" });
			BuildTableStyle("Query", "Name", "Query");
		}
		#endregion

		#region Business Object
		public override int GetRecID()
		{
			return query.RecID;
		}

		public override BaseItem GetBusinessObject()
		{
			return query;
		}

		public override BaseList GetChildList()
		{
			return null;
		}

		public override void SetNewBusinessObject()
		{
			query = new Query(dbAccess);
		}

		public override void SetExistingBusinessObject(int recID)
		{
			query = new Query(recID, dbAccess);
		}

		public override string GetGridDisplayColumnName()
		{
			return "Name";
		}

		public override string GetGridDisplayValue()
		{
			return query.Name;
		}

		/// <summary>
		/// Prefix match on the name; single quotes are doubled to stay inside the SQL literal.
		/// </summary>
		public override string FilterSQL()
		{
			// For example, typing Pat's gives [Name] LIKE 'Pat''s%', and an empty box gives LIKE
			// '%', matching every name.
			return string.Format("[Name] LIKE '{0}%'", this.txtSearchFor.Text.Replace("'", "''"));
		}
		#endregion

		#region Email Content
		/// <summary>
		/// The e-mail boxes are read-only: the builder is the only way to change them. The new text
		/// goes straight into the query, which puts the form into Edit mode.
		/// </summary>
		private void btnEditEmailSubject_Click(object sender, System.EventArgs e)
		{
			// The builder starts from the stored subject; only an OK result writes back, so Cancel
			// changes nothing.
			frmQueryEmailBuilder frm = new frmQueryEmailBuilder("Email Subject", query.EmailSubject);
			if (frm.ShowDialog() == DialogResult.OK)
			{
				query.EmailSubject = frm.EmailContent;
				// Refreshes the read-only box from the query so the new subject shows immediately.
				txtEmailSubject.Text = query.EmailSubject;
			}
		}

		private void btnEditEmailMessage_Click(object sender, System.EventArgs e)
		{
			// Same flow as the subject button, for the message body.
			frmQueryEmailBuilder frm = new frmQueryEmailBuilder("Email Message", query.EmailMessage);
			if (frm.ShowDialog() == DialogResult.OK)
			{
				query.EmailMessage = frm.EmailContent;
				txtEmailMessage.Text = query.EmailMessage;
			}
		}
		#endregion

		#region Dispose
		protected override void Dispose( bool disposing )
		{
			// Designer components are released only on an explicit Dispose, then the base class
			// disposes the rest.
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblQueryName = new System.Windows.Forms.Label();
			this.txtQueryName = new System.Windows.Forms.TextBox();
			this.lblInactive = new System.Windows.Forms.Label();
			this.cbxInactive = new System.Windows.Forms.CheckBox();
			this.lblEmailSubject = new System.Windows.Forms.Label();
			this.txtEmailSubject = new System.Windows.Forms.TextBox();
			this.btnEditEmailSubject = new System.Windows.Forms.Button();
			this.lblEmailMessage = new System.Windows.Forms.Label();
			this.txtEmailMessage = new System.Windows.Forms.TextBox();
			this.btnEditEmailMessage = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblQueryName
			// 
			this.lblQueryName.Location = new System.Drawing.Point(200, 56);
			this.lblQueryName.Name = "lblQueryName";
			this.lblQueryName.Size = new System.Drawing.Size(100, 16);
			this.lblQueryName.TabIndex = 1;
			this.lblQueryName.Text = "Query Name:";
			// 
			// txtQueryName
			// 
			this.txtQueryName.BackColor = System.Drawing.SystemColors.Info;
			this.txtQueryName.Location = new System.Drawing.Point(320, 56);
			this.txtQueryName.Name = "txtQueryName";
			this.txtQueryName.Size = new System.Drawing.Size(192, 20);
			this.txtQueryName.TabIndex = 2;
			this.txtQueryName.Text = "";
			// 
			// lblInactive
			// 
			this.lblInactive.Location = new System.Drawing.Point(200, 88);
			this.lblInactive.Name = "lblInactive";
			this.lblInactive.Size = new System.Drawing.Size(100, 16);
			this.lblInactive.TabIndex = 3;
			this.lblInactive.Text = "Inactive:";
			// 
			// cbxInactive
			// 
			this.cbxInactive.Location = new System.Drawing.Point(320, 86);
			this.cbxInactive.Name = "cbxInactive";
			this.cbxInactive.TabIndex = 4;
			// 
			// lblEmailSubject
			// 
			this.lblEmailSubject.Location = new System.Drawing.Point(200, 120);
			this.lblEmailSubject.Name = "lblEmailSubject";
			this.lblEmailSubject.Size = new System.Drawing.Size(100, 16);
			this.lblEmailSubject.TabIndex = 5;
			this.lblEmailSubject.Text = "Email Subject:";
			// 
			// txtEmailSubject
			// 
			this.txtEmailSubject.Location = new System.Drawing.Point(320, 120);
			this.txtEmailSubject.Name = "txtEmailSubject";
			this.txtEmailSubject.ReadOnly = true;
			this.txtEmailSubject.Size = new System.Drawing.Size(360, 20);
			this.txtEmailSubject.TabIndex = 6;
			this.txtEmailSubject.Text = "";
			// 
			// btnEditEmailSubject
			// 
			this.btnEditEmailSubject.Location = new System.Drawing.Point(688, 120);
			this.btnEditEmailSubject.Name = "btnEditEmailSubject";
			this.btnEditEmailSubject.Size = new System.Drawing.Size(72, 20);
			this.btnEditEmailSubject.TabIndex = 7;
			this.btnEditEmailSubject.Text = "Edit";
			this.btnEditEmailSubject.Click += new System.EventHandler(this.btnEditEmailSubject_Click);
			// 
			// lblEmailMessage
			// 
			this.lblEmailMessage.Location = new System.Drawing.Point(200, 152);
			this.lblEmailMessage.Name = "lblEmailMessage";
			this.lblEmailMessage.Size = new System.Drawing.Size(100, 16);
			this.lblEmailMessage.TabIndex = 8;
			this.lblEmailMessage.Text = "Email Message:";
			// 
			// txtEmailMessage
			// 
			this.txtEmailMessage.Location = new System.Drawing.Point(320, 152);
			this.txtEmailMessage.Multiline = true;
			this.txtEmailMessage.Name = "txtEmailMessage";
			this.txtEmailMessage.ReadOnly = true;
			this.txtEmailMessage.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtEmailMessage.Size = new System.Drawing.Size(360, 192);
			this.txtEmailMessage.TabIndex = 9;
			this.txtEmailMessage.Text = "";
			// 
			// btnEditEmailMessage
			// 
			this.btnEditEmailMessage.Location = new System.Drawing.Point(688, 152);
			this.btnEditEmailMessage.Name = "btnEditEmailMessage";
			this.btnEditEmailMessage.Size = new System.Drawing.Size(72, 20);
			this.btnEditEmailMessage.TabIndex = 10;
			this.btnEditEmailMessage.Text = "Edit";
			this.btnEditEmailMessage.Click += new System.EventHandler(this.btnEditEmailMessage_Click);
			// 
			// frmQuery2
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(783, 457);
			this.Controls.Add(this.btnEditEmailMessage);
			this.Controls.Add(this.txtEmailMessage);
			this.Controls.Add(this.lblEmailMessage);
			this.Controls.Add(this.btnEditEmailSubject);
			this.Controls.Add(this.txtEmailSubject);
			this.Controls.Add(this.lblEmailSubject);
			this.Controls.Add(this.cbxInactive);
			this.Controls.Add(this.lblInactive);
			this.Controls.Add(this.txtQueryName);
			this.Controls.Add(this.lblQueryName);
			this.Name = "frmQuery2";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
