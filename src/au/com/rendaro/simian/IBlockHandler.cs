/*
 * Receives a line number together with its LineRange for each reported line.
 */
namespace au.com.rendaro.simian
{
    internal interface IBlockHandler
    {
        void OnLine(int lineNumber, LineRange range);
    }
}
