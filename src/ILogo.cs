/*
 * Shows and destroys a logo and reports when its animation completes.
 */
using UnityEngine;

public interface ILogo
{
	event LogoAnimationComplete onLogoAnimationComplete;
	void TriggerLogoAnimationCompleteEvent();
	void ShowLogo();
	void DestroyLogo();
}
