namespace au.com.rendaro.simian
{
	internal sealed partial class SourceTokenizer : java.lang.Object
	{
		private java.io.Reader reader;

		private byte[] charTypes;

		public double NumberValue;

		public string WordValue;

		private char[] buffer;

		private int peekChar;

		public int pending;

		private bool lowerCaseMode;

		private bool slashSlashComments;

		private bool eolIsSignificant;

		private bool slashStarComments;

		private int lineNumber;

		private bool pendingCarriageReturn;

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
			this.MarkWordChars(97, 122);
			this.MarkWordChars(65, 90);
			this.MarkWordChars(160, 255);
			this.MarkWhitespaceChars(0, 32);
			this.MarkCommentChar(47);
			this.MarkQuoteChar(34);
			this.MarkQuoteChar(39);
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

		public void ParseNumbers()
		{
			for (int ch = 48; ch <= 57; ch++)
			{
				charTypes[ch] |= CharTypeDigit;
			}
			charTypes[46] |= CharTypeDigit;
			charTypes[45] |= CharTypeDigit;
		}

		public void SetEolIsSignificant(bool value)
		{
			eolIsSignificant = value;
		}

		public void SetSlashSlashComments(bool value)
		{
			slashSlashComments = value;
		}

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
			if (ch == EolToken || ch == 13)
			{
				if (ch == 13)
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
	}
}
