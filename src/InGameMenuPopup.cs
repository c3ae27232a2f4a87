/*
 * Pause menu during a level: Menu restarts the main music loop and opens level select, Resume
 * closes the popup, and Restart reloads the current scene.
 */
using UnityEngine;

public class InGameMenuPopup : GenericPopup {

	public override void PerformClickActionsPopup(GameObject button)
	{
		base.PerformClickActionsPopup(button);
		
		if (button.name == AllButtons.MenuButton_InGameMenuPopup.ToString())
		{
            soundManager.AddLoopSound("MainSound", true, true);            
			loader.LoadInterfaceInNewScene(SceneNames.MenuScene.ToString(), 
			                 GUIInterfaceNames.LevelSelect.ToString(), 
			                 true, 
			                 LoadingDirection.Default, 
			                 LoadingGraphics.LoadingPrefab.ToString());
		}
		
		if (button.name == AllButtons.ResumeButton_InGameMenuPopup.ToString())
		{
			ClosePopup();
		}
		if (button.name == AllButtons.RestartButton_InGameMenuPopup.ToString())
		{
			loader.Load(Application.loadedLevelName, 
                        true, 
                        LoadingDirection.Default, 
                        LoadingGraphics.LoadingPrefab.ToString());
		}
	}

	/// <summary>
	/// Closing also resumes the level paused by InGameInterfaceController.LoadPopup. It then
	/// replays the HUD's start animation on the parent, undoing the reverse animation.
	/// </summary>
	public override void ClosePopup ()
	{
		base.ClosePopup ();
		Singleton<LevelManager>.Instance.ResumeGame ();
		parent.GetComponent<InGameInterfaceController>().StartInterfaceAnimation();
	}
}
