/*
 * Car upgrade screen that shows one of three cars at a time and slides cars in and out with tweens
 * as the player steps through them. Start-up waits for GameStatus and the tween manager, caches
 * the labels and car holders, then draws the saved current car. A price of 0 means the car is
 * owned, and selecting an owned car saves it as current along with the coin total. Buying opens
 * BuyConfirmationPopup or NotEnoughMoneyPopup, and the confirmation calls back ConfirmBuy.
 */
using UnityEngine;
using System.Collections;

class UpgradesController : GenericInterfaceController 
{
	private GameStatus gameStatus;

	private ITweenAnimation tween;

	private TextMesh currentCarText;
	private TextMesh buyButtonText;
	private TextMesh coinsText;

	private Collider carButtonCollider;

	/// <summary>
	/// The array sizes and totalCars must stay equal; the cars are found as "Car0Holder" to
	/// "Car2Holder".
	/// </summary>
	private GameObject[] cars = new GameObject[3];
	private int totalCars = 3;

	private int currentCar;
	private int totalCoins;

	/// <summary>
	/// Each car's starting local position, used as its rest point for the slides.
	/// </summary>
	private Vector3[] initialPoz = new Vector3[3];

	private CarPropertiesMenu[] carProperties;
	
	private UpgradesView upgradesView;

	public override void Start () {
	
		upgradesView = gameObject.AddComponent<UpgradesView> ();
		
		base.Start ();

		StartCoroutine (InitializeUpgradesController ());
	}

	IEnumerator InitializeUpgradesController () {
	
		gameStatus = Singleton<GameManager>.Instance.GetGameStatus ();
		while(gameStatus == null)
		{
			gameStatus = Singleton<GameManager>.Instance.GetGameStatus ();
			yield return null;
		}

		tween = Singleton<GameManager>.Instance.GetTweenAnimationManager ();
		while(tween == null)
		{
			tween = Singleton<GameManager>.Instance.GetTweenAnimationManager ();
			yield return null;
		}

		currentCar = gameStatus.savedProperties.currentCar;
		totalCoins = gameStatus.savedProperties.totalCoins;
		// carProperties is the saved array itself, so ConfirmBuy setting a price to 0 changes the
		// saved data.
		carProperties = gameStatus.savedProperties.carProperties;

		carButtonCollider = GameObject.Find ("Car0Button_Upgrades").collider;
		currentCarText = GameObject.Find ("CurrentCarText").GetComponent<TextMesh>();
		buyButtonText = GameObject.Find ("Car0ButtonText").GetComponent<TextMesh>();
		coinsText = GameObject.Find ("CashText").GetComponent<TextMesh>();
		coinsText.text = totalCoins.ToString();
	
		for (int i = 0; i < totalCars; i++)
		{
			cars[i] = GameObject.Find("Car" + i + "Holder");
			
			// Each holder is hidden after its position is recorded, then only the current car is
			// shown.
			cars[i].SetActive(false);
			initialPoz[i] = cars[i].transform.localPosition;
		}

		cars[currentCar].SetActive(true);

		SetCurrentCar (currentCar);
	}

	public void BuyCar ()
	{
		DisableInterface ();
		if (carProperties[currentCar].price != 0)
		{
			Debug.Log ("Buy car");
			// A car costing exactly the coin total counts as affordable.
			if (carProperties[currentCar].price <= totalCoins)
			{
				loader.Load (PopupNames.BuyConfirmationPopup.ToString(), gameObject);
			}
			else
			{
				loader.Load (PopupNames.NotEnoughMoneyPopup.ToString(), gameObject);
			}
		}
	}

	public int GetCarPrice ()
	{
		return carProperties[currentCar].price;
	}

	public void ConfirmBuy ()
	{
		// Coins and price change in memory only. SetCurrentCar then sees a price of 0 and saves
		// both the coin total and the current car.
		totalCoins -= carProperties[currentCar].price;
		coinsText.text = totalCoins.ToString();
		carProperties[currentCar].price = 0;
		gameStatus.savedProperties.showCarStory = true;
		SetCurrentCar (currentCar);
	}

	public void CarSelected (int direction)
	{
		RemoveCar (direction);
		currentCar += direction;
		// Wraps around for single steps: from car 0 with -1 it goes to car 2, and from car 2 with
		// +1 it goes to car 0.
		if (currentCar < 0)
		{
			currentCar = totalCars-1;
		}
		if (currentCar == totalCars)
		{
			currentCar = 0;
		}
		AddCar (direction);
		SetCurrentCar (currentCar);
	}
	
	void RemoveCar(int direction)
	{
		// Slides the outgoing car to x = -10 × direction, for example x = -10 when stepping
		// forward. When finished, it calls TweenDone on this object, which re-enables the view's
		// interface.
		tween.MakeTween(MoveTween.MoveTo, 
		                cars[currentCar], 
		                -10.0f * direction, 
		                initialPoz[currentCar].y, 
		                initialPoz[currentCar].z, 
		                1f, 
		                iTween.EaseType.easeOutExpo, 
		                true, 
		                "TweenDone",
		                gameObject, 
		                0.0f, 
		                "");
	}
	void AddCar(int direction)
	{
		cars[currentCar].SetActive(true);
		// The incoming car starts 10 units on the side opposite the outgoing car's exit, then
		// tweens back to its initial position.
		cars[currentCar].transform.localPosition = new Vector3(
			initialPoz[currentCar].x + 10.0f * direction,
			initialPoz[currentCar].y,
			initialPoz[currentCar].z);
		
		tween.MakeTween(MoveTween.MoveTo, 
		                cars[currentCar], 
		                initialPoz[currentCar].x, 
		                initialPoz[currentCar].y, 
		                initialPoz[currentCar].z, 
		                1f, 
		                iTween.EaseType.easeOutExpo, 
		                true, 
		                "OnCompleteTween",
		                null, 
		                0.0f, 
		                "");
		
	}

	void TweenDone()
	{
		Debug.Log("TweenDone");
		upgradesView.EnableViewInterface ();
	}

	void SetCurrentCar (int _currentCar)
	{
		if (carProperties[_currentCar].price == 0)
		{
			buyButtonText.text = "Owned";
			carButtonCollider.enabled = false;
			gameStatus.savedProperties.currentCar = _currentCar;
			gameStatus.savedProperties.totalCoins = totalCoins;
			gameStatus.SaveGameStatus();

		}
		else
		{
			carButtonCollider.enabled = true;
			// For example, a price of 500 shows "Buy" with "500" on the next line.
			buyButtonText.text = "Buy\n" + carProperties[_currentCar].price;
		}
		currentCarText.text = carProperties[_currentCar].carName;
	}



}
