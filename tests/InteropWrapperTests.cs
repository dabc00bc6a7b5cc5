/*
 * Tests the IL2CPP wrappers of the shard classes by giving their native methods managed bodies
 * through NativeMethodBodies, keyed by class pointer and token, then calling the wrapper members
 * and checking what those bodies saw. SetBody installs a body and remembers its key, and Record is
 * SetBody with a body that appends a label and the instance pointer to m_calls, so a test can
 * assert which native methods ran, in what order and on which object. Field state is checked by
 * writing through one wrapper and reading back through a second wrapper built over the same
 * Pointer. Dispose writes null over every key a test set.
 */
using System;
using System.Collections.Generic;
using Il2CppInterop.Runtime;
using Il2CppInterop.Runtime.Injection;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace AssetShards.Tests
{
	/// <summary>
	/// The wrappers over the stand-in IL2CPP runtime: state read back through a new wrapper over the
	/// same pointer, and native methods reaching the bodies set here, which are taken away after
	/// each test.
	/// </summary>
	public unsafe class InteropWrapperTests : IDisposable
	{
		/// <summary>
		/// Each (class, token) key this test gave a body, so that Dispose touches exactly those
		/// keys.
		/// </summary>
		private readonly List<(IntPtr, int)> m_setBodies = new List<(IntPtr, int)>();
		/// <summary>
		/// Labels appended by the bodies in call order, for example "ctor " followed by the
		/// instance pointer.
		/// </summary>
		private readonly List<string> m_calls = new List<string>();

		private void SetBody(string namespaceName, string className, int token, NativeMethodBody body)
		{
			// The class is found by assembly, namespace and class name; types in the global
			// namespace pass an empty namespace, as ShardManifest_Example does.
			IntPtr clazz = IL2CPP.GetIl2CppClass("Shards-ASM.dll", namespaceName, className);
			NativeMethodBodies.Set(clazz, token, body);
			m_setBodies.Add((clazz, token));
		}

		/// <summary>
		/// A body that records its call and the instance it ran on.
		/// </summary>
		private void Record(string namespaceName, string className, int token, string call)
		{
			// The body ignores its arguments and returns IntPtr.Zero, since the methods recorded
			// this way return nothing the tests read.
			SetBody(namespaceName, className, token, (instance, args) =>
			{
				m_calls.Add(call + " " + instance);
				return IntPtr.Zero;
			});
		}

		public void Dispose()
		{
			foreach ((IntPtr clazz, int token) in m_setBodies)
			{
				NativeMethodBodies.Set(clazz, token, null);
			}
		}

		[Fact]
		public void AssetShardManifestKeepsItsAssetsAndStaticsNativeAndCallsItsMethods()
		{
			Record("AssetShards", "AssetShardManifest", 100663369, "ctor");
			Record("AssetShards", "AssetShardManifest", 100663367, "register");
			Record("AssetShards", "AssetShardManifest", 100663368, "deregister");
			// Constructing the wrapper already reaches the native constructor body, so "ctor" is
			// the first entry.
			AssetShardManifest manifest = new AssetShardManifest();
			manifest.RegisterWithManager();
			manifest.DeregisterWithManager();
			// All three entries carry the same pointer, which shows each instance method ran on
			// the wrapper's own object.
			Assert.Equal(new[] { "ctor " + manifest.Pointer, "register " + manifest.Pointer, "deregister " + manifest.Pointer }, m_calls);

			Assert.Null(manifest.Assets);
			GameObject crate = new GameObject("Crate");
			manifest.Assets = new AssetShardManifest.DictionaryOfStringAndObject();
			manifest.Assets.Add("Crate", crate);
			// Reading through a new wrapper over the same pointer shows the dictionary lives in
			// the native object; Assert.Same shows the GameObject comes back as the same managed
			// instance.
			Assert.Same(crate, new AssetShardManifest(manifest.Pointer).Assets["Crate"]);

			AssetShardManifestMainIndex index = new AssetShardManifestMainIndex();
			AssetShardManifest.s_mainIndex = index;
			AssetShardManifest.s_manifests = new Il2CppSystem.Collections.Generic.Dictionary<string, AssetShardManifest>();
			AssetShardManifest.s_manifests.Add("Shared_0", manifest);
			// The index is compared by Pointer rather than by reference.
			Assert.Equal(index.Pointer, AssetShardManifest.s_mainIndex.Pointer);
			Assert.Same(manifest, AssetShardManifest.s_manifests["Shared_0"]);
			// Assigning null must read back as null.
			AssetShardManifest.s_mainIndex = null;
			Assert.Null(AssetShardManifest.s_mainIndex);
		}

		[Fact]
		public void AssetShardManifestLoaderRunsItsNativeAwakeAndOnDestroy()
		{
			Record("AssetShards", "AssetShardManifestLoader", 100663371, "awake");
			SetBody("AssetShards", "AssetShardManifestLoader", 100663372, (instance, args) =>
			{
				// The body reads the field through a new wrapper over its instance, so "destroy
				// Enemy_0" proves the value assigned below reached the native object.
				m_calls.Add("destroy " + new AssetShardManifestLoader(instance).m_shardManifest.name);
				return IntPtr.Zero;
			});
			// AddComponent alone runs Awake, so "awake" is recorded before any field is set.
			AssetShardManifestLoader loader = new GameObject("Loader").AddComponent<AssetShardManifestLoader>();
			Assert.Null(loader.m_shardManifest);
			loader.m_shardManifest = new AssetShardManifest { name = "Enemy_0" };
			loader.OnDestroy();
			Assert.Equal(new[] { "awake " + loader.Pointer, "destroy Enemy_0" }, m_calls);
		}

		[Fact]
		public void AssetShardManifestMainIndexKeepsItsLookupNative()
		{
			Record("AssetShards", "AssetShardManifestMainIndex", 100663374, "ctor");
			AssetShardManifestMainIndex index = new AssetShardManifestMainIndex();
			Assert.Null(index.AssetShardLookup);
			index.AssetShardLookup = new AssetShardManifestMainIndex.DictionaryOfStringAndString();
			index.AssetShardLookup.Add("Crate", "Shared_0");
			Assert.Equal("Shared_0", new AssetShardManifestMainIndex(index.Pointer).AssetShardLookup["Crate"]);
			Assert.Equal(new[] { "ctor " + index.Pointer }, m_calls);
		}

		[Fact]
		public void ShardCallbackQueueHandsItsActionToTheNativeEnqueueAndUpdate()
		{
			Record("AssetShards", "ShardCallbackQueue", 100663305, "ctor");
			SetBody("AssetShards", "ShardCallbackQueue", 100663304, (instance, args) =>
			{
				// args[0] is the action's pointer; it is wrapped again and pushed onto the native
				// m_queue field.
				new ShardCallbackQueue(instance).m_queue.Enqueue(new Il2CppSystem.Action(args[0]));
				return IntPtr.Zero;
			});
			SetBody("AssetShards", "ShardCallbackQueue", 100663303, (instance, args) =>
			{
				// Recording the dequeued action's pointer ties this entry to the action passed to
				// Enqueue.
				m_calls.Add("update " + new ShardCallbackQueue(instance).m_queue.Dequeue().Pointer);
				return IntPtr.Zero;
			});
			ShardCallbackQueue queue = new ShardCallbackQueue();
			// The Enqueue body writes into m_queue, so the field is assigned before Enqueue is
			// called.
			queue.m_queue = new Il2CppSystem.Collections.Generic.Queue<Il2CppSystem.Action>();
			Il2CppSystem.Action action = new Il2CppSystem.Action();
			queue.Enqueue(action);
			Assert.Equal(1, queue.m_queue.Count);
			queue.Update();
			// The count going from 1 to 0 shows Update's body took the action off the same queue.
			Assert.Equal(0, queue.m_queue.Count);
			Assert.Equal(new[] { "ctor " + queue.Pointer, "update " + action.Pointer }, m_calls);
		}

		[Fact]
		public void ShardLoaderQueueKeepsItsFieldsNativeAndReturnsTheNativeToString()
		{
			SetBody("AssetShards", "ShardLoaderQueue", 100663301, (instance, args) =>
			{
				// The constructor body is the only place ShardsAtATime becomes 2, so the value
				// read back below proves that body ran on this object.
				new ShardLoaderQueue(instance).ShardsAtATime = 2;
				return IntPtr.Zero;
			});
			// The ToString body returns a native string built from BundleName, so "Enemy" gives
			// "Loader of Enemy".
			SetBody("AssetShards", "ShardLoaderQueue", 100663302, (instance, args) => IL2CPP.ManagedStringToIl2Cpp("Loader of " + new ShardLoaderQueue(instance).BundleName));
			ShardLoaderQueue loader = new ShardLoaderQueue();
			Assert.Null(loader.BundleName);
			Assert.Null(loader.Shards);
			loader.BundleName = "Enemy";
			loader.Shards = new Il2CppSystem.Collections.Generic.Queue<string>();
			loader.Shards.Enqueue("Enemy_0");
			loader.WaitingForShards = new Il2CppSystem.Collections.Generic.List<string>();
			loader.WaitingForShards.Add("Enemy_1");
			loader.Callback = new Il2CppSystem.Action();

			// Every field set above is read back through this second wrapper over the same
			// pointer.
			ShardLoaderQueue sameLoader = new ShardLoaderQueue(loader.Pointer);
			Assert.Equal(2, sameLoader.ShardsAtATime);
			Assert.Equal("Enemy", sameLoader.BundleName);
			Assert.Equal("Enemy_0", sameLoader.Shards.Dequeue());
			Assert.True(sameLoader.WaitingForShards.Contains("Enemy_1"));
			Assert.Equal(loader.Callback.Pointer, sameLoader.Callback.Pointer);
			Assert.Equal("Loader of Enemy", sameLoader.ToString());
		}

		[Fact]
		public void ShardManifestExampleHandsItsOperationsToTheNativeMethods()
		{
			Record("", "ShardManifest_Example", 100663300, "ctor");
			SetBody("", "ShardManifest_Example", 100663297, (instance, args) =>
			{
				// args[0] is the pointer of the AsyncOperation handed to OnSceneLoaded.
				m_calls.Add("loaded " + args[0]);
				return IntPtr.Zero;
			});
			SetBody("", "ShardManifest_Example", 100663298, (instance, args) =>
			{
				m_calls.Add("unloaded " + args[0]);
				return IntPtr.Zero;
			});
			Record("", "ShardManifest_Example", 100663299, "update");
			ShardManifest_Example example = new ShardManifest_Example();
			example.m_shardToLoad = "Shared_0";
			example.m_instructions = "Press L to load";
			example.m_goInstances = new Il2CppSystem.Collections.Generic.List<GameObject>();
			GameObject crate = new GameObject("Crate");
			example.m_goInstances.Add(crate);
			// Two separate operations let the loaded and unloaded entries be told apart by
			// pointer.
			AsyncOperation load = SceneManager.LoadSceneAsync("Shared_0", LoadSceneMode.Additive);
			AsyncOperation unload = SceneManager.LoadSceneAsync("Empty", LoadSceneMode.Single);
			example.OnSceneLoaded(load);
			example.OnSceneUnloaded(unload);
			example.Update();
			Assert.Equal(new[] { "ctor " + example.Pointer, "loaded " + load.Pointer, "unloaded " + unload.Pointer, "update " + example.Pointer }, m_calls);

			ShardManifest_Example sameExample = new ShardManifest_Example(example.Pointer);
			Assert.Equal("Shared_0", sameExample.m_shardToLoad);
			Assert.Equal("Press L to load", sameExample.m_instructions);
			Assert.True(sameExample.m_goInstances.Contains(crate));
		}

		[Fact]
		public void ANativeExceptionIsThrownManagedAndAWrapperWithNoObjectIsNotRead()
		{
			// This body throws instead of returning, to test how a failure inside a native method
			// reaches the caller.
			SetBody("AssetShards", "ShardCallbackQueue", 100663303, (instance, args) => throw new InvalidOperationException("native queue is broken"));
			ShardCallbackQueue queue = new ShardCallbackQueue();
			// The managed exception surfaces as an Il2CppException that keeps the original
			// message.
			Il2CppException exception = Assert.Throws<Il2CppException>(() => queue.Update());
			Assert.Equal("native queue is broken", exception.Message);

			// A wrapper over IntPtr.Zero throws NullReferenceException both when a field is read
			// and when a method is called.
			Assert.Throws<NullReferenceException>(() => new ShardLoaderQueue(IntPtr.Zero).BundleName);
			Assert.Throws<NullReferenceException>(() => new AssetShardManifest(IntPtr.Zero).RegisterWithManager());
		}
	}
}
