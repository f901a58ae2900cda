/*
 * One run of the app for a test, through the start program's setup and scenes: its own PlayerPrefs
 * file, storage folder and catalogue in a temporary folder, media made with ffmpeg, the device's
 * input as the start program takes it, and time stepped frame by frame.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

public sealed class Game : IDisposable
{
	public readonly string Folder = Directory.CreateTempSubdirectory ("vu360-").FullName;
	public const float Dt = 0.05f;

	/// <summary>localVideos local files in the storage folder; the catalogue's playlists hold videos
	/// v1.. of the given sizes, in the order of the playlist ids that ElrevanYoutubeSearch names.</summary>
	public Game (int localVideos = 0, params int[] playlistSizes)
	{
		Directory.CreateDirectory (Path.Combine (Folder, "storage"));
		for (int i = 1; i <= localVideos; i++)
			Media (Path.Combine ("storage", "clip" + i + ".mp4"), 10);
		string[] ids = { "PLU8wpH_LfhmvMokgsfQtiHNsP96bU7cnr", "PLU8wpH_LfhmvCvcBGui3LHC8DufjgvxNn", "PLU8wpH_LfhmuejqXZzvkIGN7jqv3PLTmS", "PLU8wpH_LfhmuE8_KgpdK2XCi_9ePfzdN6",
			"PLU8wpH_Lfhmu84MSm7qiRw4mrMQ4pxLil", "PLU8wpH_Lfhmu_quo2EnhOQFN8nkEEFCDb", "PLU8wpH_Lfhms9Bbj4Ch7lCu7GLGOLJ7uD", "PLU8wpH_LfhmuJ02PVe96QKRfl8uamdikK" };
		if (playlistSizes.Any (n => n > 0))
			Media ("yt.mp4", 3);
		int max = playlistSizes.DefaultIfEmpty (0).Max ();
		string videos = string.Join (",", Enumerable.Range (1, max).Select (v => $"\"v{v}\":{{\"title\":\"Video {v}\",\"description\":\"d{v}\",\"dimension\":\"{(v % 2 == 0 ? "3d" : "2d")}\",\"file\":\"yt.mp4\"}}"));
		string playlists = string.Join (",", playlistSizes.Select ((n, p) => $"\"{ids [p]}\":[{string.Join (",", Enumerable.Range (1, n).Select (v => $"\"v{v}\""))}]"));
		File.WriteAllText (Path.Combine (Folder, "catalogue.json"), $"{{\"playlists\":{{{playlists}}},\"videos\":{{{videos}}}}}");
		ElrevanDefines.ELREVAN_3D = ElrevanDefines.ELREVAN_360 = ElrevanDefines.ELREVAN_BUILD = ElrevanDefines.ELREVAN_ALWAYSVRMODE = true;
		ElrevanDefines.ELREVAN_DEBUG = ElrevanDefines.ELREVAN_HMD = false;
		ElrevanSplashSceneControl.adClosed = false;
		GazeInputModule.GazeAt (null, 0f);
		Cardboard.SetDevicePose (0f, 0f);
		Program.Setup (Path.Combine (Folder, "storage"), Path.Combine (Folder, "prefs.json"), Path.Combine (Folder, "catalogue.json"));
	}

	void Media (string file, int seconds)
	{
		Process p = Process.Start ("ffmpeg", new[] { "-v", "error", "-y", "-f", "lavfi", "-i", $"testsrc=duration={seconds}:size=64x36:rate=5", "-movflags", "+faststart", Path.Combine (Folder, file) });
		p.WaitForExit ();
	}

	/// <summary>Loads a scene and steps through its first frames.</summary>
	public Game Load (object scene)
	{
		Engine.LoadScene (scene);
		return Step (0.2f);
	}

	/// <summary>Device input lines as the start program takes them; wait steps the frames.</summary>
	public Game Input (params string[] lines)
	{
		foreach (string line in lines)
			Step (DeviceInput.Apply (line));
		return Step (Dt);
	}

	public Game Step (float seconds, float dt = Dt)
	{
		for (float t = 0; t < seconds - 0.001f && !Engine.HasQuit; t += dt) {
			Engine.Frame (dt);
			Thread.Sleep (5);
		}
		return this;
	}

	/// <summary>Steps frames until the condition holds, as long as real work (a player, a server) needs.</summary>
	public Game Until (Func<bool> condition, float seconds = 20f)
	{
		for (float t = 0; t < seconds && !condition (); t += Dt) {
			Engine.Frame (Dt);
			Thread.Sleep (10);
		}
		Assert.True (condition (), "timed out");
		return this;
	}

	/// <summary>Gazes at an object until its click.</summary>
	public Game Click (string name)
	{
		return Input ("gaze " + name, "wait 1.6", "gaze none");
	}

	public static GameObject Find (string name)
	{
		return Engine.Find (name);
	}

	public static bool Shown (string name)
	{
		return Find (name) != null;
	}

	public static string Text (string name)
	{
		return Find (name).GetComponent<Text> ().text;
	}

	/// <summary>A component of the object of that name, active or not.</summary>
	public static T Any<T> (string name)
	{
		return Engine.Objects ().First (o => o.name == name).GetComponent<T> ();
	}

	public static T Get<T> (string name)
	{
		return Find (name).GetComponent<T> ();
	}

	public static bool Logged (string line)
	{
		lock (Engine.Log)
			return Engine.Log.Contains (line);
	}

	public void Dispose ()
	{
		string[] exceptions;
		lock (Engine.Log)
			exceptions = Engine.Log.Where (l => l.StartsWith ("Exception") || l.StartsWith ("Error:")).ToArray ();
		Engine.Reset ();
		Program.Server.Dispose ();
		try {
			Directory.Delete (Folder, true);
		} catch (IOException) {
		}
		Assert.Empty (exceptions);
	}
}
