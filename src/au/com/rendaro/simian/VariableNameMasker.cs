/*
 * Replaces each variable-kind word with a single '_' char; words of every other kind pass on
 * unchanged.
 */
namespace au.com.rendaro.simian
{
	internal sealed class VariableNameMasker : TokenSinkDecorator
	{
		private const char Mask = '_';

		public VariableNameMasker(IValueWriter decorated)
			: base(decorated)
		{
		}

		public override void WriteWord(string word, int type)
		{
			if (type == IValueWriter.VariableKind)
			{
				this.WriteChar(Mask);
			}
			else
			{
				base.WriteWord(word, type);
			}
		}
	}
}
