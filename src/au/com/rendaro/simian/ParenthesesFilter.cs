/*
 * A balanced-delimiter filter fixed to '(' and ')'.
 */
namespace au.com.rendaro.simian
{
	internal sealed class ParenthesesFilter : BalancedDelimiterFilter
	{
		public ParenthesesFilter(IValueWriter decorated)
			: base('(', ')', decorated)
		{
		}
	}
}
