namespace au.com.rendaro.simian
{
	internal sealed class StringLiteralMasker : TokenSinkDecorator
	{
		private const char Mask = '"';

		public StringLiteralMasker(IValueWriter decorated)
			: base(decorated)
		{
		}

		public override void WriteQuoted(string text, char quote)
		{
			// Every double-quoted string becomes the one '"' char, so strings that differ still
			// match; single-quoted chars pass on.
			if (quote == '"')
			{
				base.WriteChar(Mask);
			}
			else
			{
				base.WriteQuoted(text, quote);
			}
		}
	}
}
