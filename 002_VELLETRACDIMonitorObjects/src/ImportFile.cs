/*
 * Loads the first lines of a fixed-width text file and lets a caller mark where its columns start,
 * then exports the resulting field layout as XML. GetFileContents reads and pads the lines, puts a
 * number ruler and a dot ruler above them, and builds one attribute entry per ruler character.
 * EvaluateColumnDelineator, AddDefintion and ClearColumnDelineators insert or remove delineator
 * entries in that same list. After each change, SetTextArrayAttributes copies each column's
 * settings from its first entry onto the rest, ColumnDefinition rebuilds one record per column,
 * and BuildView redraws the text with a delineator character at each mark. GetFileContents must
 * run before any editing call, because they all rely on the attribute list and view it creates.
 */
using System;
using System.Collections;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.IO;

namespace VELLETRA.CDIMonitorObjects 
{
	#region class ImportFile
	
	/// <summary>
	/// Keeps the loaded lines, the per-character attribute list and the view drawn from them;
	/// Identifiers must be filled before columns are assigned or removed, because those steps index
	/// its list directly.
	/// </summary>
	public class ImportFile
	{
		/// <summary>
		/// Set only when NewFile finds the file and null otherwise; GetFileContents checks
		/// ImportFileExists before using it.
		/// </summary>
		private FileInfo importFile = null;

		public ImportFile()
		{
			Init();
		}
		
		/// <summary>
		/// Init runs first so that delineatorString is set before any file work.
		/// </summary>
		public ImportFile(string inputFile)
		{
			Init();
			NewFile(inputFile);
		}

		#region public properties
		public FileInfo ImportFileInfo
		{
			get
			{
				return importFile;
			}
		}

		public string ImportFileName
		{
			get
			{
				return this.importFileName;
			}
			set
			{
				// Assigning a name resets the file state, but the lines, attributes and view
				// already loaded stay until GetFileContents runs again.
				NewFile(value);
			}
		}
		
		public bool ImportFileExists
		{
			get
			{
				return this.importFileExists;
			}
		}

		/// <summary>
		/// Returns the live viewLines list; BuildView clears and refills this same instance, so a
		/// held reference sees each redraw.
		/// </summary>
		public ArrayList DataText
		{
			get
			{
				return this.viewLines;
			}
		}

		/// <summary>
		/// Width of the widest line read, counted before trailing spaces are trimmed; it also
		/// equals the number of TEXT entries in the attribute list.
		/// </summary>
		public int MaxLineLength
		{
			get
			{
				return this.maxLineLength;
			}
		}

		public int FileReadStartLine
		{
			get
			{
				return this.fileReadStartLine;
			}
			set
			{
				// Values below 1 are clamped, so 0 or -5 both store 1.
				if (value < 1)
				{
					this.fileReadStartLine = 1;
				}
				else
				{
					this.fileReadStartLine = value;
				}
			}
		}

		public int FileReadLimit
		{
			get
			{
				return this.fileReadLimit;
			}
			set
			{
				// No lower bound is applied; a limit of 0 keeps no lines, which gives a width of 0
				// and an empty attribute list, and GetFileContents then fails when it builds the
				// column list.
				this.fileReadLimit = value;
			}
		}

		/// <summary>
		/// Counts only the file lines kept, not the two ruler lines inserted above them.
		/// </summary>
		public int LinesRead
		{
			get
			{
				return this.linesRead;
			}
		}

		public ColumnDefinition Columns
		{
			get
			{
				// The same instance is rebuilt in place after every edit, so callers may hold on
				// to it.
				return this.columns;
			}
		}

		#endregion


		private string importFileName = "";
		private bool importFileExists = false;
		private int linesRead = 0;
		private int maxLineLength = 1;
		/// <summary>
		/// Init turns this code into the delineator character; the "|" below only applies until
		/// Init runs.
		/// </summary>
		private int delineatorASCIICode = 171;
		private string delineatorString = "|";
		private int fileReadLimit = 100;
		private int fileReadStartLine = 1;
		/// <summary>
		/// Public so callers can Add the names a column may take; index 0 is the identifier every
		/// column starts with, and removal and assignment index this list directly, so it must
		/// contain the index they ask for.
		/// </summary>
		public ColumnIdentifier Identifiers = new ColumnIdentifier();
		/// <summary>
		/// Holds the number ruler at index 0 and the dot ruler at index 1, followed by the file
		/// lines, all padded to MaxLineLength.
		/// </summary>
		private ArrayList dataLines = new ArrayList();
		/// <summary>
		/// Holds one string per dataLines entry with delineator characters drawn in; each string is
		/// as wide as the attribute list is long.
		/// </summary>
		private ArrayList viewLines = new ArrayList();
		/// <summary>
		/// Holds one string[] per view column, indexed by TextAttributeIndex. TEXT entries map in
		/// order onto the characters of each data line, while DELINEATOR entries are extra columns
		/// that use up no text.
		/// </summary>
		private ArrayList textAttributeArray = new ArrayList();
		private ColumnDefinition columns = new ColumnDefinition();

		private void Init()
		{
			// EvaluateColumnDelineator and AddDefintion compare characters against this string to
			// tell delineators apart from text.
			this.delineatorString = Convert.ToString(Convert.ToChar(delineatorASCIICode));
		}

		private void NewFile(string inputFile)
		{
			FileInfo candidateFile = null;
			this.maxLineLength = 1;
			this.importFileName = inputFile;
			// The width goes back to 1 and the old FileInfo is dropped before the new path is
			// checked, so a missing file leaves no stale handle.
			this.importFile = null;

			try
			{
				candidateFile = new FileInfo(inputFile);
			}
			catch (Exception ex)
			{
				// Only the message of the FileInfo failure is kept, for example for an empty or
				// malformed path.
				throw (new Exception(ex.Message));
			}

			// A missing file is not an error at this point; GetFileContents throws later because
			// ImportFileExists is false.
			if (candidateFile.Exists)
			{
				importFile = candidateFile;
				importFileExists = true;
			}
			else
			{
				importFileExists = false;
			}
		}

