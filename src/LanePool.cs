/*
 * Chooses and instantiates the next land segment whenever LandSpawner reports a spawn position. In
 * phase two it places empty segments until KangkungDropper signals that the drop has finished, and
 * end segments after that. In any other phase it picks a random prefab from a difficulty set
 * chosen by GameManager.gameTime.
 */
using UnityEngine;

public class LanePool : MonoBehaviour {
	
	public Transform[] superEasySet = new Transform[10];
	public Transform[] easySet = new Transform[10];
	public Transform[] mediumSet = new Transform[10];
	public Transform[] hardSet = new Transform[10];
	public Transform[] superHardSet = new Transform[10];
	public Transform endSet;
	public Transform emptySet;
	
	bool allKangkungHasDropped;
	
	void OnEnable () {
		
		LandSpawner.SpawnLand += SpawnLand;
		KangkungDropper.OnEndOfKangkungDrop += OnEndOfKangkungDrop;
		
	}
	
	void OnDisable () {
		
		LandSpawner.SpawnLand -= SpawnLand;
		KangkungDropper.OnEndOfKangkungDrop -= OnEndOfKangkungDrop;
		
	}
	
	void SpawnLand (Vector3 spawnPos) {
		
		if (GameManager.gamePhase == GamePhase.two) {
			if (!allKangkungHasDropped) {
				Instantiate(emptySet, spawnPos, emptySet.rotation);
			}
			else {
				Instantiate(endSet, spawnPos, endSet.rotation);
			}
		}
		else {
			Transform landSet = GetRandomLand();
			Instantiate (landSet, spawnPos, landSet.rotation);
		}
		
	}
	
	Transform GetRandomLand () {
		
		Transform landSet = null;
		
		// The thresholds are in seconds: below 4 is super easy, 4-11 easy, 12-21 medium, 22-39
		// hard, and 40 or more super hard; e.g. gameTime 15 draws from mediumSet.
		if (GameManager.gameTime < 4) {
			// Integer Random.Range excludes the upper bound, so any slot can be picked.
			landSet = superEasySet[Random.Range(0, superEasySet.Length)];
			return landSet;
		}
		else if (GameManager.gameTime < 12) {
			landSet = easySet[Random.Range(0, easySet.Length)];	
			return landSet;
		}
		else if (GameManager.gameTime < 22) {
			landSet = mediumSet[Random.Range(0, mediumSet.Length)];	
			return landSet;
		}
		else if (GameManager.gameTime < 40) {
			landSet = hardSet[Random.Range(0, hardSet.Length)];	
			return landSet;
		}
		else if (GameManager.gameTime >= 40) {
			landSet = superHardSet[Random.Range(0, superHardSet.Length)];
		}
		
		return landSet;
		
	}
	
	void OnEndOfKangkungDrop () {
		allKangkungHasDropped = true;
	}
}
