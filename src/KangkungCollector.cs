using UnityEngine;

/// <summary>
/// The running hero's collector box: every kangkung it meets is harvested.
/// </summary>
public class KangkungCollector : MonoBehaviour {

	public delegate void HarvestHandler();
	public static event HarvestHandler OnHarvest;

	void OnTriggerEnter2D(Collider2D other) {
		if (other.tag == "Kangkung") {
			other.GetComponent<Kangkung>().SetSpriteToHarvested();
			OnHarvest();
		}
	}
}
