/*
 * Moves between screens behind a loading animation. The first half covers the screen; at its
 * midpoint either an interface prefab from Resources/Interfaces replaces the old one or a new
 * scene is loaded, and the second half uncovers the result. The pending transition is kept in
 * fields that each Load call overwrites, and each animation handler removes itself once it has
 * run. With continueTransition false the process stops at the midpoint and raises
 * onMiddleTransitionReached, and the caller must then call ContinueInterfaceTransition or
 * ContinueLevelTransition. Popups are instantiated at once with no animation.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using AdmobAdLib;

public class AssetsLoaderManager : Singleton<AssetsLoaderManager>, ILoader {
	
	/// <summary>
	/// Created in Start, so a Load call must come after this component's Start has run.
	/// </summary>
	private ILoadingAnimation loadingAnimation;

	private string levelToLoad;
	private string interfaceToLoad;
	private GameObject interfaceToDestroy;

    /// <summary>
    /// Set by LoadInterfaceInNewScene and cleared in ContinueLevelTransition; it makes the scene
    /// path build an interface instead of just uncovering the scene.
    /// </summary>
    private bool loadInterface = false;

	private GameObject currentLoadingInterface;
	/// <summary>
	/// Whether the uncovering half starts by itself; when false, the transition waits at the
	/// midpoint for a Continue call.
	/// </summary>
	private bool continueTransition = false;

    public event MiddleTransitionReached onMiddleTransitionReached;
	public event InterfaceWasLoaded onInterfaceWasLoaded;
	public event PopupWasClosed onPopupWasClosed;
   
    /// <summary>
    /// Raised by LevelManager.Start on each level start and read in OnLevelWasLoaded; reset to 0
    /// only when an ad is shown.
    /// </summary>
    public static int nrLoaded = 0;
    /// <summary>
    /// Threshold for the ad check: 1 at first, then 4 once an ad has been shown.
    /// </summary>
    private int toInterstitial = 1;



	void Start(){
		loadingAnimation = gameObject.AddComponent<LoadingAnimationManager>();
	}


	public void TriggerMiddleTransitionReachedEvent(){
		if(onMiddleTransitionReached != null){
			onMiddleTransitionReached();
		}
	}

	public void TriggerInterfaceWasLoadedEvent(string currentLoadedInterface){
		DebugMessages.Write("trigger interface was loaded event");
		if(onInterfaceWasLoaded != null){
            DebugMessages.Write("cineva asculta triggerul pt " + currentLoadedInterface);
            DebugMessages.Write("ascultat de " + onInterfaceWasLoaded.Method);
			onInterfaceWasLoaded(currentLoadedInterface);
		}
	}

	public void TriggerPopupWasClosedEvent(GameObject parent){
		if(onPopupWasClosed != null){
			onPopupWasClosed(parent);
		}
	}
	
	
	
	public void Load(string interfaceName,GameObject _interfaceToDestroy, bool autotransition,LoadingDirection direction,string graphicForLoad){
		loadingAnimation.StartInterfaceTransition(_interfaceToDestroy,graphicForLoad,direction);
		interfaceToLoad = interfaceName;
		interfaceToDestroy = _interfaceToDestroy;
		continueTransition = autotransition;
		
		// The handler unsubscribes itself, so this subscription covers one transition. Removing it
		// with a new delegate works because C# compares delegates by target and method.
		loadingAnimation.onPositiveTransitionDone += new PositiveTransitionDone(BeginLoadingInterfaceProcess);
		
	}

	public void Load(string sceneName,bool autoTransition,LoadingDirection direction,string graphicForLoad){
		Debug.Log("I LoadNewScene");
		loadingAnimation.StartInterfaceTransition(null,graphicForLoad,direction);

		levelToLoad = sceneName;
		// Copying the scene name here makes the final onInterfaceWasLoaded report the scene name.
		interfaceToLoad = levelToLoad;
		continueTransition = autoTransition;
	
		loadingAnimation.onPositiveTransitionDone += new PositiveTransitionDone(BeginLoadingLevelProcess);

	}
	
	public void LoadInterfaceInNewScene(string sceneName,string interfaceName,bool autotransition,LoadingDirection direction,string graphicForLoad){
		loadingAnimation.StartInterfaceTransition(null,graphicForLoad,direction);
		
		levelToLoad = sceneName;
		interfaceToLoad = interfaceName;		
		continueTransition = autotransition;
        loadInterface = true;
        loadingAnimation.onPositiveTransitionDone += new PositiveTransitionDone(BeginLoadingLevelProcess);
        
	}

	/// <summary>
	/// Loads the prefab from Resources/Popups, drops Unity's "(Clone)" suffix by renaming it, and
	/// hands the parent to its GenericPopup.
	/// </summary>
	public void Load(string popupName,GameObject parent){
		GameObject popup = (GameObject) Instantiate(Resources.Load("Popups/" + popupName));
		popup.name = popupName;
		popup.GetComponent<GenericPopup>().SetParent(parent);
	}
	
	/// <summary>
	/// Midpoint of an interface transition: the old interface is destroyed while hidden, and the
	/// new one is built and put in its start position. Then either the uncovering half starts or
	/// listeners are told the midpoint was reached.
	/// </summary>
	private void BeginLoadingInterfaceProcess(){
		loadingAnimation.onPositiveTransitionDone -= new PositiveTransitionDone(BeginLoadingInterfaceProcess);
		Destroy(interfaceToDestroy);

		currentLoadingInterface = (GameObject)Instantiate(Resources.Load("Interfaces/" + interfaceToLoad));
		currentLoadingInterface.name = interfaceToLoad;

		currentLoadingInterface.GetComponent<GenericInterfaceController>().SetInitialPosition();
		if(continueTransition){
			ContinueInterfaceTransition();
		}
		else{
			TriggerMiddleTransitionReachedEvent();
		}
	}
	
	public void ContinueInterfaceTransition(){
        
		// The handler is added before the animation restarts, so it is in place before the
		// uncovering half can finish.
		loadingAnimation.onNegativeTransitionDone += new NegativeTransitionDone(LoadingInterfaceComplete);
        
       loadingAnimation.ContinueInterfaceTransition();
        
	}
	
	private void LoadingInterfaceComplete(){
		
		loadingAnimation.onNegativeTransitionDone -= new NegativeTransitionDone(LoadingInterfaceComplete);
		// Frees assets that nothing references any longer, such as those of the interface
		// destroyed at the midpoint.
		Resources.UnloadUnusedAssets();
		
		currentLoadingInterface.GetComponent<GenericInterfaceController>().SetFinalPosition();
 
		
		Animator anim = currentLoadingInterface.GetComponent<Animator>();
		if(anim != null){
			anim.SetTrigger("StartAnimation");
		}

        DebugMessages.Write("Aici tre gasita o metoda buna");
        // The event fires half a second after the interface settles. Invoke uses scaled time, so
        // with Time.timeScale at 0 it waits until time resumes.
        Invoke("TriggerLoadingComplete", 0.5f);

        
	}

    private void TriggerLoadingComplete()
    {
        TriggerInterfaceWasLoadedEvent(interfaceToLoad);
    }

	private void BeginLoadingLevelProcess(){
		Application.LoadLevel(levelToLoad);
		loadingAnimation.onPositiveTransitionDone -= new PositiveTransitionDone(BeginLoadingLevelProcess);
       
	}

    

    /// <summary>
    /// Unity calls this after a scene loads. Example: nrLoaded 1 with toInterstitial 1 leads to the
    /// ad check; if no ad is ready, neither value changes, so the check repeats on the next load.
    /// </summary>
    private void OnLevelWasLoaded(int iLevel)
    {
        if (nrLoaded >= toInterstitial)
        {
            Debug.Log("SHOW AD!!!" + Advertisement.isReady());
            if (Advertisement.isReady())
            {
                Debug.Log("REALLY SHOW AD");
                toInterstitial = 4;
                nrLoaded = 0;
                Advertisement.Show();

            }
           
            // Called whether or not an ad was shown.
            ContinueAfterInterstitial();
        }
        else
        {
            DebugMessages.Write("continua normal");
            if (continueTransition)
            {
                ContinueLevelTransition();
            }
            else
            {
                TriggerMiddleTransitionReachedEvent();
            }
        }
    }

    private void ContinueAfterInterstitial()
    {
        // Removing a handler that was never added does nothing in C#, so the direct call path is
        // unaffected.
        AdmobAdAgent.OnDismissScreenInterstitial -= ContinueAfterInterstitial;

        DebugMessages.Write("continua dupa interstitial");
        if (continueTransition)
        {
            ContinueLevelTransition();
        }
        else
        {
            TriggerMiddleTransitionReachedEvent();
        }
    }
    /// <summary>
    /// Public so that a caller waiting on onMiddleTransitionReached after a scene load can resume.
    /// </summary>
    public void ContinueLevelTransition()
    {
        
        
        if (loadInterface)
        {
            loadInterface = false;
            // Creates the interface in the freshly loaded scene; the interface's own transition
            // finishes it and reports the load.
            BeginLoadingInterfaceProcess();
        }
        else
        {
            loadingAnimation.ContinueInterfaceTransition();

            loadingAnimation.onNegativeTransitionDone += new NegativeTransitionDone(LoadingLevelComplete);
           
        }
        
	}
	
	/// <summary>
	/// Last step of a plain scene load: it detaches itself, frees unused assets and reports
	/// interfaceToLoad, which Load set to the scene name.
	/// </summary>
	private void LoadingLevelComplete(){
       
		DebugMessages.Write("VII LoadingLevelComplete");
		loadingAnimation.onNegativeTransitionDone -= new NegativeTransitionDone(LoadingLevelComplete);
		Resources.UnloadUnusedAssets();
		
		TriggerInterfaceWasLoadedEvent(interfaceToLoad);
	}
	


	
}
