using UnityEngine;

/// <summary>
/// Moves its lane set at the game's speed; once it has gone its length, it asks for the next set
/// where it began.
/// </summary>
public class LandSpawner : MonoBehaviour {

	public delegate void SpawnLandHandler(Vector3 spawnPos);
	public static event SpawnLandHandler SpawnLand;

	public float length;

	private Vector3 startPos;
	private bool landSpawned;

	void Start () {
		startPos = transform.position;
	}
	
	void Update () {
		transform.Translate(Vector3.right * GameManager.gameSpeed * Time.deltaTime);
		
		if (!landSpawned && Mathf.Abs(transform.position.x - startPos.x) >= length) {
			landSpawned = true;
			SpawnLand(startPos);
		}
	}
}
