/*
 * Quit confirmation: Yes quits the application, No closes the popup; the base class handles the
 * click first.
 */
using UnityEngine;

public class ExitConfirmationPopup : GenericPopup {

	public override void PerformClickActionsPopup(GameObject button)
	{
		base.PerformClickActionsPopup(button);
		if (button.name == AllButtons.YesButton_ExitConfirmationPopup.ToString())
		{
			Application.Quit();
		}
		
		if (button.name == AllButtons.NoButton_ExitConfirmationPopup.ToString())
		{	
			ClosePopup();
		}
	}
}
