/*
 * Kills the player named "Goldbeard" when this hazard touches him, through either a collision or a
 * trigger. It acts only while his animator "health" is 5: the skeleton, crusher, spike and blade
 * tags set health to 0, "dragon breath" sets it to -1, and fireball clones deactivate themselves.
 */
using UnityEngine;

public class kill_goldbeard : MonoBehaviour {

	public Animator animPlayer;
	public skull_fireball_movement FB_move_ref;

	void Awake () {
		animPlayer = GameObject.Find ("Goldbeard").GetComponent<Animator> ();

	}

	void OnCollisionEnter2D(Collision2D col){
	
		if (col.gameObject.tag == "Player") {
			if (animPlayer.GetInteger ("health") == 5) {
				
				if (gameObject.tag == "skeleton" || gameObject.tag == "crusher" || gameObject.tag == "spike" || gameObject.tag == "blade") {
					
					animPlayer.SetInteger("health",0);
				
				} else if (gameObject.tag == "dragon breath") {
					
					animPlayer.SetInteger ("health", -1);
				
				}
				
				// Only the collision path also stops a blade's spin or the movement of the
				// crusher's parent; the trigger path does neither.
				if (gameObject.tag == "blade") {
					
					gameObject.GetComponent<SpinningBladeRotate>().enabled=false;
				
				}
				
				if (gameObject.tag == "crusher") {
					
					transform.parent.gameObject.GetComponent<crusherMovement>().enabled=false;
				}
				
				// These names are the ones Unity gives to spawned copies, so only spawned
				// fireballs disappear.
				if (gameObject.name == "dragon_fire_ball(Clone)" || gameObject.name == "skull_fireball(Clone)") {
					
					gameObject.SetActive(false);
				}
			
			}

		}
	}
	
	void OnTriggerEnter2D(Collider2D col){
		
		if (col.gameObject.tag == "Player" ){
			
			if (animPlayer.GetInteger ("health") == 5) {
				
				if (gameObject.tag == "skeleton" || gameObject.tag == "crusher" || gameObject.tag == "spike" || gameObject.tag == "blade") {
					
					Debug.Log("hit by blade");
					animPlayer.SetInteger("health",0);
						
				} else if (gameObject.tag == "dragon breath") {
					
					animPlayer.SetInteger ("health", -1);
						
				}
				if (gameObject.name == "dragon_fire_ball(Clone)" || gameObject.name == "skull_fireball(Clone)") {
					
					gameObject.SetActive(false);
				}
				
			}
			
		}
	}
}  
