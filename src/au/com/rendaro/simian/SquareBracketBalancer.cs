/*
 * Sets the balanced-delimiter filter to '[' and ']'.
 */
namespace au.com.rendaro.simian
{
	internal sealed class SquareBracketBalancer : BalancedDelimiterFilter
	{
		public SquareBracketBalancer(IValueWriter decorated)
			: base('[', ']', decorated)
		{
		}
	}
}
