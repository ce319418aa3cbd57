/*
 * Handles the pause event by stopping time and fading the menu in, or by hiding the buttons and
 * fading it out.
 */
using UnityEngine;

public class PauseMenu : MonoBehaviour {

	public TweenAlpha tweenAlpha;
	public GameObject buttonSet;
	
	void OnEnable () {
		PauseButton.OnPauseButtonPress += OnPauseButtonPress;
	}
	
	void OnDisable () {
		PauseButton.OnPauseButtonPress -= OnPauseButtonPress;
	}
	
	void OnPauseButtonPress (bool pause) {
		
		if (pause) {
			ShowPauseMenu ();
		}
		else {
			HidePauseMenu ();
		}
		
	}
	
	void ShowPauseMenu () {
		
		Time.timeScale = 0;
		tweenAlpha.PlayForward();
		buttonSet.SetActive(true);
		
	}
	
	void HidePauseMenu () {
		
		buttonSet.SetActive(false);
		tweenAlpha.PlayReverse();
	}
	
	bool paused;
	/// <summary>
	/// Time resumes only on every second call: the first call sets paused, and the next clears it
	/// and restores timeScale to 1.
	/// </summary>
	public void UnfreezeTime () {
		if (paused) {
			paused = false;
			Time.timeScale = 1;
		}
		else {
			paused = true;
		}
	}
}
