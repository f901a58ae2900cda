/*
 * The rules of the shared controls on elrevanSetting: quality, 2D/3D layout, messages, time-out and
 * the network test.
 */
using UnityEngine;
using Xunit;

public class SharedControlTests
{
	/// <summary>
	/// Shorthand for the two step directions used in the quality tests.
	/// </summary>
	static ElrevanQualityControl.QUALITY_CHANGE Up = ElrevanQualityControl.QUALITY_CHANGE.QUALITY_UP;
	static ElrevanQualityControl.QUALITY_CHANGE Down = ElrevanQualityControl.QUALITY_CHANGE.QUALITY_DOWN;

	/// <summary>
	/// Setting loads the scene before reading component T from elrevanSetting, so it must come
	/// before any use of that component.
	/// </summary>
	static T Setting<T> (Game g)
	{
		g.Load ("vu360allinone");
		return Game.Get<T> ("elrevanSetting");
	}

	[Fact]
	public void QualityStepsStayBetweenPointSixAndOne ()
	{
		using Game g = new Game ();
		ElrevanQualityControl quality = Setting<ElrevanQualityControl> (g);
		// Standard then Up reaches the ceiling of 1. One Down from there gives 0.98, a step of
		// 0.02. Speed then Down stops at the floor of 0.6.
		quality.ChangeQuality (ElrevanQualityControl.QUALITY_CHANGE.QUALITY_STANDARD);
		quality.ChangeQuality (Up);
		Assert.Equal (1f, Cardboard.SDK.StereoScreenScale);
		quality.ChangeQuality (Down);
		Assert.Equal (0.98f, Cardboard.SDK.StereoScreenScale, 4);
		quality.ChangeQuality (ElrevanQualityControl.QUALITY_CHANGE.QUALITY_SPEED);
		quality.ChangeQuality (Down);
		Assert.Equal (0.6f, Cardboard.SDK.StereoScreenScale);
	}

	[Fact]
	public void AutoQualityLowersTheScaleWhenSlowAndRaisesItWhenFast ()
	{
		using Game g = new Game ();
		ElrevanQualityControl quality = Setting<ElrevanQualityControl> (g);
		quality.ChangeQuality (ElrevanQualityControl.QUALITY_CHANGE.QUALITY_AUTO);
		// One second of frames at 30 fps should pull the scale under 1 but not all the way to the
		// floor (0.61 to 0.99). Two seconds at 60 fps then restore 1 and log the message spelled
		// exactly as the code writes it.
		g.Step (1f, 1f / 30f);
		float slow = Cardboard.SDK.StereoScreenScale;
		Assert.InRange (slow, 0.61f, 0.99f);
		g.Step (2f, 1f / 60f);
		Assert.Equal (1f, Cardboard.SDK.StereoScreenScale);
		Assert.True (Game.Logged ("BigFps and Good Qulity"));
	}

	[Fact]
	public void AutoQualityKeepsTheScaleWhenTheRateIsJustBelowTarget ()
	{
		using Game g = new Game ();
		ElrevanQualityControl quality = Setting<ElrevanQualityControl> (g);
		// Frames at 44.5 fps run both before and after switching to auto. A rate this close below
		// target must log "It Stable" and leave the scale at 1.
		g.Step (1f, 1f / 44.5f);
		quality.ChangeQuality (ElrevanQualityControl.QUALITY_CHANGE.QUALITY_AUTO);
		g.Step (1f, 1f / 44.5f);
		Assert.True (Game.Logged ("It Stable"));
		Assert.Equal (1f, Cardboard.SDK.StereoScreenScale);
	}

	[Fact]
	public void AutoQualityStopsAtTheFloor ()
	{
		using Game g = new Game ();
		ElrevanQualityControl quality = Setting<ElrevanQualityControl> (g);
		quality.ChangeQuality (ElrevanQualityControl.QUALITY_CHANGE.QUALITY_AUTO);
		// Six seconds at 20 fps drive the scale to 0.6. Two seconds at 60 fps afterwards are
		// expected to leave it at 0.6 rather than raise it.
		g.Step (6f, 1f / 20f);
		Assert.Equal (0.6f, Cardboard.SDK.StereoScreenScale, 4);
		g.Step (2f, 1f / 60f);
		Assert.Equal (0.6f, Cardboard.SDK.StereoScreenScale, 4);
	}

