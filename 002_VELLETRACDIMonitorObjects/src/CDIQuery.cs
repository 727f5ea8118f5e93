/*
 * Loads, edits and stores rows of the CDIQuery table. CDIQueries is a list of CDIQuery items for
 * one CDIRecID, filled by one SELECT whose columns are read by position, with empty values mapped
 * to defaults (0, false, 1900-01-01). Each CDIQuery keeps a current value and an "Old" copy of
 * each field: setters compare against the Old copy to raise ItemChanged, and BackUpValues and
 * RestoreValues copy between the two sets. Save runs only when ItemChanged is set, and IsNewObject
 * decides between INSERT and UPDATE on a command the caller supplies. A static method separately
 * moves stale "Awaiting" responses to "No Response" inside its own transaction.
 */
using System;
using System.Data;
using VELLETRA.Data;
using VELLETRA.Collections;
using System.Data.OleDb;

namespace VELLETRA.CDIMonitorObjects
{
	/// <summary>
	/// Summary description for CDIQueries.
	/// </summary>
	public class CDIQueries : BaseList
	{
		/// <summary>
		/// The CDIRecID this list belongs to. GetParentID returns it, and the loading constructor
		/// passes it to every item it builds.
		/// </summary>
		private int parentID;

		//
		// CONSTRUCTOR - When the query will be added later.
		//==================================================
		public CDIQueries(int cDIRecID)
		{
			this.parentID = cDIRecID;
		}
		

		//
		//CONSTRUCTOR
		//=================================
		// When the CDI record is available.
		public CDIQueries(DatabaseAccess dbAccess, int cDIRecID)
		{
			this.dbAccess = dbAccess;
			this.parentID = cDIRecID;

			int recID;
			bool cDS;
			string response;
			DateTime qRYDate;
			int queryRecID;
			int physicianRecID;
			DateTime responseDate;
			DateTime emailDate;
			string sentEmailMessage;
			int cdsRecID;
			int coderRecID;
			int index;
			CDIQuery cDIQuery;

			//Retrieve the queries
			string queryString;
			// The column order here must match the index steps below: RecID is position 0 and
			// CoderRecID is position 10. If a column is added or moved, the reads below must
			// change with it.
			queryString = @"SELECT RecID, CDS, RESPONSE, QRYDATE, QueryRecID, PhysicianRecID, ResponseDate, EmailDate, SentEmailMessage, CDSRecID, CoderRecID FROM CDIQuery WHERE CDIRecID = " + cDIRecID.ToString();

			DataSet ds = dbAccess.ExecuteDataSet(queryString);

			//Store the result in objects
			foreach(DataRow dr in ds.Tables[0].Rows)
			{
				// The index is reset for each row and advanced after each field. Each column is
				// read with dr[index] and then index++, so reordering the SELECT means reordering
				// these blocks as well.
				index = 0;
				recID = Convert.ToInt32(dr[index].ToString());
				index++;

				// DBNull turns into "" through ToString, so this check covers NULL columns.
				// Otherwise Convert.ToBoolean parses the text, such as "True" or "False".
				if(dr[index].ToString()=="")
					cDS = false;
				else
					cDS = Convert.ToBoolean(dr[index].ToString());
				index++;

				response = dr[index].ToString();
				index++;

				// 1900-01-01 is the "no date" value across this class. Validate compares against
				// it, and Save writes it back as it is.
				if(dr[index].ToString()=="")
					qRYDate = new DateTime(1900, 1, 1);
				else
					qRYDate = Convert.ToDateTime(dr[index].ToString());
				index++;

				if(dr[index].ToString()=="")
					queryRecID = 0;
				else
					queryRecID = Convert.ToInt32(dr[index].ToString());
				index++;

				if(dr[index].ToString()=="")
					physicianRecID = 0;
				else
					physicianRecID = Convert.ToInt32(dr[index].ToString());
				index++;

				if(dr[index].ToString()=="")
					responseDate = new DateTime(1900, 1, 1);
				else
					responseDate = Convert.ToDateTime(dr[index].ToString());
				index++;

				if(dr[index].ToString()=="")
					emailDate = new DateTime(1900, 1, 1);
				else
					emailDate = Convert.ToDateTime(dr[index].ToString());
				index++;

				sentEmailMessage = dr[index].ToString();
				index++;

				if(dr[index].ToString()=="")
					cdsRecID = 0;
				else
					cdsRecID = Convert.ToInt32(dr[index].ToString());
				index++;

				if(dr[index].ToString()=="")
					coderRecID = 0;
				else
					coderRecID = Convert.ToInt32(dr[index].ToString());
				index++;

				// The full constructor ends by calling SetQueryIssuer, which loads the issuer's
				// last name and sets ItemChanged to true. Each item therefore leaves its
				// constructor with ItemChanged set.
				cDIQuery = new CDIQuery(this.dbAccess, recID, parentID, cDS, response, 
					qRYDate, queryRecID, physicianRecID, responseDate, emailDate, sentEmailMessage, cdsRecID, coderRecID);

				this.Add(cDIQuery);
			}//foreach
			

		}//end new

