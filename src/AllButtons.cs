/*
 * Names every menu, popup and in-game button. The input code compares a button GameObject's name
 * with the member's ToString, so each member name must match its GameObject name exactly. Renaming
 * either side silently breaks the match.
 */
using UnityEngine;

public enum AllButtons
{
	//TITLE SCREEN
	PlayButton_TitleScreen,
	BackButton_TitleScreen,
	SettingsButton_TitleScreen,
	Star,
	//UPGRADES
	NextButton_Upgrades,
	BackButton_Upgrades,
	ArrowRightButton_Upgrades,
	ArrowLeftButton_Upgrades,
	Car0Button_Upgrades,

	//LEVEL SELECT
	BackButton_LevelSelect,
	NextButton_LevelSelect,
	Level1Button_LevelSelect,
	Level2Button_LevelSelect,
	Level0Button_LevelSelect,
	ArrowRightButton_LevelSelect,
	ArrowLeftButton_LevelSelect,

	CloseBG,

	//IN GAME INTERFACE
	MenuButton_InGameInterface,
	/// <summary>
	/// PlayerInputView maps these four in-game buttons onto Keys.up, down, left and right through
	/// the player input controller.
	/// </summary>
	UpButton_InGameInterface,
	DownButton_InGameInterface,
	LeftButton_InGameInterface,
	RightButton_InGameInterface,

	//POPUPS_________________________________________________

	//ExitConfirmationPopup
	YesButton_ExitConfirmationPopup,
	NoButton_ExitConfirmationPopup,

	//InGameMenuPopup
	ResumeButton_InGameMenuPopup,
	MenuButton_InGameMenuPopup,
	RestartButton_InGameMenuPopup,

	//LevelComplitedPoppup
	NextLevelButton_LevelCompletedPopup,
	MenuButton_LevelCompletedPopup,

	//LevelFailedPopup
	MenuButton_LevelFailedPopup,
	RestartButton_LevelFailedPopup,

	//SettingsPopup
	SoundButton_SettingsPopup,
	MusicButton_SettingsPopup,
	LanguageButton_SettingsPopup,

	CloseButton_SettingsPopup
	}
