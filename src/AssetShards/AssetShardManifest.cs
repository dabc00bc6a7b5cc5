/*
 * Wraps a native ScriptableObject type from the Shards-ASM assembly so managed code can construct
 * it, call its register and deregister methods, and read or write its Assets field and two static
 * fields. The static constructor resolves the class, field and method handles once, and every
 * property and method afterwards depends on those handles. Instance fields are reached by adding a
 * field offset to the native object's address, while static fields go through the runtime's static
 * get and set calls. The static s_mainIndex holds an AssetShardManifestMainIndex, and s_manifests
 * maps strings to manifest wrappers.
 */
using Il2CppInterop.Runtime;
using Il2CppInterop.Runtime.Attributes;
using Il2CppInterop.Runtime.InteropTypes;
using Il2CppInterop.Runtime.InteropTypes.Arrays;
using Il2CppInterop.Runtime.Runtime;
using Il2CppSystem;
using Il2CppSystem.Collections.Generic;

#nullable enable
namespace AssetShards
{
    /// <summary>
    /// Managed handle over a native object: the native state is reached only through the stored
    /// pointer, while the three plain fields declared further down live on this wrapper alone and
    /// are not written into the native object.
    /// </summary>
    public class AssetShardManifest : UnityEngine.ScriptableObject
    {
        /// <summary>
        /// Runs once before the type is first used; the class pointer must be stored and the class
        /// initialised before any field or method is looked up against it.
        /// </summary>
        static AssetShardManifest()
        {
            Il2CppInterop.Runtime.Il2CppClassPointerStore<AssetShards.AssetShardManifest>.NativeClassPtr = Il2CppInterop.Runtime.IL2CPP.GetIl2CppClass("Shards-ASM.dll", "AssetShards", "AssetShardManifest");
            Il2CppInterop.Runtime.IL2CPP.il2cpp_runtime_class_init(Il2CppInterop.Runtime.Il2CppClassPointerStore<AssetShards.AssetShardManifest>.NativeClassPtr);
            // Fields are looked up by name here and methods by metadata token below; the results
            // go into read-only statics that every accessor and call in this class reads.
            AssetShards.AssetShardManifest.NativeFieldInfoPtr_Assets = Il2CppInterop.Runtime.IL2CPP.GetIl2CppField(Il2CppInterop.Runtime.Il2CppClassPointerStore<AssetShards.AssetShardManifest>.NativeClassPtr, "Assets");
            AssetShards.AssetShardManifest.NativeFieldInfoPtr_s_mainIndex = Il2CppInterop.Runtime.IL2CPP.GetIl2CppField(Il2CppInterop.Runtime.Il2CppClassPointerStore<AssetShards.AssetShardManifest>.NativeClassPtr, "s_mainIndex");
            AssetShards.AssetShardManifest.NativeFieldInfoPtr_s_manifests = Il2CppInterop.Runtime.IL2CPP.GetIl2CppField(Il2CppInterop.Runtime.Il2CppClassPointerStore<AssetShards.AssetShardManifest>.NativeClassPtr, "s_manifests");
            AssetShards.AssetShardManifest.NativeMethodInfoPtr_RegisterWithManager_Public_Void_0 = Il2CppInterop.Runtime.IL2CPP.GetIl2CppMethodByToken(Il2CppInterop.Runtime.Il2CppClassPointerStore<AssetShards.AssetShardManifest>.NativeClassPtr, 100663367);
            AssetShards.AssetShardManifest.NativeMethodInfoPtr_DeregisterWithManager_Public_Void_0 = Il2CppInterop.Runtime.IL2CPP.GetIl2CppMethodByToken(Il2CppInterop.Runtime.Il2CppClassPointerStore<AssetShards.AssetShardManifest>.NativeClassPtr, 100663368);
            AssetShards.AssetShardManifest.NativeMethodInfoPtr__ctor_Public_Void_0 = Il2CppInterop.Runtime.IL2CPP.GetIl2CppMethodByToken(Il2CppInterop.Runtime.Il2CppClassPointerStore<AssetShards.AssetShardManifest>.NativeClassPtr, 100663369);
        }
        
        private static readonly System.IntPtr NativeFieldInfoPtr_Assets;
        
        private static readonly System.IntPtr NativeFieldInfoPtr_s_mainIndex;
        
        private static readonly System.IntPtr NativeFieldInfoPtr_s_manifests;
        
        private static readonly System.IntPtr NativeMethodInfoPtr_RegisterWithManager_Public_Void_0;
        
        private static readonly System.IntPtr NativeMethodInfoPtr_DeregisterWithManager_Public_Void_0;
        
        private static readonly System.IntPtr NativeMethodInfoPtr__ctor_Public_Void_0;

