using System;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Collections;

namespace VELLETRA.Data
{
	/// <summary>
	/// Wraps one OleDb connection and one shared command that most instance methods reuse, so calls
	/// on one instance are not independent; the static members work on SqlClient objects instead.
	/// </summary>
	public class DatabaseAccess
	{
		#region VARIABLES

		string connectionString;

		OleDbConnection connection;
		OleDbCommand command;
		OleDbTransaction transaction;
		OleDbDataAdapter adapter;

		#endregion

		#region CONSTRUCTORS

		/// <summary>
		/// The connection is opened here, so an invalid connection string fails on construction.
		/// </summary>
		public DatabaseAccess(string connectionString)
		{
			this.connectionString = connectionString;
			connection = new OleDbConnection(connectionString);

			// Open connection to data source and create command object with that connection
			OpenConnection();
		}

		#endregion

		#region METHODS

		public void ExecuteSQL(string sqlStatement)
		{
			OpenConnection();
			// This replaces the shared command, so it carries no transaction set earlier.
			command = new OleDbCommand(sqlStatement, connection);
			// Performs the individual process statements
			command.ExecuteNonQuery();
		}

		// This method performs the execution of the specified sqlStatements
		public void ExecuteSQL(ArrayList sqlPackages)
		{
			OpenConnection();
			transaction = connection.BeginTransaction();
			// The shared command must be bound to the transaction before the loop, since
			// ExecuteDataSet below reuses this same command and so runs inside it.
			command.Transaction = transaction;

			try
			{
				// Each element is cast to SqlPackage; any other element type throws inside the try
				// and rolls back the statements already run.
				foreach (SqlPackage sqlPackage in sqlPackages)
				{
					switch (sqlPackage.SqlPackageType)
					{
						case (SqlPackageType.SqlStatement):
							command.CommandText = sqlPackage.SqlStatement;
							// Performs the individual process statements
							command.ExecuteNonQuery();
							break;

						case (SqlPackageType.Dataset):
							// The result replaces the package's DataSet, and because SqlPackage is
							// a class the caller sees it through its own list.
							sqlPackage.DataSet = ExecuteDataSet(sqlPackage.SqlStatement, sqlPackage.RowsReturned);
							break;
					}
				}

				// Performs the commit operation
				command.Transaction.Commit();
				// Closing here means the next call reopens and builds a fresh command without this
				// finished transaction attached.
				connection.Close();
			}
			catch (Exception exc)
			{
				// Both rollback and close run before the exception is rethrown, so the connection
				// is never left open with a half-applied batch.
				command.Transaction.Rollback();
				connection.Close();

				throw exc;
			}
		}

		// This method retrieves all rows for the specified statement
		public DataSet ExecuteDataSet(string sqlStatement)
		{
			return ExecuteDataSet(sqlStatement, 0);
		}

		/// <summary>
		/// This does not call OpenConnection; Fill opens a closed connection itself and closes it
		/// again afterwards. A rowsReturned of zero or less fetches every row.
		/// </summary>
		public DataSet ExecuteDataSet(string sqlStatement, int rowsReturned)
		{
			DataSet newDataSet = new DataSet();

			// Initialize the command or change its statement
			if (command == null)
			{
				command = new OleDbCommand(sqlStatement, connection);
			}
			else
			{
				command.CommandText = sqlStatement;
			}

			// The adapter is kept in a field because GetTableSchema reuses it.
			adapter = new OleDbDataAdapter(command);
			// AddWithKey also loads primary key information, so the filled table carries its keys.
			adapter.MissingSchemaAction = MissingSchemaAction.AddWithKey;

			// Fill dataset based on number of rows to retrieve
			if (rowsReturned > 0)
			{
				adapter.Fill(newDataSet, 0, rowsReturned, "Table_1");
			}
			else
			{
				adapter.Fill(newDataSet, "Table_1");
			}

			// Return the DataSet that was created.
			return newDataSet;
		}

