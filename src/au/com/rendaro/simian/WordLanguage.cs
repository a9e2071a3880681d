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
                tokenizer.ClearAllChars();
                tokenizer.MarkWordChars(97, 122);
                tokenizer.MarkWordChars(65, 90);
                tokenizer.MarkWordChars(48, 57);
                tokenizer.SetSlashStarComments(true);
                tokenizer.MarkWhitespaceChars(0, 32);
                tokenizer.MarkWhitespaceChars(33, 33);
                tokenizer.MarkWhitespaceChars(34, 34);
                tokenizer.MarkWhitespaceChars(39, 39);
                tokenizer.MarkWhitespaceChars(46, 46);
                tokenizer.MarkWhitespaceChars(58, 59);
                tokenizer.MarkWhitespaceChars(63, 63);
                tokenizer.MarkWhitespaceChars(44, 44);
                return base.Tokenize(tokenizer);
            }
        }
	}
}
