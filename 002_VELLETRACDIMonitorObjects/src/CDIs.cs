/*
 * Loads CDI rows whose admit date falls in a range into a typed list, and can save recalculated
 * weights or move the rows into archive tables. The date-range constructor runs one SELECT and
 * maps each column by position into a CDI that is added to the list. UpdateAndSaveRWs and
 * ArchiveAndPurge both do all their writes inside a single transaction: UpdateAndSaveRWs uses the
 * shared dbAccess connection, and ArchiveAndPurge opens its own connection. ArchiveAndPurge copies
 * child records and then the CDI into archive tables, removes the CDIs from the list, saves the
 * list, and stores the range end date in Params. Static helpers return a read-only view or a count
 * of CDI rows filtered by a facility ID list.
 */
using System;
using System.Data;
using System.Data.OleDb;
using VELLETRA.Data;
using VELLETRA.Collections;

namespace VELLETRA.CDIMonitorObjects
{
	/// <summary>
	/// Typed list of CDI objects built on BaseList; IsValidType below throws for anything whose
	/// runtime type is not exactly CDI.
	/// </summary>
	public class CDIs : BaseList
	{
		/// <summary>
		/// Every constructor leaves this at 0, and GetParentID hands it to BaseList.
		/// </summary>
		private int				parentID = 0;
		/// <summary>
		/// 1900-01-01 is the same default used for NULL dates when reading rows; endDate is later
		/// written to Params as the archive date.
		/// </summary>
		private DateTime		startDate = new DateTime(1900, 1, 1);
		private DateTime		endDate = new DateTime(1900, 1, 1);

		public CDIs(int parentID) : base()
		{
			this.parentID = 0;
		}

		/// <summary>
		/// Loads everything admitted from 1900-01-01 up to the current moment, including the time
		/// of day in DateTime.Now.
		/// </summary>
		public CDIs(DatabaseAccess dbAccess) : this(dbAccess, new DateTime(1900, 1, 1), DateTime.Now)
		{}

