/*
 * Stand-in for Unity's Resources: Load finds path.png under Resources/ beside the program and gives
 * it as a Texture2D or a Sprite named after the file, the same object for the same path and type;
 * null when there is no such file.
 */
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Resources
	{
		static Dictionary<string, Object> loaded = new Dictionary<string, Object> ();

		public static Object Load (string path, System.Type systemTypeInstance)
		{
			string key = systemTypeInstance.Name + ":" + path;
			if (loaded.TryGetValue (key, out Object found))
				return found;
			string file = Path.Combine (System.AppContext.BaseDirectory, "Resources", path + ".png");
			if (!File.Exists (file))
				return null;
			Texture2D tex = new Texture2D (0, 0) { name = Path.GetFileName (path) };
			tex.LoadImage (File.ReadAllBytes (file));
			Object result = tex;
			if (systemTypeInstance == typeof(Sprite))
				result = new Sprite { name = tex.name };
			loaded [key] = result;
			return result;
		}

		public static T Load<T> (string path) where T : Object
		{
			return (T)Load (path, typeof(T));
		}
	}
}
