/*
 * Strike fires a bullet from this object's x and y at z 0.1, giving it a random color from its own
 * palette.
 */
using UnityEngine;

public class paintball : MonoBehaviour {

	public GameObject bullet1;
	public Vector3 transfor;
	public void Strike() {
		GameObject instance = Instantiate(bullet1, new Vector3(transform.position.x, transform.position.y,0.1f), Quaternion.identity) as GameObject;
		SpriteRenderer sr =instance.GetComponent<SpriteRenderer>();
		bullet bt =instance.GetComponent<bullet>();
		// Random.Range with int arguments excludes the upper bound, so any index from 0 to
		// Length-1 can be picked.
		bt.currentcolor =bt.colors[Random.Range(0, bt.colors.Length)];

		// The sprite takes the same color that bullet later passes to its splash particles.
		sr.color=bt.currentcolor;
		instance.rigidbody.AddRelativeForce(transfor);

	}
}
