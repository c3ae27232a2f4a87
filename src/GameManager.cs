using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Persistent manager that wires every service and runs the startup chain: logo, then full-screen
/// ad, then intro video, then the first screen. Each step is skipped when its flag is off.
/// </summary>
public class GameManager : Singleton<GameManager>
{

	public bool showSettings;

	//Hidden variables for editor
	[HideInInspector]
	public bool onScreenDebug;

	[HideInInspector]
	public bool clearSave;

	[HideInInspector]
	public bool cloudSave;

	[HideInInspector]
	public bool multilanguage;

	[HideInInspector]
	public bool ads;

	[HideInInspector]
	public bool showLogo;

	[HideInInspector]
	public bool showVideo;

	[HideInInspector]
	public bool showTitleScreen;

	[HideInInspector]
	public LoadingType typeToLoad;
	
	public string whatToLoad;

	[HideInInspector]
	public SceneNames sceneNames;

	[HideInInspector]
	public GUIInterfaceNames interfaceNames;

	[HideInInspector]
	public PopupNames popupNames;
	
	//Instances
	private ISave<SavedProperties>  saveManger;
	private ICloudSave <SavedProperties>  cloudSaveManager;
	private IMultilanguage textManager;
	private IAds advertisementManager;
	private ILogo logoManager;
	private IVideo videoManager;
	private ILoader assetsLoader;
	private ITweenAnimation tweenAnimationManager;
	private IInput inputManager;
	private ISound soundManager;
	private GameStatus gameStatus;
	private FbFunctions fbFunctions;

	//Our variables
	bool useCloudSave;
	bool useMultilanguage;
	bool useAds;
	bool useLogo;
	bool useVideo;
	bool saveLoaded;
	bool languageLoaded;
	internal LoadingDirection defaultDirection = LoadingDirection.TopToBottom;
	bool adClosed;
	bool logoClosed;
	bool videoClosed;


	//---------------------Global thread---------------------

	// Use this for initialization
	void Start () 
	{
		//Make the game manager not to be destroy when a new scene is loaded
		DontDestroyOnLoad(gameObject);
		//Set device not to sleep
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		
		// This must be set before any DebugMessages.Write call, so that startup messages follow
		// the inspector setting.
		DebugMessages.printToScreen = onScreenDebug;
		
		// This wipes all PlayerPrefs before the save manager is created, so the following load
		// starts from an empty local save.
		if(clearSave)
			PlayerPrefs.DeleteAll();
		
		if (onScreenDebug)
			gameObject.AddComponent<DebugMessages>();
		
		//Set the game with cloud save for Google drive or/and multilanguage for XML readin or/and ads

		SetGameManagerProperties(cloudSave, multilanguage, ads, showLogo, showVideo);

		//Create all managers
		if (cloudSave)
			SetCloudSaveManager(new CloudSaveManager());// The save handler script for Google drive or facebook
		if(multilanguage)
			SetTextManager(new TextManager());
		// The ads manager is looked up rather than added, so an AdvertisementManager must already
		// be on this GameObject when ads is on.
		if (ads)
			SetAdsManager(gameObject.GetComponent<AdvertisementManager>());
		if(showLogo)
			SetLogoManger(gameObject.AddComponent<LogoManager>());
		if(showVideo)
			SetVideoManager(gameObject.AddComponent<VideoManager>());
		
		fbFunctions = gameObject.AddComponent<FbFunctions>();
		// The save manager, game status and text manager are always created, whatever the flags.
		// StartGameManager reads gameStatus and soundManager unconditionally.
		SetSaveManager(new SaveManager());// The save handler script
		SetAssetLoader(gameObject.AddComponent<AssetsLoaderManager>());//The loader script for separate assets or levels
		SetTweenAnimation(new TweenManager());//The button animation handling script
		SetInputManager(gameObject.AddComponent<InputManager>());//The script that handles screen inputs
		SetTextManager(new TextManager());//The multilanguage plugin script
		SetSoundManager(gameObject.AddComponent<SoundManager>());//The sound manager script
		SetGameStatus(new GameStatus()); //The script that has all persistent stats for your game, saves and loads automatically

		//Set currentLanguage and read localization file
		textManager.SetCurrentLanguage(SuportedLanguages.EN);
		textManager.ReadXML( "GameTextXML");
		
		//Start the Game !!
		StartGameManager();
	}
	
	
	void OnEneble()
	{
	}

