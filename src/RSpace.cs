/*
 * Holds a public space flag for other components; Start does nothing.
 */
using UnityEngine;

public class RSpace : MonoBehaviour 
{
	public bool space;
	void Start () 
	{
		
	}

	
}
