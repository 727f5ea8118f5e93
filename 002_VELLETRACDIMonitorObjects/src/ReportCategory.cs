/*
 * One report category record, holding its name and the comma-separated IDs of the reports in it.
 * The setters compare against the values kept by BackUpValues to raise ItemChanged, and
 * RestoreValues puts those backups back. Save writes the category row only when something changed,
 * then always rewrites its report links through Reports.SaveReportsIDDelimitedList. Delete removes
 * the links before the category itself.
 */
using System;
using System.Data;
using System.Data.OleDb;

using VELLETRA.Data;

namespace VELLETRA.CDIMonitorObjects
{
	public class ReportCategory : BaseItem
	{
		private int parentID;
		private int recID;
		private int recIDOld;
		private string name="";
		private string nameOld="";
		private string reportIDList="";
		private string reportIDListOld="";

		public ReportCategory()
		{
		}

		public ReportCategory(int recID, string name, string reportIDList)
		{
			this.recID=recID;
			this.name=name;
			this.reportIDList=reportIDList;
		}

		public ReportCategory(DatabaseAccess dbAccess)
		{
			this.dbAccess=dbAccess;
			this.parentID=0;
		}

		/// <summary>
		/// Loads the name and report list for one ID. If no row matches, both stay empty while
		/// RecID keeps the requested value.
		/// </summary>
		public ReportCategory(int reportCategoryID, DatabaseAccess dbAccess)
		{
			this.dbAccess=dbAccess;
			this.recID=reportCategoryID;
			DataSet ds=this.dbAccess.ExecuteDataSet("SELECT [Name] FROM ReportCategories WHERE RecID = " + this.RecID);

			foreach (DataRow dr in ds.Tables[0].Rows)
			{
				this.name=dr[0].ToString();
				this.reportIDList=Reports.GetReportIDList(dbAccess, this.recID);
			}
		}

		public int RecID
		{
			get
			{
				return this.recID;
			}
		}
		public string Name
		{
			get
			{
				return this.name;
			}
			set
			{
				this.name=value;
				// ItemChanged is only ever set here and never cleared, so setting a value back to
				// its original does not undo an earlier change flag.
				if (this.name!=this.nameOld)
					this.ItemChanged = true;
			}
		}

		public string ReportIDList
		{
			get
			{
				return this.reportIDList;
			}
			set
			{
				this.reportIDList=value;
				if (this.reportIDList!=this.reportIDListOld)
					this.ItemChanged = true;
			}
		}

		public override bool Validate()
		{
			bool retVal=true;
			this.Error="";

			// Both checks always run, so Error can carry both messages at once, each ending in a
			// newline.
			if (this.Name=="")
			{
				this.Error+="Please enter a Report Category Name.\n";
				retVal=false;
			}

			int dupCheck=0;
			// Excluding this row's own RecID lets an unchanged name pass on update. A category
			// built without an ID has RecID 0, so it is checked against every row.
			dupCheck=Convert.ToInt32(this.dbAccess.ExecuteScalar("SELECT COUNT(*) FROM ReportCategories WHERE RecID <> " + this.RecID + " AND [Name] = '" + this.Name.Replace("'", "''") + "'"));
			if (dupCheck>0)
			{
				this.Error += "The ReportCategory you are adding already exists.\n";
				retVal=false;
			}

			return retVal;
		}

		protected override int GetObjectID()
		{
			return this.recID;
		}

		public override int GetParentID()
		{
			return this.parentID;
		}

		public override void SetParentID(int parentID)
		{
			this.parentID=0;
		}

		public override void Save(OleDbCommand command, DatabaseType databaseType, string userName)
		{
			if (this.ItemChanged)
			{
				if (this.IsNewObject())
				{
					command.CommandText="INSERT INTO ReportCategories([Name]) VALUES('" + this.Name.Replace("'", "''")+ "')";
					command.ExecuteNonQuery();
					string insertText = command.CommandText;

					command.CommandText="SELECT @@IDENTITY";
					// The new key is read back on the same command before the report links are
					// saved below, so those links are written against the new RecID.
					this.recID=Convert.ToInt32(command.ExecuteScalar());
					Activity.LogDatabaseActivity(Activity.ActivityType.Database.DatabaseInsert, command, insertText);
				}
				else
				{
					command.CommandText="UPDATE ReportCategories SET [Name] = '" + this.Name.Replace("'", "''") + "' WHERE RecID = " + this.RecID;
					command.ExecuteNonQuery();

					Activity.LogDatabaseActivity(Activity.ActivityType.Database.DatabaseUpdate, command, command.CommandText.ToString());
				}
			}

			// This runs even when ItemChanged is false, so the report links are rewritten on every
			// save.
			Reports.SaveReportsIDDelimitedList(command, this.recID, this.reportIDList);
		}

		public override void Delete(OleDbCommand command, DatabaseType databaseType, string userName)
		{
			if (!this.IsNewObject())
			{
				// Link rows are deleted first so no ReportCategoriesToReports row is left
				// referring to a removed category.
				command.CommandText="DELETE FROM ReportCategoriesToReports WHERE ReportCategoryRecID = " + recID.ToString();
				command.ExecuteNonQuery();
				Activity.LogDatabaseActivity(Activity.ActivityType.Database.DatabaseDelete, command, command.CommandText.ToString());

				command.CommandText="DELETE FROM ReportCategories WHERE RecID = " + recID.ToString();
				command.ExecuteNonQuery();
				Activity.LogDatabaseActivity(Activity.ActivityType.Database.DatabaseDelete, command, command.CommandText.ToString());
			}
		}

		public override bool IsChanged()
		{
			return this.ItemChanged;
		}

		public bool RoleAssociationExists()
		{
			bool retVal=false;
			// ExecuteScalar returns "" when no role row refers to this category; any other value
			// means at least one does.
			string result=this.dbAccess.ExecuteScalar("SELECT RoleRecID FROM RolesToReportCategories WHERE ReportCategoryRecID = " + this.RecID.ToString());

			if (result!="")
				retVal=true;

			return retVal;
		}

		protected override void BackUpValues()
		{
			this.recIDOld=this.recID;
			this.nameOld=this.name;
			this.reportIDListOld=this.reportIDList;
		}

		public override void RestoreValues()
		{
			this.recID=this.recIDOld;
			this.name=this.nameOld;
			this.reportIDList=this.reportIDListOld;
		}
	}
}
