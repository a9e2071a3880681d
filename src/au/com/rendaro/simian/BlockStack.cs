/*
 * Keeps a last-in-first-out, singly linked chain of Block values. Push wraps each block in a new
 * node that points at the previous top, so the chain only grows at its head. GetIterator hands the
 * current top to a BlockIterator. The iterator walks from the most recently pushed block back to
 * the first one and yields the blocks, not the nodes. HasNoDuplicate reports whether at most one
 * block has been pushed. Clear calls Detach on each item the iterator yields and then drops the
 * top reference.
 */
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using java.lang;
using java.util;
namespace au.com.rendaro.simian
{
    internal sealed class BlockStack : Object
    {
        /// <summary>
        /// Head of the chain; null while the stack is empty.
        /// </summary>
        private BlockStack.BlockNode top;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public BlockStack()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Iterator GetIterator()
        {
            return new BlockStack.BlockIterator(this.top);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Push(Block block)
        {
            Preconditions.RequireNotNull(block, "block");
            // The new node links to the old top, so every earlier block stays reachable through
            // Next.
            this.top = new BlockStack.BlockNode(this.top, block);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool HasNoDuplicate()
        {
            // True when the stack is empty or holds a single node. For example, after pushing A
            // and then B, the top (B) has a next node (A), so the result is false.
            return !(this.top != null && this.top.HasNext());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Clear()
        {
            Iterator iterator = this.GetIterator();
            while (iterator.hasNext())
            {
                ((global::au.com.rendaro.simian.BlockNode)iterator.next()).Detach();
            }
            // Reset only after the walk, because the iterator was started from this top.
            this.top = null;
        }

        internal sealed class BlockNode : Object
        {
            private BlockStack.BlockNode next;
            private Block block;

            [MethodImpl(MethodImplOptions.NoInlining)]
            public BlockNode(BlockStack.BlockNode next, Block block)
            {
                Preconditions.RequireNotNull(block, "block");
                this.next = next;
                this.block = block;
            }

            public bool HasNext()
            {
                return !(this.next == null);
            }

            public BlockStack.BlockNode Next()
            {
                return this.next;
            }

            public Block GetBlock()
            {
                return this.block;
            }
        }

        internal sealed class BlockIterator : Object, Iterator
        {
            /// <summary>
            /// Node whose block the next call to next() returns; null once the walk has passed the
            /// oldest node.
            /// </summary>
            private BlockStack.BlockNode current;

            [MethodImpl(MethodImplOptions.NoInlining)]
            public BlockIterator(BlockStack.BlockNode first)
            {
                this.current = first;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public void remove()
            {
                // Iteration is read-only; the chain cannot be shortened through the iterator.
                throw new UnsupportedOperationException();
            }

            public bool hasNext()
            {
                return !(this.current == null);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public object next()
            {
                if (this.current != null)
                {
                    Block result = this.current.GetBlock();
                    // Advance before returning, so the following call yields the next older block.
                    this.current = this.current.Next();
                    return result;
                }
                throw new NoSuchElementException();
            }
        }
    }
}
