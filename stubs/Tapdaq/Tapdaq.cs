// Stand-in for the Tapdaq ad network SDK (not here; a plain stand-in, no network): its three interstitial
// events and ShowInterstitial. Adding a handler to hasInterstitialsAvailableForOrientation loads one
// interstitial, which is reported available ("portrait") on the first frame after the handler was added,
// by a hidden helper object kept across level loads. ShowInterstitial shows that interstitial (using it
// up) and raises didCloseInterstitial.
using System;
using UnityEngine;

public static class Tapdaq
{
	static Action<string> availableHandlers;
	static TapdaqFrameHelper helper;
	static int pendingSince = -1;
	static bool loaded;

	public static event Action didCloseInterstitial;
	public static event Action didClickInterstitial;

	public static event Action<string> hasInterstitialsAvailableForOrientation {
		add {
			availableHandlers += value;
			pendingSince = Time.frameCount;
			if (helper == null) {
				GameObject go = new GameObject ("[Tapdaq]");
				UnityEngine.Object.DontDestroyOnLoad (go);
				helper = go.AddComponent<TapdaqFrameHelper> ();
			}
		}
		remove { availableHandlers -= value; }
	}

	/// <summary>How many interstitials were shown.</summary>
	public static int InterstitialsShown { get; private set; }

	public static void ShowInterstitial ()
	{
		if (!loaded) {
			Debug.Log ("[Tapdaq] no interstitial loaded");
			return;
		}
		loaded = false;
		InterstitialsShown++;
		Debug.Log ("[Tapdaq] interstitial shown (portrait), then closed");
		if (didCloseInterstitial != null) didCloseInterstitial ();
	}

	/// <summary>Called by the helper every frame: reports the loaded interstitial once a frame has passed.</summary>
	internal static void FrameTick ()
	{
		if (pendingSince < 0 || Time.frameCount <= pendingSince) return;
		pendingSince = -1;
		loaded = true;
		Debug.Log ("[Tapdaq] interstitial available (portrait)");
		if (availableHandlers != null) availableHandlers ("portrait");
	}

	/// <summary>For hosts and tests: a fresh SDK (no handlers, nothing loaded or pending).</summary>
	public static void Reset ()
	{
		availableHandlers = null;
		didCloseInterstitial = null;
		didClickInterstitial = null;
		pendingSince = -1;
		loaded = false;
		InterstitialsShown = 0;
		if (helper != null) UnityEngine.Object.Destroy (helper.gameObject);
		helper = null;
	}
}

/// <summary>The SDK's hidden per-frame hook.</summary>
internal sealed class TapdaqFrameHelper : MonoBehaviour
{
	void Update () { Tapdaq.FrameTick (); }
}
