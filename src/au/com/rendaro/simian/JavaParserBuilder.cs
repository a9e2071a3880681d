/*
 * Builds the line-counting pipeline for Java source. A static constructor fills four word sets
 * once. Create passes the handler, the options and the modifier and ignored sets to the inherited
 * BuildStream, feeds its writer to a KeywordTokenizer with the primitive-type and keyword sets,
 * and wraps that in a ScannerTokenizer.
 */
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using java.lang;
using java.util;
using java.io;

namespace au.com.rendaro.simian
{
    [SourceFile(null)]
    internal sealed class JavaParserBuilder : LanguageParserBuilder
    {

        [Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final)]
        private static Set ModifierKeywords;

        [Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final)]
        private static Set IgnoredKeywords;

        [Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final)]
        private static Set PrimitiveTypes;

        [Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final)]
        private static Set Keywords;


        internal JavaParserBuilder()
        {
        }


        static JavaParserBuilder()
        {
            PrimitiveTypes = new HashSet(Arrays.asList(new string[]
			{
				"boolean",
				"byte",
				"char",
				"double",
				"float",
				"int",
				"long",
				"short",
				"void"
			}));
            ModifierKeywords = new HashSet(Arrays.asList(new string[]
			{
				"abstract",
				"class",
				"extends",
				"final",
				"implements",
				"interface",
				"native",
				"private",
				"protected",
				"public",
				"static",
				"synchronized",
				"throws",
				"transient",
				"volatile"
			}));
            // assert sits with import and package, so it reaches BuildStream as an ignored word
            // rather than as a modifier.
            IgnoredKeywords = new HashSet(Arrays.asList(new string[]
			{
				"assert",
				"import",
				"package"
			}));
            Keywords = new HashSet(Arrays.asList(new string[]
			{
				"for",
				"do",
				"while",
				"if",
				"else",
				"goto",
				"break",
				"continue",
				"switch",
				"return",
				"case",
				"new",
				"try",
				"catch",
				"finally",
				"throw",
				"instanceof"
			}));
            // Keywords gets the modifier and ignored words but, unlike the C builder, not the
            // primitive types, which reach KeywordTokenizer only through PrimitiveTypes; both
            // lines must follow the construction of those sets.
            Keywords.addAll(ModifierKeywords);
            Keywords.addAll(IgnoredKeywords);
        }


        [SpecialName]
        public static void EnsureInitialized()
        {
        }


        public override ILineCounter Create(IBlockHandler handler, Options options)
        {
            IValueWriter writer = BuildStream(handler, options, ModifierKeywords, IgnoredKeywords);
            KeywordTokenizer tokenizer = new KeywordTokenizer(writer, PrimitiveTypes, Keywords);
            return new ScannerTokenizer(tokenizer);
        }
    }
}
