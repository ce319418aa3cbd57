using UnityEngine;

/// <summary>
/// A round-three kangkung; the jetpack hero saves it by flying into it.
/// </summary>
public class AirborneKangkung : MonoBehaviour {

	public delegate void AirborneKangkungDestroyHandler();
	public static event AirborneKangkungDestroyHandler OnAirborneKangkungDestroy;

	void DestroyThisKangkung () {
		OnAirborneKangkungDestroy();
		Destroy(gameObject);
	}
}
