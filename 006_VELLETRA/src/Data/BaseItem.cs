using System;
using System.Data.OleDb;

namespace VELLETRA.Data
{
	/// <summary>
	/// Base of every business object: change tracking, validation messages and the
	/// transaction that wraps a single object's Save and Delete.
	/// </summary>
	public abstract class BaseItem
	{
		protected DatabaseAccess dbAccess;

		bool itemChanged;
		string error = "";

		/// <summary>
		/// Raised each time the object is marked as changed.
		/// </summary>
		public event EventHandler BusinessObjectChanged;

		#region Constructors

		protected BaseItem()
		{
		}

		protected BaseItem(DatabaseAccess dbAccess)
		{
			this.dbAccess = dbAccess;
		}

		#endregion

		#region Properties

		protected bool ItemChanged
		{
			get
			{
				return itemChanged;
			}
			set
			{
				itemChanged = value;

				if (itemChanged && BusinessObjectChanged != null)
				{
					BusinessObjectChanged(this, EventArgs.Empty);
				}
			}
		}

		/// <summary>
		/// The messages of the last Validate, separated by new lines.
		/// </summary>
		public string Error
		{
			get
			{
				return error;
			}
			protected set
			{
				error = value;
			}
		}

		#endregion

		#region Abstract Members

		public abstract bool Validate();
		protected abstract int GetObjectID();
		public abstract int GetParentID();
		public abstract void SetParentID(int parentID);
		public abstract void Save(OleDbCommand command, DatabaseType databaseType, string userName);
		public abstract void Delete(OleDbCommand command, DatabaseType databaseType, string userName);
		public abstract bool IsChanged();
		protected abstract void BackUpValues();
		public abstract void RestoreValues();

		#endregion

		#region Methods

		/// <summary>
		/// An object is new until its row has been inserted and it holds the row's id.
		/// </summary>
		public bool IsNewObject()
		{
			return GetObjectID() == 0;
		}

		/// <summary>
		/// Validates the object and saves it, with its child lists, in one transaction.
		/// </summary>
		public bool Save(string userName)
		{
			if (!Validate())
			{
				return false;
			}

			RunInTransaction(delegate(OleDbCommand command) { Save(command, dbAccess.GetDatabaseType(), userName); });
			AcceptValues();
			return true;
		}

		/// <summary>
		/// Deletes the object, with its child lists, in one transaction.
		/// </summary>
		public void Delete(string userName)
		{
			RunInTransaction(delegate(OleDbCommand command) { Delete(command, dbAccess.GetDatabaseType(), userName); });
		}

		/// <summary>
		/// Takes the current values as the unchanged ones (after a load or a save).
		/// </summary>
		internal void AcceptValues()
		{
			BackUpValues();
			itemChanged = false;
		}

		internal void UseDatabase(DatabaseAccess listDbAccess)
		{
			if (dbAccess == null)
			{
				dbAccess = listDbAccess;
			}
		}

		void RunInTransaction(Action<OleDbCommand> work)
		{
			OleDbTransaction transaction = null;
			dbAccess.OpenConnection();
			try
			{
				transaction = dbAccess.GetTransaction();
				dbAccess.SetCommandTransaction(transaction);
				work(dbAccess.GetCommand());
				transaction.Commit();
			}
			catch
			{
				if (transaction != null)
				{
					transaction.Rollback();
				}
				throw;
			}
			finally
			{
				dbAccess.CloseConnection();
			}
		}

		#endregion
	}
}
