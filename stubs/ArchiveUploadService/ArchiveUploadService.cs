// Stand-in for the maker's ASP.NET upload web services (ConcurrentDatabaseUpload.asmx, which
// 005_ConcurrentDatabaseUpload calls, and BulkDatabaseUpload.asmx, which CDIClient's
// frmUploadDatabase calls), which cannot be had. It takes the real SOAP 1.1 requests
// on 127.0.0.1 at any path, writes each request's fields, with the zipped payload unzipped, to
// <folder>/<nnnn>-<Operation>.xml and answers true (false when started with /false).
// Usage: mono ArchiveUploadService.exe <port> <folder> [/false]
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml.Linq;

namespace ArchiveUploadService
{
	class ArchiveUploadService
	{
		static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/";
		static readonly XNamespace Tempuri = "http://tempuri.org/";

		// The operations served, each with the name of its GZip-compressed base64Binary parameter
		// (null when it has none).
		static readonly Dictionary<string, string> ZippedParameter = new Dictionary<string, string>
		{
			{ "UploadArchiveRecord", "zippedStreamArray" },
			{ "PushClientData", null },
		};

		static void Main(string[] args)
		{
			if(args.Length < 2)
			{
				Console.WriteLine("Usage: ArchiveUploadService.exe <port> <folder> [/false]");
				return;
			}
			string folder = args[1];
			string answer = args.Length > 2 && args[2] == "/false" ? "false" : "true";
			Directory.CreateDirectory(folder);

			HttpListener listener = new HttpListener();
			listener.Prefixes.Add("http://127.0.0.1:" + int.Parse(args[0]) + "/");
			listener.Start();
			Console.WriteLine("Listening on http://127.0.0.1:" + args[0] + "/, answering " + answer);
			for(int count = 1; ; count++)
			{
				HttpListenerContext context = listener.GetContext();
				XElement reply;
				try
				{
					XElement operation = XDocument.Load(context.Request.InputStream)
						.Root.Element(Soap + "Body").Elements().First();
					string name = operation.Name.LocalName;
					if(ZippedParameter[name] != null)
					{
						XElement zipped = operation.Element(Tempuri + ZippedParameter[name]);
						zipped.Value = Unzip(Convert.FromBase64String(zipped.Value));
					}
					operation.SetAttributeValue("path", context.Request.Url.AbsolutePath);
					operation.Save(Path.Combine(folder, count.ToString("0000") + "-" + name + ".xml"));
					Console.WriteLine(count + ": " + name + " " + context.Request.Url.AbsolutePath);
					reply = new XElement(Tempuri + name + "Response",
						new XElement(Tempuri + name + "Result", answer));
				}
				catch(Exception exc)
				{
					Console.WriteLine(count + ": " + exc.Message);
					context.Response.StatusCode = 500;
					reply = new XElement(Soap + "Fault", new XElement("faultcode", "soap:Client"),
						new XElement("faultstring", exc.Message));
				}
				byte[] body = Encoding.UTF8.GetBytes(new XElement(Soap + "Envelope",
					new XAttribute(XNamespace.Xmlns + "soap", Soap), new XElement(Soap + "Body", reply)).ToString());
				context.Response.ContentType = "text/xml; charset=utf-8";
				context.Response.OutputStream.Write(body, 0, body.Length);
				context.Response.Close();
			}
		}

		static string Unzip(byte[] data)
		{
			using(GZipStream zip = new GZipStream(new MemoryStream(data), CompressionMode.Decompress))
			using(StreamReader reader = new StreamReader(zip, Encoding.UTF8))
				return reader.ReadToEnd();
		}
	}
}
