using UnityEngine;

public class SoundRandomizer : MonoBehaviour {
	
	public AudioClip[] clips = new AudioClip[1];
	
	// Use this for initialization
	void Start () {
		
		// Picks any index from 0 to Length - 1; the array needs at least one clip.
		audio.clip = clips[Random.Range(0, clips.Length)];
		audio.Play();
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
