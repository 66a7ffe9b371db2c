/*
 * Splash screen that activates Google Play Games as the Social provider, starts sign-in, plays two
 * animations, then loads the Menu scene after 2 seconds.
 */
using UnityEngine;
using GooglePlayGames;
using UnityEngine.SocialPlatforms;
public class poweredby : MonoBehaviour {
	public GameObject plane1;
	void Start () {
			
		PlayGamesPlatform.Activate();	
		Social.localUser.Authenticate((bool success) => {});
		PlayerPrefs.GetInt("music", 0);
		animation.Play("poweredby");
		plane1.animation.Play("porotot");	
		vp_Timer.In(2, delegate(){Application.LoadLevel("Menu");});
	}
}
