/*
 * Sits in a token chain and drops each word found in the set, wherever it stands on a line.
 */
namespace au.com.rendaro.simian
{
	// Drops each of the given words.
	internal sealed class ModifierIgnorer : TokenSinkDecorator
	{
		private java.util.Set words;

		public ModifierIgnorer(java.util.Set words, IValueWriter writer)
			: base(writer)
		{
			Preconditions.RequireNotNull(words, "words");
			this.words = words;
		}

		public override void WriteWord(string word, int type)
		{
			// Only words are checked; numbers, quoted text and chars pass on through the base.
			if (!words.contains(word))
			{
				base.WriteWord(word, type);
			}
		}
	}
}
