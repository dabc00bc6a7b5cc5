// Stand-in for Il2CppInterop.Runtime's interop base types and Il2CppException, over the
// stand-in IL2CPP runtime: a wrapper holds only the pointer of its native object.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Il2CppInterop.Runtime.InteropTypes
{
	public class Il2CppObjectBase
	{
		public IntPtr Pointer { get; }

		public Il2CppObjectBase(IntPtr pointer)
		{
			Pointer = pointer;
		}

		/// <summary>
		/// For objects made on the managed side: allocates a native object of no class.
		/// </summary>
		public Il2CppObjectBase() : this(IL2CPP.il2cpp_object_new(IntPtr.Zero))
		{
		}
	}
}

namespace Il2CppInterop.Runtime.InteropTypes.Arrays
{
	/// <summary>
	/// A native array: its length, then a native string pointer for each element.
	/// </summary>
	public unsafe class Il2CppStringArray : Il2CppObjectBase, IEnumerable<string>
	{
		public Il2CppStringArray(string[] arr) : base((IntPtr)NativeMemory.Alloc((nuint)((arr.Length + 1) * sizeof(IntPtr))))
		{
			*(IntPtr*)Pointer = arr.Length;
			for (int i = 0; i < arr.Length; i++)
			{
				((IntPtr*)Pointer)[i + 1] = IL2CPP.ManagedStringToIl2Cpp(arr[i]);
			}
		}

		public IEnumerator<string> GetEnumerator()
		{
			string[] elements = new string[(int)*(IntPtr*)Pointer];
			for (int i = 0; i < elements.Length; i++)
			{
				elements[i] = IL2CPP.Il2CppStringToManaged(((IntPtr*)Pointer)[i + 1]);
			}
			return ((IEnumerable<string>)elements).GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}
}

namespace Il2CppInterop.Runtime
{
	/// <summary>
	/// A managed throw of a native exception object, whose class is the runtime's System.Exception
	/// with its message in a native string field.
	/// </summary>
	public class Il2CppException : Exception
	{
		private static readonly IntPtr s_exceptionClass = IL2CPP.GetIl2CppClass("mscorlib.dll", "System", "Exception");
		private static readonly IntPtr s_messageField = IL2CPP.GetIl2CppField(s_exceptionClass, "_message");

		public Il2CppException(IntPtr exception) : base(ReadMessage(exception))
		{
		}

		public static void RaiseExceptionIfNecessary(IntPtr returnedException)
		{
			if (returnedException != IntPtr.Zero)
			{
				throw new Il2CppException(returnedException);
			}
		}

		internal static unsafe IntPtr CreateNativeException(string message)
		{
			IntPtr exception = IL2CPP.il2cpp_object_new(s_exceptionClass);
			IL2CPP.il2cpp_gc_wbarrier_set_field(exception, exception + (int)IL2CPP.il2cpp_field_get_offset(s_messageField), IL2CPP.ManagedStringToIl2Cpp(message));
			return exception;
		}

		private static unsafe string ReadMessage(IntPtr exception)
		{
			return IL2CPP.Il2CppStringToManaged(*(IntPtr*)(exception + (int)IL2CPP.il2cpp_field_get_offset(s_messageField)));
		}
	}
}

namespace Il2CppInterop.Common.Attributes
{
	[AttributeUsage(AttributeTargets.Method | AttributeTargets.Constructor)]
	public class CallerCountAttribute : Attribute
	{
		public CallerCountAttribute(int count)
		{
		}
	}

	[AttributeUsage(AttributeTargets.Method | AttributeTargets.Constructor)]
	public class CachedScanResultsAttribute : Attribute
	{
		public int RefRangeStart;
		public int RefRangeEnd;
		public int XrefRangeStart;
		public int XrefRangeEnd;
		public long MetadataInitTokenRva;
		public long MetadataInitFlagRva;
	}
}
