// Stand-in for the Google Mobile Ads plug-in: a banner, which does its work through a client.
using System;
using GoogleMobileAds.Common;

namespace GoogleMobileAds.Api {

	public class BannerView {
		readonly IGoogleMobileAdsBannerClient client;

		public event EventHandler<EventArgs> AdLoaded, AdOpened, AdClosing, AdClosed, AdLeftApplication;
		public event EventHandler<AdFailedToLoadEventArgs> AdFailedToLoad;

		public BannerView (string adUnitId, AdSize adSize, AdPosition position) {
			client = new BannerClient (() => AdLoaded?.Invoke (this, EventArgs.Empty));
			client.CreateBannerView (adUnitId, adSize, position);
		}

		public void LoadAd (AdRequest request) {
			client.LoadAd (request);
		}

		public void Show () {
			client.ShowBannerView ();
		}

		public void Hide () {
			client.HideBannerView ();
		}
	}
}
