/*
 * Models a block of lines in a source file, with its hash, as a node in a doubly linked chain that
 * can be covered by up to two parent nodes. Links are kept symmetric: setting one side of a link
 * sets the other. Detach takes a node out of the chain and asks each parent to drop it.
 */
namespace au.com.rendaro.simian
{
	internal class BlockNode : java.lang.Object, Block
	{
		private SourceFile sourceFile;

		private int startLineNumber;

		private int endLineNumber;

		private long hash;

		private BlockNode previous;

		private BlockNode next;

		private BlockNode firstParent;

		private BlockNode secondParent;

		public BlockNode(SourceFile sourceFile, int startLineNumber, int endLineNumber, long hash, BlockNode previous)
		{
			Preconditions.RequireNotNull(sourceFile, "sourceFile");
			this.sourceFile = sourceFile;
			this.startLineNumber = startLineNumber;
			this.endLineNumber = endLineNumber;
			this.hash = hash;
			this.SetPrevious(previous);
		}

		public virtual void Detach()
		{
			this.SetNext(null);
			this.SetPrevious(null);
			if (firstParent != null)
			{
				firstParent.RemoveChild(this);
			}
			if (secondParent != null)
			{
				secondParent.RemoveChild(this);
			}
		}

		/// <summary>
		/// Sets both sides of the link: the old previous node loses its next, and the new one gets
		/// this node as its next. The two setters call each other, and the equality check at the
		/// top of each one ends that exchange. After a.SetPrevious(b), a.previous is b, b.next is
		/// a, and the node a used to follow has no next.
		/// </summary>
		private void SetPrevious(BlockNode node)
		{
			if (previous == node)
			{
				return;
			}
			BlockNode old = previous;
			previous = node;
			if (old != null)
			{
				old.SetNext(null);
			}
			if (node != null)
			{
				node.SetNext(this);
			}
		}

		public BlockNode GetNext()
		{
			return next;
		}

		private void SetNext(BlockNode node)
		{
			if (next == node)
			{
				return;
			}
			BlockNode old = next;
			next = node;
			if (old != null)
			{
				old.SetPrevious(null);
			}
			if (node != null)
			{
				node.SetPrevious(this);
			}
		}

		/// <summary>
		/// A plain node has no children, so this call fails; Detach on a node whose parent is a
		/// plain BlockNode therefore fails too.
		/// </summary>
		protected internal virtual void RemoveChild(Block block)
		{
			Preconditions.Fail("No children");
		}

		public SourceFile getSourceFile()
		{
			return sourceFile;
		}

		public int getStartLineNumber()
		{
			return startLineNumber;
		}

		public int getEndLineNumber()
		{
			return endLineNumber;
		}

		public long GetHash()
		{
			return hash;
		}

		public bool IsFirst()
		{
			return previous == null;
		}

		public bool HasNext()
		{
			return this.GetNext() != null;
		}

		/// <summary>
		/// True while at least one parent covers this node.
		/// </summary>
		public bool isSubsumed()
		{
			return firstParent != null || secondParent != null;
		}

		/// <summary>
		/// Fills the first free parent slot; a third parent fails.
		/// </summary>
		protected internal void AddParent(BlockNode parent)
		{
			Preconditions.Require(parent != null, "block can't be null");
			if (firstParent == null)
			{
				firstParent = parent;
			}
			else if (secondParent == null)
			{
				secondParent = parent;
			}
			else
			{
				Preconditions.Fail("Already two parents");
			}
		}

		/// <summary>
		/// Frees the slot that holds this exact reference; a block in neither slot fails.
		/// </summary>
		protected internal void RemoveParent(Block block)
		{
			Preconditions.RequireNotNull(block, "block");
			if (firstParent == block)
			{
				firstParent = null;
			}
			else if (secondParent == block)
			{
				secondParent = null;
			}
			else
			{
				Preconditions.Fail("Not a parent");
			}
		}
	}
}