		/// <summary>
		/// Both bounds are inclusive because the query uses &gt;= and &lt;=, and the dbAccess
		/// instance formats the dates for its own database type.
		/// </summary>
		public CDIs(DatabaseAccess dbAccess, DateTime startDate, DateTime endDate)
		{
			this.startDate = startDate;
			this.endDate = endDate;
			this.dbAccess = dbAccess;
			parentID = 0;

			string exSQL = "SELECT RecID, MedicalRecordNumber, PatientLastName, Admitted, Discharged, DRGInitial, DRGCoder, "
				+ "CDSReview, CoderReviewDate, DRGFinal, Notes, Encounter, RW_Initial, RW_Coder, RW_Final, Level_Working, "
				+ "Level_Coder, Level_Final, FacilityRecID, InsuranceRecID, PhysicianRecID, PatientCareUnitRecID, CDSRecID, "
				+ "CoderRecID, ImportDate, DRGCDS, Level_CDS, RW_CDS, BillingImportDate, DRGPayment, Level_Payment, PaymentDate, "
				+ "PaymentAmount, PaymentImportDate, QualityConcurrentReviewDate, QualityConcurrentReviewerRecID, QualityRetroReviewDate, "
				+ "QualityRetroReviewerRecID, QualityFollowUpIndicator, QualityNotes "
				+ "FROM CDI WHERE Admitted >= " + dbAccess.FormatDate(startDate) + " AND Admitted <= " + dbAccess.FormatDate(endDate);
			// The reader is consumed fully, then closed before the shared connection is closed at
			// the end of the constructor.
			OleDbDataReader reader = dbAccess.ExecuteDataReader(exSQL);

			while (reader.Read())
			{
				// i is the column ordinal, and each read advances it, so these statements must
				// stay in exactly the SELECT column order: RecID is ordinal 0, MedicalRecordNumber
				// is 1, and so on. Adding a column to the query means adding a read at the same
				// position.
				int i = 0;
				// NULL columns become defaults instead of throwing: 0 for numbers, "" for text,
				// 1900-01-01 for dates and false for the boolean.
				int recID = (reader[i].GetType() == typeof(DBNull) ? 0 : reader.GetInt32(i)); i++;
				string medRecNum = (reader[i].GetType() == typeof(DBNull) ? "" : reader.GetString(i)); i++;
				string pLastName = (reader[i].GetType() == typeof(DBNull) ? "" : reader.GetString(i)); i++;
				DateTime admitted = (reader[i].GetType() == typeof(DBNull) ? new DateTime(1900, 1, 1) : reader.GetDateTime(i)); i++;
				DateTime discharged = (reader[i].GetType() == typeof(DBNull) ? new DateTime(1900, 1, 1) : reader.GetDateTime(i)); i++;
				string drgInitial = (reader[i].GetType() == typeof(DBNull) ? "" : reader.GetString(i)); i++;
				string drgCoder = (reader[i].GetType() == typeof(DBNull) ? "" : reader.GetString(i)); i++;
				DateTime cdsReview = (reader[i].GetType() == typeof(DBNull) ? new DateTime(1900, 1, 1) : reader.GetDateTime(i)); i++;
				DateTime coderReview = (reader[i].GetType() == typeof(DBNull) ? new DateTime(1900, 1, 1) : reader.GetDateTime(i)); i++;
				string DRGFinal = (reader[i].GetType() == typeof(DBNull) ? "" : reader.GetString(i)); i++;
				string Notes = (reader[i].GetType() == typeof(DBNull) ? "" : reader.GetString(i)); i++;
				string encounterNum = (reader[i].GetType() == typeof(DBNull) ? "" : reader.GetString(i)); i++;
				// Relative weights are read as text and parsed with Convert.ToSingle under the
				// current culture, then widened to double. Only single precision survives, so
				// 1.2345678901 comes back as about 1.2345679.
				double RW_Initial = (reader[i].GetType() == typeof(DBNull) ? 0 : Convert.ToSingle(reader[i].ToString())); i++;
				double RW_Coder = (reader[i].GetType() == typeof(DBNull) ? 0 : Convert.ToSingle(reader[i].ToString())); i++;
				double RW_Final = (reader[i].GetType() == typeof(DBNull) ? 0 : Convert.ToSingle(reader[i].ToString())); i++;
				int levelWorking = (reader[i].GetType() == typeof(DBNull) ? 0 : reader.GetInt32(i)); i++;
				int levelCoder = (reader[i].GetType() == typeof(DBNull) ? 0 : reader.GetInt32(i)); i++;
				int levelFinal = (reader[i].GetType() == typeof(DBNull) ? 0 : reader.GetInt32(i)); i++;
				int facilityRecID = (reader[i].GetType() == typeof(DBNull) ? 0 : reader.GetInt32(i)); i++;
				int insuranceRecID = (reader[i].GetType() == typeof(DBNull) ? 0 : reader.GetInt32(i)); i++;
				int phyRecID = (reader[i].GetType() == typeof(DBNull) ? 0 : reader.GetInt32(i)); i++;
				int pcuRecID = (reader[i].GetType() == typeof(DBNull) ? 0 : reader.GetInt32(i)); i++;
				int cdsRecID = (reader[i].GetType() == typeof(DBNull) ? 0 : reader.GetInt32(i)); i++;
				int coderRecID = (reader[i].GetType() == typeof(DBNull) ? 0 : reader.GetInt32(i)); i++;
				DateTime importDate = (reader[i].GetType() == typeof(DBNull) ? new DateTime(1900, 1, 1) : reader.GetDateTime(i)); i++;
				string drgCDS = (reader[i].GetType() == typeof(DBNull) ? "" : reader.GetString(i)); i++;
				int levelCDS = (reader[i].GetType() == typeof(DBNull) ? 0 : reader.GetInt32(i)); i++;
				double rw_CDS = (reader[i].GetType() == typeof(DBNull) ? 0 : Convert.ToSingle(reader[i].ToString())); i++;
				DateTime billingImportDate = (reader[i].GetType() == typeof(DBNull) ? new DateTime(1900, 1, 1) : reader.GetDateTime(i)); i++;
				string DRGPayment = (reader[i].GetType() == typeof(DBNull) ? "" : reader.GetString(i)); i++;
				int levelPayment = (reader[i].GetType() == typeof(DBNull) ? 0 : reader.GetInt32(i)); i++;
				DateTime paymentDate = (reader[i].GetType() == typeof(DBNull) ? new DateTime(1900, 1, 1) : reader.GetDateTime(i)); i++;
				double paymentAmt = (reader[i].GetType() == typeof(DBNull) ? 0 : Convert.ToSingle(reader[i].ToString())); i++;
				DateTime paymentImportDate = (reader[i].GetType() == typeof(DBNull) ? new DateTime(1900, 1, 1) : reader.GetDateTime(i)); i++;
				DateTime qualConDate = (reader[i].GetType() == typeof(DBNull) ? new DateTime(1900, 1, 1) : reader.GetDateTime(i)); i++;
				int qualConRecID = (reader[i].GetType() == typeof(DBNull) ? 0 : reader.GetInt32(i)); i++;
				DateTime qualRetroDate = (reader[i].GetType() == typeof(DBNull) ? new DateTime(1900, 1, 1) : reader.GetDateTime(i)); i++;
				int qualRetroRecID = (reader[i].GetType() == typeof(DBNull) ? 0 : reader.GetInt32(i)); i++;
				bool qualFollowUp = (reader[i].GetType() == typeof(DBNull) ? false : reader.GetBoolean(i)); i++;
				string qualNotes = (reader[i].GetType() == typeof(DBNull) ? "" : reader.GetString(i)); i++;

				// Argument order mirrors the local variables, which mirror the SELECT order.
				CDI cdi = new CDI(recID, medRecNum, pLastName, admitted, discharged, drgInitial, drgCoder, 
					cdsReview, coderReview, DRGFinal, Notes, encounterNum, RW_Initial, RW_Coder, RW_Final, levelWorking, 
					levelCoder, levelFinal, facilityRecID, insuranceRecID, phyRecID, pcuRecID, cdsRecID, 
					coderRecID, importDate, drgCDS, levelCDS, rw_CDS, billingImportDate, DRGPayment, levelPayment, paymentDate, 
					paymentAmt, paymentImportDate, qualConDate, qualConRecID, qualRetroDate, 
					qualRetroRecID, qualFollowUp, qualNotes);

				this.Add(cdi);
			}
			reader.Close();
			dbAccess.CloseConnection();
		}