		/// <summary>
		/// Reloads everything from the file: it reads the lines, adds the rulers, rebuilds the
		/// attribute list from scratch (which drops every delineator and assignment), then rebuilds
		/// the column list and the view. Any failure inside is rethrown with the file's full name
		/// in the message.
		/// </summary>
		public void GetFileContents()
		{
			if (this.ImportFileExists)
			{
				try
				{
					int i = 1;
					this.maxLineLength = 0;
					this.linesRead = 0;
					string lineText = "";
					dataLines.Clear();
					StreamReader textReader = this.importFile.OpenText();
					i = 0;
					while ((lineText = textReader.ReadLine()) != null & i < this.FileReadLimit)
					{
						dataLines.Add(lineText.TrimEnd(' '));
						// Uses the untrimmed length, so trailing spaces still count: "AB  " is
						// stored as "AB" but sets the width to 4, and the padding below turns it
						// back into "AB  ".
						maxLineLength = Math.Max(this.MaxLineLength, lineText.Length);
						i++;
					}
					this.linesRead = i;
					textReader.Close();

					//pad the end of each text string with blanks.
					for (int j = 0; j < dataLines.Count; j++)
					{
						// Giving every line the same width lets BuildView take one character per
						// TEXT entry without running past the end of a line.
						dataLines[j] = ((string)dataLines[j]).PadRight(this.MaxLineLength, ' ');
					}

					//insert a line at the top of the file to draw column delineators.
					lineText = "";
					// Builds (width+10)/10 segments of ten characters, which is always at least
					// the width, then cuts to the width; for width 23 that is 3 segments, 30
					// characters, cut to 23.
					for (int j = 0; j < (this.MaxLineLength + 10) / 10; j++)
					{
						lineText = lineText + "|.........";
					}
					dataLines.Insert(0, lineText.Substring(0, MaxLineLength));

					//insert a line at the top of the file to identify the column positions.
					string position = "";
					lineText = "";
					for (int j = 0; j < (this.MaxLineLength + 10) / 10; j++)
					{
						position = Convert.ToString(j * 10);
						// Each segment starts with its offset, so for width 23 the line reads "0"
						// and nine spaces, "10" and eight spaces, then "20" and one space.
						lineText += position.PadRight(10, ' ');
					}
					// Inserting at 0 after the dot ruler puts the number ruler first and the dot
					// ruler second.
					dataLines.Insert(0, lineText.Substring(0, MaxLineLength));

					// The attributes come from the number ruler, so each TEXT entry's Character is
					// a ruler digit or space and its CharacterPosition is its zero-based column.
					InitializeAttributeArray((string)dataLines[0]);

					//default the attributes to format the columns.
					Columns.SetColumnDefinitionAttributes(this.textAttributeArray);

					BuildView();
				}
				catch (Exception ex)
				{
					throw (new Exception("Error reading text from file \"" + this.importFile.FullName + "\": " + ex.Message));
				}
			}
			else
			{
				throw (new Exception("File \"" + this.ImportFileName + "\" not found."));
			}
		}

		/// <summary>
		/// Rebuilds the attribute list as one TEXT entry per character of inText. Each entry is in
		/// column 0, has no identifier, datatype String, is not required and is ignored, so a
		/// freshly loaded file is one unassigned column.
		/// </summary>
		private void InitializeAttributeArray(string inText)
		{
			int i = 0;
			string[] sArray = new string[(int)TextAttributeIndex.IndexCount];
			try
			{
				//init all of the attributes
				this.textAttributeArray.Clear();
				string delineatorIndicator = "0";

				for (i = 0; i < inText.Length; i++)
				{
					sArray = new string[(int)TextAttributeIndex.IndexCount];
					//assign the char type ("TEXT" or "DELINEATOR")
					sArray[(int)TextAttributeIndex.CharacterType] = "TEXT";

					//assign the character
					sArray[(int)TextAttributeIndex.Character] = inText.Substring(i, 1);

					//assign the characters position.
					sArray[(int)TextAttributeIndex.CharacterPosition] = i.ToString();

					//assign the column's starting position.
					sArray[(int)TextAttributeIndex.ColumnStartPosition] = "0";

					//assign the associated column.
					sArray[(int)TextAttributeIndex.ColumnIndex] = delineatorIndicator;

					//assign the associated identifier index number.
					sArray[(int)TextAttributeIndex.IdentifierIndex] = "0";

					//assign the associated identifier name.
					sArray[(int)TextAttributeIndex.IdentifierName] = "";

					//assign the datatype.
					sArray[(int)TextAttributeIndex.Datatype] = "String";

					//indicates if the identifier was required.
					sArray[(int)TextAttributeIndex.RequiredIndicator] = false.ToString();

					sArray[(int)TextAttributeIndex.IgnoredIndicator] = true.ToString();

					//add the array of attributes to the main array.
					textAttributeArray.Add(sArray);
				}

				// Clears the column records and sets the cursor to -1; GetFileContents rebuilds
				// the records right after this.
				Columns.Reset();
			}
			catch (Exception ex)
			{
				throw (new Exception("Error filling text attributes: " + ex.Message));
			}
		}

		/// <summary>
		/// Redraws every data line by walking the attribute list: a DELINEATOR entry emits its own
		/// character, and a TEXT entry emits the next unused character of the line. For example,
		/// line "ABCD" with entries T T D T T gives "AB", the delineator, then "CD". The lines must
		/// be at least as long as the TEXT count, which the padding in GetFileContents ensures.
		/// </summary>
		public void BuildView()
		{
			string[] sArray = new string[(int)TextAttributeIndex.IndexCount];
			string tempText = "";
			string textLine = "";
			int textIndex = 0;

			viewLines.Clear();

			try
			{
				for (int i = 0; i < dataLines.Count; i++)
				{
					textLine = (string)dataLines[i];

					textIndex = 0;
					tempText = "";
					for (int j = 0; j < textAttributeArray.Count; j++)
					{
						sArray = (string[])textAttributeArray[j];

						if (sArray[(int)TextAttributeIndex.CharacterType] == "DELINEATOR")
						{
							tempText += sArray[(int)TextAttributeIndex.Character];
						}
						else
						{
							tempText += textLine.Substring(textIndex, 1);
							textIndex++;
						}
					}

					viewLines.Add(tempText);
				}
			}
			catch (Exception ex)
			{
				throw (new Exception("Error building view: " + ex.Message));
			}
		}

