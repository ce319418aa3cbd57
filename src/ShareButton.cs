/*
 * Posts a score to the FB feed, logging in first when needed. The login callback opens the feed
 * only if the player is logged in afterwards.
 */
using UnityEngine;

public class ShareButton : MonoBehaviour {
	
	public void ShareToFacebook () {
		
		audio.Play();
		
		if (FB.IsLoggedIn) {
			OpenFeed ();
		}
		else {
			FB.Login("email,publish_actions", LoginCallback);
		}
		
	}
	
	void LoginCallback (FBResult result) {
		FbDebug.Log ("LoginCallback");
		
		if (FB.IsLoggedIn) {
			OpenFeed ();
		}
	}
	
	void OpenFeed () {
		Debug.Log("Launching Feed");
		
		// The post title uses the saved-kangkung count from KangkungCounter.
		string feedTitle = "I just KRUSHED " + KangkungCounter.kangkungSaved + " Kangkungs!";
		
		FB.Feed(
			toId: "",
			link: "https://play.google.com/store/apps/details?id=com.lorroria.kangkungkrushfiasco",
			linkName: feedTitle,
			linkCaption: "Try and beat my score. Get Kangkung Krush Fiasco now!",
			linkDescription: "",
			picture: "",
			mediaSource: "",			
			actionName: "",
			actionLink: "",
			reference: "",
			properties: null,
			callback: null
			);
		
	}
}
