/*
 * Level-complete popup that fills its labels with the level cash and total cash from LevelManager
 * and shows the star graphic that matches the stars earned. Both of its buttons load the menu
 * scene, one opening the title screen and the other the level select screen.
 */
using UnityEngine;

public class GameCompletePopup : GenericPopup {
	
	public override void Start ()
	{
		base.Start ();		

		GameObject.Find ("TimeText").GetComponent<TextMesh> ().text = "Level: " + Singleton<LevelManager>.Instance.GetLevelCash() + "$";
		GameObject.Find ("DamageText").GetComponent<TextMesh> ().text = "Total: " + Singleton<LevelManager>.Instance.GetTotalCash() + "$";

		// Children are matched by whether their name contains the star count as text. For example,
		// 2 stars activates every child whose name includes "2" and hides all the others.
		Transform starHolder = GameObject.Find ("StarHolder").transform;
		string stars = Singleton<LevelManager>.Instance.GetStars().ToString ();
		for (int i = 0; i < starHolder.childCount; i++)
		{
			if (starHolder.GetChild (i).name.Contains(stars))
			{
				starHolder.GetChild (i).gameObject.SetActive (true);
			}
			else
			{
				starHolder.GetChild (i).gameObject.SetActive (false);
			}
		}
	}
	
	public override void PerformClickActionsPopup(GameObject button)
	{
		base.PerformClickActionsPopup(button);

		if (button.name == AllButtons.MenuButton_LevelCompletedPopup.ToString())
		{
			loader.LoadInterfaceInNewScene(SceneNames.MenuScene.ToString(), 
			                 GUIInterfaceNames.TitleScreen.ToString(), 
			                 true, 
			                 LoadingDirection.Default, 
			                 LoadingGraphics.LoadingPrefab.ToString());
		}

		if (button.name == AllButtons.NextLevelButton_LevelCompletedPopup.ToString())
		{
			loader.LoadInterfaceInNewScene(SceneNames.MenuScene.ToString(), 
			                 GUIInterfaceNames.LevelSelect.ToString(), 
			                 true, 
			                 LoadingDirection.Default, 
			                 LoadingGraphics.LoadingPrefab.ToString());
		}
	}
}
