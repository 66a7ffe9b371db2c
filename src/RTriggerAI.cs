/*
 * Sets the game's maxRange to 50 while a Ball-tagged collider is inside this trigger, and to 80
 * once it leaves.
 */
using UnityEngine;


public class RTriggerAI: MonoBehaviour 
{
	public RGame gameController;
	public void OnTriggerEnter(Collider other)
	{
		if(other.CompareTag("Ball"))
		{
		gameController.maxRange = 50;
		}
	}
	public void OnTriggerExit(Collider other)
	{
		if(other.CompareTag("Ball"))
		{
		gameController.maxRange = 80;
		}
	}
}
