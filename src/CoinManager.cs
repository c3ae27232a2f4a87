/*
 * Runs the delivery-point feedback. It scrubs a parking-spot animation and tint over time, then
 * flies a coin from the world to the screen centre and on to the "cash" object.
 * InitializeParkingObjects must run first, because it finds the child objects and the Animator
 * that every other method uses. InstantiateCoin chains two tweens whose callbacks, ScaleComplete
 * and AllIsComplete, are called by name on this GameObject. The middle event fires when the coin
 * reaches the centre, and the complete event fires after the coin's parent is destroyed.
 */
using UnityEngine;

public class CoinManager : MonoBehaviour
{
    #region EVENTS
    public delegate void CoinAnimationComplete();
    public event CoinAnimationComplete onCoinAnimationComplete;
    public delegate void CoinMiddleAnimationComplete();
    public event CoinAnimationComplete onCoinMiddleAnimationComplete;

    void TriggerCoinAnimationCompleteEvent()
    {
        if (onCoinAnimationComplete != null)
            onCoinAnimationComplete();
    }
    void TriggerCoinMiddleAnimationCompleteEvent()
    {
        if (onCoinMiddleAnimationComplete != null)
            onCoinMiddleAnimationComplete();
    }
    #endregion
    private GameObject coin, parkingSpot, rotatingArea,cylinder;

    Animator parkingAnimator;
    ITweenAnimation tween;
    public void InitializeParkingObjects(GameObject deliveryPoint)
    {
        for (int i = 0; i < deliveryPoint.transform.childCount; i++)
        {
            if (deliveryPoint.transform.GetChild(i).name == "SignHolder")
                coin = deliveryPoint.transform.GetChild(i).gameObject;
            if (deliveryPoint.transform.GetChild(i).name == "ParkingSpot")
                parkingSpot = deliveryPoint.transform.GetChild(i).gameObject;
        }
        // Any child not named Base is stored as the cylinder. If there are several, the last one
        // wins.
        for (int i = 0; i < parkingSpot.transform.childCount; i++)
        {
            if (parkingSpot.transform.GetChild(i).name == "Base")
                rotatingArea = parkingSpot.transform.GetChild(i).gameObject;
            else
                cylinder = parkingSpot.transform.GetChild(i).gameObject;
        }
        parkingAnimator = parkingSpot.GetComponent<Animator>();
        // Jumping to normalized time 0 with speed 0 freezes the animation at its first frame until
        // PlayAnimation sets speed 1.
        parkingAnimator.Play("Base Layer.ParkingSpotRotation", 0, 0);
        parkingAnimator.speed = 0;
        PlayAnimation();
    }
	public void PlayAnimation()
	{
		rotatingArea.SetActive(true);
		parkingAnimator.speed=1;
	}
	public void ReverseAnimation()
	{
		parkingAnimator.speed=-1;
	}
	public void UpdateColor(float currentTime,float maxTime)
	{
		// For example, 3 of 10 seconds gives 0.3. The animation is posed at 30%, and the tint goes
		// to red 42/255 and green 18/255, shifting from red toward green as time runs.
		float percentage = currentTime/maxTime;
		parkingAnimator.Play("Base Layer.ParkingSpotRotation", 0, percentage);
        cylinder.renderer.material.SetColor("_TintColor", new Color(60f/255 - 60f/255 * percentage, 60f/255 * percentage, 0));
	}
	public void InstantiateCoin()
	{
        cylinder.SetActive(false);
        tween = Singleton<GameManager>.Instance.GetTweenAnimationManager();
        // Passing through screen space moves the coin into GUI camera space while keeping its
        // on-screen spot.
        Vector3 position = CameraManager.GetSceneCamera().WorldToScreenPoint(coin.transform.position);
        coin.transform.position = CameraManager.guiCamera.ScreenToWorldPoint(position);
        // The scale is the ratio of the two fields of view, so the coin's size roughly matches
        // across the two cameras.
        float cameraRatio = CameraManager.guiCamera.fieldOfView / CameraManager.GetSceneCamera().fieldOfView;
        coin.transform.localScale = new Vector3(cameraRatio, cameraRatio, cameraRatio);
		Vector3 middleScreenPosition = CameraManager.guiCamera.ScreenToWorldPoint(new Vector3(Screen.width/2, Screen.height/2, -CameraManager.guiCamera.transform.position.z));
        tween.MakeTween(MoveTween.ScaleTo,coin,1,1,1,0.5f,iTween.EaseType.linear,true);
		// The string callback must match the ScaleComplete method name exactly.
		tween.MakeTween(MoveTween.MoveTo,coin,middleScreenPosition.x,middleScreenPosition.y,middleScreenPosition.z,0.5f,iTween.EaseType.linear,false,"ScaleComplete",gameObject);
	}
	void ScaleComplete()
    {
        TriggerCoinMiddleAnimationCompleteEvent();
		Vector3 cash = GameObject.Find("cash").transform.position;
        tween.MakeTween(MoveTween.ScaleTo, coin, .1f, .1f, .1f, 1, iTween.EaseType.linear, true);
		tween.MakeTween(MoveTween.MoveTo,coin,cash.x,cash.y,cash.z,1,iTween.EaseType.linear,false,"AllIsComplete",gameObject);
}
	void AllIsComplete()
	{
        Debug.Log("All done");
		// Destroying the coin's parent removes the whole branch that holds it. The complete event
		// is raised only after that.
		DestroyImmediate(coin.transform.parent.gameObject);
        TriggerCoinAnimationCompleteEvent();
	}
	

}
