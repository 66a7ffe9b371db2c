using System;
using System.IO;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the example's session and keeps what it writes.
/// </summary>
static class Play
{
	public static StringWriter Out;

	public static void Start()
	{
		Out = new StringWriter();
		Console.SetOut(Out);
		Session.Start();
	}

	public static void Menu()
	{
		Start();
		Session.Run("wait 2.5");
	}

	/// <summary>
	/// A match from the menu; the seed picks its look.
	/// </summary>
	public static RGame Game(string side, int seed, params string[] taps)
	{
		Menu();
		Session.Run("tap " + side);
		UnityEngine.Random.seed = seed;
		foreach (string key in taps.Length == 0 ? new[] { "play" } : taps) Session.Run("tap " + key);
		Session.Run("wait 1.2");
		return Host.Find("game").GetComponent<RGame>();
	}

	public static T Get<T>(string name) where T : Component
	{
		return Host.Find(name).GetComponent<T>();
	}

	/// <summary>
	/// Steps one frame with the first touch, or the mouse, on an object.
	/// </summary>
	public static void Frame(TouchPhase? phase, GameObject on = null, bool mouse = false)
	{
		Input.touches = phase == null ? new Touch[0] : new[] { new Touch { phase = phase.Value } };
		Input.mousePressed = mouse;
		UICamera.GetTouch(0).current = UICamera.hoveredObject = on;
		Host.Step(1f / 60);
	}
}
