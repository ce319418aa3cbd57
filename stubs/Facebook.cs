// Stand-in for the Facebook SDK (a sign-in service, not the SDK itself): login succeeds unless the
// host has the player refuse it, and a feed post is printed and kept.
using System;
using System.Collections.Generic;

public delegate void FacebookDelegate (FBResult result);

public class FBResult {

	public string Text;
}

public static class FB {

	public static bool IsLoggedIn;

	/// <summary>
	/// Set by the host: the player refuses the login.
	/// </summary>
	public static bool refuseLogin;

	/// <summary>
	/// The last post's link name, link and caption.
	/// </summary>
	public static string lastPost;

	public static void Login (string scope, FacebookDelegate callback) {
		IsLoggedIn = !refuseLogin;
		Console.WriteLine("[facebook] login (" + scope + ") " + (IsLoggedIn ? "accepted" : "refused"));
		callback(new FBResult { Text = IsLoggedIn ? "logged in" : "refused" });
	}

	public static void Feed (string toId = "", string link = "", string linkName = "", string linkCaption = "",
		string linkDescription = "", string picture = "", string mediaSource = "", string actionName = "",
		string actionLink = "", string reference = "", Dictionary<string, string[]> properties = null,
		FacebookDelegate callback = null) {
		lastPost = linkName + " | " + link + " | " + linkCaption;
		Console.WriteLine("[facebook] post: " + lastPost);
	}
}

public static class FbDebug {

	public static void Log (string message) {
		Console.WriteLine("[facebook] " + message);
	}
}
