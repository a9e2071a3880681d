/*
 * Maps primitive long keys to objects in an open-addressing table whose Keys and States arrays
 * come from HashTableBase. This class adds a Values array that it keeps parallel to those arrays:
 * AllocateValues sizes it to the base capacity, Rehash rebuilds all three together, and
 * ReleaseSlot clears the value when the base frees a slot. Put relies on InsertionIndex returning
 * a negative code when the key is already stored. Bulk reads scan the slots and keep only those
 * marked Full.
 */
using System;
using IKVM.Attributes;
using ikvm.@internal;
namespace au.com.rendaro.simian
{
    [Modifiers(Modifiers.Final), SourceFile(null)]
    internal sealed class LongKeyHashMap : HashTableBase
    {

        /// <summary>
        /// Values[i] belongs to Keys[i] and counts only when States[i] is Full.
        /// </summary>
        [NonSerialized]
        protected internal object[] Values;

        public LongKeyHashMap()
        {
        }


        protected internal override void ReleaseSlot(int index)
        {
            base.ReleaseSlot(index);
            Values[index] = null;
        }


        public EntryIterator GetEntryIterator()
        {
            return new EntryIterator(this);
        }


        /// <summary>
        /// Uses the capacity the base chose, which keeps the value indices aligned with the key and
        /// state slots.
        /// </summary>
        protected internal override int AllocateValues(int initialCapacity)
        {
            int capacity = base.AllocateValues(initialCapacity);
            Values = new object[capacity];
            return capacity;
        }


        /// <summary>
        /// InsertionIndex returns -(i+1) for a key already in slot i, so -4 gives slot 3; in that
        /// case the old value is returned and the entry count stays the same. A null return means
        /// either a new key or a stored null.
        /// </summary>
        public object Put(long key, object value)
        {
            object previous = null;
            int index = InsertionIndex(key);
            bool isNewMapping = true;
            if (index < 0)
            {
                index = -index - 1;
                previous = Values[index];
                isNewMapping = false;
            }
            // Read before the slot is marked Full, so PostInsertHook can tell a Free slot apart
            // from a reused non-free one.
            int previousState = States[index];
            Keys[index] = key;
            States[index] = Full;
            Values[index] = value;
            if (isNewMapping)
            {
                PostInsertHook(previousState == Free);
            }
            return previous;
        }


        /// <summary>
        /// The new arrays are installed before any key is reinserted, so InsertionIndex probes the
        /// new table; only Full slots are copied, and PostInsertHook is not called because the
        /// entry count does not change.
        /// </summary>
        protected internal override void Rehash(int newCapacity)
        {
            int oldCapacity = Keys.Length;
            long[] oldKeys = Keys;
            object[] oldValues = Values;
            byte[] oldStates = States;
            Keys = new long[newCapacity];
            Values = new object[newCapacity];
            States = new byte[newCapacity];
            for (int i = oldCapacity; i-- > 0;)
            {
                if (oldStates[i] == Full)
                {
                    long key = oldKeys[i];
                    int index = InsertionIndex(key);
                    Keys[index] = key;
                    Values[index] = oldValues[i];
                    States[index] = Full;
                }
            }
        }


        /// <summary>
        /// Returns null both for a missing key and for a key mapped to null; ContainsKey tells the
        /// two cases apart.
        /// </summary>
        public object Get(long key)
        {
            int index = IndexOf(key);
            return index >= 0 ? Values[index] : null;
        }


        /// <summary>
        /// After base.Clear, every slot is reset to Free with a zero key and null value, which
        /// drops the references the table held.
        /// </summary>
        public override void Clear()
        {
            base.Clear();
            long[] keys = Keys;
            object[] values = Values;
            byte[] states = States;
            for (int i = keys.Length; i-- > 0;)
            {
                keys[i] = 0L;
                values[i] = null;
                states[i] = Free;
            }
        }


        public object Remove(long key)
        {
            object previous = null;
            int index = IndexOf(key);
            if (index >= 0)
            {
                previous = Values[index];
                ReleaseSlot(index);
            }
            return previous;
        }


        /// <summary>
        /// Filled from the highest slot downward, so the order follows the table layout rather than
        /// insertion order; this relies on the number of Full slots equalling Size().
        /// </summary>
        public object[] GetValues()
        {
            object[] result = new object[Size()];
            object[] values = Values;
            byte[] states = States;
            int count = 0;
            for (int i = values.Length; i-- > 0;)
            {
                if (states[i] == Full)
                {
                    result[count++] = values[i];
                }
            }
            return result;
        }


        public long[] GetKeys()
        {
            long[] result = new long[Size()];
            long[] keys = Keys;
            byte[] states = States;
            int count = 0;
            for (int i = keys.Length; i-- > 0;)
            {
                if (states[i] == Full)
                {
                    result[count++] = keys[i];
                }
            }
            return result;
        }


        /// <summary>
        /// A null argument matches only slots that are Full and hold null; any other value matches
        /// by reference or by Java equals, which takes a linear scan of the table.
        /// </summary>
        public bool ContainsValue(object value)
        {
            byte[] states = States;
            object[] values = Values;
            if (null == value)
            {
                for (int i = values.Length; i-- > 0;)
                {
                    if (states[i] == Full && value == values[i])
                    {
                        return true;
                    }
                }
            }
            else
            {
                for (int i = values.Length; i-- > 0;)
                {
                    if (states[i] == Full && (value == values[i] || java.lang.Object.instancehelper_equals(value, values[i])))
                    {
                        return true;
                    }
                }
            }
            return false;
        }


        public bool ContainsKey(long key)
        {
            return Contains(key);
        }
    }
}
