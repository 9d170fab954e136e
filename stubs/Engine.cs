// Stand-in for the Unity engine, written for this project (no engine code): the object model,
// the scene and the frame loop that the scripts in src/ run on. Engine is this stand-in's own
// host API, not a Unity one: the host builds objects, calls Step or Run, and reports contacts
// with GameObject.SendMessage as Unity's physics would.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine {

	public static class Engine {
		internal static List<GameObject> scene = new List<GameObject> ();
		internal static List<Component> waking = new List<Component> ();
		static List<MonoBehaviour> starting = new List<MonoBehaviour> ();
		static List<Object> doomed = new List<Object> ();
		static List<Routine> routines = new List<Routine> ();
		static int frame;
		public static float time;
		// The name of the last scene that SceneManager.LoadScene loaded.
		public static string loadedScene;

		class Routine {
			public MonoBehaviour owner;
			public IEnumerator body;
			public float resumeAt;
			public int lastFrame;
		}

		/// <summary>
		/// An object outside the scene, as a prefab asset is: Instantiate puts copies of it in.
		/// </summary>
		public static GameObject Prefab (string name) {
			return new GameObject (name, false);
		}

		public static void Run (float seconds, float frameLength = 0.02f) {
			for (int i = (int) Math.Round (seconds / frameLength); i > 0; i--) {
				Step (frameLength);
			}
		}

		/// <summary>
		/// One frame: wake new components, FixedUpdate, Update, coroutines, then the Destroy calls.
		/// </summary>
		public static void Step (float frameLength) {
			frame++;
			time += frameLength;
			Time.deltaTime = frameLength;
			Input.NextFrame ();
			foreach (Component c in waking.ToArray ()) {
				if (c.gameObject.activeInHierarchy) {
					waking.Remove (c);
					if (c is MonoBehaviour b) {
						starting.Add (b);
						Call (b, "Awake");
					}
				}
			}
			foreach (MonoBehaviour b in starting.ToArray ()) {
				if (b && b.enabled && b.gameObject.activeInHierarchy) {
					starting.Remove (b);
					Call (b, "Start");
				}
			}
			Each ("FixedUpdate");
			Each ("Update");
			foreach (Routine r in routines.ToArray ()) {
				if (!r.owner || !r.owner.gameObject.activeInHierarchy) {
					routines.Remove (r);
				} else if (r.lastFrame < frame && time >= r.resumeAt) {
					Advance (r);
				}
			}
			foreach (Object o in doomed.ToArray ()) {
				Remove (o);
			}
			doomed.Clear ();
		}

		static void Each (string method) {
			foreach (GameObject go in scene.ToArray ()) {
				foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour> ().ToArray ()) {
					if (b && b.enabled && go.activeInHierarchy && !waking.Contains (b) && !starting.Contains (b)) {
						Call (b, method);
					}
				}
			}
		}

		internal static void Call (MonoBehaviour b, string method, object arg = null) {
			MethodInfo m = b.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null) {
				return;
			}
			try {
				m.Invoke (b, m.GetParameters ().Length == 0 ? null : new [] { arg });
			} catch (TargetInvocationException e) {
				ExceptionDispatchInfo.Capture (e.InnerException).Throw ();
			}
		}

		internal static void StartRoutine (MonoBehaviour owner, IEnumerator body) {
			Routine r = new Routine { owner = owner, body = body };
			routines.Add (r);
			Advance (r);
		}

		static void Advance (Routine r) {
			r.lastFrame = frame;
			if (!r.body.MoveNext ()) {
				routines.Remove (r);
			} else if (r.body.Current is WaitForSeconds w) {
				r.resumeAt = time + w.seconds;
			}
		}

		internal static void Doom (Object o) {
			doomed.Add (o);
		}

		static void Remove (Object o) {
			if (o is GameObject go) {
				foreach (GameObject child in scene.Where (g => g.transform.parent == go.transform).ToArray ()) {
					Remove (child);
				}
				scene.Remove (go);
				go.components.ForEach (c => c.destroyed = true);
			} else if (o is Component c) {
				c.gameObject.components.Remove (c);
			}
			o.destroyed = true;
		}

		/// <summary>
		/// Ends the scene: its objects and their coroutines.
		/// </summary>
		internal static void Unload () {
			foreach (GameObject go in scene.ToArray ()) {
				Remove (go);
			}
			waking.Clear ();
			starting.Clear ();
			routines.Clear ();
			doomed.Clear ();
		}

		/// <summary>
		/// A fresh start, as a new run of the game: empty scene, time 0, no prefs, assets or ads.
		/// </summary>
		public static void Reset () {
			Unload ();
			time = 0;
			loadedScene = null;
			PlayerPrefs.values.Clear ();
			Resources.assets.Clear ();
			Advertisements.Advertisement.shown = 0;
		}
	}

	public class Object {
		public string name;
		internal bool destroyed;

		public static T Instantiate<T> (T original) where T : Object {
			return (T) original.Clone ();
		}

		public static Object Instantiate (Object original) {
			return original.Clone ();
		}

		public static void Destroy (Object obj) {
			Engine.Doom (obj);
		}

		internal virtual Object Clone () {
			return (Object) MemberwiseClone ();
		}

		public static implicit operator bool (Object o) {
			return (object) o != null && !o.destroyed;
		}
	}

	public class Component : Object {
		public GameObject gameObject;

		public Transform transform {
			get { return gameObject.transform; }
		}

		public T GetComponent<T> () {
			return gameObject.GetComponent<T> ();
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		public void StartCoroutine (IEnumerator routine) {
			Engine.StartRoutine (this, routine);
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public int layer;
		public Transform transform;
		internal List<Component> components = new List<Component> ();
		bool inScene;
		bool active = true;

		public GameObject (string name) : this (name, true) {
		}

		internal GameObject (string name, bool inScene) {
			this.name = name;
			this.inScene = inScene;
			transform = new Transform { gameObject = this };
			if (inScene) {
				Engine.scene.Add (this);
			}
		}

		public GameObject gameObject {
			get { return this; }
		}

		public bool activeSelf {
			get { return active; }
		}

		internal bool activeInHierarchy {
			get { return inScene && active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value) {
			active = value;
		}

		public T GetComponent<T> () {
			return components.OfType<T> ().FirstOrDefault ();
		}

		public T AddComponent<T> () where T : Component, new () {
			T c = new T ();
			Attach (c);
			return c;
		}

		void Attach (Component c) {
			c.gameObject = this;
			components.Add (c);
			Engine.waking.Add (c);
		}

		/// <summary>
		/// Calls the method on every MonoBehaviour of this object that has it, with value if it takes one.
		/// </summary>
		public void SendMessage (string methodName, object value) {
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour> ().ToArray ()) {
				Engine.Call (b, methodName, value);
			}
		}

		public static GameObject Find (string name) {
			return Engine.scene.FirstOrDefault (g => g.name == name && g.activeInHierarchy);
		}

		public static GameObject FindGameObjectWithTag (string tag) {
			return Engine.scene.FirstOrDefault (g => g.tag == tag && g.activeInHierarchy);
		}

		internal override Object Clone () {
			GameObject copy = new GameObject (name + "(Clone)") { tag = tag, layer = layer, active = active };
			copy.transform.position = transform.position;
			copy.transform.localScale = transform.localScale;
			foreach (Component c in components) {
				copy.Attach ((Component) c.Clone ());
			}
			return copy;
		}
	}

	/// <summary>
	/// Position, scale and a rotation about z alone; a child keeps its offset from its parent.
	/// </summary>
	public class Transform : Component {
		Transform parentTransform;
		Vector3 offset;
		public Vector3 localScale = new Vector3 (1, 1, 1);
		public Vector3 eulerAngles;

		public Vector3 position {
			get { return parentTransform == null ? offset : parentTransform.position + offset; }
			set { offset = parentTransform == null ? value : value - parentTransform.position; }
		}

		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 keep = position;
				parentTransform = value;
				position = keep;
			}
		}

		public Vector3 right {
			get { return new Vector3 (Cos (), Sin (), 0); }
		}

		public Vector3 up {
			get { return new Vector3 (-Sin (), Cos (), 0); }
		}

		float Cos () {
			return (float) Math.Cos (eulerAngles.z * Math.PI / 180);
		}

		float Sin () {
			return (float) Math.Sin (eulerAngles.z * Math.PI / 180);
		}

		public void Rotate (float xAngle, float yAngle, float zAngle) {
			eulerAngles = eulerAngles + new Vector3 (xAngle, yAngle, zAngle);
		}
	}
}
