// Stand-in for the iOS native plug-in (Game Center sign-in, leaderboards and dialogs; not the
// plug-in itself): sign-in follows the host's setting, boards keep each board's best score, and a
// dialog stays open until the host answers it.
using System;
using System.Collections.Generic;

public class IOSNative {

	public static readonly IOSNative instance = new IOSNative();

	public void Init () {
		Console.WriteLine("[ios] native plug-in ready");
	}
}

public class CEvent {

	public object data;
	public object dispatcher;
}

public delegate void EventHandlerFunction ();
public delegate void DataEventHandlerFunction (CEvent e);

public class EventDispatcher {

	readonly List<KeyValuePair<string, Delegate>> listeners = new List<KeyValuePair<string, Delegate>>();

	public void addEventListener (string eventName, EventHandlerFunction handler) {
		listeners.Add(new KeyValuePair<string, Delegate>(eventName, handler));
	}

	public void addEventListener (string eventName, DataEventHandlerFunction handler) {
		listeners.Add(new KeyValuePair<string, Delegate>(eventName, handler));
	}

	public void removeEventListener (string eventName, DataEventHandlerFunction handler) {
		listeners.Remove(new KeyValuePair<string, Delegate>(eventName, handler));
	}

	public void dispatch (string eventName, object data = null) {
		foreach (var listener in listeners.ToArray()) {
			if (listener.Key != eventName) continue;
			if (listener.Value is EventHandlerFunction plain) plain();
			else ((DataEventHandlerFunction)listener.Value)(new CEvent { data = data, dispatcher = this });
		}
	}
}

public class LeaderBoardScoreData {

	readonly int score;

	public LeaderBoardScoreData (int score) {
		this.score = score;
	}

	public int GetIntScore () {
		return score;
	}
}

public static class GameCenterManager {

	public static EventDispatcher dispatcher = new EventDispatcher();

	/// <summary>
	/// Set by the host: authentication fails.
	/// </summary>
	public static bool signedOut;

	/// <summary>
	/// Each board's best reported score.
	/// </summary>
	public static readonly Dictionary<string, int> boards = new Dictionary<string, int>();

	public static void init () {
		// The result is dispatched before init returns, unlike Game Center, which authenticates
		// asynchronously, so listeners must be added before calling it.
		dispatcher.dispatch(signedOut ? "game_center_player_authentification_failed" : "game_center_player_authenticated");
	}

	public static void reportScore (int score, string leaderboardId) {
		Console.WriteLine("[game center] score " + score + " reported to " + leaderboardId);
		if (score > Score(leaderboardId)) boards[leaderboardId] = score;
	}

	public static void getScore (string leaderboardId) {
		// The score event also fires before getScore returns, where Game Center loads scores
		// asynchronously.
		dispatcher.dispatch("game_center_leader_board_score_loaded", new LeaderBoardScoreData(Score(leaderboardId)));
	}

	public static void showLeaderBoard (string leaderboardId) {
		Console.WriteLine("[game center] board " + leaderboardId + ": best " + Score(leaderboardId));
	}

	static int Score (string leaderboardId) {
		int score;
		return boards.TryGetValue(leaderboardId, out score) ? score : 0;
	}
}

public enum IOSDialogResult { YES, NO }

public class IOSDialog : EventDispatcher {

	/// <summary>
	/// The dialog waiting for the host's answer.
	/// </summary>
	public static IOSDialog open;

	public static IOSDialog Create (string title, string message) {
		Console.WriteLine("[ios] dialog: " + title + " / " + message);
		open = new IOSDialog();
		return open;
	}

	public void Answer (bool yes) {
		open = null;
		Console.WriteLine("[ios] dialog answered " + (yes ? "yes" : "no"));
		dispatch("complete", (int)(yes ? IOSDialogResult.YES : IOSDialogResult.NO));
	}
}
