/*
 * Shows the ad in slot 0 as soon as the title screen starts.
 */
using UnityEngine;

public class TitleScreenAdListener : MonoBehaviour {

	void Start () {
		AdListener.ShowAd(false, 0);
	}

}
