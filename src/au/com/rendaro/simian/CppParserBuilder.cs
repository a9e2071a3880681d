/*
 * Builds the line-counting pipeline for C++ source. A static constructor fills the modifier and
 * ignored word sets once, and Create hands them, with the handler and options, to the inherited
 * BuildStream and wraps the writer in a ScannerTokenizer.
 */
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using java.lang;
using java.util;
using java.io;

namespace au.com.rendaro.simian
{
    [SourceFile(null)]
    internal sealed class CppParserBuilder : LanguageParserBuilder
    {

        [Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final)]
        private static Set ModifierKeywords;

        [Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final)]
        private static Set IgnoredKeywords;


        internal CppParserBuilder()
        {
        }


        static CppParserBuilder()
        {
            ModifierKeywords = new HashSet(Arrays.asList(new string[]
			{
				"auto",
				"class",
				"const",
				"enum",
				"explicit",
				"export",
				"extern",
				"friend",
				"inline",
				"mutable",
				"private",
				"protected",
				"public",
				"register",
				"static",
				"struct",
				"typedef",
				"union",
				"virtual",
				"volatile"
			}));
            IgnoredKeywords = new HashSet(Arrays.asList(new string[]
			{
				"#include",
				"namespace",
				"using"
			}));
        }


        [SpecialName]
        public static void EnsureInitialized()
        {
        }


        public override ILineCounter Create(IBlockHandler handler, Options options)
        {
            // Unlike the C builder there is no KeywordTokenizer step and no primitive-type or
            // keyword set; #include, namespace and using are the ignored words.
            return new ScannerTokenizer(BuildStream(handler, options, ModifierKeywords, IgnoredKeywords));
        }
    }
}
