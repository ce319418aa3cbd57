/*
 * Drives a three-phase run. A one-second repeating tick counts gameTime and, in phase one, raises
 * the scroll speed at set seconds. When the run, wheelbarrow and ninja stages report their end
 * through events, it moves gamePhase to the matching end state, sets the speed, and after a short
 * Invoke delay starts the next phase and raises its own start event. Other scripts read the static
 * gameSpeed, gameTime and gamePhase directly.
 */
using UnityEngine;

public class GameManager : MonoBehaviour {
	
	//Event handling
	public delegate void WheelbarrowRunStart ();
	public static event WheelbarrowRunStart OnWheelbarrowRunStart;
	
	public delegate void NinjaJumpStart ();
	public static event NinjaJumpStart OnNinjaJumpStart;

	public delegate void GameEndHandler ();	
	public static event GameEndHandler OnGameEnd;
		
	void OnEnable () {
		PlayerRun.OnRunEnd += OnRunEnd;
		PlayerWheelbarrow.OnWheelbarrowEnd += OnWheelbarrowEnd;
		PlayerNinja.OnNinjaGameEnd += OnNinjaGameEnd;
	}
	
	void OnDisable () {
		PlayerRun.OnRunEnd -= OnRunEnd;
		PlayerWheelbarrow.OnWheelbarrowEnd -= OnWheelbarrowEnd;
		PlayerNinja.OnNinjaGameEnd -= OnNinjaGameEnd;
	}
	
	/// <summary>
	/// The sign differs by phase: phase one uses negative values down to -40, phase two sets +15,
	/// and the end states and phase three set 0.
	/// </summary>
	public static float gameSpeed = -10f;
	public static int wheelbarrowDuration = 20;
	
	public static int gameTime;
	public static GamePhase gamePhase;
	
	void Start () {
		
		InitializeGameVariables();
		InvokeRepeating("CountGameTime", 0, 1);
		
	}
	
	void InitializeGameVariables () {
		
		gameSpeed = -10f;
		gameTime = 0;
		gamePhase = GamePhase.one;
		
	}
	void CountGameTime () {
		
		gameTime++;
		
		SetRunningGameSpeed();
			
	}
	
	void SetRunningGameSpeed () {
		
		if (gamePhase == GamePhase.one) {
			// Only the listed seconds change the speed, so it holds between them; e.g. at tick 4
			// it becomes -14 and stays there until tick 10.
			switch (gameTime) {
				case 4:
					gameSpeed = -14f;
					break;
				case 10:
					gameSpeed = -16f;
					break;
				case 16:
					gameSpeed = -18f;
					break;
				case 22:
					gameSpeed = -21f;
					break;
				case 30:
					gameSpeed = -25f;
					break;
				case 40:
					gameSpeed = -30f;
					break;
				case 50:
					gameSpeed = -34f;
					break;
				case 60:
					gameSpeed = -40f;
					break;
			}
		}
		
	}
	
	void Update () {
		
		Debugs();
		
	}
	
	void Debugs () {
		
		if (Input.GetKeyDown(KeyCode.H)) {
			Debug.Log("All player data has been erased");
			PlayerPrefs.DeleteAll();
		}
		
		if (Input.GetKeyDown(KeyCode.J)) {
			Debug.Log("Skipping to level 3");
			KangkungCounter.kangkungWheelbarrowed = 1000;
			gamePhase = GamePhase.three;
		}
		
	}
	
	void OnRunEnd () {
		gamePhase = GamePhase.oneEnd;
		gameSpeed = 0;
		// Waits one second in the stopped oneEnd state before phase two begins.
		Invoke("StartWheelbarrowRun", 1f);
	}
	
	void StartWheelbarrowRun () {
		gamePhase = GamePhase.two;
		gameTime = 0;
		gameSpeed = 15f;
		OnWheelbarrowRunStart();
	}
	
	void OnWheelbarrowEnd () {
		gamePhase = GamePhase.twoEnd;
		gameSpeed = 0;
		Invoke("StartNinjaJump", 0.5f);
	}
	
	void StartNinjaJump () {
		gamePhase = GamePhase.three;
		gameTime = 0;
		gameSpeed = 0;
		OnNinjaJumpStart();
	}
		
	void OnNinjaGameEnd () {
		
		//Destroys all the hazard objects in level 3
		GameObject[] hazardObjects = GameObject.FindGameObjectsWithTag("Hazard");
		foreach(GameObject haz in hazardObjects) {
			if (haz != null)
				Destroy(haz);
		}
		
		OnGameEnd();
		
	}
}
