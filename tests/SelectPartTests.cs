/*
 * The rules of the video-select part: the page list and the 2D/3D dialog.
 */
using Xunit;

public class SelectPartTests
{
	[Fact]
	public void PageListFillsPagesOfSixAndMarksTheRestNull ()
	{
		// Seven names need two pages of six. Page 2 holds "g" and is padded with five "Null"
		// strings, so every page has six entries. Pages are numbered from 1, and an empty list
		// gives zero pages.
		ElrevanVideoControl.VideoPageList list = new ElrevanVideoControl.VideoPageList (new[] { "a", "b", "c", "d", "e", "f", "g" });
		Assert.Equal (2, list.totalpage);
		Assert.Equal (new[] { "a", "b", "c", "d", "e", "f" }, list.getlist (1));
		Assert.Equal (new[] { "g", "Null", "Null", "Null", "Null", "Null" }, list.getlist (2));
		Assert.Equal (0, new ElrevanVideoControl.VideoPageList (new string[0]).totalpage);
	}

	[Fact]
	public void BackClosesTheDialogAndTheRememberedChoiceSkipsIt ()
	{
		using Game g = new Game (1);
		// Back2D3D is expected to close the dialog, show CanvasDrew again and clear Video1Focus.
		JobTests.Select (g).Click ("Video1").Click ("Back2D3D");
		Assert.False (Game.Shown ("Message2D3D"));
		Assert.True (Game.Shown ("CanvasDrew"));
		Assert.False (Game.Shown ("Video1Focus"));
		// With the 2d3dToggleSetting pref at 1, the next click on Video1 is expected to skip the
		// dialog and go straight to VideoPlay.
		UnityEngine.PlayerPrefs.SetInt ("2d3dToggleSetting", 1);
		g.Click ("Video1");
		Assert.False (Game.Shown ("Message2D3D"));
		g.Until (() => Game.Shown ("VideoPlay"));
	}
}
