/*
 * Sets the player's visota to 0 while the head touches the ground and restores the value cached at
 * Start once it leaves; spacemode games skip both.
 */
using UnityEngine;

public class RHead : MonoBehaviour {
	public RPlayer player;
	private float visotahead;
	public RGame game;
	// Use this for initialization
	void Start () {

			visotahead = player.visota;
	}
	void OnTriggerStay (Collider other) {
			
			if (other.CompareTag ("Ground")&&!game.spacemode) {
					
					player.visota = 0;
			}
	}
	void OnTriggerExit (Collider other) {
			
			if (other.CompareTag ("Ground")&&!game.spacemode) {
					
					player.visota = visotahead;
			}
	}
}
