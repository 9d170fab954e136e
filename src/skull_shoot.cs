/*
 * Loops the skull's "shooting" animation: each cycle waits time_between_shots, sets "shooting"
 * true for 0.5 seconds, then clears the flag so Update starts the next cycle.
 */
using UnityEngine;
using System.Collections;

public class skull_shoot : MonoBehaviour
{
	public float time_between_shots;
	private bool shooting = false;
	public Animator anim;

	// Use this for initialization
	void Start () {
		anim = GetComponent<Animator> ();
	}
	
	// Update is called once per frame
	void Update () {
		if (!shooting) {
			
			StartCoroutine(fire());
			shooting = true;
		}
	}

	IEnumerator fire(){
		yield return new WaitForSeconds(time_between_shots);
		anim.SetBool ("shooting", true);
		yield return new WaitForSeconds(0.5f);
		anim.SetBool ("shooting", false);
		shooting = false;
	}
}
