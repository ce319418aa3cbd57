/*
 * Drives the camera from the game phase. The per-frame step picks a target position, and the
 * physics step either eases toward that target or follows the player. Phases one, two and the end
 * game move toward the target, while the jetpack phase and its end follow the player vertically.
 * Run-end and wheelbarrow-end events reset the target to a close framing.
 */
using UnityEngine;

public class CameraZoom : MonoBehaviour {

	/// <summary>
	/// Start seeds this with the camera's own position, so the camera stays put until a phase sets
	/// a target.
	/// </summary>
	public Vector3 cameraTargetDistance = Vector3.zero;
	public Transform player;
	public Transform playerBoundary;
	
	private Transform _transform;
	
	void OnEnable () {
		PlayerRun.OnRunEnd += OnRunEnd;
		PlayerWheelbarrow.OnWheelbarrowEnd += OnWheelbarrowEnd;
	}
	
	void OnDisable () {
		PlayerRun.OnRunEnd -= OnRunEnd;
		PlayerWheelbarrow.OnWheelbarrowEnd -= OnWheelbarrowEnd;
	}
	
	void Start () {
		player = GameObject.FindGameObjectWithTag("Player").transform;
		_transform = transform;
		cameraTargetDistance = transform.position;
	}
	
	void Update(){
		SetCameraDistance();
	}
	
	void FixedUpdate () {
		if(GameManager.gamePhase == GamePhase.one){
			MoveToTargetDistance(false);
		} else if (GameManager.gamePhase == GamePhase.two){	
			MoveToTargetDistance(true);
		} else if (GameManager.gamePhase == GamePhase.three){
			TrackPlayerByVerticalStep();
		} else if (GameManager.gamePhase == GamePhase.threeEnd){
			TrackPlayerVertically();
		} else if (GameManager.gamePhase == GamePhase.endGame){
			MoveToTargetDistance(false);
		}
	}
	
	void SetCameraDistance () {
		if(GameManager.gamePhase == GamePhase.one){
			// Targets change only at the exact times listed and hold in between, pulling the
			// camera back and up as the run goes on.
			switch(GameManager.gameTime){
			case 1:
				cameraTargetDistance = new Vector3(0, 0, -20);
				break;
			case 4:
				cameraTargetDistance = new Vector3(0.5f, 1, -21);
				break;
			case 10:
				cameraTargetDistance = new Vector3(1, 1.5f, -22);
				break;
			case 16:
				cameraTargetDistance = new Vector3(2, 2, -23);
				break;
			case 22:
				cameraTargetDistance = new Vector3(3, 2.5f, -25);
				break;
			case 30:
				cameraTargetDistance = new Vector3(4, 2.8f, -26);
				break;
			case 40:
				cameraTargetDistance = new Vector3(5, 3, -27);
				break;
			}
		} 
		
		if (GameManager.gamePhase == GamePhase.two){
			cameraTargetDistance = new Vector3(2, 14.5f, -23);
		}
		
		if (GameManager.gamePhase == GamePhase.endGame){
			// Recomputed every frame so the close end-game shot keeps following the player.
			cameraTargetDistance = new Vector3(player.position.x, player.position.y + 2, -8);
		}
	}
	
	void MoveToTargetDistance (bool gradualOverTime) {
		if(gradualOverTime){
			// MoveTowards moves at most 0.5 units per physics step, a constant speed.
			_transform.position = Vector3.MoveTowards(_transform.position, 
			cameraTargetDistance, 0.5f);
		} else if (!gradualOverTime){
			// Lerp by 0.1 covers a tenth of the remaining gap each step, so the camera slows as it
			// nears the target.
			_transform.position = Vector3.Lerp(_transform.position, 
			cameraTargetDistance, 0.1f);
		}
	}
	
	void TrackPlayerByVerticalStep () {
		// For the first three seconds the camera stays close on the player. After that it moves
		// only while the player is more than one unit above the boundary, aiming 4 units above the
		// player.
		if(GameManager.gameTime < 3){
			_transform.position = Vector3.Lerp(_transform.position, new Vector3(0, player.position.y + 2, -15), 
				Time.deltaTime * 2);
		} else if(player.position.y - playerBoundary.position.y > 1){
			_transform.position = Vector3.Lerp(_transform.position, new Vector3(0, player.position.y + 4, -15), 
				Time.deltaTime * 1);
		}
	}
	
	void TrackPlayerVertically(){
		switch (GameManager.gamePhase){
		
		case GamePhase.three:
			if(GameManager.gameTime < 3){
				_transform.position = Vector3.Lerp(_transform.position, new Vector3(0, player.position.y + 2, -15), 
					Time.deltaTime * 2);
			} else {
				_transform.position = Vector3.Lerp(_transform.position, new Vector3(0, player.position.y + 2, -15), 
					Time.deltaTime * 10);
			}
			break;
		
		case GamePhase.threeEnd:
			// A factor of 30 times deltaTime, 0.6 at a 0.02 s step, closes most of the gap every
			// step.
			_transform.position = Vector3.Lerp(_transform.position, new Vector3(0, player.position.y + 2, -15), 
					Time.deltaTime * 30);
			break;
		}	
	}
	
	/// <summary>
	/// Both end events set the same close framing, and the phases that ease toward the target then
	/// move there.
	/// </summary>
	void OnRunEnd () {
		cameraTargetDistance = new Vector3(0, 1, -10);
	}
	
	void OnWheelbarrowEnd () {
		cameraTargetDistance = new Vector3(0, 1, -10);
	}
}
