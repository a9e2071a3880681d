namespace au.com.rendaro.simian
{
	// The keys of an open-addressing hash table keyed by long, probed linearly from the slot
	// that the key's hash names.
	internal abstract class HashTableBase : HashTableStorage, ILongHasher
	{
		protected internal long[] Keys;

		public int Hash(long value)
		{
			long mixed = (value ^ (long) ((ulong) value >> 32)) * -7046029254386353131L;
			return (int) ((ulong) mixed >> 32);
		}

		protected internal override int AllocateValues(int initialCapacity)
		{
			int capacity = base.AllocateValues(initialCapacity);
			Keys = new long[capacity];
			return capacity;
		}

		public bool Contains(long key)
		{
			return this.IndexOf(key) >= 0;
		}

		// The slot that holds the key, or -1.
		protected internal int IndexOf(long key)
		{
			int mask = States.Length - 1;
			for (int index = this.Hash(key) & mask; States[index] != Free; index = (index + 1) & mask)
			{
				if (States[index] == Full && Keys[index] == key)
				{
					return index;
				}
			}
			return -1;
		}

		// The slot to put the key in: the first released or free one on its probe chain, or
		// -slot-1 where the key already is.
		protected internal int InsertionIndex(long key)
		{
			int mask = States.Length - 1;
			int released = -1;
			int index = this.Hash(key) & mask;
			for (; States[index] != Free; index = (index + 1) & mask)
			{
				if (States[index] == Full && Keys[index] == key)
				{
					return -index - 1;
				}
				if (released < 0 && States[index] == Released)
				{
					released = index;
				}
			}
			return released >= 0 ? released : index;
		}
	}
}
