/*
 * Handles the level-failed popup buttons: the menu button loads the menu scene on the LevelSelect
 * interface, and restart reloads the current level.
 */
using UnityEngine;

public class LevelFailedPopup : GenericPopup
{
    public override void PerformClickActionsPopup(GameObject button)
    {
        base.PerformClickActionsPopup(button);
        if (button.name == AllButtons.MenuButton_LevelFailedPopup.ToString())
        {
            loader.LoadInterfaceInNewScene(SceneNames.MenuScene.ToString(),GUIInterfaceNames.LevelSelect.ToString(),true,LoadingDirection.Default,LoadingGraphics.LoadingPrefab.ToString());
        }
        if(button.name == AllButtons.RestartButton_LevelFailedPopup.ToString())
        {
            // Restart reloads the level being played by its scene name.
            loader.Load(Application.loadedLevelName,true,LoadingDirection.Default,LoadingGraphics.LoadingPrefab.ToString());
        }
    }
	
}
