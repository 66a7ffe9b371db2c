/*
 * Sets up and runs one match. Awake rolls one of five looks, which restyle shared materials, cloth
 * sprites, gravity and the players' visota. It then separately may turn on buhoymode or paintmode;
 * RBall, RBallCol and RHead read these flags later. Start redraws the score digits, decides from
 * PlayerPrefs which side the AI plays and delays the ball's appearance. Update handles the restart
 * and menu buttons and drives the AI side through random, timer-based jumps in JumpRed and
 * JumpBlu.
 */
using UnityEngine;

public class RGame : MonoBehaviour {

		public bool spacemode;
		public bool buhoymode;
		public bool paintmode;
		public bool halflifemode;

		public bool AIBlu;
		public bool AIRed;

		public GameObject ball;
		public RBall ballr;

		public float startTime;

		public Color[] colorsGround;
		public GameObject snow;
		public Material ushanka;
		public Material groundMat;

		public RPlayer player;
		public RPlayer player1;

		public RPlayer player2;
		public RPlayer player3;

		public Cloth[] clothsBLU;
		public Cloth[] clothsRED;
		public Sprite[] cosmoCloths;
		public Sprite[] aquaCloths;
		public Sprite[] halfLifeCloths;

		public GameObject Panel;
		public GameObject Panel1;

		private float randomv;
		private float ainum;
		public int maxRange=80;
		public float randoom;

		public CameraFollow cameramain;

		public bool jumping;

		public GameObject regions;

		public GameObject redRegion;
		public GameObject bluRegion;

		public bTouchButtonNGUI redb;
		public bTouchButtonNGUI blub;

		public GameObject spacevorota;
		public GameObject aqua;
		public GameObject[] ballons;

		public PhysicMaterial mat;
		public Material sky;
		public Material backpack;
		public Material pivo;
		public Color[] skycolors;
		public GameObject camera;

		private int randommode;

		void Awake () {
				// The roll is 0–9: 3 is snow, 9 space, 4 aqua and 6 halflifemode, and the other
				// six values give the plain default (60%). DefaultMode runs first in every case,
				// so the other looks only override what they change.
				randommode = Random.Range (0, 10);
				switch (randommode) {
				case 3:
						DefaultMode ();
						SnowMode ();
						break;
				case 9:
						DefaultMode ();
						// The flag is set before SpaceMode runs, and the aqua case sets it too;
						// RHead and RBall check it.
						spacemode = true;
						SpaceMode ();
						break;
				case 4:
						DefaultMode ();
						spacemode = true;
						AquaMode ();
						break;
				case 6:
						DefaultMode ();
						halflifemode = true;
						HalfLifeMode ();
						break;
				default:
						DefaultMode ();
						break;
				}

				// Matches with halflifemode skip this roll, so buhoymode and paintmode stay false
				// in them.
				if (!halflifemode) {
						// Independent of the look: 2 shows the pivo material and turns on
						// buhoymode, 1 turns on paintmode, each 1 in 4.
						int  a = Random.Range (0, 4);
						if (a == 2) {
								pivo.color = new Color (1f, 1f, 1f, 1f);
								buhoymode = true;
						} else {
								pivo.color = new Color (1f, 1f, 1f, 0f);
						}
						if (a == 1) {
								paintmode = true;
						}
			
				}
		}

		void HalfLifeMode(){
				// halfLifeCloths 2 goes to spriteRendener, 3 to the leg and 0 and 1 to the two
				// arms; both teams get the same sprites.
				clothsBLU[0].spriteRendener.sprite = halfLifeCloths[2];
				clothsBLU[0].spriteRendenerLeg.sprite = halfLifeCloths[3];
				clothsBLU[1].spriteRendener.sprite = halfLifeCloths[2];
				clothsBLU[1].spriteRendenerLeg.sprite = halfLifeCloths[3];
				clothsBLU[0].spriteRendenerArm.sprite = halfLifeCloths[0];
				clothsBLU[1].spriteRendenerArm.sprite = halfLifeCloths[1];

				clothsRED[0].spriteRendener.sprite = halfLifeCloths[2];
				clothsRED[0].spriteRendenerLeg.sprite = halfLifeCloths[3];
				clothsRED[1].spriteRendener.sprite = halfLifeCloths[2];
				clothsRED[1].spriteRendenerLeg.sprite = halfLifeCloths[3];
				clothsRED[0].spriteRendenerArm.sprite = halfLifeCloths[0];
				clothsRED[1].spriteRendenerArm.sprite = halfLifeCloths[1];

		}

		void SnowMode(){
				// Snow changes only the ground, the sky and the ushanka material, which becomes
				// opaque; gravity keeps DefaultMode's value.
				groundMat.color = colorsGround [1];
				sky.color = skycolors [0];
				ushanka.color = new Color (1f, 1f, 1f, 1f);
		}

