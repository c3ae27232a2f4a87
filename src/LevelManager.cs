/*
 * Runs one delivery level. It first waits for the GameManager's loader, game status and sound
 * manager, then spawns the selected car at StartPosition and builds its helpers. Collisions from
 * the car set deliverPizza, and FixedUpdate counts time in the zone; after totalDeliveryTime,
 * MakeDelivery pauses the game until the coin animation calls UpdateParking, which pays out and
 * moves to the next point. TipManager events lower the tip while driving. When no points remain,
 * SaveValues stores cash and stars before the completion popup, and LoadNextLevel relies on what
 * it recorded.
 */
using UnityEngine;
using System.Collections;
using System;

public class LevelManager : Singleton<LevelManager>,ILevelController {

	private GameStatus gameStatus;
	private Motorcicle playerController;
	private IPlayerInput playerInputController;
	private ILoader loader;

	private ParkingManager parkingManager;	
	private CoinManager coinManager;
    private ArrowManager arrowmanager;
	private InGameInterfaceController inGameInterfaceController;
	private TipManager tipManager;
    private ISound soundManager;
    private bool newWorldUnlocked = false;
	private GameObject inGameInterfaceGo;

	private GameObject deliveryPoint;

	private bool startGame = false;

	/// <summary>
	/// Cash from this level only; it is added to totalCash in SaveValues.
	/// </summary>
	private int levelCash = 0;
	private int totalCash = 0;
	private int pizzaMoney = 0;
	private int perfectTime = 0;
	/// <summary>
	/// Tip still available for the current delivery: it starts at pizzaMoney, is lowered by
	/// TipChanged and never goes below 0.
	/// </summary>
	private int currentTip = 0;
	/// <summary>
	/// totalTip sums pizzaMoney per delivery as the best possible tip, and earnedTip sums what was
	/// left; ComputeStars uses their ratio.
	/// </summary>
	private int totalTip = 0;
	private int earnedTip = 0;
	private int stars = 0;

	private bool deliverPizza = false;
	private float deliveryTime = 0f;
	private int carBonus = 0;
	private bool pizzaDelivered = false;
	/// <summary>
	/// Seconds the car must stay in a delivery zone.
	/// </summary>
	private float totalDeliveryTime;
	private float tipSpeed;
    
	private void Start () {
        totalDeliveryTime = 2f;
        // Read by AssetsLoaderManager on the next scene load to decide whether to show an ad.
        AssetsLoaderManager.nrLoaded += 1;

        StartCoroutine(InitializeLevelManager());
		
		
	}

