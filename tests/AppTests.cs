/*
 * The app's first scenes, rating and lifetime: the start page without always-VR, the splash
 * without an ad, Escape, the rating choices, the FPS display, the debug keys and resuming.
 */
using UnityEngine;
using Xunit;

public class AppTests
{
	/// <summary>
	/// With always-VR off, the skips lead to the mode dialog, which still holds the Start scene 1.2
	/// s later; Normal mode stores VRMode 0, and a frame or two on, Cardboard is out of VR mode.
	/// </summary>
	[Fact]
	public void WithoutAlwaysVRTheDialogChoosesTheMode ()
	{
		using Game g = new Game ();
		Program.Define ("ELREVAN_ALWAYSVRMODE=false");
		g.Load ("Start").Click ("NotePageSkip").Click ("Skip");
		Assert.True (Game.Shown ("DialogVRMode"));
		g.Step (1.2f);
		Assert.Equal ("Start", Engine.SceneName);
		g.Click ("NormalMode");
		Assert.Equal (0, PlayerPrefs.GetInt ("VRMode"));
		Assert.Equal ("vu360allinone", Engine.SceneName);
		g.Step (0.1f);
		Assert.False (Cardboard.SDK.VRModeEnabled);
	}

	[Fact]
	public void WithoutAnAdTheSplashActivatesMainSceneAfterFiveSeconds ()
	{
		using Game g = new Game ();
		// Removing the ad before the first frame leaves only the timer: the scene is still Splash
		// after 5 s and the main scene by 5.2 s.
		Engine.LoadScene (0);
		Game.Get<ElrevanSplashSceneControl> ("SplashControl").adInterstitial = null;
		g.Step (5f);
		Assert.Equal ("Splash", Engine.SceneName);
		g.Step (0.2f);
		Assert.Equal ("vu360allinone", Engine.SceneName);
	}

	[Fact]
	public void EscapeQuitsWhenNoRatingIsDue ()
	{
		using Game g = new Game ();
		// With ShowRating already 1, ten plays make Escape quit in place rather than load Rating.
		PlayerPrefs.SetInt ("PlayCounts", 10);
		PlayerPrefs.SetInt ("ShowRating", 1);
		g.Load ("vu360allinone").Input ("key Escape");
		Assert.True (Engine.HasQuit);
		Assert.Equal ("vu360allinone", Engine.SceneName);
	}

	[Fact]
	public void RatingChoicesStoreTheAnswerAndQuitOrRestart ()
	{
		// RemindLater stores 0 and NoThanks stores 1; the default of -1 makes a missing key fail,
		// and neither choice may open the store page.
		foreach ((string button, int showRating) in new[] { ("RemindLater", 0), ("NoThanks", 1) }) {
			using Game g = new Game ();
			g.Load ("Rating").Click (button);
			Assert.True (Engine.HasQuit);
			Assert.Equal (showRating, PlayerPrefs.GetInt ("ShowRating", -1));
			Assert.False (Game.Logged ("OpenURL: market://details?id=com.zalvonia.vr.vu360"));
		}
		using Game restart = new Game ();
		restart.Load ("Rating").Click ("Restart");
		Assert.Equal ("vu360allinone", Engine.SceneName);
		restart.Load ("Rating").Click ("Quit");
		Assert.True (Engine.HasQuit);
	}

	[Fact]
	public void FPSDisplayShowsTheRateAndResolutionUntilU ()
	{
		using Game g = new Game ();
		Engine.LoadScene (0);
		g.Step (Game.Dt);
		Assert.Contains (" fps)", Engine.PrintScreen ());
		Assert.Contains ("GUI: Resolution = 1920 X 1080", Engine.PrintScreen ());
		g.Input ("key u");
		Assert.DoesNotContain ("GUI:", Engine.PrintScreen ());
	}

	[Fact]
	public void DebugKeysSwitchThePartsAndResumeTestsTheNetwork ()
	{
		using Game g = new Game ();
		// The Game constructor turns debug off. Here it is on, so n and m switch parts, and the
		// log is cleared under its lock so that the network line can only come from the resume.
		ElrevanDefines.ELREVAN_DEBUG = true;
		g.Load ("vu360allinone").Input ("key n");
		Assert.True (Game.Shown ("VideoPlay"));
		g.Input ("key m");
		Assert.True (Game.Shown ("VideoSelect"));
		lock (Engine.Log)
			Engine.Log.Clear ();
		Engine.SendPause (false);
		g.Step (0.5f);
		Assert.True (Game.Logged ("internet connection = True"));
	}
}
