using UnityEngine;

public class LanesPosition : MonoBehaviour {
	
	public Vector3 newPos = new Vector3(20, 0, 0);
	public float topAndBottomOffset;
	
	public Transform topPos;
	public Transform bottomPos;
	
	void OnEnable() {
		GameManager.OnWheelbarrowRunStart += OnWheelbarrowRunStart;
	}
	
	void OnDisable() {
		GameManager.OnWheelbarrowRunStart -= OnWheelbarrowRunStart;
	}
	
	/// <summary>
	/// Done once, when the wheelbarrow run starts; the offsets are added to the current world x, so
	/// a second call would push the two ends apart again.
	/// </summary>
	void OnWheelbarrowRunStart() {
		// Move whole lanes a little to the right.
		transform.localPosition = newPos;
		
		// Adjust the positions of the top and bottom Kangkungs.
		Vector3 tempPosT = topPos.position;
		Vector3 tempPosB = bottomPos.position;
		
		// Top moves left and bottom moves right by the same amount, e.g. with an offset of 2, x 10
		// becomes 8 and 12.
		tempPosT.x -= topAndBottomOffset;
		tempPosB.x += topAndBottomOffset;
		
		topPos.position = tempPosT;
		bottomPos.position = tempPosB;
	}
}
