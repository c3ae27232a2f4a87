/*
 * Shows a splash prefab loaded from Resources and raises LogoAnimationComplete three seconds
 * later. DestroyLogo then removes this component and the splash instance.
 */
using UnityEngine;

public class LogoManager : MonoBehaviour, ILogo
{	
	public event LogoAnimationComplete onLogoAnimationComplete;

	bool showLogo;
	Object splashScreen;
	
	public void TriggerLogoAnimationCompleteEvent()
	{
		if(onLogoAnimationComplete != null)
		{
			onLogoAnimationComplete();
		}
	}
	
	public void ShowLogo()
	{
		DebugMessages.Write("Logo shown");
		
		splashScreen = Instantiate(Resources.Load<GameObject>("Loading/Preloader_GLEY"));
		
		Invoke("CloseLogo", 3);//3 seconds for loader by default
		showLogo = true;
		
	}
	
	void CloseLogo()
	{
		TriggerLogoAnimationCompleteEvent();
	}
	
	public void DestroyLogo()
	{
		// Only this component is destroyed, not its GameObject.
		Destroy(this);
		Destroy(splashScreen);
	}
}
