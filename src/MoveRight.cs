/*
 * Moves the object right every frame while rightButtonPressed is set and the player is alive, with
 * x scale 1 and Animator Speed 3. pressbutton sets the flag and Unpressbutton clears it.
 */
using UnityEngine;

public class MoveRight : MonoBehaviour {
	public Animator anim;
	public float Speed = 1f;
	public string axisName = "Horizontal";
	public bool rightButtonPressed;
	public MoveLeft refer;

	void Awake(){
		anim = gameObject.GetComponent<Animator> ();
	}

	public void Update () {

		// need button to be hold down to move thus using Update which checks every frame
		if (!GlobalVars.GBDead && rightButtonPressed == true) {
			anim.SetFloat ("Speed", 3f);
			Vector3 temp = transform.localScale;
			temp.x = 1;
			transform.localScale = temp;
			transform.position = transform.position + transform.right * Speed * Time.deltaTime;
		}
	}



	public void pressbutton()
	{
		rightButtonPressed = true;
	}



	/// <summary>
	/// Speed must be zeroed here because Update sets it to 3 but never back to 0.
	/// </summary>
	public void Unpressbutton()
	{
		rightButtonPressed = false;
		anim.SetFloat ("Speed", 0f);
	}

	public void moveIdle(){
		anim.SetFloat ("Speed", 0f);
	}


}
