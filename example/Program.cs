using System;
using System.IO;
using System.Linq;
using AssetShards;
using Il2CppInterop.Runtime.InteropTypes.Arrays;
using UnityEngine;
using UnityEngine.SceneManagement;

// Does the game's part on the stand-in engine: the engine creates the manager and runs a frame at a
// time, the game sets it up and asks for its bundles. The first argument is the folder that holds
// AssetShards/ (the manager's paths are relative to it); the others name shards to unload.
const int maxFrames = 100;
Directory.SetCurrentDirectory(args[0]);

AssetShardManager manager = new GameObject("AssetShardManager").AddComponent<AssetShardManager>();
manager.Setup();
AssetShardManager.OnStartupAssetsLoaded += () => Console.WriteLine("Startup assets loaded");
AssetShardManager.OnSharedAsssetLoaded += () => Console.WriteLine("Shared assets loaded");
AssetShardManager.OnEnemyAssetsLoaded += () => Console.WriteLine("Enemy assets loaded");
AssetShardManager.LoadStartupAssets();
AssetShardManager.LoadSharedAssets();
AssetShardManager.LoadEnemyAssets();

int frame = 0;
for (; frame < maxFrames && !(AssetShardManager.StartupAssetsIsLoaded && AssetShardManager.SharedAssetsIsLoaded && AssetShardManager.EnemyAssetsIsLoaded); frame++)
{
	manager.gameObject.SendMessage("Update");
	SceneManager.EndFrame();
}
if (frame == maxFrames)
{
	Console.Error.WriteLine("The bundles did not load within " + maxFrames + " frames.");
	return 1;
}

Console.WriteLine(AssetShardManager.LogAllLoadedAssets());
AssetShardManager.UnloadMultipleShardsAsync(new Il2CppStringArray(args.Skip(1).ToArray()), "example");
Console.WriteLine(AssetShardManager.LogAllLoadedAssets());
Console.WriteLine(AssetShardManager.ForceWriteBuildLogToDisk());
return 0;
