/*
 * Ends the running stage when the runner hits a Hazard in phase one. It raises OnRunEnd, switches
 * off input, colliders and trail, and plays the rolling animation. From then on, Update slides the
 * parent right at 45 units per second.
 */
using UnityEngine;

public class PlayerRun : MonoBehaviour {
	
	public PlayerRunInput playerRunInput;
	public BoxCollider2D kangkungCollector;
	public GameObject leftSideRunTrailEffect;
	
	public Animator anim;
	
	public Transform smokeEffect;
	
	private Transform _transform;
	private bool exitToRight;
	
	public delegate void RunEndHandler();
	public static event RunEndHandler OnRunEnd;
	
	void OnEnable() {
		KangkungCollector.OnHarvest += OnHarvest;
	}
	
	void OnDisable() {
		KangkungCollector.OnHarvest -= OnHarvest;
	}
	
	void Start () {
		_transform = transform.parent;
	}
	
	void OnHarvest() {
		anim.SetTrigger("Slash");
	}
	
	void OnTriggerEnter2D(Collider2D other) {
		if (GameManager.gamePhase == GamePhase.one && other.tag == "Hazard") {
			StopTheRunningGame();
			Instantiate(smokeEffect, _transform.position, smokeEffect.rotation);
		}
	}
	
	void StopTheRunningGame() {
		OnRunEnd();
		playerRunInput.enabled = false;
		// Turning the colliders off stops further hazard and kangkung triggers while the runner
		// rolls away.
		collider2D.enabled = false;
		kangkungCollector.enabled = false;
		leftSideRunTrailEffect.SetActive(false);
		GetComponent<Animator>().SetTrigger("Rolling");
		exitToRight = true;
	}
	
	void Update() {
		ExitToRight();
		WakePhysicsCollider();
	}
	
	void ExitToRight() {
		if (exitToRight) {
			_transform.Translate(Vector3.right * Time.deltaTime * 45f);
		}
	}
	
	void WakePhysicsCollider() {
		Vector3 tempPos = _transform.position;
		_transform.position = tempPos;
	}
}
