/*
 * Watches the player's Animator "health" value. The first time it differs from 5, it plays the
 * death clip, zeroes the running score and, after 0.9 seconds, fades into a reload of the current
 * level. Once the shared lives counter passes 3, the reload also shows an ad and resets both ad
 * counters.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class UpdateHealth : MonoBehaviour {
	public Animator animPlayer;
	public GameObject Goldbeard1;
	public AudioClip DieBitch;
	public ads_display ad_refer;
	private movement refer;
	private bool ran_once;

	public AudioClip fireDeathSound;
	private AudioSource src;

	void Awake(){
		src = GetComponent<AudioSource>();
		animPlayer = gameObject.GetComponent<Animator> ();
		ad_refer = GameObject.Find ("ad_controller").GetComponent<ads_display> ();
	}


	void Update(){
		if (animPlayer.GetInteger ("health") != 5) {
			// first death case
			if (!ran_once) {
				ran_once = true;
				src.PlayOneShot (DieBitch, 1);
				GlobalVars.runningScore = 0;
				StartCoroutine (reload_level ());

			}
		}
	}

	private IEnumerator reload_level(){
		yield return new WaitForSeconds (0.9f);

		Goldbeard1 = GameObject.Find ("Goldbeard");
		GlobalVars.lives_ad_counter++;
		int this_level_no = GlobalVars.LevelNo;
		// The current level is reloaded by number; for example, LevelNo 7 gives "Level 7".
		string next_level = "Level " + this_level_no;
		if (GlobalVars.lives_ad_counter > 3) {
			GlobalVars.lives_ad_counter = 0;
			GlobalVars.levels_ad_counter = 0;  // so it shows on next level won't need to check twice
			ad_refer.ShowAd ();
			AutoFade.LoadLevel (next_level, 0.4f, 0.4f, Color.black);

		} else {
			AutoFade.LoadLevel (next_level, 0.3f, 0.3f, Color.black);
			Debug.Log ("ads not shown");

		}

	}
}
