using UnityEngine;

/// <summary>
/// Names of the main interfaces that can be loaded.
/// </summary>
public enum GUIInterfaceNames
{
	TitleScreen,
	Upgrades,
	LevelSelect,
	InGameInterface,
	Shop,
	StoryPopup		//upgradd selects star star on shop< - popups buy and close
}