		public static DataSet ExecuteDataSet
			(SqlConnection connection, string storedProcedure, ArrayList parameters)
		{
			DataSet outDataSet = new DataSet();

			// This opens the caller's connection but never closes it; the caller owns its
			// lifetime.
			OpenConnection(connection);

			SqlCommand command = new SqlCommand();
			command.Connection = connection;
			command.CommandText = storedProcedure;
			command.CommandType = CommandType.StoredProcedure;
			command.Parameters.Clear();

			// Every element must be a SqlParameter, and a SqlParameter can belong to only one
			// command's collection at a time.
			foreach (SqlParameter parameter in parameters)
			{
				command.Parameters.Add(parameter);
			}

			SqlDataAdapter adapter = new SqlDataAdapter(command);
			adapter.Fill(outDataSet, "Table_1");
			return outDataSet;
		}

		// This method retrieves the schema for the specified data table.
		public DataTable GetTableSchema(DataTable dt)
		{
			// This only works after ExecuteDataSet has set the adapter, and dt must already belong
			// to a DataSet.
			adapter.FillSchema(dt.DataSet, SchemaType.Source, dt.TableName);
			return dt;
		}

		// This method selects a value from the data-source based on the given select statement.
		public string ExecuteScalar(string sqlStatement)
		{
			string returnString = "";

			OpenConnection();
			command.CommandText = sqlStatement;
			// Convert.ToString turns both a missing row (null) and a DBNull value into an empty
			// string, so the two cannot be told apart.
			returnString = Convert.ToString(command.ExecuteScalar());

			return returnString;
		}

		// This method performs a non-query based on the given statement.
		public void ExecuteNonQuery(string sqlStatement)
		{
			OpenConnection();
			command.CommandText = sqlStatement;
			// Performs the individual process statements
			command.ExecuteNonQuery();
		}

		// This method performs a non-query based on the given stored procedure.
		public OleDbParameterCollection ExecuteNonQuery(string storedProcedureName, ArrayList parameters)
		{
			OleDbParameterCollection outParameters = null;

			OpenConnection();
			OleDbCommand procedureCommand = new OleDbCommand(storedProcedureName, connection);
			// While a local transaction is pending on the connection, OleDb requires every command
			// on it to carry that transaction, so the new command copies it from the shared one.
			procedureCommand.Transaction = command.Transaction;
			procedureCommand.CommandType = CommandType.StoredProcedure;

			// OleDb binds stored procedure parameters by position, so the list order must match
			// the procedure's parameter order.
			foreach (OleDbParameter parameter in parameters)
			{
				procedureCommand.Parameters.Add(parameter);
			}

			// Performs the individual process statements
			procedureCommand.ExecuteNonQuery();
			// Output and return values are read from this collection after execution.
			outParameters = procedureCommand.Parameters;

			return outParameters;
		}

		// This method performs a data retrieval based on the given select statement.
		public OleDbDataReader ExecuteDataReader(string sqlStatement)
		{
			OleDbDataReader dataReader = null;

			OpenConnection();
			command.CommandText = sqlStatement;
			// The reader holds the connection open; the caller must close it before the connection
			// can run other commands.
			dataReader = command.ExecuteReader();

			return dataReader;
		}

		public DatabaseType GetDatabaseType()
		{
			DatabaseType databaseType = DatabaseType.Access;

			// The match is case-sensitive: "Provider=SQLOLEDB;" gives SQLServer, while
			// "Provider=sqloledb;" and every other string fall back to Access.
			if (ConnectionString.IndexOf("SQLOLEDB") >= 0)
			{
				databaseType = DatabaseType.SQLServer;
			}

			return databaseType;
		}
		// This method opens the connection with the given connection string.
		public void OpenConnection()
		{
			if (connection.State == ConnectionState.Closed)
			{
				connection.Open();
				// Each reopen replaces the shared command, so a transaction set earlier through
				// SetCommandTransaction is not carried over once the connection has been closed
				// and opened again.
				command = new OleDbCommand();
				command.Connection = connection;
			}
		}

		// This method closes the connection.
		public void CloseConnection()
		{
			if (connection.State != ConnectionState.Closed)
			{
				connection.Close();
			}
		}

		// This method begins a transaction on the connection.
		public OleDbTransaction GetTransaction()
		{
			// The transaction is not attached to the shared command; pass it to
			// SetCommandTransaction before running statements through this instance.
			return connection.BeginTransaction();
		}

		// This method sets the transaction of the current command.
		public void SetCommandTransaction(OleDbTransaction transaction)
		{
			command.Transaction = transaction;
		}

		// This method returns the current instance of Command.
		public OleDbCommand GetCommand()
		{
			return command;
		}

