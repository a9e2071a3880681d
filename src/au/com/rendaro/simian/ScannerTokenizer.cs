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
			tokenizer.MarkWordChars('_', '_');
			tokenizer.MarkWordChars('#', '#');
			tokenizer.MarkWordChars('@', '@');
			tokenizer.SetEolIsSignificant(true);
			tokenizer.SetSlashSlashComments(true);
			tokenizer.SetSlashStarComments(true);
			// These clears must come after ParseNumbers, which would mark '.' again. Clearing '/'
			// drops its comment flag, so a lone '/' is returned as an ordinary char.
			tokenizer.ClearOrdinaryChar('.');
			tokenizer.ClearOrdinaryChar('/');
			return this.Tokenize(tokenizer);
		}
	}
}
