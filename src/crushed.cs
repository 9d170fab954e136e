/*
 * When the player, still at health 5, touches a "crusher" while GlobalVars.CrushDown is set,
 * disables crusherMovement on the crusher's parent.
 */
using UnityEngine;

public class crushed : MonoBehaviour {
	public Animator animPlayer;
	public BoxCollider2D buttonBoxC;

	void Awake(){
		animPlayer = gameObject.GetComponent<Animator> ();
	}
	
	void OnCollisionEnter2D(Collision2D col){
		if (animPlayer.GetInteger ("health") == 5 && GlobalVars.CrushDown && col.gameObject.tag == "crusher") {
			col.transform.parent.gameObject.GetComponent<crusherMovement> ().enabled = false;
		}
		
	}

}