		// This method formats the input date-string for an Access or a SQL-based date statement.
		public string FormatDate(string dateString)
		{
			string dateStatement = "";
			// The string is parsed with the current culture, but the output is always month first.
			// A null string gives DateTime.MinValue, and an unparseable one throws
			// FormatException.
			DateTime dateTime = Convert.ToDateTime(dateString);
			if (GetDatabaseType() == DatabaseType.Access)
			{
				// Parts are not zero-padded: month 3 and day 7 give "#3/7/" followed by the year
				// and "#".
				dateStatement = "#"
					+ dateTime.Month.ToString()
					+ "/"
					+ dateTime.Day.ToString()
					+ "/"
					+ dateTime.Year.ToString()
					+ "#";
			}
			else
			{
				dateStatement = "'"
					+ dateTime.Month.ToString()
					+ "/"
					+ dateTime.Day.ToString()
					+ "/"
					+ dateTime.Year.ToString()
					+ "'";
			}

			return dateStatement;
		}

		public string FormatDateTime(DateTime dateValue)
		{
			string dateStatement = "";
			if (GetDatabaseType() == DatabaseType.Access)
			{
				// Hours use the 24-hour clock and are not padded, so 14:05:09 gives "14:5:9";
				// fractions of a second are dropped.
				dateStatement = "#"
					+ dateValue.Month.ToString()
					+ "/"
					+ dateValue.Day.ToString()
					+ "/"
					+ dateValue.Year.ToString()
					+ " "
					+ dateValue.Hour.ToString()
					+ ":"
					+ dateValue.Minute.ToString()
					+ ":"
					+ dateValue.Second.ToString()
					+ "#";
			}
			else
			{
				dateStatement = "'"
					+ dateValue.Month.ToString()
					+ "/"
					+ dateValue.Day.ToString()
					+ "/"
					+ dateValue.Year.ToString()
					+ " "
					+ dateValue.Hour.ToString()
					+ ":"
					+ dateValue.Minute.ToString()
					+ ":"
					+ dateValue.Second.ToString()
					+ "'";
			}

			return dateStatement;
		}

		public string FormatDate(DateTime dateValue)
		{
			string dateStatement = "";
			if (GetDatabaseType() == DatabaseType.Access)
			{
				dateStatement = "#"
					+ dateValue.Month.ToString()
					+ "/"
					+ dateValue.Day.ToString()
					+ "/"
					+ dateValue.Year.ToString()
					+ "#";
			}
			else
			{
				dateStatement = "'"
					+ dateValue.Month.ToString()
					+ "/"
					+ dateValue.Day.ToString()
					+ "/"
					+ dateValue.Year.ToString()
					+ "'";
			}

			return dateStatement;
		}

		public static string FormatDate(DateTime dateValue, DatabaseType databaseType)
		{
			string dateStatement = "";
			if (databaseType == DatabaseType.Access)
			{
				dateStatement = "#"
					+ dateValue.Month.ToString()
					+ "/"
					+ dateValue.Day.ToString()
					+ "/"
					+ dateValue.Year.ToString()
					+ "#";
			}
			else
			{
				dateStatement = "'"
					+ dateValue.Month.ToString()
					+ "/"
					+ dateValue.Day.ToString()
					+ "/"
					+ dateValue.Year.ToString()
					+ "'";
			}

			return dateStatement;
		}

		public static string FormatDate(string dateString, DatabaseType databaseType)
		{
			string dateStatement = "";
			DateTime dateTime = Convert.ToDateTime(dateString);
			if (databaseType == DatabaseType.Access)
			{
				dateStatement = "#"
					+ dateTime.Month.ToString()
					+ "/"
					+ dateTime.Day.ToString()
					+ "/"
					+ dateTime.Year.ToString()
					+ "#";
			}
			else
			{
				dateStatement = "'"
					+ dateTime.Month.ToString()
					+ "/"
					+ dateTime.Day.ToString()
					+ "/"
					+ dateTime.Year.ToString()
					+ "'";
			}

			return dateStatement;
		}

