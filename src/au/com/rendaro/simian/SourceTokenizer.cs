/*
 * Splits a character stream into words, numbers, quoted text, single chars and line ends, guided
 * by a table of per-char flags. The setters edit that table or switch comment styles and must run
 * before reading starts. NextToken then pulls chars through ReadChar, which folds every line-end
 * form into EolToken and counts lines, and it hands each token's value back in the public
 * WordValue and NumberValue fields. One char of lookahead is kept in peekChar between calls.
 */
namespace au.com.rendaro.simian
{
	internal sealed partial class SourceTokenizer : java.lang.Object
	{
		private java.io.Reader reader;

		/// <summary>
		/// Bit flags for char codes below 256. Codes at or above 256 are treated as word chars by
		/// NextToken and ReadWord.
		/// </summary>
		private byte[] charTypes;

		public double NumberValue;

		public string WordValue;

		private char[] buffer;

		/// <summary>
		/// Holds the one char read past the last token, or NeedChar when the next call must read a
		/// fresh char.
		/// </summary>
		private int peekChar;

		public int pending;

		private bool lowerCaseMode;

		private bool slashSlashComments;

		private bool eolIsSignificant;

		private bool slashStarComments;

		private int lineNumber;

		/// <summary>
		/// Set after a '\r', so a '\n' right after it is swallowed and \r\n counts as a single line
		/// end.
		/// </summary>
		private bool pendingCarriageReturn;

		private bool insideSlashStarComment;

		private const int NeedChar = 2147483647;

		private const int SkipLineFeed = 2147483646;

		private const byte CharTypeWhitespace = 1;

		private const byte CharTypeDigit = 2;

		private const byte CharTypeAlpha = 4;

		private const byte CharTypeQuote = 8;

		private const byte CharTypeComment = 16;

		public const int EofToken = -1;

		public const int EolToken = 10;

		public const int NumberToken = -2;

		public const int WordToken = -3;

		private const int NothingToken = -4;

		public SourceTokenizer(java.io.Reader reader)
		{
			buffer = new char[20];
			peekChar = NeedChar;
			lineNumber = 1;
			charTypes = new byte[256];
			pending = NothingToken;
			if (reader == null)
			{
				throw new java.lang.NullPointerException();
			}
			this.reader = reader;
			// Default table: ASCII letters and codes 160-255 are word chars, codes 0-32 are
			// whitespace, '/' starts a line comment, both quote chars delimit text, and digits,
			// '.' and '-' can start numbers.
			this.MarkWordChars('a', 'z');
			this.MarkWordChars('A', 'Z');
			this.MarkWordChars(160, 255);
			this.MarkWhitespaceChars(0, 32);
			this.MarkCommentChar('/');
			this.MarkQuoteChar('"');
			this.MarkQuoteChar('\'');
			this.ParseNumbers();
		}

		public void SetLowerCaseMode(bool value)
		{
			lowerCaseMode = value;
		}

		public int GetLineNumber()
		{
			return lineNumber;
		}

		/// <summary>
		/// ORs in the digit flag, so calling this again changes nothing. Because '.' and '-' get
		/// the flag too, they also continue a word in ReadWord: with this table "x-1" is one word.
		/// </summary>
		public void ParseNumbers()
		{
			for (int ch = '0'; ch <= '9'; ch++)
			{
				charTypes[ch] |= CharTypeDigit;
			}
			charTypes['.'] |= CharTypeDigit;
			charTypes['-'] |= CharTypeDigit;
		}

		public void SetEolIsSignificant(bool value)
		{
			eolIsSignificant = value;
		}

		public void SetSlashSlashComments(bool value)
		{
			slashSlashComments = value;
		}

