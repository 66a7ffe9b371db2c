/*
 * Draws a full-screen tinted texture whose alpha fades up or down, keeping all state static so any
 * fader component draws the same fade. A caller first creates a fader object with instance or
 * instanceStartFadeOut, then steers it with FadeIn, which moves alpha toward 1 and covers the
 * screen, or FadeOut, which moves it toward 0. OnGUI advances alpha and, when it reaches either
 * end, sends an optional message to a target once.
 */
using UnityEngine;

public class EasyFader : MonoBehaviour {

	static Color fadeColor = Color.red;
	
	static float fadeSpeed = 0.3f;
	
	static int drawDepth = -500;

	/// <summary>
	/// Public, so other code can read or set the opacity directly.
	/// </summary>
	public static float alpha = 0.5f;

	/// <summary>
	/// 1 raises alpha, -1 lowers it.
	/// </summary>
	static int fadeDir = -1;

	static Texture2D fadeOutTexture;

	static Texture2D whiteTexture;

	static string Message;

	static GameObject Target;

	static int fadeFrame = -1;

	public static void instance ()
	{

		GameObject gameObj  = new GameObject();
		gameObj.name = "EasyFader";
		gameObj.AddComponent<EasyFader>();
	}

	public static void instanceStartFadeOut (Color color,float speed, Texture2D texture)
	{
		// The screen starts fully covered and clears from there.
		fadeDir = -1;
		alpha = 1;
		fadeSpeed = speed;
		fadeColor = color;
		fadeOutTexture = texture;
		
		GameObject gameObj  = new GameObject();
		gameObj.name = "IxvovexFadeInOut";
		gameObj.AddComponent<EasyFader>();
		
	}

	public static void instanceStartFadeOut (Color color,float speed)
	{
		fadeDir = -1;
		alpha = 1;
		fadeSpeed = speed;
		fadeColor = color;
		fadeOutTexture = CreateTexture ();
		
		GameObject gameObj  = new GameObject();
		gameObj.name = "IxvovexFadeInOut";
		gameObj.AddComponent<EasyFader>();
		
	}
	
	void OnGUI()
	{

			
		
		// Alpha moves by fadeSpeed per second in the direction of fadeDir. At speed 0.3 a full
		// fade takes about 3.3 s. OnGUI runs for several events a frame and on every fader, so
		// alpha moves on the first call of each frame only.
		if (fadeFrame != Time.frameCount)
		alpha += fadeDir * fadeSpeed * Time.deltaTime;
		fadeFrame = Time.frameCount;
		alpha = Mathf.Clamp01 (alpha);

		
		// In Unity's immediate GUI a lower depth draws in front, so -500 places the fade above GUI
		// drawn at higher depths.
		GUI.depth = drawDepth;
		
		// Only alpha changes here; the RGB comes from the last fade call.
		fadeColor = new Color (fadeColor.r, fadeColor.g, fadeColor.b, alpha);
		
		GUI.color = fadeColor;
		
		if (fadeOutTexture != null) {
			
			GUI.DrawTexture (new Rect (0, 0, Screen.width, Screen.height), fadeOutTexture);
		}
		
		// The exact comparison holds because Clamp01 returns exactly 0 or 1 at the ends.
		if ((alpha == 1f) || (alpha == 0f)) {
			
			if ((Message != null) && (Target != null)) {
				
				Target.SendMessage (Message, SendMessageOptions.DontRequireReceiver);
				
				// Cleared so the message goes out once per fade.
				Message = null;
				
				Target = null;
				
			}
		}
	}

	public static void FadeIn (Color color,float speed, Texture2D texture,string message, GameObject target)
	{
		fadeDir = 1;
		// Nudging alpha off its endpoint keeps the end check from firing before the fade has
		// moved: from 0 it becomes 0.01.
		alpha += 0.01f;
		fadeSpeed = speed;
		fadeColor = color;
		fadeOutTexture = texture;
		Target = target;
		Message = message;
	}
	

	/// <summary>
	/// Leaves any earlier Message and Target in place, so a pending message still goes out when
	/// this fade ends.
	/// </summary>
	public static void FadeIn (Color color,float speed, Texture2D texture)
	{
		fadeDir = 1;
		alpha += 0.01f;
		fadeSpeed = speed;
		fadeColor = color;
		fadeOutTexture = texture;
	}
	
	public static void FadeIn (Color color,float speed, string message, GameObject target)
	{
		alpha += 0.01f;
		fadeDir = 1;
		fadeSpeed = speed;
		fadeColor = color;
		fadeOutTexture = CreateTexture ();
		Target = target;
		Message = message;
	}

	public static void FadeIn (Color color,float speed)
	{
		Texture2D texture = CreateTexture ();
		FadeIn (color,speed,texture);
	}
	
	public static void FadeOut (Color color,float speed, Texture2D texture)
	{
		fadeDir = -1;
		// The same nudge in the other direction: from 1 alpha becomes 0.99.
		alpha -= 0.01f;
		fadeSpeed = speed;
		fadeColor = color;
		fadeOutTexture = texture;
	}

	public static void FadeOut (Color color,float speed, string message, GameObject target)
	{
		fadeDir = -1;
		alpha -= 0.01f;
		fadeSpeed = speed;
		fadeColor = color;
		fadeOutTexture = CreateTexture ();
		Target = target;
		Message = message;
	}

	public static void FadeOut (Color color,float speed, Texture2D texture,string message, GameObject target)
	{
		fadeDir = -1;
		alpha -= 0.01f;
		fadeSpeed = speed;
		fadeColor = color;
		fadeOutTexture = texture;
		Target = target;
		Message = message;
	}
	
	public static void FadeOut (Color color,float speed)
	{
		Texture2D texture = CreateTexture ();
		FadeOut (color,speed, texture);
	}
	
	/// <summary>
	/// White texture that GUI.color tints to fadeColor at the current alpha, made once and shared.
	/// </summary>
	static Texture2D CreateTexture ()
	{
		if (whiteTexture != null) {
			return whiteTexture;
		}
		Texture2D texture = new Texture2D (1, 1);
		texture.SetPixel (0, 0, Color.white);
		texture.SetPixel (1, 0, Color.white);
		texture.SetPixel (0, 1, Color.white);
		texture.SetPixel (1, 1, Color.white);
		texture.Apply ();
		whiteTexture = texture;
		return texture;
	}

}
