/*
 * Toggles pause by reading Time.timeScale: at 1 it raises the event with true, at 0 with false,
 * and at any other scale it only plays its sound. It hides itself once the last kangkung is
 * collected.
 */
using UnityEngine;

public class PauseButton : MonoBehaviour {

	public delegate void OnPauseButtonPressHandler (bool pause);	
	public static event OnPauseButtonPressHandler OnPauseButtonPress;
	
	void OnEnable () {
		PlayerNinja.OnLastKangkungCollected += OnLastKangkungCollected;
	}
	
	void OnDisable () {
		PlayerNinja.OnLastKangkungCollected -= OnLastKangkungCollected;
	}
	
	public void PauseOrResumeGame () {
		
		audio.Play();
		
		if (Time.timeScale == 1) {
			OnPauseButtonPress (true);
		}
		else if (Time.timeScale == 0) {
			OnPauseButtonPress (false);
		}
			
	}
	
	void OnLastKangkungCollected () {
		gameObject.SetActive(false);
	}
}
