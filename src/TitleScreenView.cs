/// <summary>
/// Routes title-screen clicks. The first time Play is pressed, it clears showTitleStory and opens
/// the story popup. After that, Play goes straight to Upgrades, and both paths disable this
/// interface. The back button and the device back button open the exit confirmation popup, and
/// settings opens the settings popup. The Star button calls GA.API.Design.NewEvent with
/// "Rate:Started" and then opens a market URL.
/// </summary>
public class TitleScreenView : GenericInterfaceView 
{

	#region UI BUTTONS RELATED

    public override void EnableViewInterface()
    {
        base.EnableViewInterface();

    }

    public override void PerformClickActions(UnityEngine.GameObject button)
	{
        base.PerformClickActions(button);
		if(button.name==AllButtons.PlayButton_TitleScreen.ToString())
		{
            if (Singleton<GameManager>.Instance.GetGameStatus().savedProperties.showTitleStory)
            {
                Singleton<GameManager>.Instance.GetGameStatus().savedProperties.showTitleStory = false;
                correspondingController.LoadNewInterface(GUIInterfaceNames.StoryPopup.ToString(), gameObject, true, LoadingDirection.None_UseInterfaceAnimation);
             }
            else
            {
                correspondingController.LoadNewInterface(GUIInterfaceNames.Upgrades.ToString(), gameObject, true, LoadingDirection.None_UseInterfaceAnimation);
            }
                DisableInterface();
            
        }
        if(button.name==AllButtons.BackButton_TitleScreen.ToString())
		{
            correspondingController.LoadPopup(PopupNames.ExitConfirmationPopup.ToString(), gameObject);

		}
        if (button.name == AllButtons.SettingsButton_TitleScreen.ToString())
        {
            correspondingController.LoadPopup(PopupNames.SettingsPopup.ToString(), gameObject);

        }

        if(button.name == AllButtons.Star.ToString())
        {
            GA.API.Design.NewEvent("Rate:Started");
            UnityEngine.Application.OpenURL("market://details?id=com.gley.pepperonipepe");
        }
    }
    #region On Press
    public override void BackButtonPresssed()
    {
        base.BackButtonPresssed();
        correspondingController.LoadPopup(PopupNames.ExitConfirmationPopup.ToString(), gameObject);

    }
    #endregion
    #endregion
}
