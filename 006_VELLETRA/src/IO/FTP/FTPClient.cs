using System;
using System.IO;
using System.Net.Sockets;
using System.Text;

namespace VELLETRA.IO.FTP
{
	/// <summary>
	/// A small FTP client (RFC 959): passive mode, binary transfers. Every failure is an
	/// exception whose Message holds the server's reply or the network error.
	/// </summary>
	public class FTPClient
	{
		#region VARIABLES

		TcpClient control;
		StreamReader reader;
		// The last line of the last reply.
		string lastReply;

		#endregion

		#region CONSTRUCTORS

		/// <summary>
		/// Connects to the host, given as "host" (port 21) or "host:port".
		/// </summary>
		public FTPClient(string remoteHost)
		{
			string host = remoteHost.Trim();
			int port = 21;
			int colon = host.LastIndexOf(':');
			if (colon > 0)
			{
				port = Convert.ToInt32(host.Substring(colon + 1));
				host = host.Substring(0, colon);
			}
			try
			{
				control = new TcpClient(host, port);
			}
			catch (SocketException ex)
			{
				throw new Exception("Could not connect to the FTP host " + remoteHost + ": " + ex.Message);
			}
			reader = new StreamReader(control.GetStream(), Encoding.UTF8);
			Reply("connect", 220);
		}

		#endregion

		#region METHODS

		public void Login(string user, string password)
		{
			if (Command("USER " + user, 230, 331) == 331)
				Command("PASS " + password, 230, 202);
		}

		/// <summary>
		/// Downloads the remote file into the local file.
		/// </summary>
		public void Get(string localPath, string remotePath)
		{
			using (TcpClient data = OpenData("RETR " + remotePath))
			using (FileStream file = File.Create(localPath))
				data.GetStream().CopyTo(file);
			Reply("RETR", 226, 250);
		}

		/// <summary>
		/// Uploads the local file, replacing the remote file or appending to it.
		/// </summary>
		public void Put(string localPath, string remotePath, bool append)
		{
			using (FileStream file = File.OpenRead(localPath))
			using (TcpClient data = OpenData((append ? "APPE " : "STOR ") + remotePath))
				file.CopyTo(data.GetStream());
			Reply(append ? "APPE" : "STOR", 226, 250);
		}

		/// <summary>
		/// Ends the session and closes the connection; safe whatever state the session is in.
		/// </summary>
		public void Quit()
		{
			try
			{
				Command("QUIT", 221);
			}
			catch (IOException)
			{
				// The server has already closed the connection.
			}
			finally
			{
				control.Close();
			}
		}

		/// <summary>
		/// Sets binary mode, opens a passive data connection and sends the transfer command.
		/// </summary>
		private TcpClient OpenData(string command)
		{
			Command("TYPE I", 200);
			Command("PASV", 227);
			// 227 Entering Passive Mode (h1,h2,h3,h4,p1,p2)
			string[] numbers = lastReply.Substring(lastReply.IndexOf('(') + 1).Split(',', ')');
			TcpClient data = new TcpClient(string.Join(".", numbers, 0, 4), Convert.ToInt32(numbers[4]) * 256 + Convert.ToInt32(numbers[5]));
			try
			{
				Command(command, 125, 150);
			}
			catch
			{
				data.Close();
				throw;
			}
			return data;
		}

		/// <summary>
		/// Sends a command and reads its reply; the password is never shown in an error.
		/// </summary>
		private int Command(string command, params int[] expected)
		{
			byte[] line = Encoding.UTF8.GetBytes(command + "\r\n");
			control.GetStream().Write(line, 0, line.Length);
			return Reply(command.Split(' ')[0], expected);
		}

		/// <summary>
		/// Reads one reply (all lines of a multi-line reply) and checks its code.
		/// </summary>
		private int Reply(string verb, params int[] expected)
		{
			string reply = ReadLine();
			lastReply = reply;
			if (reply.Length > 3 && reply[3] == '-')
				while (!lastReply.StartsWith(reply.Substring(0, 3) + " "))
					reply += "\n" + (lastReply = ReadLine());
			int code = Convert.ToInt32(reply.Substring(0, 3));
			if (Array.IndexOf(expected, code) < 0)
				throw new Exception("FTP " + verb + " failed: " + reply);
			return code;
		}

		private string ReadLine()
		{
			string line = reader.ReadLine();
			if (line == null)
				throw new IOException("The FTP server closed the connection.");
			return line;
		}

		#endregion
	}
}
