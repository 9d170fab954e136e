/*
 * Moves the platform up and down between bottomY and topY at Speed, reversing direction once a
 * physics step finds it past either bound. Because dirY starts at -1, it first descends.
 */
using UnityEngine;

public class platformVertMove : MonoBehaviour {
	public Animator animButton;
	public CircleCollider2D buttonBoxC;
	public float bottomY, topY;
	public float Speed = 1.5f;
	public string axisName = "Vertical";
	public float dirY = -1f;

	void FixedUpdate () {
		if (transform.position.y < bottomY) {
			dirY = 1f;	
		}
		else if (transform.position.y > topY) {
			dirY = -1f;	
		}

		transform.position = transform.position + transform.up*dirY*Speed*Time.deltaTime;
	
	}
}
