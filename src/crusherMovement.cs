using UnityEngine;

public class crusherMovement : MonoBehaviour {
	public float bottomY, topY;
	public float Speed = 3f;
	public float dirY = -1f;

	/// <summary>
	/// Drops to bottomY and rises to topY; CrushDown tells crushed whether it is coming down.
	/// </summary>
	void FixedUpdate () {
		if (transform.position.y < bottomY) {
			dirY = 1f;
		}
		else if (transform.position.y > topY) {
			dirY = -1f;
		}

		GlobalVars.CrushDown = dirY < 0;
		transform.position = transform.position + transform.up*dirY*Speed*Time.deltaTime;
	}
}
