/*
 * Lowercases every word, whatever its kind, before passing it on, so names that differ only in
 * case compare equal.
 */
using java.lang;

namespace au.com.rendaro.simian
{
	internal sealed class IdentifierCaseNormalizer : TokenSinkDecorator
	{
		public IdentifierCaseNormalizer(IValueWriter decorated)
			: base(decorated)
		{
		}

		public override void WriteWord(string word, int type)
		{
			Preconditions.RequireNotNull(word, "name");
			base.WriteWord(String.instancehelper_toLowerCase(word), type);
		}
	}
}
