/*
 * Checks the ad scripts over simulated frames by reading what they and the stubs write to the
 * console. The constructor resets the engine stub's statics, the script's objCreated flag and both
 * NoFill switches, then routes console output into log, because these statics outlive each test
 * and runs are not parallel. Take returns and clears log, so each assertion sees only the output
 * since the last Take.
 */
using System;
using System.IO;
using System.Reflection;
using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class SessionTests
{
	StringWriter log = new StringWriter ();

	public SessionTests ()
	{
		GameObject.scene.Clear ();
		Time.invokes.Clear ();
		Time.starting.Clear ();
		// Reflection is needed because the flag is private; if the field is renamed, GetField
		// returns null and this call throws.
		typeof (GoogleMobileAdsImplement).GetField ("objCreated", BindingFlags.NonPublic | BindingFlags.Static).SetValue (null, false);
		Ad.NoFill = HZInterstitialAd.NoFill = false;
		Console.SetOut (log);
	}

	/// <summary>
	/// AddComponent runs each Awake at once and queues Start, so nothing from Start happens until
	/// the next Time.Advance.
	/// </summary>
	static GoogleMobileAdsImplement AdObject ()
	{
		GameObject adObject = new GameObject ();
		GoogleMobileAdsImplement ads = adObject.AddComponent<GoogleMobileAdsImplement> ();
		adObject.AddComponent<show_heyzap_ads> ();
		return ads;
	}

	string Take ()
	{
		string text = log.ToString ();
		log.GetStringBuilder ().Clear ();
		return text;
	}

	[Fact]
	public void TheFirstAdObjectIsKeptAndALaterCopyDestroysItself ()
	{
		GoogleMobileAdsImplement ads = AdObject ();
		Time.Advance (1);
		Application.LoadLevel (0);
		AdObject ();
		Take ();
		Time.Advance (1);
		// LoadLevel destroyed every object that was not kept before the copy existed, so this
		// shows the first object was kept and the copy removed.
		Assert.Equal (new[] { ads.gameObject }, GameObject.scene);
		// Split gives one more piece than there are matches, so 2 means exactly one banner show in
		// that frame.
		Assert.Equal (2, Take ().Split ("Admob- Showing Banner Ad").Length);
	}

	[Fact]
	public void TheBannerShowsAfterStartHidesOnOtherLevelsAndComesBackOnLevel0 ()
	{
		AdObject ();
		// Start runs in this step, and the three steps end 0.4, 0.6 and 1.1 seconds after it, so
		// the banner must show between 0.6 and 1.1 seconds in.
		Time.Advance (0.4f);
		Assert.DoesNotContain ("BANNER", Take ());
		Time.Advance (0.2f);
		Assert.DoesNotContain ("shown", Take ());
		Time.Advance (0.5f);
		Assert.Contains ("banner YOUR_BANNER_AD_UNIT_ID shown", Take ());
		Application.LoadLevel (1);
		Time.Advance (1);
		Assert.Contains ("banner YOUR_BANNER_AD_UNIT_ID hidden", Take ());
		Application.LoadLevel (0);
		Time.Advance (1);
		// Dot does not match a newline, so (.|\n)* lets the load, HandleAdLoaded and the show sit
		// on separate lines, in that order.
		Assert.Matches ("loads YOUR_BANNER(.|\n)*HandleAdLoaded(.|\n)*banner YOUR_BANNER_AD_UNIT_ID shown", Take ());
	}

	[Fact]
	public void TheInterstitialLoadsAtStartShowsAndIsRequestedAgain ()
	{
		GoogleMobileAdsImplement ads = AdObject ();
		Time.Advance (0);
		Assert.Matches ("loads YOUR_INTERSTITIAL_AD_UNIT_ID_[12] .*\n.*HandleInterstitialLoaded", Take ());
		ads.ShowInterstitial ();
		// Each .* stays within one line, so the show, the three events, the next load and its
		// handler must come on consecutive lines.
		Assert.Matches ("_ID_[12] shows\n.*Opened.*\n.*Closing.*\n.*Closed.*\n.*loads .*\n.*InterstitialLoaded", Take ());
		Time.Advance (0.5f);
		Assert.Contains ("loads YOUR_INTERSTITIAL", Take ());
	}

	[Fact]
	public void EveryRequestCarriesTheTargetingAndTheBackgroundColor ()
	{
		GoogleMobileAdsImplement ads = AdObject ();
		Time.Advance (0);
		ads.adBackgroundColor = "000000";
		Time.Advance (1);
		string request = " (test device SIMULATOR, test device 0123456789ABCDEF0123456789ABCDEF, keyword game, gender Male, born 1985-01-01, child-directed False, color_bg=";
		string text = Take ();
		Assert.Contains (request + "9B30FF)", text);
		Assert.Contains ("YOUR_BANNER_AD_UNIT_ID" + request + "000000)", text);
	}

	[Fact]
	public void HeyzapStartsWithoutAutomaticFetchingAndFetchesAfterStartAndLevelLoads ()
	{
		AdObject ();
		Time.Advance (0.4f);
		Assert.Contains ("Heyzap started for YOUR_HEYZAP_PUBLISHER_ID", Take ());
		Assert.False (HZInterstitialAd.isAvailable ());
		Time.Advance (0.2f);
		Assert.True (HZInterstitialAd.isAvailable ());
		HZInterstitialAd.show ();
		Application.LoadLevel (1);
		Time.Advance (0.4f);
		Assert.False (HZInterstitialAd.isAvailable ());
		Time.Advance (0.2f);
		Assert.True (HZInterstitialAd.isAvailable ());
	}

	[Fact]
	public void EachAdServiceFallsBackOnTheOther ()
	{
		// AdMob empty: Heyzap shows, then both load again.
		Ad.NoFill = true;
		GoogleMobileAdsImplement ads = AdObject ();
		Time.Advance (1);
		Assert.Contains ("HandleFailedToReceiveAd event received with message: No fill", Take ());
		Ad.NoFill = false;
		ads.ShowInterstitial ();
		string text = Take ();
		Assert.Contains ("Heyzap interstitial shows", text);
		Assert.DoesNotContain ("AdMob interstitial", text);
		Assert.Contains ("HandleInterstitialLoaded", text);
		Time.Advance (0.5f);
		Assert.True (HZInterstitialAd.isAvailable ());

		// Heyzap empty, on its own: AdMob shows.
		HZInterstitialAd.show ();
		HZInterstitialAd.NoFill = Ad.NoFill = true;
		Take ();
		// The stub's NoFill affects only later loads, so the AdMob interstitial loaded earlier is
		// still ready here.
		ads.gameObject.SendMessage ("show_start_app_ad");
		Assert.Contains ("AdMob interstitial", Take ());
		Time.Advance (1);
		Assert.Contains ("loads YOUR_INTERSTITIAL", Take ());

		// Both empty: nothing shows.
		ads.ShowInterstitial ();
		// Both stubs print " shows" when they show an ad, so its absence means neither showed one.
		Assert.DoesNotContain (" shows", Take ());
	}

	[Fact]
	public void EachButtonOpensItsOwnStorePage ()
	{
		test buttons = new GameObject ().AddComponent<test> ();
		buttons.onclick_gunship_button ();
		buttons.onclick_best_shooting_game ();
		buttons.onclick_crazy_moto ();
		buttons.onlcick_moto_sniper_shooter ();
		buttons.onclick_alone_sniper_shooter ();
		string store = "Opening https://play.google.com/store/apps/details?id=com.example.";
		// The exact text fixes which store id each button opens, in click order, and requires
		// "done" to be logged before them.
		Assert.Equal ($"done\n{store}gunshipgame\n{store}shootinggame\n{store}huntinggame\n{store}snipergame\n{store}racinggame\n", Take ());
	}
}
