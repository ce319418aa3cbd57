/*
 * Swaps the shown sprite to the harvested one on request.
 */
using UnityEngine;

public class Kangkung : MonoBehaviour {

	public Sprite harvestedKangkung;
	public SpriteRenderer spriteRenderer;

	public void SetSpriteToHarvested(){
		spriteRenderer.sprite = harvestedKangkung;
	}
}
