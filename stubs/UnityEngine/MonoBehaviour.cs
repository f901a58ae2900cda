/*
 * Stand-in for Unity's MonoBehaviour: coroutines owned by the behaviour that started them (the first
 * step runs inside StartCoroutine), started by enumerator or by method name, and stopped by name,
 * all at once, or when the object goes inactive. The Engine sends the messages.
 */
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class MonoBehaviour : Component
	{
		internal bool awoken;
		internal bool started;
		internal List<Coroutine> coroutines = new List<Coroutine> ();

		public Coroutine StartCoroutine (IEnumerator routine)
		{
			return StartCoroutine (routine, null);
		}

		public Coroutine StartCoroutine (string methodName)
		{
			MethodInfo m = GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			return StartCoroutine ((IEnumerator)m.Invoke (this, null), methodName);
		}

		Coroutine StartCoroutine (IEnumerator routine, string methodName)
		{
			if (!gameObject.activeInHierarchy) {
				Debug.LogError ("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
				return null;
			}
			Coroutine c = new Coroutine (routine, methodName);
			coroutines.Add (c);
			c.Step ();
			return c;
		}

		public void StopCoroutine (string methodName)
		{
			foreach (Coroutine c in coroutines) {
				if (c.methodName == methodName)
					c.done = true;
			}
		}

		public void StopAllCoroutines ()
		{
			foreach (Coroutine c in coroutines)
				c.done = true;
		}

		internal void StepCoroutines ()
		{
			foreach (Coroutine c in coroutines.ToArray ()) {
				if (c.Ready ())
					c.Step ();
			}
			coroutines.RemoveAll (c => c.done);
		}
	}
}
