/*
 * Ad service contract. Interstitials are loaded, checked with IsInterstitialLoaded, and shown.
 * Banners take a type, a layout and offsets, and closing a full-screen ad is reported through an
 * event.
 */
using UnityEngine;
using AdmobAdLib;

public interface IAds
{

	event FullScreenAdClosed onFullScreenAdClosed;

	void TriggerFullScreenAdClosedEvent();

	void ShowFullScreenAd(string id, float time);

	void CloseFullScreenAd();

	void CloseBannerAd();

	void ShowBannerAd(string ID, AdmobAd.BannerAdType bannerType, AdmobAd.AdLayout position, int offsetX, int offsetY);

	void LoadInterstitialAd(string interstitialId);

	void ShowInterstitialAdd();

	bool IsInterstitialLoaded();



}