		/// <summary>
		/// Update the CDI Queries to No Response that have Awaiting Responses and are past "X" amount of days old.
		/// </summary>
		/// <param name="dbAccess"></param>
		public static void UpdateAwaitingQueries(DatabaseAccess dbAccess, int queryExpiresDays)
		{
			OleDbTransaction cTransaction = null;
			string strErrorPhrase = "";

			try
			{
				//Open databse connection.
				dbAccess.OpenConnection();
				
				//Start transaction.
				cTransaction = dbAccess.GetTransaction();
				// The transaction is attached before the command is fetched and run, so the UPDATE
				// executes inside it and is undone by the rollback below.
				dbAccess.SetCommandTransaction(cTransaction);

				OleDbCommand cCommand = dbAccess.GetCommand();
				DateTime dteExpiredPoint = DateTime.Now;
				TimeSpan spnExpireDays = new TimeSpan(queryExpiresDays, 0, 0, 0);
				dteExpiredPoint = dteExpiredPoint - spnExpireDays;

				strErrorPhrase = String.Format("UPDATE CDIQuery SET RESPONSE = 'No Response' WHERE RESPONSE = 'Awaiting' AND QRYDATE < {0}", dbAccess.FormatDate(dteExpiredPoint.ToShortDateString()));

				cCommand.CommandText = strErrorPhrase;
				cCommand.CommandType = System.Data.CommandType.Text;
				cCommand.ExecuteNonQuery();

				// Logging runs before Commit, so the UPDATE text is recorded while the transaction
				// is still open.
				Activity.LogDatabaseActivity(Activity.ActivityType.Database.DatabaseUpdate, cCommand, cCommand.CommandText.ToString());

				cTransaction.Commit();
				
				dbAccess.CloseConnection();
			}
			catch(Exception e)
			{
				cTransaction.Rollback();
				throw e;
			}
		}

		protected override int GetParentID()
		{
			return this.parentID;
		}//end getParentID()
		
		/// <summary>
		/// Returns a blank CDIQuery with no dbAccess and no parent id. The defaults are response
		/// "Awaiting" and today's date.
		/// </summary>
		public override object GetNewItem()
		{
			CDIQuery item = new CDIQuery();
			return item;
		}//end GetNewItem()

		//
		//Make sure the object is of CDIQuery type.
		//==========================================================
		protected override bool IsValidType(object reqObject)
		{
			if(reqObject.GetType() != typeof(CDIQuery))
				throw new Exception("CDIQueries only accepts CDIQuery objects.");

			return true;
		}

		//
		//this[]
		//==========================================================
		public CDIQuery this[int index]
		{
			get
			{
				CDIQuery thisCDIQuery = (CDIQuery)List[index];
                return thisCDIQuery;
			}
		}
		
	}//end CDIQueries


	//
	//CDIQuery object.
	//===========================================
	public class CDIQuery : BaseItem
	{
		//Attributes
		private int recID;
		/// <summary>
		/// Each "Old" field holds the value from the last BackUpValues. Setters compare the new
		/// value against it to decide whether to set ItemChanged.
		/// </summary>
		private int recIDOld;

		private int cDIRecID;
		private int cDIRecIDOld;
		
		private bool cDS;
		private bool cDSOld;
		
		private int queryRecID;
		private int queryRecIDOld;
		
		private int physicianRecID;
		private int physicianRecIDOld;

		private int cdsRecID;
		private int cdsRecIDOld;

		private int coderRecID;
		private int coderRecIDOld;

		/// <summary>
		/// A cache of "CDS" or "Coder" derived from cDS. The CDS setter and the CDSText getter fill
		/// it.
		/// </summary>
		private string cDSText = "";
		private string cDSTextOld = "";
		
