/*
 * Runs a command-line import that checks eleven positional arguments, finds a named profile in
 * Profiles.xml, reads that profile's fixed-width data file (local, or fetched by FTP into
 * TempFile.txt), and cuts each line into fields by the profile's positions. Valid lines become
 * rows of a DataRow table, and bad lines become rows of a DataError table, both in one DataSet.
 * Each argument or setup failure adds a row to the ApplicationError table and jumps to the
 * Complete label, so the DataSet's XML is still produced and describes the problem. Main's local
 * variables are filled during validation and read after Complete to decide whether to encrypt and
 * where to send the XML: the console, a file, or an FTP upload. IsValidData checks each field, and
 * LoadBooleanParameter turns a flag argument into a TriState.
 */
using System;
using System.Data;
using System.IO;

namespace HP3Import
{
	/// <summary>
	/// Holds the entry point and its static helpers; it has no instance state, so every value
	/// passes through Main's locals.
	/// </summary>
	class ImportProgram
	{
        /// <summary>
        /// Each member's numeric value is the position of that argument in args, so the member
        /// order must match the command-line order; the eleven members match the args.Length check
        /// in Main.
        /// </summary>
        public enum Parameters
        {
            ProfileName,
            EncryptOutputIndicator,
            EncryptionAlgorithmType,
            EncryptionKey,
            EncryptionInitVector,
            GenerateFileIndicator,
            NetworkFileIndicator,
            FilePath,
            FTPHost,
            FTPUserName,
            FTPPassword
        }
        
        /// <summary>
        /// The False and True names match bool.ToString() output, which lets LoadBooleanParameter
        /// turn a bool into a TriState with Enum.Parse, and lets Main turn it back with
        /// Convert.ToBoolean(ToString()); Error has no bool name and must be checked first.
        /// </summary>
        public enum TriState
        {
            False = 0, True = 1, Error = 2
        }
        
