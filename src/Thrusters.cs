/*
 * Plays one clip, picked at random from thrusterClips, when the object starts.
 */
using UnityEngine;

public class Thrusters : MonoBehaviour {
	
	public AudioClip[] thrusterClips;
	
	// Use this for initialization
	void Start () {
	
		audio.clip = thrusterClips[Random.Range(0, thrusterClips.Length)];
		audio.Play();
		
	}
}
