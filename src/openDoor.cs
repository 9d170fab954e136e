/*
 * On start, sets the Animator's "opened" flag and GlobalVars.DoorOpen to true, so the door begins
 * open.
 */
using UnityEngine;
using UnityEngine.UI;

public class openDoor : MonoBehaviour {
	public Animator anim;
	public AudioClip doorOpenSound;
	private AudioSource src;

	void Start () {
		src = GetComponent<AudioSource>();
		anim = GetComponent<Animator> ();
		anim.SetBool ("opened", true);
		GlobalVars.DoorOpen = true;
	}
}
