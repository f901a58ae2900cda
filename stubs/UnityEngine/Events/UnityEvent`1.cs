/*
 * Stand-in for Unity's UnityEvent<T0>: listeners called in order by Invoke with the argument.
 */
namespace UnityEngine.Events
{
	public class UnityEvent<T0>
	{
		System.Collections.Generic.List<UnityAction<T0>> calls = new System.Collections.Generic.List<UnityAction<T0>> ();

		public void AddListener (UnityAction<T0> call)
		{
			calls.Add (call);
		}

		public void Invoke (T0 arg0)
		{
			foreach (UnityAction<T0> call in calls.ToArray ())
				call (arg0);
		}
	}
}
