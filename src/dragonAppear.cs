/*
 * Runs an endless cycle of dragon attacks. Whenever GlobalVars.dragon is false, Update claims the
 * flag, picks a door and spawns the dragon there. A coroutine then breathes fire after 1.5
 * seconds, removes the breath a second later and the dragon a second after that. Clearing the flag
 * at the end lets the next attack start on the following frame.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using System.Collections;
using System;


public class dragonAppear : MonoBehaviour {
	public GameObject BreathPrefab;
	public GameObject breath;
	public GameObject DragonPrefab;
	public GameObject dragon;
	public float xCoord;
	public float yCoord;
	public float door;
	public Animator anim;
	private float dir;
	public AudioClip ping;

	void Start(){
		// Statics outlive a scene load, and an attack cut off by one leaves the flag set.
		GlobalVars.dragon = false;
	}

	void Update(){

		if (GlobalVars.dragon == false) {
			GlobalVars.dragon = true;

			// Integer Range excludes 5, so this yields one of the doors 1 to 4.
			door = UnityEngine.Random.Range (1, 5);

			// Doors 1 and 3 are at x -8 with dir 1; doors 2 and 4 are at x -21.1, mirrored with
			// dir -1.
			if (door == 1) {
				xCoord = -8;
				yCoord = -29.3f;
				dir = 1;
			}

			if (door == 2) {
				xCoord = -21.1f;
				yCoord = -16.5f;
				dir = -1;
			}

			if (door == 3) {
				xCoord = -8;
				yCoord = -5;
				dir = 1;
			}

			if (door == 4) {
				xCoord = -21.1f;
				yCoord = 6.7f;
				dir = -1;
			}


			creatDragon ();
			StartCoroutine (attackSequence());	
		}


	}

	private IEnumerator attackSequence(){
		yield return new WaitForSeconds (1.5f);
		FireBreath ();
		yield return new WaitForSeconds (1);
		destoryBreath ();
		yield return new WaitForSeconds (1);
		destoryDragon ();
		GlobalVars.dragon = false;

	}


	public void creatDragon(){
		
		dragon = Instantiate(DragonPrefab);
		Vector3 temp = dragon.transform.localScale;
		temp.x = dir;
		dragon.transform.localScale = temp;
		dragon.transform.position = new Vector3(xCoord,yCoord,0);
	}

	public void destoryDragon(){
		Destroy(dragon);
	}

	public void FireBreath(){
		
		breath = Instantiate(BreathPrefab);
		Vector3 temp = breath.transform.localScale;
		temp.x = dir;
		breath.transform.localScale = temp;
		// The breath is offset one unit opposite to dir; for example, door 2 gives -21.1 - (-1) =
		// -20.1.
		breath.transform.position = new Vector3(xCoord-dir,yCoord,0);

		// The clip plays at this spawner's position, not at the dragon's.
		AudioSource.PlayClipAtPoint (ping, transform.position);
	}

	public void destoryBreath(){
		Destroy(breath);
	}


}
