/*
 * Logs a message each frame bTouch reports "button1" as touched down.
 */
using UnityEngine;

public class teste : MonoBehaviour {

	void Update () {

			if(bTouch.GetTouchDown("button1"))
		{
			Debug.Log("Нажато");
		}
	}
}
