/*
 * Activates the object for the selected character when the scene wakes, falling back to jib for
 * any unlisted value.
 */
using UnityEngine;

public class CharacterEnabler : MonoBehaviour {

	public GameObject anwar, jib, lim, mat;

	void Awake () {
		EnableCharacter();
	}
	
	void EnableCharacter () {
		switch(CharacterSelector.selectedCharacter){
		case PlayableCharacter.anwar:
			anwar.SetActive(true);
			break;
		case PlayableCharacter.jib:
			jib.SetActive(true);
			break;
		case PlayableCharacter.lim:
			lim.SetActive(true);
			break;
		case PlayableCharacter.mat:
			mat.SetActive(true);
			break;
		default:
			jib.SetActive(true);
			break;
		}
	}
}