		/// <summary>
		/// Toggles a delineator at a view position. If the number-ruler view line shows the
		/// delineator character there, that entry is removed; otherwise a delineator is inserted
		/// before the entry at that position. Positions at or past the attribute count are ignored.
		/// Afterwards the column list and the view are rebuilt.
		/// </summary>
		public void EvaluateColumnDelineator(int textPosition)
		{
			string textLine = "";
			string tempText = "";

			if (textPosition < this.textAttributeArray.Count)
			{
				// viewLines[0] is the number ruler with delineators drawn in, so only DELINEATOR
				// entries show delineatorString here; BuildView must already have run.
				textLine = (string)viewLines[0];
				tempText = textLine.Substring(textPosition, 1);

				try
				{
					if (tempText == delineatorString)
					{
						RemoveColumnDelineator(textPosition);
					}
					else
					{
						AddColumnDelineator(textPosition);
					}

					Columns.SetColumnDefinitionAttributes(this.textAttributeArray);
					BuildView();
				}
				catch (Exception ex)
				{
					string indexMessage = "INDEX AND LENGTH MUST REFER TO A LOCATION WITHIN THE STRING.";
					// Failures whose upper-cased message starts with Substring's out-of-range text
					// are dropped without being rethrown; any other failure is rethrown with only
					// its message.
					if (ex.Message.ToUpper().Substring(0, indexMessage.Length) != indexMessage)
					{
						throw (new Exception(ex.Message));
					}
				}
			}
		}


		/// <summary>
		/// Inserts a DELINEATOR entry before the entry at textPosition, taking that entry's
		/// CharacterPosition as both its position and its column start. Nothing is inserted at
		/// index 0, which always starts the first column, or on or directly after an existing
		/// delineator.
		/// </summary>
		private void AddColumnDelineator(int textPosition)
		{
			bool isPreviousDelineator = (textPosition == 0);
			bool isThisDelineator = false;
			string[] sArray = new string[(int)TextAttributeIndex.IndexCount];

			try
			{
				if (textPosition > 0)
				{
					sArray = (string[])textAttributeArray[textPosition - 1];
					// Slot 0 of each attribute array is CharacterType.
					isPreviousDelineator = (sArray[0] == "DELINEATOR");
				}

				if (textPosition < textAttributeArray.Count)
				{
					sArray = (string[])textAttributeArray[textPosition];
					isThisDelineator = (sArray[0] == "DELINEATOR");
				}

				// With entries T0 T1 D T2, position 2 is a delineator and position 3 follows one,
				// so both are refused; position 1 inserts before T1.
				if (!isPreviousDelineator & !isThisDelineator)
				{
					sArray = (string[])textAttributeArray[textPosition];
					string[] tempArray = new string[(int)TextAttributeIndex.IndexCount];

					tempArray[(int)TextAttributeIndex.Character] = this.delineatorString;
					tempArray[(int)TextAttributeIndex.CharacterType] = "DELINEATOR";
					tempArray[(int)TextAttributeIndex.CharacterPosition] = sArray[(int)TextAttributeIndex.CharacterPosition];
					tempArray[(int)TextAttributeIndex.ColumnIndex] = "";
					tempArray[(int)TextAttributeIndex.ColumnStartPosition] = sArray[(int)TextAttributeIndex.CharacterPosition];
					tempArray[(int)TextAttributeIndex.IdentifierIndex] = "0";
					tempArray[(int)TextAttributeIndex.IdentifierName] = "";
					tempArray[(int)TextAttributeIndex.Datatype] = "";
					tempArray[(int)TextAttributeIndex.RequiredIndicator] = false.ToString();
					tempArray[(int)TextAttributeIndex.IgnoredIndicator] = true.ToString();

					textAttributeArray.Insert(textPosition, tempArray);
					// The new delineator has no identifier and is ignored; SetTextArrayAttributes
					// renumbers the columns and spreads those settings to the text after it.
					SetTextArrayAttributes();
				}
			}
			catch (Exception ex)
			{
				throw (new Exception("Error adding column delineator: " + ex.Message));
			}
		}

		/// <summary>
		/// Removes the delineator at textPosition. At index 0 there is no delineator entry, so it
		/// resets entry 0's own settings to blank defaults instead. In both cases the identifier
		/// the column held is then marked unused, which indexes Identifiers directly, so that
		/// identifier number must exist there.
		/// </summary>
		private void RemoveColumnDelineator(int textPosition)
		{
			string[] sArray;
			string identifierIndexText = "";
			if (textPosition > 0)
			{
				sArray = new string[(int)TextAttributeIndex.IndexCount];
				sArray = (string[])textAttributeArray[textPosition];
				identifierIndexText = sArray[(int)TextAttributeIndex.IdentifierIndex];
				// The removed column's text joins the column to its left once
				// SetTextArrayAttributes reassigns the attributes.
				textAttributeArray.RemoveAt(textPosition);
			}
			else
			{
				sArray = new string[(int)TextAttributeIndex.IndexCount];
				sArray = (string[])textAttributeArray[0];
				identifierIndexText = sArray[(int)TextAttributeIndex.IdentifierIndex];
				sArray[(int)TextAttributeIndex.IdentifierIndex] = "0";
				sArray[(int)TextAttributeIndex.IgnoredIndicator] = "";
				sArray[(int)TextAttributeIndex.ColumnIndex] = "0";
				sArray[(int)TextAttributeIndex.ColumnStartPosition] = "0";
				sArray[(int)TextAttributeIndex.IdentifierName] = "";
				sArray[(int)TextAttributeIndex.Datatype] = "";
				sArray[(int)TextAttributeIndex.CharacterType] = "TEXT";
				sArray[(int)TextAttributeIndex.IgnoredIndicator] = true.ToString();
				sArray[(int)TextAttributeIndex.RequiredIndicator] = false.ToString();
			}

			//reassign the column attributes of every character following each delineator.
			SetTextArrayAttributes();

			//indicate the identifier is no longer used
			Identifiers.SetIdentifierIsUsed(Convert.ToInt32(identifierIndexText), false);
		}

		/// <summary>
		/// Reduces the layout to one unassigned column and rebuilds the column list and the view;
		/// does nothing while the attribute list is empty.
		/// </summary>
		public void ClearColumnDelineators()
		{
			if (this.textAttributeArray.Count > 0)
			{
				string[] sArray = new string[(int)TextAttributeIndex.IndexCount];
				RemoveColumnDelineator(0);

				for (int i = 1; i < textAttributeArray.Count; i++)
				{
					sArray = (string[])textAttributeArray[i];

					if (sArray[(int)TextAttributeIndex.CharacterType] == "DELINEATOR")
					{
						RemoveColumnDelineator(i);
					}
				}

				SetTextArrayAttributes();
				Columns.SetColumnDefinitionAttributes(this.textAttributeArray);
				BuildView();
			}
		}

