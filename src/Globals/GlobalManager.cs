using UnityEngine;

namespace Globals
{
	/// <summary>
	/// Base of the game's managers. The game calls Setup on each of them.
	/// </summary>
	public abstract class GlobalManager : MonoBehaviour
	{
		public abstract void Setup();
	}
}