		// This method formats the input boolean for an Access or a SQL-based boolean statement.
		public string FormatBool(bool boolValue)
		{
			string boolStatement = "";
			if (GetDatabaseType() == DatabaseType.Access)
			{
				if (boolValue)
				{
					boolStatement = "true";
				}
				else
				{
					boolStatement = "false";
				}
			}
			else
			{
				if (boolValue)
				{
					boolStatement = "1";
				}
				else
				{
					boolStatement = "0";
				}
			}

			return boolStatement;
		}

		// This method formats the input boolean for an Access or a SQL-based boolean statement.
		public string FormatBool(string boolString)
		{
			string boolStatement = "";
			if (GetDatabaseType() == DatabaseType.Access)
			{
				// Only the exact strings "True" and "true" count as true; "TRUE", "1" and null all
				// give false.
				if (boolString == "True" || boolString == "true")
				{
					boolStatement = "true";
				}
				else
				{
					boolStatement = "false";
				}
			}
			else
			{
				if (boolString == "True" || boolString == "true")
				{
					boolStatement = "1";
				}
				else
				{
					boolStatement = "0";
				}
			}

			return boolStatement;
		}

		// This method formats the input boolean for an Access or a SQL-based boolean statement.
		public static string FormatBool(bool boolValue, DatabaseType databaseType)
		{
			string boolStatement = "";
			if (databaseType == DatabaseType.Access)
			{
				if (boolValue)
				{
					boolStatement = "true";
				}
				else
				{
					boolStatement = "false";
				}
			}
			else
			{
				if (boolValue)
				{
					boolStatement = "1";
				}
				else
				{
					boolStatement = "0";
				}
			}

			return boolStatement;
		}

		// This method formats the input boolean for an Access or a SQL-based boolean statement.
		public static string FormatBool(string boolString, DatabaseType databaseType)
		{
			string boolStatement = "";
			if (databaseType == DatabaseType.Access)
			{
				if (boolString == "True" || boolString == "true")
				{
					boolStatement = "true";
				}
				else
				{
					boolStatement = "false";
				}
			}
			else
			{
				if (boolString == "True" || boolString == "true")
				{
					boolStatement = "1";
				}
				else
				{
					boolStatement = "0";
				}
			}

			return boolStatement;
		}

		// This method formats the input string for single-quote error
		public static string FormatSingleQuote(string inString)
		{
			string outString = inString.Replace("'", "''");
			// Doubling first and then collapsing four quotes back to two keeps already-escaped
			// input from being escaped twice: "it's" becomes "it''s", and "it''s" also becomes
			// "it''s". A null input throws.
			outString = outString.Replace("''''", "''");
			return outString;
		}

		public static void OpenConnection(SqlConnection connection)
		{
			// Only a Closed connection is opened; one in the Broken state is left unchanged.
			if (connection.State == ConnectionState.Closed)
			{
				connection.Open();
			}
		}

		// This method closes the connection.
		public static void CloseConnection(SqlConnection connection)
		{
			// Only an Open connection is closed, unlike the instance CloseConnection, which closes
			// any state other than Closed.
			if (connection.State == ConnectionState.Open)
			{
				connection.Close();
			}
		}

		/// <summary>
		/// Returns a SqlParameter that is ready for inserting after initialization.
		/// </summary>
		/// <param name="parameterName">Name that the stored procedure will use for the parameter.</param>
		/// <param name="parameterValue">Value of the Guid for the parameter.</param>
		/// <returns></returns>
		public static SqlParameter GetGuidParameterInput(string parameterName, object parameterValue)
		{
			SqlParameter outParameter = new SqlParameter();
			outParameter.ParameterName = parameterName;
			outParameter.SqlDbType = System.Data.SqlDbType.UniqueIdentifier;
			outParameter.Direction = System.Data.ParameterDirection.Input;
			// Unboxing throws when the value is null or is not a Guid.
			outParameter.Value = (Guid)parameterValue;
			return outParameter;
		}

		/// <summary>
		/// Returns a SqlParameter that is ready for inserting after initialization.
		/// </summary>
		/// <param name="parameterName">Name that the stored procedure will use for the parameter.</param>
		/// <param name="size">Maximum string length that will be used for the parameter.</param>
		/// <param name="parameterValue">Value of the string for the parameter.</param>
		/// <returns></returns>
		public static SqlParameter GetStringParameterInput(string parameterName, int size, object parameterValue)
		{
			SqlParameter outParameter = new SqlParameter();
			outParameter.ParameterName = parameterName;
			outParameter.SqlDbType = System.Data.SqlDbType.VarChar;
			outParameter.Size = size;
			outParameter.Direction = System.Data.ParameterDirection.Input;
			// A null value becomes an empty string rather than DBNull.
			outParameter.Value = Convert.ToString(parameterValue);
			return outParameter;
		}

