/*
 * For type-kind words, keeps only the part from the last capital letter after the first char:
 * "ArrayList" becomes "List", while "list" or "X" stays whole. Words of other kinds pass on
 * unchanged.
 */
using java.lang;

namespace au.com.rendaro.simian
{
	internal sealed class SubtypeNameStripper : TokenSinkDecorator
	{
		public SubtypeNameStripper(IValueWriter decorated)
			: base(decorated)
		{
		}

		public override void WriteWord(string word, int type)
		{
			Preconditions.RequireNotNull(word, "name");
			if (type != IValueWriter.TypeKind)
			{
				base.WriteWord(word, type);
				return;
			}
			int index = String.instancehelper_length(word);
			do
			{
				index--;
			}
			while (index > 0 && !Character.isUpperCase(String.instancehelper_charAt(word, index)));
			base.WriteWord(String.instancehelper_substring(word, index), type);
		}
	}
}
