/*
 * Builds the line-counting pipeline for Ruby source. Create wraps the handler in a
 * BlockMarkerFilter on =begin and =end, then passes it to the inherited BuildStream with the
 * options and the modifier and ignored sets. The writer then goes through a TokenWrapper into a
 * PropertyLexer, which is returned as the line counter.
 */
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using java.lang;
using java.util;
using java.io;
namespace au.com.rendaro.simian
{
    [SourceFile(null)]
    internal sealed class RubyParserBuilder : LanguageParserBuilder
    {

        [Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final)]
        private static BlockMarkers CommentMarkers;

        [Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final)]
        private static Set ModifierKeywords;

        [Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final)]
        private static Set IgnoredKeywords;


        internal RubyParserBuilder()
        {
        }


        static RubyParserBuilder()
        {
            CommentMarkers = new BlockMarkers("=begin", "=end");
            ModifierKeywords = new HashSet(Arrays.asList(new string[]
			{
				"begin",
				"end",
				"class",
				"def",
				"module",
				"private",
				"protected",
				"public",
				"do"
			}));
            IgnoredKeywords = new HashSet(Arrays.asList(new string[]
			{
				"require",
				"require_gem"
			}));
        }


        [SpecialName]
        public static void EnsureInitialized()
        {
        }


        public sealed override ILineCounter Create(IBlockHandler handler, Options options)
        {
            // Unlike the C# builder, the marker filter here is applied whatever the options are;
            // options is still checked for null before it reaches BuildStream.
            Preconditions.RequireNotNull(options, "options");
            IValueWriter writer = BuildStream(new BlockMarkerFilter(handler, CommentMarkers), options, ModifierKeywords, IgnoredKeywords);
            TokenWrapper wrapper = new TokenWrapper(writer);
            return new PropertyLexer(wrapper);
        }
    }
}
