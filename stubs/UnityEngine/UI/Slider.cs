/*
 * Stand-in for Unity's UI Slider.
 */
namespace UnityEngine.UI
{
	public class Slider : MonoBehaviour
	{
		public float value;
	}
}