	void OnDisable()
	{
		//Clean all assigned events
		try
		{
			// If one of these managers was never created, or was already released after its step,
			// the catch absorbs the exception. Any unsubscriptions after the failing line are then
			// skipped.
			saveManger.onLoadingDone -= LocalLoadingIsDone;
			cloudSaveManager.onCloudLoadingDone -= CloudLoadingIsDone;
			advertisementManager.onFullScreenAdClosed -= FullScreenAdIsClosed;
			logoManager.onLogoAnimationComplete -= LogoAnimationIsComplete;
			videoManager.onVideoComplete -= VideoIsComplete;

		}catch{

		}
	}

	//---------------------Object Setter and Getter---------------------

	#region Setters and Getters
	//Game Managers properties
	public void SetGameManagerProperties(bool _useCloudSave, bool _useMultilanguage, bool _useAds, bool _useLogo, bool _useVideo)
	{
		useCloudSave = _useCloudSave;
		useMultilanguage = _useMultilanguage;
		useAds = _useAds;
		useLogo = _useLogo; 
		useVideo  =_useVideo;
	}

	//LocalSave handling script/script setter
	public void SetSaveManager(ISave<SavedProperties> _saveManager)
	{
		saveManger = _saveManager;
	}
	
	public ISave<SavedProperties> GetSaveManager()
	{
		return saveManger;
	}
	
	//AssetsLoader handling script 
	public void SetAssetLoader(ILoader _assetLoader)
	{
		assetsLoader = _assetLoader;
	}
	
	public ILoader GetAssetLoader()
	{
		// Both branches return the same field, so callers can receive null and must check it.
		if(assetsLoader != null)
		{
			return assetsLoader;
		}
		return assetsLoader;
	}
	
	//Tween animation script
	public void SetTweenAnimation(ITweenAnimation _tweenAnimation)
	{
		tweenAnimationManager = _tweenAnimation;
	}
	
	public ITweenAnimation GetTweenAnimationManager()
	{
		if(tweenAnimationManager != null)
		{
			return tweenAnimationManager;
		}else{
			Debug.Log(this + "tweenAnimationManager is null");
			return tweenAnimationManager;
		}
	}
	
	
	//Cloud save
	public void SetCloudSaveManager(ICloudSave <SavedProperties>  _saveManager)
	{
		cloudSaveManager = _saveManager;
	}
	
	/// <summary>
	/// This returns null when cloud save is off, because the manager is only created under that
	/// flag.
	/// </summary>
	public ICloudSave <SavedProperties>  GetCloudSaveManager()
	{
		if(cloudSaveManager != null)
		{
			Debug.Log(this + "cloudSaveManager is valid");
			return cloudSaveManager;
		}
		else
		{
			Debug.Log(this + "cloudSaveManager is null");
			return cloudSaveManager;
		}
	}
	
	
	//Multilanguage
	public void SetTextManager(IMultilanguage _textManager)
	{
		textManager = _textManager;
	}
	
	public IMultilanguage GetTextmanager()
	{
		if(textManager != null)
		{
			Debug.Log(this + "textManager is valid");
			return textManager;
		}else{
			Debug.Log(this + "textManager is null");
			return textManager;
		}
	}

	//FbFunctions
	public FbFunctions GetFbFunctions()
	{
		return fbFunctions;
	}

	
	//Advertisement
	public void SetAdsManager(IAds _adsManager)
	{
		advertisementManager = _adsManager;
	}
	
