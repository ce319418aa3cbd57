/*
 * Spawns airborne vegetables for the jetpack phase from the stock wheelbarrowed earlier. A jump
 * start sets the wave size, shows touch or keyboard instructions and schedules the first wave two
 * seconds later. In phase three, each destroyed vegetable lowers both the on-screen count and the
 * stock, then spawns a replacement. When the stock reaches zero, the phase moves to its end.
 */
using UnityEngine;

public class AirborneKangkungSpawner : MonoBehaviour {

	public Transform airborneKangkung;
		
	/// <summary>
	/// Wave size, clamped to 10 to 30. For example, 150 wheelbarrowed gives 15, and 55 gives 5.5,
	/// which is raised to 10.
	/// </summary>
	private int kangkungToSpawnPerSection;
	/// <summary>
	/// Counts vegetables spawned and not yet destroyed. It is kept no higher than the stock, so
	/// on-screen vegetables never outnumber what is left.
	/// </summary>
	private int numberOfKangkungsLeftInThisSection;

	public Transform jetPackInstructions3;
	public Transform jetPackKeyboardInstructions3;
	public Transform instructionsPoint;

	void OnEnable () {
		GameManager.OnNinjaJumpStart += OnNinjaJumpStart;
		AirborneKangkung.OnAirborneKangkungDestroy += OnAirborneKangkungDestroy;
	}
	
	void OnDisable () {
		GameManager.OnNinjaJumpStart -= OnNinjaJumpStart;
		AirborneKangkung.OnAirborneKangkungDestroy -= OnAirborneKangkungDestroy;
	}
	
	void OnNinjaJumpStart (){
		kangkungToSpawnPerSection = Mathf.CeilToInt(
				Mathf.Clamp(KangkungCounter.kangkungWheelbarrowed / 10f, 10, 30));
		Invoke("SpawnKangkungs", 2f);
		
		Transform instructions = null;
			
		if(InstructionsInitializer.onMobile) {
			instructions = Instantiate(jetPackInstructions3,
				instructionsPoint.position, jetPackInstructions3.rotation) as Transform;
		} else {
			instructions = Instantiate(jetPackKeyboardInstructions3,
				instructionsPoint.position, jetPackKeyboardInstructions3.rotation) as Transform;
		}
		
		// Parenting to the point makes the instructions move with it.
		instructions.parent = instructionsPoint;
	}
	
	void SpawnKangkungs () {
		if(KangkungCounter.kangkungWheelbarrowed > 0){
			for (var iteratorInt = 0; iteratorInt < kangkungToSpawnPerSection; iteratorInt++) {
				SpawnOneKangkung();
			}
		}
	}
	
	/// <summary>
	/// Does nothing once every vegetable in stock is on screen, so a wave can come in smaller than a
	/// full section.
	/// </summary>
	void SpawnOneKangkung(){
		if(KangkungCounter.kangkungWheelbarrowed > numberOfKangkungsLeftInThisSection){
			Vector3 spawnPoint = this.transform.position;
			spawnPoint.x = Random.Range(-9f, 9f);
			spawnPoint.y += Random.Range(-3f, 3f);
			Instantiate(airborneKangkung, spawnPoint, airborneKangkung.rotation);
			numberOfKangkungsLeftInThisSection++;
		}
	}
	
	void OnAirborneKangkungDestroy () {
		if(GameManager.gamePhase == GamePhase.three){
			// Only phase three counts, so destroys in other phases leave the stock and section
			// count untouched.
			numberOfKangkungsLeftInThisSection--;
			KangkungCounter.kangkungWheelbarrowed--;
			Debug.Log("Kangkungs Left This Section: " + numberOfKangkungsLeftInThisSection);
			Debug.Log("Kangkungs Left: " + KangkungCounter.kangkungWheelbarrowed);
			
			// Each destroy is replaced one for one, which keeps the wave size steady until the
			// stock runs short.
			if(KangkungCounter.kangkungWheelbarrowed > 0){
				SpawnOneKangkung();
			} else {
				EndTheKangkungGame();
			}
		}
	}
	
	void EndTheKangkungGame(){
		GameManager.gamePhase = GamePhase.threeEnd;
		// Cancels any first wave that is still scheduled.
		CancelInvoke("SpawnKangkungs");
	}
}
