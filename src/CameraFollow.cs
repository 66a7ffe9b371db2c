/*
 * Moves and zooms an orthographic camera after the ball in one of three modes, chosen each frame:
 * the ok flag, slow motion while ballScript.RestartGame is set, or normal play. Start records the
 * resting size and height that later frames ease back toward.
 */
using UnityEngine;

public class CameraFollow : MonoBehaviour {
	public GameObject ball;
	public Camera rCamera;
	public RBall ballScript;
	Transform b;	Transform t;	Camera c;	float oz;	float y;
	
	
	
	public bool ok;
	bool menuQueued;
	
	void Start () {

		t = transform;b = ball.transform;c = rCamera;oz = c.orthographicSize; y = t.position.y;
		// Starts 0.2 wider and at (0,10,0) so the first frames glide into place.
		c.orthographicSize += 0.2f;
		t.position = new Vector3(0,10,0);
	}
	
	void Update () {

		if(b == null){b = ball.transform; return;}
		// ok zooms toward 1.1. 0.05 s after the first such frame it loads Menu, once, and restores
		// time scale 1 and the 0.02 fixed step.
		if(ok == true)
		{
			c.orthographicSize = Mathf.Lerp(c.orthographicSize, 1.1f, 10 * Time.fixedDeltaTime);
			if(menuQueued == false)
			vp_Timer.In(0.05f, delegate 
				{ 	
				Application.LoadLevel("Menu");
				Time.timeScale = 1;
				Time.fixedDeltaTime = Time.timeScale * 0.02f; 
					
				});
			menuQueued = true;
				// menuQueued does not guard this line, so it runs on every frame while ok is set.
				t.position = Vector3.Lerp(t.position, new Vector3(b.position.x,10,0), 10 * Time.deltaTime);
		}


		if(Time.timeScale == 0.1f && ballScript.RestartGame == true && ok == false)
		{
			c.orthographicSize = Mathf.Lerp(c.orthographicSize, oz, 0.4f *   Time.deltaTime);
			
			t.position = Vector3.Lerp(t.position, new Vector3(b.position.x/2,b.position.y/5), 13*Time.deltaTime);
		}

			else if(ok == false)
			{
				c.orthographicSize = Mathf.Lerp(c.orthographicSize, oz, 1f * Time.deltaTime);
				
				// Tracks a ninth of the ball's x: a ball at x 9 gives a target x of 1.
				t.position = Vector3.Lerp(t.position, new Vector3(b.position.x/9,y,-10), 10*Time.deltaTime);
			}
			
	}
	
	
}
