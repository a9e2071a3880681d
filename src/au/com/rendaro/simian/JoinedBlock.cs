/*
 * Builds a block that covers two other block nodes, from the start line of top to the end line of
 * bottom. Its hash is folded from the two child hashes, and the new block registers itself as a
 * parent of both. Detach and RemoveChild undo that link from either side. Detach tells each
 * remaining child to drop this parent, and RemoveChild clears whichever child reference matches
 * the given block.
 */
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using java.io;
using java.lang;
using java.util;
namespace au.com.rendaro.simian
{
    internal sealed class JoinedBlock : BlockNode
    {
        private BlockNode top;
        private BlockNode bottom;

        [MethodImpl(MethodImplOptions.NoInlining)]
        private JoinedBlock(SourceFile file, int startLine, int endLine, long hash, BlockNode previous, BlockNode top, BlockNode bottom) : base(file, startLine, endLine, hash, previous)
        {
            this.top = top;
            this.bottom = bottom;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static BlockNode Join(BlockNode previous, BlockNode top, BlockNode bottom)
        {
            Preconditions.RequireNotNull(top, "top");
            Preconditions.RequireNotNull(bottom, "bottom");
            // The hash is Combine(topHash, bottomHash), so the order of the children matters. For
            // example, child hashes 2 and 3 give 65 in that order and 95 the other way round.
            JoinedBlock joined = new JoinedBlock(top.getSourceFile(), top.getStartLineNumber(), bottom.getEndLineNumber(), HashCombiner.Combine(top.GetHash(), bottom.GetHash()), previous, top, bottom);
            top.AddParent(joined);
            bottom.AddParent(joined);
            return joined;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Detach()
        {
            base.Detach();
            // The null checks let Detach run more than once, and skip any child already dropped
            // through RemoveChild.
            if (this.top != null)
            {
                this.top.RemoveParent(this);
                this.top = null;
            }
            if (this.bottom != null)
            {
                this.bottom.RemoveParent(this);
                this.bottom = null;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal override void RemoveChild(Block block)
        {
            Preconditions.RequireNotNull(block, "block");
            // Reference comparison: the block must be exactly one of the two children, otherwise
            // Fail is called.
            if (this.top == block)
            {
                this.top = null;
            }
            else if (this.bottom == block)
            {
                this.bottom = null;
            }
            else
            {
                Preconditions.Fail("Not a child");
            }
        }
    }
}
