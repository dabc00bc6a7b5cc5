/*
 * Wraps a native MonoBehaviour that holds a reference to an AssetShardManifest and exposes its
 * Awake and OnDestroy methods to managed code. The static constructor resolves the class, the
 * m_shardManifest field and three method handles before any member is used. Awake and OnDestroy
 * each invoke the native method on this object with no arguments and rethrow any native exception
 * as a managed one.
 */
using Il2CppInterop.Runtime;
using Il2CppInterop.Runtime.Attributes;
using Il2CppInterop.Runtime.InteropTypes;
using Il2CppInterop.Runtime.InteropTypes.Arrays;
using Il2CppInterop.Runtime.Runtime;
using Il2CppSystem;
using Il2CppSystem.Collections;
namespace AssetShards
{
    public class AssetShardManifestLoader : UnityEngine.MonoBehaviour
    {
        /// <summary>
        /// Must finish before any member runs: the class is initialised first, then the field
        /// handle and the method handles are resolved against it.
        /// </summary>
        static AssetShardManifestLoader()
        {
            Il2CppInterop.Runtime.Il2CppClassPointerStore<AssetShards.AssetShardManifestLoader>.NativeClassPtr = Il2CppInterop.Runtime.IL2CPP.GetIl2CppClass("Shards-ASM.dll", "AssetShards", "AssetShardManifestLoader");
            Il2CppInterop.Runtime.IL2CPP.il2cpp_runtime_class_init(Il2CppInterop.Runtime.Il2CppClassPointerStore<AssetShards.AssetShardManifestLoader>.NativeClassPtr);
            AssetShards.AssetShardManifestLoader.NativeFieldInfoPtr_m_shardManifest = Il2CppInterop.Runtime.IL2CPP.GetIl2CppField(Il2CppInterop.Runtime.Il2CppClassPointerStore<AssetShards.AssetShardManifestLoader>.NativeClassPtr, "m_shardManifest");
            AssetShards.AssetShardManifestLoader.NativeMethodInfoPtr_Awake_Private_Void_0 = Il2CppInterop.Runtime.IL2CPP.GetIl2CppMethodByToken(Il2CppInterop.Runtime.Il2CppClassPointerStore<AssetShards.AssetShardManifestLoader>.NativeClassPtr, 100663371);
            AssetShards.AssetShardManifestLoader.NativeMethodInfoPtr_OnDestroy_Private_Void_0 = Il2CppInterop.Runtime.IL2CPP.GetIl2CppMethodByToken(Il2CppInterop.Runtime.Il2CppClassPointerStore<AssetShards.AssetShardManifestLoader>.NativeClassPtr, 100663372);
            AssetShards.AssetShardManifestLoader.NativeMethodInfoPtr__ctor_Public_Void_0 = Il2CppInterop.Runtime.IL2CPP.GetIl2CppMethodByToken(Il2CppInterop.Runtime.Il2CppClassPointerStore<AssetShards.AssetShardManifestLoader>.NativeClassPtr, 100663373);
        }
        
        private static readonly System.IntPtr NativeFieldInfoPtr_m_shardManifest;
        
        private static readonly System.IntPtr NativeMethodInfoPtr_Awake_Private_Void_0;
        
        private static readonly System.IntPtr NativeMethodInfoPtr_OnDestroy_Private_Void_0;
        
        private static readonly System.IntPtr NativeMethodInfoPtr__ctor_Public_Void_0;

        /// <summary>
        /// Invokes the native Awake directly on this object; calling it here adds a call on top of
        /// whatever the engine itself makes.
        /// </summary>
        [Il2CppInterop.Common.Attributes.CallerCount(0)]
        [Il2CppInterop.Common.Attributes.CachedScanResults(RefRangeStart = 0, RefRangeEnd = 0, XrefRangeStart = 586908, XrefRangeEnd = 586913, MetadataInitTokenRva = 41181628L, MetadataInitFlagRva = 53680971L)]
        public unsafe void Awake()
        {
            System.IntPtr exception;
            // The discarded result makes a null wrapper fail before the invoke.
            IL2CPP.Il2CppObjectBaseToPtrNotNull(this);
            IL2CPP.il2cpp_runtime_invoke(NativeMethodInfoPtr_Awake_Private_Void_0, IL2CPP.Il2CppObjectBaseToPtrNotNull(this), null, out exception);
            Il2CppInterop.Runtime.Il2CppException.RaiseExceptionIfNecessary(exception);
        }

