/*
 * Wraps a native Unity MonoBehaviour of class ShardManifest_Example from the same native assembly
 * as the shard queue types. Its static constructor caches the class, three field handles and four
 * method handles. The two scene handlers, Update and the constructor then forward to the native
 * implementations through il2cpp_runtime_invoke and turn any native exception into a managed one.
 * Its two string fields are converted on each access. Its list of GameObject instances is wrapped
 * over the native list, so changes made through it reach the native component.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using AssetShards;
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

public class ShardManifest_Example : MonoBehaviour
{
	/// <summary>
	/// Class initialization runs before the lookups. The field handles are found by name and the
	/// method handles by token.
	/// </summary>
	static ShardManifest_Example()
	{
		Il2CppClassPointerStore<ShardManifest_Example>.NativeClassPtr = IL2CPP.GetIl2CppClass("Shards-ASM.dll", "", "ShardManifest_Example");
		IL2CPP.il2cpp_runtime_class_init(Il2CppClassPointerStore<ShardManifest_Example>.NativeClassPtr);
		ShardManifest_Example.NativeFieldInfoPtr_m_shardToLoad = IL2CPP.GetIl2CppField(Il2CppClassPointerStore<ShardManifest_Example>.NativeClassPtr, "m_shardToLoad");
		ShardManifest_Example.NativeFieldInfoPtr_m_instructions = IL2CPP.GetIl2CppField(Il2CppClassPointerStore<ShardManifest_Example>.NativeClassPtr, "m_instructions");
		ShardManifest_Example.NativeFieldInfoPtr_m_goInstances = IL2CPP.GetIl2CppField(Il2CppClassPointerStore<ShardManifest_Example>.NativeClassPtr, "m_goInstances");
		ShardManifest_Example.NativeMethodInfoPtr_OnSceneLoaded_Private_Void_AsyncOperation_0 = IL2CPP.GetIl2CppMethodByToken(Il2CppClassPointerStore<ShardManifest_Example>.NativeClassPtr, 100663297);
		ShardManifest_Example.NativeMethodInfoPtr_OnSceneUnloaded_Private_Void_AsyncOperation_0 = IL2CPP.GetIl2CppMethodByToken(Il2CppClassPointerStore<ShardManifest_Example>.NativeClassPtr, 100663298);
		ShardManifest_Example.NativeMethodInfoPtr_Update_Public_Void_0 = IL2CPP.GetIl2CppMethodByToken(Il2CppClassPointerStore<ShardManifest_Example>.NativeClassPtr, 100663299);
		ShardManifest_Example.NativeMethodInfoPtr__ctor_Public_Void_0 = IL2CPP.GetIl2CppMethodByToken(Il2CppClassPointerStore<ShardManifest_Example>.NativeClassPtr, 100663300);
	}

	/// <summary>
	/// Forwards to the native handler, passing the AsyncOperation's native pointer as its single
	/// argument; the managed method adds no work of its own.
	/// </summary>
	[CallerCount(0)]
	[CachedScanResults(RefRangeStart = 0, RefRangeEnd = 0, XrefRangeStart = 585529, XrefRangeEnd = 585534, MetadataInitTokenRva = 41142528L, MetadataInitFlagRva = 53680982L)]
	public unsafe void OnSceneLoaded(AsyncOperation async)
	{
		IL2CPP.Il2CppObjectBaseToPtrNotNull(this);
		IntPtr exception;
		IntPtr* intPtr2 = stackalloc IntPtr[1];
		*intPtr2 = IL2CPP.Il2CppObjectBaseToPtr(async);
		// A native exception is reported through exception and rethrown on the next line as a
		// managed exception, instead of unwinding through native code.
		IL2CPP.il2cpp_runtime_invoke(ShardManifest_Example.NativeMethodInfoPtr_OnSceneLoaded_Private_Void_AsyncOperation_0, IL2CPP.Il2CppObjectBaseToPtrNotNull(this), (void**)intPtr2, out exception);
		Il2CppException.RaiseExceptionIfNecessary(exception);
	}

	/// <summary>
	/// Forwards the same way as OnSceneLoaded, but using the unload handler's method handle.
	/// </summary>
	[CallerCount(0)]
	[CachedScanResults(RefRangeStart = 0, RefRangeEnd = 0, XrefRangeStart = 585534, XrefRangeEnd = 585539, MetadataInitTokenRva = 41142572L, MetadataInitFlagRva = 53680983L)]
	public unsafe void OnSceneUnloaded(AsyncOperation async)
	{
		IL2CPP.Il2CppObjectBaseToPtrNotNull(this);
		IntPtr exception;
		IntPtr* intPtr2 = stackalloc IntPtr[1];
		*intPtr2 = IL2CPP.Il2CppObjectBaseToPtr(async);
		IL2CPP.il2cpp_runtime_invoke(ShardManifest_Example.NativeMethodInfoPtr_OnSceneUnloaded_Private_Void_AsyncOperation_0, IL2CPP.Il2CppObjectBaseToPtrNotNull(this), (void**)intPtr2, out exception);
		Il2CppException.RaiseExceptionIfNecessary(exception);
	}

	/// <summary>
	/// Calls the native Update with no arguments, so each call here runs the native body once.
	/// </summary>
	[CallerCount(0)]
	[CachedScanResults(RefRangeStart = 0, RefRangeEnd = 0, XrefRangeStart = 585539, XrefRangeEnd = 585573, MetadataInitTokenRva = 41142592L, MetadataInitFlagRva = 53680984L)]
	public unsafe void Update()
	{
		IL2CPP.Il2CppObjectBaseToPtrNotNull(this);
		IntPtr exception;
		IL2CPP.il2cpp_runtime_invoke(ShardManifest_Example.NativeMethodInfoPtr_Update_Public_Void_0, IL2CPP.Il2CppObjectBaseToPtrNotNull(this), null, out exception);
		Il2CppException.RaiseExceptionIfNecessary(exception);
	}

	/// <summary>
	/// Allocates and wraps the native component before running its native constructor, in the same
	/// order as the other wrappers.
	/// </summary>
	[CallerCount(0)]
	[CachedScanResults(RefRangeStart = 0, RefRangeEnd = 0, XrefRangeStart = 585573, XrefRangeEnd = 585584, MetadataInitTokenRva = 41142640L, MetadataInitFlagRva = 53680985L)]
	public unsafe ShardManifest_Example() : this(IL2CPP.il2cpp_object_new(Il2CppClassPointerStore<ShardManifest_Example>.NativeClassPtr))
	{
		IntPtr exception;
		IL2CPP.il2cpp_runtime_invoke(ShardManifest_Example.NativeMethodInfoPtr__ctor_Public_Void_0, IL2CPP.Il2CppObjectBaseToPtrNotNull(this), null, out exception);
		Il2CppException.RaiseExceptionIfNecessary(exception);
	}

	/// <summary>
	/// Wraps a component that already exists natively; nothing native runs here.
	/// </summary>
	public ShardManifest_Example(IntPtr pointer) : base(pointer)
	{
	}

	public unsafe string m_shardToLoad
	{
		get
		{
			// Reads the native string pointer at this field's offset and converts it, giving a new
			// managed string on each read.
			IntPtr intPtr = IL2CPP.Il2CppObjectBaseToPtrNotNull(this) + (int)IL2CPP.il2cpp_field_get_offset(ShardManifest_Example.NativeFieldInfoPtr_m_shardToLoad);
			return IL2CPP.Il2CppStringToManaged(*(IntPtr*)intPtr);
		}
		set
		{
			IntPtr intPtr = IL2CPP.Il2CppObjectBaseToPtrNotNull(this);
			// Writes a freshly converted native string through the write barrier.
			IL2CPP.il2cpp_gc_wbarrier_set_field(intPtr, intPtr + (int)IL2CPP.il2cpp_field_get_offset(ShardManifest_Example.NativeFieldInfoPtr_m_shardToLoad), IL2CPP.ManagedStringToIl2Cpp(value));
		}
	}

	public unsafe string m_instructions
	{
		get
		{
			// Converts the same way as m_shardToLoad, but at this field's own offset.
			IntPtr intPtr = IL2CPP.Il2CppObjectBaseToPtrNotNull(this) + (int)IL2CPP.il2cpp_field_get_offset(ShardManifest_Example.NativeFieldInfoPtr_m_instructions);
			return IL2CPP.Il2CppStringToManaged(*(IntPtr*)intPtr);
		}
		set
		{
			IntPtr intPtr = IL2CPP.Il2CppObjectBaseToPtrNotNull(this);
			IL2CPP.il2cpp_gc_wbarrier_set_field(intPtr, intPtr + (int)IL2CPP.il2cpp_field_get_offset(ShardManifest_Example.NativeFieldInfoPtr_m_instructions), IL2CPP.ManagedStringToIl2Cpp(value));
		}
	}

	public unsafe Il2CppSystem.Collections.Generic.List<GameObject> m_goInstances
	{
		get
		{
			IntPtr intPtr = IL2CPP.Il2CppObjectBaseToPtrNotNull(this) + (int)IL2CPP.il2cpp_field_get_offset(ShardManifest_Example.NativeFieldInfoPtr_m_goInstances);
			IntPtr intPtr2 = *(IntPtr*)intPtr;
			Il2CppSystem.Collections.Generic.List<GameObject> result;
			// Zero maps to null. Otherwise the wrapper shares the native list, so adding a
			// GameObject through it changes the component's list.
			if (intPtr2 == IntPtr.Zero)
			{
				result = null;
			}
			else
			{
				result = new Il2CppSystem.Collections.Generic.List<GameObject>(intPtr2);
			}
			return result;
		}
		set
		{
			IntPtr intPtr = IL2CPP.Il2CppObjectBaseToPtrNotNull(this);
			// Stores the list's native pointer through the write barrier, replacing the reference
			// the component holds.
			IL2CPP.il2cpp_gc_wbarrier_set_field(intPtr, intPtr + (int)IL2CPP.il2cpp_field_get_offset(ShardManifest_Example.NativeFieldInfoPtr_m_goInstances), IL2CPP.Il2CppObjectBaseToPtr(value));
		}
	}

	/// <summary>
	/// Field handles set by the static constructor and used by the three properties above.
	/// </summary>
	private static readonly IntPtr NativeFieldInfoPtr_m_shardToLoad;

	private static readonly IntPtr NativeFieldInfoPtr_m_instructions;

	private static readonly IntPtr NativeFieldInfoPtr_m_goInstances;

	/// <summary>
	/// Method handles for the two scene handlers, Update and the constructor.
	/// </summary>
	private static readonly IntPtr NativeMethodInfoPtr_OnSceneLoaded_Private_Void_AsyncOperation_0;

	private static readonly IntPtr NativeMethodInfoPtr_OnSceneUnloaded_Private_Void_AsyncOperation_0;

	private static readonly IntPtr NativeMethodInfoPtr_Update_Public_Void_0;

	private static readonly IntPtr NativeMethodInfoPtr__ctor_Public_Void_0;
}
