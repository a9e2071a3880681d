/*
 * Creates an ILineCounter that reports to a handler under given Options.
 */
namespace au.com.rendaro.simian
{
    internal interface ICheckerFactory
    {
        ILineCounter Create(IBlockHandler handler, Options options);
    }
}
