/*
 * Accepts one restart press per load. It shows the transition, plays a sound, raises
 * OnRestartButtonPressed, and reloads the current scene 1.5 seconds later.
 */
using UnityEngine;

public class RestartButton : MonoBehaviour {

	public delegate void RestartButtonPressedHandler ();
	public static event RestartButtonPressedHandler OnRestartButtonPressed;
	
	private bool buttonIsPressed;
	
	public GameObject transitionOut;
	
	public void RestartGame () {
		
		if (!buttonIsPressed) {
			
			buttonIsPressed = true;
			
			transitionOut.SetActive(true);
			audio.Play();
			
			Invoke("LoadLevel", 1.5f);
			// Invoke runs on scaled time, so timeScale must be 1 for the delayed reload to fire
			// after a pause.
			Time.timeScale = 1;
			
			OnRestartButtonPressed();
		}
		
	}
	
	void LoadLevel () {
		Application.LoadLevel(Application.loadedLevelName);
	}
}