	/// <summary>
	/// This returns null when ads are off. The ads manager also comes from GetComponent, so it can
	/// be null even when ads are on.
	/// </summary>
	public IAds GetAdsManager()
	{
		if(advertisementManager != null)
		{
			Debug.Log(this + "advertisementManager is valid");
			return advertisementManager;
		}else{
			Debug.Log(this + "advertisementManager is null");
			return advertisementManager;
		}
	}

	//Developer logo
	public void SetLogoManger(ILogo _logoManager)
	{
		logoManager = _logoManager;
	}
	
	/// <summary>
	/// After the logo finishes, LogoAnimationIsComplete sets this field to null, so later callers
	/// get null.
	/// </summary>
	public ILogo GetLogoManager()
	{
		if(logoManager != null)
		{
			Debug.Log(this + "logoManager is valid");
			return logoManager;
		}else{
			Debug.Log(this + "logoManager is null");
			return logoManager;
		}
	}

	//Video
	public void SetVideoManager(IVideo _videoManager)
	{
		videoManager = _videoManager;
	}
	
	/// <summary>
	/// After the intro video completes, VideoIsComplete sets this field to null.
	/// </summary>
	public IVideo GetVideoManager()
	{
		if(videoManager != null)
		{
			Debug.Log(this + "videoManager is valid");
			return videoManager;
		}else{
			Debug.Log(this + "videoManager is null");
			return videoManager;
		}
	}
	
	//Input
	public void SetInputManager(IInput _inputManager)
	{
		inputManager = _inputManager;
	}
	
	public IInput GetInputManager()
	{
		if(inputManager != null)
		{
			return inputManager;
		}else{
			Debug.Log(this + "inputManager is null");
			return inputManager;
		}
	}
	
	//Sound
	public void SetSoundManager(ISound _soundManager)
	{
		soundManager = _soundManager;
	}
	
	public ISound GetSoundManager()
	{
		if(soundManager!= null)
		{
			return soundManager;
		}else{
			Debug.Log(this + "soundManager is null");
			return soundManager;
		}
	}
	
	//Game status
	public void SetGameStatus(GameStatus _gameStatus)
	{
		gameStatus = _gameStatus;
	}
	
	public GameStatus GetGameStatus()
	{
		if(gameStatus != null)
		{
			return gameStatus;
		}else{
			Debug.Log(this + "gameStatus is null");
			return gameStatus;
		}
	}
	
	#endregion

	//---------------------Game start---------------------
	//Start the game load the savefile ,localization file or managers for ads before loading your first interface
	public void StartGameManager()
	{
		#region checkAllManagers

		if(saveManger == null)
			Debug.LogError(this + " "+ "A valid implementation of ISave has not been set. \nPlease use SetGameManagerProperties to set one");
		if(assetsLoader == null)
			Debug.LogError(this + " "+ "A valid implementation of ILoader has not been set. \nPlease use SetGameManagerProperties to set one");
		if(useCloudSave && cloudSaveManager == null)
			Debug.LogError(this + " "+ "A valid implementation of IcloudSave has not been set. \nPlease use SetCloudSaveManager(ICloudSave<int> _saveManager) to set one");
		if(useMultilanguage && textManager == null)
			Debug.LogError(this + " "+ "A valid implementation of IMultilanguage has not been set. \nPlease use SetTextManager(IMultilanguage _textManager) to set one");
		if(useAds && advertisementManager == null)
			Debug.LogError(this + " "+ "A valid implementation of IAds has not been set. \nPlease use SetAdsManager(IAds _adsManager) to set one");
		if(useLogo && logoManager == null)
			Debug.LogError(this + " "+ "A valid implementation of ILogo has not been set. \nPlease use SetLogoManger(ILogo _logoManager) to set one");
		if(useVideo && videoManager == null)
			Debug.LogError(this + " "+ "A valid implementation of IVideo has not been set. \nPlease use SetVideoManager(IVideo _videoManager) to set one");
		#endregion
		
		//Setters-----------------------------------------------
		#region Setters
		//Camera setters preferably use a resource class wich will ease up the change of resolution to all your new interfaces

		try
		{
			// This relies on GameObjects named GUICamera and PopupCamera in the first scene. If
			// either is missing, only an error is logged, and later uses of
			// CameraManager.guiCamera can throw.
			CameraManager.InitiateAllCameras(GameObject.Find("GUICamera").GetComponent<Camera>(),GameObject.Find("PopupCamera").GetComponent<Camera>());
		}catch{
			Debug.LogError("There is a problem with cameras");
		}
		
		//Game is loaded in different orders for the different settings
		if(useCloudSave)
		{
			LoadCloudData();
		}else{
			LoadLocalData();
		}
		
		if(useMultilanguage)
			SetCurrentLanguage();
		else
			languageLoaded = true;

		inputManager.SetInputCamera(CameraManager.guiCamera);

		// This needs gameStatus to hold saved properties, so the local load above must run first
		// to supply the stored volumes.
		soundManager.InitializeSoundManager(CameraManager.guiCamera.gameObject, gameStatus.savedProperties.fxVolume, gameStatus.savedProperties.musicVolume);
		#endregion
		InstantiateGamePlugins();


		//First time started
		if(useLogo)
			ShowDeveloperLogo();
		else
			logoClosed = true;

	}

