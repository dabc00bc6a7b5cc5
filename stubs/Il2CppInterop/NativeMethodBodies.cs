// Stand-in's own call, not part of Il2CppInterop: a native method's body belongs to the game,
// which is not here, so the host (the example or a test) sets the body that il2cpp_runtime_invoke
// runs for a method. The project itself never calls this.
using System;
using Il2CppInterop.Runtime.Runtime;
using Il2CppInterop.Runtime.Runtime.VersionSpecific.Class;
using Il2CppInterop.Runtime.Runtime.VersionSpecific.MethodInfo;

namespace Il2CppInterop.Runtime.Injection
{
	/// <summary>
	/// A native method's body: the instance pointer, the argument pointers; returns its result.
	/// </summary>
	public unsafe delegate IntPtr NativeMethodBody(IntPtr instance, IntPtr* args);

	public static class NativeMethodBodies
	{
		/// <summary>
		/// Sets the body of the class's method with that metadata token; null takes it away.
		/// </summary>
		public static void Set(IntPtr clazz, int token, NativeMethodBody body)
		{
			NativeHandle.Target<NativeMethod>(IL2CPP.GetIl2CppMethodByToken(clazz, token)).m_body = body;
		}
	}
}
