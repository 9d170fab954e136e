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

	/// <summary>
	/// A walking skeleton with its head, standing and prone bodies, and the Canvas that bounces the hero.
	/// </summary>
	protected static kill_skeleton Skeleton () {
		Obj ("Canvas").AddComponent<goldbeards_jump> ();
		GameObject skeleton = Obj ("skeleton", "skeleton");
		skeleton.AddComponent<Animator> ();
		skeleton.AddComponent<AudioSource> ();
		SkeletonWalk walk = skeleton.AddComponent<SkeletonWalk> ();
		walk.leftX = -5;
		walk.rightX = 5;
		kill_skeleton kill = skeleton.AddComponent<kill_skeleton> ();
		kill.time_dead = 1f;
		kill.skeletons_body = Obj ("body");
		kill.skeletons_body_prone = Obj ("body prone");
		kill.skeletons_body_prone.SetActive (false);
		kill.skeleton_head = Obj ("skull", "skeleton");
		kill.skeleton_head.AddComponent<skeleton_hit_on_head> ().kill_skelly = kill;
		return kill;
	}

	protected static dragonAppear Lair () {
		dragonAppear lair = Obj ("dragon controller").AddComponent<dragonAppear> ();
		lair.DragonPrefab = Engine.Prefab ("dragon");
		lair.BreathPrefab = Engine.Prefab ("breath");
		return lair;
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
