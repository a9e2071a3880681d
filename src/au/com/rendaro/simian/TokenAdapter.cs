namespace au.com.rendaro.simian
{
	// The inner end of every token chain: joins the tokens of each line into its text and hands
	// the line to the block handler. A line with no token is not significant.
	internal sealed class TokenAdapter : java.lang.Object, IValueWriter
	{
		private IBlockHandler handler;

		private System.Text.StringBuilder text = new System.Text.StringBuilder();

		private int lineNumber;

		private bool afterWord;

		public TokenAdapter(IBlockHandler handler)
		{
			Preconditions.RequireNotNull(handler, "handler");
			this.handler = handler;
		}

		// Lines joined while a delimiter is open keep the number of the first.
		public void WriteLineNumber(int lineNumber)
		{
			if (text.Length == 0)
			{
				this.lineNumber = lineNumber;
			}
		}

		public void WriteNumber(double value)
		{
			this.AppendWord(value.ToString(System.Globalization.CultureInfo.InvariantCulture));
		}

		public void WriteWord(string word, int kind)
		{
			Preconditions.RequireNotNull(word, "word");
			this.AppendWord(word);
		}

		public void WriteQuoted(string text, char quote)
		{
			Preconditions.RequireNotNull(text, "text");
			this.text.Append(quote).Append(text).Append(quote);
			afterWord = false;
		}

		public void WriteChar(char c)
		{
			text.Append(c);
			afterWord = false;
		}

		public void WriteEnd()
		{
			if (text.Length > 0)
			{
				handler.OnLine(lineNumber, new LineRange(text.ToString()));
				text.Clear();
			}
			afterWord = false;
		}

		// Words and numbers that follow one another are kept apart by a space.
		private void AppendWord(string word)
		{
			if (afterWord)
			{
				text.Append(' ');
			}
			text.Append(word);
			afterWord = true;
		}
	}
}
