// Plays Unity's part: builds level 0 as its scene would, then plays one session through the scripts.
using GoogleMobileAds.Api;
using UnityEngine;

// Drives one session through the stubbed engine: builds level 0, visits level 1 and comes back,
// asks for three interstitials as AdMob and then Heyzap stop filling, then presses every store
// button.
test buttons = null;
GoogleMobileAdsImplement BuildLevel0 ()
{
	GameObject adObject = new GameObject ();
	GoogleMobileAdsImplement ads = adObject.AddComponent<GoogleMobileAdsImplement> ();
	adObject.AddComponent<show_heyzap_ads> ();
	buttons = new GameObject ().AddComponent<test> ();
	return ads;
}

GoogleMobileAdsImplement ads = BuildLevel0 ();
Time.Advance (1);
Application.LoadLevel (1);
Time.Advance (1);
Application.LoadLevel (0);
// Level 0's objects are built again on return, and ads still refers to the first component.
BuildLevel0 ();
Time.Advance (1);
ads.ShowInterstitial ();
Ad.NoFill = true;
Time.Advance (1);
ads.ShowInterstitial ();
HZInterstitialAd.NoFill = true;
Time.Advance (1);
ads.ShowInterstitial ();
Time.Advance (1);
buttons.onclick_gunship_button ();
buttons.onclick_best_shooting_game ();
buttons.onclick_crazy_moto ();
buttons.onlcick_moto_sniper_shooter ();
buttons.onclick_alone_sniper_shooter ();
