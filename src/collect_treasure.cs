/*
 * On trigger contact, beer adds 20 and treasure adds 10 to level_score. Either one plays the ping
 * clip and is destroyed; other tags are ignored.
 */
using UnityEngine;

public class collect_treasure : MonoBehaviour {
	public int level_score;
	public AudioClip ping;
	private AudioSource src;

	void Start(){
		src = GetComponent<AudioSource>();
	}

	void OnTriggerEnter2D(Collider2D col){
		if (col.gameObject.tag == "beer") {
			level_score += 20;
			src.PlayOneShot (ping, 1);
			Destroy (col.gameObject);
		} else if (col.gameObject.tag == "treasure") {
			level_score += 10;
			src.PlayOneShot (ping, 1);
			Destroy (col.gameObject);
		}

	}
}
