/*
 * Moves the object left while the player is alive, mirroring it to x scale -1 and setting the
 * Animator's Speed to 3; moveIdle sets Speed back to 0.
 */
using UnityEngine;

public class MoveLeft : MonoBehaviour {
	public float Speed;
	public Animator anim;
	public string axisName = "Horizontal";

	void Awake(){
		anim = gameObject.GetComponent<Animator> ();
	}


	/// <summary>
	/// Each call moves the object only Speed * Time.deltaTime units.
	/// </summary>
	public void moveL(){
		if (!GlobalVars.GBDead) {
			anim.SetFloat ("Speed", 3f);
			Vector3 temp = transform.localScale;
			temp.x = -1;
			transform.localScale = temp;

			// move game object Left by Horizontal amount
			transform.position = transform.position + transform.right * Speed * Time.deltaTime * -1;
		}

	}

	public void moveIdle(){
		anim.SetFloat ("Speed", 0f);
	}

}
