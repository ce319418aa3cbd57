/*
 * Subscribes to the ninja game end event while enabled, but the handler does nothing.
 */
using UnityEngine;

public class EndGameManager : MonoBehaviour {

	void OnEnable () {
		PlayerNinja.OnNinjaGameEnd += OnGameEnd;
	}
	
	void OnDisable () {
		PlayerNinja.OnNinjaGameEnd -= OnGameEnd;
	}
	
	void OnGameEnd () {
		
	}
}
