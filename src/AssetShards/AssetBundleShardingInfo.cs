namespace AssetShards
{
	public static class AssetBundleShardingInfo
	{
		/// <summary>
		/// A bundle's shards are the shard files whose name starts with the bundle's name.
		/// </summary>
		public enum AssetBundleName
		{
			Startup,
			Enemy,
			Shared
		}
	}
}
