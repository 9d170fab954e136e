/*
 * Spawns skull fireballs from the Resources prefab "skull_fireball" in step with the skull's
 * animation. When the skull's animator enters "fire_skull_shooting", a coroutine waits 0.5 seconds
 * and raises launch_fireball. Update then spawns a fireball at this position, facing by the
 * skull's x scale, and firing is re-armed another 0.5 seconds later.
 */
using UnityEngine;
using System.Collections;

public class spawn_skull_fireball : MonoBehaviour {
	public GameObject skull;
	public Animator anim;
	bool can_fire = true; 
	bool launch_fireball;
	public Vector3 newScale;
	

	void Awake () {
		anim = skull.gameObject.GetComponent<Animator>();
		// A first fireball is spawned at start and placed far off at 1000,1000.
		GameObject fireball = (GameObject) Instantiate(Resources.Load("skull_fireball"));
		fireball.transform.position = new Vector2(1000f, 1000f);

	}

	// Update is called once per frame
	void Update () {
		if (can_fire) {
			
			if(anim.GetCurrentAnimatorStateInfo(0).IsName("fire_skull_shooting")){
				
				StartCoroutine(fire_sequence());
				can_fire = false;
				
			}
		}
		
		if (launch_fireball) {
			
			launch_fireball = false;
			GameObject fireball = (GameObject) Instantiate(Resources.Load("skull_fireball"));
			
			if (skull.transform.localScale.x == -1f) {
				
				newScale = skull.transform.localScale;
				newScale.x = -1f;
				fireball.transform.localScale = newScale;
				
			}
			else {
				
				newScale = skull.transform.localScale;
				newScale.x = 1f;
				fireball.transform.localScale = newScale;
				
			}
			
		
			fireball.transform.position = transform.position;

		
		}
	}

	IEnumerator fire_sequence() {
		yield return new WaitForSeconds(0.5f);
		launch_fireball = true;
		yield return new WaitForSeconds(0.5f);
		can_fire = true;
	}
}
