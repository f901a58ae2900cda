/*
 * Stand-in for Unity's Sprite: a named picture.
 */
namespace UnityEngine
{
	public class Sprite : Object
	{
	}
}
