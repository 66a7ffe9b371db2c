/*
 * Drives scoring from the ball's trigger hits. A goal trigger adds a point to the scorer's count,
 * which is kept in PlayerPrefs under "RedNum" or "BluNum". In one-player games it also reports
 * Google Play Games progress. It then plays a short slow-motion goal animation. Afterwards it
 * either reloads the "Game" scene or, once a side passes 4, returns to the menu through
 * RGame.ToMenu. An "Out" trigger runs the same slow motion and reload without scoring. The scores
 * stay in PlayerPrefs so they survive the reloads between points, and RGame.Start reads them back
 * to draw the digits.
 */
using UnityEngine;
using GooglePlayGames;

public class RBall : MonoBehaviour {
		public RBallCol ballcol;
		/// <summary>
		/// Set to true by RGame's restart button; Update then zeroes both scores and reloads the
		/// scene.
		/// </summary>
		public bool GameOver;
		public bool RestartGame;
		public Rigidbody r;

		public GameObject goal;
    public SpriteRenderer goall;
    public SpriteRenderer redwins;
    public SpriteRenderer bluwins;

    public GameObject  outt;

    public Sprite[] numbers;

    public SpriteRenderer redNum;
    public SpriteRenderer bluNum;

    public BoxCollider RedVorota;
    public BoxCollider BluVorota;

    public RGame lol;

		void Start () {
		 AudioManager.PlayWhistleSound ();
		}

		// Update is called once per frame
		void Update () {
				if (GameOver) {
					PlayerPrefs.SetInt ("RedNum", 0);
					PlayerPrefs.SetInt ("BluNum", 0);
            Application.LoadLevel ("Game");
				}

		}

