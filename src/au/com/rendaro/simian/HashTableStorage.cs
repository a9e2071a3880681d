namespace au.com.rendaro.simian
{
	// The state of each slot of an open-addressing hash table.
	internal abstract class HashTableStorage : HashTableCore
	{
		public const byte Free = 0;

		public const byte Full = 1;

		public const byte Released = 2;

		protected internal byte[] States;

		public override int Capacity()
		{
			return States.Length;
		}

		// A released slot keeps its place in the probe chains, so that no other slot moves.
		protected internal override void ReleaseSlot(int index)
		{
			States[index] = Released;
			base.ReleaseSlot(index);
		}

		protected internal override int AllocateValues(int initialCapacity)
		{
			int capacity = base.AllocateValues(initialCapacity);
			States = new byte[capacity];
			return capacity;
		}
	}
}
