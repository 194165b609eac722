// Stand-in for the Heyzap ad network SDK (not here; a plain stand-in, no network): HeyzapAds.start, and
// the interstitial, rewarded video and banner ad units. fetch(tag) makes that ad available; show(tag) of an
// available ad runs its listener through "show", then "incentivized_result_complete" (rewarded only), then
// "hide", and uses it up; of an unavailable one, "failed". The banner reports "loaded" on show and keeps
// whether it is shown.
using System.Collections.Generic;
using UnityEngine;

public static class HeyzapAds
{
	public const int FLAG_NO_OPTIONS = 0;

	public static void start (string publisherId, int options)
	{
		Debug.Log ("[Heyzap] started for publisher " + publisherId + " (options " + options + ")");
	}

	public static void showMediationTestSuite () { Debug.Log ("[Heyzap] mediation test suite shown"); }

	/// <summary>For hosts and tests: a fresh SDK (no listeners, no fetched ads, banner hidden).</summary>
	public static void Reset ()
	{
		HZInterstitialAd.Reset ();
		HZIncentivizedAd.Reset ();
		HZBannerAd.Reset ();
	}
}

/// <summary>Holds the listener type that every ad unit takes.</summary>
public abstract class HZAd
{
	public delegate void AdDisplayListener (string adState, string adTag);
}

/// <summary>The code of an ad unit, once for both; each unit (T) has its own listener and the tags fetched and not yet shown.</summary>
public abstract class HZAdUnit<T> : HZAd
{
	static readonly bool rewarded = typeof (T) == typeof (HZIncentivizedAd);
	static readonly string kind = rewarded ? "rewarded video" : "interstitial";
	static readonly HashSet<string> available = new HashSet<string> ();
	static AdDisplayListener listener;

	public static void setDisplayListener (AdDisplayListener displayListener) { listener = displayListener; }

	static string Tag (string tag) { return string.IsNullOrEmpty (tag) ? "default" : tag; }

	public static void fetch (string tag)
	{
		available.Add (Tag (tag));
		Debug.Log ("[Heyzap] " + kind + " fetched, tag " + Tag (tag));
	}

	public static bool isAvailable (string tag) { return available.Contains (Tag (tag)); }

	public static void show (string tag)
	{
		tag = Tag (tag);
		if (!available.Remove (tag)) {
			Debug.Log ("[Heyzap] " + kind + " not available, tag " + tag);
			Raise ("failed", tag);
			return;
		}
		Debug.Log ("[Heyzap] showing " + kind + ", tag " + tag);
		Raise ("show", tag);
		if (rewarded) Raise ("incentivized_result_complete", tag);
		Raise ("hide", tag);
	}

	static void Raise (string state, string tag)
	{
		if (listener != null) listener (state, tag);
	}

	internal static void Reset ()
	{
		listener = null;
		available.Clear ();
	}
}

public sealed class HZInterstitialAd : HZAdUnit<HZInterstitialAd> { }

public sealed class HZIncentivizedAd : HZAdUnit<HZIncentivizedAd> { }

public sealed class HZBannerAd : HZAd
{
	public const string POSITION_BOTTOM = "bottom";

	static AdDisplayListener listener;

	/// <summary>Whether the banner is on screen.</summary>
	public static bool IsShown { get; private set; }

	public static void setDisplayListener (AdDisplayListener displayListener) { listener = displayListener; }

	public static void show (string position)
	{
		IsShown = true;
		Debug.Log ("[Heyzap] banner shown at " + position);
		if (listener != null) listener ("loaded", "default");
	}

	public static void hide ()
	{
		if (IsShown) Debug.Log ("[Heyzap] banner hidden");
		IsShown = false;
	}

	internal static void Reset ()
	{
		listener = null;
		IsShown = false;
	}
}
