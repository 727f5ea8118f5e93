/*
 * Runs HP3Import.exe as a process on fixed-width data files and checks the HP3Importer XML it
 * produces: DataRow, DataError and ApplicationError elements. WriteProfile turns field tuples into
 * Profiles.xml through the Profile, DataFields and Profiles classes. Run passes eleven quoted
 * positional parameters and returns stdout. Those parameters are: the profile name, encryption
 * flag, algorithm, key and init vector, generate-file flag, network flag, output path, FTP host,
 * user and password. The FTP test also starts pyftpdlib on a free local port, which Dispose stops
 * before deleting the folder.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using VELLETRA.Products.HP3Import;
using VELLETRA.Security.Cryptography;
using Xunit;
using static TestSupport;

// HP3Import.exe runs as a process in a temp folder holding Profiles.xml (written with the
// profile classes, as frmSetup does) and a fixed-width data file; FTP against pyftpdlib on 127.0.0.1.
public class HP3ImportTests : IDisposable
{
	// Encounter(0,6, required) ReimbursedSeverity(6,3) PaymentDate(9,10) PaymentAmount(20,8) Paid(28,5)
	static readonly object[][] PaymentFields =
	{
		new object[] { "Encounter", ImporterDataType.String, 0, 6, true },
		new object[] { "ReimbursedSeverity", ImporterDataType.Int, 6, 3, false },
		new object[] { "PaymentDate", ImporterDataType.DateTime, 9, 10, false },
		new object[] { "PaymentAmount", ImporterDataType.Double, 20, 8, false },
		new object[] { "Paid", ImporterDataType.Bool, 28, 5, false },
	};
	/// <summary>
	/// Header text for the first line; profiles with BeginImportRow 2 skip it.
	/// </summary>
	const string Header = "ENCNTRSEVDATE       AMOUNT  PAID ";
	/// <summary>
	/// Cut by PaymentFields: chars 0-5 "E0001 ", 6-8 "2  ", 9-18 the date, 20-27 "123.45  ", 28-32
	/// "true ". Char 19 falls between fields, and the output values come out trimmed.
	/// </summary>
	const string Good = "E0001 2  2024-01-15 123.45  true ";
	/// <summary>
	/// Same as Good except "X  " in the severity slice, which fails the Int check and turns the
	/// line into a DataError.
	/// </summary>
	const string BadSeverity = "E0002 X  2024-01-15 123.45  true ";

	/// <summary>
	/// Each test instance gets its own folder; Run passes it to RunMono with the arguments, and
	/// Profiles.xml and TempFile.txt are expected in it.
	/// </summary>
	readonly string dir = Temp("HP3ImportTests");
	/// <summary>
	/// Set only by the FTP test; Dispose passes it to Stop in every test.
	/// </summary>
	Process ftpServer;

	public void Dispose()
	{
		Stop(ftpServer);
		Directory.Delete(dir, true);
	}

	[Fact]
	public void LocalFileGivesRowsAndErrorsOnStdoutOrInTheOutputFile()
	{
		// Four lines: header, one good row, one row with a bad field, and one too short to cut
		// into fields.
		File.WriteAllLines(Path.Combine(dir, "pay.txt"), new[] { Header, Good, BadSeverity, "short" });
		// BeginImportRow 2 skips the header, leaving three lines to process.
		WriteProfile("Payment", true, Path.Combine(dir, "pay.txt"), "", "", 2, PaymentFields);

		// No encryption and no output file, so the XML goes to stdout.
		XElement xml = XElement.Parse(Run("Payment", "False", "", "", "", "False", "", "", "", "", ""));

		XElement row = xml.Elements("DataRow").Single();
		// Values are the trimmed slices, and the child elements follow the profile's field order
		// and names.
		Assert.Equal(new[] { "E0001", "2", "2024-01-15", "123.45", "true" }, row.Elements().Select(e => e.Value));
		Assert.Equal(PaymentFields.Select(f => (string)f[0]), row.Elements().Select(e => e.Name.LocalName));
		XElement[] errors = xml.Elements("DataError").ToArray();
		Assert.Equal(2, errors.Length);
		// The message keeps two trailing spaces, and Data holds the whole raw line.
		Assert.Equal("ReimbursedSeverity contains invalid data.  ", errors[0].Element("Message").Value);
		Assert.Equal(BadSeverity, errors[0].Element("Data").Value);
		// A line too short for the field layout is rejected as a whole; its text appears after the
		// Original Data prefix.
		Assert.StartsWith("The length or content of this line are invalid.", errors[1].Element("Message").Value);
		Assert.Equal("Original Data: short", errors[1].Element("Data").Value);

		string output = Path.Combine(dir, "out.xml");
		// With the sixth parameter True, the XML goes to the path in the eighth, and stdout
		// carries only the completion message.
		Assert.Contains("HP3Import file processing complete.", Run("Payment", "", "", "", "", "True", "", output, "", "", ""));
		// The written file must be structurally identical to what stdout gave.
		Assert.True(XNode.DeepEquals(xml, XElement.Parse(File.ReadAllText(output))));
	}

	[Fact]
	public void EncryptedOutputDecryptsWithTheDecryptor()
	{
		File.WriteAllLines(Path.Combine(dir, "pay.txt"), new[] { Good });
		WriteProfile("Payment", true, Path.Combine(dir, "pay.txt"), "", "", 1, PaymentFields);
		// Plain run first, as the reference for the decrypted cipher text.
		string plain = Run("Payment", "False", "", "", "", "False", "", "", "", "", "").Trim();

		// Parameters two to five turn encryption on and give the algorithm name in lower case, the
		// key and the init vector.
		string cipher = Run("Payment", "True", "rijndael", "secret key", "init vector", "False", "", "", "", "", "").Trim();

		// The root element name must not appear, so the whole document is encrypted rather than
		// parts of it.
		Assert.DoesNotContain("HP3Importer", cipher);
		// Decrypting with the same algorithm, key and vector must return exactly the plain output.
		Assert.Equal(plain, new Decryptor(EncryptionAlgorithmType.Rijndael, "secret key", "init vector").Decrypt(cipher));
	}

	[Fact]
	public void FtpInputAndFtpOutput()
	{
		// The FTP root holds in for the input file and out for the result.
		string root = Path.Combine(dir, "ftp");
		Directory.CreateDirectory(Path.Combine(root, "in"));
		Directory.CreateDirectory(Path.Combine(root, "out"));
		File.WriteAllLines(Path.Combine(root, "in", "pay.txt"), new[] { Good, BadSeverity });
		// The chosen port comes back through the out parameter; -w allows uploads, and -u/-P set
		// the only login.
		ftpServer = Python("-m pyftpdlib -i 127.0.0.1 -p {0} -w -d \"" + root + "\" -u user -P pass", out int port);
		string host = "127.0.0.1:" + port;
		// BeginImportRow 1 because this file has no header; with network false, WriteProfile sets
		// the user and the default password.
		WriteProfile("Payment", false, "", host, "/in/pay.txt", 1, PaymentFields);

		// Parameter seven False sends the output file by FTP to /out/result.xml on the same host
		// with the same login.
		Assert.Contains("HP3Import file processing complete.", Run("Payment", "False", "", "", "", "True", "False", "/out/result.xml", host, "user", "pass"));

		XElement xml = XElement.Parse(File.ReadAllText(Path.Combine(root, "out", "result.xml")));
		Assert.Equal("E0001", xml.Element("DataRow").Element("Encounter").Value);
		Assert.Equal(BadSeverity, xml.Element("DataError").Element("Data").Value);
		// The input file stays on the server with both lines after the import.
		Assert.Equal(2, File.ReadAllLines(Path.Combine(root, "in", "pay.txt")).Length);
		// TempFile.txt in the test folder is empty after the run.
		Assert.Equal("", File.ReadAllText(Path.Combine(dir, "TempFile.txt")));

		// A wrong password on the input site is reported with the server's answer.
		WriteProfile("Payment", false, "", host, "/in/pay.txt", 1, PaymentFields, "wrong");
		// 530 is the FTP reply for a failed login, and it must appear in the ApplicationError
		// text.
		Assert.Contains("530", XElement.Parse(Run("Payment", "False", "", "", "", "False", "", "", "", "", "")).Element("ApplicationError").Value);
	}

	[Theory]
	[InlineData("No profile name has been provided.", "", "False", "", "", "", "False", "", "", "", "", "")]
	[InlineData("An invalid boolean parameter was provided for EncryptionIndicator.", "Payment", "maybe", "", "", "", "False", "", "", "", "", "")]
	[InlineData("An invalid encryption algorithm type parameter", "Payment", "True", "Blowfish", "k", "iv", "False", "", "", "", "", "")]
	[InlineData("An encryption key is required to receive encrypted output.", "Payment", "True", "Des", "", "", "False", "", "", "", "", "")]
	[InlineData("An encryption init vector is required to receive encrypted output.", "Payment", "True", "Des", "k", "", "False", "", "", "", "", "")]
	[InlineData("An invalid boolean parameter was provided for GenerateFileIndicator.", "Payment", "False", "", "", "", "maybe", "", "", "", "", "")]
	[InlineData("A file path parameter is required to generate an output file.", "Payment", "False", "", "", "", "True", "", "", "", "", "")]
	[InlineData("An ftp host parameter is required to generate an ftp output file.", "Payment", "False", "", "", "", "True", "False", "out.xml", "", "", "")]
	[InlineData("An ftp password parameter is required to generate an ftp output file.", "Payment", "False", "", "", "", "True", "False", "out.xml", "host", "user", "")]
	[InlineData("An incomplete parameter set has been passed.", "Payment", "False")]
	[InlineData("The Profile Name provided does not match an existing profile.", "payment", "False", "", "", "", "False", "", "", "", "", "")]
	public void ArgumentErrorsAndUnknownProfileAreApplicationErrors(string message, params string[] args)
	{
		// A valid profile exists in every case, so each error comes from the argument checks; the
		// last case uses a lower-case name, showing profile names match by case.
		WriteProfile("Payment", true, Path.Combine(dir, "pay.txt"), "", "", 1, PaymentFields);

		// Each case passes its own argument list; the incomplete case gives only two parameters.
		XElement xml = XElement.Parse(Run(args));

		// StartsWith, because some messages continue past the fixed prefix.
		Assert.StartsWith(message, xml.Element("ApplicationError").Element("Message").Value);
		// No data row is produced once an application error is raised.
		Assert.Null(xml.Element("DataRow"));
	}

	[Fact]
	public void HelpListsTheElevenParameters()
	{
		// /? alone prints the help; the eleventh parameter's line shows the list runs to the end.
		string help = Run("/?");
		Assert.Contains("VELLETRA Import Help", help);
		Assert.Contains("PARAM11: FTP Password.", help);
	}

	// IsValidData: an empty value fails only when required; otherwise each type must convert.
	[Theory]
	[InlineData(ImporterDataType.String, "any text", false, true)]
	[InlineData(ImporterDataType.String, "", true, false)]
	[InlineData(ImporterDataType.Int, "", false, true)]
	[InlineData(ImporterDataType.Int, "-42", true, true)]
	[InlineData(ImporterDataType.Int, "4.2", false, false)]
	[InlineData(ImporterDataType.Int, "99999999999", false, false)]
	[InlineData(ImporterDataType.Double, "1234.5", false, true)]
	[InlineData(ImporterDataType.Double, "12x.45", false, false)]
	[InlineData(ImporterDataType.DateTime, "2024-02-29", false, true)]
	[InlineData(ImporterDataType.DateTime, "2023-02-29", false, false)]
	[InlineData(ImporterDataType.Bool, "False", false, true)]
	[InlineData(ImporterDataType.Bool, "yes", false, false)]
	[InlineData(ImporterDataType.None, "anything", false, true)]
	public void FieldValidationByDataType(ImporterDataType type, string value, bool required, bool valid)
	{
		// The value is padded to 12 and wrapped in brackets, so a field at position 1 with length
		// 12 takes exactly the padded value; an empty value becomes 12 spaces.
		File.WriteAllLines(Path.Combine(dir, "one.txt"), new[] { "[" + value.PadRight(12) + "]" });
		// A single field and BeginImportRow 1, so the one line is the only data.
		WriteProfile("One", true, Path.Combine(dir, "one.txt"), "", "", 1, new[] { new object[] { "Value", type, 1, 12, required } });

		XElement xml = XElement.Parse(Run("One", "False", "", "", "", "False", "", "", "", "", ""));

		// Valid gives a DataRow and no DataError; invalid gives the reverse with the standard
		// message, two trailing spaces included.
		Assert.Equal(valid, xml.Element("DataRow") != null);
		Assert.Equal(valid ? null : "Value contains invalid data.  ", (string)xml.Element("DataError")?.Element("Message"));
	}

	#region helpers

	/// <summary>Writes Profiles.xml the way frmSetup saves it: ImportFile's DataFields XML, then Profiles.GetXML().</summary>
	void WriteProfile(string name, bool network, string path, string ftpHost, string ftpPath, int beginRow, object[][] fields, string ftpPassword = "pass")
	{
		// f[1] is written by its enum name; f[4] is a bool whose True/False is lowered to XML
		// boolean form.
		string fieldsXml = "<DataFields>" + string.Concat(fields.Select(f => string.Format(
			"<DataField><FieldName>{0}</FieldName><DataType>{1}</DataType><StartPosition>{2}</StartPosition><Length>{3}</Length><RequiredIndicator>{4}</RequiredIndicator></DataField>",
			f[0], f[1], f[2], f[3], f[4].ToString().ToLower()))) + "</DataFields>";
		XmlDocument doc = new XmlDocument();
		doc.LoadXml(fieldsXml);
		Profile profile = new Profile();
		profile.ProfileName = name;
		profile.NetworkFileIndicator = network;
		profile.NetworkFilePath = path;
		profile.FTPHost = ftpHost;
		profile.FTPFilePath = ftpPath;
		// FTP user and password are filled only for FTP profiles and left empty for network ones.
		profile.FTPUserName = network ? "" : "user";
		profile.FTPPassword = network ? "" : ftpPassword;
		profile.BeginImportRow = beginRow;
		// DataFields is built from the same DataField nodes that frmSetup saves.
		profile.DataFields = new DataFields(doc.SelectNodes("/DataFields/DataField"));
		Profiles profiles = new Profiles();
		profiles.Add(profile);
		// Overwrites any earlier Profiles.xml, so only the profile just written exists.
		File.WriteAllText(Path.Combine(dir, "Profiles.xml"), profiles.GetXML());
	}

	string Run(params string[] args)
	{
		// Every argument is quoted before joining, so an empty string still counts as a parameter.
		using (Process p = RunMono(Exe("HP3Import.exe", "007_HP3Import"), string.Join(" ", args.Select(Quote)), dir))
		{
			// Stdout is read before waiting so large output cannot fill the pipe and hang the
			// child.
			string output = p.StandardOutput.ReadToEnd();
			Assert.True(p.WaitForExit(60000));
			return output;
		}
	}

	#endregion
}
