/*
 * A BalancedDelimiterFilter preset to the '{' and '}' delimiters that passes output on to the
 * given IValueWriter.
 */
namespace au.com.rendaro.simian
{
    internal sealed class CurlyBraceBlockMarkers : BalancedDelimiterFilter
    {
        public CurlyBraceBlockMarkers(IValueWriter writer)
            : base('{', '}', writer)
        {
        }
    }
}
