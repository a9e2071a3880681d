/*
 * Builds the standard checker: a TokenReader tokenizes the file and feeds the option-driven writer
 * chain, whose lines end up at a handler that drops lines starting with '*'.
 */
namespace au.com.rendaro.simian
{
	internal sealed class StandardTokenizerFactory : TokenizerFactoryBase
	{
		internal sealed class TokenReader : TokenStreamFilter
		{
			public TokenReader(IValueWriter decorated)
				: base(decorated)
			{
			}

			public override int Tokenize(java.io.Reader reader)
			{
				SourceTokenizer tokenizer = new SourceTokenizer(reader);
				tokenizer.ParseNumbers();
				tokenizer.SetEolIsSignificant(false);
				tokenizer.SetSlashSlashComments(false);
				// Here '.' is whitespace, so "a.b" gives two words. "1.5" still reads as one
				// number, because ReadNumber tests for '.' directly.
				tokenizer.MarkWhitespaceChars('.', '.');
				tokenizer.SetSlashStarComments(true);
				tokenizer.ClearOrdinaryChar('/');
				return this.Tokenize(tokenizer);
			}
		}

		internal sealed class StarLineFilter : LineFilter
		{
			public StarLineFilter(IBlockHandler handler)
				: base(handler)
			{
			}

			public override void OnLine(int lineNumber, LineRange line)
			{
				Preconditions.RequireNotNull(line, "line");
				if (!line.StartsWith('*'))
				{
					base.OnLine(lineNumber, line);
				}
			}
		}

		internal StandardTokenizerFactory()
		{
		}

		public sealed override ILineCounter Create(IBlockHandler handler, Options options)
		{
			Preconditions.RequireNotNull(options, "options");
			IValueWriter writer = this.CreateFiltered(new StandardTokenizerFactory.StarLineFilter(handler), options);
			return new StandardTokenizerFactory.TokenReader(writer);
		}
	}
}
