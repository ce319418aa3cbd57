/*
 * Returns to the title scene once per instance. The first press shows the out transition, plays a
 * sound and raises an event, then loads the scene 1.5 seconds later.
 */
using UnityEngine;

public class CharacterSelectionButton : MonoBehaviour {

	public delegate void CharacterSelectionButtonPressedHandler();
	public static event CharacterSelectionButtonPressedHandler OnCharacterSelectionButtonPressed;

	bool buttonIsPressed = false;
	public GameObject transitionOut;

	public void LoadTitleScreen () {
		if(!buttonIsPressed){
			buttonIsPressed = true;
			transitionOut.SetActive(true);
			audio.Play ();
			Invoke("LoadLevel", 1.5f);
			// Invoke delays run on scaled time, so restoring a time scale of 1 lets the load fire
			// on schedule.
			Time.timeScale = 1;
			OnCharacterSelectionButtonPressed();
		}
	}
	
	void LoadLevel () {
		Application.LoadLevel("TitleScene");
	}
}
