namespace au.com.rendaro.simian
{
	// The bookkeeping of an open-addressing hash table: how many slots are full and how many
	// were never used, and when the table must grow or be swept of released slots.
	internal abstract class HashTableCore : java.lang.Object
	{
		private const int DefaultCapacity = 64;

		private int size;

		private int free;

		public HashTableCore()
		{
			this.AllocateValues(DefaultCapacity);
		}

		public int Size()
		{
			return size;
		}

		public bool IsEmpty()
		{
			return size == 0;
		}

		public abstract int Capacity();

		public virtual void Clear()
		{
			size = 0;
			free = this.Capacity();
		}

		protected internal virtual void ReleaseSlot(int index)
		{
			size--;
		}

		// Returns the capacity chosen for the initial capacity: a power of two, so that a
		// table never fuller than half keeps free slots to end every probe.
		protected internal virtual int AllocateValues(int initialCapacity)
		{
			int capacity = DefaultCapacity;
			while (capacity < initialCapacity)
			{
				capacity <<= 1;
			}
			free = capacity - size;
			return capacity;
		}

		protected internal abstract void Rehash(int newCapacity);

		protected internal void PostInsertHook(bool usedFreeSlot)
		{
			if (usedFreeSlot)
			{
				free--;
			}
			size++;
			int capacity = this.Capacity();
			if (capacity - free > capacity / 2)
			{
				this.Rehash(size * 4 > capacity ? capacity * 2 : capacity);
				free = this.Capacity() - size;
			}
		}
	}
}
