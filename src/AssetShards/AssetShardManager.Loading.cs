using System;
using System.IO;
using System.Linq;
using System.Text.Json;
using UnityEngine;
using UnityEngine.SceneManagement;
using static AssetShards.AssetBundleShardingInfo;

namespace AssetShards
{
	public partial class AssetShardManager
	{
		/// <summary>
		/// The last shard load started, which Update waits for before the queue moves on.
		/// </summary>
		private static AsyncOperation s_shardLoadOperation;

		/// <summary>
		/// Queues a loader for the bundle's shards: the shard files whose name starts with the
		/// bundle's name, in ordinal order of name. A bundle with none finishes on the next Update.
		/// </summary>
		public static void LoadAllShardsForBundleAsync(AssetBundleName bundleName, Action finishedCallback)
		{
			ShardLoaderQueue shardLoader = new ShardLoaderQueue();
			shardLoader.m_debugTag = bundleName.ToString();
			shardLoader.m_callbackTag = bundleName.ToString();
			shardLoader.m_finishedCallback = finishedCallback;
			if (Directory.Exists(GetManifestBasePath()))
			{
				// A shard file's name is GetManifestPath's prefix, the shard's name and ".json".
				int prefixLength = Path.GetFileNameWithoutExtension(GetManifestPath("")).Length;
				shardLoader.m_queue = Directory.GetFiles(GetManifestBasePath(), Path.GetFileName(GetManifestPath(bundleName + "*")))
					.Select(manifestPath => Path.GetFileNameWithoutExtension(manifestPath).Substring(prefixLength))
					.OrderBy(shardName => shardName, StringComparer.Ordinal)
					.ToList();
			}
			LoadShardLoaderQueue(shardLoader);
		}

		/// <summary>
		/// Returns whether a load started. A shard whose manifest is registered only gains a
		/// dependency. Once the shard's scene has loaded, each of its assets goes into
		/// s_loadedAssetsLookup, and then the callback runs.
		/// </summary>
		public static bool LoadShardAsync(string shardName, Action<AsyncOperation> callback)
		{
			if (s_loadedManifests.ContainsKey(shardName))
			{
				IncreaseShardDependencyCount(shardName);
				return false;
			}
			string manifestPath = GetManifestPath(shardName);
			if (!File.Exists(manifestPath))
			{
				LogError("No manifest file for shard " + shardName + " at " + manifestPath);
				return false;
			}

			AssetShardManifest shardManifest = ReadManifest(manifestPath);
			shardManifest.name = shardName;
			RegisterManifest(shardManifest);
			ResetShardDependencyCount(shardName);
			IncreaseShardDependencyCount(shardName);
			s_shardLoadOperation = SceneManager.LoadSceneAsync(GetShardScenePath(shardManifest), LoadSceneMode.Additive);
			s_shardLoadOperation.completed += delegate (AsyncOperation operation)
			{
				AssetShardManifest.DictionaryOfStringAndObject assets = shardManifest.Assets;
				foreach (string key in shardManifest.m_pathLookupKeys)
				{
					string[] paths = shardManifest.m_pathLookupTable[key];
					if (assets.TryGetValue(key, out UnityEngine.Object asset))
					{
						s_loadedAssetsLookup[paths[1]] = asset;
					}
					else
					{
						AddFailedToFindAsset(paths[0]);
						LogError("Shard " + shardName + " does not hold asset " + key + " - " + paths[0]);
					}
				}
				callback(operation);
			};
			return true;
		}

		public static bool TryGetLoadedManifest(string shardName, out AssetShardManifest shardManifest)
		{
			return s_loadedManifests.TryGetValue(shardName, out shardManifest);
		}

		/// <summary>
		/// One dependency less, giving the new count; true once it is zero or less. A shard with no
		/// count counts as zero.
		/// </summary>
		public static bool DecreaseShardDependencyCount(string shardName, out int dependencyCount)
		{
			s_loadedShardDependencyCount.TryGetValue(shardName, out dependencyCount);
			dependencyCount--;
			s_loadedShardDependencyCount[shardName] = dependencyCount;
			return dependencyCount <= 0;
		}

		/// <summary>
		/// A manifest file holds m_sceneName, m_pathLookupTable (in order) and the keys of the
		/// Assets that the shard holds; each asset becomes a GameObject named by its key.
		/// </summary>
		private static AssetShardManifest ReadManifest(string manifestPath)
		{
			using JsonDocument manifestFile = JsonDocument.Parse(File.ReadAllText(manifestPath));
			JsonElement root = manifestFile.RootElement;
			AssetShardManifest shardManifest = new AssetShardManifest();
			shardManifest.m_sceneName = root.GetProperty("m_sceneName").GetString();
			foreach (JsonProperty entry in root.GetProperty("m_pathLookupTable").EnumerateObject())
			{
				shardManifest.m_pathLookupKeys.Add(entry.Name);
				shardManifest.m_pathLookupTable.Add(entry.Name, entry.Value.Deserialize<string[]>());
			}
			shardManifest.Assets = new AssetShardManifest.DictionaryOfStringAndObject();
			foreach (JsonElement assetKey in root.GetProperty("Assets").EnumerateArray())
			{
				shardManifest.Assets.Add(assetKey.GetString(), new GameObject(assetKey.GetString()));
			}
			return shardManifest;
		}
	}
}