		void SpaceMode(){
				// cosmoCloths 0 and 1 dress blue, 2 and 3 dress red, and 4 and 5 are arms shared
				// by both teams.
				clothsBLU [0].spriteRendener.sprite = cosmoCloths [0];
				clothsBLU [0].spriteRendenerLeg.sprite = cosmoCloths [1];
				clothsBLU [1].spriteRendener.sprite = cosmoCloths [0];
				clothsBLU [1].spriteRendenerLeg.sprite = cosmoCloths [1];
				clothsBLU [0].spriteRendenerArm.sprite = cosmoCloths [4];
				clothsBLU [1].spriteRendenerArm.sprite = cosmoCloths [5];

				clothsRED [0].spriteRendener.sprite = cosmoCloths [2];
				clothsRED [0].spriteRendenerLeg.sprite = cosmoCloths [3];
				clothsRED [1].spriteRendener.sprite = cosmoCloths [2];
				clothsRED [1].spriteRendenerLeg.sprite = cosmoCloths [3];
				clothsRED [0].spriteRendenerArm.sprite = cosmoCloths [4];
				clothsRED [1].spriteRendenerArm.sprite = cosmoCloths [5];

				groundMat.color = colorsGround [2];
				spacevorota.SetActive (true);
				// Gravity drops from DefaultMode's -4 to -0.5, and all four players get visota 80.
				Physics.gravity = new Vector3 (0f, -.5f, 0f);
				// ballons must hold at least four entries.
				for (int i=0; i<=3; i++) {
						ballons [i].SetActive (true);
				}
				sky.color = skycolors [1];
				player.visota = 80;
				player1.visota = 80;
				player2.visota = 80;
				player3.visota = 80;
		}

		void AquaMode(){
				// Uses the same layout as SpaceMode with aquaCloths, plus sprite 6 on every
				// backpack.
				aqua.SetActive (true);
				clothsBLU [0].spriteRendener.sprite = aquaCloths [0];
				clothsBLU [0].spriteRendenerLeg.sprite = aquaCloths [1];
				clothsBLU [1].spriteRendener.sprite = aquaCloths [0];
				clothsBLU [1].spriteRendenerLeg.sprite = aquaCloths [1];
				clothsBLU [0].spriteRendenerArm.sprite = aquaCloths [4];
				clothsBLU [1].spriteRendenerArm.sprite = aquaCloths [5];

				clothsRED [0].spriteRendener.sprite = aquaCloths [2];
				clothsRED [0].spriteRendenerLeg.sprite = aquaCloths [3];
				clothsRED [1].spriteRendener.sprite = aquaCloths [2];
				clothsRED [1].spriteRendenerLeg.sprite = aquaCloths [3];
				clothsRED [0].spriteRendenerArm.sprite = aquaCloths [4];
				clothsRED [1].spriteRendenerArm.sprite = aquaCloths [5];

				clothsBLU [0].backpack.sprite = aquaCloths [6];
				clothsBLU [1].backpack.sprite = aquaCloths [6];
				clothsRED [0].backpack.sprite = aquaCloths [6];
				clothsRED [1].backpack.sprite = aquaCloths [6];
				groundMat.color = colorsGround [3];
				// Gravity here is even weaker, at -0.3.
				Physics.gravity = new Vector3 (0f, -.3f, 0f);
				for (int i=0; i<=3; i++) {
						ballons [i].SetActive (true);
				}
				sky.color = skycolors [2];
				player.visota = 80;
				player1.visota = 80;
				player2.visota = 80;
				player3.visota = 80;
		}

		void DefaultMode(){
				// Go runs on all four cloths before any look overrides their sprites.
				clothsRED [0].Go ();
				clothsRED [1].Go ();
				clothsBLU [0].Go ();
				clothsBLU [1].Go ();
				groundMat.color = colorsGround [0];
				sky.color = skycolors [0];
				ushanka.color = new Color (1f, 1f, 1f, 0f);
				// Physics.gravity is a global setting, so resetting it here each match keeps a
				// space or aqua value from lingering into the next one.
				Physics.gravity = new Vector3 (0f, -4f, 0f);
				sky.color = skycolors [0];

		}

