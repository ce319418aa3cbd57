/*
 * Resetting turns the collider off, then back on a tenth of a second later.
 */
using UnityEngine;

public class FlightBlocks : MonoBehaviour {

	public float bounce = 500.0f;
	public Collider2D _collider;
	
	public void ResetBlock () {
		collider2D.enabled = false;
		Invoke("EnableCollider", .1f);
	}
	
	void EnableCollider(){
		collider2D.enabled = true;
	}
	
}
