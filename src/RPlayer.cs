/*
 * Drives one player body whose leg hangs on a HingeJoint: pressing its key swings the leg with the
 * motor, holding it on the ground pushes the body up, and releasing retracts the leg. Human
 * players read input through bTouch under their key. AI players cast short rays from com1 and com2
 * and ask the game to jump their side when a ray hits the ball collider. Grounded comes from
 * trigger contact with Ground-tagged colliders.
 */
using UnityEngine;using System.Collections;

public class RPlayer : MonoBehaviour 
{
	public bool isAI;
	public bool Started;
	public RGame game;
	public CapsuleCollider coll;
	public string key;
	public bool Grounded;
	public float visota;
	public GameObject com;
	public float maxLimit;
	public float footUp;
	public float footDown;
	public bool jump;
	public GameObject leg;
	public Material Skin;
	public AudioSource audioJump;
	public AudioClip[] clips;
	public HingeJoint jointe;
	public GameObject com1,com2;

	public GameObject paintweapon;
	public GameObject fomkaweapon;

	public GameObject bullet1;


	

	 void Start()
	{
		if(game.paintmode==false){paintweapon.SetActive(false);}
		if(game.halflifemode==false){fomkaweapon.SetActive(false);}
		// A limit max of -1 is the rest pose, the same one GetKeyUp restores.
		JointLimits limits = jointe.limits;
		limits.max = -1;
		jointe.limits = limits;
		rigidbody.centerOfMass = com.transform.localPosition;



	
		
		// The integer Range excludes 7, so rnd is 0 to 6 and picks one of seven colors.
		int rnd = Random.Range(0,7);
		
		if(rnd == 0)
		{
		Skin.color = new Color(0.83137255f, 0.64313726f, 0.4745098f, 1f);
		}
		if(rnd == 1)
		{
		Skin.color = new Color(0.96862745f, 0.88235295f, 0.7411765f, 1f);
		}
		if(rnd == 2)
		{
		Skin.color = new Color(0.95686275f, 0.7764706f, 0.56078434f, 1f);
		}
		if(rnd == 3)
		{
			Skin.color = new Color(0.92941177f, 0.7176471f, 0.43529412f, 1f);
		}
		if(rnd == 4)
		{
			Skin.color = new Color(0.9647059f, 0.84313726f, 0.31764707f, 1f);
		}
		if(rnd == 5)
		{
			Skin.color = new Color(0.4627451f, 0.28235295f, 0.1764706f, 1f);
		}
		if(rnd == 6 || rnd ==7)
		{
			Skin.color = new Color(0.28235295f, 0.21568628f, 0.15686275f, 1f);
		}
		}
	void Update()
	{	
		// Release is handled before press, so a frame with both ends in the pressed state.
		if(bTouch.GetTouchUp(key) == true && isAI == false)
			{
				GetKeyUp();
			}
			if(bTouch.GetTouchDown(key) == true && isAI == false)
			{
				GetKeyDown();
			}
			if(isAI == true)
			{
				
				RaycastHit hit; 
				Ray ray = new Ray(com1.transform.position,-com1.transform.right);
				// The rays are 0.1 long; com1 looks along its -right and com2 along its right, so
				// the ball on either side triggers a jump.
				if(Physics.Raycast(ray, out hit, 0.1f))
				{
					if(hit.collider.tag == "ballcol")
					{

					 Go();
					}
				}

				RaycastHit hit2; 
				Ray ray1 = new Ray(com2.transform.position,com2.transform.right);
				if(Physics.Raycast(ray1, out hit2, 0.1f))
				{
					if(hit2.collider.tag == "ballcol")
					{

						Go();
					}
				}

			}
	}


	void Go()
	
	{
	
			// Started blocks repeat calls until game.randoom seconds pass, and game.jumping also
			// blocks them.
			if(key=="red" && Started == false && game.jumping == false)
			{
				
				game.JumpRed();
				Started = true;
				vp_Timer.In(game.randoom, delegate { Started = false; });
			}
			if(key == "blu" && Started == false && game.jumping == false)
			{
				
				game.JumpBlu();
				Started = true;
				vp_Timer.In(game.randoom, delegate { Started = false; });
			}
	}

	void FixedUpdate()
	{
		// Runs each physics step while the key is held.
		if(bTouch.GetTouch(key) == true && isAI == false)
			{
				doJump();
			}
	}
	public void GetKeyUp()
	{
		// Release turns on ignoring collisions between layers 8 and 13; press turns it off again.
		Physics.IgnoreLayerCollision(8, 13, true); 
		JointLimits limits = jointe.limits;
		 JointMotor motor = jointe.motor;
		motor.targetVelocity = footUp;
		limits.max = -1;
		jointe.motor = motor;
		jointe.limits = limits;
		// Clearing jump lets the next press push the body again.
		jump = false;

		rigidbody.centerOfMass = com.transform.localPosition;
		if(game.paintmode == true)
		{
		paintball pscript = paintweapon.GetComponent<paintball>();
		pscript.Strike();
		}
	}

	public void GetKeyDown()
	{
		Physics.IgnoreLayerCollision(8, 13, false);
		JointLimits limits = jointe.limits;
		 JointMotor motor = jointe.motor;
		motor.targetVelocity = footDown;
		limits.max = maxLimit;
		jointe.motor = motor;
		jointe.limits = limits;
		rigidbody.centerOfMass = new Vector3(0f, 0.0f, 0.0f);

		// No jump sound plays in the air or during 0.1 slow motion.
		if(Grounded == true && Time.timeScale != 0.1f) 
		{
			AudioManager.PlayJumpSound();
		}
		}

	public void doJump()
	{
		// Force is added each step while grounded. Once the body leaves the ground jump is set, so
		// holding adds no force after landing until the key is released.
		if(Grounded == true && jump == false)
		{
			rigidbody.AddRelativeForce(0f, visota, 0f);
		}
		if(Grounded == false)
		{
		jump = true;
		}
	}

	public void OnTriggerExit(Collider other) 
	{
		if (other.CompareTag ("Ground")) 
		{
			Grounded = false;
		}
	}

	public void OnTriggerStay(Collider other) 
	{
		if (other.CompareTag ("Ground")) 
		{
			Grounded = true;
		}
	}

}
