// Stand-in for the Flurry ad SDK (an ad service, not the SDK itself): its events are never raised
// here, and it keeps one listener object through scene loads.
using System;
using UnityEngine;

namespace FlurryAdLib {

	public delegate void FlurryAdErrorHandler (string error);

	public static class FlurryAdAgent {

		public static event Action OnReceiveAd, OnPresentScreen, OnDismissScreen, OnLeaveApplication;
		public static event Action OnReceiveAdInterstitial, OnPresentScreenInterstitial, OnDismissScreenInterstitial, OnLeaveApplicationInterstitial;
		public static event Action OnAdShown, OnAdHidden;
		public static event FlurryAdErrorHandler OnFailedToReceiveAd, OnFailedToReceiveAdInterstitial;

		static GameObject retained;

		/// <summary>
		/// The first object is kept through scene loads; a later one is destroyed while it lives.
		/// </summary>
		public static void RetainGameObject (ref bool found, GameObject gameObject, object unused) {
			if (found && retained) {
				UnityEngine.Object.Destroy(gameObject);
				return;
			}
			found = true;
			retained = gameObject;
			UnityEngine.Object.DontDestroyOnLoad(gameObject);
		}
	}

	public class FlurryAd {

		static readonly FlurryAd instance = new FlurryAd();

		public static FlurryAd Instance () {
			return instance;
		}
	}
}
