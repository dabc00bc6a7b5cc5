/*
 * Wraps a native ScriptableObject whose AssetShardLookup field holds a serializable dictionary
 * from string keys to string values. AssetShardManifest keeps one instance of this type in its
 * static s_mainIndex field. The static constructor resolves the class, the field and the
 * constructor handle, and the property reads and writes the field by adding its offset to the
 * object's native address. The nested dictionary type is found through this class's pointer, so it
 * is resolved after this class.
 */
using Il2CppInterop.Runtime;
using Il2CppInterop.Runtime.Attributes;
using Il2CppInterop.Runtime.InteropTypes;
using Il2CppInterop.Runtime.InteropTypes.Arrays;
using Il2CppInterop.Runtime.Runtime;
using Il2CppSystem.Collections;
namespace AssetShards
{
    /// <summary>
    /// Holds only the native pointer; all data is read from or written to the native object on each
    /// access.
    /// </summary>
    public class AssetShardManifestMainIndex : UnityEngine.ScriptableObject
    {
        /// <summary>
        /// Runs before first use; the class must be initialised before its field and constructor
        /// are looked up.
        /// </summary>
        static AssetShardManifestMainIndex()
        {
            Il2CppInterop.Runtime.Il2CppClassPointerStore<AssetShards.AssetShardManifestMainIndex>.NativeClassPtr = Il2CppInterop.Runtime.IL2CPP.GetIl2CppClass("Shards-ASM.dll", "AssetShards", "AssetShardManifestMainIndex");
            Il2CppInterop.Runtime.IL2CPP.il2cpp_runtime_class_init(Il2CppInterop.Runtime.Il2CppClassPointerStore<AssetShards.AssetShardManifestMainIndex>.NativeClassPtr);
            // The field is looked up by name; the accessor below adds the resulting offset to the
            // object's address on every get and set.
            AssetShards.AssetShardManifestMainIndex.NativeFieldInfoPtr_AssetShardLookup = Il2CppInterop.Runtime.IL2CPP.GetIl2CppField(Il2CppInterop.Runtime.Il2CppClassPointerStore<AssetShards.AssetShardManifestMainIndex>.NativeClassPtr, "AssetShardLookup");
            AssetShards.AssetShardManifestMainIndex.NativeMethodInfoPtr__ctor_Public_Void_0 = Il2CppInterop.Runtime.IL2CPP.GetIl2CppMethodByToken(Il2CppInterop.Runtime.Il2CppClassPointerStore<AssetShards.AssetShardManifestMainIndex>.NativeClassPtr, 100663374);
        }
        
        private static readonly System.IntPtr NativeFieldInfoPtr_AssetShardLookup;
        
        private static readonly System.IntPtr NativeMethodInfoPtr__ctor_Public_Void_0;

        /// <summary>
        /// Wraps a native object that already exists, for example the one returned by
        /// AssetShardManifest.s_mainIndex.
        /// </summary>
        public AssetShardManifestMainIndex(System.IntPtr pointer) : 
                base(pointer)
        {
        }

        /// <summary>
        /// Allocates native storage, then invokes the native constructor on it; a native exception
        /// is rethrown as a managed one.
        /// </summary>
        [Il2CppInterop.Common.Attributes.CallerCount(4)]
        [Il2CppInterop.Common.Attributes.CachedScanResults(RefRangeStart = 222069, RefRangeEnd = 222073, XrefRangeStart = 222069, XrefRangeEnd = 222073, MetadataInitTokenRva = 0L, MetadataInitFlagRva = 0L)]
        public unsafe AssetShardManifestMainIndex() : 
                this(IL2CPP.il2cpp_object_new(Il2CppClassPointerStore<AssetShards.AssetShardManifestMainIndex>.NativeClassPtr))
        {
            System.IntPtr exception;
            IL2CPP.il2cpp_runtime_invoke(NativeMethodInfoPtr__ctor_Public_Void_0, IL2CPP.Il2CppObjectBaseToPtrNotNull(this), null, out exception);
            Il2CppInterop.Runtime.Il2CppException.RaiseExceptionIfNecessary(exception);
        }

