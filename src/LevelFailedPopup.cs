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
            // The reload uses savedProperties.currentLevel, not selectedLevel, and adds 1 because
            // scene names are one-based ("Level1" for index 0).
            loader.Load("Level"+(Singleton<GameManager>.Instance.GetGameStatus().savedProperties.currentLevel+1),true,LoadingDirection.Default,LoadingGraphics.LoadingPrefab.ToString());
        }
    }
	
}
