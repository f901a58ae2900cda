/*
 * Stand-in for Unity's RectTransform: a Transform with a size.
 */
namespace UnityEngine
{
	public class RectTransform : Transform
	{
		public Vector2 sizeDelta = new Vector2 (100f, 100f);
	}
}
