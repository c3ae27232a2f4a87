/*
 * Runs an interface transition that is begun with StartInterfaceTransition and resumed with
 * ContinueInterfaceTransition. Positive and negative completion are reported through separate
 * events.
 */
using UnityEngine;

public interface ILoadingAnimation
{
	event PositiveTransitionDone onPositiveTransitionDone;

	event NegativeTransitionDone onNegativeTransitionDone;


	void TriggerPositiveTransitionDoneEvent();

	void TriggerNegativeTransitionDoneEvent();

	void StartInterfaceTransition(GameObject interfaceToDestroy, string graphicForLoad, LoadingDirection direction);

	void ContinueInterfaceTransition();
}
