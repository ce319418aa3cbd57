/*
 * Turns swipes and arrow keys into jet-pack pushes on the parent's Rigidbody2D during the ninja
 * stage. Input stays off until ReenableInput runs, two seconds after Start and only while
 * kangkungs remain, and WallBounce switches it off again for 0.2 seconds. Each push zeroes
 * velocity, adds a force, spawns a thruster effect and raises OnRocketBoost. The first push also
 * raises OnFirstSwipe, which PlayerNinja uses to turn on gravity.
 */
using UnityEngine;

public class PlayerNinjaSwipeInput : MonoBehaviour {
	
	private Transform _transform;
	private Rigidbody2D _rigidBody;
	private Animator anim;
	
	public bool firstSwipeInitiated;
	
	public Transform thrustersEffect;
	public Transform jetPackExhaust;
	
	public bool isSwiping;
	public Vector3 firstSwipePosition = Vector3.zero;
	public Vector3 swipeDirection = Vector3.zero;
	public float swipeMagnitude;
	
	private Vector3 _tempScale = Vector3.one;
	/// <summary>
	/// Starts false, so no swipe or key is read before ReenableInput sets it.
	/// </summary>
	private bool inputEnabled;
	
	public delegate void FirstSwipeHandler();
	public static event FirstSwipeHandler OnFirstSwipe;
	
	public delegate void RocketBoostHandler();
	public static event RocketBoostHandler OnRocketBoost;
	
	void Start() {
		_transform = transform.parent;
		_rigidBody = _transform.rigidbody2D;
		anim = GetComponent<Animator>();
		
		anim.SetTrigger("Floating");
		
		if (KangkungCounter.kangkungWheelbarrowed > 0)
			Invoke("ReenableInput", 2);
	}
	
	void Update () {
		KeyboardControls();
		Swipe();
		SetDesperationAnimation();
	}
	
	void Swipe() {
		if (inputEnabled) {
			// Detects the first bullet of the swipe.
			if ( Input.GetMouseButton(0) && !isSwiping ) {
				isSwiping = true;
				firstSwipePosition = Input.mousePosition;
			}
			
			// Registers the end of the swipe and grabs the swipe data.
			if ( !Input.GetMouseButton(0) && isSwiping ) {
				isSwiping = false; // Resets state to allow a new swipe.
	
				Vector3 swipe = Input.mousePosition - firstSwipePosition;
				
				// Detects if swipe meets required length.
				if (swipe.magnitude > 50) {
					swipeDirection = swipe.normalized;
					swipeMagnitude = Mathf.Clamp(swipe.magnitude, 100, 200);
					
					// Movement.
					_rigidBody.velocity = Vector3.zero;
					_rigidBody.AddForce(swipeDirection * swipeMagnitude * 4);
					if (GameManager.gamePhase == GamePhase.three)
						anim.SetTrigger("Fly");
					// Delayed because AddForce only changes velocity at the next physics step.
					// Read now, velocity.x would still be the zero set above, and the ninja would
					// face left.
					Invoke("SetFacingDirection", 0.05f);
					
					// First swipe. Sets gravityScale to true.
					if (!firstSwipeInitiated) {
						OnFirstSwipe();
						firstSwipeInitiated = true;
					}
					InstantiateThruster();
				}
			}
		}
	}
	
	void KeyboardControls() {
		if (inputEnabled) {
			if (Input.GetKeyDown(KeyCode.LeftArrow))
			{
				_rigidBody.velocity = Vector3.zero;
				_rigidBody.AddForce(new Vector3(-600, 250, 0));
				if (GameManager.gamePhase == GamePhase.three)
					anim.SetTrigger("Fly");
				Invoke("SetFacingDirection", 0.05f);
				InstantiateThruster();
			}
			else if (Input.GetKeyDown(KeyCode.RightArrow))
			{
				_rigidBody.velocity = Vector3.zero;
				_rigidBody.AddForce(new Vector3(600, 250, 0));
				if (GameManager.gamePhase == GamePhase.three)
					anim.SetTrigger("Fly");
				Invoke("SetFacingDirection", 0.05f);
				InstantiateThruster();
			}
			
			// A separate check so that either arrow key also counts as the first swipe.
			if (Input.GetKeyDown(KeyCode.LeftArrow) || Input.GetKeyDown(KeyCode.RightArrow)) {
				if (!firstSwipeInitiated) {
					OnFirstSwipe();
					firstSwipeInitiated = true;
				}
			}
		}
	}
	
	public void WallBounce(float bounceFactor) {
		inputEnabled = false;
		Invoke("ReenableInput", 0.2f);
		_rigidBody.velocity = Vector3.zero;
		_rigidBody.AddForce(new Vector2(bounceFactor, 300));
	}
	
	/// <summary>
	/// Input comes back only while kangkungs remain, so a bounce after the last one leaves input
	/// off.
	/// </summary>
	void ReenableInput() {
		if (KangkungCounter.kangkungWheelbarrowed > 0)
			inputEnabled = true;
	}
	
	void InstantiateThruster() {
		Instantiate(thrustersEffect, jetPackExhaust.position, thrustersEffect.rotation);
		if (OnRocketBoost != null)
			OnRocketBoost();
	}
	
	public void SetDesperationAnimation() {
		if (GameManager.gamePhase == GamePhase.threeEnd) {
			anim.SetTrigger("Falling");
		}
	}
	
	void SetFacingDirection() {
		if (_rigidBody.velocity.x > 0) {
			_tempScale.x = 1;
		}
		else {
			_tempScale.x = -1;
		}
		
		_transform.localScale = _tempScale;
	}
}
