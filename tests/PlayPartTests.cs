/*
 * The rules of the video-play part: time strings, volume and mute, seeking, pausing, the bar's
 * auto-hide, the sub-bar, the head-tracking lock and the end of the video.
 */
using monoflow;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PlayPartTests
{
	[Fact]
	public void TimeToStrGivesMinutesAndSecondsWithTwoDigits ()
	{
		using Game g = new Game ();
		g.Load ("vu360allinone");
		ElrevanVideoControlBar bar = Game.Any<ElrevanVideoControlBar> ("VideoPlay");
		Assert.Equal ("00:00", bar.TimeToStr (0));
		Assert.Equal ("01:05", bar.TimeToStr (65));
		Assert.Equal ("10:00", bar.TimeToStr (600));
	}

	[Fact]
	public void VolumeStaysWithinZeroAndOneAndMuteRestoresIt ()
	{
		using Game g = new Game (1);
		JobTests.Play (g).Input ("key Mouse0");
		ElrevanVideoControlBar bar = Game.Get<ElrevanVideoControlBar> ("VideoPlay");
		MPMP player = Game.Get<MPMP> ("VideoManager");
		// The first call checks that raising volume past 1 holds it at 1. Dropping 0.3 from there
		// gives 0.7, compared to three decimals because the float sum is not exact. The new level
		// is expected in both the "SetVolume" pref and the fill of VolumeValue.
		bar.OnClickVolChange (0.1f);
		Assert.Equal (1f, player.volume);
		bar.OnClickVolChange (-0.3f);
		Assert.Equal (0.7f, player.volume, 3);
		Assert.Equal (0.7f, PlayerPrefs.GetFloat ("SetVolume"), 3);
		Assert.Equal (0.7f, Game.Get<Image> ("VolumeValue").fillAmount, 3);
		// The second ClickMute must bring back the 0.7 held before muting, not some default level.
		bar.ClickMute ();
		Assert.Equal (0f, player.volume);
		Assert.Equal ("icon_mute_small", Game.Get<Image> ("VolumeIcon").sprite.name);
		bar.ClickMute ();
		Assert.Equal (0.7f, player.volume, 3);
		Assert.Equal ("icon_volume_small", Game.Get<Image> ("VolumeIcon").sprite.name);
		// Taking 0.9 from 0.7 would pass below zero, so volume is expected to stop at 0 and show
		// the same mute icon that the mute button sets.
		bar.OnClickVolChange (-0.9f);
		Assert.Equal (0f, player.volume);
		Assert.Equal ("icon_mute_small", Game.Get<Image> ("VolumeIcon").sprite.name);
	}

	[Fact]
	public void GazingAtTheSliderShowsTheTargetAndSeekingWhilePausedPlays ()
	{
		using Game g = new Game (1);
		JobTests.Play (g).Input ("key Mouse0").Click ("PlayPause");
		MPMP player = Game.Get<MPMP> ("VideoManager");
		Assert.True (player.IsPaused ());
		Assert.Equal ("icon_play", Game.Get<Image> ("PlayPause").sprite.name);
		// A gaze at the slider's midpoint first shows 00:05 as the target time. Only after another
		// 1.1 s does the seek land (position 5.0 to 5.5), and the paused player resumes with the
		// pause icon back.
		g.Input ("gaze SliderBar 0.5", "wait 0.5");
		Assert.Equal ("00:05", Game.Text ("Videotimer"));
		g.Input ("wait 1.1");
		Assert.True (player.IsPlaying ());
		Assert.InRange (player.GetCurrentPosition (), 5.0, 5.5);
		Assert.Equal ("icon_pause", Game.Get<Image> ("PlayPause").sprite.name);
	}

	[Fact]
	public void TheBarHidesAfterFiveSecondsOnlyWhileSomethingIsGazed ()
	{
		using Game g = new Game (1);
		// With nothing gazed, 5.5 s pass and the bar stays shown. Once VideoName is gazed, another
		// 5.5 s hide it.
		JobTests.Play (g).Input ("key Mouse0").Step (5.5f);
		Assert.True (Game.Shown ("CanvasBar"));
		g.Input ("gaze VideoName").Step (5.5f);
		Assert.False (Game.Shown ("CanvasBar"));
	}

	[Fact]
	public void LookingDownShowsTheSubBarAndLockHoldsTheHeadUntilThePointerWakes ()
	{
		using Game g = new Game (1);
		// Only the first head value changes between these two inputs (35 shows the sub-bar, 0
		// hides it).
		JobTests.Play (g).Input ("head 35 20");
		Assert.True (Game.Shown ("SubCanvasBar"));
		g.Input ("head 0 20");
		Assert.False (Game.Shown ("SubCanvasBar"));
		// Lock turns off rotation tracking, sets the head's yaw to 0 and hides the bar. Moving the
		// head to "0 40" and waiting 0.5 s is expected to turn tracking back on.
		g.Input ("key Mouse0").Click ("Lock");
		CardboardHead head = Game.Get<CardboardHead> ("Head");
		Assert.False (head.trackRotation);
		Assert.Equal (0f, head.transform.localEulerAngles.y);
		Assert.False (Game.Shown ("CanvasBar"));
		g.Input ("head 0 40", "wait 0.5");
		Assert.True (head.trackRotation);
	}

	[Fact]
	public void TheEndOfTheVideoGoesBackToSelect ()
	{
		using Game g = new Game (1);
		// The step runs the video to its end, and Until then waits for the select screen; the
		// player must no longer be playing.
		JobTests.Play (g).Step (10f).Until (() => Game.Shown ("VideoSelect"));
		Assert.False (Game.Any<MPMP> ("VideoManager").IsPlaying ());
	}
}
