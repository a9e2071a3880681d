/*
 * Builds the line-counting pipeline for C-family source, with Objective-C words such as BOOL, id,
 * #import and @synchronized in the same sets as the C words. A static constructor fills four word
 * sets once. Create passes the handler, the options and the modifier and ignored sets to the
 * inherited BuildStream, feeds its writer to a KeywordTokenizer with the primitive-type and
 * keyword sets, and wraps that in a ScannerTokenizer.
 */
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using java.lang;
using java.util;
using java.io;

namespace au.com.rendaro.simian
{
    [SourceFile(null)]
    internal sealed class CParserBuilder : LanguageParserBuilder
    {

        [Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final)]
        private static Set ModifierKeywords;

        [Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final)]
        private static Set IgnoredKeywords;

        [Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final)]
        private static Set PrimitiveTypes;

        [Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final)]
        private static Set Keywords;


        internal CParserBuilder()
        {
        }


        static CParserBuilder()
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
				"void",
				"BOOL",
				"id"
			}));
            ModifierKeywords = new HashSet(Arrays.asList(new string[]
			{
				"auto",
				"const",
				"enum",
				"extern",
				"register",
				"static",
				"struct",
				"typedef",
				"union",
				"volatile",
				"@public",
				"@protected",
				"@private",
				"@synchronized"
			}));
            IgnoredKeywords = new HashSet(Arrays.asList(new string[]
			{
				"#include",
				"#import"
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
				"case"
			}));
            // Keywords ends up as the control-flow words plus every modifier, primitive and
            // ignored word, so these three lines must stay after those sets are built.
            Keywords.addAll(ModifierKeywords);
            Keywords.addAll(PrimitiveTypes);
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
