/*
 * In Awake, opens the exit door and sets ran_once if the scene has no object named switch_alt and
 * the door is not already open.
 */
using UnityEngine;
using UnityEngine.UI;


public class openExit : MonoBehaviour {
	public Animator anim;
	public AudioClip doorOpenSound;
	private AudioSource src;
	public bool ran_once;
	public GameObject door_switch;

	void Awake(){
		src = GetComponent<AudioSource>();
		anim = GetComponent<Animator> ();
		// GameObject.Find returns null when no active object has this name, and that is how a
		// missing switch is detected.
		GameObject switch_alt = GameObject.Find ("switch_alt");


		// open door straight away if there is no switch


		if (switch_alt == null && anim.GetBool ("opened") == false) {

			ran_once = true;
			anim.SetBool ("opened", true);
		}
	}



	void Update(){


	}
}
