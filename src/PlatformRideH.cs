/*
 * Makes the object ride "platformH" platforms: on contact it sets gravity to zero and parents
 * itself to the platform, and on leaving it restores gravity to 1.5 and unparents.
 */
using UnityEngine;

public class PlatformRideH : MonoBehaviour {

	public GameObject  platform;
	public float speed;
	public float direction;
	public bool riding_platform;

	void OnCollisionEnter2D(Collision2D col){

	if (col.gameObject.tag == "platformH") {
			Rigidbody2D GBrigid2d = gameObject.GetComponent<Rigidbody2D>();
			GBrigid2d.gravityScale = 0;
			transform.parent = col.transform;
			platform = col.gameObject;
			// The platform needs a parent holding PlatformHorMove.
			speed = col.transform.parent.gameObject.GetComponent<PlatformHorMove>().Speed;
			riding_platform = true;
			
		}
		
	}
	
	void OnCollisionExit2D(Collision2D col){
		
		if (col.gameObject.tag == "platformH") {
			Rigidbody2D GBrigid2d = gameObject.GetComponent<Rigidbody2D>();
			GBrigid2d.gravityScale = 1.5f;
			transform.parent = null;
			riding_platform=false;
		}
		
	}
	
}
