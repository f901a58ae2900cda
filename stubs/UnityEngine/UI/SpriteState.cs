/*
 * Stand-in for Unity's UI SpriteState.
 */
namespace UnityEngine.UI
{
	public struct SpriteState
	{
		public Sprite highlightedSprite;
	}
}
