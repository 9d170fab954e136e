/*
 * Listens for collisions with objects tagged "platformH"; neither handler changes the object's
 * position.
 */
using UnityEngine;

public class platformRide : MonoBehaviour {
	
	public BoxCollider2D buttonBoxC;
	public PlatformHorMove scriptReference;
	public float speed;
	
	void OnCollisionEnter2D(Collision2D col){
		
		if (col.gameObject.tag == "platformH") {
			
		}
		
	}
	
	void OnCollisionExit2D(Collision2D col){
		
		if (col.gameObject.tag == "platformH") {
			transform.position += transform.right * 0 * Time.deltaTime * -1;
		}
		
	}
	
}