		/// <summary>
		/// Clamps the range to the table and overwrites every flag in it, whereas MarkWordChars
		/// adds to the existing flags.
		/// </summary>
		public void MarkWhitespaceChars(int low, int high)
		{
			if (low < 0)
			{
				low = 0;
			}
			if (high >= charTypes.Length)
			{
				high = charTypes.Length - 1;
			}
			while (low <= high)
			{
				charTypes[low++] = CharTypeWhitespace;
			}
		}

		public void SetSlashStarComments(bool value)
		{
			slashStarComments = value;
		}

		public void ClearOrdinaryChar(int ch)
		{
			if (ch >= 0 && ch < charTypes.Length)
			{
				charTypes[ch] = 0;
			}
		}

		public void MarkWordChars(int low, int high)
		{
			if (low < 0)
			{
				low = 0;
			}
			if (high >= charTypes.Length)
			{
				high = charTypes.Length - 1;
			}
			while (low <= high)
			{
				charTypes[low++] |= CharTypeAlpha;
			}
		}

		public void MarkCommentChar(int ch)
		{
			if (ch >= 0 && ch < charTypes.Length)
			{
				charTypes[ch] = CharTypeComment;
			}
		}

		public void MarkQuoteChar(int ch)
		{
			if (ch >= 0 && ch < charTypes.Length)
			{
				charTypes[ch] = CharTypeQuote;
			}
		}

		/// <summary>
		/// Reader.read gives -1 at end of stream, which equals EofToken. The \n, \r and \r\n forms
		/// each become one EolToken with one line count: "a\r\nb" yields a, EolToken, b and bumps
		/// the count once.
		/// </summary>
		private int ReadChar()
		{
			int ch = reader.read();
			if (pendingCarriageReturn)
			{
				if (ch == EolToken)
				{
					ch = reader.read();
				}
				pendingCarriageReturn = false;
			}
			if (ch == EolToken || ch == '\r')
			{
				if (ch == '\r')
				{
					pendingCarriageReturn = true;
				}
				lineNumber++;
				return EolToken;
			}
			return ch;
		}

		public void ClearAllChars()
		{
			int index = charTypes.Length;
			while (--index >= 0)
			{
				charTypes[index] = 0;
			}
		}

		public void ClearOrdinaryChars(int low, int high)
		{
			if (low < 0)
			{
				low = 0;
			}
			if (high >= charTypes.Length)
			{
				high = charTypes.Length - 1;
			}
			while (low <= high)
			{
				charTypes[low++] = 0;
			}
		}

		// Reads the next token, returns its type and leaves it in pending: EofToken, EolToken,
		// WordToken (WordValue), NumberToken (NumberValue), a quote char (the text between the
		// quotes in WordValue), or any other char as its own code. Every line end is an EolToken,
		// inside a /* */ comment too, so that lines keep the numbers they have in the file.
		public int NextToken()
		{
			int c = peekChar == NeedChar ? this.ReadChar() : peekChar;
			peekChar = NeedChar;
			while (true)
			{
				if (insideSlashStarComment)
				{
					int previous = 0;
					while (c != EolToken && c != EofToken && !(previous == '*' && c == '/'))
					{
						previous = c;
						c = this.ReadChar();
					}
					if (c == EolToken || c == EofToken)
					{
						return pending = c;
					}
					insideSlashStarComment = false;
					c = this.ReadChar();
					continue;
				}
				if (c == EolToken || c == EofToken)
				{
					return pending = c;
				}
				int type = c < charTypes.Length ? charTypes[c] : CharTypeAlpha;
				if ((type & CharTypeWhitespace) != 0)
				{
					c = this.ReadChar();
				}
				else if ((type & CharTypeDigit) != 0)
				{
					return pending = this.ReadNumber(c);
				}
				else if ((type & CharTypeAlpha) != 0)
				{
					return pending = this.ReadWord(c);
				}
				else if ((type & CharTypeQuote) != 0)
				{
					return pending = this.ReadQuoted(c);
				}
				else if (c == '/' && (slashSlashComments || slashStarComments))
				{
					int next = this.ReadChar();
					if (next == '*' && slashStarComments)
					{
						insideSlashStarComment = true;
						c = this.ReadChar();
					}
					else if ((next == '/' && slashSlashComments) || (type & CharTypeComment) != 0)
					{
						// While '/' still carries the comment flag, a '/' followed by anything
						// other than '*' skips the rest of the line even when // comments are off.
						c = this.SkipLine(next);
					}
					else
					{
						// Not a comment: the char after '/' is kept for the next call and '/' is
						// returned alone.
						peekChar = next;
						return pending = c;
					}
				}
				else if ((type & CharTypeComment) != 0)
				{
					c = this.SkipLine(this.ReadChar());
				}
				else
				{
					return pending = c;
				}
			}
		}

