/*
 * Carries the player from an open entry door to its matching exit door. A collision with an open
 * "Door L40" hides Goldbeard, turns off its gravity and both colliders, and sets a target below
 * the exit. Update then glides this object toward the target at 10 units per second. On arrival it
 * restores the renderer and colliders and sets gravity scale 1.5.
 */
using UnityEngine;

public class TransportGB : MonoBehaviour {

	public GameObject doorOut;
	public GameObject GB;
	public GameObject GB_head;
	public GameObject blocks;
	public Animator anim;
	private float doorx;
	private float doory;



	private bool transporting;

	private Vector3 target;

	public Animator door_anim;

	void Update () {
		if (transporting)
		{
			transform.position = Vector3.MoveTowards(transform.position, target, 10 * Time.deltaTime);
			// MoveTowards never overshoots, so the last step lands exactly on target and this
			// equality becomes true.
			if (transform.position == target)
			{
				// finished transporting - turns on collider and renderers
				transporting = false;
				GB.GetComponent<Renderer>().enabled = true;

				GB.GetComponent<CircleCollider2D> ().enabled = true;
				GB_head.GetComponent<CircleCollider2D> ().enabled = true;
				Rigidbody2D GBrb = GB.GetComponent<Rigidbody2D> ();
				GBrb.gravityScale = 1.5f;

			}
		}
	}



	void OnCollisionEnter2D(Collision2D col){

		// use the doors animation to set boolean
		door_anim = col.gameObject.GetComponent<Animator>();
		if (col.gameObject.tag == "Door L40" && door_anim.GetBool("opened")) {

			// Entry doors are named "door 1 in" to "door 6 in"; for example, "door 3 in" selects
			// "door 3 out". If no name matches, doorOut keeps its earlier value.
			for (int i = 1; i < 7; i++) {
				if (col.gameObject.name == "door " + i + " in") { // if door in
					doorOut = GameObject.Find ("door " + i + " out");
				}
			}

			GB = GameObject.Find ("Goldbeard");
			GB_head = GameObject.Find ("head");
			GB.GetComponent<Renderer> ().enabled = false;
			Rigidbody2D GBrb = GB.GetComponent<Rigidbody2D> ();
			GBrb.gravityScale = 0f;
			GB.GetComponent<CircleCollider2D> ().enabled = false;
			GB_head.GetComponent<CircleCollider2D> ().enabled = false;

			target = doorOut.transform.position;
			// The target is 1.2 units below the exit door and has z set to 0.
			target.y = target.y - 1.2f;
			target.z = 0;
			transporting = true;
		}
	}


}
