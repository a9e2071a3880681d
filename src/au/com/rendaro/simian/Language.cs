/*
 * Builds a fixed registry of source languages, each pairing a display name with a checker factory
 * and a list of file-extension keys, all held in one static map from extension to language. The
 * static constructor creates every language in turn, and each constructor call writes its
 * extensions into that shared map, so the map has to exist before the first instance is built.
 * Callers resolve an extension through isValidLanguage or valueOf, list the distinct languages
 * with getValidLanguages, and reach the factory for parsing through GetParserFactory. Languages
 * order by their display names.
 */
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using ikvm.@internal;
using java.lang;
using java.util;
using java.io;
namespace au.com.rendaro.simian
{
    [Implements(new string[] { "java.lang.Comparable" }), SourceFile(null)]
    public sealed class Language : Object, Comparable
    {

        static Language()
        {
            // Assigned first because every Language constructor below puts its extensions into
            // this map.
            extensionMap = new HashMap();
            JavaParserBuilder.EnsureInitialized();
            JavaLanguage = new Language("Java", new string[]
			{
				"java"
			}, new JavaParserBuilder());
            JavaScriptParserBuilder.EnsureInitialized();
            JavaScriptLanguage = new Language("JavaScript", new string[]
			{
				"javascript",
				"js"
			}, new JavaScriptParserBuilder());
            CSharpParserBuilder.EnsureInitialized();
            CSharpLanguage = new Language("C#", new string[]
			{
				"c#",
				"cs",
				"csharp"
			}, new CSharpParserBuilder());
            CppParserBuilder.EnsureInitialized();
            CppLanguage = new Language("C++", new string[]
			{
				"c++",
				"h++",
				"cpp",
				"hpp",
				"cplusplus"
			}, new CppParserBuilder());
            CParserBuilder.EnsureInitialized();
            CLanguage = new Language("C", new string[]
			{
				"c",
				"h",
				"m"
			}, new CParserBuilder());
            CobolAbapLanguage = new Language("COBOL/ABAP", new string[]
			{
				"cobol",
				"abap"
			}, new StandardTokenizerFactory());
            RubyParserBuilder.EnsureInitialized();
            RubyLanguage = new Language("Ruby", new string[]
			{
				"rb",
				"ruby"
			}, new RubyParserBuilder());
            // XML, HTML, JSP, ASP and Text use the same factory type, but each language gets its
            // own WordLanguage instance.
            XmlLanguage = new Language("XML", new string[]
			{
				"xml",
				"xsl",
				"xslt",
				"xsd"
			}, new WordLanguage());
            HtmlLanguage = new Language("HTML", new string[]
			{
				"html",
				"htm"
			}, new WordLanguage());
            JspLanguage = new Language("JSP", new string[]
			{
				"jsp"
			}, new WordLanguage());
            AspLanguage = new Language("ASP", new string[]
			{
				"asp"
			}, new WordLanguage());
            // The global:: prefix is needed here because inside this class the simple name
            // VisualBasicLanguage binds to the static field of type Language, not to the class of
            // that name.
            global::au.com.rendaro.simian.VisualBasicLanguage.Touch();
            VisualBasicLanguage = new Language("VB", new string[]
			{
				"vb",
				"frm",
				"bas",
				"cls"
			}, new VisualBasicLanguage());
            SqlLanguage = new Language("SQL", new string[]
			{
				"sql"
			}, new SqlLanguage());
            TextLanguage = new Language("Text", new string[]
			{
				"txt",
				"text"
			}, new WordLanguage());
        }


        // The body is empty, so a call to it runs nothing beyond any type initialization the
        // runtime performs for Language on first access.
        [SpecialName]
        public static void EnsureInitialized()
        {
        }

        [Modifiers(Modifiers.Private | Modifiers.Final)]
        private string name;

        [Modifiers(Modifiers.Private | Modifiers.Final)]
        private ICheckerFactory parserFactory;

        // Keys are the extension strings exactly as listed, all lower case, and string lookup is
        // case-sensitive, so "JS" is not found while "js" is; several keys can map to one
        // language, as the five C++ keys do.
        [Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final), HideFromJava]
        private static Map extensionMap;

        // The fields below hold the instances the constructor builds, and the upper-case
        // properties that follow return them.
        internal static Language JavaLanguage;

        internal static Language JavaScriptLanguage;

        internal static Language CSharpLanguage;

