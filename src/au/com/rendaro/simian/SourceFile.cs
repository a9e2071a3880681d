/*
 * Records facts about one input file: its name, its raw and significant line counts, and a
 * processed flag. The line counts stay 0 until SetLineCounts stores them. getExtension takes the
 * lowercased text after the last dot in the name.
 */
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using java.lang;
namespace au.com.rendaro.simian
{
    public sealed class SourceFile : Object
    {
        private string filename;
        /// <summary>
        /// Both counts default to 0 until SetLineCounts is called.
        /// </summary>
        private int rawLineCount;
        private int significantLineCount;
        /// <summary>
        /// False until MarkProcessed; nothing here clears it again.
        /// </summary>
        private bool processed;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal SourceFile(string filename)
        {
            Preconditions.RequireNotNull(filename, "filename");
            this.filename = filename;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal SourceFile(string filename, string language)
        {
            Preconditions.RequireNotNull(filename, "filename");
            Preconditions.RequireNotNull(language, "language");
            this.filename = filename;
        }

        /// <summary>
        /// Stores the values as given, without checks.
        /// </summary>
        internal void SetLineCounts(int rawLineCount, int significantLineCount)
        {
            this.rawLineCount = rawLineCount;
            this.significantLineCount = significantLineCount;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string getExtension()
        {
            // The search covers the whole name. For example, "Foo.TXT" gives "txt", "a.tar.gz"
            // gives "gz", and both "README" and "name." give "". A dot in a directory part also
            // counts: "dir.v2/file" gives "v2/file".
            int dot = String.instancehelper_lastIndexOf(filename, '.');
            return (dot != -1) ? String.instancehelper_toLowerCase(String.instancehelper_substring(filename, dot + 1)) : "";
        }

        public int getRawLineCount()
        {
            return this.rawLineCount;
        }

        public int getSignificantLineCount()
        {
            return this.significantLineCount;
        }

        internal bool IsProcessed()
        {
            return this.processed;
        }

        public string getFilename()
        {
            return this.filename;
        }

        internal void MarkProcessed()
        {
            this.processed = true;
        }
    }
}
