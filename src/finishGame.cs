/*
 * Touching an object tagged "Final Door" fades to black and loads the "Exit 0" scene.
 */
using UnityEngine;


public class finishGame : MonoBehaviour {
	
	public string levelToLoad;
	public BoxCollider2D buttonBoxC;
	
	
	void OnCollisionEnter2D(Collision2D col){
		
		if (col.gameObject.tag == "Final Door") {
			
			AutoFade.LoadLevel("Exit 0", 0.5f, 0.5f, Color.black);
			
		}
		
	}
}