		/// <summary>
		/// Opens the shared connection, binds a transaction to the command dbAccess hands out, then
		/// recalculates and saves each CDI through that one command. Either every save commits
		/// together, or the catch rolls them all back, closes the connection and rethrows.
		/// </summary>
		public void UpdateAndSaveRWs(string userName)
		{
			OleDbTransaction		trans = null;

			try
			{
				this.dbAccess.OpenConnection();
				trans = this.dbAccess.GetTransaction();
				this.dbAccess.SetCommandTransaction(trans);
				OleDbCommand cmd = this.dbAccess.GetCommand();
				// Recalculation runs immediately before each Save, so the stored weights are the
				// freshly computed ones.
				foreach (CDI c in this.InnerList)
				{
					c.RecalculateWeights();
					c.Save(cmd, this.dbAccess.GetDatabaseType(), userName);
				}
				trans.Commit();
				this.dbAccess.CloseConnection();
			}
			catch (Exception e)
			{
				// trans is still null if OpenConnection or GetTransaction threw, and then there is
				// nothing to roll back.
				if (trans != null)
					trans.Rollback();
				this.dbAccess.CloseConnection();
				throw e;
			}
		}

		/// <summary>
		/// Doubles single quotes so text can sit inside a quoted SQL literal, for example O'Brien
		/// becomes O''Brien; null gives an empty literal.
		/// </summary>
		private static string SqlText(string value)
		{
			return value == null ? "" : value.Replace("'", "''");
		}

