/*
 * Loads one input at a time and cuts it into overlapping candidate blocks for the checker. load
 * creates a SourceFile and picks a Language, either from the options or from the file extension.
 * It then runs that language's cached line counter, which calls back into the nested LineHandler
 * for each line. LineHandler extends every pending BlockBuilder; when the bounded queue is full,
 * it commits the oldest builder as a BlockNode linked to the previous block and reuses that
 * builder at the current line. The current file, block, line number and queue hold state for one
 * load call and are reset in its finally block, and static accessors expose that state to the
 * nested classes.
 */
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using java.io;
using java.lang;
using java.util;
namespace au.com.rendaro.simian
{
    public sealed class StreamLoader : Object
    {
        /// <summary>
        /// Supplies the options and listener, and receives every committed block.
        /// </summary>
        private Checker checker;
        private SourceFile currentFile;
        /// <summary>
        /// Most recently committed block; each new BlockNode links back to it.
        /// </summary>
        private BlockNode currentBlock;
        private BoundedQueue pendingBlocks;
        /// <summary>
        /// Counts the lines the handler receives for the current file; reset to 0 on each load.
        /// </summary>
        private int lineNumber;
        private StreamLoader.LineHandler lineHandler;
        /// <summary>
        /// One line counter per Language, created on first use and reused for later files.
        /// </summary>
        private Map lineCounters;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public StreamLoader(Checker checker)
        {
            // A single handler is shared by every line counter this loader creates.
            this.lineHandler = new StreamLoader.LineHandler(this, null);
            this.lineCounters = new HashMap();
            Preconditions.RequireNotNull(checker, "checker");
            this.checker = checker;
            // Capacity is threshold minus one, which makes each committed block span threshold
            // lines; for example, a threshold of 6 gives a capacity of 5.
            this.pendingBlocks = new BoundedQueue(this.checker.getOptions().getThreshold() - 1);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private Language GetLanguage()
        {
            Language language = (Language)this.checker.getOptions().getOption(Option.LANGUAGE);
            // An explicit language option overrides the extension for every file.
            return (language != null) ? language : this.LanguageForExtension(this.currentFile.getExtension());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private ILineCounter GetLineCounter(Language language)
        {
            // Counters are keyed by Language and always report to lineHandler.
            ILineCounter counter = (ILineCounter)this.lineCounters.get(language);
            if (counter == null)
            {
                counter = language.GetParserFactory().Create(this.lineHandler, this.checker.getOptions());
                this.lineCounters.put(language, counter);
            }
            return counter;
        }

        [MethodImpl(MethodImplOptions.NoInlining), Throws(new string[]
        {
            "java.io.IOException"
        })]
        public void load(string filename, Reader reader)
        {
            Preconditions.RequireNotNull(filename, "filename");
            this.currentFile = new SourceFile(filename);
            // Reset per file, so the significant count covers only this input.
            this.lineNumber = 0;
            try
            {
                // Tokenize's return value is stored as the raw line count. lineNumber, bumped once
                // for each line that reaches the handler, becomes the significant count.
                this.currentFile.SetLineCounts(this.GetLineCounter(this.GetLanguage()).Tokenize(reader), this.lineNumber);
                // The listener hears about the file only when tokenizing finishes without an
                // exception.
                this.checker.getListener().fileProcessed(this.currentFile);
            }
            finally
            {
                // Runs even on failure, so uncommitted builders are discarded and never carry over
                // into the next file. As a result, a file with fewer lines than the threshold
                // yields no block.
                this.pendingBlocks.Clear();
                this.currentFile = null;
                this.currentBlock = null;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private Language LanguageForExtension(string extension)
        {
            // Returns TEXT whenever isValidLanguage rejects the extension, including the empty
            // one.
            return !Language.isValidLanguage(extension) ? Language.TEXT : Language.valueOf(extension);
        }

        [MethodImpl(MethodImplOptions.NoInlining), Throws(new string[]
        {
            "java.io.IOException"
        })]
        public void load(string filename, InputStream input)
        {
            // InputStreamReader decodes with the platform default charset.
            this.load(filename, new InputStreamReader(input));
        }

        internal static int IncrementLine(StreamLoader loader)
        {
            // Pre-increment, so the new count is returned.
            return ++loader.lineNumber;
        }

        internal static BoundedQueue GetPendingBlocks(StreamLoader loader)
        {
            return loader.pendingBlocks;
        }

        internal static BlockNode SetCurrentBlock(StreamLoader loader, BlockNode block)
        {
            return loader.currentBlock = block;
        }

        internal static SourceFile GetCurrentFile(StreamLoader loader)
        {
            return loader.currentFile;
        }

        internal static BlockNode GetCurrentBlock(StreamLoader loader)
        {
            return loader.currentBlock;
        }

        internal static Checker GetChecker(StreamLoader loader)
        {
            return loader.checker;
        }

        internal sealed class BlockBuilder : Object
        {
            private StreamLoader loader;
            private int startLine;
            private int endLine;
            /// <summary>
            /// Running hash over the lines from startLine to endLine.
            /// </summary>
            private long hash;

            [MethodImpl(MethodImplOptions.NoInlining)]
            private BlockBuilder(StreamLoader loader)
            {
                this.loader = loader;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal BlockBuilder(StreamLoader loader, ConstructorTag tag) : this(loader)
            {
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public void Extend(int lineNumber, LineRange line)
            {
                Preconditions.RequireNotNull(line, "line");
                // Order-sensitive fold: starting from 0, line hashes 4 and then 9 give 4 and then
                // 133.
                this.hash = HashCombiner.Combine(this.hash, line.GetHash());
                this.endLine = lineNumber;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public void Start(int lineNumber, LineRange line)
            {
                this.startLine = lineNumber;
                this.endLine = lineNumber;
                // Clearing the hash lets a builder be reused after Commit.
                this.hash = 0L;
                this.Extend(lineNumber, line);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public void Commit()
            {
                // The new node links to the previous current block before it becomes current, so a
                // file's blocks form a chain from newest back to oldest.
                StreamLoader.SetCurrentBlock(this.loader, new BlockNode(StreamLoader.GetCurrentFile(this.loader), this.startLine, this.endLine, this.hash, StreamLoader.GetCurrentBlock(this.loader)));
                StreamLoader.GetChecker(this.loader).AddBlock(StreamLoader.GetCurrentBlock(this.loader));
            }
        }

        internal sealed class LineHandler : Object, IBlockHandler
        {
            private StreamLoader loader;

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal LineHandler(StreamLoader loader, ConstructorTag tag) : this(loader)
            {
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            private LineHandler(StreamLoader loader)
            {
                this.loader = loader;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public void OnLine(int lineNumber, LineRange line)
            {
                // Counts every line received, whatever lineNumber says.
                StreamLoader.IncrementLine(this.loader);
                Iterator iterator = StreamLoader.GetPendingBlocks(this.loader).GetIterator();
                // Every pending builder takes in the current line before the full check, so the
                // oldest one then covers exactly capacity + 1 lines.
                while (iterator.hasNext())
                {
                    ((StreamLoader.BlockBuilder)iterator.next()).Extend(lineNumber, line);
                }
                BlockBuilder builder;
                if (StreamLoader.GetPendingBlocks(this.loader).Count() == StreamLoader.GetPendingBlocks(this.loader).Capacity())
                {
                    builder = (StreamLoader.BlockBuilder)StreamLoader.GetPendingBlocks(this.loader).RemoveFirst();
                    builder.Commit();
                }
                else
                {
                    builder = new StreamLoader.BlockBuilder(this.loader, null);
                }
                // Start also extends with this line, so a new block includes the line it starts
                // on.
                builder.Start(lineNumber, line);
                StreamLoader.GetPendingBlocks(this.loader).Add(builder);
            }
        }

        internal sealed class ConstructorTag : Object
        {
        	internal ConstructorTag() { throw null; }
        }
    }
}
