/*
 * Locks the character choice by disabling every selection collider while playing a sound, and
 * separately shows the out transition.
 */
using UnityEngine;

public class CharacterSelectorManager : MonoBehaviour {

	public Collider[] characterSelection;
	public GameObject transitionOut;
	public static bool characterSelectable = true;

	public void DisableCharacterSelection () {
		audio.Play();
		
		foreach(Collider selectables in characterSelection){
			selectables.enabled = false;
		}
	}
	
	public void SetTransitionOut(){
		transitionOut.SetActive(true);
	}
}
