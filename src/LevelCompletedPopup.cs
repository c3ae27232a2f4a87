/*
 * Fills in the level-complete popup and sends its buttons to the menu or the next level. Start
 * writes the level number and the level and total cash into fixed text objects, and shows only the
 * star image that matches the earned star count.
 */
using UnityEngine;

public class LevelCompletedPopup : GenericPopup
{
    public override void Start()
    {
        base.Start();
        // selectedLevel is zero-based, so 1 is added for display.
        GameObject.Find("LevelCompletedText").GetComponent<TextMesh>().text = "Level " +(Singleton<GameManager>.Instance.GetGameStatus().selectedLevel+1)+" Complete!";
        // The object named "TimeText" shows the level's cash, and "DamageText" shows the total
        // cash.
        GameObject.Find("TimeText").GetComponent<TextMesh>().text = "Level: "+Singleton<LevelManager>.Instance.GetLevelCash()+"$";
        GameObject.Find("DamageText").GetComponent<TextMesh>().text = "Total: "+Singleton<LevelManager>.Instance.GetTotalCash()+"$";
        Transform starHolder = GameObject.Find("StarHolder").transform;
        string stars = Singleton<LevelManager>.Instance.GetStars().ToString();
        // For example, 2 stars turns on the children whose names contain "2" and turns off all the
        // others.
        for (int i=0;i<starHolder.childCount;i++)
        {
            if (starHolder.GetChild(i).name.Contains(stars))
            {
                starHolder.GetChild(i).gameObject.SetActive(true);
            }
            else
            {
                starHolder.GetChild(i).gameObject.SetActive(false);
            }
        }

    }


    public override void PerformClickActionsPopup(GameObject button)
    {
        base.PerformClickActionsPopup(button);
        if (button.name == AllButtons.MenuButton_LevelCompletedPopup.ToString())
        {
            soundManager.AddLoopSound("MainSound",true,true);
            // Going back to the menu first restarts the looping main music.
            loader.LoadInterfaceInNewScene(SceneNames.MenuScene.ToString(),GUIInterfaceNames.LevelSelect.ToString(),true,LoadingDirection.Default,LoadingGraphics.LoadingPrefab.ToString());
        }
        if (button.name == AllButtons.NextLevelButton_LevelCompletedPopup.ToString())
        {
            Singleton<LevelManager>.Instance.LoadNextLevel();

        }
    }
	
}
