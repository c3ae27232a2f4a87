/*
 * Routes clicks on the level select screen. World buttons, arrows and level buttons go to
 * LevelSelectController, while next and back switch scenes or interfaces. Each check is a separate
 * if, so a button name that matches several of them runs each matching action.
 */
using UnityEngine;

public class LevelSelectView : GenericInterfaceView
{

    LevelSelectController levelSelectController;
    public override void Start()
    {
        base.Start();
        // Start caches the controller, and every click handler below depends on it.
        levelSelectController = gameObject.GetComponent<LevelSelectController>();
        
    }

    #region CLICK_EVENTS

    public override void PerformClickActions(GameObject button)
    {
        base.PerformClickActions(button);
        if (button.name == AllButtons.NextButton_LevelSelect.ToString())
        { 
            // Next always loads the Level1 scene, whichever level is chosen.
            correspondingController.LoadNewScene(SceneNames.Level1.ToString(),false,LoadingDirection.Default, LoadingGraphics.LoadingPrefab.ToString());
        }
        if (button.name == AllButtons.BackButton_LevelSelect.ToString())
        {
            correspondingController.LoadNewInterface(GUIInterfaceNames.Upgrades.ToString(), gameObject,true,LoadingDirection.None_UseInterfaceAnimation, LoadingGraphics.LoadingPrefab.ToString());
        }

        // The three world buttons all pass their own name to WorldSelected.
        if (button.name == AllButtons.Level1Button_LevelSelect.ToString())
        {
            levelSelectController.WorldSelected(button.name);
        }
        if (button.name == AllButtons.Level2Button_LevelSelect.ToString())
        {
            levelSelectController.WorldSelected(button.name);
        }
        if (button.name == AllButtons.Level0Button_LevelSelect.ToString())
        {
            levelSelectController.WorldSelected(button.name);
        }

        if (button.name == AllButtons.ArrowLeftButton_LevelSelect.ToString())
        {
            // The arrows step the world by -1 or +1.
            levelSelectController.GoNextWorld(-1);
        }
        if (button.name == AllButtons.ArrowRightButton_LevelSelect.ToString())
        {
            levelSelectController.GoNextWorld(1);
        }

        // Any button whose name contains "Level_" counts as a level button.
        if (button.name.Contains("Level_"))
        {
            levelSelectController.LevelSelected(button.name);
        }


    }
	
    public override void BackButtonPresssed()
    {
        base.BackButtonPresssed();
        correspondingController.LoadNewInterface(GUIInterfaceNames.Upgrades.ToString(), gameObject,true,LoadingDirection.None_UseInterfaceAnimation, LoadingGraphics.LoadingPrefab.ToString());

    }
    #endregion
}