		/// <summary>
		/// Works on its own OleDbConnection built from ConnectionString. Every archive insert, the
		/// list Save and the Params update share one transaction, so they commit together or are
		/// all rolled back in the catch.
		/// </summary>
		public void ArchiveAndPurge(string userName)
		{
			DatabaseType dbType = this.dbAccess.GetDatabaseType();
			string exSQL = "";
			OleDbConnection conn = new OleDbConnection(this.dbAccess.ConnectionString);

			conn.Open();
			OleDbTransaction trans = conn.BeginTransaction();
			OleDbCommand cmd = new OleDbCommand();

			cmd.Connection = conn;
			cmd.Transaction = trans;
			cmd.CommandType = CommandType.Text;

			try
			{
				// Archived CDIs are collected here and removed only after the loop, because
				// removing from this list inside the foreach over it would change the collection
				// being enumerated.
				CDIs tempCDIs = new CDIs(0);

				// save the CDIs to the archive tables
				foreach (CDI c in this)
				{
					// archive the CDI Query records for the current CDI
					CDIQueries cdiQues = new CDIQueries(c.RecID);
					// Each child collection follows the same pattern: insert each record into its
					// archive table, remember it in a side list, and after the loop remove the
					// remembered records from the CDI's collection.
					foreach (CDIQuery q in c.CDIQueries)
					{
						// Dates and booleans go through the static formatters with dbType. Text
						// values are quoted with their single quotes doubled.
						exSQL = "INSERT INTO CDIQueryArchive (RecID, CDIRecID, CDS, Response, QRYDATE, "
							+ "QueryRecID, PhysicianRecID, ResponseDate, EmailDate, SentEmailMessage, "
							+ "CDSRecID, CoderRecID) VALUES("
							+ q.RecID + ", " + q.CDIRecID + ", " + DatabaseAccess.FormatBool(q.CDS, dbType) + ", '" + SqlText(q.Response) + "', "
							+ DatabaseAccess.FormatDate(q.QueryDate, dbType) + ", " + q.QueryRecID + ", " + q.PhysicianRecID + ", "
							+ DatabaseAccess.FormatDate(q.ResponseDate, dbType) + ", " + DatabaseAccess.FormatDate(q.EmailDate, dbType) + ", "
							+ "'" + q.SentEmailMessage.Replace("'", "''") + "', " + q.CDSRecID + ", " + q.CoderRecID + ")";
						cmd.CommandText = exSQL;
						cmd.ExecuteNonQuery();

						cdiQues.Add(q);
					}

					foreach (CDIQuery q in cdiQues)
						c.CDIQueries.Remove(q);
				
					// archive the Follow Up Review records for the current CDI
					FollowUpReviews followUps = new FollowUpReviews(c.RecID);
					foreach (FollowUpReview followUp in c.FollowUpReviews)
					{
						exSQL = "INSERT INTO FollowUpReviewsArchive(RecID, CDIRecID, CDSRecID, CoderRecID, ReviewDate) VALUES("
							+ followUp.RecID + ", " + followUp.CDIRecID + ", " + followUp.CDSRecID + ", " + followUp.CoderRecID + ", "
							+ DatabaseAccess.FormatDate(followUp.ReviewDate, dbType) + ")";
						cmd.CommandText = exSQL;
						cmd.ExecuteNonQuery();

						followUps.Add(followUp);
					}

					foreach (FollowUpReview followUp in followUps)
						c.FollowUpReviews.Remove(followUp);

					// archive the Quality Query records for the current CDI
					QualityQueries qualQueries = new QualityQueries(c.RecID);
					foreach (QualityQuery qq in c.QualityQueries)
					{
						// Placeholders 7, 8 and 11 sit inside quotes and hold text with doubled
						// single quotes. The date and boolean placeholders use the dbAccess
						// instance formatters.
						exSQL = string.Format("INSERT INTO QualityQueryArchive (RecID, CDIRecID, QueryDate, QualityReviewerRecID, "
							+ "PhysicianRecID, QualityCriteriaRecID, CriteriaNotMetIndicator, [Note], Response, ResponseDate, "
							+ "EmailDate, SentEmailMessage) VALUES({0}, {1}, {2}, {3}, {4}, {5}, {6}, '{7}', '{8}', {9}, {10}, '{11}')", 
							qq.RecID, qq.CDIRecID, this.dbAccess.FormatDate(qq.QueryDate), qq.QualityReviewerRecID, qq.PhysicianRecID,
							qq.QualityCriteriaRecID, this.dbAccess.FormatBool(qq.QualityCriteriaNotMetIndicator), qq.Note.Replace("'", "''"), 
							qq.Response.Replace("'", "''"), this.dbAccess.FormatDate(qq.ResponseDate), this.dbAccess.FormatDate(qq.EmailDate), 
							qq.SentEmailMessage.Replace("'", "''"));
						cmd.CommandText = exSQL;
						cmd.ExecuteNonQuery();

						qualQueries.Add(qq);
					}

					foreach (QualityQuery qq in qualQueries)
						c.QualityQueries.Remove(qq);

					// archive the Quality Follow Up Review records for the current CDI
					QualityFollowUpReviews qualFollowUps = new QualityFollowUpReviews(c.RecID);
					foreach (QualityFollowUpReview qualFollowUp in c.QualityFollowUpReviews)
					{
						exSQL = string.Format("INSERT INTO QualityFollowUpReviewsArchive(RecID, CDIRecID, QualityReviewerRecID, ReviewDate, "
							+ "ConcurrentReviewIndicator) VALUES({0}, {1}, {2}, {3}, {4})", 
							qualFollowUp.RecID, qualFollowUp.CDIRecID, qualFollowUp.QualityReviewerRecID, this.dbAccess.FormatDate(qualFollowUp.ReviewDate),
							this.dbAccess.FormatBool(qualFollowUp.ConcurrentReviewIndicator));
						cmd.CommandText = exSQL;
						cmd.ExecuteNonQuery();

						qualFollowUps.Add(qualFollowUp);
					}

					foreach (QualityFollowUpReview qualFollowUp in qualFollowUps)
						c.QualityFollowUpReviews.Remove(qualFollowUp);

					// archive the current CDI
					exSQL = "INSERT INTO CDIArchive(RecID, MedicalRecordNumber, PatientLastName, Admitted, Discharged, DRGInitial, "
						+ "DRGCoder, CDSReview, CoderReviewDate, DRGFinal, Notes, Encounter, RW_Initial, RW_Coder, RW_Final, Level_Working, "
						+ "Level_Coder, Level_Final, FacilityRecID, InsuranceRecID, PhysicianRecID, CDSRecID, CoderRecID, ImportDate, "
						+ "BillingImportDate, DRGPayment, Level_Payment, PaymentDate, PaymentAmount, PaymentImportDate, DRGCDS, "
						+ "Level_CDS, RW_CDS) VALUES(" + c.RecID + ", '" + c.MedicalRecordNumber.Replace("'", "''") + "', '" + c.PatientLastName.Replace("'", "''") + "', "
						+ DatabaseAccess.FormatDate(c.AdmitDate, dbType) + ", " + DatabaseAccess.FormatDate(c.DischargeDate, dbType) + ", '" + SqlText(c.DRGInitial) + "', '" + SqlText(c.DRGCoder) + "', "
						+ DatabaseAccess.FormatDate(c.CDSReviewDate, dbType) + ", " + DatabaseAccess.FormatDate(c.CoderReviewDate, dbType) + ", '" + SqlText(c.DRGFinal) + "', '" + c.Notes.Replace("'", "''") + "', '" + c.Encounter.Replace("'", "''") + "', " 
						+ c.RW_Initial.ToString(System.Globalization.CultureInfo.InvariantCulture) + ", " + c.RW_Coder.ToString(System.Globalization.CultureInfo.InvariantCulture) + ", " + c.RW_Final.ToString(System.Globalization.CultureInfo.InvariantCulture) + ", " + c.LevelWorking + ", " + c.LevelCoder + ", " + c.LevelFinal + ", "
						+ c.FacilityRecID + ", " + c.InsuranceRecID + ", " + c.PhysicianRecID + ", " + c.CDSRecID + ", " + c.CoderRecID + ", "
						+ DatabaseAccess.FormatDate(c.ImportDate, dbType) + ", " + DatabaseAccess.FormatDate(c.BillingImportDate, dbType) + ", " + (c.DRGPayment.ToString() == "" ? "0" : c.DRGPayment.ToString()) + ", " + c.LevelPayment + ", " 
						+ DatabaseAccess.FormatDate(c.PaymentDate, dbType) + ", " + c.PaymentAmount.ToString(System.Globalization.CultureInfo.InvariantCulture) + ", " + DatabaseAccess.FormatDate(c.PaymentImportDate, dbType) + ", '"
						+ SqlText(c.DRGCDS) + "', " + c.LevelCDS + ", " + c.RW_CDS.ToString(System.Globalization.CultureInfo.InvariantCulture) + ")";
					cmd.CommandText = exSQL;
					cmd.ExecuteNonQuery();

					// Added only after every insert for this CDI has executed, so a failure
					// partway leaves it out of the removal list; the rollback then undoes the
					// inserts.
					tempCDIs.Add(c);
				}

				// purge the current CDIs from the active db
				foreach (CDI c in tempCDIs)
					this.Remove(c);
				// Runs on the transaction-bound command, so the changes from the removals commit
				// or roll back together with the archive inserts.
				this.Save(cmd, dbType, 0, userName);

				// save the new archive date to the params table
				exSQL = "UPDATE Params SET Value1 = '" + this.endDate.Month + "/" + this.endDate.Day + "/" + this.endDate.Year + "' ";
				exSQL += "WHERE ParameterName = 'ArchiveDate'";
				cmd.CommandText = exSQL;
				cmd.ExecuteNonQuery();

				// Commits through the command's transaction, which is the one begun on conn above.
				cmd.Transaction.Commit();
				conn.Close();
			}
			catch (Exception e)
			{
				// Any failure in the archive inserts, the Save or the Params update undoes all of
				// them before the exception is rethrown.
				cmd.Transaction.Rollback();
				conn.Close();
				throw e;
			}
		}

