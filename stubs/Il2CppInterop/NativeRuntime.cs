// Stand-in for the game's native IL2CPP runtime under Il2CppInterop, which is not here: the
// runtime's own records of classes, fields and methods, and the managed data it keeps beside a
// native object. Handles given out for them are GC handles of these records.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Il2CppInterop.Runtime.Injection;

namespace Il2CppInterop.Runtime.Runtime
{
	internal static class NativeHandle
	{
		/// <summary>
		/// The same key always gives the same handle; a new key gets a handle to a new record.
		/// </summary>
		internal static IntPtr GetOrAdd<TKey, T>(Dictionary<TKey, IntPtr> handles, TKey key, Func<T> create)
		{
			if (!handles.TryGetValue(key, out IntPtr handle))
			{
				handle = GCHandle.ToIntPtr(GCHandle.Alloc(create()));
				handles.Add(key, handle);
			}
			return handle;
		}

		internal static T Target<T>(IntPtr handle)
		{
			return (T)GCHandle.FromIntPtr(handle).Target;
		}
	}
}

namespace Il2CppInterop.Runtime.Runtime.VersionSpecific.Class
{
	internal sealed class NativeClass
	{
		/// <summary>
		/// An object starts with its class handle and a monitor slot; its fields follow.
		/// </summary>
		internal const int HeaderSize = 2 * 8;

		internal readonly Dictionary<string, IntPtr> m_fields = new Dictionary<string, IntPtr>();
		internal readonly Dictionary<int, IntPtr> m_methods = new Dictionary<int, IntPtr>();
		internal readonly Dictionary<string, IntPtr> m_nestedTypes = new Dictionary<string, IntPtr>();
		internal int m_instanceSize = HeaderSize;

		internal uint AddFieldSlot()
		{
			uint offset = (uint)m_instanceSize;
			m_instanceSize += 8;
			return offset;
		}
	}
}

namespace Il2CppInterop.Runtime.Runtime.VersionSpecific.Field
{
	internal sealed class NativeField
	{
		internal readonly uint m_offset;
		internal IntPtr m_staticValue;

		internal NativeField(uint offset)
		{
			m_offset = offset;
		}
	}
}

namespace Il2CppInterop.Runtime.Runtime.VersionSpecific.MethodInfo
{
	internal sealed class NativeMethod
	{
		internal NativeMethodBody m_body;
	}
}

namespace Il2CppInterop.Runtime.Attributes
{
	/// <summary>
	/// Managed data kept beside a native object, one value of each type per object pointer, so that
	/// every wrapper of that pointer sees the same value.
	/// </summary>
	internal static class NativeObjectAttributes
	{
		private static readonly Dictionary<(IntPtr, Type), object> s_attributes = new Dictionary<(IntPtr, Type), object>();

		internal static T Get<T>(IntPtr obj, Func<T> create)
		{
			if (!s_attributes.TryGetValue((obj, typeof(T)), out object value))
			{
				value = create();
				s_attributes.Add((obj, typeof(T)), value);
			}
			return (T)value;
		}

		internal static void Set<T>(IntPtr obj, T value)
		{
			s_attributes[(obj, typeof(T))] = value;
		}
	}
}
