/*
 * Builds the line-counting pipeline for JavaScript source. A static constructor fills the modifier
 * and ignored word sets once, and Create passes them, with the handler and options, to the
 * inherited BuildStream and wraps the writer in a ScannerTokenizer.
 */
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using java.lang;
using java.util;
using java.io;

namespace au.com.rendaro.simian
{
    [SourceFile(null)]
    internal sealed class JavaScriptParserBuilder : LanguageParserBuilder
    {

        [Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final)]
        private static Set ModifierKeywords;

        [Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final)]
        private static Set IgnoredKeywords;


        internal JavaScriptParserBuilder()
        {
        }


        static JavaScriptParserBuilder()
        {
            ModifierKeywords = new HashSet(Arrays.asList(new string[]
			{
				"abstract",
				"class",
				"const",
				"enum",
				"export",
				"extends",
				"final",
				"function",
				"implements",
				"interface",
				"native",
				"private",
				"protected",
				"static",
				"throws",
				"transient",
				"volatile",
				"var"
			}));
            IgnoredKeywords = new HashSet(Arrays.asList(new string[]
			{
				"import",
				"package"
			}));
        }


        [SpecialName]
        public static void EnsureInitialized()
        {
        }


        public override ILineCounter Create(IBlockHandler handler, Options options)
        {
            return new ScannerTokenizer(BuildStream(handler, options, ModifierKeywords, IgnoredKeywords));
        }
    }
}