		/// <summary>
		/// A new query starts as "Awaiting", which is the state UpdateAwaitingQueries later looks
		/// for.
		/// </summary>
		private string response = "Awaiting";
		private string responseOld = "Awaiting";
		
		/// <summary>
		/// Today's date at midnight, built from its year, month and day so that no time of day is
		/// stored.
		/// </summary>
		private DateTime qRYDate = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);
		private DateTime qRYDateOld = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);
						
		private string queryText = "";
		private string queryTextOld = "";
		
		private string physicianText = "";
		private string physicianTextOld = "";
	
		private DateTime responseDate = new DateTime(1900,1,1);
		private DateTime responseDateOld = new DateTime(1900,1,1);

		private DateTime emailDate = new DateTime(1900,1,1);
		private DateTime emailDateOld = new DateTime(1900,1,1);

		private string sentEmailMessage = "";
		private string sentEmailMessageOld = "";

		/// <summary>
		/// Set only by SetQueryIssuer, from the last name of the issuing CDS or Coder.
		/// </summary>
		private string queriedByName = "";
		private string queriedByNameOld = "";

		//Constructors
		//==============================================
		public CDIQuery()
		{
		}
		
		
		//CONSTRUCTOR
		//===========================
		public CDIQuery(int cDIRecID)
		{
			this.cDIRecID = cDIRecID;
		}//
		
		//CONSTRUCTOR
		//===========================
		//Loading existing query for future updates.
		public CDIQuery(DatabaseAccess dbAccess, int recID, int cDIRecID, bool cDS, string response, 
			DateTime qRYDate, int queryRecID, int physicianRecID, DateTime responseDate, 
			DateTime emailDate, string sentEmailMessage, int cdsRecID, int coderRecID)
		{
			this.dbAccess = dbAccess;

			this.recID = recID;
			this.cDIRecID = cDIRecID;
			this.cDS = cDS;
			this.response = response;
			this.qRYDate = qRYDate;
			this.queryRecID = queryRecID;
			this.physicianRecID = physicianRecID;
			this.responseDate = responseDate;
			this.emailDate = emailDate;
			this.sentEmailMessage = sentEmailMessage;
			this.cdsRecID = cdsRecID;
			this.coderRecID = coderRecID;

			this.SetQueryIssuer(this.cdsRecID, this.coderRecID);
		}//end new


		//CONSTRUCTOR
		//===========================
		//When Identification is not needed, a future action.
		public CDIQuery(DatabaseAccess dbAccess, int cDIRecID)
		{
			this.dbAccess = dbAccess;
			this.cDIRecID = cDIRecID;
		}//end new
		
		
		// CONSTRUCTOR with cDIQueryID
		//======================================================
		public CDIQuery(int cDIQueryID, DatabaseAccess dbAccess)
		{		
			this.dbAccess = dbAccess;
			this.recID = cDIQueryID;
			OleDbDataReader dataReader = this.dbAccess.ExecuteDataReader("SELECT CDIRecID, CDS, RESPONSE, QRYDATE, QueryRecID, PhysicianRecID, ResponseDate, EmailDate, SentEmailMessage, CDSRecID, CoderRecID FROM CDIQuery WHERE RecID = " + this.recID.ToString());
			if(dataReader.HasRows)
			{
				dataReader.Read();
				int index = 0;
				// This SELECT starts with CDIRecID, not RecID, so the positions differ from the
				// list query above.
				if(dataReader[index].GetType() == typeof(System.DBNull))
					this.cDIRecID = 0;
				else
					this.cDIRecID = dataReader.GetInt32(index);
				index++;

				// CDS is true only when the column is not NULL and holds true. NULL reads as
				// false.
				if((dataReader[index].GetType() != typeof(System.DBNull)) && dataReader.GetBoolean(index))
					this.cDS = true;
				else
					this.cDS = false;
				index++;

				if(dataReader[index].GetType() == typeof(System.DBNull))
					this.response = "";
				else
					this.response = dataReader.GetString(index);
				index++;

				if(dataReader[index].GetType() == typeof(System.DBNull))
					this.qRYDate = new DateTime (1900, 1, 1);
				else
					this.qRYDate = dataReader.GetDateTime(index);
				index++;

				if(dataReader[index].GetType() == typeof(System.DBNull))
					this.queryRecID = 0;
				else
					this.queryRecID = dataReader.GetInt32(index);
				index++;

				if(dataReader[index].GetType() == typeof(System.DBNull))
					this.physicianRecID = 0;
				else
					this.physicianRecID = dataReader.GetInt32(index);
				index++;

				if(dataReader[index].GetType() == typeof(System.DBNull))
					this.responseDate = new DateTime (1900, 1, 1);
				else
					this.responseDate = dataReader.GetDateTime(index);
				index++;

				if(dataReader[index].GetType() == typeof(System.DBNull))
					this.emailDate = new DateTime (1900, 1, 1);
				else
					this.emailDate = dataReader.GetDateTime(index);
				index++;

				if(dataReader[index].GetType() == typeof(System.DBNull))
					this.sentEmailMessage = "";
				else
					this.sentEmailMessage = dataReader.GetString(index);
				index++;

				if(dataReader[index].GetType() == typeof(System.DBNull))
					this.cdsRecID = 0;
				else
					this.cdsRecID = dataReader.GetInt32(index);
				index++;

				if(dataReader[index].GetType() == typeof(System.DBNull))
					this.coderRecID = 0;
				else
					this.coderRecID = dataReader.GetInt32(index);
				index++;

			}//end if
			// The reader is closed before SetQueryIssuer issues more reads on the same dbAccess.
			dataReader.Close();

			// Runs even when no row was found. With both issuer ids at 0 it takes the Coder branch
			// with id 0.
			this.SetQueryIssuer(this.cdsRecID, this.coderRecID);
		}//End New
			
		//
		//Attributes.
		//=====================================================
		public int RecID
		{
			get	{return this.recID;}
			//No set, option through Constructor. 
		}
		
		/// <summary>
		/// Setters only ever set ItemChanged to true. Setting a value back to its Old value leaves
		/// the flag as it was.
		/// </summary>
		public int CDIRecID
		{
			get{return this.cDIRecID;}
			set
			{
				this.cDIRecID = value;
				if(this.cDIRecID != this.cDIRecIDOld)
					this.ItemChanged = true;
			}
		}

		/// <summary>
		/// Keeps cDSText in step with cDS: true gives "CDS" and false gives "Coder".
		/// </summary>
		public bool CDS
		{
			get{return this.cDS;}
			set{
				this.cDS = value;
				if(value == true)
					this.cDSText = "CDS";
				else
					this.cDSText = "Coder";
				
				if(this.cDS != this.cDSOld)
					this.ItemChanged = true;
			}
		}
		
		/// <summary>
		/// The getter fills the cache from cDS on first use. The setter ignores any value other
		/// than "CDS" or "Coder", and for those two it also updates cDS.
		/// </summary>
		public string CDSText
		{
			get
			{
				if(this.cDSText=="")
				{
					if(this.cDS==true)
						this.cDSText = "CDS";
					else
						this.cDSText = "Coder";
				}

                return this.cDSText;
			}
			set
			{
				if((value=="CDS")||(value=="Coder"))
				{
					this.cDSText = value;
					if(this.cDSText!=this.cDSTextOld)
						this.ItemChanged = true;

					if(value=="CDS")
						this.cDS = true;
					else
						this.cDS = false;
				}
			}
		}

		public string Response
		{
			get	{return this.response;}
			set	{this.response = value;
				if(this.response != this.responseOld)
					this.ItemChanged = true;
			}
		}
		
		public DateTime QueryDate
		{
			get	{return this.qRYDate;}
			set	{this.qRYDate = value;
				if(this.qRYDate != this.qRYDateOld)
					this.ItemChanged = true;
			}
		}
		
		/// <summary>
		/// When the id differs from the backed-up one, the setter looks up the query's Name right
		/// away and refreshes the queryText cache.
		/// </summary>
		public int QueryRecID
		{
			get	{return this.queryRecID;}
			set
			{
				this.queryRecID = value;
				if(this.queryRecID != this.queryRecIDOld)
				{
					this.ItemChanged = true;
					this.queryText = this.dbAccess.ExecuteScalar("SELECT [Name] FROM Query WHERE RecID = " + this.queryRecID);
					this.dbAccess.CloseConnection();
				}
			}
		}
		
		/// <summary>
		/// The getter looks up the name only when an id is set and nothing is cached yet. The
		/// setter does the reverse lookup by Name, doubling quotes so that A'B is sent as 'A''B'. A
		/// null name is sent as an empty one, and when no row is found the id becomes 0.
		/// </summary>
		public string QueryText
		{
			get
			{ 
				if((this.queryRecID > 0)&&(this.queryText==""))
				{
					this.queryText = this.dbAccess.ExecuteScalar("SELECT [Name] FROM Query WHERE RecID = " + this.queryRecID);
					this.dbAccess.CloseConnection();
				}
                
				return this.queryText;
			}
			set
			{
				this.queryText = value;
				if(this.queryText != this.queryTextOld)
				{
					this.ItemChanged = true;
					string queryRecIDText = this.dbAccess.ExecuteScalar("SELECT RecID FROM Query WHERE [Name] = '" + (this.queryText ?? "").Replace("'", "''") + "'");
					this.queryRecID = (queryRecIDText == "") ? 0 : Convert.ToInt32(queryRecIDText);
				}
			}
		}
		
		/// <summary>
		/// Same pattern as QueryRecID, against the Physician table's LastName.
		/// </summary>
		public int PhysicianRecID
		{
			get	{return this.physicianRecID;}
			set
			{
				this.physicianRecID = value;
				if(this.physicianRecID != this.physicianRecIDOld)
				{
					this.ItemChanged = true;
					this.physicianText = this.dbAccess.ExecuteScalar("SELECT [LastName] FROM Physician WHERE RecID = " + this.physicianRecID);
					this.dbAccess.CloseConnection();
				}

			}
		}
			
		/// <summary>
		/// The lazy LastName lookup and the reverse lookup work like QueryText. This setter closes
		/// the connection after its lookup.
		/// </summary>
		public string PhysicianText
		{
			get
			{ 
				if((this.physicianRecID > 0)&&(this.physicianText==""))
				{
					this.physicianText = this.dbAccess.ExecuteScalar("SELECT LastName FROM Physician WHERE RecID = " + this.physicianRecID);
					this.dbAccess.CloseConnection();
				}
				return this.physicianText;
			}
			set
			{
				this.physicianText = value;
				if(this.physicianText != this.physicianTextOld)
				{
					this.ItemChanged = true;
					string physicianRecIDText = this.dbAccess.ExecuteScalar("SELECT RecID FROM Physician WHERE [LastName] = '" + (this.physicianText ?? "").Replace("'", "''") + "'");
					this.physicianRecID = (physicianRecIDText == "") ? 0 : Convert.ToInt32(physicianRecIDText);
					this.dbAccess.CloseConnection();
				}
			}
		}
		
		public DateTime ResponseDate
		{
			get	{return this.responseDate;}
			set	{this.responseDate = value;
				if(this.responseDate != this.responseDateOld)
					this.ItemChanged = true;
			}
		}

		public DateTime EmailDate
		{
			get	{return this.emailDate;}
			set	{this.emailDate = value;
				if(this.emailDate != this.emailDateOld)
					this.ItemChanged = true;
			}
		}

		public string SentEmailMessage
		{
			get	{return this.sentEmailMessage;}
			set	{this.sentEmailMessage = value;
				if(this.sentEmailMessage != this.sentEmailMessageOld)
					this.ItemChanged = true;
			}
		}

		/// <summary>
		/// There is no setter. This id and CoderRecID change only through SetQueryIssuer or the
		/// constructors.
		/// </summary>
		public int CDSRecID
		{
			get{return this.cdsRecID;}
		}

		public int CoderRecID
		{
			get{return this.coderRecID;}
		}

		public string QueriedByName
		{
			get{return this.queriedByName;}
		}
		
		/// <summary>
		/// This indicates the type of icon to be used in a tree view.
		/// </summary>
		public string Icon
		{
			get{ return ""; }
		}
		
		//
		//Validation.
		//==========================================
		public override bool Validate()
		{
			bool valid = true;

			this.Error="";

			if(this.queryRecID == 0)
			{
				this.Error = this.Error + "Please select a Query.\n";
				valid = false;
			}
			
			if(this.physicianRecID == 0)
			{
				this.Error = this.Error + "Please select a Physician.\n";
				valid = false;
			}

			if(this.response == "")
			{
				this.Error = this.Error + "Please select a Query Response.\n";
				valid = false;
			}
			
			if(this.qRYDate == new DateTime(1900,1,1))
			{
				this.Error = this.Error + "Please enter a Query Date.\n";
				valid = false;
			}

			if(this.responseDate > DateTime.Now)
			{
				this.Error = this.Error + "Please enter a Response Date less than or equal to today.\n";
				valid = false;
			}

			// The order check applies only when a response date has been entered. A response date
			// equal to the query date passes.
			if ((this.responseDate > new DateTime(1900, 1, 1)) && (this.responseDate < this.qRYDate))
			{
				this.Error = this.Error + "Please enter a Response Date that is greater than or equal to the Query Date.\n";
				valid = false;
			}
			
			//When the Response entered is not an 'Agree' or 'Disagree' then a Response Date should not be entered.
			if((response == "Awaiting")||(response == "No Response"))
			{
				if(responseDate!= new DateTime(1900, 1, 1))
				{
					this.Error = this.Error + "Please enter an 'Agree' or 'Disagree' Response if a Response Date is entered.\n";
					valid = false;
				}
			}
			
			//When the Response entered IS an 'Agree' or 'Disagree' then a Response Date should be entered.
			if((response == "Agree")||(response == "Disagree"))
			{
				// "Agree" and "Disagree" require a response date only for query dates after the
				// fixed cutoff in this condition. Older queries may leave the response date empty.
				if((qRYDate > new DateTime(2004, 10, 1)) && (responseDate == new DateTime(1900,1,1)))
				{
					this.Error = this.Error + "Please enter a Response Date if an 'Agree' or 'Disagree' Response is entered.\n";
					valid = false;
				}
			}

			// At least one issuer id must be set. Either a CDS id or a Coder id satisfies this.
			if((this.cdsRecID == 0) && (this.coderRecID == 0))
			{
				this.Error = this.Error + "Please indicate the CDS or Coder that issued this query.";
				valid = false;
			}

			return valid;
		}//end Validate

		
		//
		//GetObjectID
		//===========
		protected override int GetObjectID()
		{
			return this.recID;
		}
		
        //
        //GetParentID
        //===========
        public override int GetParentID()
        {
            return this.cDIRecID;
        }

        //
        //SetParentID
        //===========
        public override void SetParentID(int parentID)
        {
            //now the parent is marked as changed if this child has changed.
            this.CDIRecID = parentID;
        }


        //
        //Save
        //====
        public override void Save(OleDbCommand command, DatabaseType databaseType, string userName)
		{
			//If the Item data changed, save it to the database.
			if(this.ItemChanged)
			{
				DateTime saveTime = DateTime.Now;

				//New Objects have no ID until they are saved.
				if(this.IsNewObject())
				{
					command.CommandText = "INSERT INTO CDIQuery(CDIRecID, CDS, RESPONSE, QRYDATE, QueryRecID, PhysicianRecID, ResponseDate, EmailDate, SentEmailMessage, CreateDate, ModifyDate, CDSRecID, CoderRecID) " + 
						"VALUES(" + this.cDIRecID.ToString() + ", " + DatabaseAccess.FormatBool(this.cDS, databaseType) + ", '" + this.response.Replace("'", "''") + "', " + 
						DatabaseAccess.FormatDate(this.qRYDate, databaseType) + ", " + this.queryRecID.ToString() + ", " + this.physicianRecID.ToString() + ", " + 
						DatabaseAccess.FormatDate(this.responseDate, databaseType) + ", " + DatabaseAccess.FormatDate(this.emailDate, databaseType) + ", '" + 
						this.sentEmailMessage.Replace("'", "''") + "', " + this.dbAccess.FormatDateTime(saveTime) + 
						", " + this.dbAccess.FormatDateTime(saveTime) + ", " + this.cdsRecID.ToString() + ", " + this.coderRecID.ToString() + ")";
					command.ExecuteNonQuery();
					// The INSERT text is kept here because CommandText is overwritten by the
					// identity query before logging.
					string insertText = command.CommandText;

					// Runs on the same command and connection right after the INSERT, and reads
					// back the RecID the row was given.
					command.CommandText = "SELECT @@IDENTITY";
					this.recID = Convert.ToInt32(command.ExecuteScalar());

					Activity.LogDatabaseActivity(Activity.ActivityType.Database.DatabaseInsert, command, insertText);
				}
				else //The object exists already in the database, update it.
				{
					// Writes every column, not only the changed ones. ModifyDate is refreshed and
					// CreateDate is left as it is.
					command.CommandText = "UPDATE CDIQuery SET CDIRecID = " + this.cDIRecID.ToString() + ", CDS = " 
						+ DatabaseAccess.FormatBool(this.cDS, databaseType) + 	
						", RESPONSE = '" + this.response.Replace("'", "''") + "', QRYDATE = "
						+ DatabaseAccess.FormatDate(this.qRYDate,databaseType) +
						", QueryRecID = " + this.queryRecID.ToString()	+					
						", PhysicianRecID = " + this.physicianRecID.ToString() + 					
						", ResponseDate = " + DatabaseAccess.FormatDate(this.responseDate, databaseType) +
						", EmailDate = " + DatabaseAccess.FormatDate(this.emailDate, databaseType) + 
						", SentEmailMessage = '" + this.sentEmailMessage.Replace("'", "''") +
						"', ModifyDate = " + this.dbAccess.FormatDateTime(DateTime.Now) + 
						", CDSRecID = " + this.cdsRecID.ToString() + 
						", CoderRecID = " + this.coderRecID.ToString() + 
						" WHERE RecID = " + this.recID;

					command.ExecuteNonQuery();

					Activity.LogDatabaseActivity(Activity.ActivityType.Database.DatabaseUpdate, command, command.CommandText.ToString());
				}//else
			}//end if(this.ItemChanged)
		}//end Save


		//
		//Delete
		//======
		public override void Delete(OleDbCommand command, DatabaseType databaseType, string userName)
		{
			//delete works for already existing objects
			if(!this.IsNewObject())
			{
				command.CommandText = "DELETE FROM CDIQuery WHERE RecID = " + this.recID.ToString();
				command.ExecuteNonQuery();

				Activity.LogDatabaseActivity(Activity.ActivityType.Database.DatabaseDelete, command, command.CommandText.ToString());
			}
		}

		/// <summary>
		/// A CDS id above 0 takes precedence. Otherwise the Coder is loaded, even when coderRecID
		/// is 0. The connection is closed after each load, and ItemChanged is set to true every
		/// time.
		/// </summary>
		public void SetQueryIssuer(int cdsRecID, int coderRecID)
		{
			this.cdsRecID = cdsRecID;
			this.coderRecID = coderRecID;

			if(this.cdsRecID > 0)
			{
				CDS cCDS = new CDS(this.cdsRecID, this.dbAccess);
				this.dbAccess.CloseConnection();
				this.queriedByName = cCDS.LastName;
			}
			else
			{
				Coder cCoder = new Coder(this.coderRecID, this.dbAccess);
				this.dbAccess.CloseConnection();
				this.queriedByName = cCoder.LastName;
			}

			this.ItemChanged = true;
		}

		public override bool IsChanged()
		{
			return this.ItemChanged;
		}
			

		//
		//BackUpValues.
		//=============
		// copies the current field values to those behind the scences fields
		protected override void BackUpValues()
		{
			this.recIDOld = this.recID;
			this.cDIRecIDOld = this.cDIRecID;
			this.cDSOld = this.cDS;
			this.responseOld = this.response;
			this.qRYDateOld = this.qRYDate;
			this.queryRecIDOld = this.queryRecID;
			this.physicianRecIDOld = this.physicianRecID;
			this.responseDateOld = this.responseDate;
			this.emailDateOld = this.emailDate;
			this.sentEmailMessageOld = this.sentEmailMessage;
			this.cdsRecIDOld = this.cdsRecID;
			this.coderRecIDOld = this.coderRecID;
			this.queriedByNameOld = this.queriedByName;

		}//end BackUpValues
		
		
		//
		//RestoreValues
		//=============
		//restores values from their local behind the scence times
		public override void RestoreValues()
		{
			this.recID = this.recIDOld;
			this.cDIRecID = this.cDIRecIDOld;
			this.cDS = this.cDSOld;
			this.response = this.responseOld;
			this.qRYDate = this.qRYDateOld;
			this.queryRecID = this.queryRecIDOld;
			this.physicianRecID = this.physicianRecIDOld;
			this.responseDate = this.responseDateOld;
			this.cDSText = this.cDSTextOld;
			this.queryText = this.queryTextOld;
			this.physicianText = this.physicianTextOld;
			this.emailDate = this.emailDateOld;
			this.sentEmailMessage = this.sentEmailMessageOld;
			this.cdsRecID = this.cdsRecIDOld;
			this.coderRecID = this.coderRecIDOld;
			this.queriedByName = this.queriedByNameOld;
		}
		

	}//end CDIQuery
}
