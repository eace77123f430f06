// Stand-in for the Heyzap SDK: a fetch fills at once unless NoFill is on; ads show on the console.
using System;

public static class HeyzapAds
{
	public const int FLAG_DISABLE_AUTOMATIC_FETCHING = 1;

	// The SDK starts with nothing fetched.
	public static void start (string publisherId, int flags)
	{
		Console.WriteLine ("Heyzap started for " + publisherId + ", flags " + flags);
		HZInterstitialAd.available = false;
		if ((flags & FLAG_DISABLE_AUTOMATIC_FETCHING) == 0) {
			HZInterstitialAd.fetch ();
		}
	}
}

public static class HZInterstitialAd
{
	public static bool NoFill;
	internal static bool available;

	public static void fetch ()
	{
		Console.WriteLine (NoFill ? "Heyzap fetch: no fill" : "Heyzap interstitial fetched");
		available |= !NoFill;
	}

	public static bool isAvailable ()
	{
		return available;
	}

	public static void show ()
	{
		available = false;
		Console.WriteLine ("Heyzap interstitial shows");
	}
}
