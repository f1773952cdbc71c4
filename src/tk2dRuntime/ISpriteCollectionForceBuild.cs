/*
 * Implementers say whether they use a given sprite collection and can force a build.
 */
using UnityEngine;

namespace tk2dRuntime
{
	public interface ISpriteCollectionForceBuild {
		bool UsesSpriteCollection(tk2dSpriteCollectionData spriteCollection);	
		void ForceBuild();
	}
}
