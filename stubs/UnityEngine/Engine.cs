// Stand-in for the Unity 4 engine (UnityEngine), which is not rebuilt here: time, prefs, input, the
// application, and components that keep their values. Nothing is drawn or played, and no physics is
// solved: contacts come from the host, and a ray meets a sphere around each collider's object.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1, fixedDeltaTime = 0.02f, deltaTime, time;
		public static int frameCount;
	}

	/// <summary>
	/// Kept in memory for the run.
	/// </summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt(string key, int defaultValue = 0) { return ints.TryGetValue(key, out int v) ? v : defaultValue; }
		public static void SetInt(string key, int value) { ints[key] = value; }
		public static void DeleteAll() { ints.Clear(); }
	}

	public enum SystemLanguage { English, Russian, Spanish }

	public static class Application
	{
		public static string loadedLevelName;

		public static SystemLanguage systemLanguage
		{
			get
			{
				string language = CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;
				return language == "ru" ? SystemLanguage.Russian : language == "es" ? SystemLanguage.Spanish : SystemLanguage.English;
			}
		}

		/// <summary>
		/// The scene is built at the end of the frame.
		/// </summary>
		public static void LoadLevel(string name) { Host.pendingLevel = name; }

		public static void Quit()
		{
			Debug.Log("Application.Quit");
			Host.quit = true;
		}
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public int fingerId;
		public TouchPhase phase;
	}

	/// <summary>
	/// The host sets the frame's touches and mouse button 0; the first touch also counts as the mouse.
	/// </summary>
	public static class Input
	{
		public static Touch[] touches = new Touch[0];
		public static bool mousePressed;
		static bool held, wasHeld;

		internal static void NextFrame()
		{
			wasHeld = held;
			held = mousePressed || touches.Length > 0 && touches[0].phase != TouchPhase.Ended && touches[0].phase != TouchPhase.Canceled;
		}

		public static int touchCount { get { return touches.Length; } }
		public static Touch GetTouch(int index) { return touches[index]; }
		public static bool GetMouseButton(int button) { return button == 0 && held; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && held && !wasHeld; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && !held && wasHeld; }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class Screen
	{
		public static int width = 800, height = 480;
	}

	public static class GUI
	{
		public static int depth;
		public static Color color = Color.white;
		public static void DrawTexture(Rect position, Texture image) { }
	}

	public class Texture : Object { }

	public class Texture2D : Texture
	{
		readonly int width, height;
		readonly Color[] pixels;

		public Texture2D(int width, int height) { this.width = width; this.height = height; pixels = new Color[width * height]; }

		public void SetPixel(int x, int y, Color color) { pixels[y % height * width + x % width] = color; }
		public void Apply() { }
	}

	public class Sprite : Object { }
	public class Material : Object { public Color color = Color.white; }
	public class PhysicMaterial : Object { }
	public class AudioClip : Object { public float length; }

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class Camera : Component { public float orthographicSize = 5; }
	public class ParticleSystem : Component { public Color startColor = Color.white; }

	public class Animation : Component
	{
		string playing;

		public bool Play(string animation) { playing = animation; return true; }
		public bool IsPlaying(string name) { return playing == name; }
	}

	public class AudioSource : Component
	{
		public AudioClip clip;
		public float volume = 1, pitch = 1;
		public bool loop, playOnAwake = true, isPlaying;

		public void Play() { isPlaying = true; }
		public void PlayDelayed(float delay) { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class Rigidbody : Component
	{
		public float mass = 1;
		public Vector3 centerOfMass, velocity;

		/// <summary>
		/// A force over one physics step, turned by the body's rotation.
		/// </summary>
		public void AddRelativeForce(Vector3 force) { velocity = velocity + transform.rotation * force * (Time.fixedDeltaTime / mass); }
		public void AddRelativeForce(float x, float y, float z) { AddRelativeForce(new Vector3(x, y, z)); }
	}

	public class Collider : Component { }
	public class BoxCollider : Collider { }
	public class SphereCollider : Collider { public float radius = 0.5f; }
	public class CapsuleCollider : Collider { public float radius = 0.5f; }
	public class Collision { public Collider collider; }

	public struct JointLimits { public float max; }
	public struct JointMotor { public float targetVelocity; }
	public class HingeJoint : Component
	{
		public JointLimits limits;
		public JointMotor motor;
	}

	public struct Ray
	{
		public Vector3 origin, direction;

		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
	}

	public struct RaycastHit
	{
		public Collider collider;
		public float distance;
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);
		static readonly HashSet<(int, int)> ignored = new HashSet<(int, int)>();

		public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore = true)
		{
			if (ignore) ignored.Add((Math.Min(layer1, layer2), Math.Max(layer1, layer2)));
			else ignored.Remove((Math.Min(layer1, layer2), Math.Max(layer1, layer2)));
		}

		public static bool GetIgnoreLayerCollision(int layer1, int layer2) { return ignored.Contains((Math.Min(layer1, layer2), Math.Max(layer1, layer2))); }

		/// <summary>
		/// The nearest active sphere or capsule collider, each a sphere of its radius round its object;
		/// one that holds the ray's origin is not met.
		/// </summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance)
		{
			hitInfo = new RaycastHit { distance = distance };
			foreach (GameObject o in Host.objects.Where(o => o.activeInHierarchy))
				foreach (Collider c in o.GetComponents<Collider>().Where(c => c.enabled))
				{
					float r = c is SphereCollider s ? s.radius : c is CapsuleCollider k ? k.radius : 0;
					Vector3 to = o.transform.position - ray.origin;
					float along = Vector3.Dot(to, ray.direction), miss = to.sqrMagnitude - along * along;
					if (r <= 0 || to.sqrMagnitude <= r * r || along < 0 || miss > r * r) continue;
					float d = along - Mathf.Sqrt(r * r - miss);
					if (d <= hitInfo.distance) hitInfo = new RaycastHit { collider = c, distance = d };
				}
			return hitInfo.collider != null;
		}
	}

	public static class Social
	{
		public static ISocialPlatform Active;
		public static ILocalUser localUser { get { return Active.localUser; } }
		public static void ReportProgress(string achievementID, double progress, Action<bool> callback) { Active.ReportProgress(achievementID, progress, callback); }
		public static void ReportScore(long score, string board, Action<bool> callback) { Active.ReportScore(score, board, callback); }
		public static void ShowAchievementsUI() { Active.ShowAchievementsUI(); }
	}
}

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
		void Authenticate(Action<bool> callback);
	}

	public interface ISocialPlatform
	{
		ILocalUser localUser { get; }
		void ReportProgress(string achievementID, double progress, Action<bool> callback);
		void ReportScore(long score, string board, Action<bool> callback);
		void ShowAchievementsUI();
	}
}