        public unsafe AssetShards.AssetShardManifestMainIndex.DictionaryOfStringAndString AssetShardLookup
        {
            get
            {
                // Zero yields null; otherwise a new dictionary wrapper is built on each read
                // around the same native dictionary.
                System.IntPtr num1 = *(System.IntPtr*)((byte*)IL2CPP.Il2CppObjectBaseToPtrNotNull(this) + (int)IL2CPP.il2cpp_field_get_offset(AssetShards.AssetShardManifestMainIndex.NativeFieldInfoPtr_AssetShardLookup)); AssetShards.AssetShardManifestMainIndex.DictionaryOfStringAndString result; if (num1 != global::System.IntPtr.Zero) result = new AssetShards.AssetShardManifestMainIndex.DictionaryOfStringAndString(num1); else result = null; return result;
            }
            set
            {
                // Stores through the GC write barrier so the native collector sees the new
                // reference; null stores zero.
                nint num1 = IL2CPP.Il2CppObjectBaseToPtrNotNull(this); System.IntPtr num2 = IL2CPP.Il2CppObjectBaseToPtr(value); IL2CPP.il2cpp_gc_wbarrier_set_field(num1, (System.IntPtr)((byte*)num1 + (int)IL2CPP.il2cpp_field_get_offset(AssetShards.AssetShardManifestMainIndex.NativeFieldInfoPtr_AssetShardLookup)), num2);
            }
        }

        /// <summary>
        /// Resolved as a nested type of AssetShardManifestMainIndex, so the outer class pointer
        /// must already be set.
        /// </summary>
        [System.Serializable]
        public class DictionaryOfStringAndString : AssetShards.SerializableDictionary<string, string>
        {
            static DictionaryOfStringAndString()
            {
                Il2CppInterop.Runtime.Il2CppClassPointerStore<AssetShards.AssetShardManifestMainIndex.DictionaryOfStringAndString>.NativeClassPtr = Il2CppInterop.Runtime.IL2CPP.GetIl2CppNestedType(Il2CppInterop.Runtime.Il2CppClassPointerStore<AssetShards.AssetShardManifestMainIndex>.NativeClassPtr, "DictionaryOfStringAndString");
                Il2CppInterop.Runtime.IL2CPP.il2cpp_runtime_class_init(Il2CppInterop.Runtime.Il2CppClassPointerStore<AssetShards.AssetShardManifestMainIndex.DictionaryOfStringAndString>.NativeClassPtr);
                // Only the constructor handle is cached; lookups and other dictionary members are
                // inherited from SerializableDictionary.
                AssetShards.AssetShardManifestMainIndex.DictionaryOfStringAndString.NativeMethodInfoPtr__ctor_Public_Void_0 = Il2CppInterop.Runtime.IL2CPP.GetIl2CppMethodByToken(Il2CppInterop.Runtime.Il2CppClassPointerStore<AssetShards.AssetShardManifestMainIndex.DictionaryOfStringAndString>.NativeClassPtr, 100663386);
            }
            
            private static readonly System.IntPtr NativeMethodInfoPtr__ctor_Public_Void_0;

            /// <summary>
            /// Allocates a new native dictionary, then runs its native constructor; the invoke must
            /// come after the allocation.
            /// </summary>
            [Il2CppInterop.Common.Attributes.CallerCount(0)]
            [Il2CppInterop.Common.Attributes.CachedScanResults(RefRangeStart = 0, RefRangeEnd = 0, XrefRangeStart = 586918, XrefRangeEnd = 586921, MetadataInitTokenRva = 41023892L, MetadataInitFlagRva = 53680976L)]
            public unsafe DictionaryOfStringAndString() : 
                    this(IL2CPP.il2cpp_object_new(Il2CppClassPointerStore<AssetShards.AssetShardManifestMainIndex.DictionaryOfStringAndString>.NativeClassPtr))
            {
                System.IntPtr exception;
                IL2CPP.il2cpp_runtime_invoke(NativeMethodInfoPtr__ctor_Public_Void_0, IL2CPP.Il2CppObjectBaseToPtrNotNull(this), null, out exception);
                Il2CppInterop.Runtime.Il2CppException.RaiseExceptionIfNecessary(exception);
            }
            
            /// <summary>
            /// Wraps an existing native dictionary, as the AssetShardLookup getter does whenever
            /// the stored pointer is non-zero.
            /// </summary>
            public DictionaryOfStringAndString(System.IntPtr pointer) : 
                    base(pointer)
            {
            }
        }
    }
}
