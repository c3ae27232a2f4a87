/*
 * Loads a GUI interface, a scene, a popup, or an interface inside a new scene. The transition
 * direction and loading graphic are picked by name strings. It raises events at mid-transition,
 * after an interface loads, and when a popup closes.
 */
using UnityEngine;

public interface ILoader
{
	event MiddleTransitionReached onMiddleTransitionReached;

	/// <summary>
	/// PlayerInputView subscribes to this once and unsubscribes on the first call before enabling
	/// its controls.
	/// </summary>
	event InterfaceWasLoaded onInterfaceWasLoaded;

	event PopupWasClosed onPopupWasClosed;
	
	void TriggerMiddleTransitionReachedEvent();

	void TriggerInterfaceWasLoadedEvent(string currentInterface);

	void TriggerPopupWasClosedEvent(GameObject parent);



	void Load(string GUIInterfaceNames, GameObject interfaceToDestroy, bool autotransition, LoadingDirection direction, string LoadingGraphicsEnum);

	void Load(string SceneNames, bool autotransition, LoadingDirection direction, string LoadingGraphicsEnum);

	void Load (string popupName, GameObject parent);

	void LoadInterfaceInNewScene(string SceneNames, string GUIInterfaceNames, bool autotransition, LoadingDirection direction, string LoadingGraphicsEnum);

	void ContinueInterfaceTransition();

	void ContinueLevelTransition();

}
