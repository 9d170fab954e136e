using UnityEngine;

public class SpinningBladeRotate : MonoBehaviour {
	// Degrees per second about z.
	public float speed = 360f;

	void Update () {
		transform.Rotate (0, 0, speed * Time.deltaTime);
	}
}
