/*
 * Plays its click sound, then raises OnLeaderboardsButtonPress for subscribed scripts.
 */
using UnityEngine;

public class LeaderboardsButton : MonoBehaviour {

	public delegate void OnLeaderboardsButtonPressHandler ();	
	public static event OnLeaderboardsButtonPressHandler OnLeaderboardsButtonPress;
	
	public void ShowLeaderboards () {
		audio.Play ();
		OnLeaderboardsButtonPress();
	}
}
