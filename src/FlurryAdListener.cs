/*
 * Writes a console log line for each of the twelve ad events that FlurryAdAgent raises, banner and
 * interstitial alike, while this component is enabled. Awake hands the game object to
 * FlurryAdAgent.RetainGameObject along with a static flag, then touches FlurryAd.Instance().
 * OnEnable and OnDisable add and remove the same handler set on the agent's static events. Every
 * handler only logs, and only when _debug is set.
 */
using UnityEngine;
using FlurryAdLib;

public class FlurryAdListener : MonoBehaviour
{
	/// <summary>
	/// Gate for every handler's log line; with it false the handlers still run but print nothing.
	/// </summary>
	private bool _debug = true;
	
	/// <summary>
	/// Static, so one value is shared by every instance in the scene; it is passed by ref so
	/// RetainGameObject can read and change it.
	/// </summary>
	private static bool _instanceFound = false;
	void Awake()
	{
		FlurryAdAgent.RetainGameObject(ref _instanceFound, gameObject, null);
		
		// access the FlurryAd object early
		FlurryAd.Instance();
	}
	
	
	void OnEnable()
	{
		// all possible events
		FlurryAdAgent.OnReceiveAd += OnReceiveAd;
		FlurryAdAgent.OnFailedToReceiveAd += OnFailedToReceiveAd;
		FlurryAdAgent.OnPresentScreen += OnPresentScreen;
		FlurryAdAgent.OnDismissScreen += OnDismissScreen;
		FlurryAdAgent.OnLeaveApplication += OnLeaveApplication;
		
		FlurryAdAgent.OnReceiveAdInterstitial += OnReceiveAdInterstitial;
		FlurryAdAgent.OnFailedToReceiveAdInterstitial += OnFailedToReceiveAdInterstitial;
		FlurryAdAgent.OnPresentScreenInterstitial += OnPresentScreenInterstitial;
		FlurryAdAgent.OnDismissScreenInterstitial += OnDismissScreenInterstitial;
		FlurryAdAgent.OnLeaveApplicationInterstitial += OnLeaveApplicationInterstitial;
		
		FlurryAdAgent.OnAdShown += OnAdShown;
		FlurryAdAgent.OnAdHidden += OnAdHidden;
	}
	/// <summary>
	/// Must remove exactly the handlers OnEnable added: the events are static, so a handler left
	/// attached keeps this component referenced and would still be invoked after it is disabled or
	/// destroyed.
	/// </summary>
	void OnDisable()
	{
		// all possible events !
		FlurryAdAgent.OnReceiveAd -= OnReceiveAd;
		FlurryAdAgent.OnFailedToReceiveAd -= OnFailedToReceiveAd;
		FlurryAdAgent.OnPresentScreen -= OnPresentScreen;
		FlurryAdAgent.OnDismissScreen -= OnDismissScreen;
		FlurryAdAgent.OnLeaveApplication -= OnLeaveApplication;
		
		FlurryAdAgent.OnReceiveAdInterstitial -= OnReceiveAdInterstitial;
		FlurryAdAgent.OnFailedToReceiveAdInterstitial -= OnFailedToReceiveAdInterstitial;
		FlurryAdAgent.OnPresentScreenInterstitial -= OnPresentScreenInterstitial;
		FlurryAdAgent.OnDismissScreenInterstitial -= OnDismissScreenInterstitial;
		FlurryAdAgent.OnLeaveApplicationInterstitial -= OnLeaveApplicationInterstitial;
		
		FlurryAdAgent.OnAdShown -= OnAdShown;
		FlurryAdAgent.OnAdHidden -= OnAdHidden;
	}
	
	void OnReceiveAd()
	{
		if (_debug) Debug.Log(this.GetType().ToString() + " - OnReceiveAd() Fired.");
	}
	/// <summary>
	/// err is the text the agent passes with the failure, and it is appended to the log as is.
	/// </summary>
	void OnFailedToReceiveAd(string err)
	{
		if (_debug) Debug.Log(this.GetType().ToString() + " - OnFailedToReceiveAd() Fired. Error: " + err);
	}
	void OnPresentScreen()
	{
		if (_debug) Debug.Log(this.GetType().ToString() + " - OnPresentScreen() Fired.");
	}
	void OnDismissScreen()
	{
		if (_debug) Debug.Log(this.GetType().ToString() + " - OnDismissScreen() Fired.");
	}
	void OnLeaveApplication()
	{
		if (_debug) Debug.Log(this.GetType().ToString() + " - OnLeaveApplication() Fired.");
	}
	
	void OnReceiveAdInterstitial()
	{
		if (_debug) Debug.Log(this.GetType().ToString() + " - OnReceiveAdInterstitial() Fired.");
	}
	void OnFailedToReceiveAdInterstitial(string err)
	{
		if (_debug) Debug.Log(this.GetType().ToString() + " - OnFailedToReceiveAdInterstitial() Fired. Error: "+err);
	}
	void OnPresentScreenInterstitial()
	{
		if (_debug) Debug.Log(this.GetType().ToString() + " - OnPresentScreenInterstitial() Fired.");
	}
	void OnDismissScreenInterstitial()
	{
		if (_debug) Debug.Log(this.GetType().ToString() + " - OnDismissScreenInterstitial() Fired.");
	}
	void OnLeaveApplicationInterstitial()
	{
		if (_debug) Debug.Log(this.GetType().ToString() + " - OnLeaveApplicationInterstitial() Fired.");
	}
	
	void OnAdShown()
	{
		if (_debug) Debug.Log(this.GetType().ToString() + " - OnAdShown() Fired.");
	}
	
	void OnAdHidden()
	{
		if (_debug) Debug.Log(this.GetType().ToString() + " - OnAdHidden() Fired.");
	}
}
