/*
 * Connects to Game Center through a native plugin and routes leaderboard actions. Awake registers
 * listeners for score loads and authentication results, starts the manager and keeps the object
 * across scene loads. The auth flag those results set decides whether a leaderboards press or a
 * new highscore goes to Game Center or opens a login dialog instead.
 */
using UnityEngine;

public class GameCenterInitializer : MonoBehaviour {

	/// <summary>
	/// Holds the last leaderboard score stored by OnLeaderBoardScoreLoaded, and stays 0 until one
	/// arrives.
	/// </summary>
	private int leaderboardCurScore;
	private bool gameCenterAuthorized = false;
	
	private string leaderBoardId = "com.teratoinc.kangkung.101";
	
	void OnEnable () {
		LeaderboardsButton.OnLeaderboardsButtonPress += OnLeaderboardsButtonPress;
		VictoryFanfare.OnHighscoreAchieved += OnHighscoreAchieved;
	}
	
	void OnDisable () {
		LeaderboardsButton.OnLeaderboardsButtonPress -= OnLeaderboardsButtonPress;
		VictoryFanfare.OnHighscoreAchieved -= OnHighscoreAchieved;
	}
	
	void Awake(){
		IOSNative.instance.Init();
		GameCenterManager.dispatcher.addEventListener("game_center_leader_board_score_loaded", OnLeaderBoardScoreLoaded);
		GameCenterManager.dispatcher.addEventListener("game_center_player_authenticated", OnAuth);
        GameCenterManager.dispatcher.addEventListener("game_center_player_authentification_failed", OnAuthFailed);
		// Keeps the listeners and auth state alive across scene loads.
		DontDestroyOnLoad(this.gameObject);
		GameCenterManager.init();
	}
	
	void OnAuth () {
		gameCenterAuthorized = true;
		Debug.Log("User Authorized");
	}
	
	void OnAuthFailed () {
		gameCenterAuthorized = false;
		Debug.Log("User Not Authorized for Game Center");
	}
	
	void OnLeaderboardsButtonPress () {
		Debug.Log("Game Center Authorized : " + gameCenterAuthorized);
		
		if(gameCenterAuthorized){
			GameCenterManager.showLeaderBoard(leaderBoardId);
		} else {
			ShowEnableGameCenterDialog();
		}
	}
	
	void OnHighscoreAchieved (int highscore) {
		if(gameCenterAuthorized){
			// leaderboardCurScore is set only by OnLeaderBoardScoreLoaded, so the check below
			// compares against the last score that handler stored, or 0 before any.
			GameCenterManager.getScore(leaderBoardId);
			
			if(highscore > leaderboardCurScore){
				GameCenterManager.reportScore(highscore, leaderBoardId);
			}
		} else {
			ShowEnableGameCenterDialog();
		}
	}
	
	void OnLeaderBoardScoreLoaded (CEvent e){
       	LeaderBoardScoreData scoreData =  e.data as LeaderBoardScoreData;
		leaderboardCurScore = scoreData.GetIntScore();
	}
	
	void ShowEnableGameCenterDialog () {
		IOSDialog _ShowLoginAlert = IOSDialog.Create("You are not logged in to Game Center", "Would you like to login to Game Center to enable leaderboards?");
		_ShowLoginAlert.addEventListener("complete", onDialogClose);
	}
	
	private void onDialogClose(CEvent e) {
        (e.dispatcher as IOSDialog).removeEventListener("complete", onDialogClose);          
 
        // The event data is unboxed to an int and then mapped to a result, and both choices only
        // log.
        switch((IOSDialogResult) (int) e.data) {
            case IOSDialogResult.YES:
				Debug.Log("Yes button pressed");
				break;
            case IOSDialogResult.NO:
                Debug.Log("No button pressed");
				break;
		}
    }
}
