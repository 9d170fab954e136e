/*
 * While the player's "health" parameter is 5, hitting a "blade" turns off that blade's
 * SpinningBladeRotate script.
 */
using UnityEngine;

public class hit_by_blade : MonoBehaviour {
	
	public Animator animPlayer;
	
	
	void Awake(){
		animPlayer = gameObject.GetComponent<Animator> ();
		
		
	}

	void OnCollisionEnter2D(Collision2D col){
		if (animPlayer.GetInteger ("health") == 5) {
			
			if (col.gameObject.tag == "blade") {
				
				col.gameObject.GetComponent<SpinningBladeRotate> ().enabled=false;
			}
		}
	
		
	}

}
