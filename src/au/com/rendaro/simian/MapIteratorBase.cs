/*
 * Shared cursor state for iterators over a HashTableCore: subclasses supply FindNextIndex, which
 * gives a slot index or a negative value when none remains, and Advance moves the cursor there.
 */
using IKVM.Attributes;
using java.lang;
using java.util;
namespace au.com.rendaro.simian
{
    [SourceFile(null)]
    internal abstract class MapIteratorBase : Object
    {

        [Modifiers(Modifiers.Protected | Modifiers.Final)]
        protected internal HashTableCore Table;

        protected internal int ExpectedModCount;

        protected internal int CurrentIndex;

        protected internal abstract int FindNextIndex();


        public MapIteratorBase(HashTableCore table)
        {
            Table = table;
            // Holds the table's Size(), not a change counter; Remove compares against it to notice
            // changes made outside this iterator.
            ExpectedModCount = Table.Size();
            CurrentIndex = Table.Capacity();
        }


        public virtual bool HasNext()
        {
            return FindNextIndex() >= 0;
        }


        public virtual void Remove()
        {
            if (ExpectedModCount != Table.Size())
            {
                throw new ConcurrentModificationException();
            }
            Table.ReleaseSlot(CurrentIndex);
            // Lowered to match the table after the slot is released, so a following Remove passes
            // the size check.
            ExpectedModCount--;
        }


        protected internal void Advance()
        {
            CurrentIndex = FindNextIndex();
            if (CurrentIndex < 0)
            {
                throw new NoSuchElementException();
            }
        }
    }
}
