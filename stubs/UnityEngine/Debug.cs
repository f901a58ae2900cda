/*
 * Stand-in for Unity's Debug: log lines go to standard output and to the Engine's log.
 */
namespace UnityEngine
{
	public static class Debug
	{
		public static void Log (object message)
		{
			Engine.Write (message == null ? "Null" : message.ToString ());
		}

		public static void LogError (object message)
		{
			Engine.Write ("Error: " + message);
		}

		public static void LogException (System.Exception exception)
		{
			Engine.Write ("Exception: " + exception);
		}
	}
}
