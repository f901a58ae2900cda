/*
 * Stand-in for Unity's Coroutine: steps an enumerator and waits on what it yields: a number, null
 * or anything else for the next frame, WaitForSeconds for that time, WWW until it is done. An
 * exception ends the coroutine and is logged.
 */
using System.Collections;

namespace UnityEngine
{
	public class Coroutine
	{
		IEnumerator routine;
		internal string methodName;
		internal bool done;
		int readyFrame;
		float readyTime;
		WWW www;

		internal Coroutine (IEnumerator routine, string methodName)
		{
			this.routine = routine;
			this.methodName = methodName;
		}

		internal bool Ready ()
		{
			return !done && Time.frameCount >= readyFrame && Time.time >= readyTime && (www == null || www.isDone);
		}

		internal void Step ()
		{
			try {
				if (!routine.MoveNext ()) {
					done = true;
					return;
				}
			} catch (System.Exception e) {
				Debug.LogException (e);
				done = true;
				return;
			}
			readyFrame = Time.frameCount + 1;
			readyTime = 0;
			www = routine.Current as WWW;
			if (routine.Current is WaitForSeconds wait)
				readyTime = Time.time + wait.seconds;
		}
	}
}
