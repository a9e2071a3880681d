/*
 * Keeps items in a ring array whose length is the capacity fixed at construction: first is the
 * slot of the oldest item, count how many follow it, and every index wraps modulo the array
 * length. Add writes after the newest item, RemoveFirst takes the oldest, and the iterator reads
 * the same live fields.
 */
namespace au.com.rendaro.simian
{
	// A first-in first-out queue of at most Capacity() items, kept in a ring.
	internal sealed class BoundedQueue : java.lang.Object
	{
		private object[] items;

		private int first;

		private int count;

		public BoundedQueue(int capacity)
		{
			Preconditions.Require(capacity > 0, "capacity must be positive");
			items = new object[capacity];
		}

		public int Count()
		{
			return count;
		}

		public int Capacity()
		{
			return items.Length;
		}

		public void Add(object item)
		{
			// The slot after the newest wraps round: with capacity 4, first 3 and count 2, the
			// item goes to (3 + 2) % 4 = 1.
			items[(first + count) % items.Length] = item;
			count++;
		}

		public object RemoveFirst()
		{
			object item = items[first];
			// Clearing the slot drops the queue's reference to the removed item.
			items[first] = null;
			first = (first + 1) % items.Length;
			count--;
			return item;
		}

		public void Clear()
		{
			System.Array.Clear(items, 0, items.Length);
			first = 0;
			count = 0;
		}

		// The items, oldest first.
		public java.util.Iterator GetIterator()
		{
			return new QueueIterator(this);
		}

		private sealed class QueueIterator : java.lang.Object, java.util.Iterator
		{
			private BoundedQueue queue;

			private int index;

			public QueueIterator(BoundedQueue queue)
			{
				this.queue = queue;
			}

			public bool hasNext()
			{
				return index < queue.count;
			}

			public object next()
			{
				if (!this.hasNext())
				{
					throw new java.util.NoSuchElementException();
				}
				// The index counts from the oldest item, so index 0 is the slot at first and the
				// read wraps like Add.
				return queue.items[(queue.first + index++) % queue.items.Length];
			}
		}
	}
}
