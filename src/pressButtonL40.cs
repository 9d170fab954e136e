/*
 * Opens both assigned doors the first time an object named like blocks hits this button. It
 * latches buttonHit so the doors open only once.
 */
using UnityEngine;

public class pressButtonL40 : MonoBehaviour {
	public Animator animButton;
	public Animator door_anim1;
	public Animator door_anim2;
	public openExit scriptReference;
	public GameObject blocks;
	public GameObject door1;
	public GameObject door2;


	void Awake(){
		animButton = gameObject.GetComponent<Animator> ();
		door_anim1 = door1.gameObject.GetComponent<Animator> (); 
		door_anim2 = door2.gameObject.GetComponent<Animator> (); 

	}

	void OnCollisionEnter2D(Collision2D col){
		// The match is by name, not by reference, so any object with the block's name triggers the
		// button.
		if (col.gameObject.name == blocks.gameObject.name && animButton.GetBool ("buttonHit") == false) {
			door_anim1.SetBool("opened", true);
			door_anim2.SetBool("opened", true);

			animButton.SetBool ("buttonHit", true);
		}
	}
}
