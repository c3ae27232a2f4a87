/*
 * Static ad unit identifiers and an offline store link that AdvertisementManager reads when it
 * loads banners, interstitials and the offline fallback.
 */
using UnityEngine;


public class AdsSettings
{
	public static string OfflineLink = "market://search?q=pub:SamplePublisher"; //LINK to your company or something else
	public static string bannerEndLevel = string.Empty;
	public static string loadingBanner = "YOUR_ADMOB_LOADING_BANNER_ID";
	public static string bannerInGame = string.Empty;
	public static string bannerInterface = string.Empty;
	public static string LevelCompleteInterstitial = "YOUR_ADMOB_INTERSTITIAL_ID";
}
