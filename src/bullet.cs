/*
 * On its first collision the bullet spawns bulletchasti at its position, tints its particles with
 * currentcolor, then destroys itself.
 */
using UnityEngine;

public class bullet : MonoBehaviour {
	public Color[] colors;
	public Color currentcolor;
	public GameObject bulletchasti;
	void OnCollisionEnter( Collision collision) {
		GameObject instance = Instantiate(bulletchasti, transform.position, Quaternion.identity) as GameObject;
		ParticleSystem ps = instance.GetComponent<ParticleSystem>();
		ps.startColor=currentcolor;
		Destroy(gameObject);
	}
}
