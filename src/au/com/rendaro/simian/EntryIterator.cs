/*
 * Cursor over the occupied slots of a LongKeyHashMap that reads the key and value at the current
 * slot and can replace the value in place.
 */
using IKVM.Attributes;
using ikvm.@internal;
using java.lang;
using java.util;
namespace au.com.rendaro.simian
{
    [Modifiers(Modifiers.Final), SourceFile(null)]
    internal sealed class EntryIterator : OccupiedSlotIterator
    {

        [Modifiers(Modifiers.Private | Modifiers.Final)]
        private LongKeyHashMap map;

        public EntryIterator(LongKeyHashMap map)
            : base(map)
        {
            this.map = map;
        }


        /// <summary>
        /// Call before the getters, since CurrentIndex names an occupied slot only after Advance;
        /// throws NoSuchElementException when none is left.
        /// </summary>
        public void MoveNext()
        {
            Advance();
        }


        public object GetValue()
        {
            return map.Values[CurrentIndex];
        }


        public long GetKey()
        {
            return map.Keys[CurrentIndex];
        }


        /// <summary>
        /// Changes only the value array, not the size, so a later Remove still passes the base size
        /// check.
        /// </summary>
        public object SetValue(object value)
        {
            object previous = GetValue();
            map.Values[CurrentIndex] = value;
            return previous;
        }
    }
}
