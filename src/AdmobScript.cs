using System;
using UnityEngine;
using GoogleMobileAds.Api;

/// <summary>
/// Requests a top smart banner and an interstitial when the scene starts; the event handlers only
/// log.
/// </summary>
public class AdmobScript : MonoBehaviour
{
		private BannerView bannerView;
		private InterstitialAd interstitial;

		// Use this for initialization
		void Start ()
		{
				// Both ads are requested up front so the interstitial can be ready before
				// ShowInterstitial is called.
				RequestBanner ();
				RequestInterstitial ();
		}

		// Método que realiza la petición de anuncio.
		private void RequestBanner ()
		{
				string ADMOB_BANNER_UNIT_ID = "ca-app-pub-0000000000000000/0000000000";
				// Crear una instancia del objeto del anuncio BannerView.
				bannerView = new BannerView (ADMOB_BANNER_UNIT_ID, AdSize.SmartBanner, AdPosition.Top);
				// Configurar lo que debe ocurrir en los distintos eventos de la instancia AdMob. También sirve para realizar depurado de la app.
				this.bannerView.AdLoaded += HandleAdLoaded;
				this.bannerView.AdFailedToLoad += HandleAdFailedToLoad;
				this.bannerView.AdOpened += HandleAdOpened;
				this.bannerView.AdClosing += HandleAdClosing;
				this.bannerView.AdClosed += HandleAdClosed;
				this.bannerView.AdLeftApplication += HandleAdLeftApplication;
				// Load the ad with the request.
				bannerView.LoadAd (createAdRequest ());

		}
		private void RequestInterstitial ()
		{
				string ADMOB_INTERSTITIAL_UNIT_ID = "Insertar su ID aqui";
				// Crear una instancia del objeto del anuncio InterstitialAd.
				interstitial = new InterstitialAd (ADMOB_INTERSTITIAL_UNIT_ID);
				// Configurar lo que debe ocurrir en los distintos eventos de la instancia AdMob. También sirve para realizar depurado de la app.
				this.interstitial.AdLoaded += HandleInterstitialLoaded;
				this.interstitial.AdFailedToLoad += HandleInterstitialFailedToLoad;
				this.interstitial.AdOpened += HandleInterstitialOpened;
				this.interstitial.AdClosing += HandleInterstitialClosing;
				this.interstitial.AdClosed += HandleInterstitialClosed;
				this.interstitial.AdLeftApplication += HandleInterstitialLeftApplication;
				// Load the ad with the request.
				interstitial.LoadAd (createAdRequest ());

		}

		// Método que crea la petición de anuncio con palabras clave y segmentación.
		private AdRequest createAdRequest ()
		{
				// Shared by both requests: the same keywords and targeting, tagged for
				// child-directed treatment.
				return new AdRequest.Builder ()
						.AddKeyword ("game")
						.AddKeyword ("runner")
						.AddKeyword ("race")
						.SetGender (Gender.Unknown)
						.SetBirthday (new DateTime (2009, 1, 1))
						.TagForChildDirectedTreatment (true)
                        .AddExtra ("color_bg", "9B30FF")
						.Build ();
		}

		/// <summary>
		/// The interstitial is loaded only once, in Start. If it has not finished loading, this
		/// call only logs.
		/// </summary>
		public void ShowInterstitial ()
		{

				// Mostrar el anuncio en la pantalla en caso de estar listo.
				if (interstitial.IsLoaded ()) {
						interstitial.Show ();
				} else {
						print ("Interstitial is not ready yet.");
				}
		}

		/// <summary>
		/// ShowBanner and HideBanner assume Start has already created bannerView.
		/// </summary>
		public void ShowBanner ()
		{
				bannerView.Show ();
		}

		public void HideBanner ()
		{
				bannerView.Hide ();
		}

		//---------------------------
		// RETURN CALL FUNCTIONS
		//---------------------------

		public void HandleAdLoaded (object sender, EventArgs args)
		{
				print ("HandleAdLoaded event received.");
		}

		/// <summary>
		/// args.Message carries the SDK's reason for the failed load.
		/// </summary>
		public void HandleAdFailedToLoad (object sender, AdFailedToLoadEventArgs args)
		{
				print ("HandleFailedToReceiveAd event received with message: " + args.Message);
		}

		public void HandleAdOpened (object sender, EventArgs args)
		{
				print ("HandleAdOpened event received");
		}

		void HandleAdClosing (object sender, EventArgs args)
		{
				print ("HandleAdClosing event received");
		}

		public void HandleAdClosed (object sender, EventArgs args)
		{
				print ("HandleAdClosed event received");
		}

		public void HandleAdLeftApplication (object sender, EventArgs args)
		{
				print ("HandleAdLeftApplication event received");
		} 

		// Return message from the Interstitial view.
		public void HandleInterstitialLoaded (object sender, EventArgs args)
		{
				print ("HandleInterstitialLoaded event received.");
		}
    
		public void HandleInterstitialFailedToLoad (object sender, AdFailedToLoadEventArgs args)
		{
				print ("HandleInterstitialFailedToLoad event received with message: " + args.Message);
		}
    
		public void HandleInterstitialOpened (object sender, EventArgs args)
		{
				print ("HandleInterstitialOpened event received");
		}
    
		void HandleInterstitialClosing (object sender, EventArgs args)
		{
				print ("HandleInterstitialClosing event received");
		}
    
		public void HandleInterstitialClosed (object sender, EventArgs args)
		{
				print ("HandleInterstitialClosed event received");
		}
    
		public void HandleInterstitialLeftApplication (object sender, EventArgs args)
		{
				print ("HandleInterstitialLeftApplication event received");
		}
}
