using System;
using System.IO;

namespace VELLETRA
{
	/// <summary>
	/// Plain-text, append-only error log shared by the programs. Logging never throws: it is
	/// called from catch blocks.
	/// </summary>
	public class ErrorLog
	{
		// Entries older than this are dropped by PurgeErrorLog.
		const int KeepDays = 90;
		const string DateFormat = "yyyy-MM-dd HH:mm:ss";

		public static void LogError(string filePath, string applicationName, string message)
		{
			LogError(filePath, applicationName, message, "");
		}

		public static void LogError(string filePath, string applicationName, string message, string userName)
		{
			try
			{
				string entry = DateTime.Now.ToString(DateFormat) + "\t" + applicationName
					+ (userName == "" ? "" : "\t" + userName) + "\r\n" + message + "\r\n\r\n";
				File.AppendAllText(filePath, entry);
			}
			catch
			{
			}
		}

		/// <summary>
		/// Removes the entries older than the kept days; text that does not start an entry
		/// stays with the entry before it.
		/// </summary>
		public static void PurgeErrorLog(string filePath)
		{
			try
			{
				if (!File.Exists(filePath))
				{
					return;
				}
				string[] lines = File.ReadAllLines(filePath);
				DateTime oldest = DateTime.Now.AddDays(-KeepDays);
				System.Text.StringBuilder kept = new System.Text.StringBuilder();
				bool keep = true;
				foreach (string line in lines)
				{
					DateTime entryDate;
					if (line.Length >= DateFormat.Length && DateTime.TryParseExact(line.Substring(0, DateFormat.Length), DateFormat,
						System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out entryDate))
					{
						keep = entryDate >= oldest;
					}
					if (keep)
					{
						kept.Append(line + "\r\n");
					}
				}
				File.WriteAllText(filePath, kept.ToString());
			}
			catch
			{
			}
		}
	}
}
