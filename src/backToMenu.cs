/*
 * Button handler that fades to black and loads the level-select scene.
 */
using UnityEngine;

public class backToMenu : MonoBehaviour {
	

	public void pressExit(){
		AutoFade.LoadLevel("levels_display_swipe", 0.5f, 0.5f, Color.black);
	}
}
