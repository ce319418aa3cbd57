using UnityEngine;

/// <summary>
/// Shows this scene for two seconds, then loads the title scene.
/// </summary>
public class GameLoader : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		
		Invoke("LoadGame", 2f);
		
	}
	
	void LoadGame () {
		
		Application.LoadLevel("TitleScene");
		
	}
}