	[Fact]
	public void LayoutsTurnOnOneScreenAndTheDebugKeysSelectThem ()
	{
		using Game g = new Game ();
		// ELREVAN_DEBUG is set before the scene loads so that the number keys are read. Keys 2, 4
		// and 3 pick 2D, 3D top-bottom and 3D left-right, and each key shows only its own screen.
		ElrevanDefines.ELREVAN_DEBUG = true;
		Setting<Elrevan2D3DCoontrol> (g);
		g.Input ("key 2");
		Assert.True (Game.Shown ("Screen2D"));
		Assert.False (Game.Shown ("Screen3DTB"));
		// In 2D the left eye's toggle mask is 0. In top-bottom the right eye's mask holds only bit
		// 8, and ELREVAN_3D follows the layout.
		Assert.Equal (0, (int)Game.Get<CardboardEye> ("LeftEye").toggleCullingMask);
		Assert.False (ElrevanDefines.ELREVAN_3D);
		g.Input ("key 4");
		Assert.True (Game.Shown ("Screen3DTB"));
		Assert.False (Game.Shown ("Screen2D"));
		Assert.Equal (1 << 8, (int)Game.Get<CardboardEye> ("RightEye").toggleCullingMask);
		Assert.True (ElrevanDefines.ELREVAN_3D);
		g.Input ("key 3");
		Assert.True (Game.Shown ("Screen3DLR"));
		Assert.False (Game.Shown ("Screen3DTB"));
	}

	[Fact]
	public void The2D3DLoopGoesFromTopBottomBackToFlat ()
	{
		using Game g = new Game (1);
		// The video starts in top-bottom, and after 1.2 s one press of the 2D/3D button wraps the
		// loop back to flat. The pref Set2D3D is expected to be 0 and the sub-bar icon to be
		// icon_2D.
		JobTests.Play (g, "Video1", "Button3DTB").Step (1.2f);
		Game.Get<ElrevanVideoControlBar> ("VideoPlay").OnClick2d3d ();
		Assert.True (Game.Shown ("Screen2D"));
		Assert.Equal (0, PlayerPrefs.GetInt ("Set2D3D"));
		Assert.Equal ("icon_2D", Game.Any<UnityEngine.UI.Image> ("Button2D3DSub").sprite.name);
	}

	[Fact]
	public void MessagesShareOneCountdownAndStandAheadOutside360 ()
	{
		using Game g = new Game ();
		ElrevanMessageControl message = Setting<ElrevanMessageControl> (g);
		// With no message set, ShowMessageBar(true) leaves the bar hidden.
		message.ShowMessageBar (true);
		Assert.False (Game.Shown ("MessageBar"));
		message.SetVideoInfo ("info");
		message.ShowVideoInfo (true);
		g.Step (3f);
		// Outside 360 the bar is expected at (0, 0, 6) in local space even with the head turned to
		// "0 90". Video info was shown 3 s before the message. It is still up 4 s after the
		// message and gone 5.5 s after it, together with the bar, so the message's show restarted
		// the one countdown they share.
		ElrevanDefines.ELREVAN_360 = false;
		g.Input ("head 0 90");
		message.SetMessage ("hello");
		message.ShowMessageBar (true);
		Assert.Equal (new Vector3 (0, 0, 6f), Game.Find ("MessageBar").transform.localPosition);
		g.Step (4f);
		Assert.True (Game.Shown ("CanvasVideoInfo"));
		g.Step (1.5f);
		Assert.False (Game.Shown ("CanvasVideoInfo"));
		Assert.False (Game.Shown ("MessageBar"));
	}

	[Fact]
	public void TimeOutFlagRisesAfterItsSecondsAndStopClearsIt ()
	{
		using Game g = new Game ();
		ElrevanTimeOutControl timeOut = Setting<ElrevanTimeOutControl> (g);
		// The flag is still down at 4.9 s and up by 5.4 s. The start flag has dropped by 6.4 s,
		// and StopTimeOutTimer clears the time-out flag.
		timeOut.StartTimeOut ();
		g.Step (4.9f);
		Assert.False (timeOut.GetTimeOutFlag ());
		Assert.True (timeOut.GetStartTimeOutFlag ());
		g.Step (0.5f);
		Assert.True (timeOut.GetTimeOutFlag ());
		g.Step (1f);
		Assert.False (timeOut.GetStartTimeOutFlag ());
		timeOut.StopTimeOutTimer ();
		Assert.False (timeOut.GetTimeOutFlag ());
	}

	[Fact]
	public void NetworkTestFailsWithoutAnAnswerOrWhenTheNetworkIsOff ()
	{
		using Game g = new Game ();
		ElrevanNetworkTestControl network = Setting<ElrevanNetworkTestControl> (g);
		// The scene's first test is awaited until it ends. Setting reachability to NotReachable
		// then flips the result at once, without a new test.
		g.Until (network.GetTestConnectionEnd);
		Assert.True (network.GetNetworkConnection ());
		Engine.internetReachability = NetworkReachability.NotReachable;
		Assert.False (network.GetNetworkConnection ());
		Engine.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		// An address that never answers keeps the test running at 2 s, and it ends as failed by
		// 2.4 s. The broadcast address ends as failed within 1 s.
		network.pingAddress = "no answer";
		network.StartCoroutine (network.TestConnection ());
		g.Step (2f);
		Assert.False (network.GetTestConnectionEnd ());
		g.Step (0.4f);
		Assert.True (network.GetTestConnectionEnd ());
		Assert.False (network.GetNetworkConnection ());
		network.pingAddress = "255.255.255.255";
		network.StartCoroutine (network.TestConnection ());
		g.Step (1f);
		Assert.True (network.GetTestConnectionEnd ());
		Assert.False (network.GetNetworkConnection ());
	}
}