		// Use this for initialization
		void Start () {
				// Scores survive scene reloads in PlayerPrefs, so the digits are redrawn from them
				// at each kickoff.
				ballr.redNum.sprite = ballr.numbers [ PlayerPrefs.GetInt("RedNum")];
				ballr.bluNum.sprite = ballr.numbers [ PlayerPrefs.GetInt("BluNum")];

						// The ball stays hidden for startTime before it appears.
						vp_Timer.In (startTime, delegate() {
								ball.SetActive (true);
						});
	
						Time.timeScale = 1f;
						Time.fixedDeltaTime = Time.timeScale * .02f;
		
			
				// 2OrNo 1 is the two-player mode, with no AI on either side.
				if (PlayerPrefs.GetInt ("2OrNo") == 1) {
						AIRed = false;
						AIBlu = false;

				} 

				// redorblu 1 means the human picked blue, so red (player, player1) becomes the AI
				// and only the blue touch region is shown.
				if (PlayerPrefs.GetInt("redorblu")==1&&PlayerPrefs.GetInt ("2OrNo") == 0) {

						player.isAI = true;
						player1.isAI = true;
						bluRegion.SetActive (true);
						redRegion.SetActive (false);
						AIRed=true;
						
				} 
		// redorblu 0 means the human plays red and blue (player2, player3) is the AI.
		if (PlayerPrefs.GetInt("redorblu")==0&&PlayerPrefs.GetInt ("2OrNo") == 0) {

						player2.isAI = true;
						player3.isAI = true;
						redRegion.SetActive (true);
						bluRegion.SetActive (false);
						AIBlu=true;

				} 

				// In two-player games neither AI flag is set, so both regions are turned on.
				if (!AIBlu) {
					bluRegion.SetActive (true);
				}
				if (!AIRed) {
					redRegion.SetActive (true);
				}
		}	 

		// Update is called once per frame
		void Update () {
	

				if (Input.GetMouseButtonDown (0)) {
						regions.SetActive (false);
				}

				// While an AI jump is held, the AI players' doJump is called every frame.
				if (jumping) {
						if (AIRed) {

								player.doJump ();
								player1.doJump ();
						}
						if (AIBlu) {

								player2.doJump ();
								player3.doJump ();
						}
				}

				// RBall.Update sees GameOver on its next frame, zeroes the scores and reloads.
				if (bTouch.GetTouchDown ("buttonrestart")) {
						Time.timeScale = 1f;
						Time.fixedDeltaTime = Time.timeScale * .02f;
						ballr.GameOver = true;

				}
				// Runs the same steps as ToMenu.
				if (bTouch.GetTouchDown ("buttonmenu")) {
						PlayerPrefs.SetInt ("musicon", 0);
						Time.timeScale = .1f;
						Time.fixedDeltaTime = Time.timeScale * .02f;
						PlayerPrefs.SetInt ("RedNum", 0);
						PlayerPrefs.SetInt ("BluNum", 0);
						
						Panel.SetActive (false);
						Panel1.SetActive (false);
						cameramain.ok = true;
						}
					
		// Each frame with an AI side schedules another timer with a 0.5–3 delay. When a timer
		// fires, a roll from 0 to maxRange-1 starts a jump on just one value (14 for red, 0 for
		// blue). With maxRange 80, each timer has a 1 in 80 chance.
		if (AIRed) {
				Random0();
				vp_Timer.In(randomv, delegate() {
						Random1();
						 if (ainum==14) {
						 JumpRed ();
						 
						 }
				});
		}
		if (AIBlu) {
				Random0();
				vp_Timer.In(randomv, delegate() {
						Random1();
						 if (ainum==0) {
						 JumpBlu ();
						 
						 }
				});
		}

		}

		/// <summary>
		/// Presses on both red AI players and releases after a random 0.1–0.8 hold. jumping stays
		/// true for that time so Update keeps calling doJump.
		/// </summary>
		public void JumpRed(){
				player.GetKeyDown ();
				player1.GetKeyDown ();
						jumping = true;
						Random2();
						vp_Timer.In(randoom, delegate() {
								jumping = false;
								player.GetKeyUp ();
				player1.GetKeyUp ();
						});
		}

		public void JumpBlu(){
				player2.GetKeyDown ();
				player3.GetKeyDown ();
						jumping = true;
						Random2();
						vp_Timer.In(randoom, delegate() {
								jumping = false;
								player2.GetKeyUp ();
				player3.GetKeyUp ();
						});
		}

		/// <summary>
		/// Zeroes the scores and slows time to 0.1 while hiding both match panels and setting
		/// cameramain.ok.
		/// </summary>
		public void ToMenu(){
					PlayerPrefs.SetInt ("musicon", 0);
					Time.timeScale = .1f;
					Time.fixedDeltaTime = Time.timeScale * .02f;
					PlayerPrefs.SetInt ("RedNum", 0);
					PlayerPrefs.SetInt ("BluNum", 0);
					
					Panel.SetActive (false);
					Panel1.SetActive (false);
					cameramain.ok = true;
		}

		/// <summary>
		/// Random0 picks the AI timer delay, Random1 the jump roll and Random2 the jump hold time.
		/// </summary>
		void Random0(){
				randomv = Random.Range (0.5f, 3f);
		}
		void Random1(){
				ainum = Random.Range (0, maxRange);
		}
		public void Random2(){
				randoom = Random.Range (.1f, .8f);
		}

}
