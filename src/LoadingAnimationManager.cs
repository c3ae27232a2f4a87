/*
 * Runs a cover-and-reveal transition between interfaces in two calls. StartInterfaceTransition
 * either plays the old interface's reverse animation or slides a loading prefab in from off
 * screen. The animator path raises PositiveTransitionDone from Update. ContinueInterfaceTransition
 * then either slides the prefab onward or skips the slide, raises NegativeTransitionDone and
 * destroys the prefab. The direction and half sizes that LoadPrefab stores are reused by the
 * second call, so the calls must come in that order.
 */
using UnityEngine;

public class LoadingAnimationManager : MonoBehaviour, ILoadingAnimation
{
	public event PositiveTransitionDone onPositiveTransitionDone;
	public event NegativeTransitionDone onNegativeTransitionDone;

	ITweenAnimation tween;
	
	GameObject loadingPrefab;
	GameObject interfaceToDestroy;
	Animator interfaceAnimator;
	
	/// <summary>
	/// Duration passed to both the slide-in tween and the slide-out tween.
	/// </summary>
	float timeForTween = 0.5f;
	float textureDimensionX;
	float textureDimensionY;

	LoadingDirection dir;
	
	//Internal 
	bool checkAnimatorState;
	/// <summary>
	/// Set by an animator-based start and cleared by MakeNegativeTransition.
	/// ContinueInterfaceTransition reads it to choose how the transition ends.
	/// </summary>
	bool useAnimation;

	#region Event triggers

	//---- Event triggers ----
	public void TriggerPositiveTransitionDoneEvent()
	{
		if(onPositiveTransitionDone != null)
		{
			onPositiveTransitionDone();
		}
	}
	
	public void TriggerNegativeTransitionDoneEvent()
	{
		if(onNegativeTransitionDone != null)
		{
			onNegativeTransitionDone();
		}
	}
	#endregion

	#region Public methods

	public void LoadPrefab(string graphicForLoad, LoadingDirection direction )
	{
		// Default resolves to the GameManager's defaultDirection, which starts as TopToBottom. The
		// resolved value stays in dir for GetFinalPositionTween.
		if(direction == LoadingDirection.Default)
			dir = Singleton<GameManager>.Instance.defaultDirection;
		else
			dir = direction;

		tween = Singleton<GameManager>.Instance.GetTweenAnimationManager();

		//Load prefab begin positive tween
		loadingPrefab = Instantiate(Resources.Load("Loading/" + graphicForLoad)) as GameObject ;
		
		SpriteRenderer renderer = loadingPrefab.transform.FindChild("LoadingBackground").GetComponent<SpriteRenderer>();
		loadingPrefab.GetComponent<ScaleObject>().ChangeScale();
		
		// The world bounds already hold the root's scale, so the half size is taken as it is. For
		// example, bounds 4 wide give 2 at any scale.
		textureDimensionX = renderer.bounds.size.x / 2; //Half loadingTexture x dimension
		textureDimensionY = renderer.bounds.size.y / 2; //Half loadingTexture y dimension
		
		//Set object in screen pos
		switch(dir)
		{
		// Each case puts the prefab's centre on the matching screen edge, then pushes it out by
		// half its size so that it starts just off screen.
		case LoadingDirection.BottomToTop:
			loadingPrefab.transform.position = GeneralFunctions.ScreenToWorld(new Vector2(Screen.width/2, 0), CameraManager.popupCamera); //Position loading outside of screen bottom middle
			loadingPrefab.transform.position = new Vector3(loadingPrefab.transform.position.x, loadingPrefab.transform.position.y - textureDimensionY, loadingPrefab.transform.position.z);
			break;
		case LoadingDirection.TopToBottom:
			// For example, on an 800x600 screen the prefab is placed at the world point of screen
			// (400, 600). It is then raised by half its height, so its lower edge rests on the top
			// of the screen.
			loadingPrefab.transform.position = GeneralFunctions.ScreenToWorld(new Vector2(Screen.width/2, Screen.height), CameraManager.popupCamera); //Position loading outside of screen top middle
			loadingPrefab.transform.position = new Vector3(loadingPrefab.transform.position.x, loadingPrefab.transform.position.y + textureDimensionY, loadingPrefab.transform.position.z);
			break;
		case LoadingDirection.LeftToRight:
			loadingPrefab.transform.position = GeneralFunctions.ScreenToWorld(new Vector2(0, Screen.height/2), CameraManager.popupCamera); //Position loading outside of screen left middle
			loadingPrefab.transform.position = new Vector3(loadingPrefab.transform.position.x - textureDimensionX, loadingPrefab.transform.position.y, loadingPrefab.transform.position.z);
			break;
		case LoadingDirection.RightToLeft:
			loadingPrefab.transform.position = GeneralFunctions.ScreenToWorld(new Vector2(Screen.width, Screen.height/2), CameraManager.popupCamera); //Position loading outside of screen right middle
			loadingPrefab.transform.position = new Vector3(loadingPrefab.transform.position.x + textureDimensionX, loadingPrefab.transform.position.y, loadingPrefab.transform.position.z);
			break;
		}
		
		// Slides to x 0 at the popup camera's height. MakePositiveTransition is named here with
		// this gameObject; inside this class, only the animator path calls it directly.
		tween.MakeTween(MoveTween.MoveTo, loadingPrefab, 0, CameraManager.popupCamera.transform.position.y, 0, timeForTween, iTween.EaseType.linear, false, "MakePositiveTransition", gameObject);
	}