	//Switch triggered events
	void Update()
	{
		//Second when full screen ad is closed ...
		if(adClosed)
		{
			// This is cleared first so the block cannot repeat while the video is playing.
			adClosed = false;
			if(useVideo)
				ShowIntroVideo();//... play intro video before in-game interfaces
			else
				videoClosed = true;
		}
		//First when logo animation is done ...
		if(logoClosed)
		{
			logoClosed = false;
			if(useAds)
				ShowFullScreenAd(AdsSettings.loadingBanner, 10f);//... show full screen ad at the beginning of the game
			else
				adClosed = true;
		}

		//third when intro video is done ...
		if(videoClosed)
		{
			videoClosed = false;

			// showTitleScreen marks the first scene. Other scenes skip the initial load and only
			// close the loading animation.
			if(showTitleScreen)//.. Show in game interface

			{
				Debug.Log("LOADING: " + whatToLoad);
				//Start playing background music
				soundManager.AddLoopSound("MainSound", true, true);
				// These are separate ifs, so exactly one branch runs per LoadingType value. Any
				// other value loads nothing.
				if(typeToLoad == LoadingType.Scene)
				{
					assetsLoader.Load(whatToLoad, true, LoadingDirection.Default, LoadingGraphics.LoadingPrefab.ToString());
				}
				if(typeToLoad == LoadingType.Popup)
				{
					assetsLoader.Load(whatToLoad, gameObject);
				}
				if(typeToLoad == LoadingType.Interface)
				{
					// An Interface is always opened inside MenuScene. whatToLoad names the
					// interface, not the scene.
					assetsLoader.LoadInterfaceInNewScene( SceneNames.MenuScene.ToString(), whatToLoad, true, LoadingDirection.Default, LoadingGraphics.LoadingPrefab.ToString());
				}
			}
			else
			{
				Debug.Log("NOT FIRST SCENE");
				//In case this is not the first scene, trigger interface was loaded to finish loading anim
				Invoke("StartFromAnotherScene", 1);
			}
		}
	}

	void StartFromAnotherScene()
	{
		// A null argument signals completion with no specific interface object.
		assetsLoader.TriggerInterfaceWasLoadedEvent(null);
	}

	void ShowIntroVideo()
    {
		// Subscribe before showing, so a completion raised during ShowVideo is not lost.
		videoManager.onVideoComplete += VideoIsComplete;
		videoManager.ShowVideo();
    }

	void ShowDeveloperLogo()
	{	
		// Subscribe before showing, so the completion event is caught.
		logoManager.onLogoAnimationComplete += LogoAnimationIsComplete;
		logoManager.ShowLogo();
	}

