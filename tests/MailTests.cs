using System;
using System.Diagnostics;
using System.Text;
using VELLETRA.Web;
using Xunit;
using static TestSupport;

/// <summary>
/// The query e-mail job (issue 5): VELLETRA.Web.Mail.SendMail over SMTP reaches a local SMTP
/// server (Debian's python3-aiosmtpd) whose port the SMTP server setting carries.
/// </summary>
public class MailTests
{
	[Fact]
	public void SendMail_Smtp_ReachesLocalServer()
	{
		StringBuilder received = new StringBuilder();
		using (Process server = Python("-u -m aiosmtpd -n -l 127.0.0.1:{0}", out int port, line => { lock (received) received.AppendLine(line); }))
		{
			try
			{
				Mail.SendMail(EmailSystemType.SMTP, "127.0.0.1:" + port, "", "", "physician@example.org", "cds@example.org",
					"Query for MRN 1001", "Please review the record.\r\nThank you.", "cc1@example.org;cc2@example.org");
				WaitFor(() => { lock (received) return received.ToString().Contains("END MESSAGE"); });
			}
			finally
			{
				server.Kill();
			}
		}

		string message = received.ToString();
		Assert.Contains("Subject: Query for MRN 1001", message);
		Assert.Contains("From: cds@example.org", message);
		Assert.Contains("To: physician@example.org", message);
		Assert.Contains("cc2@example.org", message);
		Assert.Contains("Please review the record.", message);
	}
}