		/// <summary>
		/// Walks the list left to right, counting delineators to number the columns and copying
		/// each column's first entry (entry 0 or its delineator) onto every entry up to the next
		/// delineator. For example, T T D T T gets column numbers 0 0 1 1 1, and the last three
		/// entries take the delineator's start, identifier, name, datatype and flags. It reads
		/// entry 0 first, so the list must not be empty.
		/// </summary>
		private void SetTextArrayAttributes()
		{
			int column = 0;
			string start = "";
			string indexText = "";
			string name = "";
			string datatype = "";
			string required = false.ToString();
			string ignored = true.ToString();
			string[] sArray = new string[(int)TextAttributeIndex.IndexCount];

			//prime the variables.
			sArray = (string[])textAttributeArray[0];
			// Priming from entry 0 gives the first column, which has no delineator, its own stored
			// settings.
			start = sArray[(int)TextAttributeIndex.ColumnStartPosition];
			indexText = sArray[(int)TextAttributeIndex.IdentifierIndex];
			name = sArray[(int)TextAttributeIndex.IdentifierName];
			datatype = sArray[(int)TextAttributeIndex.Datatype];
			required = sArray[(int)TextAttributeIndex.RequiredIndicator];
			ignored = sArray[(int)TextAttributeIndex.IgnoredIndicator];

			for (int i = 0; i < textAttributeArray.Count; i++)
			{
				sArray = (string[])textAttributeArray[i];
				if (sArray[(int)TextAttributeIndex.CharacterType] == "DELINEATOR")
				{
					column++;
					start = sArray[(int)TextAttributeIndex.ColumnStartPosition];
					indexText = sArray[(int)TextAttributeIndex.IdentifierIndex];
					name = sArray[(int)TextAttributeIndex.IdentifierName];
					datatype = sArray[(int)TextAttributeIndex.Datatype];
					required = sArray[(int)TextAttributeIndex.RequiredIndicator];
					ignored = sArray[(int)TextAttributeIndex.IgnoredIndicator];
				}

				sArray[(int)TextAttributeIndex.ColumnIndex] = column.ToString();
				sArray[(int)TextAttributeIndex.ColumnStartPosition] = start.ToString();
				sArray[(int)TextAttributeIndex.IdentifierIndex] = indexText;
				sArray[(int)TextAttributeIndex.IdentifierName] = name;
				sArray[(int)TextAttributeIndex.Datatype] = datatype;
				sArray[(int)TextAttributeIndex.RequiredIndicator] = required;
				sArray[(int)TextAttributeIndex.IgnoredIndicator] = ignored;
			}
		}

		/// <summary>
		/// Assigns identifier identifierIndex to column columnIndex of Columns. It returns -1 with
		/// no change if a non-zero identifier is already in use; identifier 0 may be given to any
		/// number of columns. On success it frees the column's previous identifier, writes the new
		/// one into the column's first attribute entry, spreads it and rebuilds the column list,
		/// then returns 0. The view is not redrawn, because no delineator moves.
		/// </summary>
		public int AddIdentifierToColumn(int columnIndex, int identifierIndex)
		{
			int posn = 0;

			//if this identifier has been used on another column and the identifier is not blank
			//then indicate if the user should not use this column.
			Identifiers.MoveTo(identifierIndex);
			// The MoveTo just above refreshes the cached IsUsed, because SetIdentifierIsUsed
			// writes the flag without moving the cursor; an out-of-range index throws there,
			// outside the try.
			if (Identifiers.IsUsed & identifierIndex != 0)
			{
				posn = -1;
			}
			else
			{
				try
				{
					string[] sArray = new string[(int)TextAttributeIndex.IndexCount];
					Columns.MoveTo(columnIndex);
					// The old identifier is freed before the new one is marked, so reassigning the
					// same identifier still ends with it marked used.
					Identifiers.SetIdentifierIsUsed(Columns.IdentifierIndex, false);

					Identifiers.MoveTo(identifierIndex);

					// PhysicalLocationIndex is the attribute index that holds this column's
					// settings: entry 0 or the column's delineator.
					sArray = (string[])textAttributeArray[Columns.PhysicalLocationIndex];
					sArray[(int)TextAttributeIndex.IdentifierIndex] = identifierIndex.ToString();
					sArray[(int)TextAttributeIndex.IdentifierName] = Identifiers.IdentifierName;
					sArray[(int)TextAttributeIndex.Datatype] = Identifiers.IdentifierDatatype;
					sArray[(int)TextAttributeIndex.RequiredIndicator] = Identifiers.IsRequired.ToString();
					// IsFirstColumn here means the identifier cursor is at 0, so the column is
					// ignored only when identifier 0 is chosen and FirstIdentifierIsIgnored is
					// set.
					if (Identifiers.FirstIdentifierIsIgnored & Identifiers.IsFirstColumn)
					{
						sArray[(int)TextAttributeIndex.IgnoredIndicator] = true.ToString();
					}
					else
					{
						sArray[(int)TextAttributeIndex.IgnoredIndicator] = false.ToString();
					}
					Identifiers.SetIdentifierIsUsed(identifierIndex, true);

					SetTextArrayAttributes();
					columns.SetColumnDefinitionAttributes(this.textAttributeArray);
				}
				catch (Exception ex)
				{
					throw (new Exception("Error while adding identifier to column: " + ex.Message));
				}
			}

			return posn;
		}

		public int CalcCharIndex(int mousePointerIndexPosition)
		{
			int index = 0;
			int line = 0;
			int offset = 0;
			int count = 0;

			count = this.textAttributeArray.Count;
			line = ((mousePointerIndexPosition + count - 1) / count) - 1;
			offset = (line * count);
			index = mousePointerIndexPosition - offset;
			return index;
		}

