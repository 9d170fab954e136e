/*
 * Each frame, pressing Escape fades to black and returns to level select.
 */
using UnityEngine;

public class back_button_exit : MonoBehaviour {


	public void Update(){
		if(Input.GetKeyDown(KeyCode.Escape)) {
			AutoFade.LoadLevel("levels_display_swipe", 0.5f, 0.5f, Color.black);
		}
	}



}
