/*
 * Runs a full-screen ad overlay, plain banners and interstitials on top of the AdmobAd singleton.
 * Awake starts loading a centered banner, and AdReceived marks it ready. ShowFullScreenAd then
 * shows that banner, or loads it again if none has arrived yet. Update counts up to loadingTime,
 * and OnGUI draws the background, the progress bar and, once the countdown ends, a close button.
 * Closing the ad resets that state, destroys the banner and raises onFullScreenAdClosed.
 * Interstitials are tracked by the interstitialLoaded flag: AdLoaded sets it, showing an
 * interstitial clears it, and dismissing one starts a reload.
 */
using UnityEngine;
using AdmobAdLib;
public class AdvertisementManager : MonoBehaviour,IAds
{
	public Texture2D progressBackground;
	public Texture2D progressForground;
	public Texture2D NoInternetPicture;
	public Texture2D bgTexture;
	public Texture2D ButonClose;
	public float _offsetX;
	public float offsetY;
	public float buttonScale;
	/// <summary>
	/// The progress bar spans the full screen width, so DrawProgress centers it at x = 0.
	/// </summary>
	private float barWidth = Screen.width;
	private float loadingTime;
	private bool canBeClosed;
	private float currentTime;
	private bool showFullScreenAdd;
	private float progress;
	private float barHeight;
	private bool wifiActive;
	public bool interstitialLoaded;
	private bool showAds;
	private bool adReceived;
	public bool showGuiButtons = true;
	public void TriggerFullScreenAdClosedEvent ()
	{
		if (onFullScreenAdClosed != null)
			onFullScreenAdClosed ();
	}

	void Awake ()
	{
		gameObject.AddComponent<AdmobAdAgent> ();
		gameObject.AddComponent<AdmobAdListener> ();

		// Integer division, so 1090 / 20 gives a bar 54 pixels high.
		barHeight = Screen.height / 20; 
		DontDestroyOnLoad (gameObject);
		// Preloading here lets a later ShowFullScreenAd find adReceived already true and show the
		// banner at once.
		LoadBannerAd (AdsSettings.loadingBanner);
	}

	private void LoadBannerAd (string bannerID)
	{
		AdmobAd.Instance ().Init (bannerID);

		AdmobAd.Instance ().LoadBannerAd (AdmobAd.BannerAdType.Tablets_IAB_MRect_300x250, AdmobAd.AdLayout.Middle_Centered, true);
		AdmobAdAgent.OnReceiveAd += AdReceived;
	}

	public bool IsInterstitialLoaded ()
	{
		return interstitialLoaded;
	}

	private void AdReceived ()
	{
		print ("ad receivedshow full screen add " + showFullScreenAdd);
		adReceived = true;
		// An ad that arrives before ShowFullScreenAd is only marked received, and ShowFullScreenAd
		// shows it later.
		if (showFullScreenAdd)
			AdmobAd.Instance ().ShowBannerAd ();
	
		AdmobAdAgent.OnReceiveAd -= AdReceived;
	}

	public void ShowFullScreenAd (string bannerID, float _loadingTime)
	{
		print ("show full screen ad " + adReceived);
		loadingTime = _loadingTime;
		// Any reachability other than NotReachable counts here, and this flag decides whether
		// OnGUI draws the offline picture.
		if (Application.internetReachability != NetworkReachability.NotReachable)
			wifiActive = true;
		
		
		showFullScreenAdd = true;
		if (adReceived)
			AdmobAd.Instance ().ShowBannerAd ();
		else
			LoadBannerAd (bannerID);
	}

	void Update ()
	{
	

		if (showFullScreenAdd && !canBeClosed) {
			// With timeScale below 1, deltaTime is scaled down, so the unscaled time keeps the
			// countdown in real seconds, also at timeScale 0.
			if (Time.timeScale < 1)
				currentTime += Time.unscaledDeltaTime;
			else
				currentTime += Time.deltaTime;

			// With loadingTime 3 and 1.5 seconds elapsed, progress is 0.5.
			progress = currentTime / loadingTime;
		
			// Setting canBeClosed stops further counting and pins progress at 1, which makes OnGUI
			// show the close button.
			if (currentTime > loadingTime) {
				canBeClosed = true;
				progress = 1;
			}
		}
	}

	public void CloseFullScreenAd ()
	{
		print ("aaaaaaaaaaaaaa");
		canBeClosed = false;
		showFullScreenAdd = false;
		// Cleared so the next full-screen ad loads its banner again and waits for a fresh
		// AdReceived.
		adReceived = false;
		currentTime = 0;

		// The banner is destroyed before the event is raised, so listeners run with the overlay
		// already gone.
		AdmobAd.Instance ().DestroyBannerAd ();
		TriggerFullScreenAdClosedEvent ();
	}

	public void CloseBannerAd ()
	{
		AdmobAd.Instance ().DestroyBannerAd ();
	}

