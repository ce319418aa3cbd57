/*
 * Hides its own object when the first swipe is reported, which also unsubscribes it through
 * OnDisable.
 */
using UnityEngine;

public class DisableInstructionsOnFirstSwipe : MonoBehaviour {

	void OnEnable () {
		PlayerNinjaSwipeInput.OnFirstSwipe += DisableInstructions;
	}
	
	void OnDisable () {
		PlayerNinjaSwipeInput.OnFirstSwipe -= DisableInstructions;
	}
	
	void DisableInstructions () {
		this.gameObject.SetActive(false);
	}
}