	/// <summary>
	/// Each service is polled once a frame until it is non-null. Until then FixedUpdate neither
	/// moves the car nor counts delivery time, because startGame is false and deliverPizza is
	/// unset.
	/// </summary>
	private IEnumerator InitializeLevelManager(){

		loader = Singleton<GameManager>.Instance.GetAssetLoader();
		while(loader == null){
			loader =  Singleton<GameManager>.Instance.GetAssetLoader();
			yield return null;
		}
		
		gameStatus = Singleton<GameManager>.instance.GetGameStatus();
		while(gameStatus == null){
			gameStatus = Singleton<GameManager>.instance.GetGameStatus();
			yield return null;
		}

        while (soundManager == null)
        {
            soundManager = Singleton<GameManager>.Instance.GetSoundManager();
            yield return null;
        }

		levelCash = 0;

		
		totalCash = gameStatus.savedProperties.totalCoins;
		carBonus = gameStatus.savedProperties.currentCar + 1;	

		pizzaMoney = gameStatus.GetPizzaMoney();
		perfectTime = gameStatus.GetPerfectTime();
		currentTip = pizzaMoney;
       
		
		// The prefab path is Resources/Cars/Car plus the car index, for example Car2.
		GameObject playerGo = (GameObject)Instantiate(Resources.Load("Cars/Car" + gameStatus.savedProperties.currentCar));
		CarProperties carProperties = playerGo.GetComponent<CarProperties>();
		
		Transform playerPosition = GameObject.Find("StartPosition").transform;
		playerGo.transform.position = playerPosition.position;
		playerGo.transform.rotation = playerPosition.rotation;
		
		CameraManager.GetSceneCamera().GetComponent<InGameCameraManager>().InitializeInGameCameraManager(carProperties.target,carProperties.watchPoint,carProperties.distance,carProperties.height,carProperties.damping);
		CameraManager.GetSceneCamera().transform.position = playerPosition.position;
		
		if(playerGo == null){
			Debug.LogError("Cannot find the player");
			Debug.Break();
		}
		
		// The Motorcicle sits on the child named Vehicle; its collision events drive the delivery
		// logic.
		playerController = playerGo.transform.FindChild("Vehicle").gameObject.GetComponent<Motorcicle>();
		playerController.onCarCollided +=  new Motorcicle.CarCollided(ManageTriggerCollisions);
		playerController.onCarCollisionExit += new Motorcicle.CarCollisionExit(ExitTriggerCollision);
		playerInputController = playerGo.AddComponent<PlayerInputController>();
		
		parkingManager = gameObject.AddComponent<ParkingManager>();
		parkingManager.InitializeParkingManager();
		
		coinManager = gameObject.AddComponent<CoinManager>();
		
		
		arrowmanager = gameObject.AddComponent<ArrowManager>();
		arrowmanager.InitializeArrowManager(playerGo.transform.GetChild(0));
		arrowmanager.SetTarget(parkingManager.currentDeliveryPosition);
		
		inGameInterfaceController = (Instantiate(Resources.Load<GameObject>("Interfaces/"+ GUIInterfaceNames.InGameInterface)) as GameObject).GetComponent<InGameInterfaceController>();
		
		inGameInterfaceController.UpdateParkingNumber(0,parkingManager.totalDeliveryPoints);
		inGameInterfaceController.UpdateCash(levelCash);
		
		
		tipManager = gameObject.AddComponent<TipManager>();
		tipManager.onTipChanged += new TipManager.TipChanged(TipChanged);
		// Seconds per tip point: (car index + 1) divided by (world + 1), where world is
		// selectedLevel/10 in integer division, clamped to 1. Example: car 0 on level 15 gives 1/2
		// = 0.5 s; car 2 on level 3 gives 3, clamped to 1.
		tipSpeed =(float)(gameStatus.savedProperties.currentCar+1) /  (float)(gameStatus.selectedLevel/10 +1);
		if(tipSpeed > 1){
			tipSpeed = 1f;
		}
		tipManager.InitializeTipManager(currentTip,tipSpeed);

		StartGame();
	}
	
	/// <summary>
	/// Leaving the zone stops the count, and FixedUpdate then runs deliveryTime back down to 0.
	/// </summary>
	private void ExitTriggerCollision (UnityEngine.Object collidingObject){
		
		if(collidingObject.name.Contains("DeliveryPoint")){
			deliverPizza = false;			
			coinManager.ReverseAnimation();
		}
	}
	
	/// <summary>
	/// Only names containing DeliveryPoint count as a zone; any other collision plays a hit sound
	/// and takes 5 off the tip.
	/// </summary>
	private void ManageTriggerCollisions(GameObject collidingObject){
		
		if(collidingObject.name.Contains("DeliveryPoint")){
			pizzaDelivered = false;
			deliverPizza = true;
			deliveryTime = 0f;
			coinManager.InitializeParkingObjects(collidingObject);
			
		}
		else {
            soundManager.AddFxSound("Hit");
            TipChanged(5);
		}
	}
	
	/// <summary>
	/// A Time.timeScale of 0 stops FixedUpdate and the tip countdown. Play resumes only when the
	/// coin animation calls UpdateParking, which also removes this subscription.
	/// </summary>
	private void MakeDelivery(){
        soundManager.AddFxSound("ParkingComplete");
        
		PauseGame();
		pizzaDelivered = true;
		playerController.StopCar();
		coinManager.InstantiateCoin();
		coinManager.onCoinAnimationComplete += new CoinManager.CoinAnimationComplete(UpdateParking);
		tipManager.StopTipManager();
	}

    private void TipChanged(int _tip)
    {
        // TipManager sends 0 on initialization, which leaves the tip unchanged and only refreshes
        // the display.
        currentTip -= _tip;
        if (currentTip < 0)
        {
            currentTip = 0;
        }
        inGameInterfaceController.UpdateTip(currentTip);
    }
	
