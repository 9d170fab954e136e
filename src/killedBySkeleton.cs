/*
 * Sets the player's "health" to 0 on touching a "skeleton" and sets GlobalVars.GBDead after a
 * zero-second coroutine wait.
 */
using UnityEngine;
using System.Collections;

public class killedBySkeleton : MonoBehaviour {
	
	public Animator animPlayer;
	public BoxCollider2D buttonBoxC;
	
	void Awake(){
		
		animPlayer = gameObject.GetComponent<Animator>();
		
		
	}

	void OnCollisionEnter2D(Collision2D col){
		
		
		if (col.gameObject.tag == "skeleton") {
			
			animPlayer.SetInteger("health",0);
			// Once GBDead is set, movement stops responding.
			StartCoroutine(markDead());
		
			
			
		}
		
	}

	IEnumerator markDead() {
		
		yield return new WaitForSeconds(0f);
		GlobalVars.GBDead = true;
	}
}
