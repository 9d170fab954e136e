/*
 * Opens the "exit"-tagged door when a "block"-tagged object first hits this button. It latches
 * buttonHit on the button's Animator, so later hits do nothing.
 */
using UnityEngine;

public class pressButton : MonoBehaviour {
	public Animator animButton;
	public Animator door_anim;
	public GameObject blocks;
	public GameObject door;


	void Awake(){
		// Awake needs an object tagged "exit" that has an Animator.
		door = GameObject.FindGameObjectWithTag("exit");
		blocks = GameObject.Find ("block");
		animButton = gameObject.GetComponent<Animator> ();
		door_anim = door.gameObject.GetComponent<Animator> (); 

	}

	void OnCollisionEnter2D(Collision2D col){
		if ((col.gameObject.tag == "block") && animButton.GetBool ("buttonHit") == false) {
			door_anim.SetBool("opened", true);

			animButton.SetBool ("buttonHit", true);
		}
	}
}
