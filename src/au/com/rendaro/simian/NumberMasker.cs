/*
 * Replaces every number with a single '#' char; other tokens pass on.
 */
namespace au.com.rendaro.simian
{
	internal sealed class NumberMasker : TokenSinkDecorator
	{
		private const char Mask = '#';

		public NumberMasker(IValueWriter decorated)
			: base(decorated)
		{
		}

		public override void WriteNumber(double value)
		{
			base.WriteChar(Mask);
		}
	}
}
