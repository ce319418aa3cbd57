// Stand-in for the gesture recogniser asset (not the asset itself): it records the pointer's stroke
// and names it by its main direction.
using UnityEngine;

public class GestureSystem : MonoBehaviour {

	Vector3 strokeStart, strokeEnd;
	bool recording;

	public void StartMouseRecord () {
		recording = true;
		strokeStart = strokeEnd = Input.mousePosition;
	}

	void Update () {
		if (recording) strokeEnd = Input.mousePosition;
	}

	public void StopMouseRecord () {
		recording = false;
		strokeEnd = Input.mousePosition;
	}

	/// <summary>
	/// "SwipeUp", "SwipeDown", "SwipeLeft" or "SwipeRight"; "" for a stroke under 30 pixels.
	/// </summary>
	public string GetLastRecognicedGesture () {
		Vector3 stroke = strokeEnd - strokeStart;
		if (stroke.magnitude < 30) return "";
		if (Mathf.Abs(stroke.x) > Mathf.Abs(stroke.y)) return stroke.x > 0 ? "SwipeRight" : "SwipeLeft";
		return stroke.y > 0 ? "SwipeUp" : "SwipeDown";
	}
}