	public void  StartInterfaceTransition (GameObject _interfaceToDestroy, string graphicForLoad, LoadingDirection direction )
	{
		//Load prefab begin positive tween
		if(direction == LoadingDirection.None_UseInterfaceAnimation)
		{
			useAnimation = true;
			interfaceToDestroy = _interfaceToDestroy;
			interfaceAnimator = interfaceToDestroy.GetComponent<Animator>();
			
			// The interface's Animator must have a ReverseAnimation trigger and a Base Layer state
			// named Done, which Update polls for.
			interfaceAnimator.SetTrigger("ReverseAnimation");
			
			checkAnimatorState = true;
		}else{
			LoadPrefab(graphicForLoad, direction);
		}		
	}

	#endregion

	void Update()
	{
		if(checkAnimatorState)
		{
			// Polling stops once Done is reached, so the positive event fires once for each start.
			if(interfaceAnimator.GetCurrentAnimatorStateInfo(0).IsName("Base Layer.Done"))
			{
				checkAnimatorState = false;
				MakePositiveTransition();
			}
		}
	}
	
	void GetFinalPositionTween()
	{
		//Start final tween animation for loader and interface transition
		switch(dir)
		{
		// Keeps moving in the same direction past the centre by a full height or width. For
		// example, with a half height of 3 and camera y at 0, a TopToBottom prefab ends at y -6.
		case LoadingDirection.BottomToTop:
			tween.MakeTween(MoveTween.MoveTo, loadingPrefab, 0, CameraManager.popupCamera.transform.position.y + textureDimensionY*2, 0, timeForTween, iTween.EaseType.linear, false, "MakeNegativeTransition", gameObject);
			break;
		case LoadingDirection.TopToBottom:
			tween.MakeTween(MoveTween.MoveTo, loadingPrefab, 0, CameraManager.popupCamera.transform.position.y - textureDimensionY*2, 0, timeForTween, iTween.EaseType.linear, false, "MakeNegativeTransition", gameObject);
			break;
		case LoadingDirection.LeftToRight:
			tween.MakeTween(MoveTween.MoveTo, loadingPrefab, textureDimensionX*2, CameraManager.popupCamera.transform.position.y, 0, timeForTween, iTween.EaseType.linear, false, "MakeNegativeTransition", gameObject);
			break;
		case LoadingDirection.RightToLeft:
			tween.MakeTween(MoveTween.MoveTo, loadingPrefab, -textureDimensionX*2, CameraManager.popupCamera.transform.position.y, 0, timeForTween, iTween.EaseType.linear, false, "MakeNegativeTransition", gameObject);
			break;
		}
	}
	

	public void ContinueInterfaceTransition ()
	{
		if(useAnimation)
		{
			// The animator path has no prefab to slide, so the negative step runs at once.
			MakeNegativeTransition();
		}else{
			GetFinalPositionTween();
		}
	}
	
	void MakePositiveTransition()
	{
		TriggerPositiveTransitionDoneEvent();
	}
	
	void MakeNegativeTransition()
	{
		useAnimation = false;

		// Listeners are told before the prefab is removed.
		TriggerNegativeTransitionDoneEvent();
		Destroy(loadingPrefab);
	}
}
