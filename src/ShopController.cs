/*
 * Shop screen that logs events through GA and rewards 50 coins for a successful feed share or a
 * page like. Both go through the FbFunctions reference fetched from GameManager.
 */
using UnityEngine;


public class ShopController : GenericInterfaceController {
	
	private FbFunctions FbFunctionsRef;
	
	public override void Start ()
	{
		gameObject.AddComponent<ShopView> ();
		
		base.Start ();

		FbFunctionsRef = Singleton<GameManager>.Instance.GetFbFunctions ();

		GA.API.Design.NewEvent ("Shop:Started");
	}

	public void ShareOnFacebook ()
	{
		GA.API.Design.NewEvent ("FbShare:Started");

		// Both handlers are added just before the call, and whichever of them fires removes both,
		// so each share attempt reacts to one result.
		FbEvents.onShareSuccess += ShareSuccess;
		
		FbEvents.onErrorMessage += ErrorOnFacebookCall;
		
		FbFunctionsRef.CallFBFeed ();
	}

	void ShareSuccess ()
	{
		GA.API.Design.NewEvent ("FbShare:Success");

		Singleton<GameManager>.Instance.GetGameStatus().savedProperties.totalCoins += 50;
		
		Singleton<GameManager>.Instance.GetGameStatus().SaveGameStatus ();

		FbEvents.onShareSuccess -= ShareSuccess;
		
		FbEvents.onErrorMessage -= ErrorOnFacebookCall;
	}

	void ErrorOnFacebookCall (string message)
	{
		GA.API.Design.NewEvent ("FbShare:Error");

		FbEvents.onShareSuccess -= ShareSuccess;
		
		FbEvents.onErrorMessage -= ErrorOnFacebookCall;
	}

	void IsPageLiked (bool isLiked)
	{
		GA.API.Design.NewEvent ("FbLike:Success");

		FbEvents.onPageIsLiked -= IsPageLiked;
		Singleton<GameManager>.Instance.GetGameStatus().savedProperties.totalCoins += 50;
		// The like reward is one-time: fbLikeAvailable is cleared and saved, and FbLike checks it
		// before subscribing again.
		Singleton<GameManager>.Instance.GetGameStatus().savedProperties.fbLikeAvailable = false;
		Singleton<GameManager>.Instance.GetGameStatus().SaveGameStatus ();
	}

	public void FbLike ()
	{
		if (Singleton<GameManager>.Instance.GetGameStatus().savedProperties.fbLikeAvailable)
		{
			GA.API.Design.NewEvent ("FbLike:Started");

			FbEvents.onPageIsLiked += IsPageLiked;
			FbFunctionsRef.OpenPageToLike ("YOUR_FACEBOOK_PAGE_ID");
		}
	}
}
