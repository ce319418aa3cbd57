/*
 * Catches dropping vegetables tagged KangkungDrop with the wheelbarrow. Each catch spawns a splash
 * parented to the character, destroys the vegetable, lowers the total count and raises a collect
 * event.
 */
using UnityEngine;

public class KangkungWheelbarrowCollector : MonoBehaviour {

	public Transform splashEffect;
	public Transform splashPoint;
	public Transform characterTransform;

	public delegate void KangkungWheelbarrowCollectorHandler();
	public static event KangkungWheelbarrowCollectorHandler OnKangkungWheelbarrowCollect;
	
	void OnTriggerEnter2D(Collider2D other){
		if(other.tag == "KangkungDrop"){
			Transform splashObject = Instantiate(splashEffect, splashPoint.position, splashEffect.rotation) as Transform;
			// Parenting keeps the splash on the moving character.
			splashObject.parent = characterTransform;
			Destroy(other.gameObject);
			KangkungCounter.kangkungHarvestedInTotal--;
			OnKangkungWheelbarrowCollect();
		}
	}
}
