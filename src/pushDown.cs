/*
 * Shifts the object on collisions. Entering "ground" or a "button" leaves its position unchanged,
 * because the step is scaled by 0. Leaving "ground" moves it once against its local up.
 */
using UnityEngine;

public class pushDown : MonoBehaviour {
	public float Speed = 5f;
	void OnCollisionEnter2D(Collision2D col){
		if (col.gameObject.tag == "ground") {
			transform.position = transform.position + transform.up * Speed * Time.deltaTime * 0f;
		}

		if (col.gameObject.tag == "button") {
			transform.position = transform.position + transform.up * Speed * Time.deltaTime * 0f;
		}
	}

	void OnCollisionExit2D(Collision2D col){
		if (col.gameObject.tag == "ground") {
			// This is a single step; for example, Speed 5 and 0.02 seconds of frame time move it
			// 0.1 units.
			transform.position = transform.position + transform.up * Speed * Time.deltaTime * -1f;
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
