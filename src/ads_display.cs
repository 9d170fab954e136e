/*
 * Asks the ad service to show an ad when called.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class ads_display : MonoBehaviour {

	public void ShowAd(){
		Advertisement.Show ();
	}
}
