/*
 * Iterates a hash table's occupied slots by walking downward from the current index to the next
 * slot marked Full, after checking that the table's size still equals the count captured in
 * ExpectedModCount.
 */
using IKVM.Attributes;
using java.lang;
using java.util;
namespace au.com.rendaro.simian
{
    [SourceFile(null)]
    internal abstract class OccupiedSlotIterator : MapIteratorBase
    {

        [Modifiers(Modifiers.Protected | Modifiers.Final)]
        protected internal HashTableStorage Storage;


        public OccupiedSlotIterator(HashTableStorage storage)
            : base(storage)
        {
            Storage = storage;
        }


        /// <summary>
        /// Returns -1 when no lower Full slot exists; for example, with CurrentIndex 5 and only
        /// slot 2 Full, slots 4 and 3 are skipped and the result is 2.
        /// </summary>
        protected internal sealed override int FindNextIndex()
        {
            if (ExpectedModCount != Storage.Size())
            {
                throw new ConcurrentModificationException();
            }
            byte[] states = Storage.States;
            int index = CurrentIndex;
            while (index-- > 0 && states[index] != HashTableStorage.Full)
            {
            }
            return index;
        }
    }
}
