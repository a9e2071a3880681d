/*
 * Tokenizes property-style text. It sets up a SourceTokenizer so that numbers are parsed,
 * underscores and '=' count as word characters, '#' starts a comment, ';' counts as whitespace,
 * and line ends are not reported as tokens. It then passes the tokenizer to the base filter and
 * returns that result.
 */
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
            tokenizer.MarkWordChars('_', '_');
            // With '=' as a word character, a pair such as key=value written without spaces reads
            // as one word.
            tokenizer.MarkWordChars('=', '=');
            tokenizer.SetEolIsSignificant(false);
            tokenizer.SetSlashSlashComments(false);
            tokenizer.MarkCommentChar('#');
            tokenizer.MarkWhitespaceChars(';', ';');
            tokenizer.ClearOrdinaryChar('.');
            tokenizer.ClearOrdinaryChar('/');
            return base.Tokenize(tokenizer);
        }
    }
}