		protected override int GetParentID()
		{
			return parentID;
		}

		/// <summary>
		/// Gives BaseList an empty CDI when it needs a new item.
		/// </summary>
		public override object GetNewItem()
		{
			return new CDI();
		}

		/// <summary>
		/// Uses an exact type comparison, so a subclass of CDI is rejected as well.
		/// </summary>
		protected override bool IsValidType(object reqObject)
		{
			if (reqObject.GetType() != typeof(CDI))
				throw new Exception("CDIs only accepts CDI objects.");
			return true;
		}

		#region "Properties"

		/// <summary>
		/// Read-only indexer that casts the stored object back to CDI.
		/// </summary>
		public CDI this[int index]
		{
			get 
			{
				return (CDI) this.List[index];
			}
		}

		#endregion

		/// <summary>
		/// Same as the three-argument overload with no extra filter.
		/// </summary>
		public static DataView GetDisplayTable(DatabaseAccess dbAccess, 
		string facilityIDList)
		{
			return GetDisplayTable(dbAccess, facilityIDList, 
				"");
		}

		public static DataView GetDisplayTable(DatabaseAccess dbAccess, 
			string facilityIDList, string whereClause)
		{
			string exSQL = "";

			// An empty list becomes "0" so the IN clause stays valid SQL and matches only facility
			// ID 0.
			if (facilityIDList == "")
				facilityIDList = "0";

			// A non-empty whereClause is inserted verbatim after AND, so it must be a complete SQL
			// condition.
			if (whereClause == "")
				exSQL = string.Format("SELECT " 
					+ "CDI.RecID, " 
					+  "CDI.Encounter "            
					+ "FROM CDI WHERE CDI.FacilityRecID IN ({0}) ORDER BY Encounter", facilityIDList);
			else
				exSQL = string.Format("SELECT " 
					+ "CDI.RecID, " 
					+  "CDI.Encounter "            
					+ "FROM CDI WHERE CDI.FacilityRecID IN ({0}) AND {1} ORDER BY Encounter", facilityIDList, whereClause);
			
			DataSet ds = dbAccess.ExecuteDataSet(exSQL);
			// Names the table CDI and wraps it in a view that blocks delete, edit and add.
			ds.Tables[0].TableName = "CDI";
			DataView dv = new DataView(ds.Tables[0]);
			dv.AllowDelete = false;
			dv.AllowEdit = false;
			dv.AllowNew = false;

			return dv;
		}

		public static int GetDisplayTableCount(DatabaseAccess dbAccess,
			string facilityIDList, string whereClause)
		{
			int count = 0;

			if (facilityIDList == "")
				facilityIDList = "0";

			// Uses the same facility filter as GetDisplayTable. The {1} placeholder appears only
			// when whereClause is non-empty, and string.Format ignores the unused argument
			// otherwise. The shared connection is closed right after the scalar is read.
			count = Convert.ToInt32(dbAccess.ExecuteScalar(
				string.Format("SELECT COUNT(CDI.RecID) FROM CDI WHERE " 
				+ "CDI.FacilityRecID IN ({0}) " + (whereClause == "" ? "" : "AND {1}"), 
				facilityIDList, whereClause)));
			dbAccess.CloseConnection();

			return count;
		}
	}
}
