using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using VELLETRA.Web;
using Xunit;

/// <summary>
/// The query e-mail job (issue 5): VELLETRA.Web.Mail.SendMail over SMTP reaches a local SMTP
/// server (Debian's python3-aiosmtpd) whose port the SMTP server setting carries.
/// </summary>
public class MailTests
{
	[Fact]
	public void SendMail_Smtp_ReachesLocalServer()
	{
		TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		int port = ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();

		ProcessStartInfo startInfo = new ProcessStartInfo(File.Exists("/usr/bin/python3") ? "/usr/bin/python3" : "python3",
			"-u -m aiosmtpd -n -l 127.0.0.1:" + port);
		startInfo.UseShellExecute = false;
		startInfo.RedirectStandardOutput = true;
		StringBuilder received = new StringBuilder();

		using (Process server = Process.Start(startInfo))
		{
			server.OutputDataReceived += (sender, e) => { lock (received) received.AppendLine(e.Data); };
			server.BeginOutputReadLine();
			try
			{
				WaitFor(() => CanConnect(port));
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

	private static bool CanConnect(int port)
	{
		try
		{
			using (TcpClient client = new TcpClient("127.0.0.1", port)) return true;
		}
		catch (SocketException)
		{
			return false;
		}
	}

	private static void WaitFor(Func<bool> condition)
	{
		for (int i = 0; i < 100 && !condition(); i++) Thread.Sleep(100);
	}
}