		/// <summary>
		/// Defines a field from a name, start and length. It finds the first attribute entry at
		/// CharacterPosition start, which is the delineator when one already precedes that
		/// character, and stores the field's settings there. It then places a closing delineator
		/// before position start+length. If no entry has that position, nothing happens.
		/// </summary>
		public void AddDefintion(string name, int start, int length, string datatype, bool requiredIndicator)
		{
			string[] sArray = new string[(int)TextAttributeIndex.IndexCount];
			string[] deliArray = new string[(int)TextAttributeIndex.IndexCount];

			//search for the delineator at the start of the column being defined.
			for (int texti = 0; texti < textAttributeArray.Count; texti++)
			{
				sArray = (string[])textAttributeArray[texti];
				if (Convert.ToInt32(sArray[(int)TextAttributeIndex.CharacterPosition]) == start)
				{
					//get the identifier index number.
					int identifierIndex = Identifiers.IndexOf(name);

					//indicate that the IdentifierIndex is being used.
					Identifiers.SetIdentifierIsUsed(identifierIndex, true);

					//found the column that starts at the expected position.
					if (texti == 0)
					{
						//this is the first column in the line.
						sArray[(int)TextAttributeIndex.IdentifierIndex] = identifierIndex.ToString();
						// Entry 0 carries the first column's settings itself, so no delineator is
						// added there.
						sArray[(int)TextAttributeIndex.IdentifierName] = name;
						sArray[(int)TextAttributeIndex.Datatype] = datatype;
						sArray[(int)TextAttributeIndex.RequiredIndicator] = requiredIndicator.ToString();
						// Identifier 0 with FirstIdentifierIsIgnored set marks the field ignored,
						// the same rule AddIdentifierToColumn applies.
						if (Identifiers.FirstIdentifierIsIgnored & identifierIndex == 0)
						{
							sArray[(int)TextAttributeIndex.IgnoredIndicator] = true.ToString();
						}
						else
						{
							sArray[(int)TextAttributeIndex.IgnoredIndicator] = false.ToString();

						}
					}
					else
					{
						//set up the delineator at the start of the column being defined.
						deliArray = new string[(int)TextAttributeIndex.IndexCount];
						// A new delineator carrying the field's settings goes in before the found
						// entry.
						deliArray[(int)TextAttributeIndex.Character] = this.delineatorString;
						deliArray[(int)TextAttributeIndex.CharacterType] = "DELINEATOR";
						deliArray[(int)TextAttributeIndex.CharacterPosition] = sArray[(int)TextAttributeIndex.CharacterPosition];
						deliArray[(int)TextAttributeIndex.ColumnIndex] = "";
						deliArray[(int)TextAttributeIndex.ColumnStartPosition] = sArray[(int)TextAttributeIndex.CharacterPosition];
						deliArray[(int)TextAttributeIndex.IdentifierIndex] = identifierIndex.ToString();
						deliArray[(int)TextAttributeIndex.IdentifierName] = name;
						deliArray[(int)TextAttributeIndex.Datatype] = datatype;
						deliArray[(int)TextAttributeIndex.RequiredIndicator] = requiredIndicator.ToString();
						if (Identifiers.FirstIdentifierIsIgnored & identifierIndex == 0)
						{
							deliArray[(int)TextAttributeIndex.IgnoredIndicator] = true.ToString();
						}
						else
						{
							deliArray[(int)TextAttributeIndex.IgnoredIndicator] = false.ToString();
						}

						// Only a DELINEATOR entry holds delineatorString as its Character, since
						// TEXT entries hold ruler digits or spaces; removing it first means the
						// old mark is replaced rather than doubled.
						if (sArray[(int)TextAttributeIndex.Character] == this.delineatorString)
						{
							textAttributeArray.RemoveAt(texti);
						}

						textAttributeArray.Insert(texti, deliArray);
					}
					//search for the end of the field being defined.  When found
					//setup a column delineator that will then terminate the field
					//being defined.
					int endPosition = 0;
					// For example, start 10 and length 5 give endPosition 14, so the closing
					// delineator goes before position 15 and the field spans 10 to 14.
					endPosition = start + length - 1;

					int textj;
					for (textj = (texti + 1); textj < textAttributeArray.Count; textj++)
					{
						sArray = (string[])textAttributeArray[textj];
						if (Convert.ToInt32(sArray[(int)TextAttributeIndex.CharacterPosition]) == endPosition + 1)
						{
							// No closing delineator is added before the last entry or where the
							// entry is already a delineator, so a field that reaches the end of
							// the line runs to the last column.
							if (textj < textAttributeArray.Count - 1 & sArray[(int)TextAttributeIndex.Character] != this.delineatorString)
							{
								//create the delineator that terminates the field being defined.
								deliArray = new string[(int)TextAttributeIndex.IndexCount];
								deliArray[(int)TextAttributeIndex.Character] = this.delineatorString;
								deliArray[(int)TextAttributeIndex.CharacterType] = "DELINEATOR";
								deliArray[(int)TextAttributeIndex.CharacterPosition] = sArray[(int)TextAttributeIndex.CharacterPosition];
								deliArray[(int)TextAttributeIndex.ColumnIndex] = "";
								deliArray[(int)TextAttributeIndex.ColumnStartPosition] = sArray[(int)TextAttributeIndex.CharacterPosition];
								// The text after the field becomes a new unassigned, ignored
								// column.
								deliArray[(int)TextAttributeIndex.IdentifierIndex] = "0";
								deliArray[(int)TextAttributeIndex.IdentifierName] = "";
								deliArray[(int)TextAttributeIndex.Datatype] = "";
								deliArray[(int)TextAttributeIndex.RequiredIndicator] = false.ToString();
								deliArray[(int)TextAttributeIndex.IgnoredIndicator] = true.ToString();

								textAttributeArray.Insert(textj, deliArray);
								break;
							}
						}
					}

					SetTextArrayAttributes();

					Columns.SetColumnDefinitionAttributes(this.textAttributeArray);
					BuildView();

					// Only the first entry at the start position is used.
					break;
				}
			}
		}

		#region class ColumnDefinition

		/// <summary>
		/// Holds one string[] record per column, indexed by DefinitionArrayIndex, plus a cursor.
		/// The Move methods set the cursor and copy the current record into the typed properties,
		/// which stay unchanged until the next Move.
		/// </summary>
		public class ColumnDefinition
		{
			private string columnName = "";
			private string columnDatatype = "";
			private int columnIndex = 0;
			private int columnStart = 0;
			private int columnEnd = 0;
			private int identifierIndex = 0;
			private int physicalLocationIndex = 0;
			private bool isRequired = false;
			private bool isIgnored = true;
			/// <summary>
			/// Reset sets this to -1; SetColumnDefinitionAttributes rebuilds the records but leaves
			/// the cursor where it was.
			/// </summary>
			private int definitionArraysIndex = 0;
			private ArrayList definitionArrays = new ArrayList();

