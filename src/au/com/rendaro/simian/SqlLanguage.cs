/*
 * Builds the SQL pipeline. A CommentLineFilter around the handler drops lines that begin with
 * "--". The base factory's CreateFiltered wraps that filter using the options. SqlLexer sits
 * outermost and turns the reader into tokens with SQL-specific settings, so data flows from the
 * lexer inward to the handler.
 */
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using java.io;
using java.lang;
using java.util;
namespace au.com.rendaro.simian
{
    internal sealed class SqlLanguage : TokenizerFactoryBase
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal SqlLanguage()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override ILineCounter Create(IBlockHandler handler, Options options)
        {
            return new SqlLanguage.SqlLexer(this.CreateFiltered(new SqlLanguage.CommentLineFilter(handler), options));
        }

        internal sealed class SqlLexer : TokenStreamFilter
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            public SqlLexer(IValueWriter writer) : base(writer)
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
                // With '#' as a word character, a name such as #tmp stays one word.
                tokenizer.MarkWordChars('#', '#');
                // Line ends are reported as tokens here, unlike in the property lexer.
                tokenizer.SetEolIsSignificant(true);
                tokenizer.SetSlashSlashComments(true);
                // ';' counts as whitespace, so a statement terminator adds no token.
                tokenizer.MarkWhitespaceChars(';', ';');
                tokenizer.ClearOrdinaryChar('.');
                tokenizer.ClearOrdinaryChar('/');
                tokenizer.SetSlashStarComments(true);
                return base.Tokenize(tokenizer);
            }
        }

        internal sealed class CommentLineFilter : LineFilter
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            public CommentLineFilter(IBlockHandler handler) : base(handler)
            {
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public override void OnLine(int lineNumber, LineRange line)
            {
                Preconditions.RequireNotNull(line, "line");
                // Only a line that starts with "--" is dropped; a "--" later in the line leaves
                // the line in place.
                if (!line.StartsWith("--"))
                {
                    base.OnLine(lineNumber, line);
                }
            }
        }
    }
}
