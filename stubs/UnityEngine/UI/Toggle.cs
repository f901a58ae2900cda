/*
 * Stand-in for Unity's UI Toggle: isOn, and onValueChanged when it changes.
 */
using UnityEngine.Events;

namespace UnityEngine.UI
{
	public class Toggle : MonoBehaviour
	{
		public UnityEvent<bool> onValueChanged = new UnityEvent<bool> ();
		bool on;

		public bool isOn {
			get { return on; }
			set {
				if (on == value)
					return;
				on = value;
				onValueChanged.Invoke (value);
			}
		}
	}
}
