/*
 * Reads everything from a java.io.Reader and returns an integer result.
 */
namespace au.com.rendaro.simian
{
    internal interface ILineCounter
    {
        int Tokenize(java.io.Reader reader);
    }
}
