// Stand-in for the Google Mobile Ads plugin: a load fills at once unless NoFill is on; ads show on the console.
using System;
using System.Collections.Generic;

namespace GoogleMobileAds.Api
{
	public enum AdSize { SmartBanner }

	public enum AdPosition { Bottom }

	public enum Gender { Male }

	public class AdFailedToLoadEventArgs : EventArgs
	{
		public string Message;
	}

	public class AdRequest
	{
		public const string TestDeviceSimulator = "SIMULATOR";
		List<string> parts = new ();

		public override string ToString () => string.Join (", ", parts);

		public class Builder
		{
			AdRequest request = new AdRequest ();

			Builder Add (string part)
			{
				request.parts.Add (part);
				return this;
			}

			public Builder AddTestDevice (string deviceId) => Add ("test device " + deviceId);
			public Builder AddKeyword (string keyword) => Add ("keyword " + keyword);
			public Builder SetGender (Gender gender) => Add ("gender " + gender);
			public Builder SetBirthday (DateTime birthday) => Add ("born " + birthday.ToString ("yyyy-MM-dd"));
			public Builder TagForChildDirectedTreatment (bool tag) => Add ("child-directed " + tag);
			public Builder AddExtra (string key, string value) => Add (key + "=" + value);
			public AdRequest Build () => request;
		}
	}

	public class Ad
	{
		public static bool NoFill;
		/// <summary>
		/// AdLeftApplication is declared but never raised in this stub, whereas the plugin raises
		/// it when a tap on the ad leaves the app.
		/// </summary>
		public event EventHandler<EventArgs> AdLoaded, AdOpened, AdClosing, AdClosed, AdLeftApplication;
		public event EventHandler<AdFailedToLoadEventArgs> AdFailedToLoad;
		protected string adUnitId;
		protected bool loaded;

		public Ad (string adUnitId)
		{
			this.adUnitId = adUnitId;
		}

		public void LoadAd (AdRequest request)
		{
			Console.WriteLine ("AdMob loads " + adUnitId + " (" + request + ")");
			loaded = !NoFill;
			if (loaded) {
				AdLoaded?.Invoke (this, EventArgs.Empty);
			} else {
				AdFailedToLoad?.Invoke (this, new AdFailedToLoadEventArgs { Message = "No fill" });
			}
		}

		// The player closes the ad at once.
		protected void Present ()
		{
			AdOpened?.Invoke (this, EventArgs.Empty);
			AdClosing?.Invoke (this, EventArgs.Empty);
			AdClosed?.Invoke (this, EventArgs.Empty);
		}
	}

	public class BannerView : Ad
	{
		/// <summary>
		/// Size and position are ignored in this stub, whereas the plugin uses them to size and
		/// place the banner.
		/// </summary>
		public BannerView (string adUnitId, AdSize size, AdPosition position) : base (adUnitId) { }

		public void Show () => Console.WriteLine ("AdMob banner " + adUnitId + " shown");

		public void Hide () => Console.WriteLine ("AdMob banner " + adUnitId + " hidden");
	}

	public class InterstitialAd : Ad
	{
		public InterstitialAd (string adUnitId) : base (adUnitId) { }

		public bool IsLoaded () => loaded;

		public void Show ()
		{
			loaded = false;
			Console.WriteLine ("AdMob interstitial " + adUnitId + " shows");
			Present ();
		}
	}
}
