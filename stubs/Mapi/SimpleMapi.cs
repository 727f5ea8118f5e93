// Stand-in for Windows Simple MAPI (MAPI32.DLL: MAPILogon, MAPISendMail, MAPILogoff), the mail
// host behind EmailSystemType.MAPI, which does not exist outside Windows. Instead of handing the
// message to the user's mail profile it writes it as a text file into the folder "MapiOutbox"
// beside the running program, one file per message. The password is never written.
using System;
using System.IO;

namespace Mapi
{
	public static class SimpleMapi
	{
		public static void SendMail(string profile, string password, string to, string from, string subject, string body, string cc)
		{
			string outbox = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "MapiOutbox");
			Directory.CreateDirectory(outbox);
			string file = Path.Combine(outbox, DateTime.Now.ToString("yyyyMMdd-HHmmss-fffffff") + ".txt");

			File.WriteAllText(file,
				"Profile: " + (profile == "" ? "(default)" : profile) + "\r\n" +
				"Date: " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "\r\n" +
				"From: " + from + "\r\n" +
				"To: " + to + "\r\n" +
				"Cc: " + cc + "\r\n" +
				"Subject: " + subject + "\r\n\r\n" + body);
		}
	}
}
