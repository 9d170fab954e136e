using UnityEngine;

public class SkeletonWalk : MonoBehaviour {
	public float leftX, rightX;
	public float Speed = 1f;
	public float dirX = 1f;

	/// <summary>
	/// Walks to and fro between leftX and rightX, its scale x turning it the way it walks.
	/// </summary>
	void FixedUpdate () {
		if (transform.position.x < leftX) {
			dirX = 1f;
		}
		else if (transform.position.x > rightX) {
			dirX = -1f;
		}

		Vector3 temp = transform.localScale;
		temp.x = dirX;
		transform.localScale = temp;
		transform.position = transform.position + transform.right*dirX*Speed*Time.deltaTime;
	}
}