	private void UpdateParking(){
		
		ResumeGame();
		
		// Example: pizzaMoney 10, currentTip 6 and carBonus 2 add (10+6)×2 = 32 cash, 6 earned tip
		// and 10 possible tip.
		levelCash += ((pizzaMoney + currentTip) * carBonus);		
		earnedTip +=  currentTip;
		totalTip += pizzaMoney;
		inGameInterfaceController.UpdateCash(levelCash);
		coinManager.onCoinAnimationComplete -= new CoinManager.CoinAnimationComplete(UpdateParking);
		
		
		// Shows the point just completed, because the counter advances only in the next call.
		inGameInterfaceController.UpdateParkingNumber(parkingManager.currentDeliveryPoint,parkingManager.totalDeliveryPoints);
		
		// False once the last point is done. The game was resumed above, so the 0.1 s Invoke delay
		// can elapse.
		if(!parkingManager.ActivateNextDeliveryPoint()){

            if (gameStatus.IsLastLevel())
            {
                Invoke("GameComplete",0.1f);
            }
            else 
            {
                Invoke("LevelComplete",0.1f);
            }

			// Starting with 0 sends a tip change of 0 and ends the countdown at once.
			tipManager.InitializeTipManager(0,1f);

		}
		else{
            soundManager.AddFxSound("CoinCollected");
			
			arrowmanager.SetTarget(parkingManager.currentDeliveryPosition);
			tipManager.InitializeTipManager(pizzaMoney,tipSpeed);
			// The next delivery starts again at the full tip.
			currentTip = pizzaMoney;
		}
	}
	
	public void ResumeGame(){
		Time.timeScale = 1f;
	}
	
	public void PauseGame(){
		Time.timeScale = 0f;
	}
	
	
	public void StartGame(){
		Debug.Log("Start Game");
		startGame = true;
	}
	
	private int ComputeStars(){
		
		// Example: earnedTip 15 of totalTip 20 is 75%, so with perfectTime 70 the result is 3
		// stars; above 35 (integer half) gives 2, and anything else gives 1. With no deliveries
		// the ratio is 0/0 = NaN, both tests fail and the result is 1.
		float tipPercent = (float)earnedTip / (float)totalTip * 100f;
		
		if(tipPercent > perfectTime){
			return 3;
		}
		
		if(tipPercent > perfectTime/2){
			return 2;
		}
		
		return 1;
	}
	
	public int GetStars(){
		return  stars;
	}
	
	public int GetLevelCash(){
		return levelCash;
	}
	
	public int GetTotalCash(){
		return totalCash;
	}
	
	public void LevelComplete(){
        Debug.Log("Level Complete");
        SaveValues();
        loader.Load(PopupNames.LevelCompletedPopup.ToString(),gameObject);
    }

    /// <summary>
    /// The order matters: stars are computed after the cash is added, stored as a LevelStatus, and
    /// newWorldUnlocked is recorded for LoadNextLevel before the status is saved.
    /// </summary>
    private void SaveValues()
    {
        PauseGame();
        playerController.StopEngineSound();

        totalCash += levelCash;
        gameStatus.savedProperties.totalCoins = totalCash;
        stars = ComputeStars();
        gameStatus.SetLevelStatus((LevelStatus)stars);
        gameStatus.totalStars += stars;
        newWorldUnlocked = gameStatus.UnlockeNextWorld();
        inGameInterfaceController.ReverseInterfaceAnimation();
        inGameInterfaceController.DisableInterface();
    
        gameStatus.SaveGameStatus();
    }
	
	public void GameComplete(){
        Debug.Log("Game Complete");
        SaveValues();
        inGameInterfaceController.DisableInterface();
        loader.Load(PopupNames.GameCompletedPopup.ToString(), gameObject);
        
	}
	
	/// <summary>
	/// Shows the failure popup without saving anything.
	/// </summary>
	public void LevelFailed(){
		Debug.Log("Game Over");
		loader.Load(PopupNames.LevelFailedPopup.ToString(),gameObject);
	}
	
	private void FixedUpdate(){
		if(startGame){
			playerController.Move(playerInputController.GetInput());
		}
		
		if(!pizzaDelivered){
			if(deliverPizza){
				// Inside FixedUpdate, Time.deltaTime gives the fixed step, so the zone timer rises
				// by it while parked and falls back to 0 after the car leaves.
				deliveryTime += Time.deltaTime;
				coinManager.UpdateColor(deliveryTime,totalDeliveryTime);
				
				if(deliveryTime > totalDeliveryTime){
					deliverPizza = false;
					MakeDelivery();
				}
			}
			else{
				if(deliveryTime > 0){
					deliveryTime -= Time.deltaTime;
					if(deliveryTime < 0){
						deliveryTime = 0;
					}
					coinManager.UpdateColor(deliveryTime,totalDeliveryTime);
				}
			}
		}
		
	}
	
