using UnityEngine;

public enum PlayableCharacter {
	jib,
	anwar,
	lim,
	mat
}

/// <summary>
/// One on each character of the title screen; a tap picks that character and starts the game.
/// </summary>
public class CharacterSelector : MonoBehaviour {

	public PlayableCharacter character;
	public CharacterSelectorManager characterSelectorManager;
	public static PlayableCharacter selectedCharacter;

	void OnClick () {
		if (CharacterSelectorManager.characterSelectable) {
			selectedCharacter = character;
			characterSelectorManager.DisableCharacterSelection();
			characterSelectorManager.SetTransitionOut();
			Invoke("LoadLevel", 1.5f);
		}
	}
	
	void LoadLevel () {
		Application.LoadLevel("GameScene");
	}
}
