/*
 * On touching a "spike" while alive, sets the player's "health" to 0, stops a PlatformHorMove on
 * that spike if it has one, and sets GlobalVars.GBDead after a zero-second coroutine wait.
 */
using UnityEngine;
using System.Collections;

public class stepOnSpikes : MonoBehaviour {
	
	public Animator animPlayer;
	
	
	void Awake(){
		
		animPlayer = gameObject.GetComponent<Animator>();
		
		
	}

	void OnCollisionEnter2D(Collision2D col){
		
		if (!GlobalVars.GBDead) {
			if (col.gameObject.tag == "spike") {
						
				animPlayer.SetInteger("health",0);
		
				PlatformHorMove p = col.gameObject.GetComponent<PlatformHorMove>();
				if(p != null){
					p.enabled = false;
				}
						
					StartCoroutine(markDead());
				}		
			}
		}
				
		IEnumerator markDead() {
				
		yield return new WaitForSeconds(0f);
		GlobalVars.GBDead = true;
	}
}
