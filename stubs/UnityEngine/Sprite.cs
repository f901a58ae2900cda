/*
 * Stand-in for Unity's Sprite: a named texture.
 */
namespace UnityEngine
{
	public class Sprite : Object
	{
		public Texture2D texture { get; internal set; }
	}
}
