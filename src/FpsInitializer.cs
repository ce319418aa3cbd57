/*
 * Requests 60 frames per second when its object wakes.
 */
using UnityEngine;

public class FpsInitializer : MonoBehaviour {

	void Awake () {
		Application.targetFrameRate = 60;
	}
}