			public ColumnDefinition()
			{
				Reset();
			}

			#region public properties

			public int Count
			{
				get
				{
					return this.definitionArrays.Count;
				}
			}

			public int ColumnStart
			{
				get
				{
					return this.columnStart;
				}
			}

			public int ColumnEnd
			{
				get
				{
					return this.columnEnd;
				}
			}

			public int ColumnLength
			{
				get
				{
					// The range is inclusive, so start 4 and end 9 give a length of 6.
					return this.ColumnEnd - this.ColumnStart + 1;
				}
			}

			public int ColumnIndex
			{
				get
				{
					return this.columnIndex;
				}
			}

			public string ColumnName
			{
				get
				{
					return this.columnName;
				}
			}

			public string ColumnDatatype
			{
				get
				{
					return this.columnDatatype;
				}
			}

			public int IdentifierIndex
			{
				get
				{
					return this.identifierIndex;
				}
			}

			public int PhysicalLocationIndex
			{
				get
				{
					return physicalLocationIndex;
				}
			}

			public bool IsFirstColumn
			{
				get
				{
					return this.definitionArraysIndex == 0;
				}
			}

			public bool IsLastColumn
			{
				get
				{
					return this.definitionArraysIndex == this.definitionArrays.Count - 1;
				}
			}

			public bool IsRequired
			{
				get
				{
					return this.isRequired;
				}
			}

			public bool IsIgnored
			{
				get
				{
					return this.isIgnored;
				}
			}

			#endregion

			#region public methods

			public void MoveFirst()
			{
				this.definitionArraysIndex = 0;
				SetDefinitionProperties();
			}

			public void MoveLast()
			{
				this.definitionArraysIndex = this.definitionArrays.Count - 1;
				SetDefinitionProperties();
			}

			public void MoveNext()
			{
				// Stops at the last record instead of wrapping around; GetXml uses IsLastColumn to
				// end its walk.
				if (this.definitionArraysIndex + 1 < this.definitionArrays.Count)
				{
					this.definitionArraysIndex++;
				}

				SetDefinitionProperties();
			}

			public void MovePrevious()
			{
				if (this.definitionArraysIndex > 0)
				{
					this.definitionArraysIndex--;
				}

				SetDefinitionProperties();
			}

			public void MoveTo(int columnDefinitionsIndex)
			{
				try
				{
					// Rejects indexes outside 0 to Count-1; the failure is rethrown with the
					// requested index in the message.
					if (columnDefinitionsIndex < 0 | columnDefinitionsIndex > this.definitionArrays.Count - 1)
					{
						throw (new Exception("Index for definitions list is out of range."));
					}

					this.definitionArraysIndex = columnDefinitionsIndex;
					SetDefinitionProperties();
				}
				catch (Exception ex)
				{
					throw (new Exception("Error while locating column index "
						+ columnDefinitionsIndex.ToString()
						+ ": " + ex.Message));
				}
			}

			public void MoveTo(string columnDefinitionName)
			{
				try
				{
					string[] sArray = new string[(int)DefinitionArrayIndex.IndexCount];

					for (int i = 0; i < this.definitionArrays.Count; i++)
					{
						sArray = (string[])this.definitionArrays[i];
						// The name match ignores case; when no record matches, the cursor and
						// properties stay as they were.
						if (sArray[(int)DefinitionArrayIndex.ColumnName].ToUpper() == columnDefinitionName.ToUpper())
						{
							this.definitionArraysIndex = i;
							SetDefinitionProperties();
							break;
						}
					}
				}
				catch (Exception ex)
				{
					throw (new Exception("Error while locating column named \""
						+ columnDefinitionName + "\": "
						+ ex.Message));
				}
			}

			private void SetDefinitionProperties()
			{
				// Does nothing while there are no records; otherwise the stored strings are parsed
				// with Convert, and any index or parse failure is rethrown with context.
				if (this.definitionArrays.Count > 0)
				{
					try
					{
						string[] sArray = new string[(int)DefinitionArrayIndex.IndexCount];
						sArray = (string[])definitionArrays[this.definitionArraysIndex];
						this.columnStart = Convert.ToInt32(sArray[(int)DefinitionArrayIndex.ColumnStart]);
						this.columnEnd = Convert.ToInt32(sArray[(int)DefinitionArrayIndex.ColumnEnd]);
						this.columnIndex = Convert.ToInt32(sArray[(int)DefinitionArrayIndex.ColumnIndex]);
						this.columnName = sArray[(int)DefinitionArrayIndex.ColumnName];
						this.columnDatatype = sArray[(int)DefinitionArrayIndex.ColumnDatatype];
						this.identifierIndex = Convert.ToInt32(sArray[(int)DefinitionArrayIndex.IdentifierIndex]);
						this.physicalLocationIndex = Convert.ToInt32(sArray[(int)DefinitionArrayIndex.PhysicalLocationIndex]);
						this.isRequired = Convert.ToBoolean(sArray[(int)DefinitionArrayIndex.RequiredIndicator]);
						this.isIgnored = Convert.ToBoolean(sArray[(int)DefinitionArrayIndex.IgnoredIndicator]);
					}
					catch (Exception ex)
					{
						throw (new Exception("Error setting column definition properties: " + ex.Message));
					}
				}
			}

			#endregion

			#region internal methods

