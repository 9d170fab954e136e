/*
 * Each physics step, feeds Goldbeard's Animator a grounded flag and its vertical velocity. The
 * flag comes from a 0.2-radius circle at groundCheck tested against the whatisIsGround layers.
 */
using UnityEngine;

public class check_if_on_ground : MonoBehaviour {

	private bool grounded;
	public Transform groundCheck;
	private float groundRadius = 0.2f;
	public LayerMask whatisIsGround;
	private GameObject goldbeard;
	public Animator anim;



	void Awake(){
		// Awake needs an object named Goldbeard in the scene, and its Animator must exist.
		goldbeard = GameObject.Find ("Goldbeard"); 
		anim = goldbeard.gameObject.GetComponent<Animator> ();
	}

	void FixedUpdate () {
		grounded = Physics2D.OverlapCircle (groundCheck.position, groundRadius, whatisIsGround);
		anim.SetBool ("grounded", grounded);

		float y_speed = goldbeard.GetComponent<Rigidbody2D> ().velocity.y;
		anim.SetFloat ("yVelocity", y_speed);
	}

	void Update(){



	}
}
