// Stand-in for the Heyzap ads SDK (HeyzapAds, HZInterstitialAd, HZIncentivizedAd): no ad is shown, each call is
// reported. A fetched reward video plays through: its listener hears show, result and hide on the next frames.
using System.Collections.Generic;
using UnityEngine;

public class HeyzapAds
{
	public const int FLAG_NO_OPTIONS = 0;

	public static void start(string publisherId, int options)
	{
		Engine.Report("Heyzap started");
	}
}

public class HZInterstitialAd
{
	public static void show(string tag)
	{
		Engine.Report("Heyzap interstitial: " + tag);
	}
}

public class HZIncentivizedAd
{
	public delegate void AdDisplayListener(string adState, string adTag);

	static readonly HashSet<string> fetched = new HashSet<string>();
	static AdDisplayListener listener;

	static string Tag(string tag)
	{
		return string.IsNullOrEmpty(tag) ? "default" : tag;
	}

	public static void fetch(string tag)
	{
		fetched.Add(Tag(tag));
	}

	public static bool isAvailable(string tag)
	{
		return fetched.Contains(Tag(tag));
	}

	public static void setDisplayListener(AdDisplayListener displayListener)
	{
		listener = displayListener;
	}

	public static void show(string tag)
	{
		Engine.Report("Heyzap reward video: " + Tag(tag));
		if (!isAvailable(tag))
			return;
		foreach (var state in new[] { "show", "incentivized_result_complete", "hide" })
			Engine.Later(() => { if (listener != null) listener(state, tag); });
	}
}