        /// <summary>
        /// Mirrors Awake but is bound to the OnDestroy handle; any native exception surfaces
        /// through the same out pointer check.
        /// </summary>
        [Il2CppInterop.Common.Attributes.CallerCount(0)]
        [Il2CppInterop.Common.Attributes.CachedScanResults(RefRangeStart = 0, RefRangeEnd = 0, XrefRangeStart = 586913, XrefRangeEnd = 586918, MetadataInitTokenRva = 41181576L, MetadataInitFlagRva = 53680972L)]
        public unsafe void OnDestroy()
        {
            System.IntPtr exception;
            IL2CPP.Il2CppObjectBaseToPtrNotNull(this);
            IL2CPP.il2cpp_runtime_invoke(NativeMethodInfoPtr_OnDestroy_Private_Void_0, IL2CPP.Il2CppObjectBaseToPtrNotNull(this), null, out exception);
            Il2CppInterop.Runtime.Il2CppException.RaiseExceptionIfNecessary(exception);
        }

        /// <summary>
        /// Wraps an existing native component without constructing anything, which is how the
        /// native pointer stored in a field becomes a managed object.
        /// </summary>
        public AssetShardManifestLoader(System.IntPtr pointer) : 
                base(pointer)
        {
        }

        /// <summary>
        /// Allocates native storage for the component, then runs its native constructor on that
        /// storage; the invoke must follow the allocation.
        /// </summary>
        [Il2CppInterop.Common.Attributes.CallerCount(183)]
        [Il2CppInterop.Common.Attributes.CachedScanResults(RefRangeStart = 291336, RefRangeEnd = 291519, XrefRangeStart = 291336, XrefRangeEnd = 291519, MetadataInitTokenRva = 0L, MetadataInitFlagRva = 0L)]
        public unsafe AssetShardManifestLoader() : 
                this(IL2CPP.il2cpp_object_new(Il2CppClassPointerStore<AssetShards.AssetShardManifestLoader>.NativeClassPtr))
        {
            System.IntPtr exception;
            IL2CPP.il2cpp_runtime_invoke(NativeMethodInfoPtr__ctor_Public_Void_0, IL2CPP.Il2CppObjectBaseToPtrNotNull(this), null, out exception);
            Il2CppInterop.Runtime.Il2CppException.RaiseExceptionIfNecessary(exception);
        }

        public unsafe AssetShards.AssetShardManifest m_shardManifest
        {
            get
            {
                // Zero yields null; any other pointer gets a new AssetShardManifest wrapper on
                // every read, so the managed-only fields of a wrapper from one read are not seen
                // on the next.
                System.IntPtr num1 = *(System.IntPtr*)((byte*)IL2CPP.Il2CppObjectBaseToPtrNotNull(this) + (int)IL2CPP.il2cpp_field_get_offset(AssetShards.AssetShardManifestLoader.NativeFieldInfoPtr_m_shardManifest)); AssetShards.AssetShardManifest result; if (num1 != global::System.IntPtr.Zero) result = new AssetShards.AssetShardManifest(num1); else result = null; return result;
            }
            set
            {
                // The write barrier lets the native collector track the new manifest reference;
                // assigning null stores zero.
                nint num1 = IL2CPP.Il2CppObjectBaseToPtrNotNull(this); System.IntPtr num2 = IL2CPP.Il2CppObjectBaseToPtr(value); IL2CPP.il2cpp_gc_wbarrier_set_field(num1, (System.IntPtr)((byte*)num1 + (int)IL2CPP.il2cpp_field_get_offset(AssetShards.AssetShardManifestLoader.NativeFieldInfoPtr_m_shardManifest)), num2);
            }
        }
    }
}
