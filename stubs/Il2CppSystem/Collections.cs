// Stand-in for the game's interop corlib collections (Il2CppSystem.Collections.Generic): each
// collection is a native object, and its contents are kept beside that object by pointer, so every
// wrapper made over the same pointer sees the same contents.
using System;
using System.Collections;
using System.Collections.Generic;
using Il2CppInterop.Runtime.Attributes;

namespace Il2CppSystem.Collections
{
	public abstract class NativeCollection<TContents> : Il2CppSystem.Object where TContents : new()
	{
		protected NativeCollection(IntPtr pointer) : base(pointer)
		{
		}

		protected NativeCollection()
		{
		}

		protected TContents Contents => NativeObjectAttributes.Get(Pointer, () => new TContents());
	}
}

namespace Il2CppSystem.Collections.Generic
{
	public class List<T> : NativeCollection<System.Collections.Generic.List<T>>, IEnumerable<T>
	{
		public List(IntPtr pointer) : base(pointer)
		{
		}

		public List()
		{
		}

		public int Count => Contents.Count;

		public void Add(T item) => Contents.Add(item);

		public bool Contains(T item) => Contents.Contains(item);

		public void Clear() => Contents.Clear();

		public IEnumerator<T> GetEnumerator() => Contents.GetEnumerator();

		IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
	}

	public class Dictionary<TKey, TValue> : NativeCollection<System.Collections.Generic.Dictionary<TKey, TValue>>, IEnumerable<KeyValuePair<TKey, TValue>>
	{
		public Dictionary(IntPtr pointer) : base(pointer)
		{
		}

		public Dictionary()
		{
		}

		public TValue this[TKey key]
		{
			// A missing key throws System's KeyNotFoundException straight from this stub, whereas
			// the interop dictionary raises it from the native side as an Il2CppException.
			get => Contents[key];
			set => Contents[key] = value;
		}

		public void Add(TKey key, TValue value) => Contents.Add(key, value);

		public bool Remove(TKey key) => Contents.Remove(key);

		public bool ContainsKey(TKey key) => Contents.ContainsKey(key);

		public bool TryGetValue(TKey key, out TValue value) => Contents.TryGetValue(key, out value);

		public void Clear() => Contents.Clear();

		public IEnumerator<KeyValuePair<TKey, TValue>> GetEnumerator() => Contents.GetEnumerator();

		IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
	}

	public class Queue<T> : NativeCollection<System.Collections.Generic.Queue<T>>
	{
		public Queue(IntPtr pointer) : base(pointer)
		{
		}

		public Queue()
		{
		}

		public int Count => Contents.Count;

		public void Enqueue(T item) => Contents.Enqueue(item);

		public T Dequeue() => Contents.Dequeue();
	}
}
