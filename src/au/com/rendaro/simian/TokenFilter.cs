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
			lineStart = false;
			if (!ignoringLine)
			{
				base.WriteWord(word, type);
			}
		}

		public override void WriteNumber(double value)
		{
			lineStart = false;
			if (!ignoringLine)
			{
				base.WriteNumber(value);
			}
		}

		public override void WriteQuoted(string text, char quote)
		{
			lineStart = false;
			if (!ignoringLine)
			{
				base.WriteQuoted(text, quote);
			}
		}

		public override void WriteChar(char c)
		{
			lineStart = false;
			if (!ignoringLine)
			{
				base.WriteChar(c);
			}
		}

		public override void WriteEnd()
		{
			lineStart = true;
			ignoringLine = false;
			base.WriteEnd();
		}
	}
}
