// Stand-in for the NGUI UI kit (not the kit itself): a label's text, and tweens that only keep
// their progress, played on unscaled time.
using UnityEngine;

public class UILabel : MonoBehaviour {

	public string text = "";
}

/// <summary>
/// Plays toward the end or the start over duration seconds of unscaled time, so it runs while the
/// game is paused; at the end it turns itself off and sends callWhenFinished to eventReceiver.
/// Enabling it plays it on in its direction.
/// </summary>
public class UITweener : MonoBehaviour {

	public float duration = 1;
	public GameObject eventReceiver;
	public string callWhenFinished;
	public float tweenFactor;

	int direction = 1;

	void Update () {
		tweenFactor = Mathf.Clamp(tweenFactor + direction * Time.unscaledDeltaTime / duration, 0, 1);
		if (tweenFactor == (direction > 0 ? 1 : 0)) {
			enabled = false;
			if (eventReceiver && !string.IsNullOrEmpty(callWhenFinished)) eventReceiver.SendMessage(callWhenFinished);
		}
	}

	public void PlayForward () {
		direction = 1;
		enabled = true;
	}

	public void PlayReverse () {
		direction = -1;
		enabled = true;
	}

	public void ResetToBeginning () {
		tweenFactor = direction > 0 ? 0 : 1;
	}
}

public class TweenPosition : UITweener {
}

public class TweenScale : UITweener {
}

public class TweenAlpha : UITweener {
}
