using UnityEngine;

public class SelfDestruct : MonoBehaviour {

	public float life = 1;
	
	// Use this for initialization
	void Start () {
		
		// Removes this object life seconds after it starts, one second by default.
		Destroy(gameObject, life);
		
	}
}
