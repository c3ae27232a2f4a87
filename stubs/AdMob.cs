// Stand-in for the AdMob plug-in (namespace AdmobAdLib): no ad network here. It keeps what is
// loaded and shown, and its agent raises the plug-in's events a frame after the matching call.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace AdmobAdLib
{
	public class AdmobAd
	{
		public enum BannerAdType { Universal_Banner_320x50, Tablets_IAB_MRect_300x250 }
		public enum AdLayout { Top_Centered, Middle_Centered, Bottom_Centered }

		static AdmobAd instance;
		public string adUnitId;
		public bool bannerShown;
		public bool interstitialLoaded;

		public static AdmobAd Instance() { return instance ?? (instance = new AdmobAd()); }
		public static void Reset() { instance = null; AdmobAdAgent.Reset(); }

		public void Init(string id) { adUnitId = id; }
		public void LoadBannerAd(BannerAdType type, AdLayout layout, bool hide) { LoadBannerAd(type, layout, Vector2.zero, hide); }
		public void LoadBannerAd(BannerAdType type, AdLayout layout, Vector2 offset, bool hide)
		{
			Debug.Log("AdMob banner loaded: " + type + " " + layout);
			bannerShown = !hide;
			AdmobAdAgent.Raise("OnReceiveAd");
		}
		public void ShowBannerAd() { bannerShown = true; Debug.Log("AdMob banner shown"); }
		public void DestroyBannerAd() { bannerShown = false; Debug.Log("AdMob banner closed"); }
		public void LoadInterstitialAd(bool hide)
		{
			interstitialLoaded = true;
			AdmobAdAgent.Raise("OnReceiveAdInterstitial");
		}
		public void ShowInterstitialAd()
		{
			if (!interstitialLoaded) return;
			interstitialLoaded = false;
			Debug.Log("AdMob interstitial shown");
			AdmobAdAgent.Raise("OnDismissScreenInterstitial");
		}
	}

	public class AdmobAdAgent : MonoBehaviour
	{
		public static event Action OnReceiveAd;
		public static event Action OnReceiveAdInterstitial;
		public static event Action OnDismissScreenInterstitial;
		static List<string> pending = new List<string>();

		internal static void Raise(string name) { pending.Add(name); }
		internal static void Reset() { pending.Clear(); OnReceiveAd = OnReceiveAdInterstitial = OnDismissScreenInterstitial = null; }

		void Update()
		{
			string[] due = pending.ToArray();
			pending.Clear();
			foreach (string name in due)
			{
				Action handler = name == "OnReceiveAd" ? OnReceiveAd : name == "OnReceiveAdInterstitial" ? OnReceiveAdInterstitial : OnDismissScreenInterstitial;
				if (handler != null) handler();
			}
		}
	}

	public class AdmobAdListener : MonoBehaviour
	{
	}
}
