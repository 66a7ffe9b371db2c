/*
 * Runs the main menu. Start restores the music and side-picker sprites from PlayerPrefs and slows
 * time to 0.1, and Update polls the bTouch buttons each frame. The play buttons write the settings
 * that RGame and RBall read in the Game scene: 2OrNo, zeroed scores and Firstone. They then load
 * that scene after a short delay while the camera zooms in. The info and two-player buttons share
 * the info flag, so the info button also acts as back from either panel.
 */
using UnityEngine;
using GooglePlayGames;

public class RPlay : MonoBehaviour {

		public GameObject GameTitle;
		public Camera cameran;
		public bool playing;
		public SpriteRenderer buttonMusic;
		public SpriteRenderer buttonInfo;
		public SpriteRenderer RedOrBlu;
		public Sprite[] RedOrBluSprites;

		public Sprite backBut;
		public Sprite infoBut;

		public Sprite[] sprites;

		public GameObject panelInfo;
		public GameObject playbut;
		public GameObject twoplaybut;
		public GameObject multiplayeroj;
		public bool info;
		// Use this for initialization
		void Start () {
				bTouch.GetTouchDown ("bla");


			Social.ReportProgress("YOUR_ACHIEVEMENT_ID_FIRST_LAUNCH",100.000f,(bool success) => { return;});

				// music 0 means music is on; sprites 0 and 1 are the on and off icons.
				if (PlayerPrefs.GetInt ("music") == 0) {
						buttonMusic.sprite = sprites [0];
				} else {
						buttonMusic.sprite = sprites [1];
				}
		GameTitle.animation.Play ("Game");
				if (PlayerPrefs.GetInt ("redorblu") == 0) {
						RedOrBlu.sprite = RedOrBluSprites [0];
				}
				if (PlayerPrefs.GetInt ("redorblu") == 1) {
			RedOrBlu.sprite = RedOrBluSprites [1];
				}

		Time.timeScale = .1f;
	Time.fixedDeltaTime = Time.timeScale * .02f;
		}
	
		// Update is called once per frame
		void Update () {
				if (playing) {
						// Eases the orthographic size toward 1.1 each frame once a play button has
						// been pressed.
						cameran.orthographicSize = Mathf.Lerp (cameran.orthographicSize, 1.1f, 20f * Time.deltaTime);
				}

				if (bTouch.GetTouchDown ("play")) {
						playing = true;
						GameTitle.animation.Play ("GameTo");
						// 2OrNo 0 is a match against the AI; RGame then uses redorblu to pick the
						// AI side.
						PlayerPrefs.SetInt("2OrNo",0);
						vp_Timer.In (.1f, delegate() {
								Application.LoadLevel ("Game");
						});
						// These run at once, before the delayed load, so the new scene starts at
						// 0–0.
						PlayerPrefs.SetInt ("RedNum", 0);
						PlayerPrefs.SetInt ("BluNum", 0);
						PlayerPrefs.SetInt ("Firstone", 0);
				}

		if (bTouch.GetTouchDown ("leaders")) {
			((PlayGamesPlatform)Social.Active).ShowLeaderboardUI("YOUR_LEADERBOARD_ID_GOALS");
		}

				if (bTouch.GetTouchDown ("onscreen")) {
						playing = true;
						GameTitle.animation.Play ("GameTo");
						// 2OrNo 1 means two players on one screen, with no AI.
						PlayerPrefs.SetInt("2OrNo",1);
						vp_Timer.In (.1f, delegate() {
								Application.LoadLevel ("Game");
						});
						PlayerPrefs.SetInt ("RedNum", 0);
						PlayerPrefs.SetInt ("BluNum", 0);
						PlayerPrefs.SetInt ("Firstone", 0);
				}

				if (bTouch.GetTouchDown ("playred")) {
						// redorblu 0 plays red and 1 plays blue.
						PlayerPrefs.SetInt ("redorblu", 0);
			RedOrBlu.sprite = RedOrBluSprites [0];
				}

				if (bTouch.GetTouchDown ("playblu")) {
						PlayerPrefs.SetInt ("redorblu", 1);
			RedOrBlu.sprite = RedOrBluSprites [1];
				}

		if (bTouch.GetTouchDown ("playfortwo")) {

					// Opens the multiplayer panel only when no panel is up; setting info makes the
					// info button close it.
					if(!info){
							playbut.SetActive(false);
							twoplaybut.SetActive (false);
							multiplayeroj.SetActive (true);
							buttonInfo.sprite=backBut;
							info=true;
					}
					
			}

		// A touch-up toggles the music and flips the stored flag.
		if (bTouch.GetTouchUp ("musico")) {
			if (PlayerPrefs.GetInt ("music") == 0) {
								print ("off");
								AudioManager.StopMusic ();
								buttonMusic.sprite = sprites [1];
								PlayerPrefs.SetInt ("music", 1);
				
						} else {
								print ("on");
								AudioManager.PlayMusic ();
								buttonMusic.sprite = sprites [0];
								PlayerPrefs.SetInt ("music", 0);
						}
				}

		// With info set, this closes whichever panel is open (info or multiplayer) and restores
		// the play buttons.
		if (bTouch.GetTouchUp ("info")) {
						if(!info){
								playbut.SetActive(false);
							twoplaybut.SetActive (false);
								panelInfo.SetActive (true);
								buttonInfo.sprite=backBut;
								info=true;
						}
						else{
								playbut.SetActive(true);
							twoplaybut.SetActive (true);
								panelInfo.SetActive (false);
							multiplayeroj.SetActive (false);
								buttonInfo.sprite=infoBut;
								info=false;
						}
				}

		if (bTouch.GetTouchUp ("achievement")) {
		Social.ShowAchievementsUI();
				}
				if (bTouch.GetTouchUp ("exit")) {
						Application.Quit ();
				}


		}
}
