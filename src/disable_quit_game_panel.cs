/*
 * Button handler that hides the assigned quit panel; Start does nothing.
 */
using UnityEngine;

public class disable_quit_game_panel : MonoBehaviour
{
	public GameObject quit_panel;
	// Use this for initialization
	void Start () {
		
	}
	
	public void back_to_menu(){
		
		quit_panel.SetActive(false); 
		

	}
}