        internal static Language CppLanguage;

        internal static Language CLanguage;

        internal static Language CobolAbapLanguage;

        internal static Language RubyLanguage;

        internal static Language XmlLanguage;

        internal static Language HtmlLanguage;

        internal static Language JspLanguage;

        internal static Language AspLanguage;

        internal static Language VisualBasicLanguage;

        internal static Language SqlLanguage;

        internal static Language TextLanguage;


        public static Language JAVA
        {
            [HideFromJava]
            get
            {
                return JavaLanguage;
            }
        }


        public static Language JAVA_SCRIPT
        {
            [HideFromJava]
            get
            {
                return JavaScriptLanguage;
            }
        }


        public static Language C_SHARP
        {
            [HideFromJava]
            get
            {
                return CSharpLanguage;
            }
        }


        public static Language CPP
        {
            [HideFromJava]
            get
            {
                return CppLanguage;
            }
        }


        public static Language C
        {
            [HideFromJava]
            get
            {
                return CLanguage;
            }
        }


        public static Language COBOL_ABAP
        {
            [HideFromJava]
            get
            {
                return CobolAbapLanguage;
            }
        }


        public static Language RUBY
        {
            [HideFromJava]
            get
            {
                return RubyLanguage;
            }
        }


        public static Language XML
        {
            [HideFromJava]
            get
            {
                return XmlLanguage;
            }
        }


        public static Language HTML
        {
            [HideFromJava]
            get
            {
                return HtmlLanguage;
            }
        }


        public static Language JSP
        {
            [HideFromJava]
            get
            {
                return JspLanguage;
            }
        }


        public static Language ASP
        {
            [HideFromJava]
            get
            {
                return AspLanguage;
            }
        }


        public static Language VB
        {
            [HideFromJava]
            get
            {
                return VisualBasicLanguage;
            }
        }


        public static Language SQL
        {
            [HideFromJava]
            get
            {
                return SqlLanguage;
            }
        }


        public static Language TEXT
        {
            [HideFromJava]
            get
            {
                return TextLanguage;
            }
        }


        // Stores the name and factory, then registers each extension; Require is given the test
        // that put returned null, which holds only when no earlier language had claimed that key.
        private Language(string name, string[] extensions, ICheckerFactory parserFactory)
        {
            Preconditions.RequireNotNull(name, "name");
            Preconditions.RequireNotNull(extensions, "extensions");
            Preconditions.RequireNotNull(parserFactory, "parserFactory");
            this.name = name;
            this.parserFactory = parserFactory;
            for (int i = 0; i < extensions.Length; i++)
            {
                string extension = extensions[i];
                Preconditions.RequireNotNull(extension, "extension");
                Preconditions.Require(extensionMap.put(extension, this) == null, "Duplicate extension: " + extension);
            }
        }


        public string getName()
        {
            return name;
        }


        // Orders by Java string comparison of names, one UTF-16 unit at a time, so "C" < "C#" <
        // "C++" < "COBOL/ABAP" and "JSP" < "Java", since 'S' sorts before 'a'.
        public int compareTo(Language other)
        {
            Preconditions.RequireNotNull(other, "other");
            return String.instancehelper_compareTo(name, other.name);
        }


        internal ICheckerFactory GetParserFactory()
        {
            return parserFactory;
        }


        // Entry point for the raw Comparable interface; the cast throws ClassCastException when
        // obj is not a Language.
        public int compareTo(object obj)
        {
            return compareTo((Language)obj);
        }


        // The map's values hold one entry per extension, but because every name is distinct, the
        // TreeSet built with compareTo keeps exactly one of each of the fourteen languages, sorted
        // by name; each call returns a new set.
        public static SortedSet getValidLanguages()
        {
            return new TreeSet(extensionMap.values());
        }


        public static bool isValidLanguage(string extension)
        {
            return extensionMap.containsKey(extension);
        }


        // A key that is not in the map gives null, which fails the Require check; a registered key
        // returns the shared instance.
        public static Language valueOf(string extension)
        {
            Language language = (Language)extensionMap.@get(extension);
            Preconditions.Require(language != null, "invalid extension");
            return language;
        }


        public override string toString()
        {
            return name;
        }

        // Lets .NET sorting APIs reach the same name-based ordering through System.IComparable.
        [HideFromJava]
        int System.IComparable.CompareTo(object other)
        {
            return compareTo(other);
        }
    }
}
