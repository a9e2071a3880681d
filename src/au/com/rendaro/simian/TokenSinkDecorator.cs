/*
 * Base of the token writer chain: every call is forwarded unchanged to the wrapped writer, so a
 * subclass overrides only the calls it alters. Each decorator wraps the one built before it, and
 * together they form a chain that ends at the final writer.
 */
namespace au.com.rendaro.simian
{
	internal class TokenSinkDecorator : java.lang.Object, IValueWriter
	{
		private IValueWriter decorated;

		public TokenSinkDecorator(IValueWriter decorated)
		{
			Preconditions.RequireNotNull(decorated, "decorated");
			this.decorated = decorated;
		}

		public virtual void WriteLineNumber(int lineNumber)
		{
			decorated.WriteLineNumber(lineNumber);
		}

		public virtual void WriteNumber(double value)
		{
			decorated.WriteNumber(value);
		}

		public virtual void WriteWord(string word, int type)
		{
			decorated.WriteWord(word, type);
		}

		public virtual void WriteQuoted(string text, char quote)
		{
			decorated.WriteQuoted(text, quote);
		}

		public virtual void WriteChar(char ch)
		{
			decorated.WriteChar(ch);
		}

		public virtual void WriteEnd()
		{
			decorated.WriteEnd();
		}
	}
}
