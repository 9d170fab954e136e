/*
 * Kills the player on entering a "dragon breath" trigger while alive: "health" goes to 0 and
 * GlobalVars.GBDead is set 0.1 seconds later.
 */
using UnityEngine;
using System.Collections;

public class toast : MonoBehaviour {
	
	public Animator animPlayer;
	
	
	void Awake(){
		
		animPlayer = gameObject.GetComponent<Animator>();
		
		
	}

	void OnTriggerEnter2D(Collider2D col){
		
		if (!GlobalVars.GBDead) {
			if (col.gameObject.tag == "dragon breath") {
				
				animPlayer.SetInteger("health",0);
				StartCoroutine(markDead());
					
				
			}		
		}
		
	}
	
	IEnumerator markDead() {
		
		yield return new WaitForSeconds(0.1f);
		GlobalVars.GBDead = true;
	}
}
