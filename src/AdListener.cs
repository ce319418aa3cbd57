/*
 * Declares a native ad function linked into the app binary itself.
 */
using UnityEngine;
using System.Runtime.InteropServices;

public class AdListener : MonoBehaviour {

	[DllImport ("__Internal")]
	 public static extern int ShowAd(bool isHidden, int posId);
}
