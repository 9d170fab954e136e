using UnityEngine;

public class PlatformHorMove : MonoBehaviour {
	public float leftX, rightX;
	public float Speed = 1.5f;
	public float dirX = 1f;

	/// <summary>
	/// Reverses only once past a bound, as platformVertMove does; movement follows local right.
	/// </summary>
	void FixedUpdate () {
		if (transform.position.x < leftX) {
			dirX = 1f;
		}
		else if (transform.position.x > rightX) {
			dirX = -1f;
		}

		transform.position = transform.position + transform.right*dirX*Speed*Time.deltaTime;
	}
}
