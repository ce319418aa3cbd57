/*
 * Moves the runner between three lanes. A mouse press and release feed GestureSystem, whose
 * recognised gesture name picks the lane, and the up and down arrows do the same. Each frame the
 * parent slides toward the chosen lane.
 */
using UnityEngine;

public class PlayerRunInput : MonoBehaviour {
	
	public Transform[] lanes;
	public AudioClip swishSound1;
	public AudioClip swishSound2;
	
	private AudioSource _audio;
	private GestureSystem gs;
	private Transform _transform;
	
	public int curLane = 1;
	public float speed = 10;
	
	void Awake() {
		gs = GetComponent<GestureSystem>();
		_transform = transform.parent;
		_audio = audio;
	}
	
	void Update () {
		if (Input.GetMouseButtonDown(0)) {
			OnTouchDown();
		}
		else if (Input.GetMouseButtonUp(0)) {
			OnTouchUp();
		}

		MoveToLane();
		KeyboardControls();
	}
	
	void KeyboardControls() {
		if (Input.GetKeyDown(KeyCode.DownArrow))
		{
			SwapLane("SwipeDown");
		}
		else if (Input.GetKeyDown(KeyCode.UpArrow))
		{
			SwapLane("SwipeUp");
		}
	}
	
	void OnTouchDown() {
		gs.StartMouseRecord();
	}
	
	void OnTouchUp() {
		gs.StopMouseRecord();
		SwapLane(gs.GetLastRecognicedGesture());
	}
	
	void SwapLane(string gesture) {
		// The switch is this if's body, so lane changes happen only in phases one and two; any
		// gesture other than SwipeUp or SwipeDown is ignored.
		if (GameManager.gamePhase == GamePhase.one || GameManager.gamePhase == GamePhase.two)
		
		switch(gesture){
		    case "SwipeUp" :
				// curLane stays within 0–2 and starts at 1, so lanes needs at least three entries.
				if (curLane != 2) {
					curLane += 1;
					_audio.PlayOneShot(swishSound1);
				}
		      break;
		
		    case "SwipeDown" :
				if (curLane != 0) {
					curLane -= 1;
					_audio.PlayOneShot(swishSound2);
				}
		      break;
		}		
	}
	
	void MoveToLane() {
		_transform.position = Vector3.MoveTowards(
			_transform.position,
			lanes[curLane].position,
			Time.deltaTime * speed);
	}
}
