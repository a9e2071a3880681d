/*
 * Replaces every number and every quoted literal, with either quote char, by a single '_' char.
 */
namespace au.com.rendaro.simian
{
	internal sealed class LiteralMasker : TokenSinkDecorator
	{
		private const char Mask = '_';

		public LiteralMasker(IValueWriter decorated)
			: base(decorated)
		{
		}

		public override void WriteNumber(double value)
		{
			base.WriteChar(Mask);
		}

		public override void WriteQuoted(string text, char quote)
		{
			base.WriteChar(Mask);
		}
	}
}
