/*
 * Builds the line-counting pipeline for C# source and chooses how #region and #endregion lines are
 * treated. By default the region markers join the ignored words and the handler is used as given.
 * With IGNORE_REGIONS the handler is wrapped in a BlockMarkerFilter on the region markers and only
 * namespace and using are ignored. With IGNORE_BLOCKS alone only the ignored-word set changes. The
 * BuildStream result is wrapped in a ScannerTokenizer.
 */
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using java.lang;
using java.util;
using java.io;

namespace au.com.rendaro.simian
{
    [SourceFile(null)]
    internal sealed class CSharpParserBuilder : LanguageParserBuilder
    {

        [Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final)]
        private static Set IgnoredWithRegions;

        [Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final)]
        private static BlockMarkers RegionMarkers;

        [Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final)]
        private static Set IgnoredKeywords;

        [Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final)]
        private static Set ModifierKeywords;

        private const string RegionStart = "#region";

        private const string RegionEnd = "#endregion";


        internal CSharpParserBuilder()
        {
        }


        static CSharpParserBuilder()
        {
            RegionMarkers = new BlockMarkers(RegionStart, RegionEnd);
            ModifierKeywords = new HashSet(Arrays.asList(new string[]
			{
				"abstract",
				"checked",
				"class",
				"const",
				"delegate",
				"enum",
				"explicit",
				"extern",
				"implicit",
				"interface",
				"internal",
				"override",
				"params",
				"private",
				"protected",
				"public",
				"readonly",
				"static",
				"ref",
				"sealed",
				"struct",
				"unchecked",
				"unsafe",
				"volatile"
			}));
            IgnoredKeywords = new HashSet(Arrays.asList(new string[]
			{
				"namespace",
				"using"
			}));
            // A new set holding IgnoredKeywords plus both region markers, so IgnoredKeywords
            // itself stays without them for the option branches in Create.
            IgnoredWithRegions = new HashSet();
            IgnoredWithRegions.addAll(IgnoredKeywords);
            IgnoredWithRegions.@add(RegionStart);
            IgnoredWithRegions.@add(RegionEnd);
        }


        [SpecialName]
        public static void EnsureInitialized()
        {
        }


        public override ILineCounter Create(IBlockHandler handler, Options options)
        {
            // options is read by hasOption below, so it is checked first; handler is not checked
            // here.
            Preconditions.RequireNotNull(options, "options");
            IBlockHandler blockHandler = handler;
            Set ignoredWords = IgnoredWithRegions;
            // Tested before IGNORE_BLOCKS, so when both options are set the region filter is
            // applied.
            if (options.hasOption(Option.IGNORE_REGIONS))
            {
                blockHandler = new BlockMarkerFilter(handler, RegionMarkers);
                ignoredWords = IgnoredKeywords;
            }
            else if (options.hasOption(Option.IGNORE_BLOCKS))
            {
                ignoredWords = IgnoredKeywords;
            }
            return new ScannerTokenizer(BuildStream(blockHandler, options, ModifierKeywords, ignoredWords));
        }
    }
}
