using System;
using System.IO;
using Il2CppInterop.Runtime.InteropTypes.Arrays;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace AssetShards.Tests
{
	public class AssetShardManagerTests : ManagerFixture
	{
		/// <summary>
		/// Writes two shards of the bundle, named so that ordinal order differs from number order,
		/// and one of another bundle; then loads the bundle, a shard a frame.
		/// </summary>
		private void AssertBundleLoads(string bundle, string otherBundle, Action load, Func<bool> isLoaded, Action<Action> subscribe, Action<Action> unsubscribe)
		{
			// Ordinal comparison sorts _10 before _2, because '1' is less than '2', while number
			// order would do the reverse, so the log order checked below shows which order the
			// loader uses.
			WriteShard(bundle + "_2", new[] { bundle + "Two" });
			WriteShard(bundle + "_10", new[] { bundle + "Ten" });
			// A shard of another bundle sits in the same folder, and the name filter must pass it
			// over; the failed TryGetLoadedManifest below checks that.
			WriteShard(otherBundle + "_0", new[] { otherBundle + "Zero" });
			int fired = 0;
			bool lastShardLoadedWhenFired = false;
			Action handler = () =>
			{
				fired++;
				// _2 is the last shard to load, so finding its asset here shows that the event
				// fired only after every shard of the bundle was in.
				lastShardLoadedWhenFired = AssetShardManager.s_loadedAssetsLookup.ContainsKey("lookup/" + bundle + "Two");
			};
			subscribe(handler);
			try
			{
				load();
				// The load only queues the loader; nothing is in until a frame runs.
				Assert.False(isLoaded());
				RunFrame();
				// After the first frame only _10 is in, so the bundle still reads as not loaded.
				Assert.False(isLoaded());
				RunFrame();
				Assert.True(isLoaded());
				Assert.Equal(1, fired);
				Assert.True(lastShardLoadedWhenFired);
				int first = BuildLog.IndexOf("Loading Shard - " + bundle + "_10");
				Assert.True(first >= 0 && first < BuildLog.IndexOf("Loading Shard - " + bundle + "_2"));
				Assert.True(AssetShardManager.TryGetLoadedManifest(bundle + "_2", out AssetShardManifest manifest));
				Assert.Equal(bundle + "_2", manifest.name);
				Assert.True(AssetShardManager.TryGetLoadedManifest(bundle + "_10", out _));
				Assert.False(AssetShardManager.TryGetLoadedManifest(otherBundle + "_0", out _));
				Assert.Equal(bundle + "Two", AssetShardManager.s_loadedAssetsLookup["lookup/" + bundle + "Two"].name);
				Assert.True(AssetShardManager.s_loadedAssetsLookup.ContainsKey("lookup/" + bundle + "Ten"));
				// A single load leaves a count of one, since LoadShardAsync resets the count and
				// then raises it.
				Assert.Equal(1, AssetShardManager.s_loadedShardDependencyCount[bundle + "_10"]);

				// Loading a loaded bundle again is refused with a log line, queues no loader and
				// does not fire the event a second time.
				load();
				Assert.Contains("Not loading " + bundle + " Assets because they are already loaded.", BuildLog);
				Assert.Null(AssetShardManager.m_currentShardQueue);
				Assert.Equal(1, fired);
			}
			finally
			{
				// Removing the handler in finally keeps the static event from carrying it into
				// other tests, even when an assertion has failed.
				unsubscribe(handler);
			}
		}

		[Fact]
		public void LoadStartupAssetsEmptiesTheLookupAndLoadsTheStartupShards()
		{
			// An entry added before the startup load must be gone afterwards, because that load
			// empties the lookup first.
			AssetShardManager.s_loadedAssetsLookup.Add("stale", new GameObject("Stale"));
			AssertBundleLoads("Startup", "Shared", AssetShardManager.LoadStartupAssets, () => AssetShardManager.StartupAssetsIsLoaded,
				handler => AssetShardManager.OnStartupAssetsLoaded += handler, handler => AssetShardManager.OnStartupAssetsLoaded -= handler);
			Assert.False(AssetShardManager.s_loadedAssetsLookup.ContainsKey("stale"));
		}

		[Fact]
		public void LoadSharedAssetsLoadsTheSharedShards()
		{
			AssertBundleLoads("Shared", "Enemy", AssetShardManager.LoadSharedAssets, () => AssetShardManager.SharedAssetsIsLoaded,
				handler => AssetShardManager.OnSharedAsssetLoaded += handler, handler => AssetShardManager.OnSharedAsssetLoaded -= handler);
		}

		[Fact]
		public void LoadEnemyAssetsLoadsTheEnemyShards()
		{
			AssertBundleLoads("Enemy", "Startup", AssetShardManager.LoadEnemyAssets, () => AssetShardManager.EnemyAssetsIsLoaded,
				handler => AssetShardManager.OnEnemyAssetsLoaded += handler, handler => AssetShardManager.OnEnemyAssetsLoaded -= handler);
		}

		[Fact]
		public void ALoaderQueuedWhileAnotherRunsWaitsItsTurn()
		{
			WriteShard("Startup_0", new[] { "Player" });
			WriteShard("Shared_0", new[] { "Crate" });
			AssetShardManager.LoadStartupAssets();
			AssetShardManager.LoadSharedAssets();
			// Startup's loader is running, so Shared's loader waits in the backlog.
			Assert.Contains("pushing Shared to the backlog", BuildLog);

			RunFrame();
			Assert.True(AssetShardManager.StartupAssetsIsLoaded);
			// After one frame Startup's only shard is in, but Shared's shard has not even been
			// registered yet.
			Assert.False(AssetShardManager.SharedAssetsIsLoaded);
			Assert.False(AssetShardManager.TryGetLoadedManifest("Shared_0", out _));

			// The next frame runs the backlogged loader; with nothing left, the current queue goes
			// back to null.
			RunFrame();
			Assert.True(AssetShardManager.SharedAssetsIsLoaded);
			Assert.True(AssetShardManager.s_loadedAssetsLookup.ContainsKey("lookup/Crate"));
			Assert.Null(AssetShardManager.m_currentShardQueue);
		}

		[Fact]
		public void ABundleWithNoShardFilesFinishesOnTheNextUpdate()
		{
			// No Enemy shard files exist, so the queue is empty, yet the bundle finishes only on
			// the next Update and not at once.
			AssetShardManager.LoadEnemyAssets();
			Assert.False(AssetShardManager.EnemyAssetsIsLoaded);
			RunFrame();
			Assert.True(AssetShardManager.EnemyAssetsIsLoaded);
		}

		[Fact]
		public void LoadShardAsyncCountsALoadedShardAndSkipsOneWithNoFile()
		{
			WriteShard("Shared_0", new[] { "Crate" });
			AsyncOperation loaded = null;
			// A fresh load returns true; EndFrame then completes the scene load and runs the
			// callback.
			Assert.True(AssetShardManager.LoadShardAsync("Shared_0", operation => loaded = operation));
			SceneManager.EndFrame();
			Assert.Equal(1f, loaded.progress);
			// A repeat load of a registered shard starts no load, so this callback, which would
			// throw, never runs; it only raises the count from 1 to 2.
			Assert.False(AssetShardManager.LoadShardAsync("Shared_0", operation => throw new InvalidOperationException()));
			Assert.Equal(2, AssetShardManager.s_loadedShardDependencyCount["Shared_0"]);

			// With no manifest file the load logs an error naming the shard and gives it no count.
			Assert.False(AssetShardManager.LoadShardAsync("Shared_9", operation => throw new InvalidOperationException()));
			Assert.Contains("Shared_9", ErrorLog);
			Assert.False(AssetShardManager.s_loadedShardDependencyCount.ContainsKey("Shared_9"));
		}

		[Fact]
		public void UnloadingRemovesAShardsAssetsAndManifestOnlyWithItsLastDependency()
		{
			WriteShard("Shared_0", new[] { "Crate" });
			WriteShard("Shared_1", new[] { "Barrel" });
			AssetShardManager.LoadSharedAssets();
			RunFrame();
			// This direct load raises Shared_0's count to 2.
			AssetShardManager.LoadShardAsync("Shared_0", operation => { });

			// The first unload takes the count from 2 to 1, so the asset and manifest stay; the
			// second takes it to 0 and removes both.
			AssetShardManager.UnloadShardAsync("Shared_0");
			Assert.True(AssetShardManager.s_loadedAssetsLookup.ContainsKey("lookup/Crate"));
			Assert.True(AssetShardManager.TryGetLoadedManifest("Shared_0", out _));
			AssetShardManager.UnloadShardAsync("Shared_0", null, "second");
			Assert.False(AssetShardManager.s_loadedAssetsLookup.ContainsKey("lookup/Crate"));
			Assert.False(AssetShardManager.TryGetLoadedManifest("Shared_0", out _));

			// Unloading a shard that was never loaded logs nothing here, while the multiple-shard
			// unload below reports Enemy_5 with its tag and still unloads Shared_1.
			AssetShardManager.UnloadShardAsync("Startup_5");
			Assert.Equal("", ErrorLog);

			AssetShardManager.UnloadMultipleShardsAsync(new Il2CppStringArray(new[] { "Enemy_5", "Shared_1" }), "test");
			Assert.EndsWith("Tried to unload a shard that didn't have a manifest loaded - (Enemy_5) - test", ErrorLog);
			Assert.False(AssetShardManager.s_loadedAssetsLookup.ContainsKey("lookup/Barrel"));
			Assert.False(AssetShardManager.TryGetLoadedManifest("Shared_1", out _));
		}

		[Fact]
		public void DecreaseShardDependencyCountIsTrueOnceNoDependencyIsLeft()
		{
			// A shard with no count starts from zero, so it drops to -1 and already reads as free.
			Assert.True(AssetShardManager.DecreaseShardDependencyCount("Enemy_0", out int uncounted));
			Assert.Equal(-1, uncounted);
			// Starting from 2, the first decrease leaves 1 and returns false, and the second
			// leaves 0 and returns true.
			AssetShardManager.s_loadedShardDependencyCount.Add("Enemy_1", 2);
			Assert.False(AssetShardManager.DecreaseShardDependencyCount("Enemy_1", out int left));
			Assert.Equal(1, left);
			Assert.True(AssetShardManager.DecreaseShardDependencyCount("Enemy_1", out left));
			Assert.Equal(0, left);
		}

		[Fact]
		public void TheFirstManifestOfANameStaysRegisteredUntilDeregistered()
		{
			AssetShardManifest first = new AssetShardManifest { name = "Shared_0" };
			AssetShardManifest second = new AssetShardManifest { name = "Shared_0" };
			AssetShardManager.RegisterManifest(first);
			// A second manifest of the same name does not replace the first, yet deregistering it
			// still removes the entry for that name.
			AssetShardManager.RegisterManifest(second);
			Assert.True(AssetShardManager.TryGetLoadedManifest("Shared_0", out AssetShardManifest registered));
			Assert.Same(first, registered);

			AssetShardManager.DeregisterManifest(second);
			Assert.False(AssetShardManager.TryGetLoadedManifest("Shared_0", out _));
		}

		[Fact]
		public void TheBuildLogReportsAMissingAssetOnceUntilABuildStarts()
		{
			// Both shards name Ghost, but neither holds it, so the lookup fails twice while the
			// report lists it only once.
			WriteShard("Startup_0", new[] { "Player" }, "Ghost");
			WriteShard("Startup_1", new string[0], "Ghost");
			AssetShardManager.LoadStartupAssets();
			RunFrame();
			RunFrame();
			Assert.False(AssetShardManager.s_loadedAssetsLookup.ContainsKey("lookup/Ghost"));
			string report = AssetShardManager.ForceWriteBuildLogToDisk();
			Assert.Single(report.Split('\n'), line => line == "[Failed to find asset](AssetShard) Assets/Ghost.prefab");
			// The report is the success section holding the error log, then the main section, and
			// it ends with the build log.
			Assert.Contains("\n[Success Report](AssetShard)\n************************\n" + ErrorLog + "\n[Main Report]", report);
			Assert.EndsWith(BuildLog, report);
			Assert.Contains("Startup_1 does not hold asset Ghost", ErrorLog);

			// Starting a build empties both sections, which leaves only the two headers.
			AssetShardManager.OnFactoryBuildStart();
			Assert.Equal("\n[Success Report](AssetShard)\n************************\n\n[Main Report](AssetShard)\n************************\n", AssetShardManager.ForceWriteBuildLogToDisk());
		}

		[Fact]
		public void OnFactoryBuildDoneWritesTheBuildLogToDisk()
		{
			// The build starts first, so the log holds only this load's entries when
			// OnFactoryBuildDone writes it to the manifest base path.
			AssetShardManager.OnFactoryBuildStart();
			WriteShard("Shared_0", new[] { "Crate" }, "Lost");
			AssetShardManager.LoadShardAsync("Shared_0", operation => { });
			SceneManager.EndFrame();
			AssetShardManager.OnFactoryBuildDone();
			string written = File.ReadAllText(AssetShardManager.GetManifestBasePath() + "AssetShardBuildLog.txt");
			Assert.Contains("\n[Failed to find asset](AssetShard) Assets/Lost.prefab\n", written);
			// The file on disk matches the report that ForceWriteBuildLogToDisk returns.
			Assert.Equal(AssetShardManager.ForceWriteBuildLogToDisk(), written);
		}

		[Fact]
		public void PathHelpersPlaceManifestsAndScenes()
		{
			// Manifest paths add the AssetShardManifest_ prefix under AssetShards/, and scene
			// paths go under Assets/AddressableResources/AssetShards/.
			Assert.Equal("AssetShards/AssetShardManifest_Foo.json", AssetShardManager.GetManifestPath("Foo"));
			Assert.Equal("AssetShards/AssetShardManifest_MainManifestIndex.json", AssetShardManager.GetManifestMainIndexPath());
			Assert.Equal("Assets/AddressableResources/AssetShards/Foo.unity", AssetShardManager.GetShardScenePath("Foo"));
			AssetShardManifest manifest = new AssetShardManifest { name = "Foo", m_sceneName = "FooScene" };
			// The manifest overload builds the path from m_sceneName, not from the manifest's
			// name.
			Assert.Equal("Assets/AddressableResources/AssetShards/FooScene.unity", AssetShardManager.GetShardScenePath(manifest));
		}

		[Fact]
		public void AwakeKeepsTheFirstInstance()
		{
			// A second instance's Awake leaves Current and the first instance's root alone and
			// sets no root of its own.
			AssetShardManager second = new GameObject("Second").AddComponent<AssetShardManager>();
			Assert.Same(m_manager, AssetShardManager.Current);
			Assert.Same(m_manager.gameObject.transform, m_manager.m_rootObj);
			Assert.Null(second.m_rootObj);
		}

		[Fact]
		public void LogAllLoadedAssetsListsEachLoadedAsset()
		{
			WriteShard("Shared_0", new[] { "Crate", "Barrel" });
			AssetShardManager.LoadSharedAssets();
			RunFrame();
			// Entries are listed in the manifest's order, each as its lookup path and then the
			// asset's name.
			Assert.Equal("\n[Loaded Assets Report](AssetShard)\n************************\n"
				+ "[Loaded asset](AssetShard) lookup/Crate - Crate\n[Loaded asset](AssetShard) lookup/Barrel - Barrel\n", AssetShardManager.LogAllLoadedAssets());
		}
	}
}
