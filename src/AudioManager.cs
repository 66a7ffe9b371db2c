/*
 * Keeps five AudioSources on one persistent object and exposes them through static methods that
 * play effects and mute or unmute looping music. Start must run before any static call, because it
 * fills the shared audioSources array, which is null until then. Most effect methods skip playback
 * when the PlayerPrefs key sfxOff is 1.
 */
using UnityEngine;

public class AudioManager : MonoBehaviour {

	static AudioManager instance;

	static int arraySize = 5;        

	static public AudioManager Instance { get { return instance; }}

	public static AudioSource[] audioSources;

	public AudioClip[] clips;

	
	public void Start(){
		// A manager already kept from an earlier load stays the only one.
		if (instance != null && instance != this) {
			Destroy(gameObject);
			return;
		}
		instance = this;
		DontDestroyOnLoad(gameObject);
		for (int i = 0; i < arraySize; i++) {
			AudioSource source = gameObject.AddComponent<AudioSource>();
			source.playOnAwake = false;
		}
		// The static methods address sources by index: 0 jump, 1 ball, 2 woosh, 3 looping music
		// and 4 whistle, taking clips 0, 2, 1, 4 and 3 in that order.
		audioSources = GetComponents<AudioSource> ();
		audioSources [0].clip = clips [0];
		audioSources [1].clip = clips [2];
		audioSources [2].clip = clips [1];
		audioSources [3].clip = clips [4];
		audioSources [3].loop = true;
		audioSources [4].clip = clips [3];
		// Music always starts here; PlayMusic and StopMusic only set its volume to 0.5 or 0, so
		// toggling never restarts the track. GetInt gives 0 for a missing "music" key, so music is
		// audible by default.
		audioSources[3].Play();
		if (PlayerPrefs.GetInt ("music") == 0) {
			PlayMusic ();
		} else 
		{
		StopMusic();
		}
	}


	public static float getLenght(int soundId){
		return audioSources[soundId].clip.length;
	}
	public static void PlayWhistleSound()
	{
		audioSources [4].Play ();
	}

	public static void PlaySound(int soundId){
		if (PlayerPrefs.GetInt ("sfxOff") != 1) {
			// The jump, ball and woosh methods leave a random pitch on sources 0, 1 and 2, so it
			// is reset to play this sound at normal pitch.
			audioSources[soundId].pitch = 1f;
			audioSources[soundId].Play();
		}
	}
	
	public static void PlayMusic(){
		audioSources [3].volume = 0.5f;
	}
	
	public static void StopMusic(){
		audioSources [3].volume = 0f;
	}
	
	/// <summary>
	/// Plays whatever sfxOff holds, at the caller's volume and a random pitch between 0.9 and 1.1.
	/// </summary>
	public static void PlayBallSound(float vol){
		audioSources [1].volume = vol;
		audioSources[1].pitch = UnityEngine.Random.Range (0.9f, 1.1f);
		audioSources [1].Play ();
		}
	
	public static void PlayJumpSound(){
		if (PlayerPrefs.GetInt ("sfxOff") != 1) {
			audioSources [0].volume = UnityEngine.Random.Range(0.4f, 0.5f);
			audioSources [0].pitch = UnityEngine.Random.Range (1.2f, 1.4f);
			audioSources[0].Play();
		}
	}
	
	public static void PlayWooshSound(){
		if (PlayerPrefs.GetInt ("sfxOff") != 1) {
			audioSources [2].volume = UnityEngine.Random.Range(0.3f, 0.4f);
			audioSources [2].pitch = UnityEngine.Random.Range (0.9f, 1.1f);
			audioSources[2].Play();
		}
	}

	public static void PlaySoundDelayed(int soundId, float del){
		if (PlayerPrefs.GetInt ("sfxOff") != 1) {
			audioSources[soundId].PlayDelayed(del);
		}
	}
	
	
	public static void StopSound(int soundId){
		if (PlayerPrefs.GetInt ("sfxOff") != 1) {
			audioSources[soundId].Stop();
		}
	}
}
