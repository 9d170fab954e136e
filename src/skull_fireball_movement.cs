using UnityEngine;

public class skull_fireball_movement : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
		
	}
	
	// Update is called once per frame
	void Update () {
		
		// Moves 6 units per second, to the left when localScale.x is 1 and to the right when it is
		// -1.
		transform.position += transform.right * -6  * Time.deltaTime * transform.localScale.x;
		
	}
}
