/*
 * Names each popup as an enum value, covering confirmations, level and game results, the in-game
 * menu and settings.
 */
using UnityEngine;

public enum PopupNames
{
    ExitConfirmationPopup,
    GameCompletedPopup,
    BuyConfirmationPopup,
    NotEnoughMoneyPopup,
    InGameMenuPopup,
    LevelCompletedPopup,
    LevelFailedPopup,
    SettingsPopup,
}
