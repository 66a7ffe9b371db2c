// Stand-in for NGUI's UISprite and UICamera: the host says which object each touch, and the mouse, is on.
using System.Collections.Generic;
using UnityEngine;

public class UISprite : MonoBehaviour
{
	public Color color = Color.white;
}

public class UICamera : MonoBehaviour
{
	public class MouseOrTouch
	{
		public GameObject current;
	}

	public static GameObject hoveredObject;
	public static readonly List<MouseOrTouch> touches = new List<MouseOrTouch>();

	public static MouseOrTouch GetTouch(int index)
	{
		while (touches.Count <= index) touches.Add(new MouseOrTouch());
		return touches[index];
	}
}
