/*
 * When the player touches this head collider, it breaks the linked skeleton through kill_skelly.
 */
using UnityEngine;

public class skeleton_hit_on_head : MonoBehaviour {
	
	public kill_skeleton kill_skelly;

	void OnCollisionEnter2D(Collision2D col){
		
		if (col.gameObject.tag == "Player") {
			
			kill_skelly.break_skeleton ();
		}
		
	}

}
