namespace au.com.rendaro.simian
{
	// Drops every token of a line whose first token is one of the ignored words.
	internal sealed class TokenFilter : TokenSinkDecorator
	{
		private java.util.Set ignoredWords;

		private bool lineStart = true;

		private bool ignoringLine;

		public TokenFilter(IValueWriter writer, java.util.Set ignoredWords)
			: base(writer)
		{
			Preconditions.RequireNotNull(ignoredWords, "ignoredWords");
			this.ignoredWords = ignoredWords;
		}

		public override void WriteWord(string word, int type)
		{
			if (lineStart && ignoredWords.contains(word))
			{
				ignoringLine = true;
			}
			if (this.Passes())
			{
				base.WriteWord(word, type);
			}
		}

		public override void WriteNumber(double value)
		{
			if (this.Passes())
			{
				base.WriteNumber(value);
			}
		}

		public override void WriteQuoted(string text, char quote)
		{
			if (this.Passes())
			{
				base.WriteQuoted(text, quote);
			}
		}

		public override void WriteChar(char c)
		{
			if (this.Passes())
			{
				base.WriteChar(c);
			}
		}

		// Whether a token of this line passes; no token after the first starts the line.
		private bool Passes()
		{
			lineStart = false;
			return !ignoringLine;
		}

		public override void WriteEnd()
		{
			lineStart = true;
			ignoringLine = false;
			base.WriteEnd();
		}
	}
}
