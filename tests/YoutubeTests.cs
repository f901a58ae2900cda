/*
 * The YouTube side: ElrevanYoutubeSearch's handling of the API's answers, and playing a YouTube
 * video without a network, after a time-out, and full screen.
 */
using System.Linq;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using Xunit;

public class YoutubeTests
{
	[Fact]
	public void SearchSavesThePlaylistInOrderAndGettersGuardTheirIndex ()
	{
		using Game g = new Game (0, 8, 0, 2);
		g.Load ("vu360allinone");
		ElrevanYoutubeSearch search = Game.Get<ElrevanYoutubeSearch> ("YoutubeControl");
		search.StartSearchVideo (0);
		g.Until (search.GetSearchEndFlag);
		Assert.Equal (8, search.GetVideoNumber ());
		// Titles come back in order, index 0 to 7 as "Video 1" to "Video 8". IDs and descriptions
		// are numbered from 1 too ("v8" at 7, "d3" at 2).
		Assert.Equal (Enumerable.Range (1, 8).Select (i => "Video " + i), Enumerable.Range (0, 8).Select (search.GetVideoTitle));
		Assert.Equal ("v8", search.GetVideoVID (7));
		Assert.Equal ("d3", search.GetVideoDesc (2));
		// Eight videos in pages of six make page 2. With no videos the same call gives 0.
		Assert.Equal (2, search.GetPageNumber (6));
		// Index 8 is one past the end. The title and ID getters give null, the thumb URL and
		// description give "None", and the thumb gives the loading icon.
		Assert.Null (search.GetVideoTitle (8));
		Assert.Null (search.GetVideoVID (8));
		Assert.Equal ("None", search.GetVideoThumbURL (8));
		Assert.Equal ("None", search.GetVideoDesc (8));
		Assert.Equal ("icon_loading", search.GetVideoThumb (8).name);
		search.StartSearchVideo (2);
		g.Until (search.GetSearchEndFlag).Step (1f);
		Assert.Equal (2, search.GetVideoNumber ());
		// Each request waits on its own end flag, so the flag must reset per request. v2 is
		// expected to report 3D and v1 not.
		search.RequestVideoDetail ("v2");
		g.Until (search.GetRequestVideoDetailEndFlag);
		Assert.True (search.GetVideoIs3D ());
		search.RequestVideoDetail ("v1");
		g.Until (search.GetRequestVideoDetailEndFlag);
		Assert.False (search.GetVideoIs3D ());
		search.StartSearchVideo (1);
		g.Until (search.GetSearchEndFlag);
		Assert.Equal (0, search.GetVideoNumber ());
		Assert.Equal (0, search.GetPageNumber (6));
	}

	/// <summary>
	/// Opens the YouTube source, picks its first video and gazes at HD. Callers add the waits that
	/// finish the choice.
	/// </summary>
	static Game Resolution (Game g)
	{
		return JobTests.Select (g, "SourceYoutube").Click ("YoutubeVideo1").Input ("gaze HD");
	}

	[Fact]
	public void WithoutNetworkAYoutubeVideoGoesBackWithAMessage ()
	{
		using Game g = new Game (0, 2);
		// The network is cut after the choice, and within 2.5 s the app returns to CanvasDrew with
		// the connection message.
		Resolution (g).Input ("wait 1.5", "gaze none");
		Engine.internetReachability = NetworkReachability.NotReachable;
		g.Step (2.5f);
		Assert.False (Game.Shown ("VideoPlay"));
		Assert.True (Game.Shown ("CanvasDrew"));
		Assert.Equal ("Internet Connection Failed", Game.Text ("MessageText"));
	}

	[Fact]
	public void AVideoDetailThatNeverComesTimesOut ()
	{
		using Game g = new Game (0, 2);
		// Port 0 lets the system pick a free port. The listener is started but never answers, so
		// the detail request through apiAddress gets no reply and the time-out returns to
		// CanvasDrew with the format message.
		TcpListener silent = new TcpListener (IPAddress.Loopback, 0);
		silent.Start ();
		Resolution (g);
		Game.Get<ElrevanYoutubeSearch> ("YoutubeControl").apiAddress = "http://127.0.0.1:" + ((IPEndPoint)silent.LocalEndpoint).Port;
		g.Input ("wait 1.5", "gaze none").Step (5.5f);
		Assert.False (Game.Shown ("VideoPlay"));
		Assert.True (Game.Shown ("CanvasDrew"));
		Assert.Equal ("Connection Failed or Invalid Video Format", Game.Text ("MessageText"));
		silent.Stop ();
	}

	[Fact]
	public void PlayVideoPlaysFullScreenThenLoadsTheFirstScene ()
	{
		using Game g = new Game ();
		g.Load ("vu360allinone");
		ElrevanYoutubeSearch search = Game.Get<ElrevanYoutubeSearch> ("YoutubeControl");
		// The full-screen call with its URL is logged at once, and 0.1 s later the Splash scene is
		// loaded.
		search.StartCoroutine (search.PlayVideo ("http://127.0.0.1/video"));
		Assert.True (Game.Logged ("PlayFullScreenMovie: http://127.0.0.1/video"));
		g.Step (0.1f);
		Assert.Equal ("Splash", Engine.SceneName);
	}
}
