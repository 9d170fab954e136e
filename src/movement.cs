/*
 * Moves the player sideways from UI button presses. The press handlers set a flag and a facing
 * scale with x set to 1 or -1. Update then applies that scale and, while GlobalVars.GBDead is
 * false, moves along transform.right times scale x at Speed units per second.
 */
using UnityEngine;



public class movement : MonoBehaviour {
	
	public float Speed = 1f;
	public string axisName = "Horizontal";
	public Animator anim;
	


	public bool rightButtonPressed = false;
	public bool leftButtonPressed = false;
	public MoveLeft refer;


	private Vector3 newScale;


	
	void Awake(){

		anim = gameObject.GetComponent<Animator> ();
		// Statics outlive a scene load, so a level starts with the hero alive again.
		GlobalVars.GBDead = false;

	}
	
	public void Update () 
	{
		
		if (!GlobalVars.GBDead) {
			
			if (rightButtonPressed || leftButtonPressed) {
				
				anim.SetFloat ("Speed", 3f);
				transform.localScale = newScale;
				transform.position += transform.right * Speed * Time.deltaTime * newScale.x;
			}

		}
	}

	public void pressrightbutton(){
		
		// A press is ignored while the other direction is held, so both flags are never set
		// together.
		if (!leftButtonPressed) {
			rightButtonPressed = true;
			newScale = transform.localScale;
			newScale.x =  1f;

		}
	}

	public void UnpressRightbutton(){
		
		rightButtonPressed = false;
		anim.SetFloat ("Speed", 0f);
	}
	
	public void pressLeftbutton(){
		
		if (!rightButtonPressed) {
			leftButtonPressed = true;
			newScale = transform.localScale;
			newScale.x =  -1f;
		}

	}

	public void UnpressLeftbutton(){
		
		leftButtonPressed = false;
		anim.SetFloat ("Speed", 0f);
	}
	

	public void moveIdle () {

		anim.SetFloat ("Speed", 0f);

	}


}
