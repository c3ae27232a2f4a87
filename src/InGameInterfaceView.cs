/*
 * Handles clicks on the in-game interface: the menu button plays a click sound and opens the
 * in-game menu popup.
 */
using UnityEngine;

public class InGameInterfaceView : GenericInterfaceView
{

	#region CLICK_EVENTS
	
	
	public override void PerformClickActions(GameObject button)
	{
		if(button.name==AllButtons.MenuButton_InGameInterface.ToString())
		{ 

            soundManager.AddFxSound("Button",false);
			correspondingController.LoadPopup(PopupNames.InGameMenuPopup.ToString(),gameObject);
		}

	}
	
    public override void BackButtonPresssed()
    {
        // The device back button opens the same popup, but without the click sound.
        correspondingController.LoadPopup(PopupNames.InGameMenuPopup.ToString(), gameObject);
    
      }


	#endregion
}