	/// <summary>
	/// Restores Time.timeScale so the next scene does not start paused, and detaches the handlers
	/// added during setup.
	/// </summary>
	private void OnDestroy(){
		Debug.Log("OnDestroy");
		ResumeGame();
		tipManager.onTipChanged -= new TipManager.TipChanged(TipChanged);
		tipManager.StopTipManager();
		playerController.onCarCollided -=  new Motorcicle.CarCollided(ManageTriggerCollisions);
		playerController.onCarCollisionExit -= new Motorcicle.CarCollisionExit(ExitTriggerCollision);
	}


    public void LoadNextLevel()
    {
        // selectedLevel becomes the saved currentLevel, so the checks below use it.
        gameStatus.selectedLevel = gameStatus.savedProperties.currentLevel;
        if (gameStatus.CanAfordNextCar())
        {
            // The car story is shown once, because the flag is cleared before the load.
            if (gameStatus.savedProperties.showCarStory)
            {
                gameStatus.story = Story.CarStory;
                gameStatus.savedProperties.showCarStory = false;
                loader.LoadInterfaceInNewScene(SceneNames.MenuScene.ToString(), GUIInterfaceNames.StoryPopup.ToString(), true, LoadingDirection.Default, LoadingGraphics.LoadingPrefab.ToString());

            }
            else if (newWorldUnlocked)
            {
               

                // The last level of its world returns to level select instead of a world story.
                if (gameStatus.selectedLevel == 9+ gameStatus.selectedLevel/10*10)
                {
                    loader.LoadInterfaceInNewScene(SceneNames.MenuScene.ToString(), GUIInterfaceNames.LevelSelect.ToString(), true,LoadingDirection.Default, LoadingGraphics.LoadingPrefab.ToString());
                }
                else
                {
                    // The story is chosen by world: levels 10 to 19 give World1Story, and any
                    // other value gives World2Story.
                    if (gameStatus.selectedLevel / 10 == 1)
                    {
                        gameStatus.story = Story.World1Story;
                    }
                    else
                    {
                        gameStatus.story = Story.World2Story;
                    }
                    loader.LoadInterfaceInNewScene(SceneNames.MenuScene.ToString(), GUIInterfaceNames.StoryPopup.ToString(), true, LoadingDirection.Default, LoadingGraphics.LoadingPrefab.ToString());
                }
                soundManager.AddLoopSound("MainSound", true, true);
            }
            else
            {
                // The scene name comes from currentLevel + 1; for example, currentLevel 4 loads
                // "Level5".
                loader.Load("Level" + (gameStatus.savedProperties.currentLevel + 1), true, LoadingDirection.Default, LoadingGraphics.LoadingPrefab.ToString());
            }
            soundManager.AddLoopSound("MainSound",true,true);
          
        }
        else
        {
            // Without an affordable car the car story is skipped, and the world checks match those
            // above.
            if (newWorldUnlocked)
            {
                

                // True when the last digit is 9: 19 = 9 + 1×10, while 15 gives 19, which is not
                // 15.
                if (gameStatus.selectedLevel == 9+ gameStatus.selectedLevel/10*10)
                {
                    loader.LoadInterfaceInNewScene(SceneNames.MenuScene.ToString(), GUIInterfaceNames.LevelSelect.ToString(), true,LoadingDirection.Default, LoadingGraphics.LoadingPrefab.ToString());
                }
                else
                {
                    if (gameStatus.selectedLevel / 10 == 1)
                    {
                        gameStatus.story = Story.World1Story;
                    }
                    else
                    {
                        gameStatus.story = Story.World2Story;
                    }
                    loader.LoadInterfaceInNewScene(SceneNames.MenuScene.ToString(), GUIInterfaceNames.StoryPopup.ToString(), true, LoadingDirection.Default, LoadingGraphics.LoadingPrefab.ToString());
                }
                soundManager.AddLoopSound("MainSound", true, true);
            }
            else
            {
                loader.Load("Level" + (gameStatus.savedProperties.currentLevel + 1), true, LoadingDirection.Default, LoadingGraphics.LoadingPrefab.ToString());
            }
            
        }
       
    }
}
