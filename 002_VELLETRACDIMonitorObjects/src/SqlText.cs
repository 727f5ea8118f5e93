/*
 * Rewrites an Access-style SQL statement for SQL Server: PrepText flattens tabs and line breaks,
 * then ParseText scans word by word and, at each recognised keyword, recurses on the rest of the
 * text. Each recursion level stores the text up to the next keyword in a section field and
 * prepends the keyword plus its converted section to sqlStatementModified, so the statement is
 * rebuilt from the last clause back to the first. VALUES, SET, WHERE and HAVING sections pass
 * through ConvertDateToTSql, which turns #date# literals into quoted strings, and then
 * ConvertBooleanToTSql, which turns bare True/False into 1/0. GetBoundedText is shared by all the
 * scanners to copy quoted literals as single pieces.
 */
using System;

namespace VELLETRA.CDIMonitorObjects 
{
	/// <summary>
	/// Parses Access sql statements so that they are acceptable by SQL server
	/// </summary>
	public class SqlText
	{
		#region Class Data Elements

		/// <summary>
		/// The statement as given; only the constructors and the setter write it, and parsing
		/// leaves it unchanged.
		/// </summary>
		private string	sqlStatement = "";
		/// <summary>
		/// Built back to front by ParseText: each keyword level prepends its keyword, boundary
		/// character and section, so it must start empty before a parse.
		/// </summary>
		private string	sqlStatementModified = "";
		/// <summary>
		/// Section fields hold the raw, unconverted text that followed a keyword up to the next
		/// keyword; a field is written only when one of its keywords appears (INSERT and UPDATE
		/// clear sqlActionText), so a later parse on the same instance can leave values from an
		/// earlier one.
		/// </summary>
		private string	sqlActionText = "";
		private string	sqlDataSourceText = "";
		private string	sqlDataText = "";
		private string	sqlCriteriaText = "";
		private string	sqlGroupingText = "";
		private string	sqlSearchText = "";
		private string	sqlModifyText = "";
		private string	sqlBuildText = "";
		private string	sqlMiscText = "";

		#endregion
		#region class properties

		public string SqlStatement
		{
			get{ return sqlStatement; }
			set{ sqlStatement = value; }
		}

		public string SqlStatementModified
		{
			get{ return sqlStatementModified; }

		}
		public string SqlActionText
		{
			get{ return sqlActionText; }
		}
		public string SqlDataSourceText
		{
			get{ return sqlDataSourceText; }
		}
		public string SqlDataText
		{
			get{ return sqlDataText; }
		}
		public string SqlCriteriaText
		{
			get{ return sqlCriteriaText; }
		}
		public string SqlGroupingText
		{
			get{ return sqlGroupingText; }
		}
		public string SqlSeachText
		{
			get{ return sqlSearchText; }
		}
		public string SqlModifyText
		{
			get{ return sqlModifyText; }
		}
		public string SqlBuildText
		{
			get{ return sqlBuildText; }
		}
		public string SqlMiscText
		{
			get{ return sqlMiscText; }
		}

		#endregion
		#region Class Constuctor
		/// <summary>
		/// Parses immediately only when sql has non-whitespace content; otherwise it just stores
		/// the text and SqlStatementModified stays empty.
		/// </summary>
		public SqlText(string sql)
		{
			sqlStatement = sql;
			if(sql.Trim() != "")
			{
				sql = PrepText(sql);
				ParseText(sql);
			}

		}

		public SqlText()
		{
			sqlStatement = "";
		}

		#endregion
		#region Class Methods

		/// <summary>
		/// Clears sqlStatementModified before parsing because ParseText only prepends to it;
		/// ParseText's own return value, the text before the first keyword, is dropped, so input
		/// with no recognised keyword yields an empty string.
		/// </summary>
		public string AccessSQLToTSql(string sql)
		{
			if(sql == null | sql == "")
			{
				return "";
			}
			sqlStatementModified = "";
			sql = PrepText(sql);
			ParseText(sql);
			return SqlStatementModified;



		}

