/*
 * Breaks a skeleton when break_skeleton is called and rebuilds it after time_dead seconds.
 * Breaking plays a sound, bounces the player through the Canvas's goldbeards_jump, swaps the
 * standing body and head for a prone body and stops SkeletonWalk. The coroutine reverses this
 * after the resurrect sound and a further 0.7 seconds.
 */
using UnityEngine;
using System.Collections;

public class kill_skeleton : MonoBehaviour {
	
	public goldbeards_jump reference;
	public Animator animPlayer;
	public Animator anim;
	public GameObject skeleton_head;
	public GameObject skeletons_body;
	public GameObject skeletons_body_prone;
	public float time_dead;
	public SkeletonWalk skeleton_walking_script;
	AudioSource src;
	public AudioClip resurrectSnd;

	


	// Use this for initialization
	void Awake () {
		src = gameObject.GetComponent<AudioSource> ();
		reference = GameObject.Find ("Canvas").GetComponent<goldbeards_jump> ();	
		anim = gameObject.GetComponent<Animator> ();
		skeleton_walking_script = gameObject.GetComponent<SkeletonWalk> ();

	}

	public void break_skeleton(){
		
		// The player is looked up on every call, not cached in Awake.
		animPlayer = GameObject.Find ("Goldbeard").GetComponent<Animator> ();	
		
		// A player at health 0 is dead and cannot break skeletons.
		if(animPlayer.GetInteger ("health") != 0){
			
			src.Play ();
			reference.bounce();
			anim.SetBool("dying",true);
			StartCoroutine(reanimate_skeleton());
			skeletons_body_prone.SetActive(true);
			skeletons_body.SetActive(false);
			skeleton_walking_script.enabled = false;
			skeleton_head.SetActive(false);
			
		}
	}
	
		
	IEnumerator reanimate_skeleton() {
		
		yield return new WaitForSeconds(time_dead);
		
		anim.SetBool("dying",false);
		src.PlayOneShot (resurrectSnd, 1F);
		yield return new WaitForSeconds(0.7f);
		skeletons_body_prone.SetActive(false);
		skeletons_body.SetActive(true);
		skeleton_head.SetActive(true);
		skeleton_walking_script.enabled = true;
	}
}
