/*
 * Opens the configured url with the platform's default handler.
 */
using UnityEngine;

public class OpenUrlButton : MonoBehaviour {

	public string url;
	
	public void OpenUrl(){
		Application.OpenURL(url);
	}
}
