/*
 * The gaze pointer: where ElrevanShowGazePointControl shows it, and gazePointDisappear's wake-up.
 */
using UnityEngine;
using Xunit;

public class GazeTests
{
	/// <summary>
	/// Asks whether the pointer is drawn, through its MeshRenderer, rather than whether its object
	/// is active, which Game.Shown checks.
	/// </summary>
	static bool PointerDrawn ()
	{
		return Game.Get<MeshRenderer> ("GazePointer").enabled;
	}

	[Fact]
	public void PointerShowsAheadAndBelowInSelectAndAtTheSubBarInPlay ()
	{
		using Game g = new Game (1);
		g.Load ("vu360allinone");
		Assert.False (PointerDrawn ());
		JobTests.Select (g).Input ("head 10 330");
		Assert.True (PointerDrawn ());
		g.Input ("head 50 100");
		Assert.False (PointerDrawn ());
		g.Input ("head 80 200");
		Assert.True (PointerDrawn ());
		// The pose 30 200 hides the pointer in select, yet once a video plays the same pose shows
		// it.
		g.Input ("head 30 200");
		Assert.False (PointerDrawn ());
		g.Click ("Video1").Click ("Button2D").Until (() => Game.Shown ("VideoPlay")).Input ("head 30 200");
		Assert.True (PointerDrawn ());
	}

	[Fact]
	public void PointerWakesOnMovementOverFiveDegreesOrOnRequest ()
	{
		using Game g = new Game (1);
		JobTests.Play (g).Step (3.5f);
		Assert.False (Game.Shown ("GazePointer"));
		// A move of 3 and 4 degrees must leave the pointer hidden, unlike the 8-degree move in
		// JobTests; setting wakeupNow alone brings it back.
		g.Input ("head 3 4", "wait 0.5");
		Assert.False (Game.Shown ("GazePointer"));
		gazePointDisappear.wakeupNow = true;
		g.Step (0.3f);
		Assert.True (Game.Shown ("GazePointer"));
		Assert.False (gazePointDisappear.tirggerStatus);
	}
}
