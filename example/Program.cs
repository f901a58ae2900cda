/*
 * The start program: the host's part that Unity plays on the phone. It starts the YouTube stand-in
 * on a free loopback port, points the app's addresses at this machine, registers and loads the
 * scenes and runs frames in real time, with standard input as the device's input (DeviceInput),
 * until the app quits.
 *   vu360 [SCENE] [--storage DIR] [--prefs FILE] [--catalogue FILE] [--define NAME=true|false]
 */
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Threading;
using UnityEngine;

public static class Program
{
	public static YoutubeServer Server;

	/// <summary>Everything before the first scene loads: the settings, the stand-in and the scenes.</summary>
	public static void Setup (string storage, string prefs, string catalogue)
	{
		// the stand-ins' blocking work (ffprobe, ffmpeg, the server) runs on pool threads
		ThreadPool.SetMinThreads (16, 16);
		Engine.Reset ();
		Engine.PlayerPrefsFile = prefs;
		com.torvitor.test_bitmap.texture.storageFolder = storage;
		Server = new YoutubeServer (YoutubeServer.FreePort (), catalogue);
		YoutubeExtractor.YoutubeVideo.address = Server.Address;
		Scenes.ApiAddress = Server.Address + "/youtube/v3";
		Scenes.Register ();
	}

	public static void Define (string setting)
	{
		string[] nameValue = setting.Split ('=');
		typeof(ElrevanDefines).GetField (nameValue [0]).SetValue (null, bool.Parse (nameValue [1]));
	}

	static void Main (string[] args)
	{
		string storage = "storage", prefs = "PlayerPrefs.json", catalogue = "stubs/youtube/catalogue.json";
		object scene = 0;
		for (int i = 0; i < args.Length; i++) {
			if (args [i] == "--storage")
				storage = args [++i];
			else if (args [i] == "--prefs")
				prefs = args [++i];
			else if (args [i] == "--catalogue")
				catalogue = args [++i];
			else if (args [i] == "--define")
				Define (args [++i]);
			else
				scene = int.TryParse (args [i], out int index) ? index : args [i];
		}
		Setup (storage, prefs, catalogue);
		BlockingCollection<string> lines = new BlockingCollection<string> ();
		new Thread (() => {
			string line;
			while ((line = System.Console.ReadLine ()) != null)
				lines.Add (line);
			lines.CompleteAdding ();
		}) { IsBackground = true }.Start ();

		Engine.LoadScene (scene);
		float waitUntil = 0f;
		Stopwatch clock = Stopwatch.StartNew ();
		double last = 0;
		while (!Engine.HasQuit) {
			while (Time.time >= waitUntil && lines.TryTake (out string line))
				waitUntil = Time.time + DeviceInput.Apply (line);
			if (lines.IsCompleted && Time.time >= waitUntil)
				Application.Quit ();
			Thread.Sleep (15);
			double now = clock.Elapsed.TotalSeconds;
			Engine.Frame ((float)(now - last));
			last = now;
		}
		Server.Dispose ();
	}
}
