/*
 * Builds the Visual Basic tokenizing pipeline and holds the word sets it classifies by. The static
 * constructor fills type names, modifiers, keywords, filler words, directives and the #Region/#End
 * markers, then merges all but the type names into keywords. Create optionally routes the handler
 * through a BlockMarkerFilter for regions and picks which directive set is passed on as ignored.
 * It builds the base stream, then wraps it in a ModifierIgnorer, KeywordClassifier and
 * StringLiteralFilter, with a ScannerTokenizer outermost. Tokens therefore flow from the scanner
 * through the string filter and keyword classifier toward the handler.
 */
namespace au.com.rendaro.simian
{
	using global::System.Runtime.CompilerServices;
	using global::java.lang;
	using global::java.lang.reflect;
	using global::java.io;
	using global::java.util;
	using global::IKVM.Attributes;
	using global::IKVM.Runtime;
	
	
    internal sealed class VisualBasicLanguage : LanguageParserBuilder
    {
            private static java.util.Set keywords;
            private static java.util.Set typeNames;
            private static java.util.Set directivesAndRegions;
            private const string RegionStart = "#Region";
            private const string RegionEnd = "#End";
            private static BlockMarkers regionMarkers;
            private static java.util.Set directives;
            private static java.util.Set modifiers;
            private static java.util.Set fillerWords;

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal VisualBasicLanguage()
            {
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public override ILineCounter Create(IBlockHandler handler, Options options)
            {
                Preconditions.RequireNotNull(options, "options");
                IBlockHandler target = handler;
                java.util.Set ignored = directivesAndRegions;
                // With IGNORE_REGIONS set, region markers go to BlockMarkerFilter and only the
                // plain directives are passed on as ignored. Without it, the two markers are
                // passed along with the directives.
                if (options.hasOption(Option.IGNORE_REGIONS))
                {
                    target = new BlockMarkerFilter(handler, regionMarkers);
                    ignored = directives;
                }
                IValueWriter writer = this.BuildStream(target, options, modifiers, ignored);
                // The filler words "End" and "Then" are handed to the ModifierIgnorer that wraps
                // the base stream.
                ModifierIgnorer ignorer = new ModifierIgnorer(fillerWords, writer);
                KeywordClassifier classifier = new KeywordClassifier(this, ignorer);
                StringLiteralFilter filter = new StringLiteralFilter(classifier);

                return new ScannerTokenizer(filter);
            }

            internal static java.util.Set GetTypeNames()
            {
                return typeNames;
            }

            internal static java.util.Set GetKeywords()
            {
                return keywords;
            }

            static VisualBasicLanguage()
            {
                regionMarkers = new BlockMarkers(RegionStart, RegionEnd);
                typeNames = new HashSet(Arrays.asList(new string[] { "Boolean", "Byte", "Char", "Date", "Decimal", "Double", "Integer", "Long", "Object", "Short", "Single", "String" }));
                modifiers = new HashSet(Arrays.asList(new string[] { 
                "Ansi", "Alias", "Auto", "ByRef", "ByVal", "Class", "Const", "Delegate", "Default", "Dim", "Enum", "Event", "Friend", "Function", "Handles", "Inherits", 
                "Interface", "Implements", "Let", "Lib", "Module", "MustInherit", "MustOverride", "NotInheritable", "NotOverridable", "Optional", "Overloads", "Overridable", 
                "Overrides", "ParamArray", "Preserve", "Private", "Property", "Protected", "Public", "ReadOnly", "ReDim", "Shadows", "Shared", "Static", "Structure", 
                "Sub", "SyncLock", "Unicode", "Variant", "WithEvents", "WriteOnly"
             }));
                keywords = new HashSet(Arrays.asList(new string[] { 
                "AddHandler", "AddressOf", "And", "AndAlso", "As", "Call", "Case", "Catch", "DirectCast", "Do", "Each", "Else", "ElseIf", "Erase", "Error", "Exit", "Finally", "For", 
                "Get", "GetType", "GoSub", "GoTo", "If", "In", "Is", "Like", "Loop", "Mod", "New", "Next", "Not", "Or", "OrElse", "RaiseEvent", "RemoveHandler", "Resume", "Return", "Select", 
                "Set", "Step", "Stop", "Throw", "To", "Try", "TypeOf", "Until", "While", "When", "With", "Xor"
             }));
                fillerWords = new HashSet(Arrays.asList(new string[] { "End", "Then" }));
                directives = new HashSet(Arrays.asList(new string[] { "Assembly", "Declare", "Imports", "Namespace", "On", "Option", "REM" }));
                // Built by copying, so directives must already be filled; the static field order
                // here matters.
                directivesAndRegions = new HashSet();
                directivesAndRegions.addAll(directives);
                directivesAndRegions.add(RegionStart);
                directivesAndRegions.add(RegionEnd);
                // keywords is filled last, because it copies from the other sets. Every modifier,
                // filler word, directive and region marker is then classified as a keyword.
                keywords.addAll(modifiers);
                keywords.addAll(fillerWords);
                keywords.addAll(directivesAndRegions);
            }

            /// <summary>
            /// Calling it runs the static constructor if that has not happened yet.
            /// </summary>
            public static void Touch()
            {
            }
    
            internal sealed class StringLiteralFilter : TokenSinkDecorator
            {
                    [MethodImpl(MethodImplOptions.NoInlining)]
                    public StringLiteralFilter(IValueWriter writer)
                        : base(writer)
                    {
                    }

                    [MethodImpl(MethodImplOptions.NoInlining)]
                    public override void WriteQuoted(string value, char quote)
                    {
                        // Only values quoted with '"' are forwarded; a value quoted with any other
                        // character is dropped.
                        if (quote == '"')
                        {
                            base.WriteQuoted(value, quote);
                        }
                    }
            }

            internal sealed class KeywordClassifier : TokenSinkDecorator
            {
            	private VisualBasicLanguage language;
                    [MethodImpl(MethodImplOptions.NoInlining)]
                    public KeywordClassifier(VisualBasicLanguage language, IValueWriter writer)
                        : base(writer)
                    {
                        this.language = language;
                    }

                    [MethodImpl(MethodImplOptions.NoInlining)]
                    public override void WriteWord(string name, int type)
                    {
                        Preconditions.RequireNotNull(name, "name");
                        // Type names are checked first, and the incoming type is replaced. For
                        // example, "Integer" gives TypeKind, "Dim" gives KeywordKind through
                        // modifiers, and "counter" gives VariableKind. Matching is case-sensitive,
                        // so "integer" also gives VariableKind.
                        if (VisualBasicLanguage.GetTypeNames().contains(name))
                        {
                            base.WriteWord(name, IValueWriter.TypeKind);
                        }
                        else if (VisualBasicLanguage.GetKeywords().contains(name))
                        {
                            base.WriteWord(name, IValueWriter.KeywordKind);
                        }
                        else
                        {
                            base.WriteWord(name, IValueWriter.VariableKind);
                        }
                    }
            }
    }
}
