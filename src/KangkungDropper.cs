using UnityEngine;

public class KangkungDropper : MonoBehaviour {

	public Transform droppingKangkung;
	public Transform droppingHazard;
	public Transform wheelbarrowInstructions;
	public Transform wheelbarrowKeyboardInstructions;
	public Transform wheelbarrowInstructionsSpawnPoint;
	public float minRange = -9f, maxRange = 9f;
	private int kangkungToSpawnPerSecond;
	private int alternatingHazardQueue;

	public delegate void OnEndOfKangkungDropHandler();
	public static event OnEndOfKangkungDropHandler OnEndOfKangkungDrop;

	void OnEnable (){
		GameManager.OnWheelbarrowRunStart += OnWheelbarrowRunStart;
	}
	
	void OnDisable (){
		GameManager.OnWheelbarrowRunStart -= OnWheelbarrowRunStart;
	}
	
	/// <summary>
	/// Spawn rate is harvested count over phase length, rounded up, at least 1 and capped at 20. For
	/// example, 100 harvested over 10 seconds gives 10 per second.
	/// </summary>
	void OnWheelbarrowRunStart () {
		if(InstructionsInitializer.onMobile){
			Instantiate(wheelbarrowInstructions, wheelbarrowInstructionsSpawnPoint.position, wheelbarrowInstructions.rotation);
		} else {
			Instantiate(wheelbarrowKeyboardInstructions, wheelbarrowInstructionsSpawnPoint.position, wheelbarrowKeyboardInstructions.rotation);
		}
		
		kangkungToSpawnPerSecond = Mathf.Clamp(Mathf.CeilToInt(
				(float)KangkungCounter.kangkungHarvested / GameManager.wheelbarrowDuration), 1, 20);
		Debug.Log("Kangkungs to spawn per second: " + kangkungToSpawnPerSecond);
		
		Debug.Log("Total Kangkungs Harvested: " + KangkungCounter.kangkungHarvested);
		
		// Spawns once a second after a one-second delay, giving the instructions time to show.
		InvokeRepeating("SpawnKangkungs", 1.0f, 1.0f);
	}
	
	/// <summary>
	/// Every drop in one tick shares a single x position, so they fall as a bunch.
	/// </summary>
	void SpawnKangkungs(){
		Vector3 spawnPoint = this.transform.position;
		spawnPoint.x = Random.Range(minRange, maxRange);
		alternatingHazardQueue++;
		
		// The counter makes a hazard fall on every second tick only.
		if(alternatingHazardQueue % 2 == 0){
			Instantiate(droppingHazard, spawnPoint, droppingHazard.rotation);
		}
		
		for(int iteratorInt = 0;iteratorInt < kangkungToSpawnPerSecond; iteratorInt++){
			// DroppingKangkung only lowers the pool in its own Start, so this check counts the spawns
			// already made in the same tick.
			if(KangkungCounter.kangkungHarvested > iteratorInt){
				Instantiate(droppingKangkung, spawnPoint, droppingKangkung.rotation);
				
			} else {
				CancelInvoke("SpawnKangkungs");
				// The speed change comes before the event so listeners already see the new speed.
				GameManager.gameSpeed = 40f;
				OnEndOfKangkungDrop();
				break;
			}
		}
	}
	
	/// <summary>
	/// Stops spawning and turns itself off once the game leaves the wheelbarrow phase.
	/// </summary>
	void Update () {
		if(GameManager.gamePhase == GamePhase.twoEnd || GameManager.gamePhase == GamePhase.three){
			CancelInvoke("SpawnKangkungs");
			gameObject.SetActive(false);
		}
	}
}
