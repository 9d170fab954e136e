// The host's part, as the engine and a level's scene would play it: builds one small level, runs
// frames with the right button held, reports the contacts that the physics would, and prints
// what came of it.
using System;
using UnityEngine;

// The level-select screen sets the level played.
GlobalVars.LevelNo = 1;

new GameObject ("ad_controller").AddComponent<ads_display> ();
GameObject hero = new GameObject ("Goldbeard") { tag = "Player" };
hero.AddComponent<Animator> ().SetInteger ("health", 5);
hero.AddComponent<Rigidbody2D> ().gravityScale = 1.5f;
hero.AddComponent<CircleCollider2D> ();
hero.AddComponent<AudioSource> ();
movement legs = hero.AddComponent<movement> ();
legs.Speed = 3f;
hero.AddComponent<UpdateHealth> ();
collect_treasure purse = hero.AddComponent<collect_treasure> ();
hero.AddComponent<exitLevel> ();

GameObject treasure = new GameObject ("treasure") { tag = "treasure" };
treasure.transform.position = new Vector3 (2, 0, 0);
Collider2D treasureCollider = treasure.AddComponent<CircleCollider2D> ();

GameObject exit = new GameObject ("exit") { tag = "exit" };
exit.transform.position = new Vector3 (4, 0, 0);
exit.AddComponent<Animator> ();
exit.AddComponent<AudioSource> ();
exit.AddComponent<openExit> ();

Engine.Step (0.02f);
legs.pressrightbutton ();
Vector3 at = hero.transform.position;
while (Engine.loadedScene == null && Engine.time < 10f) {
	Engine.Step (0.02f);
	at = hero.transform.position;
	// Half a unit apart, the hero's collider meets the treasure's trigger and the exit's.
	if (treasure && at.x >= treasure.transform.position.x - 0.5f) {
		hero.SendMessage ("OnTriggerEnter2D", treasureCollider);
	}
	if (at.x >= exit.transform.position.x - 0.5f) {
		hero.SendMessage ("OnCollisionEnter2D", new Collision2D (exit));
	}
}

Console.WriteLine ("hero at x " + at.x.ToString ("0.00") + " after " + Engine.time.ToString ("0.00") + " s");
Console.WriteLine ("level score: " + purse.level_score);
Console.WriteLine ("level " + GlobalVars.level_just_completed + " recorded: score " + GlobalVars.levelscores[1] + ", complete " + GlobalVars.levelComplete[1]);
Console.WriteLine ("PlayerPrefs: NumLevelsOpen " + PlayerPrefs.GetInt ("NumLevelsOpen") + ", levelsDone " + PlayerPrefs.GetInt ("levelsDone") + ", levelScores[1] " + PlayerPrefsX.GetIntArray ("levelScores")[1]);
Console.WriteLine ("scene loaded: " + Engine.loadedScene);
