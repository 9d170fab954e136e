/*
 * Trigger collider that sets pushing_block while it overlaps an object tagged "block" and clears
 * it on exit; at Start it also caches the Animator of the scene object named "Goldbeard".
 */
using UnityEngine;

public class hands_hit_block : MonoBehaviour {
	
	public Animator animPlayer;
	public bool pushing_block;
	
	// Use this for initialization
	void Start () {
		animPlayer = GameObject.Find ("Goldbeard").GetComponent<Animator> ();	
	}
	
	void OnTriggerEnter2D(Collider2D col){
		
		if (col.gameObject.tag == "block") {
			
			Debug.Log("touching");
			pushing_block = true;
			
		}
		
		
		
		
	}
	
	void OnTriggerExit2D(Collider2D col){
		
		if (col.gameObject.tag == "block") {
			
			Debug.Log("touching");
			pushing_block = false;
		}
		
		if (col.gameObject.tag == "block") {
			
			Debug.Log("touching");
			pushing_block = false;
			
			
		}
		
		
	}
	// Update is called once per frame
	void Update () {
		
		
	}
}
