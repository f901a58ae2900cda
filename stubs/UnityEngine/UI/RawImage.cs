/*
 * Stand-in for Unity's UI RawImage: the texture it shows; nothing is drawn.
 */
namespace UnityEngine.UI
{
	public class RawImage : MonoBehaviour
	{
		public Texture2D texture;
	}
}
