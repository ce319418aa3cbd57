/*
 * Closing the promo allows character selection again, brings back the exit button, hides the dim
 * layer and plays both tweens in reverse.
 */
using UnityEngine;

public class PromoButton : MonoBehaviour {

	public TweenPosition newsTweenPosition;
	public TweenScale newsTweenScale;
	
	public GameObject dims, exitButton;

	public void ClosePromo () {
		CharacterSelectorManager.characterSelectable = true;
		
		exitButton.SetActive(true);
		dims.SetActive(false);
		
		newsTweenPosition.PlayReverse();
		newsTweenScale.PlayReverse();
	}
}
