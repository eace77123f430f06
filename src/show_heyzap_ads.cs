/*
 * Drives Heyzap interstitials with automatic fetching off, so fetch_ad runs 0.5 s after start,
 * after each level load and after each show attempt.
 */
using UnityEngine;

public class show_heyzap_ads : MonoBehaviour {

	void Start()
	
	{
		HeyzapAds.start("YOUR_HEYZAP_PUBLISHER_ID", HeyzapAds.FLAG_DISABLE_AUTOMATIC_FETCHING);
		Invoke("fetch_ad", 0.5f);
	}

	void OnLevelWasLoaded(int level)
	{
		Invoke("fetch_ad", 0.5f);
	}

	public void show_start_app_ad()
	{
		if(HZInterstitialAd.isAvailable())
		{
			HZInterstitialAd.show();
		}
		else{
			// Falls back to the AdMob component's show_admob_ins on this object.
			gameObject.SendMessage("show_admob_ins");
		}
		Invoke("fetch_ad",0.5f);
	}


	public void fetch_ad()
	{
		HZInterstitialAd.fetch();
	}


}
