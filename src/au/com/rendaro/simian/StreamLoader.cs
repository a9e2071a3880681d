using System.Runtime.CompilerServices;
using IKVM.Attributes;
using java.io;
using java.lang;
using java.util;
namespace au.com.rendaro.simian
{
    public sealed class StreamLoader : Object
    {
        private Checker checker;
        private SourceFile currentFile;
        private BlockNode currentBlock;
        private BoundedQueue pendingBlocks;
        private int lineNumber;
        private StreamLoader.LineHandler lineHandler;
        private Map lineCounters;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public StreamLoader(Checker c)
        {
            this.lineHandler = new StreamLoader.LineHandler(this, null);
            this.lineCounters = new HashMap();
            Preconditions.RequireNotNull(c, "checker");
            this.checker = c;
            this.pendingBlocks = new BoundedQueue(this.checker.getOptions().getThreshold() - 1);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private Language GetLanguage()
        {
            Language language = (Language)this.checker.getOptions().getOption(Option.LANGUAGE);
            return (language != null) ? language : this.LanguageForExtension(this.currentFile.getExtension());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private ILineCounter GetLineCounter(Language language)
        {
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
        public void load(string str, Reader r)
        {
            Preconditions.RequireNotNull(str, "filename");
            this.currentFile = new SourceFile(str);
            this.lineNumber = 0;
            try
            {
                this.currentFile.SetLineCounts(this.GetLineCounter(this.GetLanguage()).Tokenize(r), this.lineNumber);
                this.checker.getListener().fileProcessed(this.currentFile);
            }
            finally
            {
                this.pendingBlocks.Clear();
                this.currentFile = null;
                this.currentBlock = null;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private Language LanguageForExtension(string extension)
        {
            return !Language.isValidLanguage(extension) ? Language.TEXT : Language.valueOf(extension);
        }

        [MethodImpl(MethodImplOptions.NoInlining), Throws(new string[]
        {
            "java.io.IOException"
        })]
        public void load(string str, InputStream @is)
        {
            this.load(str, new InputStreamReader(@is));
        }

        internal static int IncrementLine(StreamLoader loader)
        {
            return ++loader.lineNumber;
        }

        internal static BoundedQueue GetBlockStack(StreamLoader loader)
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
                this.hash = HashCombiner.Combine(this.hash, line.GetHash());
                this.endLine = lineNumber;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public void Start(int lineNumber, LineRange line)
            {
                this.startLine = lineNumber;
                this.endLine = lineNumber;
                this.hash = 0L;
                this.Extend(lineNumber, line);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public void Commit()
            {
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
                StreamLoader.IncrementLine(this.loader);
                Iterator iterator = StreamLoader.GetBlockStack(this.loader).GetIterator();
                while (iterator.hasNext())
                {
                    ((StreamLoader.BlockBuilder)iterator.next()).Extend(lineNumber, line);
                }
                BlockBuilder builder;
                if (StreamLoader.GetBlockStack(this.loader).Count() == StreamLoader.GetBlockStack(this.loader).Capacity())
                {
                    builder = (StreamLoader.BlockBuilder)StreamLoader.GetBlockStack(this.loader).RemoveFirst();
                    builder.Commit();
                }
                else
                {
                    builder = new StreamLoader.BlockBuilder(this.loader, null);
                }
                builder.Start(lineNumber, line);
                StreamLoader.GetBlockStack(this.loader).Add(builder);
            }
        }

        internal sealed class ConstructorTag : Object
        {
        	internal ConstructorTag() { throw null; }
        }
    }
}
