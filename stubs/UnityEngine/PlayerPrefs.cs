/*
 * Stand-in for Unity's PlayerPrefs: ints, floats and strings by key, kept in a JSON file that the
 * host names, written on every change so that they survive a restart.
 */
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static Dictionary<string, string> values = new Dictionary<string, string> ();
		static string file;

		internal static void Open (string path)
		{
			file = path;
			values = File.Exists (path) ? JsonSerializer.Deserialize<Dictionary<string, string>> (File.ReadAllText (path)) : new Dictionary<string, string> ();
		}

		/// <summary>
		/// Rewrites the whole JSON file on every set, whereas Unity keeps changes in memory until
		/// PlayerPrefs.Save is called or the application quits.
		/// </summary>
		static void Set (string key, string value)
		{
			lock (values) {
				values [key] = value;
				if (file != null)
					File.WriteAllText (file, JsonSerializer.Serialize (values));
			}
		}

		static string Get (string key, string type)
		{
			lock (values)
				return values.TryGetValue (key, out string v) && v.StartsWith (type) ? v.Substring (2) : null;
		}

		public static void SetInt (string key, int value)
		{
			Set (key, "i:" + value);
		}

		public static void SetFloat (string key, float value)
		{
			Set (key, "f:" + value.ToString ("R", System.Globalization.CultureInfo.InvariantCulture));
		}

		public static void SetString (string key, string value)
		{
			Set (key, "s:" + value);
		}

		public static int GetInt (string key, int defaultValue = 0)
		{
			string v = Get (key, "i:");
			return v == null ? defaultValue : int.Parse (v);
		}

		public static float GetFloat (string key, float defaultValue = 0f)
		{
			string v = Get (key, "f:");
			return v == null ? defaultValue : float.Parse (v, System.Globalization.CultureInfo.InvariantCulture);
		}

		public static string GetString (string key, string defaultValue = "")
		{
			return Get (key, "s:") ?? defaultValue;
		}
	}
}