			/// <summary>
			/// Builds	column definition arrays based on a TextAttribute collection, reinitializes the definition array property.
			/// </summary>
			/// <param name="textAttributeArrayList">The TextAttribute collection to use to set new attributes.</param>
			internal void SetColumnDefinitionAttributes(ArrayList textAttributeArrayList)
			{
				string[] tArray = new string[(int)ImportFile.TextAttributeIndex.IndexCount];
				string[] dArray = new string[(int)DefinitionArrayIndex.IndexCount];
				int columnIndex = 0;

				this.definitionArrays.Clear();
				// Each column begins at entry 0 or at a DELINEATOR entry. Its end is one before
				// the next delineator's start, or the last entry's CharacterPosition when no
				// delineator follows. For example, positions 0 to 9 with a delineator before 4
				// give column 0 spanning 0 to 3 at physical index 0, and column 1 spanning 4 to 9
				// at physical index 4. The method reads entry 0 first, so an empty list throws.
				do
				{
					tArray = (string[])textAttributeArrayList[columnIndex];
					if (tArray[(int)ImportFile.TextAttributeIndex.CharacterType] == "DELINEATOR" | columnIndex == 0)
					{
						dArray = new string[(int)DefinitionArrayIndex.IndexCount];

						dArray[(int)DefinitionArrayIndex.ColumnIndex] = tArray[(int)ImportFile.TextAttributeIndex.ColumnIndex];
						dArray[(int)DefinitionArrayIndex.ColumnStart] =
							tArray[(int)ImportFile.TextAttributeIndex.ColumnStartPosition];
						dArray[(int)DefinitionArrayIndex.ColumnName] =
							tArray[(int)ImportFile.TextAttributeIndex.IdentifierName];
						dArray[(int)DefinitionArrayIndex.ColumnDatatype] =
							tArray[(int)ImportFile.TextAttributeIndex.Datatype];
						dArray[(int)DefinitionArrayIndex.IdentifierIndex] =
							tArray[(int)ImportFile.TextAttributeIndex.IdentifierIndex];
						dArray[(int)DefinitionArrayIndex.RequiredIndicator] =
							tArray[(int)ImportFile.TextAttributeIndex.RequiredIndicator];
						// Records where the column's settings live in the attribute list;
						// AddIdentifierToColumn writes through this index.
						dArray[(int)DefinitionArrayIndex.PhysicalLocationIndex] = columnIndex.ToString();
						dArray[(int)DefinitionArrayIndex.IgnoredIndicator] =
							tArray[(int)ImportFile.TextAttributeIndex.IgnoredIndicator];

						int j;
						for (j = columnIndex + 1; j < textAttributeArrayList.Count; j++)
						{
							tArray = (string[])textAttributeArrayList[j];
							if (tArray[(int)ImportFile.TextAttributeIndex.CharacterType] == "DELINEATOR"
								| j == textAttributeArrayList.Count - 1)
							{
								if (tArray[(int)ImportFile.TextAttributeIndex.CharacterType] == "DELINEATOR")
								{
									dArray[(int)DefinitionArrayIndex.ColumnEnd] =
										Convert.ToString(Convert.ToInt32(tArray[(int)ImportFile.TextAttributeIndex.ColumnStartPosition]) - 1);
								}
								if (j == textAttributeArrayList.Count - 1)
								{
									dArray[(int)DefinitionArrayIndex.ColumnEnd] =
										tArray[(int)ImportFile.TextAttributeIndex.CharacterPosition];
									break;
								}
								break;
							}
						}
						// Resumes at the delineator just found so that it starts the next column;
						// when the scan reached the last entry, the outer loop steps past it and
						// ends.
						columnIndex = j;
						this.definitionArrays.Add(dArray);
					}
					else
					{
						columnIndex++;
					}
				}
				while (columnIndex < textAttributeArrayList.Count);
			}

			#endregion

			internal void Reset()
			{
				this.definitionArrays.Clear();
				// With the cursor at -1, IsFirstColumn is false until a Move runs.
				this.definitionArraysIndex = -1;
			}

			/// <summary>
			/// Emits one DataField per column not marked ignored, in column order, using the
			/// zero-based start and inclusive length. The walk moves the cursor and leaves it on
			/// the last column. With no columns the result is only the empty DataFields element.
			/// </summary>
			public string GetXml()
			{
				System.Text.StringBuilder returnXml = new System.Text.StringBuilder("<DataFields>", 1000);
				if (this.Count > 0)
				{
					this.MoveFirst();
					while (true)
					{
						if (!this.IsIgnored)
						{
							returnXml.AppendFormat(
								"<DataField><FieldName>{0}</FieldName><DataType>{1}</DataType><StartPosition>{2}</StartPosition><Length>{3}</Length><RequiredIndicator>{4}</RequiredIndicator></DataField>",
								this.ColumnName,
								this.ColumnDatatype,
								this.ColumnStart.ToString(),
								this.ColumnLength.ToString(),
								this.IsRequired.ToString().ToLower()
								);
						}
						if (this.IsLastColumn)
						{
							break;
						}
						this.MoveNext();
					}
				}
				returnXml.Append("</DataFields>");
				return returnXml.ToString();
			}

		}

		#endregion

		#region class ColumnIdentifier

		/// <summary>
		/// Holds the field names a column may be given, one string[] per name indexed by
		/// ColumnIdentifiersIndex. Each Move copies the record under the cursor into the
		/// properties.
		/// </summary>
		public class ColumnIdentifier
		{
			private ArrayList columnIdentifiers = new ArrayList();
			private int columnIdentifierIndex = 0;
			private string identifierName = "";
			private string identifierText = "";
			private string identifierDatatype = "";
			private int index = 0;
			private bool isRequired = false;
			private bool isUsed = false;
			/// <summary>
			/// When set, identifier 0 marks its columns ignored, so GetXml leaves them out.
			/// </summary>
			public bool FirstIdentifierIsIgnored = false;

			public ColumnIdentifier()
			{
				Reset();
			}

			#region public properties
			public int Count
			{
				get
				{
					return this.columnIdentifiers.Count;
				}
			}

			public string IdentifierName
			{
				get
				{
					return this.identifierName;
				}
			}

			public string IdentifierText
			{
				get
				{
					return this.identifierText;
				}
			}

			public string IdentifierDatatype
			{
				get
				{
					return this.identifierDatatype;
				}
			}

			public int Index
			{
				get
				{
					return this.index;
				}
			}

			public bool IsRequired
			{
				get
				{
					return this.isRequired;
				}
			}

			public bool IsUsed
			{
				get
				{
					return this.isUsed;
				}
			}

			/// <summary>
			/// Refers to the identifier cursor, not to a column: true when identifier 0 is current.
			/// </summary>
			public bool IsFirstColumn
			{
				get
				{
					return this.columnIdentifierIndex == 0;
				}
			}

			public bool IsLastColumn
			{
				get
				{
					return this.columnIdentifierIndex == this.columnIdentifiers.Count - 1;
				}
			}

			#endregion

			public void MoveFirst()
			{
				this.columnIdentifierIndex = 0;
				SetIdentifierProperties();
			}

