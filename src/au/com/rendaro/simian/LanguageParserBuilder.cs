/*
 * Builds the writer chain used during parsing: it starts from CreateFiltered and wraps that writer
 * in one optional decorator for each enabled bracket, brace or modifier option, then applies
 * TokenFilter last.
 */
using IKVM.Attributes;
using java.io;
using java.lang;
using java.util;
namespace au.com.rendaro.simian
{
    [SourceFile(null)]
    internal abstract class LanguageParserBuilder : TokenizerFactoryBase
    {

        internal LanguageParserBuilder()
        {
        }


        /// <summary>
        /// Each enabled option wraps the current writer, so the returned object is TokenFilter
        /// around ModifierIgnorer, CurlyBraceBlockMarkers, BraceFilter and SquareBracketBalancer,
        /// with each present only when its option is set, around the CreateFiltered writer.
        /// </summary>
        protected internal IValueWriter BuildStream(IBlockHandler handler, Options options, Set modifiers, Set ignoredWords)
        {
            Preconditions.RequireNotNull(options, "options");
            IValueWriter writer = CreateFiltered(handler, options);
            if (options.hasOption(Option.BALANCE_SQUARE_BRACKETS))
            {
                writer = new SquareBracketBalancer(writer);
            }
            if (options.hasOption(Option.IGNORE_CURLY_BRACES))
            {
                writer = new BraceFilter(writer);
            }
            if (options.hasOption(Option.BALANCE_CURLY_BRACES))
            {
                writer = new CurlyBraceBlockMarkers(writer);
            }
            if (options.hasOption(Option.IGNORE_MODIFIERS))
            {
                writer = new ModifierIgnorer(modifiers, writer);
            }
            // TokenFilter is applied whatever the options are, and it receives ignoredWords.
            return new TokenFilter(writer, ignoredWords);
        }
    }
}
