using UnityEngine;

public class enable_quit_panel : MonoBehaviour {

	public GameObject quit_panel;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update(){
		// Escape is checked every frame, so it reopens the panel until something hides it again.
		if(Input.GetKeyDown(KeyCode.Escape)) {
			quit_panel.SetActive(true); 
		}
	}
	
	
	public void open_quit_panel(){
		
		quit_panel.SetActive(true);     
	}
}
