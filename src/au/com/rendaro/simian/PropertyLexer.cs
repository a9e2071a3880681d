using System.Runtime.CompilerServices;
using IKVM.Attributes;
using java.io;
using java.lang;
namespace au.com.rendaro.simian
{
    internal sealed class PropertyLexer : TokenStreamFilter
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PropertyLexer(IValueWriter writer) : base(writer)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining), Throws(new string[]
        {
            "java.io.IOException"
        })]
        public override int Tokenize(Reader reader)
        {
            SourceTokenizer tokenizer = new SourceTokenizer(reader);
            tokenizer.ParseNumbers();
            tokenizer.MarkWordChars(95, 95);
            tokenizer.MarkWordChars(61, 61);
            tokenizer.SetEolIsSignificant(false);
            tokenizer.SetSlashSlashComments(false);
            tokenizer.MarkCommentChar(35);
            tokenizer.MarkWhitespaceChars(59, 59);
            tokenizer.ClearOrdinaryChar(46);
            tokenizer.ClearOrdinaryChar(47);
            return base.Tokenize(tokenizer);
        }
    }
}
