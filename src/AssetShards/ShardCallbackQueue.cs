/*
 * Exposes a native IL2CPP object of class ShardCallbackQueue to managed code, reaching it through
 * pointers cached once per class. A static constructor looks up the native class, its m_queue
 * field and three methods, and every member below depends on those pointers. The m_queue property
 * reads and writes the native field in place. Update, Enqueue and the parameterless constructor
 * forward to native code and rethrow any native exception as a managed one. The remaining fields
 * exist only on this managed wrapper and are not backed by the native object.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Il2CppInterop.Common.Attributes;
using Il2CppInterop.Runtime;
using Il2CppInterop.Runtime.Attributes;
using Il2CppInterop.Runtime.InteropTypes;
using Il2CppInterop.Runtime.InteropTypes.Arrays;
using Il2CppInterop.Runtime.Runtime;
using Il2CppInterop.Runtime.Runtime.VersionSpecific.Class;
using Il2CppInterop.Runtime.Runtime.VersionSpecific.Field;
using Il2CppInterop.Runtime.Runtime.VersionSpecific.MethodInfo;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace AssetShards
{
	public class ShardCallbackQueue : Il2CppSystem.Object
	{
		/// <summary>
		/// Runs once before the class is first used. Class initialization runs before the lookups
		/// so the native class's static state is ready. The field is found by name, but the methods
		/// are found by the token numbers given here.
		/// </summary>
		static ShardCallbackQueue()
		{
			Il2CppClassPointerStore<ShardCallbackQueue>.NativeClassPtr = IL2CPP.GetIl2CppClass("Shards-ASM.dll", "AssetShards", "ShardCallbackQueue");
			IL2CPP.il2cpp_runtime_class_init(Il2CppClassPointerStore<ShardCallbackQueue>.NativeClassPtr);
			ShardCallbackQueue.NativeFieldInfoPtr_m_queue = IL2CPP.GetIl2CppField(Il2CppClassPointerStore<ShardCallbackQueue>.NativeClassPtr, "m_queue");
			ShardCallbackQueue.NativeMethodInfoPtr_Update_Public_Void_0 = IL2CPP.GetIl2CppMethodByToken(Il2CppClassPointerStore<ShardCallbackQueue>.NativeClassPtr, 100663303);
			ShardCallbackQueue.NativeMethodInfoPtr_Enqueue_Public_Void_Action_0 = IL2CPP.GetIl2CppMethodByToken(Il2CppClassPointerStore<ShardCallbackQueue>.NativeClassPtr, 100663304);
			ShardCallbackQueue.NativeMethodInfoPtr__ctor_Public_Void_0 = IL2CPP.GetIl2CppMethodByToken(Il2CppClassPointerStore<ShardCallbackQueue>.NativeClassPtr, 100663305);
		}

		public unsafe Il2CppSystem.Collections.Generic.Queue<Il2CppSystem.Action> m_queue
		{
			get
			{
				// The field address is the object's native address plus the field offset. For an
				// object at A with an offset of 16, the queue pointer is read from A+16.
				IntPtr intPtr = IL2CPP.Il2CppObjectBaseToPtrNotNull(this) + (int)IL2CPP.il2cpp_field_get_offset(ShardCallbackQueue.NativeFieldInfoPtr_m_queue);
				IntPtr intPtr2 = *(IntPtr*)intPtr;
				Il2CppSystem.Collections.Generic.Queue<Il2CppSystem.Action> result;
				// A zero pointer maps to null. Otherwise each get builds a fresh wrapper around
				// the same native queue, so two gets return two wrapper objects over one queue.
				if (intPtr2 == IntPtr.Zero)
				{
					result = null;
				}
				else
				{
					result = new Il2CppSystem.Collections.Generic.Queue<Il2CppSystem.Action>(intPtr2);
				}
				return result;
			}
			set
			{
				IntPtr intPtr = IL2CPP.Il2CppObjectBaseToPtrNotNull(this);
				// Stores through the GC write barrier rather than with a raw pointer write, so the
				// native collector sees the new reference.
				IL2CPP.il2cpp_gc_wbarrier_set_field(intPtr, intPtr + (int)IL2CPP.il2cpp_field_get_offset(ShardCallbackQueue.NativeFieldInfoPtr_m_queue), IL2CPP.Il2CppObjectBaseToPtr(value));
			}
		}

		[CallerCount(0)]
		[CachedScanResults(RefRangeStart = 0, RefRangeEnd = 0, XrefRangeStart = 585651, XrefRangeEnd = 585656, MetadataInitTokenRva = 41142416L, MetadataInitFlagRva = 53680977L)]
		public unsafe void Update()
		{
			IL2CPP.Il2CppObjectBaseToPtrNotNull(this);
			IntPtr exception;
			// No arguments are passed, so the argument array is null. Any exception raised in
			// native code comes back through exception.
			IL2CPP.il2cpp_runtime_invoke(ShardCallbackQueue.NativeMethodInfoPtr_Update_Public_Void_0, IL2CPP.Il2CppObjectBaseToPtrNotNull(this), null, out exception);
			Il2CppException.RaiseExceptionIfNecessary(exception);
		}

		[CallerCount(0)]
		[CachedScanResults(RefRangeStart = 0, RefRangeEnd = 0, XrefRangeStart = 585656, XrefRangeEnd = 585660, MetadataInitTokenRva = 41142388L, MetadataInitFlagRva = 53680978L)]
		public unsafe void Enqueue(Il2CppSystem.Action action)
		{
			IL2CPP.Il2CppObjectBaseToPtrNotNull(this);
			IntPtr exception;
			// The single argument slot holds the action's native pointer, which is the form
			// il2cpp_runtime_invoke takes for a reference-type parameter.
			IntPtr* intPtr2 = stackalloc IntPtr[1];
			*intPtr2 = IL2CPP.Il2CppObjectBaseToPtr(action);
			IL2CPP.il2cpp_runtime_invoke(ShardCallbackQueue.NativeMethodInfoPtr_Enqueue_Public_Void_Action_0, IL2CPP.Il2CppObjectBaseToPtrNotNull(this), (void**)intPtr2, out exception);
			Il2CppException.RaiseExceptionIfNecessary(exception);
		}

		/// <summary>
		/// Allocates a new native object first and wraps it through the IntPtr constructor. Only
		/// then does it run the native constructor on it, so the native initializers act on an
		/// object that already exists.
		/// </summary>
		[CallerCount(0)]
		[CachedScanResults(RefRangeStart = 0, RefRangeEnd = 0, XrefRangeStart = 585660, XrefRangeEnd = 585667, MetadataInitTokenRva = 41142440L, MetadataInitFlagRva = 53680979L)]
		public unsafe ShardCallbackQueue() : this(IL2CPP.il2cpp_object_new(Il2CppClassPointerStore<ShardCallbackQueue>.NativeClassPtr))
		{
			IntPtr exception;
			IL2CPP.il2cpp_runtime_invoke(ShardCallbackQueue.NativeMethodInfoPtr__ctor_Public_Void_0, IL2CPP.Il2CppObjectBaseToPtrNotNull(this), null, out exception);
			Il2CppException.RaiseExceptionIfNecessary(exception);
		}

		/// <summary>
		/// Wraps a native object that already exists; no native constructor runs.
		/// </summary>
		public ShardCallbackQueue(IntPtr pointer) : base(pointer)
		{
		}

		public enum LoadType
		{
			Custom
		}

		/// <summary>
		/// These are plain managed fields held only on this wrapper. m_loaderType starts as Custom,
		/// the enum's only value and its zero. A second wrapper over the same native object has its
		/// own copies of all three.
		/// </summary>
		public LoadType m_loaderType;

		public string m_callbackTag;

		public Action m_finishedCallback;

		/// <summary>
		/// Filled by the static constructor and read by both m_queue accessors to find the field
		/// offset.
		/// </summary>
		private static readonly IntPtr NativeFieldInfoPtr_m_queue;

		private static readonly IntPtr NativeMethodInfoPtr_Update_Public_Void_0;

		private static readonly IntPtr NativeMethodInfoPtr_Enqueue_Public_Void_Action_0;

		private static readonly IntPtr NativeMethodInfoPtr__ctor_Public_Void_0;
	}
}
