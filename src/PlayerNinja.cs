/*
 * Drives the ninja stage through the parent object's Rigidbody2D. Gravity comes on after the first
 * swipe, or once no kangkung remain in phase three. Touching a kangkung detaches the hinge and
 * raises save events, and hitting the floor or falling below y = 0 ends the stage. Update checks
 * GameManager.gamePhase each frame, and trigger callbacks can move the phase to threeEnd.
 * EndNinjaGame runs its body once: it sets gamePhase to endGame and raises OnNinjaGameEnd.
 */
using UnityEngine;

public class PlayerNinja : MonoBehaviour {
	
	public HingeJoint2D hinge;
	
	public Transform explosionEffect;
	public Transform kangkungSaveEffect;
	
	public PlayerNinjaSwipeInput playerNinjaSwipeInput;
	
	private Transform _transform;
	private Rigidbody2D _rigidBody;
	
	private bool crashed;
	private bool fallingAudioPlayed;
	
	public delegate void OnKangkungSaveHandler();
	public static event OnKangkungSaveHandler OnKangkungSave;
	
	public delegate void NinjaGameEndHandler();
	public static event NinjaGameEndHandler OnNinjaGameEnd;
	
	public delegate void LastKangkungCollectedHandler();
	public static event LastKangkungCollectedHandler OnLastKangkungCollected;
	
	void OnEnable() {
		PlayerNinjaSwipeInput.OnFirstSwipe += OnFirstSwipe;
	}
	
	void OnDisable() {
		PlayerNinjaSwipeInput.OnFirstSwipe -= OnFirstSwipe;
	}
	
	void Start () {
		// The physics body and position belong to the parent, not this object, so all movement
		// here acts on the parent.
		_transform = transform.parent;
		_transform.position = new Vector3(0,100,0);
		_rigidBody = _transform.rigidbody2D;
	}
	
	void Update () {
		CheckGravity();
	}
	
	void CheckGravity() {
		// Runs every frame while in threeEnd. Horizontal speed is zeroed so the ninja drops
		// straight down, and swipe input is turned off so it can no longer push back.
		if (GameManager.gamePhase == GamePhase.threeEnd) {
			if (!fallingAudioPlayed) {
				fallingAudioPlayed = true;
				audio.PlayDelayed(1);
			}
			EndGameWhenCrash();
			_rigidBody.velocity = new Vector2(0, _rigidBody.velocity.y);
			_rigidBody.gravityScale = 1;
			playerNinjaSwipeInput.SetDesperationAnimation();
			playerNinjaSwipeInput.enabled = false;
		}
		else if (GameManager.gamePhase == GamePhase.three && KangkungCounter.kangkungWheelbarrowed <= 0) {
			_rigidBody.gravityScale = 1;
		}
	}
	
	void EndGameWhenCrash() {
		Debug.Log(_transform.position.y);
		// Below y = 0 counts as a crash even without touching a Floor trigger.
		if (_transform.position.y < 0) {
			EndNinjaGame();
		}
	}
	
	void OnFirstSwipe() {
		_rigidBody.gravityScale = 1;
		DetachHinge();
	}
	
	void OnTriggerEnter2D(Collider2D other) {
		if (other.tag == "Kangkung") {
			GetKangkung(other.transform);
		}
		else if (other.tag == "FlightBlocks") {
			other.SendMessage("ResetBlock");
			if (playerNinjaSwipeInput.enabled)
				playerNinjaSwipeInput.WallBounce(other.GetComponent<FlightBlocks>().bounce);
		}
		else if (other.tag == "FlightDisabler") {
			KangkungCounter.kangkungWheelbarrowed = 0;
			GameManager.gamePhase = GamePhase.threeEnd;
		}
		else if (other.tag == "Floor") {
			EndNinjaGame();
		}
	}
	
	void OnTriggerStay2D(Collider2D other) {
		if (other.tag == "Floor") {
			EndNinjaGame();
		}
	}
	
	void GetKangkung(Transform kangkung) {
		DetachHinge();
		Instantiate(kangkungSaveEffect, kangkung.position, kangkungSaveEffect.rotation);
		kangkung.gameObject.SendMessage("DestroyThisKangkung");
		OnKangkungSave();
		if (KangkungCounter.kangkungWheelbarrowed <= 0 && OnLastKangkungCollected != null)
			OnLastKangkungCollected();
	}
	
	void DetachHinge() {
		if (hinge.enabled) {
			hinge.enabled = false;
			hinge.transform.parent = null;
		}
	}
	
	void EndNinjaGame() {
		// crashed makes the body run only once, though Update and OnTriggerStay2D can call this
		// every frame.
		if (!crashed) {
			crashed = true;
			GameManager.gamePhase = GamePhase.endGame;
			Vector3 tempPos = _transform.position;
			tempPos.y += 3.64f; // Dito ay position ni explosiveEffect tuwing ibabagsak
			Instantiate(explosionEffect, tempPos, explosionEffect.rotation);
			_transform.rigidbody2D.gravityScale = 0;
			_transform.rigidbody2D.velocity = Vector3.zero;
			OnNinjaGameEnd();
		}
	}
}
