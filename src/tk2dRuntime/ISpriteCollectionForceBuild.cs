using UnityEngine;

namespace tk2dRuntime
{
	/// <summary>
	/// An interface for forcing sprite collection instances to be rebuilt.
	/// </summary>
	public interface ISpriteCollectionForceBuild
	{
		/// <summary>
		/// Returns true if the sprite collection instance uses the sprite collection handed. 
		/// </summary>
		bool UsesSpriteCollection(tk2dSpriteCollectionData spriteCollection);

		/// <summary>
		/// Force builds this instance. If this instance uses any asset that
		/// has been reinitialized, it will be purged and rebuilt.
		/// </summary>
		void ForceBuild();
	}
}