		/// <summary>
		/// Copies the text one character at a time, turning each tab and line feed into a space and
		/// dropping carriage returns, so a CR LF pair becomes one space; both callers skip empty
		/// input, which would make Substring throw here.
		/// </summary>
		private string PrepText(string sqlText)
		{
			string localSqlText = "";
			string currentCharecter = "";
			int iCounter = 0;
			sqlText.Trim();

			try
			{
				do
				{
					currentCharecter = sqlText.Substring(iCounter, 1);
					switch(currentCharecter)
					{
						case "\t":
							localSqlText += " ";
							break;
						case "\r":
							break;
						case "\n":
							localSqlText += " ";
							break;
						default:
							localSqlText += currentCharecter;
							break;
					}
					iCounter ++;
				}while(iCounter < sqlText.Length);
			}
			catch (System.Exception err)
			{
				throw new System.Exception("Error occured while prepping sql text: " + err.Message);
			}
			return localSqlText;

		}
		/// <summary>
		/// Scans sqlText while building a word in work; a space or a parenthesis ends a word, and
		/// so do tabs and line feeds once mapped to spaces, while a carriage return maps to an
		/// empty currentCharecter and is appended as nothing. A recognised keyword hands the
		/// remainder to a recursive call and stops this level; other words go into parsedText,
		/// which is returned.
		/// </summary>
		private string ParseText(string sqlText)
		{

			int iCounter = 0;
			string currentCharecter = "";
			string tempCharecter = "";
			string parsedText = "";
			string work = "";
			string temp_value = "";
			bool stopRecursing = false;


			try
			{
				if(sqlText == "")
					return parsedText;
				do
				{
					currentCharecter = sqlText.Substring(iCounter,1);
					switch(currentCharecter)
					{
						case "\t":
							currentCharecter = " ";
							tempCharecter = "";
							break;
						case "\r":
							currentCharecter = "";
							tempCharecter = " ";
							break;
						case "\n":
							currentCharecter = " ";
							tempCharecter = "";
							break;
						case " ":
							tempCharecter = "";
							break;
						case "(":
							tempCharecter = "";
							break;
						case ")":
							tempCharecter = "";
							break;
						default:
							tempCharecter = currentCharecter;
							break;
					}

					switch(tempCharecter)
					{
						// The literal up to the closing quote is copied as one piece, together
						// with any pending word, so keywords and spaces inside it are not parsed.
						// Example: at index 0 of "'a b' x" the bounded text is "a b", iCounter
						// becomes 4 (the closing quote) and the loop's increment moves it to 5. An
						// unclosed quote is kept as an ordinary character.
						case "'":
							{
								// get text from within quotes
								temp_value = GetBoundedText(sqlText.Substring(iCounter+1), currentCharecter);
								if(temp_value != null)
								{
									parsedText += work + currentCharecter + temp_value + currentCharecter;
									iCounter += temp_value.Length + 1;    // also skip ending quote;
									work = "";
								}
								else
								{
									work += currentCharecter;
								}
								temp_value = "";
								break;
							}
						case "":
							{
								// a new word was encountered 
								// this is a procedure to handle formating of text

								// first handle multiple spaces
								if(parsedText.IndexOf("  ") > 0)
								{
									parsedText = parsedText.TrimEnd(' ');
									parsedText = parsedText + " ";
								}


								// The keyword match ignores case and surrounding spaces. Trace for
								// "SELECT a FROM t": the FROM level gets "t" back, stores it as
								// sqlDataSourceText and sets the result to "FROM t"; the SELECT
								// level gets "a " back as sqlActionText and prepends "SELECT a ",
								// giving "SELECT a FROM t".
								switch(work.ToUpper().Trim())
								{
									case "CREATE":
										// ++iCounter skips the boundary character, which is
										// already written out after the keyword, so the recursive
										// call starts at the next word.
										temp_value = ParseText(sqlText.Substring(++iCounter));
										sqlBuildText = temp_value;
										sqlStatementModified = work + currentCharecter + temp_value + sqlStatementModified;
										stopRecursing = true;
										break;
									case "INSERT":
										temp_value = ParseText(sqlText.Substring(++iCounter));
										sqlActionText ="";
										sqlStatementModified = work + currentCharecter + temp_value + sqlStatementModified;
										stopRecursing = true;
										break;
									case "VALUES":
										temp_value = ParseText(sqlText.Substring(++iCounter));
										sqlDataText = temp_value;
										// Only the statement copy is converted; sqlDataText keeps
										// the original wording. Dates are handled before booleans.
										temp_value = ConvertDateToTSql(temp_value);
										temp_value = ConvertBooleanToTSql(temp_value);
										sqlStatementModified = work + currentCharecter + temp_value + sqlStatementModified;
										stopRecursing = true;
										break;
									case "UPDATE":
										temp_value = ParseText(sqlText.Substring(++iCounter));
										sqlActionText ="";
										sqlDataSourceText = temp_value;
										sqlStatementModified = work + currentCharecter + temp_value + sqlStatementModified;
										stopRecursing = true;
										break;
									case "SET":
										temp_value = ParseText(sqlText.Substring(++iCounter));
										sqlDataText = temp_value;
										temp_value = ConvertDateToTSql(temp_value);
										temp_value = ConvertBooleanToTSql(temp_value);
										sqlStatementModified = work + currentCharecter + temp_value + sqlStatementModified;
										stopRecursing = true;
										break;
									case "DELETE":
										temp_value = ParseText(sqlText.Substring(++iCounter));
										sqlModifyText = temp_value;
										sqlStatementModified = work + currentCharecter + temp_value + sqlStatementModified;
										stopRecursing = true;
										break;
									case "SELECT":
										temp_value = ParseText(sqlText.Substring(++iCounter));
										sqlActionText = temp_value;
										sqlStatementModified = work + currentCharecter + temp_value + sqlStatementModified;
										stopRecursing = true;
										break;
									case "FROM":
										temp_value = ParseText(sqlText.Substring(++iCounter));
										sqlDataSourceText = temp_value;
										sqlStatementModified = work + currentCharecter + temp_value + sqlStatementModified;
										stopRecursing = true;
										break;
									case "WHERE":
										temp_value = ParseText(sqlText.Substring(++iCounter));
										sqlCriteriaText = temp_value;
										temp_value = ConvertDateToTSql(temp_value);
										temp_value = ConvertBooleanToTSql(temp_value);
										sqlStatementModified = work + currentCharecter + temp_value + sqlStatementModified;
										stopRecursing = true;
										break;
									case "HAVING":
										temp_value = ParseText(sqlText.Substring(++iCounter));
										sqlSearchText = temp_value;
										temp_value = ConvertDateToTSql(temp_value);
										temp_value = ConvertBooleanToTSql(temp_value);
										sqlStatementModified = work + currentCharecter + temp_value + sqlStatementModified;
										stopRecursing = true;
										break;
									// ORDER shares sqlGroupingText with GROUP, and a later
									// clause's level assigns its field before the outer level
									// does, so for "GROUP BY a ORDER BY b" the field ends as "BY a
									// ".
									case "GROUP":
										temp_value = ParseText(sqlText.Substring(++iCounter));
										sqlGroupingText = temp_value;
										sqlStatementModified = work + currentCharecter + temp_value + sqlStatementModified;
										stopRecursing = true;
										break;
									case "ORDER":
										temp_value = ParseText(sqlText.Substring(++iCounter));
										sqlGroupingText = temp_value;
										sqlStatementModified = work + currentCharecter + temp_value + sqlStatementModified;
										stopRecursing = true;
										break;
									case "UNION":
										temp_value = ParseText(sqlText.Substring(++iCounter));
										sqlActionText = temp_value;
										sqlStatementModified = work + currentCharecter + temp_value + sqlStatementModified;
										stopRecursing = true;
										break;
									case "ALTER":
										temp_value = ParseText(sqlText.Substring(++iCounter));
										sqlModifyText = temp_value;
										sqlStatementModified = work + currentCharecter + temp_value + sqlStatementModified;
										stopRecursing = true;
										break;
									case "BACKUP":
										temp_value = ParseText(sqlText.Substring(++iCounter));
										sqlMiscText = temp_value;
										sqlStatementModified = work + currentCharecter + temp_value + sqlStatementModified;
										stopRecursing = true;
										break;
									case "CHECKPOINT":
										temp_value = ParseText(sqlText.Substring(++iCounter));
										sqlMiscText = temp_value;
										sqlStatementModified = work + currentCharecter + temp_value + sqlStatementModified;
										stopRecursing = true;
										break;
									case "COMMIT":
										temp_value = ParseText(sqlText.Substring(++iCounter));
										sqlMiscText = temp_value;
										sqlStatementModified = work + currentCharecter + temp_value + sqlStatementModified;
										stopRecursing = true;
										break;
									case "DBCC":
										temp_value = ParseText(sqlText.Substring(++iCounter));
										sqlMiscText = temp_value;
										sqlStatementModified = work + currentCharecter + temp_value + sqlStatementModified;
										stopRecursing = true;
										break;
									case "DROP":
										temp_value = ParseText(sqlText.Substring(++iCounter));
										sqlModifyText = temp_value;
										sqlStatementModified = work + currentCharecter + temp_value + sqlStatementModified;
										stopRecursing = true;
										break;
									case "DUMP":
										temp_value = ParseText(sqlText.Substring(++iCounter));
										sqlMiscText = temp_value;
										sqlStatementModified = work + currentCharecter + temp_value + sqlStatementModified;
										stopRecursing = true;
										break;
									case "EXECUTE":
										temp_value = ParseText(sqlText.Substring(++iCounter));
										sqlMiscText = temp_value;
										sqlStatementModified = work + currentCharecter + temp_value + sqlStatementModified;
										stopRecursing = true;
										break;
									case "GRANT":
										temp_value = ParseText(sqlText.Substring(++iCounter));
										sqlMiscText = temp_value;
										sqlStatementModified = work + currentCharecter + temp_value + sqlStatementModified;
										stopRecursing = true;
										break;
									case "IF":
										temp_value = ParseText(sqlText.Substring(++iCounter));
										sqlMiscText = temp_value;
										sqlStatementModified = work + currentCharecter + temp_value + sqlStatementModified;
										stopRecursing = true;
										break;
									case "LOAD":
										temp_value = ParseText(sqlText.Substring(++iCounter));
										sqlMiscText = temp_value;
										sqlStatementModified = work + currentCharecter + temp_value + sqlStatementModified;
										stopRecursing = true;
										break;
									case "RAISERROR":
										temp_value = ParseText(sqlText.Substring(++iCounter));
										sqlMiscText = temp_value;
										sqlStatementModified = work + currentCharecter + temp_value + sqlStatementModified;
										stopRecursing = true;
										break;
									case "RESTORE":
										temp_value = ParseText(sqlText.Substring(++iCounter));
										sqlMiscText = temp_value;
										sqlStatementModified = work + currentCharecter + temp_value + sqlStatementModified;
										stopRecursing = true;
										break;
									case "REVOKE":
										temp_value = ParseText(sqlText.Substring(++iCounter));
										sqlMiscText = temp_value;
										sqlStatementModified = work + currentCharecter + temp_value + sqlStatementModified;
										stopRecursing = true;
										break;
									case "ROLLBACK":
										temp_value = ParseText(sqlText.Substring(++iCounter));
										sqlMiscText = temp_value;
										sqlStatementModified = work + currentCharecter + temp_value + sqlStatementModified;
										stopRecursing = true;
										break;
									case "SAVE":
										temp_value = ParseText(sqlText.Substring(++iCounter));
										sqlMiscText = temp_value;
										sqlStatementModified = work + currentCharecter + temp_value + sqlStatementModified;
										stopRecursing = true;
										break;
									case "USE":
										temp_value = ParseText(sqlText.Substring(++iCounter));
										sqlMiscText = temp_value;
										sqlStatementModified = work + currentCharecter + temp_value + sqlStatementModified;
										stopRecursing = true;
										break;
									default:
										// A word that is not a keyword goes to parsedText with the
										// character that ended it, which may be a space or a
										// parenthesis.
										parsedText = parsedText + work + currentCharecter;  // add work and it's trailing space
										work = "";
										break;
								}
								work = "";
								break;

							}

						default:
							// not a break
							work += currentCharecter;
							break;
					}


					iCounter ++;
				}while(!(iCounter >= sqlText.Length | stopRecursing));

				
				// A final word with no boundary after it is flushed here, so a keyword in that
				// position is kept as plain text.
				parsedText += work;
    
			}
			catch (System.Exception err)
			{
				throw new System.Exception("Error occured while parsing sql text: " + err.Message); 
			}
			return parsedText;
		}
		/// <summary>
		/// Splits on spaces, commas and parentheses and replaces a token that is exactly True or
		/// False, in any case, with 1 or 0. Quoted and #-bounded literals are copied whole, so
		/// their contents are never converted. Example: "Active = True, Name = 'True'" becomes
		/// "Active = 1, Name = 'True'".
		/// </summary>
		private string ConvertBooleanToTSql(string inText)
		{
			int iCounter = 0;
			string work = "";
			string temp_value = "";
			string currentCharecter = "";
			string tempCharecter = "";
			string temp_text = "";
			bool stopRecursing = false;




			try
			{
				do
				{
					// The loop runs one step past the end, because its condition is iCounter >
					// Length, and uses an empty character here. That empty character acts as a
					// final boundary so the last token is converted too; an empty input just
					// returns empty.
					if(iCounter == inText.Length)
					{
						tempCharecter = "";
						currentCharecter = "";
					}
					else
					{
						currentCharecter = inText.Substring(iCounter,1);
						switch(currentCharecter)
						{
							case ",":
								tempCharecter = "";
								break;
							case " ":
								tempCharecter = "";
								break;
							case "(":
								tempCharecter = "";
								break;
							case ")":
								tempCharecter = "";
								break;
							default:
								tempCharecter = currentCharecter;
								break;
						}
					}
					switch(tempCharecter)
					{
						// An '=' flushes the pending token unconverted and is appended right after
						// it, so "x=True" keeps x and reads True as the next token, giving "x=1".
						case "=":
							{
								// set work to temp_text
								work = work + temp_text + currentCharecter;
								temp_text = "";
								break;
							}
						case "'":
							{
								// get text from within quotes
								work += temp_text;
								temp_value = GetBoundedText(inText.Substring(iCounter+1), currentCharecter);
								if(temp_value != null)
								{
									work = work + currentCharecter + temp_value + currentCharecter;
									iCounter += temp_value.Length + 1;    // also skip ending quote;
								}
								else
								{
									work += currentCharecter;
								}
								temp_value = "";
								temp_text = "";
								break;
							}
						case "#":
							{
								// get text from within pound signs
								work += temp_text;
								temp_value = GetBoundedText(inText.Substring(iCounter+1), currentCharecter);
								if(temp_value != null)
								{
									work = work + currentCharecter + temp_value + currentCharecter;
									iCounter += temp_value.Length + 1;    // also skip ending pound sign;
								}
								else
								{
									work += currentCharecter;
								}
								temp_value = "";
								temp_text = "";
								break;
							}
						case "":
						{
							switch(temp_text.ToUpper().Trim())
							{
								case "TRUE":
									temp_text = "1";
									break;
								case "FALSE":
									temp_text = "0";
									break;
							}
							work = work + temp_text + currentCharecter;
							temp_text = "";
							break;

						}

						default:
							// not a break
							temp_text += currentCharecter;
							break;
					}


					iCounter ++;
				}while(!(iCounter > inText.Length | stopRecursing));

				
				work += temp_text;
    
			}
			catch (System.Exception err)
			{
				throw new System.Exception("Error occured while parsing sql text: " + err.Message); 
			}
			return work;
		}
		/// <summary>
		/// Copies inText character by character, leaving quoted literals as they are and turning a
		/// #...# literal whose contents Convert.ToDateTime accepts under the current culture into
		/// the same text in single quotes; null or empty input returns empty.
		/// </summary>
		private string ConvertDateToTSql(string inText)
		{
			string outText = "";      // stores formatted sql text
			int iCounter = 0;
			string temp_value = "";


			string _currentCharacter = "";
			bool stopRecursing = false;
			bool recursing = true;

			if(inText == null | inText == "")
			{
				recursing = false;
			}
			try
			{
				while(recursing)
				{
					_currentCharacter = inText.Substring(iCounter,1);
					switch(_currentCharacter)
					{
						case "'":
						{
							// get to ending quote.
							temp_value = GetBoundedText(inText.Substring(iCounter+1), _currentCharacter);
							if(temp_value != null)
							{
								outText = outText + _currentCharacter + temp_value + _currentCharacter;
								iCounter += temp_value.Length + 1;    // also skip ending quote;
							}
							else
							{
								outText += _currentCharacter;
							}
							temp_value = "";
							break;
						}
						case "#":
						{
							// check to see if this might be a date
							temp_value = GetBoundedText(inText.Substring(iCounter+1), "#");
							if(temp_value != null)
							{
								// check to see if date is a date
								try
								{
									System.Convert.ToDateTime(temp_value);
									// yup it's a date
									outText = outText + "'" + temp_value + "'";
									// Every branch writes exactly as many characters as it
									// consumes, since '#' swaps one-for-one with a quote, so
									// outText's length minus one is the index of the closing '#'
									// and the increment below moves past it.
									iCounter = outText.Length - 1;
									break;
								}
								catch 
								{
									//  not a date
									outText += _currentCharacter;
									break;
								}
							}
							else
							{
								outText += _currentCharacter;
							}
							 
							temp_value = "";
							break;
						}
						default:
						{
							outText += _currentCharacter;
							break;

						}
					}
					iCounter ++;
					if(iCounter >= inText.Length | stopRecursing)
						break;

				}
			}
			catch (System.Exception err)
			{
				throw new System.Exception("Error occured while evaluating sql text for date formats: " + err.Message); 
			}
			return outText;
		}
		/// <summary>
		/// Returns the characters of inText before the first boundingCharacter, or null when none
		/// occurs; this includes an empty inText, where c stays empty. The bound itself is not
		/// included, which is why callers advance by the length plus one. Example: "ab' c" with a
		/// quote gives "ab".
		/// </summary>
		private string GetBoundedText(string inText, string boundingCharacter)
		{
			string c = "";
			string outText = "";
			int counter = 0;

			try
			{
				for(counter=0;counter < inText.Length; counter ++)
				{
					c = inText.Substring(counter,1);
					if(c == boundingCharacter)
					{
						break;
					}
					else
					{
						outText += c;
					}
				}
				if(c != boundingCharacter)
				{
					outText = null;
				}
			}
			catch(System.Exception err)
			{
				throw new System.Exception("Error occured while evaluating quoted text: " + err.Message); 
			}

			return outText;
		}
		#endregion
	}
	
}
