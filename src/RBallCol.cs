/*
 * Gives the ball a random look, mass and collider when it spawns, and plays an impact sound on
 * collisions outside slow motion.
 */
using UnityEngine;

public class RBallCol : MonoBehaviour {
	public Sprite[] balls;
	public SpriteRenderer ball;
	public CapsuleCollider capsule;
	public SphereCollider sphere;
	public int randome;
		public RGame game;

	void Start () {
		if (!game.halflifemode) {
				// The int overload of Random.Range excludes the top value, so this gives 0–4.
				// Values 0 and 1 fall to the default ball, which gets 2 chances in 5.
				randome = Random.Range (0, 5);
				switch (randome) {
				case 2:
						ball.sprite = balls [3];
						rigidbody.mass = 0.5f;
						capsule.enabled = true;
						sphere.enabled = false;
						break;
				case 3:
						ball.sprite = balls [1];
						capsule.enabled = true;
						sphere.enabled = false;
						break;
				case 4:
						ball.sprite = balls [2];
						rigidbody.mass = 0.5f;
						sphere.radius = .09f;
						sphere.enabled = true;
						break;
				default:
						ball.sprite = balls [0];
						rigidbody.mass = 1f;
						sphere.radius = .07f;
						sphere.enabled = true;
						capsule.enabled = false;
						break;
				}
		}
		else{
				ball.sprite = balls [4];
				capsule.radius = .04f;
				capsule.enabled = true;
						sphere.enabled = false;
		}
	}

	void OnCollisionEnter(Collision col) {
		// A timeScale of exactly .1 is the slow motion used after goals and outs, and hits stay
		// silent during it.
		if (Time.timeScale != .1f) {
			AudioManager.PlayBallSound (rigidbody.velocity.sqrMagnitude);
		}
}

}
