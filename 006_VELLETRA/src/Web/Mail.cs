using System;
using System.Net.Mail;

namespace VELLETRA.Web
{
	/// <summary>
	/// Sends one e-mail through the mail system the settings choose: an SMTP server, or the
	/// Windows mail profile (MAPI).
	/// </summary>
	public static class Mail
	{
		/// <summary>
		/// Sends the message. To and cc may hold several addresses separated by ";" or ",".
		/// The SMTP server may carry a port as "host:port" (25 when none is given). For MAPI a
		/// blank profile means the default profile.
		/// </summary>
		public static void SendMail(EmailSystemType emailSystemType, string smtpServer, string mapiProfile, string mapiPassword,
			string to, string from, string subject, string body, string cc)
		{
			if (emailSystemType == EmailSystemType.MAPI)
			{
				Mapi.SimpleMapi.SendMail(mapiProfile, mapiPassword, to, from, subject, body, cc);
				return;
			}

			string host = smtpServer.Trim();
			int port = 25;
			int colon = host.LastIndexOf(':');
			if (colon > 0)
			{
				port = Convert.ToInt32(host.Substring(colon + 1));
				host = host.Substring(0, colon);
			}

			using (MailMessage message = new MailMessage())
			{
				message.From = new MailAddress(from);
				AddAddresses(message.To, to);
				AddAddresses(message.CC, cc);
				message.Subject = subject;
				message.Body = body;

				new SmtpClient(host, port).Send(message);
			}
		}

		private static void AddAddresses(MailAddressCollection addresses, string addressList)
		{
			foreach (string address in (addressList ?? "").Split(';', ','))
			{
				if (address.Trim() != "")
				{
					addresses.Add(address.Trim());
				}
			}
		}
	}
}