    void OnTriggerEnter (Collider col){
        // A hit on the blue goal is a point for red.
        if (col.CompareTag ("VorotaBLU")) {
            // Switching this goal collider off keeps a second entry into the same goal from
            // scoring again before the scene reloads.
            BluVorota.enabled = false;
						PlayerPrefs.SetInt("RedNum",PlayerPrefs.GetInt("RedNum")+1);

						// A count above 4 means the fifth goal wins the match, so the goal banner
						// is swapped for the winner's banner.
						if (PlayerPrefs.GetInt("RedNum")>4) {
                goall.enabled = false;
                redwins.enabled = true;
						}
						if (PlayerPrefs.GetInt("BluNum")>4) {
                goall.enabled = false;
                bluwins.enabled = true;
						}

				// Achievements and the leaderboard count only in one-player games (2OrNo 0) where
				// blue is the AI, that is, when the human on red scored.
				if (PlayerPrefs.GetInt("2OrNo")==0&&lol.AIBlu) {
					((PlayGamesPlatform)Social.Active).IncrementAchievement ("YOUR_ACHIEVEMENT_ID_GOALS_A", 1, success => { return;});

					((PlayGamesPlatform)Social.Active).IncrementAchievement ("YOUR_ACHIEVEMENT_ID_GOALS_B", 1, success => { return;});

					// Goals is a running total kept across matches, and its new value is sent as
					// the leaderboard score.
					PlayerPrefs.SetInt ("Goals", PlayerPrefs.GetInt("Goals") + 1);

					Social.ReportScore (PlayerPrefs.GetInt ("Goals"), "YOUR_LEADERBOARD_ID_GOALS", success => {return;});
						// randome 2 is the RBallCol variant with the capsule collider and half
						// mass; spacemode is also set by RGame's aqua look.
						if (lol.spacemode&&ballcol.randome==2) {
						Social.ReportProgress("YOUR_ACHIEVEMENT_ID_SPACE", 100.0f, (bool success) => {return;});

						print("Unlocked Space Achievement!");
						}
			}
				if (PlayerPrefs.GetInt("2OrNo")==0&&lol.buhoymode) {
				Social.ReportProgress("YOUR_ACHIEVEMENT_ID_DRUNK_MODE",100.000f,(bool success) => { return;});
				print("Achievement Drunk Mode!");
				}

						// Time runs at a tenth of normal speed. fixedDeltaTime is scaled with it
						// (0.1 × 0.02 = 0.002) so physics still steps once per 0.02 s of real time
						// and the slow motion stays smooth.
						Time.timeScale = .1f;
						Time.fixedDeltaTime = Time.timeScale * .02f;

						RestartGame = true;

						goal.SetActive (true);
						goal.animation.Play("Goal");

						// After the delay, normal speed comes back. A finished match (either count
						// above 4) goes to the menu, which also zeroes the scores; otherwise the
						// scene reloads for the next kickoff.
						vp_Timer.In (0.2f, delegate (){
								Time.timeScale = 1f;
								Time.fixedDeltaTime = Time.timeScale * .02f;
								RestartGame = false;
								if(PlayerPrefs.GetInt("RedNum")>4||PlayerPrefs.GetInt("BluNum")>4){
						lol.ToMenu();
						PlayerPrefs.SetInt ("Firstone", 0);
								}
								else{
								Application.LoadLevel ("Game");
								PlayerPrefs.SetInt ("Firstone", 1);
								}
						} );
						 
            // numbers is indexed by the count, so it needs sprites for 0 through 5.
            redNum.sprite = numbers [ PlayerPrefs.GetInt("RedNum")];

        }

        // A hit on the red goal is a point for blue; the steps mirror the blue-goal branch.
        if (col.CompareTag ("VorotaRED")) {

            RedVorota.enabled = false;
						PlayerPrefs.SetInt("BluNum",PlayerPrefs.GetInt("BluNum")+1);

						if (PlayerPrefs.GetInt("RedNum")>4) {
                goall.enabled = false;
                redwins.enabled = true;
						}
						if (PlayerPrefs.GetInt("BluNum")>4) {
                goall.enabled = false;
                bluwins.enabled = true;
						}
				// Here progress counts when red is the AI, meaning the human on blue scored.
				if (PlayerPrefs.GetInt("2OrNo")==0&&lol.AIRed) {
					((PlayGamesPlatform)Social.Active).IncrementAchievement ("YOUR_ACHIEVEMENT_ID_GOALS_A", 1, success => { return;});
				((PlayGamesPlatform)Social.Active).IncrementAchievement ("YOUR_ACHIEVEMENT_ID_GOALS_B", 1, success => { return;});

				PlayerPrefs.SetInt ("Goals", PlayerPrefs.GetInt("Goals") + 1);
				Social.ReportScore (PlayerPrefs.GetInt ("Goals"), "YOUR_LEADERBOARD_ID_GOALS", success => {return;});
				if (lol.spacemode&&ballcol.randome==2) {
				Social.ReportProgress("YOUR_ACHIEVEMENT_ID_SPACE", 100.0f, (bool success) => {return;});

				print("Unlocked Space Achievement!");
				}
			}
				if (PlayerPrefs.GetInt("2OrNo")==0&&lol.AIBlu&&lol.buhoymode) {
				Social.ReportProgress("YOUR_ACHIEVEMENT_ID_DRUNK_MODE",100.000f,(bool success) => { return;});
				print("Achievement Drunk Mode!");
				}
            Time.timeScale = .1f;
            Time.fixedDeltaTime = Time.timeScale * .02f;

            RestartGame = true;

            goal.SetActive (true);
            goal.animation.Play("Goal");

            vp_Timer.In (0.2f, delegate (){
                Time.timeScale = 1f;
                Time.fixedDeltaTime = Time.timeScale * .02f;
                RestartGame = false;
							if(PlayerPrefs.GetInt("RedNum")>4||PlayerPrefs.GetInt("BluNum")>4){
							lol.ToMenu();
							PlayerPrefs.SetInt ("Firstone", 0);
							}
							else{
							Application.LoadLevel ("Game");
							PlayerPrefs.SetInt ("Firstone", 1);
							}
            } );

            bluNum.sprite = numbers [ PlayerPrefs.GetInt("BluNum")];
        }

        // The ball left the pitch: no score changes, just the slow motion, an out animation and a
        // reload for a fresh kickoff.
        if (col.CompareTag ("Out")) {

					PlayerPrefs.SetInt ("Firstone", 1);

				Time.timeScale = .1f;
				Time.fixedDeltaTime = Time.timeScale * .02f;
        
					outt.SetActive (true);
					// An out counts toward an achievement only in one-player games.
					if(PlayerPrefs.GetInt("2OrNo")==0){
					((PlayGamesPlatform)Social.Active).IncrementAchievement ("YOUR_ACHIEVEMENT_ID_OUT", 1, success => { return;});
					}
					outt.animation.Play("Goal");

				vp_Timer.In (0.2f, delegate (){
					Application.LoadLevel ("Game");
					Time.timeScale = 1f;
					Time.fixedDeltaTime = Time.timeScale * .02f;
				});
				 
				
		}
}
}