		[STAThread]
		static void Main(string[] args)
		{
			try
			{
                // Help is shown only when the first argument is exactly "/?", whatever else
                // follows.
                if( args.Length > 0 && args[0] == "/?" )
                    WriteHelpText();
                else
                {
                    // The DataSet name becomes the root element of GetXml's output, and each table
                    // name becomes the element name of its rows.
                    DataSet dsConfiguration = new DataSet("HP3Importer");
                    DataTable dtConfigurationErrors = new DataTable("ApplicationError");
                    dsConfiguration.Tables.Add( dtConfigurationErrors );
                    dtConfigurationErrors.Columns.Add( new DataColumn("Message") );

                    string strProfileName = "";
                    bool bolGenerateFileIndicator = false;
                    // Starts as true, so the encryption check after Complete also needs a
                    // non-empty init vector; that value is set only when every encryption argument
                    // has passed.
                    bool bolEncryptFileIndicator = true;

                    VELLETRA.Security.Cryptography.EncryptionAlgorithmType enumAlgorithmType =
                        VELLETRA.Security.Cryptography.EncryptionAlgorithmType.Rc2;
                    string strKey = "";
                    string strInitVector = "";
                    // Starts as true, so an output destination that was never validated is treated
                    // as a network path, and the empty strPath then sends output to the console.
                    bool bolNetworkFileIndicator = true;
                    string strPath = "";
                    string strFTPHost = "";
                    string strFTPUserName = "";
                    string strFTPPassword = "";

                    // All eleven arguments must be present even when unused; blank values must be
                    // passed as empty strings, for example "".
                    if( args.Length != 11 )
                        dtConfigurationErrors.Rows.Add( new string[]{"An incomplete parameter set has been passed.  Please provide necessary parameters which can be identified by running 'HP3Import.exe /?' at the command prompt."} );
                    else if( args[(int) Parameters.ProfileName] == "" )
                        dtConfigurationErrors.Rows.Add( new string[]{"No profile name has been provided."} );
                    else
                    {
                        strProfileName = args[(int) Parameters.ProfileName];

                        // A blank encryption indicator defaults to false; "TRUE" becomes
                        // TriState.True, and "yes" becomes Error.
                        TriState enumIsEncryptionRequired = LoadBooleanParameter( args[(int) Parameters.EncryptOutputIndicator] , false );
                        if( enumIsEncryptionRequired == TriState.Error )
                            dtConfigurationErrors.Rows.Add( new string[]{"An invalid boolean parameter was provided for EncryptionIndicator."} );
                        else
                        {
                            // Safe only because Error was excluded above: TriState.True.ToString()
                            // is "True", which converts to true.
                            bolEncryptFileIndicator = Convert.ToBoolean( enumIsEncryptionRequired.ToString() );

                            if( bolEncryptFileIndicator )
                            {
                                if( args[(int) Parameters.EncryptionAlgorithmType] == "" )
                                {
                                    dtConfigurationErrors.Rows.Add( new string[]{"An encryption algorithm type is required to encrypt output."} );
                                    // Skips the rest of validation and the whole import; the error
                                    // row is emitted at Complete without encryption, because
                                    // strInitVector is still empty.
                                    goto Complete;
                                }
                                try
                                {
                                    // Parsing ignores case, so "rc2" gives the Rc2 member; an
                                    // unknown name throws and is reported below.
                                    enumAlgorithmType = (VELLETRA.Security.Cryptography.EncryptionAlgorithmType) Enum.Parse(typeof(VELLETRA.Security.Cryptography.EncryptionAlgorithmType), args[(int) Parameters.EncryptionAlgorithmType], true);
                                }
                                catch( Exception )
                                {
                                    dtConfigurationErrors.Rows.Add( new string[]{"An invalid encryption algorithm type parameter has been passed.  Acceptable parameters are of the type VELLETRA.Security.Cryptography.EncryptionAlgorithmType."} );
                                    goto Complete;
                                }
                                if( args[(int) Parameters.EncryptionKey] == "" )
                                {
                                    dtConfigurationErrors.Rows.Add( new string[]{"An encryption key is required to receive encrypted output."} );
                                    goto Complete;
                                }
                                strKey = args[(int) Parameters.EncryptionKey];

                                if( args[(int) Parameters.EncryptionInitVector] == "" )
                                {
                                    dtConfigurationErrors.Rows.Add( new string[]{"An encryption init vector is required to receive encrypted output."} );
                                    goto Complete;
                                }
                                // The init vector is the last encryption value assigned, so a
                                // non-empty strInitVector later means the algorithm, key and
                                // vector were all accepted.
                                strInitVector = args[(int) Parameters.EncryptionInitVector];
                            }

                            // A blank generate-file flag defaults to false, which means the output
                            // goes to the console.
                            TriState enumIsOutputFileGenerated = LoadBooleanParameter( args[(int) Parameters.GenerateFileIndicator] , false );
                            if( enumIsOutputFileGenerated == TriState.Error )
                                dtConfigurationErrors.Rows.Add( new string[]{"An invalid boolean parameter was provided for GenerateFileIndicator."} );
                            else
                            {
                                bolGenerateFileIndicator = Convert.ToBoolean( enumIsOutputFileGenerated.ToString() );

                                if( bolGenerateFileIndicator )
                                {
                                    // Unlike the other flags, a blank network flag defaults to
                                    // true, which means a network or local path.
                                    TriState enumIsNetworkFileGenerated = LoadBooleanParameter( args[(int) Parameters.NetworkFileIndicator] , true );
                                    if( enumIsNetworkFileGenerated == TriState.Error )
                                    {
                                        dtConfigurationErrors.Rows.Add( new string[]{"An invalid boolean parameter was provided for NetworkFileIndicator."} );
                                        goto Complete;
                                    }
                                    bolNetworkFileIndicator = Convert.ToBoolean( enumIsNetworkFileGenerated.ToString() );

                                    if( args[(int) Parameters.FilePath] == "" )
                                    {
                                        dtConfigurationErrors.Rows.Add( new string[]{"A file path parameter is required to generate an output file."} );
                                        goto Complete;
                                    }
                                    strPath = args[(int) Parameters.FilePath];

                                    // The FTP host, user and password are required only when the
                                    // output goes out by FTP; for a network path they are ignored.
                                    if( !bolNetworkFileIndicator )
                                    {
                                        if( args[(int) Parameters.FTPHost] == "" )
                                        {
                                            dtConfigurationErrors.Rows.Add( new string[]{"An ftp host parameter is required to generate an ftp output file."} );
                                            goto Complete;
                                        }
                                        strFTPHost = args[(int) Parameters.FTPHost];

                                        if( args[(int) Parameters.FTPUserName] == "" )
                                        {
                                            dtConfigurationErrors.Rows.Add( new string[]{"An ftp user name parameter is required to generate an ftp output file."} );
                                            goto Complete;
                                        }
                                        strFTPUserName = args[(int) Parameters.FTPUserName];

                                        if( args[(int) Parameters.FTPPassword] == "" )
                                        {
                                            dtConfigurationErrors.Rows.Add( new string[]{"An ftp password parameter is required to generate an ftp output file."} );
                                            goto Complete;
                                        }
                                        // The password is the last FTP value assigned, so a
                                        // non-empty strFTPPassword after Complete shows that the
                                        // FTP destination is complete.
                                        strFTPPassword = args[(int) Parameters.FTPPassword];
                                    }

                                }

                                // The profile file is loaded from the working directory whether or
                                // not an output file is requested; it runs only after every flag
                                // argument has parsed.
                                VELLETRA.Products.HP3Import.Profiles profiles = new VELLETRA.Products.HP3Import.Profiles("Profiles.xml");

                                VELLETRA.Products.HP3Import.Profile profile = null;
                                // Takes the first profile whose name matches exactly; string ==
                                // compares ordinally, so "Daily" does not match "daily".
                                foreach( VELLETRA.Products.HP3Import.Profile tmpProfile in profiles )
                                {
                                    if( strProfileName == tmpProfile.ProfileName )
                                    {
                                        profile = tmpProfile;
                                        break;
                                    }
                                }

                                if( profile == null )
                                    dtConfigurationErrors.Rows.Add( new string[]{"The Profile Name provided does not match an existing profile."} );
                                else
                                {
                                    string strFilePath = "";

                                    // The input source comes from the profile's own settings; the
                                    // command-line network flag controls only where the output
                                    // goes.
                                    if( profile.NetworkFileIndicator )
                                        strFilePath = profile.NetworkFilePath;
                                    else
                                    {
                                        try
	                                    {
		                                    // The remote data file is fetched into TempFile.txt in
		                                    // the working directory, and that local copy is then
		                                    // read like a network file.
		                                    VELLETRA.IO.FTP.FTPClient c = new  VELLETRA.IO.FTP.FTPClient( profile.FTPHost );
                                            c.Login(profile.FTPUserName,profile.FTPPassword);
                                            c.Get("TempFile.txt" ,profile.FTPFilePath );
                                            c.Quit();
	                                    }
                                        catch( Exception ex )
	                                    {
                                            // The exception message is added after a newline so
                                            // the XML error row keeps the client's reason.
                                            dtConfigurationErrors.Rows.Add( new string[]{"An error occurred accessing the data file via ftp.  Please ensure the file exists and the provided information is correct then try again.  \n" + ex.Message} );
                                            goto Complete;
	                                    }
                                        strFilePath = "TempFile.txt";
                                    }

                                    StreamReader sr = null;
                                    try
                                    {
                                        // If the file cannot be opened, the failure is recorded
                                        // and processing jumps to Complete before the data tables
                                        // are created.
                                        sr = new StreamReader( strFilePath );
                                    }
                                    catch( Exception ex )
                                    {
                                        dtConfigurationErrors.Rows.Add( new string[]{"An error occurred opening the data file.  Please ensure the file exists and the provided information is correct then try again.  \n" + ex.Message} );
                                        goto Complete;
                                    }
                                    for( int i = 1 ; i < profile.BeginImportRow ; i++ )
                                        sr.ReadLine();

                                    // The two data tables are added only after the input file has
                                    // opened, so an XML without them shows that the import never
                                    // started.
                                    DataTable dtErrorData = new DataTable("DataError");
                                    dsConfiguration.Tables.Add( dtErrorData );
                                    dtErrorData.Columns.Add( new DataColumn("Message") );
                                    dtErrorData.Columns.Add( new DataColumn("Data") );

                                    DataTable dtData = new DataTable("DataRow");
                                    dsConfiguration.Tables.Add( dtData );
                                    // One column per profile field, in profile order; field names
                                    // must be unique, because a repeated name makes Columns.Add
                                    // throw, which reaches the outer catch.
                                    foreach( VELLETRA.Products.HP3Import.DataField dataField in profile.DataFields )
                                        dtData.Columns.Add( new DataColumn(dataField.FieldName) );

                                    string strLine = null;
                                    while( (strLine = sr.ReadLine()) != null )                                        
                                    {
                                        try
                                        {
                                            bool bolIsValidLine = true;
                                            string strCompleteErrorMessage = "";
                                            // The row is attached to the table only after every
                                            // field passes, so a line never ends up half in
                                            // DataRow and half in DataError.
                                            DataRow dr = dtData.NewRow();
                                            foreach( VELLETRA.Products.HP3Import.DataField dataField in profile.DataFields )
                                            {
                                                string strData = "";
                                                // StartPosition is zero-based; with StartPosition 5
                                                // and Length 10, a 12-character line throws, and the
                                                // line is recorded by the catch below with no field
                                                // messages.
                                                strData = strLine.Substring( dataField.StartPosition , dataField.Length ).Trim();

                                                // Padding is trimmed before validation, so a field
                                                // of spaces counts as empty and fails only if it is
                                                // required.
                                                if( IsValidData( strData , dataField.DataType , dataField.RequiredIndicator ) )
                                                    dr[dataField.FieldName] = strData;
                                                else
                                                {
                                                    bolIsValidLine = false;
                                                    // Every failing field adds to one message, for
                                                    // example "Amount contains invalid data.  Date
                                                    // contains invalid data.  ", so one error row lists
                                                    // them all.
                                                    strCompleteErrorMessage = strCompleteErrorMessage + dataField.FieldName + " contains invalid data.  ";
                                                }
                                            }

                                            if( bolIsValidLine )
                                                dtData.Rows.Add( dr );
                                            else
                                                dtErrorData.Rows.Add( new string[]{strCompleteErrorMessage , strLine} );
                                        }
                                        catch( Exception ex )
                                        {
                                            // Catches any failure on the line, most often a line
                                            // shorter than a field's end; the raw text is kept
                                            // with an "Original Data: " prefix.
                                            dtErrorData.Rows.Add( new string[]{"The length or content of this line are invalid.  Error: " + ex.Message , "Original Data: " + strLine} );
                                        }
                                    }

                                    sr.Close();

                                    //Clear the source file after done.
                                    if( !profile.NetworkFileIndicator )
                                    {                           
                                        // Truncates the downloaded TempFile.txt copy only; when
                                        // the profile reads a network file, that file is left
                                        // unchanged.
                                        StreamWriter sw = new StreamWriter( strFilePath , false );
                                        sw.Write("");
                                        sw.Close();
                                    }
                                }
                            }
                        }
                    }

                    // Reached either by falling through after a full import or by goto after an
                    // error; from here on, only the saved locals and the DataSet are used.
                    Complete:
                    string strBuffer = "";
                    // Encrypts only when all eleven arguments were given, encryption is on, and
                    // the init vector was accepted; every other case, including errors in the
                    // encryption arguments, gives plain XML.
                    if( args.Length == 11 && bolEncryptFileIndicator != false && strInitVector != "" ) // an error in the encryption arguments is not encrypted
                    {
                        // The whole DataSet XML is encrypted, including the ApplicationError and
                        // DataError tables, so a caller needs the same algorithm, key and vector
                        // to read the errors.
                        VELLETRA.Security.Cryptography.Encryptor encryptor = new VELLETRA.Security.Cryptography.Encryptor( enumAlgorithmType , strKey , strInitVector );
                        strBuffer = encryptor.Encrypt( dsConfiguration.GetXml() );
                    }
                    else
                        strBuffer = dsConfiguration.GetXml();

                    // Writes to the console when no file was requested, or when the chosen
                    // destination is incomplete: an empty strPath for a network file, or an empty
                    // strFTPPassword for FTP.
                    if( !bolGenerateFileIndicator || ( bolNetworkFileIndicator ? strPath : strFTPPassword ) == "" ) // nor sent to an incomplete destination
                        Console.WriteLine( strBuffer );
                    else
                    {
                        if( bolNetworkFileIndicator )
                        {
                            // Opens with append set to false, so an existing file at the path is
                            // overwritten.
                            StreamWriter sw = new StreamWriter( strPath , false );
                            sw.Write( strBuffer );
                            sw.Close();
                        }
                        else
                        {
                            // Reuses the TempFile.txt name from the FTP input; that input copy was
                            // already truncated, so it now holds only the output to upload.
                            StreamWriter sw = new StreamWriter( "TempFile.txt" , false );
                            sw.Write( strBuffer );
                            sw.Close();
                            // Connects with the command-line FTP values, not the profile's, since
                            // the profile settings describe only the input file.
                            VELLETRA.IO.FTP.FTPClient c = new VELLETRA.IO.FTP.FTPClient( strFTPHost );
                            c.Login(strFTPUserName,strFTPPassword);
                            c.Put("TempFile.txt" , strPath , false );
                            c.Quit();

                            //Clear the source file after done.
                            sw = new StreamWriter( "TempFile.txt" , false );
                            sw.Write("");
                            sw.Close();
                        }
                        // Printed only when the output went to a file or FTP; with console output,
                        // the buffer itself is the only thing printed.
                        Console.WriteLine("HP3Import file processing complete.");
                    }
                }
			}
			catch( Exception e )
			{
				// Any exception not handled above, such as an FTP upload failure or a profile load
				// error, ends here; nothing is written to the output destination, and the message
				// goes to the console and the error log.
				Console.WriteLine("Error Occurred: " + e.Message );
				string strErrorLogFileName = "HP3ImportError.log";
				// PurgeErrorLog is called on the same file name before LogError adds this failure.
				VELLETRA.ErrorLog.PurgeErrorLog(strErrorLogFileName);
				VELLETRA.ErrorLog.LogError(strErrorLogFileName , "HP3Import" , "The following error occurred: " + e.Message );
			}
		}
        /// <summary>
        /// Returns false only when a required field is empty or a non-empty value fails conversion
        /// for its type; an empty optional field is valid, and so is any type not listed in the
        /// switch.
        /// </summary>
        public static bool IsValidData( string data , VELLETRA.Products.HP3Import.ImporterDataType importDataType , bool isRequired )
        {
            bool isValid = true;

            if( data == "" )
            {
                if( isRequired ) 
                    isValid = false;
            }
            else
            {
                // Each case tries the matching Convert call and discards the result; only an
                // exception marks the value invalid, so "12.5" fails for Int but passes for
                // Double.
                switch( importDataType )
                {
                    case VELLETRA.Products.HP3Import.ImporterDataType.Bool:
                        try
                        {
                            Convert.ToBoolean( data );
                        }
                        catch( Exception )
                        {
                            isValid = false;
                        }
                        break;
                    case VELLETRA.Products.HP3Import.ImporterDataType.DateTime:
                        try
                        {
                            Convert.ToDateTime( data );
                        }
                        catch( Exception )
                        {
                            isValid = false;
                        }
                        break;
                    case VELLETRA.Products.HP3Import.ImporterDataType.Double:
                        try
                        {
                            Convert.ToDouble( data );
                        }
                        catch( Exception )
                        {
                            isValid = false;
                        }
                        break;
                    case VELLETRA.Products.HP3Import.ImporterDataType.Int:
                        try
                        {
                            Convert.ToInt32( data );
                        }
                        catch( Exception )
                        {
                            isValid = false;
                        }
                        break;
                    case VELLETRA.Products.HP3Import.ImporterDataType.String:
                            try
                            {
                                // Converting a string to a string gives the same value back, so
                                // String fields pass whenever they are not empty, or are not
                                // required.
                                Convert.ToString( data );
                            }
                            catch( Exception )
                            {
                                isValid = false;
                            }
                        break;
                }
            }

            return isValid;
        }
        /// <summary>
        /// Returns the default for null or empty input, True or False for text that
        /// Convert.ToBoolean accepts in any case, and Error for anything else, for example "1" or
        /// "yes".
        /// </summary>
        public static TriState LoadBooleanParameter( string parameter , bool boolDefault )
        {
            // bool.ToString() gives "True" or "False", and that name is parsed into the TriState
            // member of the same name.
            TriState enumStatus = (TriState) Enum.Parse(typeof(TriState), boolDefault.ToString(), true);
            if( parameter != null && parameter != "" )
            {
                try
                {
                    // The case-insensitive parse maps "true" or "FALSE" through a bool and back to
                    // the TriState name; a FormatException from unknown text is caught below.
                    enumStatus = (TriState) Enum.Parse(typeof(TriState), Convert.ToBoolean(parameter).ToString(), true);                    
                }
                catch( Exception )
                {
                    enumStatus = TriState.Error;
                }
            }

            return enumStatus;
        }
        