	void InstantiateGamePlugins()
	{
		DebugMessages.Write("Instantiate game plugins");
		//Load Unity Ads
		   if (Advertisement.isSupported) {//Enable caching of ad assets so they might appear faster
				// Ad assets may be cached in advance so they can appear faster.
				Advertisement.allowPrecache = true;
				Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID", false);
			} else {
				Debug.Log("Platform not supported");
	}
}

	void ShowFullScreenAd(string id, float time)
	{
		// The handler unsubscribes itself in FullScreenAdIsClosed, so this subscription is made
		// once per ad shown.
		advertisementManager.onFullScreenAdClosed += FullScreenAdIsClosed;
		advertisementManager.ShowFullScreenAd(id, time);
	}
	
	void SetCurrentLanguage()
	{
		textManager.SetCurrentLanguage(SuportedLanguages.EN);
	}
	
	void LoadCloudData()
	{
		cloudSaveManager.onCloudLoadingDone += CloudLoadingIsDone;
		// With no cloud save the event has already loaded the local one, which must stay.
		SavedProperties cloudData = cloudSaveManager.CloudLoad();
		if(cloudData != null)
			gameStatus.LoadGameStatus(cloudData);
	}

	void LoadLocalData()
	{
		saveManger.onLoadingDone += LocalLoadingIsDone;
		gameStatus.LoadGameStatus(saveManger.Load());
	}	

	#region Event handlers

	/// <summary>
	/// Releases the video manager after one playback. A second ShowIntroVideo would need a new
	/// manager set.
	/// </summary>
	void VideoIsComplete()
	{
		DebugMessages.Write("Video closed event received ");
		//Start background music if intro video is done
		videoClosed = true;
		videoManager.onVideoComplete -= VideoIsComplete;
		videoManager.DestroyVideo();
		videoManager = null;
	}

	/// <summary>
	/// Destroys the logo and drops the reference. The chain continues from Update through
	/// logoClosed.
	/// </summary>
	void LogoAnimationIsComplete()
	{
		DebugMessages.Write("Logo closed event received ");
		//Show full screen ad when Developer logo is shown
		logoClosed = true;
		logoManager.onLogoAnimationComplete -= LogoAnimationIsComplete;
		logoManager.DestroyLogo();
		logoManager = null;
	}

	/// <summary>
	/// Queues the next interstitial right after the first one closes, then lets Update move on to
	/// the video step.
	/// </summary>
	void FullScreenAdIsClosed()
	{
		DebugMessages.Write("Ad closed event received ");
		//Load new interstitial ad after full screen ad was shown
		advertisementManager.onFullScreenAdClosed -= FullScreenAdIsClosed;
		advertisementManager.LoadInterstitialAd(AdsSettings.LevelCompleteInterstitial);
		adClosed = true;

	}
	
	void LanguageSetIsDone(LanguageMessages error)
	{
		DebugMessages.Write("Language set event received ->" + error);

		//Language set was succesful
		languageLoaded = true;
	}
	
	/// <summary>
	/// Any result other than SUCCESS falls back to the local save, for example when the game starts
	/// offline.
	/// </summary>
	void CloudLoadingIsDone(LoadMessages error)
	{
		//Cloud loading is done
		cloudSaveManager.onCloudLoadingDone -= CloudLoadingIsDone;
		DebugMessages.Write("cloud load event received-> " + error);
		
		
		if(error == LoadMessages.SUCCESS)
		{
			saveLoaded = true;
		}else{
			//If the game is started in an offline mode we try to load a local save
			LoadLocalData();
			
		}
	}

	/// <summary>
	/// saveLoaded stays false on failure. There is no retry here.
	/// </summary>
	void LocalLoadingIsDone(LoadMessages error)
	{
		//local save file loaded
		saveManger.onLoadingDone -= LocalLoadingIsDone;
		
		DebugMessages.Write("load event received-> " + error);
		if(error == LoadMessages.SUCCESS)
		{
			saveLoaded = true;
		}
	}
	#endregion	
	
}