        [Il2CppInterop.Common.Attributes.CallerCount(0)]
        [Il2CppInterop.Common.Attributes.CachedScanResults(RefRangeStart = 0, RefRangeEnd = 0, XrefRangeStart = 586885, XrefRangeEnd = 586896, MetadataInitTokenRva = 41181628L, MetadataInitFlagRva = 53680971L)]
        public unsafe void RegisterWithManager()
        {
            System.IntPtr exception;
            // The result is discarded, so this conversion only makes a null wrapper fail before
            // anything reaches the native side.
            IL2CPP.Il2CppObjectBaseToPtrNotNull(this);
            // Passing null as the argument list matches a native method that takes no parameters.
            IL2CPP.il2cpp_runtime_invoke(NativeMethodInfoPtr_RegisterWithManager_Public_Void_0, IL2CPP.Il2CppObjectBaseToPtrNotNull(this), null, out exception);
            // A native exception comes back through the out pointer instead of unwinding, and is
            // rethrown here as a managed exception when that pointer is non-zero.
            Il2CppInterop.Runtime.Il2CppException.RaiseExceptionIfNecessary(exception);
        }

        /// <summary>
        /// Same call pattern as RegisterWithManager; only the method handle passed to the invoke
        /// differs.
        /// </summary>
        [Il2CppInterop.Common.Attributes.CallerCount(0)]
        [Il2CppInterop.Common.Attributes.CachedScanResults(RefRangeStart = 0, RefRangeEnd = 0, XrefRangeStart = 586896, XrefRangeEnd = 586900, MetadataInitTokenRva = 41181576L, MetadataInitFlagRva = 53680972L)]
        public unsafe void DeregisterWithManager()
        {
            System.IntPtr exception;
            IL2CPP.Il2CppObjectBaseToPtrNotNull(this);
            IL2CPP.il2cpp_runtime_invoke(NativeMethodInfoPtr_DeregisterWithManager_Public_Void_0, IL2CPP.Il2CppObjectBaseToPtrNotNull(this), null, out exception);
            Il2CppInterop.Runtime.Il2CppException.RaiseExceptionIfNecessary(exception);
        }

        /// <summary>
        /// Wraps an existing native object without running any native constructor; the getters
        /// below use it to turn stored pointers into wrappers.
        /// </summary>
        public AssetShardManifest(System.IntPtr pointer) : 
                base(pointer)
        {
        }

        /// <summary>
        /// Builds a new native object in two steps: the chained constructor allocates storage for
        /// the class, then the body runs the native constructor on it, so both must succeed before
        /// the object is usable.
        /// </summary>
        [Il2CppInterop.Common.Attributes.CallerCount(0)]
        [Il2CppInterop.Common.Attributes.CachedScanResults(RefRangeStart = 0, RefRangeEnd = 0, XrefRangeStart = 586900, XrefRangeEnd = 586908, MetadataInitTokenRva = 41181688L, MetadataInitFlagRva = 53680973L)]
        public unsafe AssetShardManifest() : 
                this(IL2CPP.il2cpp_object_new(Il2CppClassPointerStore<AssetShards.AssetShardManifest>.NativeClassPtr))
        {
            System.IntPtr exception;
            IL2CPP.il2cpp_runtime_invoke(NativeMethodInfoPtr__ctor_Public_Void_0, IL2CPP.Il2CppObjectBaseToPtrNotNull(this), null, out exception);
            Il2CppInterop.Runtime.Il2CppException.RaiseExceptionIfNecessary(exception);
        }

        public unsafe AssetShards.AssetShardManifest.DictionaryOfStringAndObject Assets
        {
            get
            {
                // Reads the reference stored at the object's address plus the field's offset. A
                // zero pointer yields null; otherwise each read builds a fresh wrapper, so two
                // reads return different managed objects for the same native dictionary.
                System.IntPtr num1 = *(System.IntPtr*)((byte*)IL2CPP.Il2CppObjectBaseToPtrNotNull(this) + (int)IL2CPP.il2cpp_field_get_offset(AssetShards.AssetShardManifest.NativeFieldInfoPtr_Assets)); AssetShards.AssetShardManifest.DictionaryOfStringAndObject result; if (num1 != global::System.IntPtr.Zero) result = new AssetShards.AssetShardManifest.DictionaryOfStringAndObject(num1); else result = null!; return result;
            }
            set
            {
                // Stores through the GC write barrier rather than a raw write so the native
                // collector records the new reference; a null value is stored as zero.
                nint num1 = IL2CPP.Il2CppObjectBaseToPtrNotNull(this); System.IntPtr num2 = IL2CPP.Il2CppObjectBaseToPtr(value); IL2CPP.il2cpp_gc_wbarrier_set_field(num1, (System.IntPtr)((byte*)num1 + (int)IL2CPP.il2cpp_field_get_offset(AssetShards.AssetShardManifest.NativeFieldInfoPtr_Assets)), num2);
            }
        }

        public static unsafe AssetShards.AssetShardManifestMainIndex s_mainIndex
        {
            get
            {
                nint value = default(nint);
                // A static field has no owning object address, so the runtime copies its value
                // into this local first; zero maps to null, anything else is wrapped anew on each
                // read.
                IL2CPP.il2cpp_field_static_get_value(AssetShards.AssetShardManifest.NativeFieldInfoPtr_s_mainIndex, &value); AssetShards.AssetShardManifestMainIndex result; if (value != global::System.IntPtr.Zero) result = new AssetShards.AssetShardManifestMainIndex(value); else result = null!; return result;
            }
            set
            {
                // Replaces the shared native reference, which every manifest sees; assigning null
                // clears it.
                System.IntPtr num1 = IL2CPP.Il2CppObjectBaseToPtr(value); IL2CPP.il2cpp_field_static_set_value(AssetShards.AssetShardManifest.NativeFieldInfoPtr_s_mainIndex, (void*)num1);
            }
        }

