/*
 * Passes keyword-kind words on unchanged and replaces every other word with a single '_' char, so
 * code that differs only in its names compares equal.
 */
namespace au.com.rendaro.simian
{
	internal sealed class IdentifierMasker : TokenSinkDecorator
	{
		private const char Mask = '_';

		public IdentifierMasker(IValueWriter decorated)
			: base(decorated)
		{
		}

		public override void WriteWord(string word, int type)
		{
			if (type == IValueWriter.KeywordKind)
			{
				base.WriteWord(word, type);
			}
			else
			{
				this.WriteChar(Mask);
			}
		}
	}
}
