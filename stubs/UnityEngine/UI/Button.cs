/*
 * Stand-in for Unity's UI Button: onClick, which the gaze input invokes, interactable and the
 * sprite state.
 */
using UnityEngine.Events;

namespace UnityEngine.UI
{
	public class Button : MonoBehaviour
	{
		public UnityEvent onClick = new UnityEvent ();
		public bool interactable = true;
		public SpriteState spriteState;
	}
}
