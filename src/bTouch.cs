using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Touch-button state by key, written by bTouchButtonNGUI. What a frame writes is read in the next
/// frame, so each reader sees every down and every up once, whatever the order of the scripts.
/// </summary>
public class bTouch
{
	class State
	{
		public int pressFrame = -2, downFrame = -2, holdFrame = -2, heldBefore = -2, upFrame = -2;
		public bool upState;
	}

	static Dictionary<string, State> states = new Dictionary<string, State>();

	static State Get(string key)
	{
		State s;
		if (!states.TryGetValue(key, out s)) {
			s = new State();
			states[key] = s;
		}
		return s;
	}

	/// <summary>
	/// A press that began on the button and is still on it; its first frame is the down.
	/// </summary>
	public static void SetTouchState(string key)
	{
		State s = Get(key);
		if (s.pressFrame < Time.frameCount - 1)
			s.downFrame = Time.frameCount;
		s.pressFrame = Time.frameCount;
	}

	public static void SetTouch(string key)
	{
		State s = Get(key);
		if (s.holdFrame != Time.frameCount)
			s.heldBefore = s.holdFrame;
		s.holdFrame = Time.frameCount;
	}

	/// <summary>
	/// Whether the coming release counts as an up.
	/// </summary>
	public static void SetTouchUpState(string key, bool b)
	{
		Get(key).upState = b;
	}

	public static void SetTouchUp(string key)
	{
		State s = Get(key);
		if (s.upState)
			s.upFrame = Time.frameCount;
		s.upState = false;
	}

	public static bool GetTouchDown(string key)
	{
		return Get(key).downFrame == Time.frameCount - 1;
	}

	public static bool GetTouch(string key)
	{
		State s = Get(key);
		return s.holdFrame == Time.frameCount - 1 || s.heldBefore == Time.frameCount - 1;
	}

	public static bool GetTouchUp(string key)
	{
		return Get(key).upFrame == Time.frameCount - 1;
	}
}
