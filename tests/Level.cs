using System;
using System.Reflection;
using UnityEngine;
using Xunit;

// The scripts share GlobalVars and the one scene, so the tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Each test starts a fresh run and builds what it needs as a level's scene would.
/// </summary>
public abstract class Level {
	protected const float Frame = 0.02f;

	protected Level () {
		Engine.Reset ();
		foreach (FieldInfo f in typeof (GlobalVars).GetFields ()) {
			object fresh = f.FieldType.IsArray ? Array.CreateInstance (f.FieldType.GetElementType (), ((Array) f.GetValue (null)).Length) : Activator.CreateInstance (f.FieldType);
			f.SetValue (null, fresh);
		}
	}

	protected static GameObject Obj (string name, string tag = "Untagged", float x = 0, float y = 0) {
		GameObject go = new GameObject (name) { tag = tag };
		go.transform.position = new Vector3 (x, y, 0);
		return go;
	}

	/// <summary>
	/// The hero as a level has him, with the ad_controller that UpdateHealth finds.
	/// </summary>
	protected static GameObject Hero () {
		Obj ("ad_controller").AddComponent<ads_display> ();
		GameObject hero = Obj ("Goldbeard", "Player");
		hero.AddComponent<Animator> ().SetInteger ("health", 5);
		hero.AddComponent<Rigidbody2D> ().gravityScale = 1.5f;
		hero.AddComponent<CircleCollider2D> ();
		hero.AddComponent<AudioSource> ();
		hero.AddComponent<Renderer> ();
		return hero;
	}

	protected static Animator Anim (GameObject go) {
		return go.GetComponent<Animator> ();
	}

	protected static int Health (GameObject hero) {
		return Anim (hero).GetInteger ("health");
	}

	protected static void Hit (GameObject to, GameObject other, string message = "OnCollisionEnter2D") {
		to.SendMessage (message, new Collision2D (other));
	}

	protected static void Enter (GameObject to, GameObject other, string message = "OnTriggerEnter2D") {
		to.SendMessage (message, other.GetComponent<Collider2D> ());
	}
}
