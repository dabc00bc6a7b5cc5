/*
 * Wraps a native ShardLoaderQueue object so managed code can read and write its five native fields
 * and call its constructor and ToString. As in the other wrappers, a static constructor caches the
 * class, field and method pointers once. Each accessor adds a cached field offset to the object's
 * native address. Reference fields are written through the GC write barrier, the int field is
 * written directly, and strings are converted between managed and native form on every access. A
 * separate set of plain managed fields sits beside these and lives only on the wrapper.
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
	public class ShardLoaderQueue : Il2CppSystem.Object
	{
		/// <summary>
		/// Looks up five fields by name and two methods by token. Every accessor below depends on
		/// these pointers being set before it runs.
		/// </summary>
		static ShardLoaderQueue()
		{
			Il2CppClassPointerStore<ShardLoaderQueue>.NativeClassPtr = IL2CPP.GetIl2CppClass("Shards-ASM.dll", "AssetShards", "ShardLoaderQueue");
			IL2CPP.il2cpp_runtime_class_init(Il2CppClassPointerStore<ShardLoaderQueue>.NativeClassPtr);
			ShardLoaderQueue.NativeFieldInfoPtr_BundleName = IL2CPP.GetIl2CppField(Il2CppClassPointerStore<ShardLoaderQueue>.NativeClassPtr, "BundleName");
			ShardLoaderQueue.NativeFieldInfoPtr_Shards = IL2CPP.GetIl2CppField(Il2CppClassPointerStore<ShardLoaderQueue>.NativeClassPtr, "Shards");
			ShardLoaderQueue.NativeFieldInfoPtr_WaitingForShards = IL2CPP.GetIl2CppField(Il2CppClassPointerStore<ShardLoaderQueue>.NativeClassPtr, "WaitingForShards");
			ShardLoaderQueue.NativeFieldInfoPtr_Callback = IL2CPP.GetIl2CppField(Il2CppClassPointerStore<ShardLoaderQueue>.NativeClassPtr, "Callback");
			ShardLoaderQueue.NativeFieldInfoPtr_ShardsAtATime = IL2CPP.GetIl2CppField(Il2CppClassPointerStore<ShardLoaderQueue>.NativeClassPtr, "ShardsAtATime");
			ShardLoaderQueue.NativeMethodInfoPtr__ctor_Public_Void_0 = IL2CPP.GetIl2CppMethodByToken(Il2CppClassPointerStore<ShardLoaderQueue>.NativeClassPtr, 100663301);
			ShardLoaderQueue.NativeMethodInfoPtr_ToString_Public_Virtual_String_0 = IL2CPP.GetIl2CppMethodByToken(Il2CppClassPointerStore<ShardLoaderQueue>.NativeClassPtr, 100663302);
		}

		public unsafe string BundleName
		{
			get
			{
				// Each read converts the native string into a new managed string, so nothing done
				// to the returned value reaches the native field.
				IntPtr intPtr = IL2CPP.Il2CppObjectBaseToPtrNotNull(this) + (int)IL2CPP.il2cpp_field_get_offset(ShardLoaderQueue.NativeFieldInfoPtr_BundleName);
				return IL2CPP.Il2CppStringToManaged(*(IntPtr*)intPtr);
			}
			set
			{
				IntPtr intPtr = IL2CPP.Il2CppObjectBaseToPtrNotNull(this);
				// The setter converts value into a new native string and stores its pointer
				// through the write barrier.
				IL2CPP.il2cpp_gc_wbarrier_set_field(intPtr, intPtr + (int)IL2CPP.il2cpp_field_get_offset(ShardLoaderQueue.NativeFieldInfoPtr_BundleName), IL2CPP.ManagedStringToIl2Cpp(value));
			}
		}

		public unsafe Il2CppSystem.Collections.Generic.Queue<string> Shards
		{
			get
			{
				IntPtr intPtr = IL2CPP.Il2CppObjectBaseToPtrNotNull(this) + (int)IL2CPP.il2cpp_field_get_offset(ShardLoaderQueue.NativeFieldInfoPtr_Shards);
				IntPtr intPtr2 = *(IntPtr*)intPtr;
				Il2CppSystem.Collections.Generic.Queue<string> result;
				// Zero gives null. Otherwise the result is a new wrapper over the native queue
				// itself, so items enqueued through it change the native object.
				if (intPtr2 == IntPtr.Zero)
				{
					result = null;
				}
				else
				{
					result = new Il2CppSystem.Collections.Generic.Queue<string>(intPtr2);
				}
				return result;
			}
			set
			{
				IntPtr intPtr = IL2CPP.Il2CppObjectBaseToPtrNotNull(this);
				IL2CPP.il2cpp_gc_wbarrier_set_field(intPtr, intPtr + (int)IL2CPP.il2cpp_field_get_offset(ShardLoaderQueue.NativeFieldInfoPtr_Shards), IL2CPP.Il2CppObjectBaseToPtr(value));
			}
		}

		public unsafe Il2CppSystem.Collections.Generic.List<string> WaitingForShards
		{
			get
			{
				IntPtr intPtr = IL2CPP.Il2CppObjectBaseToPtrNotNull(this) + (int)IL2CPP.il2cpp_field_get_offset(ShardLoaderQueue.NativeFieldInfoPtr_WaitingForShards);
				IntPtr intPtr2 = *(IntPtr*)intPtr;
				Il2CppSystem.Collections.Generic.List<string> result;
				// Follows the same null-or-wrap rule as Shards; the list returned is the native
				// list, not a copy.
				if (intPtr2 == IntPtr.Zero)
				{
					result = null;
				}
				else
				{
					result = new Il2CppSystem.Collections.Generic.List<string>(intPtr2);
				}
				return result;
			}
			set
			{
				IntPtr intPtr = IL2CPP.Il2CppObjectBaseToPtrNotNull(this);
				IL2CPP.il2cpp_gc_wbarrier_set_field(intPtr, intPtr + (int)IL2CPP.il2cpp_field_get_offset(ShardLoaderQueue.NativeFieldInfoPtr_WaitingForShards), IL2CPP.Il2CppObjectBaseToPtr(value));
			}
		}

		public unsafe Il2CppSystem.Action Callback
		{
			get
			{
				IntPtr intPtr = IL2CPP.Il2CppObjectBaseToPtrNotNull(this) + (int)IL2CPP.il2cpp_field_get_offset(ShardLoaderQueue.NativeFieldInfoPtr_Callback);
				IntPtr intPtr2 = *(IntPtr*)intPtr;
				Il2CppSystem.Action result;
				if (intPtr2 == IntPtr.Zero)
				{
					result = null;
				}
				else
				{
					// The wrapper refers to the native delegate object, so invoking it runs that
					// native delegate.
					result = new Il2CppSystem.Action(intPtr2);
				}
				return result;
			}
			set
			{
				IntPtr intPtr = IL2CPP.Il2CppObjectBaseToPtrNotNull(this);
				IL2CPP.il2cpp_gc_wbarrier_set_field(intPtr, intPtr + (int)IL2CPP.il2cpp_field_get_offset(ShardLoaderQueue.NativeFieldInfoPtr_Callback), IL2CPP.Il2CppObjectBaseToPtr(value));
			}
		}

		public unsafe int ShardsAtATime
		{
			get
			{
				IntPtr intPtr = IL2CPP.Il2CppObjectBaseToPtrNotNull(this) + (int)IL2CPP.il2cpp_field_get_offset(ShardLoaderQueue.NativeFieldInfoPtr_ShardsAtATime);
				// The int is read straight from memory at the field address, with no conversion or
				// wrapper.
				return *(int*)intPtr;
			}
			// Unlike the reference fields, the value is written directly with no write barrier,
			// since an int holds no object reference for the collector to track.
			set
			{
				*(int*)(IL2CPP.Il2CppObjectBaseToPtrNotNull(this) + (int)IL2CPP.il2cpp_field_get_offset(ShardLoaderQueue.NativeFieldInfoPtr_ShardsAtATime)) = value;
			}
		}

		/// <summary>
		/// Follows the same order as the other wrappers: allocate the native object, wrap it, then
		/// run the native constructor on it.
		/// </summary>
		[CallerCount(2)]
		[CachedScanResults(RefRangeStart = 585596, RefRangeEnd = 585598, XrefRangeStart = 585584, XrefRangeEnd = 585596, MetadataInitTokenRva = 41142504L, MetadataInitFlagRva = 53680980L)]
		public unsafe ShardLoaderQueue() : this(IL2CPP.il2cpp_object_new(Il2CppClassPointerStore<ShardLoaderQueue>.NativeClassPtr))
		{
			IntPtr exception;
			IL2CPP.il2cpp_runtime_invoke(ShardLoaderQueue.NativeMethodInfoPtr__ctor_Public_Void_0, IL2CPP.Il2CppObjectBaseToPtrNotNull(this), null, out exception);
			Il2CppException.RaiseExceptionIfNecessary(exception);
		}

		[CallerCount(0)]
		[CachedScanResults(RefRangeStart = 0, RefRangeEnd = 0, XrefRangeStart = 585598, XrefRangeEnd = 585651, MetadataInitTokenRva = 41142488L, MetadataInitFlagRva = 53680981L)]
		public override unsafe string ToString()
		{
			IL2CPP.Il2CppObjectBaseToPtrNotNull(this);
			IntPtr exception;
			// The method pointer is first resolved against the object's actual native class, so a
			// subclass override of ToString is the one invoked. The returned native string is then
			// converted to a managed string.
			IntPtr intPtr2 = IL2CPP.il2cpp_runtime_invoke(IL2CPP.il2cpp_object_get_virtual_method(IL2CPP.Il2CppObjectBaseToPtr(this), ShardLoaderQueue.NativeMethodInfoPtr_ToString_Public_Virtual_String_0), IL2CPP.Il2CppObjectBaseToPtrNotNull(this), null, out exception);
			Il2CppException.RaiseExceptionIfNecessary(exception);
			return IL2CPP.Il2CppStringToManaged(intPtr2);
		}

		/// <summary>
		/// Wraps an existing native object. The m_queue field initializer still runs, so this
		/// wrapper gets its own empty list as well.
		/// </summary>
		public ShardLoaderQueue(IntPtr pointer) : base(pointer)
		{
		}

		/// <summary>
		/// The shards to load in order, and how many of them have been started.
		/// </summary>
		public List<string> m_queue = new List<string>();

		/// <summary>
		/// This field and the ones after it are plain managed fields, not backed by the native
		/// object. They start at 0 or null on every wrapper.
		/// </summary>
		public int m_loadedIndex;

		public string m_debugTag;

		public string m_callbackTag;

		public Action m_finishedCallback;

		/// <summary>
		/// Set once by the static constructor. Each is the field handle whose offset the matching
		/// property reads.
		/// </summary>
		private static readonly IntPtr NativeFieldInfoPtr_BundleName;

		private static readonly IntPtr NativeFieldInfoPtr_Shards;

		private static readonly IntPtr NativeFieldInfoPtr_WaitingForShards;

		private static readonly IntPtr NativeFieldInfoPtr_Callback;

		private static readonly IntPtr NativeFieldInfoPtr_ShardsAtATime;

		/// <summary>
		/// Handles for the native constructor and for ToString, both found by token.
		/// </summary>
		private static readonly IntPtr NativeMethodInfoPtr__ctor_Public_Void_0;

		private static readonly IntPtr NativeMethodInfoPtr_ToString_Public_Virtual_String_0;
	}
}
