/*
 * Hides its object when the PlayerPrefs key lowend is 1.
 */
using UnityEngine;

public class DisableIfLowend : MonoBehaviour {

	void Start () {
		if(PlayerPrefs.GetInt("lowend") == 1){gameObject.SetActive(false);}
	}
}
