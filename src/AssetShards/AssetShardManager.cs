/*
 * Loads and unloads asset shards, each a Unity scene with a JSON manifest, and keeps the loaded
 * manifests, asset lookup and per-shard dependency counts in static dictionaries that outlive a
 * single level. Loading runs as a sequence of ShardLoaderQueue objects: one is current, and later
 * requests wait in a first-in, first-out backlog. UpdateShardQueue is driven every frame by Update
 * and by each shard's load completion. It loads the current queue's shards one at a time, then
 * runs that queue's finished callback and takes the next backlog entry. Build-log text from Log
 * and LogError collects on the singleton Current and can be returned as a report or written to a
 * file.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Il2CppInterop.Runtime;
using Il2CppInterop.Runtime.Attributes;
using Il2CppInterop.Runtime.Injection;
using Il2CppInterop.Runtime.InteropTypes;
using Il2CppInterop.Runtime.InteropTypes.Arrays;
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using static AssetShards.AssetBundleShardingInfo;
using Object = UnityEngine.Object;

namespace AssetShards
{
    public partial class AssetShardManager : Globals.GlobalManager
    {
        /// <summary>
        /// The singleton, set by the first instance's Awake; every Log call and the build-log
        /// methods read it.
        /// </summary>
        public static AssetShardManager Current;
        public static bool DEBUG_ENABLED { get; }
        public static bool EXECUTING_TOOLS_SCRIPT { get; set; }

        public static event Action OnStartupAssetsLoaded;
		public static event Action OnEnemyAssetsLoaded;
		public static event Action OnSharedAsssetLoaded;
		/// <summary>
		/// Each started flag is set once by its Load method and never cleared here, so each bundle
		/// group is requested at most once.
		/// </summary>
		public static bool m_startupLoadStarted = false;
		public static bool m_enemyLoadStarted = false;
		public static bool m_sharedLoadStarted = false;
		public static bool StartupAssetsIsLoaded { get; private set; }
		public static bool SharedAssetsIsLoaded { get; private set; }
        public static bool EnemyAssetsIsLoaded { get; private set; }

        //These are global so that asset references can be held between levels.
        public static Il2CppSystem.Collections.Generic.Dictionary<string, AssetShardManifest> s_loadedManifests = new Il2CppSystem.Collections.Generic.Dictionary<string, AssetShardManifest>();
        /// <summary>
        /// Keyed by asset path; UnloadShardAsync removes entries using the second element of each
        /// manifest path pair.
        /// </summary>
        public static Il2CppSystem.Collections.Generic.Dictionary<string, UnityEngine.Object> s_loadedAssetsLookup = new Il2CppSystem.Collections.Generic.Dictionary<string, UnityEngine.Object>();
        public static Il2CppSystem.Collections.Generic.Dictionary<string, int> s_loadedAssetDependencyCount = new Il2CppSystem.Collections.Generic.Dictionary<string, int>();
        /// <summary>
        /// Keyed by shard name; Reset sets a count to 0 and Increase adds one, creating the entry
        /// at 1 if absent.
        /// </summary>
        public static Il2CppSystem.Collections.Generic.Dictionary<string, int> s_loadedShardDependencyCount = new Il2CppSystem.Collections.Generic.Dictionary<string, int>();


        /// <summary>
        /// Set to this object's own transform in Awake.
        /// </summary>
        public Transform m_rootObj;

        /// <summary>
        /// The loader being processed; its m_loadedIndex is the position of the next shard to
        /// request in m_queue.
        /// </summary>
        public static ShardLoaderQueue m_currentShardQueue;
        public static Il2CppSystem.Collections.Generic.Queue<ShardLoaderQueue> m_shardLoaderBacklog = new Il2CppSystem.Collections.Generic.Queue<ShardLoaderQueue>();
        public static ShardCallbackQueue s_callbackQueue = new ShardCallbackQueue();

        /// <summary>
        /// The full log, which receives both Log and LogError entries in the order they were
        /// written.
        /// </summary>
        public string m_assetShardBuildLog = "";
        public string m_assetShardBuildLogErrorsOnly = "";
        /// <summary>
        /// Distinct asset paths that could not be found, filled by AddFailedToFindAsset and
        /// reported first in the build log.
        /// </summary>
        public Il2CppSystem.Collections.Generic.List<string> m_failedToFindAssets = new Il2CppSystem.Collections.Generic.List<string>();

        public static string GetManifestBasePath() => "AssetShards/";
        public static string GetSceneBasePath() => "Assets/AddressableResources/AssetShards/";
        public static string GetManifestMainIndexPath() => GetManifestBasePath() + "AssetShardManifest_MainManifestIndex.json";

        /// <summary>
        /// For "Foo" this gives "AssetShards/AssetShardManifest_Foo.json".
        /// </summary>
        public static string GetManifestPath(string manifestName)
        {
            return GetManifestBasePath() + $"AssetShardManifest_{manifestName}.json";
        }

        /// <summary>
        /// Uses the manifest's m_sceneName, not its object name, to build the scene path.
        /// </summary>
        public static string GetShardScenePath(AssetShardManifest shardManifest)
        {
            return GetShardScenePath(shardManifest.m_sceneName);
        }
        /// <summary>
        /// For "Foo" this gives "Assets/AddressableResources/AssetShards/Foo.unity".
        /// </summary>
        public static string GetShardScenePath(string manifestName)
        {
            return GetSceneBasePath() + $"{manifestName}.unity";
        }

		private void Awake()
		{
			// A second instance destroys its own game object, so Current keeps pointing at the
			// first one.
			if (Current != null)
			{
				GameObject.Destroy(this.gameObject);
			}
			else
			{
				m_rootObj = this.gameObject.transform;
				Current = this;
			}
		}

        /// <summary>
        /// Only the loaded flags are reset; the started flags stay set, so a later Load call still
        /// returns early.
        /// </summary>
        public override void Setup()
        {
            StartupAssetsIsLoaded = false;
            SharedAssetsIsLoaded = false;
            EnemyAssetsIsLoaded = false;
		}

		public static void LoadStartupAssets()
        {
            if (m_startupLoadStarted == true)
            {
                Log("Not loading Startup Assets because they are already loaded.");
                return;
            }
            m_startupLoadStarted = true;

			Log("Loading Startup Assets");

            // Startup loading begins from empty manifest, asset and shard-count tables, which
            // discards anything registered earlier.
            s_loadedManifests.Clear();
            s_loadedAssetsLookup.Clear();
            s_loadedShardDependencyCount.Clear();
            StartupAssetsIsLoaded = false;

			// The lambda runs when the bundle load reports completion; it sets the flag before
			// raising the event so handlers see StartupAssetsIsLoaded as true.
			LoadAllShardsForBundleAsync(AssetBundleName.Startup, new Action(() =>
			{
                UnityEngine.Debug.Log("All startup shards preloaded");
                StartupAssetsIsLoaded = true;

                if (OnStartupAssetsLoaded != null)
                {
                    OnStartupAssetsLoaded();
                }
            }));
		}

		public static void LoadEnemyAssets()
		{
			if (m_enemyLoadStarted == true)
			{
				Log("Not loading Enemy Assets because they are already loaded.");
				return;
			}
			m_enemyLoadStarted = true;

			// Unlike startup loading, this leaves the existing manifest and lookup tables intact.
			LoadAllShardsForBundleAsync(AssetBundleName.Enemy, new Action(() =>
			{
                EnemyAssetsIsLoaded = true;

                if (OnEnemyAssetsLoaded != null)
                {
                    OnEnemyAssetsLoaded();
                }
            }));
		}

		public static void LoadSharedAssets()
        {
            if (m_sharedLoadStarted == true)
            {
                Log("Not loading Shared Assets because they are already loaded.");
                return;
            }
            m_sharedLoadStarted = true;

            LoadAllShardsForBundleAsync(AssetBundleName.Shared, new Action(() =>
            {
                SharedAssetsIsLoaded = true;

                if (OnSharedAsssetLoaded != null)
                {
                    OnSharedAsssetLoaded();
                }
            }));
		}

        /// <summary>
        /// Keyed by manifest name; when a manifest with the same name is already present, the first
        /// one stays and the new one is ignored.
        /// </summary>
        public static void RegisterManifest(AssetShardManifest manifest)
        {
            if (!s_loadedManifests.ContainsKey(manifest.name))
            {
                s_loadedManifests.Add(manifest.name, manifest);
            }
        }

        public static void DeregisterManifest(AssetShardManifest manifest)
        {
            if (s_loadedManifests.ContainsKey(manifest.name))
            {
                s_loadedManifests.Remove(manifest.name);
            }
        }

        /// <summary>
        /// A new loader becomes current only when none is running; loading itself starts on the
        /// next UpdateShardQueue call, at the latest on the next frame's Update.
        /// </summary>
        private static void LoadShardLoaderQueue(ShardLoaderQueue shardLoader)
        {
            if (m_currentShardQueue == null)
            {
                Log("Beginning load sequence for "+shardLoader.m_debugTag);
                m_currentShardQueue = shardLoader;
                return;
            } else
            {
                Log("Triggered on top of an existing load sequence, pushing " + shardLoader.m_debugTag + " to the backlog.");
                m_shardLoaderBacklog.Enqueue(shardLoader);
            }
        }

        private static void UpdateShardQueue(AsyncOperation lastOperation = null)
        {
            if (m_currentShardQueue == null)
            {
                return;
            } else
            {
                //Do not load if the previous callback is not done loading.
                if (lastOperation != null && lastOperation.progress != 1)
                {
                    return;
                }


				// With three shard names and index 0, the calls load entries 0, 1 and 2, and once
				// the index reaches 3 the finishing branch runs.
				if (m_currentShardQueue.m_queue.Count > m_currentShardQueue.m_loadedIndex)
				{
					//Attempt to load the next bundle in the sequence.
					string shardNameToLoad = m_currentShardQueue.m_queue[m_currentShardQueue.m_loadedIndex];
					Log("UpdateShardQueue - Index "+m_currentShardQueue.m_loadedIndex + " - Loading Shard - " + shardNameToLoad);
					// The index advances before the load starts, so a completion callback that
					// re-enters this method requests the next entry instead of repeating this one.
					m_currentShardQueue.m_loadedIndex++;
					// The completion callback re-enters this method directly, so the next shard
					// can start without waiting for the next frame's Update.
					if (LoadShardAsync(shardNameToLoad, new Action<AsyncOperation>(delegate (AsyncOperation op) { UpdateShardQueue(op); })) == false
							)
					{
						//A bundle that had no dependencies may have been loaded, skip to the next bundle
						UpdateShardQueue();
					}
				}
                else
                {

                    //We have loaded all bundles required for our callback, it is now safe to trigger our callback.
                    ShardCallbackQueue callbackQueue = new ShardCallbackQueue();
                    callbackQueue.m_loaderType = ShardCallbackQueue.LoadType.Custom;
                    callbackQueue.m_callbackTag = m_currentShardQueue.m_callbackTag;
                    callbackQueue.m_finishedCallback = m_currentShardQueue.m_finishedCallback;
                    // The callback runs while the finished queue is still current, so a
                    // LoadShardLoaderQueue call made inside it goes to the backlog and is taken up
                    // just below.
                    if (callbackQueue.m_finishedCallback != null)
                    {
						callbackQueue.m_finishedCallback();
                    }


                    //Check the backlog
                    if (m_shardLoaderBacklog.Count > 0)
                    {
                        // The dequeued loader starts from its own m_loadedIndex on the next
                        // UpdateShardQueue call.
                        m_currentShardQueue = m_shardLoaderBacklog.Dequeue();
						Log("Removed from backlog "+m_currentShardQueue.m_debugTag);
					} else
                    {
						Log("Finished entire queue");
						m_currentShardQueue = null;
                    }

                  
                }

            }


        }

        /// <summary>
        /// Skips one entry of the current loader; this needs a non-null m_currentShardQueue.
        /// </summary>
        private static void DequeueFromCurrentShardQueue()
        {
            m_currentShardQueue.m_loadedIndex++;
        }

        /// <summary>
        /// Repeats the end-of-queue step of UpdateShardQueue, but tolerates having no current
        /// loader.
        /// </summary>
        private static void FireCallbackAndGetNewLoader()
        {
            if (m_currentShardQueue != null && m_currentShardQueue.m_finishedCallback != null)
            {
                m_currentShardQueue.m_finishedCallback();
            }

            //Is there something in the backlog?
            if (m_shardLoaderBacklog.Count > 0)
            {
                m_currentShardQueue = m_shardLoaderBacklog.Dequeue();
                Log("Removed from backlog " + m_currentShardQueue.m_debugTag);
            }
            else
            {
                m_currentShardQueue = null;
            }
        }

        /// <summary>
        /// Setting the value to 0 happens whether or not an entry existed, so an old count of 5
        /// becomes 0.
        /// </summary>
        private static void ResetShardDependencyCount(string shardName)
        {
            if (s_loadedShardDependencyCount.ContainsKey(shardName))
            {
                s_loadedShardDependencyCount.Remove(shardName);
            }
            s_loadedShardDependencyCount.Add(shardName, 0);
        }

        /// <summary>
        /// A shard with no entry starts at 1; a count of 2 becomes 3.
        /// </summary>
        private static void IncreaseShardDependencyCount(string shardName)
        {
            if (s_loadedShardDependencyCount.ContainsKey(shardName))
            {
				s_loadedShardDependencyCount[shardName] = s_loadedShardDependencyCount[shardName] + 1;
			} else
            {
                s_loadedShardDependencyCount.Add(shardName, 1);
            }
        }

        /// <summary>
        /// Polls every frame with the tracked load operation, so the queue keeps advancing even
        /// without a completion callback.
        /// </summary>
        private void Update()
        {
            UpdateShardQueue(s_shardLoadOperation);
        }

		/// <summary>
		/// Each shard is unloaded on its own with no completion callback, in array order.
		/// </summary>
		public static void UnloadMultipleShardsAsync(Il2CppStringArray shards, string debug = "")
		{
			foreach (string shard in shards)
			{
				UnloadShardAsync(shard, null, debug);
			}
		}

		/// <summary>
		/// The callback is called only when the shard's scene actually starts to unload, and not
		/// when the count check declines or no manifest is found.
		/// </summary>
		public static void UnloadShardAsync(string shardName, Il2CppSystem.Action<AsyncOperation> callback = null, string debug = "")
        {
            if (TryGetLoadedManifest(shardName, out AssetShardManifest shardManifest))
            {
                // Asset lookup entries and the manifest are only removed when
                // DecreaseShardDependencyCount returns true.
                if (AssetShardManager.DecreaseShardDependencyCount(shardName, out int _))
                {
					Log("Removing shard "+shardName +" from the database");
					foreach (string name in shardManifest.m_pathLookupKeys)
					{
						string[] paths = shardManifest.m_pathLookupTable[name];
						// Index 1 of each path pair is the key used in s_loadedAssetsLookup.
						string assetPath = paths[1];
						if (AssetShardManager.s_loadedAssetsLookup.ContainsKey(assetPath) == true)
						{
							AssetShardManager.s_loadedAssetsLookup.Remove(assetPath);
						}
					}

					DeregisterManifest(shardManifest);
					// The manifest is deregistered before the scene finishes unloading, so lookups
					// fail as soon as the unload begins.
					SceneManager.UnloadSceneAsync(GetShardScenePath(shardManifest)).completed += delegate (AsyncOperation operation) { callback?.Invoke(operation); };
				}
			} else
            {
                //For startup script, we assume it is the starting map, so it isn't registered - we load that before we ever have a chance to unload it
                //However this doesn't register in our script area, and should never be unloaded
                if (shardName.Contains("Startup"))
                {
                    return;
                }

				LogError("Tried to unload a shard that didn't have a manifest loaded - ("+shardName+") - "+debug);
            }
        }

		/// <summary>
		/// Needs Current to be set; it clears both logs and the failed-asset list before a build.
		/// </summary>
		public static void OnFactoryBuildStart()
		{
			AssetShardManager.Current.m_assetShardBuildLog = "";
			AssetShardManager.Current.m_assetShardBuildLogErrorsOnly = "";
			AssetShardManager.Current.m_failedToFindAssets.Clear();
		}

		public static void OnFactoryBuildDone()
		{
			AssetShardManager.Current.WriteLogToDisk();
		}

        /// <summary>
        /// FOR DEBUG TOOL - Returns the build log as text.
        /// </summary>
		public static string ForceWriteBuildLogToDisk()
		{
            StringBuilder logOutput = new StringBuilder();
			if (AssetShardManager.Current.m_failedToFindAssets.Count > 0)
			{
				logOutput.Append("\n[Failed to Find Assets Report](AssetShard)\n************************\n");
				foreach (var failedAsset in AssetShardManager.Current.m_failedToFindAssets)
				{
					logOutput.Append("[Failed to find asset](AssetShard) " + failedAsset + "\n");
				}
			}

            // The errors-only log follows this heading, then the full log under the main heading.
            logOutput.Append("\n[Success Report](AssetShard)\n************************\n");
			logOutput.Append(AssetShardManager.Current.m_assetShardBuildLogErrorsOnly);
			logOutput.Append("\n[Main Report](AssetShard)\n************************\n");
			logOutput.Append(AssetShardManager.Current.m_assetShardBuildLog);
			return logOutput.ToString();
		}

        /// <summary>
        /// Adds each path once, so repeated failures for the same asset appear once in the report.
        /// </summary>
        static void AddFailedToFindAsset(string path)
        {
			if (AssetShardManager.Current.m_failedToFindAssets.Contains(path) == false)
			{
                AssetShardManager.Current.m_failedToFindAssets.Add(path);
            }
        }

        string WriteLogToDisk()
        {
            StringBuilder logOutput = new StringBuilder();
			if (AssetShardManager.Current.m_failedToFindAssets.Count > 0)
			{
				logOutput.Append("\n[Failed to Find Assets Report](AssetShard)\n************************\n");
				foreach (var failedAsset in AssetShardManager.Current.m_failedToFindAssets)
				{
					logOutput.Append("[Failed to find asset](AssetShard) " + failedAsset + "\n");
				}
			}

			logOutput.Append("\n[Success Report](AssetShard)\n************************\n");
			logOutput.Append(AssetShardManager.Current.m_assetShardBuildLogErrorsOnly);
			logOutput.Append("\n[Main Report](AssetShard)\n************************\n");
			logOutput.Append(AssetShardManager.Current.m_assetShardBuildLog);

			// File.WriteAllText resolves this relative path against the process's current
			// directory and overwrites any existing file.
			System.IO.File.WriteAllText(GetManifestBasePath() + "AssetShardBuildLog.txt", logOutput.ToString());
			return logOutput.ToString();

		}


		/// <summary>
		/// Entries logged while Current is null are dropped.
		/// </summary>
		private static void Log(string entry)
		{
			if (AssetShardManager.Current != null)
			{
				AssetShardManager.Current.m_assetShardBuildLog += "\n(AssetShard) ### " + entry;
			}
		}

		/// <summary>
		/// Errors go to both logs, so the full log keeps them in order with ordinary entries.
		/// </summary>
		private static void LogError(string entry)
		{
			if (AssetShardManager.Current != null)
			{
				AssetShardManager.Current.m_assetShardBuildLogErrorsOnly += "\n(AssetShard) **** " + entry;
				AssetShardManager.Current.m_assetShardBuildLog += "\n(AssetShard) **** " + entry;
			}
		}

		/// <summary>
		/// Lists each asset path with the name of the object stored under it.
		/// </summary>
		public static string LogAllLoadedAssets()
		{
            StringBuilder logOutput = new StringBuilder();
			logOutput.Append("\n[Loaded Assets Report](AssetShard)\n************************\n");
			foreach (var loadedAsset in s_loadedAssetsLookup)
			{
				logOutput.Append("[Loaded asset](AssetShard) " + loadedAsset.Key + " - " + loadedAsset.Value.name + "\n");
			}
			return logOutput.ToString();
		}

	}
}
