/*
 * When the player touches an "exit" door whose animator has "opened" set, it records the level as
 * completed with its treasure score, unlocks the next level in GlobalVars and PlayerPrefs, saves
 * all scores and fades to the score screen. The Animator and collect_treasure must be on the same
 * object as this script.
 */
using UnityEngine;

public class exitLevel : MonoBehaviour {
	
	public Animator anim;
	public Animator door_anim;
	public collect_treasure refer_tresure_collected;



	// Use this for initialization
	void Awake () {
		
		anim = gameObject.GetComponent<Animator>();	
		refer_tresure_collected = gameObject.GetComponent<collect_treasure>();
	
	}
	
	void OnCollisionEnter2D(Collision2D col){
		
		if (col.gameObject.tag == "exit"){ 
			
			door_anim = col.gameObject.GetComponent<Animator>();
			
		if (door_anim.GetBool("opened")) {
		
				GlobalVars.GB_exiting = true;

				anim.SetBool("walking",false);
				GlobalVars.level_just_completed = GlobalVars.LevelNo;
				// Only levels 1 to 40 get recorded; setting i to 41 ends the loop after the match.
				for(int i= 1;i < 41;i++){
				
					if (GlobalVars.LevelNo == i){
						
						GlobalVars.levelscores[i] = refer_tresure_collected.level_score;

						GlobalVars.levelComplete[i] = true;

						i=41;

					}
				
				}
					
				// For example, on level 3 with 3 levels opened, the opened count becomes 4.
				if (GlobalVars.numberOfLevelsOpened <= GlobalVars.LevelNo){
					
					GlobalVars.numberOfLevelsOpened = GlobalVars.LevelNo + 1;

					PlayerPrefs.SetInt ("NumLevelsOpen",GlobalVars.numberOfLevelsOpened);
			
				}

				if (PlayerPrefs.GetInt ("levelsDone") <= GlobalVars.LevelNo) {

					PlayerPrefs.SetInt ("levelsDone", GlobalVars.LevelNo + 1);
					GlobalVars.LD = GlobalVars.LevelNo;

					Debug.Log ("GlobalVars.LD = " + GlobalVars.LD);
				}

				PlayerPrefsX.SetIntArray ("levelScores", GlobalVars.levelscores);

				AutoFade.LoadLevel("score_screen", 0.5f, 0.5f, Color.black);

			}

		}

	}

}
