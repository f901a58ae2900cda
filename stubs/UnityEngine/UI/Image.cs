/*
 * Stand-in for Unity's UI Image: sprite, color and fill amount; nothing is drawn.
 */
namespace UnityEngine.UI
{
	public class Image : MonoBehaviour
	{
		public Sprite sprite;
		public Color color = Color.white;
		public float fillAmount = 1f;
	}
}
