namespace au.com.rendaro.simian
{
	// Reads Java, C, C++, C#, JavaScript and VB source: // and /* */ comments are skipped, and
	// '_', '#' and '@' are word chars, so that #include, #region and @public are one word each.
	internal sealed class ScannerTokenizer : TokenStreamFilter
	{
		public ScannerTokenizer(IValueWriter writer)
			: base(writer)
		{
		}

		public override int Tokenize(java.io.Reader reader)
		{
			SourceTokenizer tokenizer = new SourceTokenizer(reader);
			tokenizer.ParseNumbers();
			tokenizer.MarkWordChars(95, 95);
			tokenizer.MarkWordChars(35, 35);
			tokenizer.MarkWordChars(64, 64);
			tokenizer.SetEolIsSignificant(true);
			tokenizer.SetSlashSlashComments(true);
			tokenizer.SetSlashStarComments(true);
			tokenizer.ClearOrdinaryChar(46);
			tokenizer.ClearOrdinaryChar(47);
			return this.Tokenize(tokenizer);
		}
	}
}
