/*
 * A vegetable dropped during the wheelbarrow run. On start it takes one from the harvested pool,
 * jitters its spawn within offset and picks a spin speed, and it is removed after life seconds.
 * Hitting the floor spawns chunks and lowers the total count.
 */
using UnityEngine;

public class DroppingKangkung : MonoBehaviour {

	public Transform _model;
	public Transform kangkungChunksEffect;
	
	private Transform _transform;
	private float rotationSpeed;
	public float life = 5f;
	
	public Vector2 offset = Vector2.zero;
	
	void Start () {
		Destroy (gameObject, life);
		_transform = transform;
		RandomizeSpawnLocation();
		// Spin in degrees per second, in either direction.
		rotationSpeed = Random.Range(-180f, 180f);
		CountKangkung();
	}
	
	void CountKangkung(){
		KangkungCounter.kangkungHarvested--;
	}
	
	void RandomizeSpawnLocation(){
		// Offset is a half-range: with x at 2 and offset.x at 1, the vegetable lands anywhere from
		// 1 to 3.
		float maxWidth = _transform.position.x + offset.x;
		float minWidth = _transform.position.x - offset.x;
		
		float maxHeight = _transform.position.y + offset.y;
		float minHeight = _transform.position.y - offset.y;
		
		_transform.position = new Vector3(
		Random.Range(minWidth, maxWidth), Random.Range(minHeight, maxHeight), _transform.position.z);
	}
	
	void Update () {
		RotateThisKangkung();
	}
	
	void RotateThisKangkung(){
		transform.Rotate(Vector3.forward * Time.deltaTime * rotationSpeed);
	}
	
	void OnTriggerEnter2D(Collider2D other){
		if(other.tag == "Floor"){
			DestroyThisKangkung();
		}
	}
	
	void DestroyThisKangkung(){
		Instantiate(kangkungChunksEffect, _transform.position, kangkungChunksEffect.rotation);
		KangkungCounter.kangkungHarvestedInTotal--;
		Destroy (gameObject);
	}
}