		// Skips to the line end or the end of the file, and returns it.
		private int SkipLine(int c)
		{
			while (c != EolToken && c != EofToken)
			{
				c = this.ReadChar();
			}
			return c;
		}

		private static bool IsDigit(int c)
		{
			return c >= '0' && c <= '9';
		}

		// A run of digits with an optional leading '-' and one '.'; a '-' or '.' with no digit
		// after it is an ordinary char.
		private int ReadNumber(int c)
		{
			// A sign or dot needs a digit right after it; otherwise it is returned as a plain char
			// and the char after it is kept. So "-x" gives '-' then x, and "-.5" gives '-' first.
			bool negative = c == '-';
			bool seenDot = c == '.';
			if (negative || seenDot)
			{
				int next = this.ReadChar();
				if (!IsDigit(next))
				{
					peekChar = next;
					return c;
				}
				c = next;
			}
			// Digits build an integer, and scale grows by ten for each digit after the dot: "12.5"
			// gives value 125 and scale 10, so 12.5. A second dot ends the number, so with the
			// default table "1.2.3" reads as 1.2 and then 0.3.
			double value = 0;
			double scale = 1;
			while (true)
			{
				if (IsDigit(c))
				{
					value = value * 10 + (c - '0');
					if (seenDot)
					{
						scale *= 10;
					}
				}
				else if (c == '.' && !seenDot)
				{
					seenDot = true;
				}
				else
				{
					break;
				}
				c = this.ReadChar();
			}
			peekChar = c;
			NumberValue = (negative ? -value : value) / scale;
			return NumberToken;
		}

		// A word char, then word and digit chars; chars above 255 are word chars.
		private int ReadWord(int c)
		{
			int length = 0;
			do
			{
				length = this.Append(length, c);
				c = this.ReadChar();
			}
			while (c >= 0 && (c >= charTypes.Length || (charTypes[c] & (CharTypeAlpha | CharTypeDigit)) != 0));
			peekChar = c;
			WordValue = new string(buffer, 0, length);
			if (lowerCaseMode)
			{
				WordValue = java.lang.String.instancehelper_toLowerCase(WordValue);
			}
			return WordToken;
		}

		// The text up to the same quote char or the line end; a backslash takes the next char in.
		private int ReadQuoted(int quote)
		{
			int length = 0;
			int c = this.ReadChar();
			while (c != quote && c != EolToken && c != EofToken)
			{
				if (c == '\\')
				{
					c = this.ReadChar();
					if (c == EolToken || c == EofToken)
					{
						break;
					}
				}
				length = this.Append(length, c);
				c = this.ReadChar();
			}
			// A closing quote is consumed. Unclosed text leaves its line end or EOF pushed back,
			// so NextToken still returns it next.
			if (c != quote)
			{
				peekChar = c;
			}
			WordValue = new string(buffer, 0, length);
			return quote;
		}

		private int Append(int length, int c)
		{
			// Doubles the buffer when it is full, so a 50-char word grows it from 20 to 40 to 80.
			if (length == buffer.Length)
			{
				System.Array.Resize(ref buffer, buffer.Length * 2);
			}
			buffer[length] = (char) c;
			return length + 1;
		}
	}
}