		/// <summary>
		/// Returns a SqlParameter that is ready for inserting after initialization.
		/// </summary>
		/// <param name="parameterName">Name that the stored procedure will use for the parameter.</param>
		/// <param name="parameterValue">Value of the integer for the parameter.</param>
		/// <returns></returns>
		public static SqlParameter GetIntParameterInput(string parameterName, object parameterValue)
		{
			SqlParameter outParameter = new SqlParameter();
			outParameter.ParameterName = parameterName;
			outParameter.SqlDbType = System.Data.SqlDbType.Int;
			outParameter.Direction = System.Data.ParameterDirection.Input;
			// A null value becomes 0, and DBNull throws InvalidCastException.
			outParameter.Value = Convert.ToInt32(parameterValue);
			return outParameter;
		}

		/// <summary>
		/// Returns a SqlParameter that is ready for inserting after initialization.
		/// </summary>
		/// <param name="parameterName">Name that the stored procedure will use for the parameter.</param>
		/// <param name="parameterValue">Value of the float for the parameter.</param>
		/// <returns></returns>
		public static SqlParameter GetFloatParameterInput(string parameterName, object parameterValue)
		{
			SqlParameter outParameter = new SqlParameter();
			outParameter.ParameterName = parameterName;
			outParameter.SqlDbType = System.Data.SqlDbType.Float;
			outParameter.Direction = System.Data.ParameterDirection.Input;
			outParameter.Value = Convert.ToDouble(parameterValue);
			return outParameter;
		}

		/// <summary>
		/// Returns a SqlParameter that is ready for inserting after initialization.
		/// </summary>
		/// <param name="parameterName">Name that the stored procedure will use for the parameter.</param>
		/// <param name="parameterValue">Value of the bool for the parameter.</param>
		/// <returns></returns>
		public static SqlParameter GetBoolParameterInput(string parameterName, object parameterValue)
		{
			SqlParameter outParameter = new SqlParameter();
			outParameter.ParameterName = parameterName;
			outParameter.SqlDbType = System.Data.SqlDbType.Bit;
			outParameter.Direction = System.Data.ParameterDirection.Input;
			outParameter.Value = Convert.ToBoolean(parameterValue);
			return outParameter;
		}

		/// <summary>
		/// Returns a SqlParameter that is ready for inserting after initialization.
		/// </summary>
		/// <param name="parameterName">Name that the stored procedure will use for the parameter.</param>
		/// <param name="parameterValue">Value of the picked date for the parameter.</param>
		/// <returns></returns>
		public static SqlParameter GetDateTimeParameterInput(string parameterName, object parameterValue)
		{
			SqlParameter outParameter = new SqlParameter();
			outParameter.ParameterName = parameterName;
			outParameter.SqlDbType = System.Data.SqlDbType.DateTime;
			outParameter.Direction = System.Data.ParameterDirection.Input;
			// A null value becomes DateTime.MinValue, which lies below the SQL Server datetime
			// range and fails on execution.
			outParameter.Value = Convert.ToDateTime(parameterValue);
			return outParameter;
		}

		/// <summary>
		/// Returns a SqlParameter that is ready for retrieving after initialization.
		/// </summary>
		/// <param name="parameterName">Name that the stored procedure will use for the parameter.</param>
		/// <returns></returns>
		public static SqlParameter GetGuidParameterOutput(string parameterName)
		{
			SqlParameter outParameter = new SqlParameter();
			outParameter.ParameterName = parameterName;
			outParameter.SqlDbType = System.Data.SqlDbType.UniqueIdentifier;
			outParameter.Direction = System.Data.ParameterDirection.Output;
			return outParameter;
		}

		/// <summary>
		/// Returns a SqlParameter that is ready for retrieving after initialization.
		/// </summary>
		/// <param name="parameterName">Name that the stored procedure will use for the parameter.</param>
		/// <returns></returns>
		public static SqlParameter GetStringParameterOutput(string parameterName, int size)
		{
			SqlParameter outParameter = new SqlParameter();
			outParameter.ParameterName = parameterName;
			outParameter.SqlDbType = System.Data.SqlDbType.VarChar;
			// Variable-length output parameters need a size to receive their value.
			outParameter.Size = size;
			outParameter.Direction = System.Data.ParameterDirection.Output;
			return outParameter;
		}

