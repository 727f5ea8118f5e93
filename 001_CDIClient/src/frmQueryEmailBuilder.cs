using System;
using System.Windows.Forms;

namespace CDIClient
{
	/// <summary>
	/// E-mail template builder for the CDI queries (global heading and footer in frmSetup, subject
	/// and message in frmQuery2). It is frmQualityQueryEmailBuilder with the CDI data fields that
	/// frmBase.InsertEmailQueryData replaces: three of the nine buttons differ, and since a
	/// button's caption without spaces is the token it inserts, they are renamed here to give
	/// &lt;&lt;CoderName&gt;&gt;, &lt;&lt;CDSName&gt;&gt; and &lt;&lt;QueryName&gt;&gt;.
	/// </summary>
	public class frmQueryEmailBuilder : frmQualityQueryEmailBuilder
	{
		public frmQueryEmailBuilder(string fieldName, string originalContent)
			: base(fieldName, originalContent)
		{
			SetControlText("btnCoderName", "Coder Name");
			SetControlText("btnCDSName", "CDS Name");
			SetControlText("btnQueryName", "Query Name");
			SetControlText("lblTitle", "Query Email Notification - " + fieldName);
			this.Name = "frmQueryEmailBuilder";
		}

		private void SetControlText(string controlName, string text)
		{
			this.Controls.Find(controlName, true)[0].Text = text;
		}
	}
}
