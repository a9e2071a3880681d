/*
 * Holds no state or behaviour; it declares only an empty internal constructor.
 */
using IKVM.Attributes;
using java.lang;
using java.util;
namespace au.com.rendaro.simian
{
    [SourceFile(null)]
    internal sealed class ParserStub : Object
    {

        internal ParserStub()
        {
        }
    }
}
