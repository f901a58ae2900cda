/*
 * Stand-in for Unity's UnityEvent: listeners called in order by Invoke.
 */
namespace UnityEngine.Events
{
	public class UnityEvent
	{
		System.Collections.Generic.List<UnityAction> calls = new System.Collections.Generic.List<UnityAction> ();

		public void AddListener (UnityAction call)
		{
			calls.Add (call);
		}

		public void Invoke ()
		{
			foreach (UnityAction call in calls.ToArray ())
				call ();
		}
	}
}
