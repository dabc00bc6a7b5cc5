// Plain stand-in for the Unity engine, which is not rebuilt here: just what the project's code
// calls, so that it runs. Engine objects are native objects of the stand-in IL2CPP runtime.
// GameObjects hold their components and deliver messages (Awake, Update) to them; scene loads and
// unloads complete when the host ends the frame, since there are no scene files and nothing is
// instantiated.
using System;
using System.Collections.Generic;
using System.Reflection;
using Il2CppInterop.Runtime.Attributes;

namespace UnityEngine
{
	public class Object : Il2CppSystem.Object
	{
		public Object(IntPtr pointer) : base(pointer)
		{
		}

		public Object()
		{
		}

		/// <summary>
		/// Kept per native object, so every wrapper of it sees the same name.
		/// </summary>
		public string name
		{
			get => NativeObjectAttributes.Get(Pointer, () => "");
			set => NativeObjectAttributes.Set(Pointer, value);
		}

		/// <summary>
		/// A destroyed GameObject loses its components, so they get no more messages.
		/// </summary>
		public static void Destroy(Object obj)
		{
			(obj as GameObject)?.m_components.Clear();
		}
	}

	public class Component : Object
	{
		public Component(IntPtr pointer) : base(pointer)
		{
		}

		public Component()
		{
		}

		public GameObject gameObject { get; internal set; }

		public Transform transform => gameObject.transform;
	}

	public class Transform : Component
	{
	}

	public class MonoBehaviour : Component
	{
		public MonoBehaviour(IntPtr pointer) : base(pointer)
		{
		}

		public MonoBehaviour()
		{
		}
	}

	public class ScriptableObject : Object
	{
		public ScriptableObject(IntPtr pointer) : base(pointer)
		{
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> m_components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
		}

		public Transform transform { get; }

		/// <summary>
		/// As the engine does, the new component's Awake runs before it is handed back.
		/// </summary>
		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			m_components.Add(component);
			RunMessage(component, "Awake");
			return component;
		}

		/// <summary>
		/// Runs the named parameterless method, private ones included, on each component that has it.
		/// </summary>
		public void SendMessage(string methodName)
		{
			foreach (Component component in m_components.ToArray())
			{
				RunMessage(component, methodName);
			}
		}

		private static void RunMessage(Component component, string methodName)
		{
			MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
			method?.Invoke(component, BindingFlags.DoNotWrapExceptions, null, null, null);
		}
	}

	public class AsyncOperation : Il2CppSystem.Object
	{
		private Action<AsyncOperation> m_completed;

		internal AsyncOperation()
		{
		}

		public float progress { get; private set; }

		/// <summary>
		/// A handler added after the operation has completed runs at once.
		/// </summary>
		public event Action<AsyncOperation> completed
		{
			add
			{
				if (progress == 1)
				{
					value(this);
				}
				else
				{
					m_completed += value;
				}
			}
			remove => m_completed -= value;
		}

		internal void Complete()
		{
			progress = 1;
			m_completed?.Invoke(this);
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public enum LoadSceneMode
	{
		Single,
		Additive
	}

	public static class SceneManager
	{
		private static readonly List<AsyncOperation> s_pendingOperations = new List<AsyncOperation>();

		public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode)
		{
			AsyncOperation operation = new AsyncOperation();
			s_pendingOperations.Add(operation);
			return operation;
		}

		public static AsyncOperation UnloadSceneAsync(string sceneName)
		{
			return LoadSceneAsync(sceneName, LoadSceneMode.Additive);
		}

		/// <summary>
		/// The stand-in's own call, made by the host at the end of each frame: the operations
		/// started before it complete; those started by their handlers wait for the next frame.
		/// </summary>
		public static void EndFrame()
		{
			AsyncOperation[] operations = s_pendingOperations.ToArray();
			s_pendingOperations.Clear();
			foreach (AsyncOperation operation in operations)
			{
				operation.Complete();
			}
		}
	}
}
