// Stand-in for the Heyzap ad network SDK (not here; a plain stand-in, no network): HeyzapAds.start, and
// the interstitial, rewarded video and banner ad units. fetch(tag) makes that ad available; show(tag) of an
// available ad runs its listener through "show", then "incentivized_result_complete" (rewarded only), then
// "hide", and uses it up; of an unavailable one, "failed". The banner reports "loaded" on show and keeps
// whether it is shown. The host/test reads isAvailable, AvailableTags, HZBannerAd.IsShown/Position and
// clears everything with HeyzapAds.Reset.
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
		HZInterstitialAd.slot.Reset ();
		HZIncentivizedAd.slot.Reset ();
		HZBannerAd.Reset ();
	}
}

/// <summary>One ad unit's state: its listener and the tags fetched and not yet shown.</summary>
internal sealed class HZAdSlot
{
	readonly string kind;
	readonly bool rewarded;
	internal System.Action<string, string> listener;
	internal readonly HashSet<string> available = new HashSet<string> ();

	internal HZAdSlot (string kind, bool rewarded)
	{
		this.kind = kind;
		this.rewarded = rewarded;
	}

	static string Tag (string tag) { return string.IsNullOrEmpty (tag) ? "default" : tag; }

	internal void Fetch (string tag)
	{
		available.Add (Tag (tag));
		Debug.Log ("[Heyzap] " + kind + " fetched, tag " + Tag (tag));
	}

	internal bool IsAvailable (string tag) { return available.Contains (Tag (tag)); }

	internal void Show (string tag)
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

	void Raise (string state, string tag)
	{
		if (listener != null) listener (state, tag);
	}

	internal void Reset ()
	{
		listener = null;
		available.Clear ();
	}
}

public static class HZInterstitialAd
{
	public delegate void AdDisplayListener (string adState, string adTag);

	internal static readonly HZAdSlot slot = new HZAdSlot ("interstitial", false);

	public static void setDisplayListener (AdDisplayListener listener) { slot.listener = listener == null ? null : listener.Invoke; }

	public static void fetch (string tag) { slot.Fetch (tag); }

	public static bool isAvailable (string tag) { return slot.IsAvailable (tag); }

	public static void show (string tag) { slot.Show (tag); }

	/// <summary>Tags fetched and not yet shown (readable by the host).</summary>
	public static IReadOnlyCollection<string> AvailableTags { get { return slot.available; } }
}

public static class HZIncentivizedAd
{
	public delegate void AdDisplayListener (string adState, string adTag);

	internal static readonly HZAdSlot slot = new HZAdSlot ("rewarded video", true);

	public static void setDisplayListener (AdDisplayListener listener) { slot.listener = listener == null ? null : listener.Invoke; }

	public static void fetch (string tag) { slot.Fetch (tag); }

	public static bool isAvailable (string tag) { return slot.IsAvailable (tag); }

	public static void show (string tag) { slot.Show (tag); }

	/// <summary>Tags fetched and not yet shown (readable by the host).</summary>
	public static IReadOnlyCollection<string> AvailableTags { get { return slot.available; } }
}

public static class HZBannerAd
{
	public delegate void AdDisplayListener (string adState, string adTag);

	public const string POSITION_BOTTOM = "bottom";

	static AdDisplayListener listener;

	/// <summary>Whether the banner is on screen, and where (readable by the host).</summary>
	public static bool IsShown { get; private set; }
	public static string Position { get; private set; }

	public static void setDisplayListener (AdDisplayListener displayListener) { listener = displayListener; }

	public static void show (string position)
	{
		IsShown = true;
		Position = position;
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
		Position = null;
	}
}
