using System;
using System.IO;
using System.Linq;
using AssetShards;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The manager, the engine stand-in and the working directory are shared by the whole process.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AssetShards.Tests
{
	/// <summary>
	/// A manager made as the engine makes it, over shard files in a temporary folder that is the
	/// working directory while a test runs.
	/// </summary>
	public abstract class ManagerFixture : IDisposable
	{
		private readonly string m_previousDirectory = Directory.GetCurrentDirectory();
		private readonly string m_folder = Directory.CreateTempSubdirectory("shards").FullName;
		protected readonly AssetShardManager m_manager;

		protected ManagerFixture()
		{
			// Loads a previous test left running end before the state is reset.
			SceneManager.EndFrame();
			Directory.SetCurrentDirectory(m_folder);
			Directory.CreateDirectory(AssetShardManager.GetManifestBasePath());
			AssetShardManager.Current = null;
			AssetShardManager.m_startupLoadStarted = false;
			AssetShardManager.m_sharedLoadStarted = false;
			AssetShardManager.m_enemyLoadStarted = false;
			AssetShardManager.m_currentShardQueue = null;
			AssetShardManager.m_shardLoaderBacklog = new Il2CppSystem.Collections.Generic.Queue<ShardLoaderQueue>();
			AssetShardManager.s_loadedManifests.Clear();
			AssetShardManager.s_loadedAssetsLookup.Clear();
			AssetShardManager.s_loadedShardDependencyCount.Clear();
			m_manager = new GameObject("AssetShardManager").AddComponent<AssetShardManager>();
			m_manager.Setup();
		}

		public void Dispose()
		{
			Directory.SetCurrentDirectory(m_previousDirectory);
			Directory.Delete(m_folder, true);
		}

		/// <summary>
		/// Each asset key's paths are "Assets/KEY.prefab", then "lookup/KEY". The missing ones are
		/// in the lookup table but not held by the shard.
		/// </summary>
		protected static void WriteShard(string shardName, string[] heldAssets, params string[] missingAssets)
		{
			string table = string.Join(",", heldAssets.Concat(missingAssets).Select(key => $"\"{key}\": [\"Assets/{key}.prefab\", \"lookup/{key}\"]"));
			string assets = string.Join(",", heldAssets.Select(key => $"\"{key}\""));
			File.WriteAllText(AssetShardManager.GetManifestPath(shardName), $"{{\"m_sceneName\": \"{shardName}\", \"m_pathLookupTable\": {{{table}}}, \"Assets\": [{assets}]}}");
		}

		protected void RunFrame()
		{
			m_manager.gameObject.SendMessage("Update");
			SceneManager.EndFrame();
		}

		protected static string BuildLog => AssetShardManager.Current.m_assetShardBuildLog;

		protected static string ErrorLog => AssetShardManager.Current.m_assetShardBuildLogErrorsOnly;
	}
}
