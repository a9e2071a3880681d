// Stand-in for the parts of the Java class library's java.util that the project calls,
// handing on to .NET's collections.
using Generic = global::System.Collections.Generic;

namespace java.util
{
	public interface Iterator
	{
		bool hasNext();

		object next();
	}

	public interface Collection
	{
		Iterator iterator();

		int size();

		bool isEmpty();

		bool contains(object o);

		bool add(object o);

		bool addAll(Collection c);
	}

	public interface Set : Collection
	{
	}

	public interface SortedSet : Set
	{
	}

	public interface List : Collection
	{
		object get(int index);
	}

	public interface Map
	{
		object put(object key, object value);

		object get(object key);

		bool containsKey(object key);

		object remove(object key);

		void clear();

		Collection values();
	}

	// A Java collection over a .NET one.
	public abstract class AbstractCollection : java.lang.Object, Collection
	{
		internal readonly Generic.ICollection<object> items;

		internal AbstractCollection(Generic.ICollection<object> items)
		{
			this.items = items;
		}

		public Iterator iterator()
		{
			return new EnumeratorIterator(this.items.GetEnumerator());
		}

		public int size()
		{
			return this.items.Count;
		}

		public bool isEmpty()
		{
			return this.items.Count == 0;
		}

		public bool contains(object o)
		{
			return this.items.Contains(o);
		}

		public bool add(object o)
		{
			int count = this.items.Count;
			this.items.Add(o);
			return this.items.Count != count;
		}

		public bool addAll(Collection c)
		{
			bool changed = false;
			for (Iterator i = c.iterator(); i.hasNext();)
			{
				changed |= this.add(i.next());
			}
			return changed;
		}
	}

	internal sealed class EnumeratorIterator : java.lang.Object, Iterator
	{
		private readonly Generic.IEnumerator<object> enumerator;
		private bool more;

		internal EnumeratorIterator(Generic.IEnumerator<object> enumerator)
		{
			this.enumerator = enumerator;
			this.more = this.Advance();
		}

		private bool Advance()
		{
			try
			{
				return this.enumerator.MoveNext();
			}
			catch (global::System.InvalidOperationException)
			{
				throw new ConcurrentModificationException();
			}
		}

		public bool hasNext()
		{
			return this.more;
		}

		public object next()
		{
			if (!this.more)
			{
				throw new NoSuchElementException();
			}
			object current = this.enumerator.Current;
			this.more = this.Advance();
			return current;
		}
	}

	internal sealed class ValuesCollection : AbstractCollection
	{
		internal ValuesCollection(Generic.ICollection<object> values) : base(values)
		{
		}
	}

	public sealed class HashSet : AbstractCollection, Set
	{
		public HashSet() : base(new Generic.HashSet<object>())
		{
		}

		public HashSet(Collection c) : this()
		{
			this.addAll(c);
		}
	}

	// Ordered through Comparable (.NET's IComparable).
	public sealed class TreeSet : AbstractCollection, SortedSet
	{
		public TreeSet(Collection c) : base(new Generic.SortedSet<object>(Arrays.NaturalOrder))
		{
			this.addAll(c);
		}
	}

	public sealed class LinkedList : AbstractCollection, List
	{
		public LinkedList() : base(new Generic.List<object>())
		{
		}

		internal LinkedList(object[] array) : base(new Generic.List<object>(array))
		{
		}

		public object get(int index)
		{
			return ((Generic.List<object>) this.items)[index];
		}
	}

	// A Java map over a .NET dictionary.
	public abstract class AbstractMap : java.lang.Object, Map
	{
		private readonly Generic.IDictionary<object, object> entries;

		internal AbstractMap(Generic.IDictionary<object, object> entries)
		{
			this.entries = entries;
		}

		public object put(object key, object value)
		{
			object previous = this.get(key);
			this.entries[key] = value;
			return previous;
		}

		/// <summary>
		/// A null key throws ArgumentNullException from the .NET dictionary in this stub, unlike
		/// Java's HashMap, which allows a null key.
		/// </summary>
		public object get(object key)
		{
			object value;
			return this.entries.TryGetValue(key, out value) ? value : null;
		}

		public bool containsKey(object key)
		{
			return this.entries.ContainsKey(key);
		}

		public object remove(object key)
		{
			object previous = this.get(key);
			this.entries.Remove(key);
			return previous;
		}

		public void clear()
		{
			this.entries.Clear();
		}

		public Collection values()
		{
			return new ValuesCollection(this.entries.Values);
		}
	}

	public sealed class HashMap : AbstractMap
	{
		public HashMap() : base(new Generic.Dictionary<object, object>())
		{
		}
	}

	// Ordered through Comparable (.NET's IComparable).
	public sealed class TreeMap : AbstractMap
	{
		public TreeMap() : base(new Generic.SortedDictionary<object, object>(Arrays.NaturalOrder))
		{
		}
	}

	public static class Arrays
	{
		/// <summary>
		/// A non-Comparable element gives InvalidCastException in this stub, unlike Java's TreeSet
		/// and TreeMap, which throw ClassCastException.
		/// </summary>
		internal static readonly Generic.IComparer<object> NaturalOrder = Generic.Comparer<object>.Create((a, b) => ((global::System.IComparable) a).CompareTo(b));

		/// <summary>
		/// Copies the array into a growable list in this stub, unlike Java, whose list is
		/// fixed-size and writes through to the array.
		/// </summary>
		public static List asList(object[] array)
		{
			return new LinkedList(array);
		}
	}

	public static class Collections
	{
		public static Map unmodifiableMap(Map map)
		{
			return new UnmodifiableMap(map);
		}

		private sealed class UnmodifiableMap : java.lang.Object, Map
		{
			private readonly Map map;

			internal UnmodifiableMap(Map map)
			{
				this.map = map;
			}

			public object put(object key, object value)
			{
				throw new java.lang.UnsupportedOperationException();
			}

			public object get(object key)
			{
				return this.map.get(key);
			}

			public bool containsKey(object key)
			{
				return this.map.containsKey(key);
			}

			public object remove(object key)
			{
				throw new java.lang.UnsupportedOperationException();
			}

			public void clear()
			{
				throw new java.lang.UnsupportedOperationException();
			}

			public Collection values()
			{
				return this.map.values();
			}
		}
	}

	public class NoSuchElementException : java.lang.Throwable
	{
		public NoSuchElementException() : base(null)
		{
		}
	}

	public class ConcurrentModificationException : java.lang.Throwable
	{
		public ConcurrentModificationException() : base(null)
		{
		}
	}
}