	public void ShowBannerAd (string bannerId, AdmobAd.BannerAdType bannerType, AdmobAd.AdLayout position, int offsetX, int _offsetY)
	{
		
		AdmobAd.Instance ().Init (bannerId);
		// The two offsets are passed as one Vector2 pixel offset from the chosen layout position.
		AdmobAd.Instance ().LoadBannerAd (bannerType, position, new Vector2 (offsetX, _offsetY), false);
	}

	public void LoadInterstitialAd (string interstitialId)
	{
		AdmobAd.Instance ().Init (interstitialId);
		AdmobAd.Instance ().LoadInterstitialAd (true);
		// The handlers are taken off first, so repeated loads keep one pair of them.
		AdmobAdAgent.OnReceiveAdInterstitial -= AdLoaded;
		AdmobAdAgent.OnReceiveAdInterstitial += AdLoaded;
		AdmobAdAgent.OnDismissScreenInterstitial -= ReloadAd;
		AdmobAdAgent.OnDismissScreenInterstitial += ReloadAd;
	}

	private void ReloadAd ()
	{
		AdmobAd.Instance ().LoadInterstitialAd (true);
	}

	private void AdLoaded ()
	{
		// OnGUI offers the Show Interstitial button only while this flag is true.
		interstitialLoaded = true;

	}

	public void ShowInterstitialAdd ()
	{
		if (interstitialLoaded) {
			AdmobAd.Instance ().ShowInterstitialAd ();
			// Cleared after showing, so further calls do nothing until the reload started on
			// dismissal fires AdLoaded again.
			interstitialLoaded = false;
		}

	}
	
	void OnGUI ()
	{
		if (showGuiButtons) {
			// Screen sizes are ints, so on 1920x1080 the width is (1080 - 40) / 3 = 346, and three
			// buttons sit side by side at x 0, 346 and 692.
			float _width = (Mathf.Min (Screen.height, Screen.width) - 40) / 3;
			float _height = 60;
			if (GUI.Button (new Rect (0, 100, _width, _height), "Show Full Screen Add")) {
				print (AdsSettings.loadingBanner);
				ShowFullScreenAd (AdsSettings.loadingBanner, 3);
			}
		
			if (GUI.Button (new Rect (_width, 100, _width, _height), "Show Banner Ads")) {
				ShowBannerAd (AdsSettings.bannerInterface, AdmobAd.BannerAdType.Universal_Banner_320x50, AdmobAd.AdLayout.Top_Centered, 0, 10);
			}
			if (GUI.Button (new Rect (2 * _width, 100, _width, _height), "Close ads")) {
				CloseBannerAd ();
			}
			if (GUI.Button (new Rect (0, 200, _width, _height), "Load Interstitial")) {
				LoadInterstitialAd (AdsSettings.LevelCompleteInterstitial);
			}
			if (interstitialLoaded) 
				if (GUI.Button (new Rect (0, 300, _width, _height), "Show Interstitial"))
					ShowInterstitialAdd ();
		}
		if (showFullScreenAdd) {
			
			Rect backgroundRect = new Rect (0, 0, Screen.width, Screen.height);
			// The offline picture is drawn over the background, and the close button and progress
			// bar are drawn over both.
			GUI.DrawTexture (backgroundRect, bgTexture);

			if (!wifiActive) {
				GUI.DrawTexture (backgroundRect, NoInternetPicture);
				if (Input.touchCount > 0)
					if (Input.GetTouch (0).phase == TouchPhase.Began)
						if (backgroundRect.Contains (Input.GetTouch (0).position) && progress < 1) {
							print ("CLICK");
							Application.OpenURL (AdsSettings.OfflineLink);
						}
			}
			if (progress >= 1) {

				// The button is Screen.width / buttonScale wide and keeps the texture's aspect
				// ratio. At width 1000, scale 10 and a 64x32 texture, it is 100 by 50 at x = 900 -
				// _offsetX.
				Rect closeRect = new Rect (Screen.width - Screen.width / buttonScale - _offsetX, offsetY, Screen.width / buttonScale, Screen.width / buttonScale * ButonClose.height / ButonClose.width);
				GUI.DrawTexture (closeRect, ButonClose);
				if (Input.GetButtonUp ("Fire1"))
					if (closeRect.Contains (new Vector2 (Input.mousePosition.x, Screen.height - Input.mousePosition.y)))
						CloseFullScreenAd ();
			}
			// The bar sits 20 pixels above the bottom edge.
			DrawProgress (new Vector2 (Screen.width / 2 - barWidth / 2, Screen.height - (20 + barHeight)), new Vector2 (barWidth, barHeight), progress);
		}
	}

	void DrawProgress (Vector2 location, Vector2 size, float _progress)
	{

		GUI.DrawTexture (new Rect (location.x, location.y, size.x, size.y), progressBackground);
		// The foreground is scaled by progress, so at 0.5 it fills half the background.
		GUI.DrawTexture (new Rect (location.x, location.y, (size.x * _progress), size.y), progressForground);
	}

	/// <summary>
	/// Raised through TriggerFullScreenAdClosedEvent when CloseFullScreenAd ends the overlay.
	/// </summary>
	public event FullScreenAdClosed onFullScreenAdClosed;
	
}
