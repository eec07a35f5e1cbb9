// Stand-in for the Google Mobile Ads service behind the plug-in's clients: every request is
// served at once, and nothing here taps or closes an ad.
using System;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common {

	internal class BannerClient : IGoogleMobileAdsBannerClient {
		readonly Action loaded;
		AdPosition position;

		public BannerClient (Action loaded) {
			this.loaded = loaded;
		}

		public void CreateBannerView (string adUnitId, AdSize adSize, AdPosition position) {
			this.position = position;
		}

		public void LoadAd (AdRequest request) {
			loaded ();
		}

		public void ShowBannerView () {
			Console.WriteLine ("Banner ad shown at the " + position + ".");
		}

		public void HideBannerView () {
			Console.WriteLine ("Banner ad hidden at the " + position + ".");
		}

		public void DestroyBannerView () {
		}
	}

	internal class InterstitialClient : IGoogleMobileAdsInterstitialClient {
		readonly Action loaded, opened;
		bool isLoaded;

		public InterstitialClient (Action loaded, Action opened) {
			this.loaded = loaded;
			this.opened = opened;
		}

		public void CreateInterstitialAd (string adUnitId) {
		}

		public void LoadAd (AdRequest request) {
			isLoaded = true;
			loaded ();
		}

		public bool IsLoaded () {
			return isLoaded;
		}

		// Shown once; it is loaded again only by another request.
		public void ShowInterstitial () {
			if (isLoaded) {
				isLoaded = false;
				Console.WriteLine ("Interstitial ad shown.");
				opened ();
			}
		}

		public void DestroyInterstitial () {
			isLoaded = false;
		}
	}
}
