// The host's part: loads Splash, steps frames of 1/60 s and reads typed commands, one a line, printing
// the scene, the score and the time scale after each. Contacts take effect at the next physics step.
using System;
using System.Globalization;
using UnityEngine;

public static class Session
{
	const float Frame = 1f / 60;

	public static void Start()
	{
		Host.Reset();
		Scenes.Register();
		Application.LoadLevel("Splash");
		Host.Step(Frame);
	}

	/// <summary>
	/// Runs one command: tap KEY, hold KEY SECONDS, wait SECONDS, touch A B, part A B or hit A B.
	/// </summary>
	public static string Run(string line)
	{
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		float seconds = 0;
		bool timed = w.Length == 2 && w[0] == "wait" || w.Length == 3 && w[0] == "hold";
		if (w.Length == 0 || timed && !float.TryParse(w[w.Length - 1], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
			return "can't read: " + line;
		if (w[0] == "wait" && timed)
			Frames(seconds);
		else if (w[0] == "tap" && w.Length == 2 || w[0] == "hold" && timed)
		{
			GameObject button = Host.Find(w[1]);
			if (button == null || button.GetComponent<bTouchButtonNGUI>() == null) return "no button " + w[1];
			Finger(button, TouchPhase.Began);
			for (int i = Math.Max(1, (int)Math.Round(seconds / Frame)); i > 0; i--) Finger(button, TouchPhase.Stationary);
			Finger(button, TouchPhase.Ended);
			Input.touches = new Touch[0];
			Frames(Frame);
		}
		else if (w.Length == 3 && (w[0] == "touch" || w[0] == "part" || w[0] == "hit"))
		{
			GameObject a = Host.Find(w[1]), b = Host.Find(w[2]);
			if (a == null || b == null) return "no object " + (a == null ? w[1] : w[2]);
			if (w[0] == "touch") Host.Touch(a, b);
			else if (w[0] == "part") Host.Part(a, b);
			else Host.Hit(a, b);
			Frames(2 * Frame);
		}
		else
			return "can't read: " + line;
		return Application.loadedLevelName + " " + PlayerPrefs.GetInt("RedNum") + ":" + PlayerPrefs.GetInt("BluNum") + " x" + Time.timeScale.ToString(CultureInfo.InvariantCulture);
	}

	static void Frames(float seconds)
	{
		for (int i = 0; i < Math.Round(seconds / Frame) && !Host.quit; i++) Host.Step(Frame);
	}

	static void Finger(GameObject on, TouchPhase phase)
	{
		Input.touches = new[] { new Touch { fingerId = 0, phase = phase } };
		UICamera.GetTouch(0).current = UICamera.hoveredObject = on;
		if (!Host.quit) Host.Step(Frame);
	}
}

public static class Program
{
	public static void Main()
	{
		Session.Start();
		string line;
		while (!Host.quit && (line = Console.ReadLine()) != null) Console.WriteLine(Session.Run(line));
	}
}
