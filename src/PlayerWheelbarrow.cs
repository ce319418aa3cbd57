/*
 * Ends the wheelbarrow stage when, in phase two, it touches an EndBlockade or ExplosiveHazard. An
 * explosion is spawned 5 units above and OnWheelbarrowEnd is raised. Then input, collider and
 * trail are switched off, and the object is deactivated last.
 */
using UnityEngine;

public class PlayerWheelbarrow : MonoBehaviour {
	
	public PlayerWheelbarrowInput playerWheelbarrowInput;
	public GameObject rightSideRunTrailEffect;
	
	public Transform explosionEffect;
	
	public delegate void WheelbarrowEndHandler();
	public static event WheelbarrowEndHandler OnWheelbarrowEnd;
	
	void Start() {
		GetComponent<Animator>().SetTrigger("Wheelbarrow");
		rightSideRunTrailEffect.SetActive(true);
	}
	
	void OnTriggerEnter2D(Collider2D other) {
		if (GameManager.gamePhase == GamePhase.two) {
			if (other.tag == "EndBlockade" || other.tag == "ExplosiveHazard") {
				Vector3 tempPos = transform.position;
				tempPos.y += 5f; // Dito ay position ni explosiveEffect tuwing ibabagsak
				Instantiate(explosionEffect, tempPos, explosionEffect.rotation);
				StopTheWheelbarrowGame();
			}
		}
	}

	void StopTheWheelbarrowGame() {
		OnWheelbarrowEnd();
		playerWheelbarrowInput.enabled = false;
		collider2D.enabled = false;
		rightSideRunTrailEffect.SetActive(false);
		gameObject.SetActive(false);
	}
}
