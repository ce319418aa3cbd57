/*
 * When the wheelbarrow ends, switches on gravity and gives a random upward push and spin. Each
 * frame it checks the phase and destroys itself once threeEnd begins.
 */
using UnityEngine;

public class LyrasTrucks : MonoBehaviour {

	void OnEnable () {
		PlayerWheelbarrow.OnWheelbarrowEnd += LaunchTruckUp;
	}
	
	void OnDisable () {
		PlayerWheelbarrow.OnWheelbarrowEnd -= LaunchTruckUp;
	}
	
	void Update () {
		DestroySelfAtEnd();
	}
	
	void DestroySelfAtEnd(){
		if(GameManager.gamePhase == GamePhase.threeEnd){
			Destroy(transform.gameObject);
		}
	}
	
	void LaunchTruckUp () {
		// Enabling gravity means the upward push arcs back down.
		rigidbody2D.gravityScale = 1f;
		
		rigidbody2D.AddForce(new Vector2(Random.Range(-20f, 20f), Random.Range(3000f, 4000f)));
		rigidbody2D.AddTorque(Random.Range(-2000f, 2000f));
	}
}
