/*
 * Counts bTouch's down, held and up reports for button1 frame by frame. Play.Frame sets the touch
 * phase, mouse state and hovered object before each 1/60 s step. The counters are static and
 * shared, so Button resets them after opening a fresh menu.
 */
using UnityEngine;
using Xunit;

public class TouchTests
{
	static int downs, held, ups;

	static void Count(TouchPhase? phase, GameObject on, bool mouse = false)
	{
		Play.Frame(phase, on, mouse);
		downs += bTouch.GetTouchDown("button1") ? 1 : 0;
		held += bTouch.GetTouch("button1") ? 1 : 0;
		ups += bTouch.GetTouchUp("button1") ? 1 : 0;
	}

	static GameObject Button()
	{
		Play.Menu();
		downs = held = ups = 0;
		return Host.Find("button1");
	}

	[Fact]
	public void PressOnTheButtonGivesOneDownHeldFramesAndOneUp()
	{
		GameObject b = Button();
		Count(TouchPhase.Began, b);
		for (int i = 0; i < 3; i++) Count(TouchPhase.Stationary, b);
		Count(TouchPhase.Ended, b);
		// The empty frames after the release catch any up reported late, so the count of 1 also
		// rules out a second up.
		Count(null, null);
		Count(null, null);
		Assert.Equal((1, 3, 1), (downs, held, ups));
		Assert.Contains("Нажато", Play.Out.ToString());
	}

	[Fact]
	public void SlidingOffKeepsTheHoldAndDropsTheUp()
	{
		GameObject b = Button();
		Count(TouchPhase.Began, b);
		Count(TouchPhase.Stationary, b);
		// The touch slides off and back on, yet still gives one down and three held frames, and
		// its end on the button reports no up.
		Count(TouchPhase.Moved, null);
		Count(TouchPhase.Moved, b);
		Count(TouchPhase.Ended, b);
		Count(null, null);
		Assert.Equal((1, 3, 0), (downs, held, ups));
	}

	[Fact]
	public void SimulateTouchTakesTheMouse()
	{
		GameObject b = Button();
		b.GetComponent<bTouchButtonNGUI>().SimulateTouch = true;
		// With SimulateTouch on, two mouse frames give one down and two held frames, and releasing
		// the mouse gives the single up.
		Count(null, b, true);
		Count(null, b, true);
		Count(null, b);
		Count(null, null);
		Assert.Equal((1, 2, 1), (downs, held, ups));
	}

	[Fact]
	public void PressedButtonFadesToThePressedColour()
	{
		GameObject b = Button();
		Play.Frame(TouchPhase.Began, b);
		Play.Frame(TouchPhase.Stationary, b);
		Assert.NotEqual(Color.white, b.GetComponent<UISprite>().color);
		Play.Frame(TouchPhase.Ended, b);
		// Thirty empty frames, half a second at 60 per second, bring the sprite's alpha back above
		// 0.95.
		for (int i = 0; i < 30; i++) Play.Frame(null);
		Assert.True(b.GetComponent<UISprite>().color.a > 0.95f);
	}
}