        public static unsafe Il2CppSystem.Collections.Generic.Dictionary<string, AssetShards.AssetShardManifest> s_manifests
        {
            get
            {
                nint value = default(nint);
                // Each read wraps the same native dictionary in a new managed dictionary object,
                // so changes made through one wrapper are visible through the others.
                IL2CPP.il2cpp_field_static_get_value(AssetShards.AssetShardManifest.NativeFieldInfoPtr_s_manifests, &value); Il2CppSystem.Collections.Generic.Dictionary<string, AssetShards.AssetShardManifest> result; if (value != global::System.IntPtr.Zero) result = new Il2CppSystem.Collections.Generic.Dictionary<string, AssetShards.AssetShardManifest>(value); else result = null!; return result;
            }
            set
            {
                // Assigning null clears the shared native map for every caller.
                System.IntPtr num1 = IL2CPP.Il2CppObjectBaseToPtr(value); IL2CPP.il2cpp_field_static_set_value(AssetShards.AssetShardManifest.NativeFieldInfoPtr_s_manifests, (void*)num1);
            }
        }

        /// <summary>
        /// The shard's scene, loaded from GetShardScenePath.
        /// </summary>
        public string m_sceneName = "";

        /// <summary>
        /// The keys of m_pathLookupTable, in the order of the manifest file.
        /// </summary>
        public System.Collections.Generic.List<string> m_pathLookupKeys = new System.Collections.Generic.List<string>();

        /// <summary>
        /// Asset key to its two paths: the asset's path, then its key in s_loadedAssetsLookup.
        /// </summary>
        public System.Collections.Generic.Dictionary<string, string[]> m_pathLookupTable = new System.Collections.Generic.Dictionary<string, string[]>();

        /// <summary>
        /// Nested type whose class is found inside AssetShardManifest, so its lookup needs the
        /// outer class pointer to be resolved first.
        /// </summary>
        [System.Serializable]
        public class DictionaryOfStringAndObject : AssetShards.SerializableDictionary<string, UnityEngine.Object>
        {
            static DictionaryOfStringAndObject()
            {
                Il2CppInterop.Runtime.Il2CppClassPointerStore<AssetShards.AssetShardManifest.DictionaryOfStringAndObject>.NativeClassPtr = Il2CppInterop.Runtime.IL2CPP.GetIl2CppNestedType(Il2CppInterop.Runtime.Il2CppClassPointerStore<AssetShards.AssetShardManifest>.NativeClassPtr, "DictionaryOfStringAndObject");
                Il2CppInterop.Runtime.IL2CPP.il2cpp_runtime_class_init(Il2CppInterop.Runtime.Il2CppClassPointerStore<AssetShards.AssetShardManifest.DictionaryOfStringAndObject>.NativeClassPtr);
                // Only the constructor handle is cached; the dictionary's other members are
                // inherited from SerializableDictionary.
                AssetShards.AssetShardManifest.DictionaryOfStringAndObject.NativeMethodInfoPtr__ctor_Public_Void_0 = Il2CppInterop.Runtime.IL2CPP.GetIl2CppMethodByToken(Il2CppInterop.Runtime.Il2CppClassPointerStore<AssetShards.AssetShardManifest.DictionaryOfStringAndObject>.NativeClassPtr, 100663385);
            }
            
            private static readonly System.IntPtr NativeMethodInfoPtr__ctor_Public_Void_0;

            /// <summary>
            /// Allocates and constructs a new native dictionary, using the same
            /// allocate-then-invoke order as the outer constructor.
            /// </summary>
            [Il2CppInterop.Common.Attributes.CallerCount(0)]
            [Il2CppInterop.Common.Attributes.CachedScanResults(RefRangeStart = 0, RefRangeEnd = 0, XrefRangeStart = 586882, XrefRangeEnd = 586885, MetadataInitTokenRva = 41023820L, MetadataInitFlagRva = 53680975L)]
            public unsafe DictionaryOfStringAndObject() : 
                    this(IL2CPP.il2cpp_object_new(Il2CppClassPointerStore<AssetShards.AssetShardManifest.DictionaryOfStringAndObject>.NativeClassPtr))
            {
                System.IntPtr exception;
                IL2CPP.il2cpp_runtime_invoke(NativeMethodInfoPtr__ctor_Public_Void_0, IL2CPP.Il2CppObjectBaseToPtrNotNull(this), null, out exception);
                Il2CppInterop.Runtime.Il2CppException.RaiseExceptionIfNecessary(exception);
            }
            
            /// <summary>
            /// Wraps an existing native dictionary, as the Assets getter does whenever the stored
            /// pointer is non-zero.
            /// </summary>
            public DictionaryOfStringAndObject(System.IntPtr pointer) : 
                    base(pointer)
            {
            }
        }
    }
}
