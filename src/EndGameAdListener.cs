/*
 * Shows the ad in slot 0 when the ninja game ends, and hides it when the player restarts or goes
 * to character selection.
 */
using UnityEngine;

public class EndGameAdListener : MonoBehaviour {
	
	void OnEnable () {
		PlayerNinja.OnNinjaGameEnd += OnGameEnd;
		CharacterSelectionButton.OnCharacterSelectionButtonPressed += HideAds;
		RestartButton.OnRestartButtonPressed += HideAds;
	}
	
	void OnDisable () {
		PlayerNinja.OnNinjaGameEnd -= OnGameEnd;
		CharacterSelectionButton.OnCharacterSelectionButtonPressed -= HideAds;
		RestartButton.OnRestartButtonPressed -= HideAds;
	}
	
	void OnGameEnd () {
		AdListener.ShowAd(false, 0);
	}
	
	public void HideAds () {
		AdListener.ShowAd(true, 0);
	}
}
