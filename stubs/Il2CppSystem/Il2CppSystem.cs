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
		private readonly System.Action<T> m_action;

		private Action(System.Action<T> action)
		{
			m_action = action;
		}

		public static implicit operator Action<T>(System.Action<T> action) => new Action<T>(action);

		public void Invoke(T obj)
		{
			m_action(obj);
		}
	}
}
