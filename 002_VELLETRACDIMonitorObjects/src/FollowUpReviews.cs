/*
 * Loads and holds the follow-up review records that belong to one CDI record, built on BaseList.
 * The loading constructor reads each matching row and turns blank columns into defaults. It wraps
 * each row in a FollowUpReview that shares the same DatabaseAccess, and closes the connection once
 * every row has been added.
 */
using System;
using System.Data;

using VELLETRA.Collections;
using VELLETRA.Data;

namespace VELLETRA.CDIMonitorObjects
{
	public class FollowUpReviews : BaseList
	{
		private int parentID;

		public FollowUpReviews(int cDIRecID)
		{
			this.parentID=cDIRecID;
		}

		public FollowUpReviews(DatabaseAccess dbAccess, int cDIRecID)
		{
			this.dbAccess=dbAccess;
			this.parentID=cDIRecID;

			// Columns are read by position below, so their order in this SELECT must stay RecID,
			// CDSRecID, CoderRecID, ReviewDate.
			DataSet ds=dbAccess.ExecuteDataSet("SELECT RecID, CDSRecID, CoderRecID, ReviewDate FROM FollowUpReviews WHERE CDIRecID = " + cDIRecID);

			foreach(DataRow dr in ds.Tables[0].Rows)
			{
				int index=0;
				int recID=Convert.ToInt32(dr[index].ToString());
				index+=1;
				// An empty value, as a database null gives, becomes 0 here and for the coder, and
				// 1900-01-01 for the review date.
				int cdsRecID=(dr[index].ToString()=="") ? 0: Convert.ToInt32(dr[index].ToString());
				index+=1;
				int coderRecID=(dr[index].ToString()=="") ? 0: Convert.ToInt32(dr[index].ToString());
				index+=1;
				DateTime reviewDate=(dr[index].ToString()=="") ? new DateTime(1900,01,01): Convert.ToDateTime(dr[index].ToString());
				index+=1;

				FollowUpReview followUpReview=new FollowUpReview(dbAccess, recID, parentID, cdsRecID, coderRecID, reviewDate);
				this.Add(followUpReview);
			}

			dbAccess.CloseConnection();
		}

		protected override int GetParentID()
		{
			return this.parentID;
		}

		public override object GetNewItem()
		{
			return new FollowUpReview();
		}

		protected override bool IsValidType(object reqObject)
		{
			// Only the exact type passes, so a subclass of FollowUpReview is rejected, and a
			// rejection throws instead of returning false.
			if (reqObject.GetType()!=typeof(FollowUpReview))
				throw new Exception("FollowUpReviews only accepts FollowUpReview objects.");
			else
				return true;
		}

		public FollowUpReview this[int index]
		{
			get
			{
				return (FollowUpReview)this.List[index];
			}
		}
	}
}
