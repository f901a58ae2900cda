/*
 * One test for each job of the app, driven through the start program's scenes as the device would.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class JobTests
{
	// the select part after the help panel, with My Videos (source 0) or YouTube (source 1)
	internal static Game Select (Game g, string source = "SourceMyVideos")
	{
		// Recenter comes before the source button because the help panel is up first, as
		// RecenterDismissesHelp checks.
		g.Load ("vu360allinone").Click ("Recenter").Click (source);
		// The YouTube list arrives over HTTP from the local server, so it is waited for with
		// Until; the local list is not.
		return source == "SourceYoutube" ? g.Until (() => Game.Shown ("YoutubeVideos")) : g;
	}

	internal static Game Play (Game g, string tile = "Video1", string button = "Button2D")
	{
		// Returns only once VideoManager exists and reports IsPlaying, plus one frame, so callers
		// start from the first local clip playing in 2D unless they name another tile or button.
		return Select (g).Click (tile).Click (button).Until (() => Game.Shown ("VideoManager") && Game.Get<monoflow.MPMP> ("VideoManager").IsPlaying ()).Step (Game.Dt);
	}

	/// <summary>
	/// AppIcon3 must log the store page. Skipping the note shows StartImage, and turning to
	/// landscape swaps it for IconImage and stores VRMode 1, since the constructor set always-VR
	/// on. The main scene follows within 1.1 s.
	/// </summary>
	[Fact]
	public void StartPageShowsNoteAndStartImageThenActivatesMainScene ()
	{
		using Game g = new Game ();
		g.Load ("Start").Click ("AppIcon3");
		Assert.True (Game.Logged ("OpenURL: market://details?id=com.zalvonia.vr.vu360"));
		g.Click ("NotePageSkip");
		Assert.True (Game.Shown ("StartImage"));
		g.Input ("orient LandscapeLeft");
		Assert.False (Game.Shown ("StartImage"));
		Assert.True (Game.Shown ("IconImage"));
		Assert.Equal (1, PlayerPrefs.GetInt ("VRMode"));
		Assert.Equal ("Start", Engine.SceneName);
		g.Step (1.1f);
		Assert.Equal ("vu360allinone", Engine.SceneName);
	}

	/// <summary>
	/// Load steps 0.2 s, so the scene is still Splash at 0.9 s; by 1.2 s the ad has shown and
	/// closed and the main scene is active.
	/// </summary>
	[Fact]
	public void SplashShowsTheAdAfterASecondAndActivatesMainSceneWhenItCloses ()
	{
		using Game g = new Game ();
		g.Load (0);
		Assert.True (Game.Logged ("Ad: interstitial loaded"));
		Assert.Equal ("Loading...(0 %)", Game.Text ("LoadingText"));
		g.Step (0.7f);
		Assert.Equal ("Splash", Engine.SceneName);
		g.Step (0.3f);
		Assert.True (Game.Logged ("Ad: interstitial shown and closed"));
		Assert.Equal ("vu360allinone", Engine.SceneName);
	}

	/// <summary>
	/// Eight clips make two pages of six: page 1 holds clip1 to clip6, and page 2 holds only clip7
	/// and clip8, so its third tile and NextPage are hidden.
	/// </summary>
	[Fact]
	public void LocalVideosArePagedSixAtATimeWithThumbnails ()
	{
		using Game g = new Game (8);
		Select (g);
		System.Threading.Thread.Sleep (500);
		g.Input ("key RightArrow");
		// Right after a page turn every tile's texture must be icon_loading; Game.Any reaches
		// tiles 3 to 6 although page 2 hides them.
		Assert.All (Enumerable.Range (1, 6), i => Assert.Equal ("icon_loading", Game.Any<RawImage> ("Video" + i).texture.name));
		g.Input ("key LeftArrow");
		Assert.Equal (new[] { "clip1.mp4", "clip2.mp4", "clip3.mp4", "clip4.mp4", "clip5.mp4", "clip6.mp4" }, Enumerable.Range (1, 6).Select (i => Game.Text ("Video" + i + "Name")));
		Assert.Equal ("1", Game.Text ("CurrentPage"));
		Assert.Equal ("2", Game.Text ("PageCount"));
		Assert.False (Game.Shown ("PrevPage"));
		// A thumbnail has arrived once its width is 160, the width that ffmpeg scales frames to
		// for the storage stub.
		g.Until (() => Game.Get<RawImage> ("Video6").texture.width == 160);
		g.Input ("gaze Video2");
		Assert.True (Game.Shown ("Video2Focus"));
		g.Input ("gaze Video2NameArea");
		Assert.Equal (162f, Game.Get<RectTransform> ("Video2NameArea").sizeDelta.y);
		g.Input ("gaze none");
		Assert.False (Game.Shown ("Video2Focus"));
		g.Click ("NextPage");
		Assert.Equal ("clip8.mp4", Game.Text ("Video2Name"));
		Assert.False (Game.Shown ("Video3"));
		Assert.False (Game.Shown ("NextPage"));
		g.Input ("key LeftArrow");
		Assert.Equal ("1", Game.Text ("CurrentPage"));
	}

	/// <summary>
	/// Remember2D3D stores 2d3dToggleSetting 1; Button3DTB then stores Set2D3D 2 and the clip's
	/// full path as videoPath, and the play part replaces select.
	/// </summary>
	[Fact]
	public void ATileOpensThe2D3DDialogWhoseButtonPlaysTheVideo ()
	{
		using Game g = new Game (2);
		Select (g).Click ("Video2");
		Assert.True (Game.Shown ("Message2D3D"));
		g.Click ("Remember2D3D");
		Assert.Equal (1, PlayerPrefs.GetInt ("2d3dToggleSetting"));
		g.Click ("Button3DTB").Until (() => Game.Shown ("VideoPlay"));
		Assert.False (Game.Shown ("VideoSelect"));
		Assert.Equal (2, PlayerPrefs.GetInt ("Set2D3D"));
		Assert.EndsWith ("/storage/clip2.mp4", PlayerPrefs.GetString ("videoPath"));
	}

	[Fact]
	public void RecenterDismissesHelpAndTheSourceButtonSwitchesSource ()
	{
		using Game g = new Game (1, 2);
		// Game(1, 2) gives one local clip and a first playlist of two videos; Recenter undoes the
		// head 0 40 turn, so HeadPose's y angle reads 0.
		g.Load ("vu360allinone").Input ("head 0 40").Click ("Recenter");
		Assert.False (Game.Shown ("CanvasHelpInfo"));
		Assert.True (Game.Shown ("CanvasSourceSelect"));
		Assert.Equal (0f, Cardboard.SDK.HeadPose.Orientation.eulerAngles.y);
		g.Click ("SourceMyVideos");
		Assert.True (Game.Shown ("LocalVideos"));
		Assert.Equal ("Go to YouTube", Game.Text ("YoutubeButtonText"));
		g.Click ("YoutubeButton").Until (() => Game.Shown ("YoutubeVideos"));
		Assert.Equal ("Go to My Video", Game.Text ("YoutubeButtonText"));
		g.Click ("YoutubeButton");
		Assert.True (Game.Shown ("LocalVideos"));
	}

	/// <summary>
	/// With playlists of 8 and 3, the first, titled Trending 360 videos, takes two pages; the
	/// second page holds Video 7 and Video 8, so Video 8 sits in tile 2 and tile 3 is hidden.
	/// </summary>
	[Fact]
	public void YoutubePlaylistsArePagedAndSwitchedAndAFailureGoesBackToMyVideos ()
	{
		using Game g = new Game (1, 8, 3);
		g.Load ("vu360allinone").Click ("Recenter").Click ("SourceYoutube");
		Assert.Equal ("Loading    ", Game.Text ("MessageText"));
		g.Until (() => Game.Shown ("YoutubeVideos"));
		Assert.Equal ("Trending 360 videos", Game.Text ("YoutubeChannelNameText"));
		Assert.Equal ("Video 6", Game.Text ("YoutubeVideo6Name"));
		Assert.Equal ("2", Game.Text ("PageCount"));
		g.Until (() => Game.Get<RawImage> ("YoutubeVideo6").texture.width == 160);
		g.Click ("NextPage");
		Assert.Equal ("Video 8", Game.Text ("YoutubeVideo2Name"));
		Assert.False (Game.Shown ("YoutubeVideo3"));
		// The playlist before the first has no catalogue entry, so the server answers 404 and no
		// tile shows; two NextPlaylist clicks then reach the three-video playlist, which fits one
		// page.
		g.Click ("PrevPlaylist").Until (() => Game.Text ("YoutubeChannelNameText") == "Step Into The Games");
		Assert.False (Game.Shown ("YoutubeVideo1"));
		g.Click ("NextPlaylist").Until (() => Game.Text ("YoutubeChannelNameText") == "Trending 360 videos");
		g.Click ("NextPlaylist").Until (() => Game.Text ("YoutubeChannelNameText") != "Trending 360 videos");
		Assert.Equal ("Immersive Videos With Spatial Audio", Game.Text ("YoutubeChannelNameText"));
		Assert.Equal ("1", Game.Text ("PageCount"));
		// With the listener closed, the next playlist request fails, and the app must fall back to
		// My Videos with the failure message.
		Program.Server.Dispose ();
		g.Click ("NextPlaylist").Until (() => Game.Shown ("LocalVideos"));
		Assert.Equal ("Internet Connection Failed", Game.Text ("MessageText"));
	}

	/// <summary>
	/// v2 is 3d in the catalogue, as every even video is, so FHD gives Set2D3D 2 and asks get_video
	/// for height 1080, whose URL ending /v2/1080 becomes videoPath.
	/// </summary>
	[Fact]
	public void AYoutubeVideoPlaysIn3DAtTheChosenHeight ()
	{
		using Game g = new Game (0, 3);
		Select (g, "SourceYoutube").Click ("YoutubeVideo2");
		Assert.True (Game.Shown ("CanvasResolutionSelect"));
		g.Click ("FHD").Until (() => Game.Shown ("VideoPlay"));
		Assert.Equal (2, PlayerPrefs.GetInt ("Set2D3D"));
		Assert.Equal (Program.Server.Address + "/videoplayback/v2/1080", PlayerPrefs.GetString ("videoPath"));
		Assert.Equal ("FHD", Game.Text ("InfoPanelResolutionText"));
		Assert.Equal ("3D", Game.Text ("InfoPanelFormatText"));
		g.Until (() => Game.Get<monoflow.MPMP> ("VideoManager").IsPlaying ()).Step (1.2f);
		Assert.True (Game.Shown ("Screen3DTB"));
	}

	[Fact]
	public void ControlBarShowsTheVideoAndStopGoesBackToSelect ()
	{
		using Game g = new Game (1);
		Play (g);
		Assert.Equal ("Look Down to Wake Up Menu.", Game.Text ("MessageText"));
		// One play has been counted, the count that the rating tests preset to 10.
		Assert.Equal (1, PlayerPrefs.GetInt ("PlayCounts"));
		g.Step (1.2f);
		Assert.True (Game.Shown ("Screen2D"));
		g.Input ("key Mouse0");
		Assert.Equal ("clip1.mp4", Game.Text ("VideoName"));
		// The clip is 10 s long; after 1.2 s and 2.2 s more of stepping, the timer must read 00:03
		// and the slider must be past a quarter (3 of 10 s would be 0.3).
		Assert.Equal ("00:10", Game.Text ("VideoDuration"));
		g.Step (2.2f);
		Assert.Equal ("00:03", Game.Text ("Videotimer"));
		Assert.True (Game.Get<Slider> ("SliderBar").value > 0.25f);
		g.Click ("Stop").Step (1.1f);
		Assert.True (Game.Shown ("VideoSelect"));
		Assert.False (Game.Shown ("VideoPlay"));
	}

	/// <summary>
	/// Speed sets StereoScreenScale 0.6 and stores Setting_Qulity 4; Standard sets the scale back
	/// to 1.0.
	/// </summary>
	[Fact]
	public void QualityPresetsSetTheStereoScreenScale ()
	{
		using Game g = new Game (1);
		Play (g).Input ("key Mouse0").Click ("Setup");
		Assert.True (Game.Shown ("SettingPanel"));
		g.Click ("QualitySpeed");
		Assert.Equal (0.6f, Cardboard.SDK.StereoScreenScale);
		Assert.Equal (4, PlayerPrefs.GetInt ("Setting_Qulity"));
		g.Click ("QualityStandard");
		Assert.Equal (1.0f, Cardboard.SDK.StereoScreenScale);
	}

	/// <summary>
	/// From 2D, the bar's 2D3D button moves to Screen3DLR and stores Set2D3D 1, leaving only layer
	/// 9 in the left eye's toggle mask and only layer 8 in the right eye's.
	/// </summary>
	[Fact]
	public void The2D3DButtonCyclesTheScreensAndEyeMasks ()
	{
		using Game g = new Game (1);
		Play (g).Step (1.2f).Input ("key Mouse0").Click ("Button2D3DBar");
		Assert.True (Game.Shown ("Screen3DLR"));
		Assert.False (Game.Shown ("Screen2D"));
		Assert.Equal (1 << 9, (int)Game.Get<CardboardEye> ("LeftEye").toggleCullingMask);
		Assert.Equal (1 << 8, (int)Game.Get<CardboardEye> ("RightEye").toggleCullingMask);
		Assert.True (ElrevanDefines.ELREVAN_3D);
		Assert.Equal (1, PlayerPrefs.GetInt ("Set2D3D"));
	}

	/// <summary>
	/// Facing yaw 90 before play puts MessageBar at local yaw 90 and 6 units along x; the bar is
	/// gone within 5 s.
	/// </summary>
	[Fact]
	public void MessagesStandAtTheHeadsYawAndHideAfterTheirTime ()
	{
		using Game g = new Game (1);
		Select (g).Click ("Video1").Input ("head 0 90").Click ("Button2D").Until (() => Game.Shown ("MessageBar"));
		Transform bar = Game.Find ("MessageBar").transform;
		Assert.Equal (90f, bar.localEulerAngles.y);
		Assert.Equal (6f, bar.localPosition.x, 3);
		g.Step (5f);
		Assert.False (Game.Shown ("MessageBar"));
	}

	/// <summary>
	/// The coroutine is started by hand: the end flag is false at once and true within 1.1 s, when
	/// the image is opaque, and StopFade then hides FadeOut.
	/// </summary>
	[Fact]
	public void FadeOutAndInEndWithTheFlag ()
	{
		using Game g = new Game ();
		g.Load ("vu360allinone");
		ElrevanFadeOutControl fade = Game.Get<ElrevanFadeOutControl> ("elrevanSetting");
		fade.StartCoroutine (fade.StartFadeOut ());
		Assert.False (fade.GetFadeEndFlag ());
		g.Step (1.1f);
		Assert.True (fade.GetFadeEndFlag ());
		Assert.True (Game.Get<Image> ("FadeOutImage").color.a >= 1f);
		fade.StopFade ();
		Assert.False (Game.Shown ("FadeOut"));
	}

	/// <summary>
	/// After 3.5 s of play without head movement the pointer is hidden; an 8-degree move wakes it
	/// within 0.5 s, and 0.5 s of gaze at PlayPause, of the 1.6 s that Click waits, fills the left
	/// circle past 0.2.
	/// </summary>
	[Fact]
	public void GazePointerHidesWithoutHeadMovementAndWakesOnIt ()
	{
		using Game g = new Game (1);
		Play (g).Step (3.5f);
		Assert.False (Game.Shown ("GazePointer"));
		g.Input ("head 8 0", "wait 0.5");
		Assert.True (Game.Shown ("GazePointer"));
		g.Input ("key Mouse0", "wait 0.1", "gaze PlayPause", "wait 0.5");
		Assert.True (Game.Get<Image> ("GazeCircleLeft").fillAmount > 0.2f);
	}

	/// <summary>
	/// ShowRating is unset here, unlike in AppTests' Escape test, so ten plays make Escape load
	/// Rating; Sure then quits, stores ShowRating 1 and opens the store page.
	/// </summary>
	[Fact]
	public void EscapeAfterTenPlaysOpensRatingAndSureQuitsToTheStore ()
	{
		using Game g = new Game (1);
		PlayerPrefs.SetInt ("PlayCounts", 10);
		Select (g).Input ("key Escape");
		Assert.Equal ("Rating", Engine.SceneName);
		g.Click ("Sure");
		Assert.True (Engine.HasQuit);
		Assert.Equal (1, PlayerPrefs.GetInt ("ShowRating"));
		Assert.True (Game.Logged ("OpenURL: market://details?id=com.zalvonia.vr.vu360"));
	}

	/// <summary>
	/// Loading scene 0 again after the main scene must leave a single Imortal object; the quit
	/// input then resets 2d3dToggleSetting, set to 1 just before, and AdShow to 0.
	/// </summary>
	[Fact]
	public void ImortalStaysOneAndResetsSettingsOnQuit ()
	{
		using Game g = new Game ();
		g.Load (0).Step (1.2f);
		Assert.Equal ("vu360allinone", Engine.SceneName);
		PlayerPrefs.SetInt ("2d3dToggleSetting", 1);
		g.Load (0);
		Assert.Single (Engine.Objects (), o => o.name == "Imortal");
		g.Input ("quit");
		Assert.Equal (0, PlayerPrefs.GetInt ("2d3dToggleSetting"));
		Assert.Equal (0, PlayerPrefs.GetInt ("AdShow"));
	}
}
