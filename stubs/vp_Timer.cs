// Stand-in for vp_Timer: each callback runs once, in the frame in which scaled game time has moved on by
// its delay. Host.Step drives it, and a scene load keeps what is pending.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class vp_Timer
{
	public delegate void Callback();

	static readonly List<KeyValuePair<float, Callback>> pending = new List<KeyValuePair<float, Callback>>();

	public static void In(float delay, Callback callback)
	{
		pending.Add(new KeyValuePair<float, Callback>(Time.time + delay, callback));
	}

	internal static void Step()
	{
		List<KeyValuePair<float, Callback>> due = pending.Where(p => p.Key <= Time.time).OrderBy(p => p.Key).ToList();
		pending.RemoveAll(p => p.Key <= Time.time);
		foreach (KeyValuePair<float, Callback> p in due) Host.Run(() => p.Value(), "vp_Timer");
	}

	internal static void Clear() { pending.Clear(); }
}
