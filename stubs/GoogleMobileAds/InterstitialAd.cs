// Stand-in for the Google Mobile Ads plug-in: a full-screen ad, which does its work through a client.
using System;
using GoogleMobileAds.Common;

namespace GoogleMobileAds.Api {

	public class InterstitialAd {
		readonly IGoogleMobileAdsInterstitialClient client;

		public event EventHandler<EventArgs> AdLoaded, AdOpened, AdClosing, AdClosed, AdLeftApplication;
		public event EventHandler<AdFailedToLoadEventArgs> AdFailedToLoad;

		public InterstitialAd (string adUnitId) {
			client = new InterstitialClient (() => AdLoaded?.Invoke (this, EventArgs.Empty), () => AdOpened?.Invoke (this, EventArgs.Empty));
			client.CreateInterstitialAd (adUnitId);
		}

		public void LoadAd (AdRequest request) {
			client.LoadAd (request);
		}

		public bool IsLoaded () {
			return client.IsLoaded ();
		}

		public void Show () {
			client.ShowInterstitial ();
		}
	}
}