			public void MoveLast()
			{
				this.columnIdentifierIndex = this.columnIdentifiers.Count - 1;
				SetIdentifierProperties();
			}

			public void MoveNext()
			{
				if (this.columnIdentifierIndex + 1 < this.columnIdentifiers.Count)
				{
					this.columnIdentifierIndex++;
				}
				SetIdentifierProperties();
			}

			public void MovePrevious()
			{
				if (this.columnIdentifierIndex > 0)
				{
					this.columnIdentifierIndex--;
				}

				SetIdentifierProperties();
			}

			public void MoveTo(int identifierIndex)
			{
				try
				{
					if (identifierIndex < 0 | identifierIndex > this.columnIdentifiers.Count - 1)
					{
						throw (new Exception("Index for identifiers list is out of range."));
					}
					this.columnIdentifierIndex = identifierIndex;
					SetIdentifierProperties();
				}
				catch (Exception ex)
				{
					throw (new Exception("Error while locating identifier index "
						+ identifierIndex.ToString()
						+ ": " + ex.Message));
				}
			}

			/// <summary>
			/// Indexes the list at the cursor without a bounds check, so any Move on an empty list
			/// throws.
			/// </summary>
			private void SetIdentifierProperties()
			{
				string[] sArray = new string[(int)ColumnIdentifiersIndex.IndexCount];
				sArray = (string[])this.columnIdentifiers[this.columnIdentifierIndex];
				this.identifierName = sArray[(int)ColumnIdentifiersIndex.ColumnName];
				this.identifierText = sArray[(int)ColumnIdentifiersIndex.ColumnText];
				this.identifierDatatype = sArray[(int)ColumnIdentifiersIndex.DataType];
				this.isRequired = Convert.ToBoolean(sArray[(int)ColumnIdentifiersIndex.RequiredIndicator]);
				this.isUsed = Convert.ToBoolean(sArray[(int)ColumnIdentifiersIndex.UsedIndicator]);
				this.index = Convert.ToInt32(sArray[(int)ColumnIdentifiersIndex.Index]);
			}

			/// <summary>
			/// Writes the flag straight into the record without moving the cursor, so the cached
			/// IsUsed shows the change only after the next Move.
			/// </summary>
			internal void SetIdentifierIsUsed(int identifierIndex, bool usage)
			{
				//assume we have properly located the array element.
				string[] sArray = new string[(int)ColumnIdentifiersIndex.IndexCount];
				sArray = (string[])this.columnIdentifiers[identifierIndex];
				sArray[(int)ColumnIdentifiersIndex.UsedIndicator] = usage.ToString();
			}

			public void Reset()
			{
				this.columnIdentifiers.Clear();
				this.columnIdentifierIndex = 0;
			}

			public void Add(string columnText, string columnName, string datatype, bool requiredIndicator)
			{
				string[] sArray = new string[(int)ColumnIdentifiersIndex.IndexCount];

				sArray[(int)ColumnIdentifiersIndex.ColumnName] = columnName;
				sArray[(int)ColumnIdentifiersIndex.ColumnText] = columnText;
				sArray[(int)ColumnIdentifiersIndex.RequiredIndicator] = requiredIndicator.ToString();
				// Stored as text; Convert.ToBoolean reads it without regard to case, alongside the
				// True/False written by SetIdentifierIsUsed.
				sArray[(int)ColumnIdentifiersIndex.UsedIndicator] = "false";
				// The count before adding equals the new record's position, so the first name
				// added gets Index 0, matching the indexes used elsewhere.
				sArray[(int)ColumnIdentifiersIndex.Index] = this.columnIdentifiers.Count.ToString();
				sArray[(int)ColumnIdentifiersIndex.DataType] = datatype;

				columnIdentifiers.Add(sArray);
			}

			public void Clear()
			{
				this.columnIdentifiers.Clear();
				this.columnIdentifierIndex = 0;
			}

			/// <summary>
			/// Returns the index of the first required identifier not yet used by a column, or -1
			/// when every required one is used. It moves the cursor, and an empty list makes
			/// MoveFirst throw.
			/// </summary>
			public int CheckRequiredColumns()
			{
				int posn = -1;

				this.MoveFirst();
				while (true)
				{
					if (this.isRequired & !this.IsUsed)
					{
						posn = this.columnIdentifierIndex;
						break;
					}
					if (this.IsLastColumn)
					{
						break;
					}
					this.MoveNext();
				}

				return posn;
			}

			/// <summary>
			/// Looks a name up ignoring case and surrounding spaces and returns the stored Index,
			/// or -1; the cursor is left on the match or on the last record.
			/// </summary>
			public int IndexOf(string columnName)
			{
				int posn = -1;
				columnName = columnName.ToUpper().Trim();

				this.MoveFirst();
				while (true)
				{
					if (columnName == IdentifierName.ToUpper().Trim())
					{
						posn = this.Index;
						break;
					}
					if (this.IsLastColumn)
					{
						break;
					}
					this.MoveNext();
				}

				return posn;
			}
		}

		#endregion

		#region private enums

		/// <summary>
		/// Slot positions within each identifier record; IndexCount is the record length.
		/// </summary>
		private enum ColumnIdentifiersIndex
		{
			ColumnId,
			ColumnName,
			RequiredIndicator,
			UsedIndicator,
			Index,
			DataType,
			ColumnText,
			IndexCount
		}

		/// <summary>
		/// Slot positions within each column record; IndexCount is the record length.
		/// </summary>
		private enum DefinitionArrayIndex
		{
			ColumnIndex,
			ColumnStart,
			ColumnEnd,
			ColumnName,
			ColumnDatatype,
			IdentifierIndex,
			PhysicalLocationIndex,
			RequiredIndicator,
			IgnoredIndicator,
			IndexCount
		}

		/// <summary>
		/// Slot positions within each attribute entry; IndexCount is the entry length.
		/// </summary>
		private enum TextAttributeIndex
		{
			/// <summary>
			/// Slot 0, which AddColumnDelineator reads directly as sArray[0].
			/// </summary>
			CharacterType,
			Character,
			CharacterPosition,
			ColumnStartPosition,
			ColumnIndex,
			IdentifierIndex,
			IdentifierName,
			Datatype,
			RequiredIndicator,
			IgnoredIndicator,
			IndexCount
		}

		#endregion

	}
	#endregion
}
