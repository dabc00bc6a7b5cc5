// Stand-in for Il2CppInterop.Runtime's IL2CPP class over the game's native IL2CPP runtime, which is
// not here. Classes, fields and methods are handles into a small managed emulation of that runtime
// (see NativeRuntime.cs); objects and strings are real blocks of unmanaged memory, read and
// written by the wrappers through pointers.
using System;
using System.Runtime.InteropServices;
using Il2CppInterop.Runtime.InteropTypes;
using Il2CppInterop.Runtime.Injection;
using Il2CppInterop.Runtime.Runtime;
using Il2CppInterop.Runtime.Runtime.VersionSpecific.Class;
using Il2CppInterop.Runtime.Runtime.VersionSpecific.Field;
using Il2CppInterop.Runtime.Runtime.VersionSpecific.MethodInfo;

namespace Il2CppInterop.Runtime
{
	public static unsafe class IL2CPP
	{
		private static readonly System.Collections.Generic.Dictionary<string, IntPtr> s_classes = new System.Collections.Generic.Dictionary<string, IntPtr>();

		public static IntPtr GetIl2CppClass(string assemblyName, string namespaceName, string className)
		{
			return NativeHandle.GetOrAdd(s_classes, assemblyName + ":" + namespaceName + "." + className, () => new NativeClass());
		}

		public static IntPtr GetIl2CppNestedType(IntPtr enclosingType, string nestedTypeName)
		{
			return NativeHandle.GetOrAdd(NativeHandle.Target<NativeClass>(enclosingType).m_nestedTypes, nestedTypeName, () => new NativeClass());
		}

		public static IntPtr GetIl2CppField(IntPtr clazz, string fieldName)
		{
			NativeClass nativeClass = NativeHandle.Target<NativeClass>(clazz);
			return NativeHandle.GetOrAdd(nativeClass.m_fields, fieldName, () => new NativeField(nativeClass.AddFieldSlot()));
		}

		public static IntPtr GetIl2CppMethodByToken(IntPtr clazz, int token)
		{
			return NativeHandle.GetOrAdd(NativeHandle.Target<NativeClass>(clazz).m_methods, token, () => new NativeMethod());
		}

		public static void il2cpp_runtime_class_init(IntPtr klass)
		{
		}

		/// <summary>
		/// A zeroed block: the class handle in its header, then a slot for each of the class's fields.
		/// A zero class gives a header alone, for objects made on the managed side.
		/// </summary>
		public static IntPtr il2cpp_object_new(IntPtr klass)
		{
			int size = klass == IntPtr.Zero ? NativeClass.HeaderSize : NativeHandle.Target<NativeClass>(klass).m_instanceSize;
			IntPtr obj = (IntPtr)NativeMemory.AllocZeroed((nuint)size);
			*(IntPtr*)obj = klass;
			return obj;
		}

		public static uint il2cpp_field_get_offset(IntPtr field)
		{
			return NativeHandle.Target<NativeField>(field).m_offset;
		}

		public static void il2cpp_gc_wbarrier_set_field(IntPtr obj, IntPtr targetAddress, IntPtr value)
		{
			*(IntPtr*)targetAddress = value;
		}

		/// <summary>
		/// Static fields hold object pointers: get writes the pointer to the address given, set takes
		/// the pointer itself.
		/// </summary>
		public static void il2cpp_field_static_get_value(IntPtr field, void* value)
		{
			*(IntPtr*)value = NativeHandle.Target<NativeField>(field).m_staticValue;
		}

		public static void il2cpp_field_static_set_value(IntPtr field, void* value)
		{
			NativeHandle.Target<NativeField>(field).m_staticValue = (IntPtr)value;
		}

		/// <summary>
		/// Runs the body the host set for the method (see NativeMethodBodies); a method with no body
		/// does nothing and returns zero. A body's exception comes back as a native exception object.
		/// </summary>
		public static IntPtr il2cpp_runtime_invoke(IntPtr method, IntPtr obj, void** param, out IntPtr exc)
		{
			exc = IntPtr.Zero;
			NativeMethodBody body = NativeHandle.Target<NativeMethod>(method).m_body;
			if (body == null)
			{
				return IntPtr.Zero;
			}
			try
			{
				return body(obj, (IntPtr*)param);
			}
			catch (Exception exception)
			{
				exc = Il2CppException.CreateNativeException(exception.Message);
				return IntPtr.Zero;
			}
		}

		public static IntPtr il2cpp_object_get_virtual_method(IntPtr obj, IntPtr method)
		{
			return method;
		}

		/// <summary>
		/// A native string is its length followed by its UTF-16 characters.
		/// </summary>
		public static IntPtr ManagedStringToIl2Cpp(string str)
		{
			if (str == null)
			{
				return IntPtr.Zero;
			}
			IntPtr native = (IntPtr)NativeMemory.Alloc((nuint)(sizeof(int) + str.Length * sizeof(char)));
			*(int*)native = str.Length;
			str.AsSpan().CopyTo(new Span<char>((void*)(native + sizeof(int)), str.Length));
			return native;
		}

		public static string Il2CppStringToManaged(IntPtr il2CppString)
		{
			if (il2CppString == IntPtr.Zero)
			{
				return null;
			}
			return new string((char*)(il2CppString + sizeof(int)), 0, *(int*)il2CppString);
		}

		public static IntPtr Il2CppObjectBaseToPtr(Il2CppObjectBase obj)
		{
			return obj == null ? IntPtr.Zero : obj.Pointer;
		}

		public static IntPtr Il2CppObjectBaseToPtrNotNull(Il2CppObjectBase obj)
		{
			IntPtr pointer = Il2CppObjectBaseToPtr(obj);
			if (pointer == IntPtr.Zero)
			{
				throw new NullReferenceException("The wrapper has no native object.");
			}
			return pointer;
		}
	}

	public static class Il2CppClassPointerStore<T>
	{
		public static IntPtr NativeClassPtr;
	}
}
