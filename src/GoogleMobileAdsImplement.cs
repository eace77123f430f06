/*
 * Keeps a single AdMob component alive across scene loads, with a bottom smart banner shown on
 * scene 0 and hidden elsewhere, plus an interstitial kept loaded. Start loads the interstitial
 * and, after 0.5 s, builds and shows the banner; each show replaces the interstitial and each
 * close reloads it. With no interstitial ready, ShowInterstitial hands off by SendMessage to
 * show_start_app_ad on this object, which may call back show_admob_ins. Apart from the
 * interstitial close handler, which reloads, the event handlers only log.
 */
using UnityEngine;
using GoogleMobileAds.Api;
using System;

public class GoogleMobileAdsImplement : MonoBehaviour
{
		private BannerView bannerView;
		private InterstitialAd interstitial;

		public string adBackgroundColor = "9B30FF";
		/// <summary>
		/// Static, so it is shared by every instance: the first Awake sets it and keeps its object,
		/// and any later instance destroys its own object.
		/// </summary>
		static bool objCreated=false;

		
		void OnLevelWasLoaded (int level)
		{	
		
			// Scene index 0 gets a newly built banner that is shown 0.5 s later; every other scene
			// hides the current banner.
			if (level == 0) {
					RequestBanner ();
			Invoke ("ShowBanner", 0.5f);
			} else {
					HideBanner ();
			}
		}

		void Awake ()
		{
			if (!objCreated) {
					DontDestroyOnLoad (gameObject);
					objCreated = true;
			} else {
					Destroy (gameObject);
			}
		}
		void Start ()
		{

		 
			Invoke ("InitBannerForSingleObj", 0.5f);
			RequestInterstitial ();

		}
	
		
		void InitBannerForSingleObj ()
		{
				RequestBanner ();
				Invoke ("ShowBanner", 0.5f);
		}

		public void ShowInterstitial ()
		{
				
				if (interstitial.IsLoaded()) {
						print ("Admob- Showing Interstitial Ad");
						interstitial.Show();
						// The delayed call swaps in a new InterstitialAd with a freshly picked
						// unit id for the next show.
						Invoke ("RequestInterstitial", 0.5f);
				} else {
			// When nothing is loaded, the other network is asked to show an ad while the current
			// interstitial starts loading again.
			gameObject.SendMessage("show_start_app_ad");
					interstitial.LoadAd (createAdRequest ());
				       
				}
		}

		/// <summary>
		/// Unlike ShowInterstitial, this does nothing when no ad is loaded, so the exchange with
		/// show_start_app_ad ends after one round instead of bouncing back and forth.
		/// </summary>
		public void show_admob_ins()
		{
			if (interstitial.IsLoaded()) {
				interstitial.Show();
				Invoke ("RequestInterstitial", 0.5f);
			}
		}
		
		public void ShowBanner ()
		{
			
				print ("Admob- Showing Banner Ad");
				bannerView.Show ();
		}
		public void HideBanner ()
		{
				print ("Admob- Hide Banner Ad");
				bannerView.Hide ();
		}
	
		private void RequestBanner ()
		{
				
				string adUnitId = "YOUR_BANNER_AD_UNIT_ID"; 
				bannerView = new BannerView (adUnitId, AdSize.SmartBanner, AdPosition.Bottom);
					
				// Register for ad events.
				bannerView.AdLoaded += HandleAdLoaded;
				bannerView.AdFailedToLoad += HandleAdFailedToLoad;
				bannerView.AdOpened += HandleAdOpened;
				bannerView.AdClosing += HandleAdClosing;
				bannerView.AdClosed += HandleAdClosed;
				bannerView.AdLeftApplication += HandleAdLeftApplication;
					
				// Load a banner ad.
				bannerView.LoadAd (createAdRequest ());
		}
	

		private void RequestInterstitial ()
		{  string adUnitId;
		// Range with int bounds excludes the upper bound, so this yields 0 or 1 and each unit id
		// is picked about half the time.
		if(UnityEngine.Random.Range(0,2)==0)
		{
		
		adUnitId="YOUR_INTERSTITIAL_AD_UNIT_ID_1";
		}
		else{
		
		adUnitId="YOUR_INTERSTITIAL_AD_UNIT_ID_2";
		
		}
		
			interstitial = new InterstitialAd (adUnitId);
			interstitial.AdLoaded += HandleInterstitialLoaded;
			interstitial.AdFailedToLoad += HandleInterstitialFailedToLoad;
			interstitial.AdOpened += HandleInterstitialOpened;
			interstitial.AdClosing += HandleInterstitialClosing;
			interstitial.AdClosed += HandleInterstitialClosed;
			interstitial.AdLeftApplication += HandleInterstitialLeftApplication;
			interstitial.LoadAd (createAdRequest ());
		}
		
		private AdRequest createAdRequest ()
		{
				// Every request registers the simulator and one test device, the keyword "game",
				// fixed gender and birthday targeting, and no child-directed tagging, and passes
				// adBackgroundColor as the color_bg extra.
				return new AdRequest.Builder ().AddTestDevice (AdRequest.TestDeviceSimulator).AddTestDevice ("0123456789ABCDEF0123456789ABCDEF").AddKeyword ("game").SetGender (Gender.Male).SetBirthday (new DateTime (1985, 1, 1)).TagForChildDirectedTreatment (false).AddExtra ("color_bg", adBackgroundColor).Build ();
		}
		
		#region Banner callback handlers

		public void HandleAdLoaded (object sender, EventArgs args)
		{
				print ("Admob- HandleAdLoaded event received.");
		}
		
		public void HandleAdFailedToLoad (object sender, AdFailedToLoadEventArgs args)
		{
				print ("Admob- HandleFailedToReceiveAd event received with message: " + args.Message);
		}
		
		public void HandleAdOpened (object sender, EventArgs args)
		{
				print ("Admob- HandleAdOpened event received");
		}
		
		void HandleAdClosing (object sender, EventArgs args)
		{
				print ("Admob- HandleAdClosing event received");
		}
		
		public void HandleAdClosed (object sender, EventArgs args)
		{
				
				print ("Admob- HandleAdClosed event received");
		}
		
		public void HandleAdLeftApplication (object sender, EventArgs args)
		{
				print ("Admob- HandleAdLeftApplication event received");
		}
		
		#endregion
		#region Interstitial callback handlers

		public void HandleInterstitialLoaded (object sender, EventArgs args)
		{
				print ("Admob- HandleInterstitialLoaded event received.");
		}
		
		public void HandleInterstitialFailedToLoad (object sender, AdFailedToLoadEventArgs args)
		{
				print ("Admob- HandleInterstitialFailedToLoad event received with message: " + args.Message);
		}
		
		public void HandleInterstitialOpened (object sender, EventArgs args)
		{
				print ("Admob- HandleInterstitialOpened event received");
		}
		
		void HandleInterstitialClosing (object sender, EventArgs args)
		{
				print ("Admob- HandleInterstitialClosing event received");
		}
		
		public void HandleInterstitialClosed (object sender, EventArgs args)
		{
				print ("Admob- HandleInterstitialClosed event received");
				((InterstitialAd) sender).LoadAd (createAdRequest ());
		}
		
		public void HandleInterstitialLeftApplication (object sender, EventArgs args)
		{
				print ("Admob- HandleInterstitialLeftApplication event received");
		}
		
		#endregion
}
