/*
 * Stand-in for the Loom threading helper: StartSingleThread runs an action on a worker thread (an
 * exception there is logged); DispatchToMainThread queues an action that the main thread runs in
 * its next frame, from Loom's Update, and waits for it when asked.
 */
using System.Collections.Generic;
using System.Threading;
using UnityEngine;

public class Loom : MonoBehaviour
{
	static Loom current;
	static List<System.Action> queue = new List<System.Action> ();

	static void Initialize ()
	{
		if (!current) {
			GameObject go = new GameObject ("Loom");
			DontDestroyOnLoad (go);
			current = go.AddComponent<Loom> ();
		}
	}

	public static Thread StartSingleThread (System.Action targetMethod, System.Threading.ThreadPriority priority = System.Threading.ThreadPriority.Normal, bool runInBackground = false)
	{
		Initialize ();
		Thread thread = new Thread (() => {
			try {
				targetMethod ();
			} catch (System.Exception e) {
				Debug.LogException (e);
			}
		});
		thread.Priority = priority;
		thread.IsBackground = true;
		thread.Start ();
		return thread;
	}

	public static void DispatchToMainThread (System.Action dispatchCall, bool waitForExecution = false, bool safeMode = true)
	{
		ManualResetEventSlim done = new ManualResetEventSlim ();
		lock (queue) {
			queue.Add (() => {
				try {
					dispatchCall ();
				} finally {
					done.Set ();
				}
			});
		}
		if (waitForExecution)
			done.Wait ();
	}

	void Update ()
	{
		System.Action[] actions;
		lock (queue) {
			actions = queue.ToArray ();
			queue.Clear ();
		}
		foreach (System.Action action in actions) {
			try {
				action ();
			} catch (System.Exception e) {
				Debug.LogException (e);
			}
		}
	}
}
