// Stand-in for System.Data.OleDb.OleDbTransaction: a local transaction of the SQLite connection
// behind an OleDbConnection. SQLite transactions hold for the whole connection, so every command on
// it takes part, whether or not its Transaction property is set.
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
	public class OleDbTransaction
	{
		readonly SqliteTransaction transaction;

		internal OleDbTransaction(SqliteTransaction transaction)
		{
			this.transaction = transaction;
		}

		public void Commit()
		{
			transaction.Commit();
		}

		public void Rollback()
		{
			transaction.Rollback();
		}
	}
}
