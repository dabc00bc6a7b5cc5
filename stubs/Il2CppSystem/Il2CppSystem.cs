// Stand-in for the game's interop corlib (Il2CppSystem): wrappers over native corlib objects of the
// stand-in IL2CPP runtime.
using System;
using Il2CppInterop.Runtime.InteropTypes;

namespace Il2CppSystem
{
	public class Object : Il2CppObjectBase
	{
		public Object(IntPtr pointer) : base(pointer)
		{
		}

		public Object()
		{
		}
	}

	public class Action : Object
	{
		public Action(IntPtr pointer) : base(pointer)
		{
		}

		public Action()
		{
		}
	}

	public class Action<T> : Object
	{
	}
}
