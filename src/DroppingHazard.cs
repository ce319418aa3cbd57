/*
 * A falling hazard that spins to a random angle on start. When it touches the floor, it raises a
 * static explosion event, spawns the effect and destroys its parent object.
 */
using UnityEngine;

public class DroppingHazard : MonoBehaviour {

	public Transform explosion;

	public delegate void ExplosionHandler();
	public static event ExplosionHandler OnExplosion;

	void Start () {
		RotateRandomly();
	}
	
	void RotateRandomly(){
		transform.Rotate(Vector3.forward, Random.Range(0f, 360f));
	}
	
	void OnTriggerEnter2D(Collider2D other){
		if(other && other.tag == "Floor"){
			// Destroy takes effect only at the end of the frame, so disabling the trigger first
			// stops a second floor contact from exploding again.
			collider2D.enabled = false;
			Explode();
		}
		
	}
	
	public void Explode () {
		if (OnExplosion != null)
			OnExplosion();
		Instantiate(explosion, transform.position, explosion.rotation);
		Destroy(transform.parent.gameObject);
	}
}
