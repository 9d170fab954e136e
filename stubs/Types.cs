// Stand-in for the Unity engine, written for this project (no engine code): the value types,
// physics, animation, audio, input, prefs, resources, scene and ad parts that src/ calls. No
// physics is simulated, no sound is played and no ad is shown.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public struct Vector2 {
		public float x, y;

		public Vector2 (float x, float y) {
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public float magnitude {
			get { return (float) Math.Sqrt (x * x + y * y + z * z); }
		}

		public static Vector3 operator + (Vector3 a, Vector3 b) {
			return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator - (Vector3 a, Vector3 b) {
			return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator * (Vector3 a, float d) {
			return new Vector3 (a.x * d, a.y * d, a.z * d);
		}

		public static Vector3 operator * (float d, Vector3 a) {
			return a * d;
		}

		public static bool operator == (Vector3 a, Vector3 b) {
			return a.x == b.x && a.y == b.y && a.z == b.z;
		}

		public static bool operator != (Vector3 a, Vector3 b) {
			return !(a == b);
		}

		public override bool Equals (object other) {
			return other is Vector3 v && v == this;
		}

		public override int GetHashCode () {
			return (x, y, z).GetHashCode ();
		}

		/// <summary>
		/// Steps at most maxDistanceDelta toward target, landing exactly on it when that is closer.
		/// </summary>
		public static Vector3 MoveTowards (Vector3 current, Vector3 target, float maxDistanceDelta) {
			Vector3 way = target - current;
			float distance = way.magnitude;
			return distance <= maxDistanceDelta ? target : current + way * (maxDistanceDelta / distance);
		}

		public static implicit operator Vector3 (Vector2 v) {
			return new Vector3 (v.x, v.y, 0);
		}

		public static implicit operator Vector2 (Vector3 v) {
			return new Vector2 (v.x, v.y);
		}
	}

	public struct Color {
		public float r, g, b, a;

		public static Color black {
			get { return new Color { a = 1 }; }
		}
	}

	public static class Time {
		// The length of the frame being run.
		public static float deltaTime;
	}

	public static class Random {
		static System.Random generator = new System.Random ();

		public static int Range (int minInclusive, int maxExclusive) {
			return generator.Next (minInclusive, maxExclusive);
		}
	}

	public static class Debug {
		public static void Log (object message) {
			Console.WriteLine (message);
		}
	}

	public enum KeyCode {
		Escape = 27
	}

	public static class Input {
		static HashSet<KeyCode> pressed = new HashSet<KeyCode> ();
		static HashSet<KeyCode> down = new HashSet<KeyCode> ();

		/// <summary>
		/// Host API: the key reads as down in the next frame only.
		/// </summary>
		public static void Press (KeyCode key) {
			pressed.Add (key);
		}

		internal static void NextFrame () {
			down = pressed;
			pressed = new HashSet<KeyCode> ();
		}

		public static bool GetKeyDown (KeyCode key) {
			return down.Contains (key);
		}
	}

	public struct LayerMask {
		public int value;

		public static implicit operator int (LayerMask mask) {
			return mask.value;
		}

		public static implicit operator LayerMask (int value) {
			return new LayerMask { value = value };
		}
	}

	public class WaitForSeconds {
		internal float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}

	public class Rigidbody2D : Component {
		public float gravityScale = 1;
		public Vector2 velocity;
	}

	public class Collider2D : Behaviour {
		internal virtual bool Meets (Vector2 point, float radius) {
			return false;
		}
	}

	public class CircleCollider2D : Collider2D {
		public float radius = 0.5f;

		internal override bool Meets (Vector2 point, float r) {
			Vector3 way = transform.position - (Vector3) point;
			way.z = 0;
			return way.magnitude <= radius + r;
		}
	}

	public class BoxCollider2D : Collider2D {
		public Vector2 size = new Vector2 (1, 1);

		internal override bool Meets (Vector2 point, float r) {
			Vector3 centre = transform.position;
			float dx = Math.Max (Math.Abs (point.x - centre.x) - size.x / 2, 0);
			float dy = Math.Max (Math.Abs (point.y - centre.y) - size.y / 2, 0);
			return dx * dx + dy * dy <= r * r;
		}
	}

	/// <summary>
	/// What the host hands to OnCollisionEnter2D and OnCollisionExit2D: the other object.
	/// </summary>
	public class Collision2D {
		public GameObject gameObject;

		public Collision2D (GameObject other) {
			gameObject = other;
		}

		public Transform transform {
			get { return gameObject.transform; }
		}
	}

	public static class Physics2D {
		public static Collider2D OverlapCircle (Vector2 point, float radius, int layerMask) {
			return Engine.scene.Where (g => g.activeInHierarchy && (layerMask & 1 << g.layer) != 0)
				.SelectMany (g => g.components.OfType<Collider2D> ())
				.FirstOrDefault (c => c.enabled && c.Meets (point, radius));
		}
	}

	public class Renderer : Behaviour {
	}

	/// <summary>
	/// Parameters start unset; the host sets what the controller would and maps states to bools.
	/// </summary>
	public class Animator : Behaviour {
		Dictionary<string, object> parameters = new Dictionary<string, object> ();
		Dictionary<string, string> states = new Dictionary<string, string> ();

		T Get<T> (string name) {
			return parameters.TryGetValue (name, out object value) ? (T) value : default (T);
		}

		public float GetFloat (string name) {
			return Get<float> (name);
		}

		public void SetFloat (string name, float value) {
			parameters[name] = value;
		}

		public bool GetBool (string name) {
			return Get<bool> (name);
		}

		public void SetBool (string name, bool value) {
			parameters[name] = value;
		}

		public int GetInteger (string name) {
			return Get<int> (name);
		}

		public void SetInteger (string name, int value) {
			parameters[name] = value;
		}

		/// <summary>
		/// Host API: the controller is in state while the bool parameter is set.
		/// </summary>
		public void AddState (string state, string boolParameter) {
			states[state] = boolParameter;
		}

		public AnimatorStateInfo GetCurrentAnimatorStateInfo (int layerIndex) {
			return new AnimatorStateInfo (this);
		}

		internal bool InState (string state) {
			return states.TryGetValue (state, out string parameter) && GetBool (parameter);
		}

		internal override Object Clone () {
			Animator copy = (Animator) base.Clone ();
			copy.parameters = new Dictionary<string, object> (parameters);
			copy.states = new Dictionary<string, string> (states);
			return copy;
		}
	}

	public struct AnimatorStateInfo {
		Animator animator;

		internal AnimatorStateInfo (Animator animator) {
			this.animator = animator;
		}

		public bool IsName (string name) {
			return animator.InState (name);
		}
	}

	public class AudioClip : Object {
	}

	public class AudioSource : Behaviour {
		public void Play () {
		}

		public void PlayOneShot (AudioClip clip, float volumeScale) {
		}

		public static void PlayClipAtPoint (AudioClip clip, Vector3 position) {
		}
	}

	/// <summary>
	/// Kept in memory for the run.
	/// </summary>
	public static class PlayerPrefs {
		internal static Dictionary<string, object> values = new Dictionary<string, object> ();

		public static int GetInt (string key) {
			return values.TryGetValue (key, out object value) ? (int) value : 0;
		}

		public static void SetInt (string key, int value) {
			values[key] = value;
		}

		public static string GetString (string key) {
			return values.TryGetValue (key, out object value) ? (string) value : "";
		}

		public static void SetString (string key, string value) {
			values[key] = value;
		}
	}

	/// <summary>
	/// Stands for Assets/Resources: the host registers each prefab under its path.
	/// </summary>
	public static class Resources {
		internal static Dictionary<string, Object> assets = new Dictionary<string, Object> ();

		public static void Register (string path, Object asset) {
			assets[path] = asset;
		}

		public static Object Load (string path) {
			return assets.TryGetValue (path, out Object asset) ? asset : null;
		}
	}
}

namespace UnityEngine.SceneManagement {

	/// <summary>
	/// No scene files: loading ends the current scene and records the name in Engine.loadedScene.
	/// </summary>
	public static class SceneManager {
		public static void LoadScene (string sceneName) {
			Engine.Unload ();
			Engine.loadedScene = sceneName;
		}
	}
}

namespace UnityEngine.Advertisements {

	/// <summary>
	/// The ad service is not rebuilt: Show shows nothing and counts the ads in shown.
	/// </summary>
	public static class Advertisement {
		public static int shown;

		public static void Show () {
			shown++;
		}
	}
}

namespace UnityEngine.UI {

	public class Text : Behaviour {
	}
}
