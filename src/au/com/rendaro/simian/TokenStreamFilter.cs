/*
 * Drives a SourceTokenizer to the end of the input and replays its tokens as writer calls on
 * itself, so they pass down the decorator chain.
 */
namespace au.com.rendaro.simian
{
	internal abstract class TokenStreamFilter : TokenSinkDecorator, ILineCounter
	{
		public TokenStreamFilter(IValueWriter decorated)
			: base(decorated)
		{
		}

		public abstract int Tokenize(java.io.Reader reader);

		public int Tokenize(SourceTokenizer tokenizer)
		{
			Preconditions.RequireNotNull(tokenizer, "tokenizer");
			tokenizer.SetLowerCaseMode(false);
			// Each line opens with its number and closes with WriteEnd. The tokenizer counts a
			// line end before returning it, so the number written after WriteEnd belongs to the
			// next line. Empty input still gives WriteLineNumber(1), then WriteEnd, and returns 1.
			this.WriteLineNumber(tokenizer.GetLineNumber());
			int token;
			while ((token = tokenizer.NextToken()) != SourceTokenizer.EofToken)
			{
				if (token == SourceTokenizer.WordToken)
				{
					this.WriteWord(tokenizer.WordValue, IValueWriter.UnclassifiedKind);
				}
				else if (token == SourceTokenizer.NumberToken)
				{
					this.WriteNumber(tokenizer.NumberValue);
				}
				else if (token == SourceTokenizer.EolToken)
				{
					this.WriteEnd();
					this.WriteLineNumber(tokenizer.GetLineNumber());
				}
				else if (token == '"' || token == '\'')
				{
					this.WriteQuoted(tokenizer.WordValue, (char)token);
				}
				else
				{
					this.WriteChar((char)token);
				}
			}
			this.WriteEnd();
			return tokenizer.GetLineNumber();
		}
	}
}
