/*
 * Stand-in for Unity's Application: scene loads by build index or name (done at the end of the
 * frame), Quit (OnApplicationQuit, then the host's loop ends), OpenURL (printed) and the network
 * reachability that the host sets.
 */
namespace UnityEngine
{
	public static class Application
	{
		public static NetworkReachability internetReachability {
			get { return Engine.internetReachability; }
		}

		public static void LoadLevel (int index)
		{
			Engine.Load (index);
		}

		public static void LoadLevel (string name)
		{
			Engine.Load (name);
		}

		public static AsyncOperation LoadLevelAsync (string name)
		{
			return Engine.LoadAsync (name);
		}

		public static void Quit ()
		{
			Engine.Quit ();
		}

		public static void OpenURL (string url)
		{
			Debug.Log ("OpenURL: " + url);
		}
	}
}