		/// <summary>
		/// Returns a SqlParameter that is ready for retrieving after initialization.
		/// </summary>
		/// <param name="parameterName">Name that the stored procedure will use for the parameter.</param>
		/// <returns></returns>
		public static SqlParameter GetIntParameterOutput(string parameterName)
		{
			SqlParameter outParameter = new SqlParameter();
			outParameter.ParameterName = parameterName;
			outParameter.SqlDbType = System.Data.SqlDbType.Int;
			outParameter.Direction = System.Data.ParameterDirection.Output;
			return outParameter;
		}

		/// <summary>
		/// Returns a SqlParameter that is ready for retrieving after initialization.
		/// </summary>
		/// <param name="parameterName">Name that the stored procedure will use for the parameter.</param>
		/// <returns></returns>
		public static SqlParameter GetFloatParameterOutput(string parameterName)
		{
			SqlParameter outParameter = new SqlParameter();
			outParameter.ParameterName = parameterName;
			outParameter.SqlDbType = System.Data.SqlDbType.Float;
			outParameter.Direction = System.Data.ParameterDirection.Output;
			return outParameter;
		}

		/// <summary>
		/// Returns a SqlParameter that is ready for retrieving after initialization.
		/// </summary>
		/// <param name="parameterName">Name that the stored procedure will use for the parameter.</param>
		/// <returns></returns>
		public static SqlParameter GetBoolParameterOutput(string parameterName)
		{
			SqlParameter outParameter = new SqlParameter();
			outParameter.ParameterName = parameterName;
			outParameter.SqlDbType = System.Data.SqlDbType.Bit;
			outParameter.Direction = System.Data.ParameterDirection.Output;
			return outParameter;
		}

		/// <summary>
		/// Returns a SqlParameter that is ready for retrieving after initialization.
		/// </summary>
		/// <param name="parameterName">Name that the stored procedure will use for the parameter.</param>
		/// <returns></returns>
		public static SqlParameter GetDateTimeParameterOutput(string parameterName)
		{
			SqlParameter outParameter = new SqlParameter();
			outParameter.ParameterName = parameterName;
			outParameter.SqlDbType = System.Data.SqlDbType.DateTime;
			outParameter.Direction = System.Data.ParameterDirection.Output;
			return outParameter;
		}

		#endregion

		#region PROPERTIES

		public string ConnectionString
		{
			get { return connectionString; }
		}

		#endregion
	}

	#region SQLPACKAGE CLASS OBJECT

	public class SqlPackage
	{
		public SqlPackageType SqlPackageType;
		public string SqlStatement;
		public DataSet DataSet;
		public int RowsReturned;

		public SqlPackage(SqlPackageType sqlPackageType, string sqlStatement, DataSet dataSet, int rowsReturned)
		{
			SqlPackageType = sqlPackageType;
			SqlStatement = sqlStatement;
			DataSet = dataSet;
			RowsReturned = rowsReturned;
		}
		/// <summary>
		/// A statement-only package is run as a non-query.
		/// </summary>
		public SqlPackage(string sqlStatement)
		{
			SqlPackageType = VELLETRA.Data.SqlPackageType.SqlStatement;
			SqlStatement = sqlStatement;
			DataSet = null;
			RowsReturned = 0;
		}
		public SqlPackage(string sqlStatement, DataSet dataSet)
		{
			SqlPackageType = VELLETRA.Data.SqlPackageType.Dataset;
			SqlStatement = sqlStatement;
			DataSet = dataSet;
			RowsReturned = 0;
		}
		/// <summary>
		/// RowsReturned caps the rows fetched; zero fetches all. The DataSet given here is replaced
		/// when the batch runs.
		/// </summary>
		public SqlPackage(string sqlStatement, DataSet dataSet, int rowsReturned)
		{
			SqlPackageType = VELLETRA.Data.SqlPackageType.Dataset;
			SqlStatement = sqlStatement;
			DataSet = dataSet;
			RowsReturned = rowsReturned;
		}
	}
	#endregion
}
