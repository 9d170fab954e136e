/*
 * Mirrors the object on load by setting its x scale to -1.
 */
using UnityEngine;

public class FaceLeft : MonoBehaviour {

    // Use this for initialization
    void Awake () {

        Vector3 temp = transform.localScale;
        temp.x = -1;
        transform.localScale = temp;
    }
	

}
