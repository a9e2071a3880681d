namespace au.com.rendaro.simian
{
	using global::System.Runtime.CompilerServices;
	using global::java.lang;
	using global::java.lang.reflect;
	using global::java.io;
	using global::java.util;
	using global::IKVM.Attributes;
	using global::IKVM.Runtime;
	
	
	internal sealed class WordLanguage : TokenizerFactoryBase
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal WordLanguage()
		{
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override ILineCounter Create(IBlockHandler handler, Options options)
		{
			return new WordLanguage.WordLexer(this.CreateBase(handler, options));
		}

        internal sealed class WordLexer : TokenStreamFilter
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            public WordLexer(IValueWriter writer)
                : base(writer)
            {
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            [ThrowsAttribute(new string[] {
                "java.io.IOException"})]
            public override int Tokenize(Reader reader)
            {
                SourceTokenizer tokenizer = new SourceTokenizer(reader);
                // Starts from a cleared table, so only the ranges marked below get a role. Letters
                // outside a-z and A-Z, such as accented ones, are not word characters.
                tokenizer.ClearAllChars();
                tokenizer.MarkWordChars('a', 'z');
                tokenizer.MarkWordChars('A', 'Z');
                tokenizer.MarkWordChars('0', '9');
                tokenizer.SetSlashStarComments(true);
                // Codes 0 through 32 (control characters and the space) count as whitespace.
                tokenizer.MarkWhitespaceChars(0, 32);
                // With sentence punctuation as whitespace, "end." and "end" produce the same word;
                // other marks such as '-' or '(' are left unmarked.
                tokenizer.MarkWhitespaceChars('!', '!');
                tokenizer.MarkWhitespaceChars('"', '"');
                tokenizer.MarkWhitespaceChars('\'', '\'');
                tokenizer.MarkWhitespaceChars('.', '.');
                // The range ':' to ';' covers both the colon and the semicolon.
                tokenizer.MarkWhitespaceChars(':', ';');
                tokenizer.MarkWhitespaceChars('?', '?');
                tokenizer.MarkWhitespaceChars(',', ',');
                return base.Tokenize(tokenizer);
            }
        }
	}
}
