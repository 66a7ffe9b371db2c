using UnityEngine;

public class paintball : MonoBehaviour {

	public GameObject bullet1;
	public Vector3 transfor;
	public void Strike() {
		Quaternion rot = Quaternion.identity;
		// Spawns at this object's x and y with z fixed at 0.1.
		GameObject instance = Instantiate(bullet1, new Vector3(transform.position.x, transform.position.y,0.1f), Quaternion.identity) as GameObject;
		SpriteRenderer sr =instance.GetComponent<SpriteRenderer>();
		bullet bt =instance.GetComponent<bullet>();
		int rndnm =bt.colors.Length;
		// Integer Random.Range excludes the upper bound, so colors must be non-empty.
		bt.currentcolor =bt.colors[Random.Range(0, rndnm)];

		sr.color=bt.currentcolor;
		rot.eulerAngles = new Vector3(
			0.0f,
			0.0f,
			 transform.rotation.eulerAngles.z);
		instance.rigidbody.AddRelativeForce(transfor);

	}
}
