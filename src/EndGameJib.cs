/*
 * Sets the Idle trigger on its Animator once at start.
 */
using UnityEngine;

public class EndGameJib : MonoBehaviour {

	void Start () {
		GetComponent<Animator>().SetTrigger("Idle");
	}
	
	void Update () {
		
	}
}
