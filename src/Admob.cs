/*
 * Wraps one banner and one interstitial ad client behind static calls. Each Start method creates
 * its ad and requests it at once. ShowInterstitial shows only an ad that has loaded, then requests
 * the next one. ShowExitInterstitial shows without checking for a loaded ad and then quits.
 */
using UnityEngine;
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;

namespace NewAdmob {
	public class Admob {
		private static IGoogleMobileAdsBannerClient banner = new AdClient();
		internal static IGoogleMobileAdsInterstitialClient Interstitial = new AdClient();

		public static void BannerStart(string id) {
			banner.CreateBannerView(id, AdSize.Banner, AdPosition.Bottom);
			banner.LoadAd(new AdRequest());
		}

		public static void InterstitialStart(string id) {
			Interstitial.CreateInterstitialAd(id);
			Interstitial.LoadAd(new AdRequest());
		}

		public static void ShowInterstitial() {
			if (Interstitial.IsLoaded()) {
				Interstitial.ShowInterstitial();
				Interstitial.LoadAd(new AdRequest());
			}
		}

		public static void ShowExitInterstitial() {
			Interstitial.ShowInterstitial();
			Application.Quit();
		}
	}
}
