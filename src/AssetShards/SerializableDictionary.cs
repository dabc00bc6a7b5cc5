using System;

namespace AssetShards
{
	/// <summary>
	/// Base of the manifests' dictionaries: an interop dictionary over a native one.
	/// </summary>
	public class SerializableDictionary<TKey, TValue> : Il2CppSystem.Collections.Generic.Dictionary<TKey, TValue>
	{
		public SerializableDictionary(IntPtr pointer) : base(pointer)
		{
		}
	}
}
