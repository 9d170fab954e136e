using UnityEngine;

public class goldbeards_jump : MonoBehaviour {
	public float bounceSpeed = 8f;

	/// <summary>
	/// Throws the hero upward, as when he lands on a skeleton's head.
	/// </summary>
	public void bounce(){
		Rigidbody2D GBrb = GameObject.Find ("Goldbeard").GetComponent<Rigidbody2D> ();
		Vector2 temp = GBrb.velocity;
		temp.y = bounceSpeed;
		GBrb.velocity = temp;
	}
}