        /// <summary>
        /// Prints a description of each positional argument in Parameters order, with its default
        /// and the values it accepts; it is called instead of the import when "/?" is given.
        /// </summary>
        private static void WriteHelpText()
        {
            Console.WriteLine();
            Console.WriteLine();
            Console.WriteLine();
            Console.WriteLine("*****************************************************");
            Console.WriteLine(" VELLETRA Import Help");
            Console.WriteLine("*****************************************************");
            Console.WriteLine();
            Console.WriteLine("COMMAND LINE SAMPLE:  HP3Import.exe param1 param2 param3 param4 param5 param6 param7 param8");
            Console.WriteLine();
            Console.WriteLine();
            Console.WriteLine("PARAM1: Profile Name.");
            Console.WriteLine("Description:  The profile created by the HP3ImportConfiguration app.  Default:  none.  Accepts:  String profile name.");
            Console.WriteLine();
            Console.WriteLine("PARAM2: Encryption Indicator.");
            Console.WriteLine("Description:  When true will encrypt output.  Default:  False.  Accepts:  True, False or blank.");
            Console.WriteLine();
            Console.WriteLine("PARAM3: Encryption Algorithm Type.");
            Console.WriteLine("Description:  The encryption algorithm to use for data encryption.  Default:  None.  Accepts:  Strings - 'DES', 'Rc2', 'Rijndael' or 'TripleDes'.  (Types taken directly from VELLETRA.Security.Cryptography.EncryptionAlgorithmTypes.");
            Console.WriteLine();
            Console.WriteLine("PARAM4: Encryption Key.");
            Console.WriteLine("Description:  The key to use for encryption.  Default:  None.  Accepts:  String." );
            Console.WriteLine();
            Console.WriteLine("PARAM5: Encryption InitVector.");
            Console.WriteLine("Description:  The initVector to use for encryption.  Default:  None.  Accepts:  String.");
            Console.WriteLine();
            Console.WriteLine("PARAM6: Generate File Indicator.");
            Console.WriteLine("Description:  When true will generate output as a file.  When false will generate output as a stream.  Default:  False.  Accepts:  True, false or blank.");
            Console.WriteLine();
            Console.WriteLine("PARAM7: Network File Indicator.");
            Console.WriteLine("Description:  When true will save output file to network/local drive.  When false will save output file via ftp.  Default:  True.  Accepts:  True, false, blank.");
            Console.WriteLine();
            Console.WriteLine("PARAM8: File Path.");
            Console.WriteLine("Description:  The network or ftp file path including file name and extenstion.  Default:  none.  Accepts:  String path.");
            Console.WriteLine();
            Console.WriteLine("PARAM9: FTP Host.");
            Console.WriteLine("Description:  FTP Host name (i.e. ftp.sample.example).  Default:  none.  Accepts:  String host name.");
            Console.WriteLine();
            Console.WriteLine("PARAM10: FTP User Name.");
            Console.WriteLine("Description:  Default:  none.  Accepts:  String.");
            Console.WriteLine();
            Console.WriteLine("PARAM11: FTP Password.");
            Console.WriteLine("Description:  Default:  none.  Accepts:  String.");
            Console.WriteLine();
        }
    
	}
}
