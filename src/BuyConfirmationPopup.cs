/*
 * Confirmation popup for buying a car: it shows the price from the parent UpgradesController, and
 * on Yes asks that controller to complete the purchase before closing.
 */
using UnityEngine;

public class BuyConfirmationPopup : GenericPopup {

    private int carPrice;

	public override void Start ()
	{
		base.Start ();
        carPrice = parent.GetComponent<UpgradesController>().GetCarPrice();
        TextMesh text = GameObject.Find("ExitText").GetComponent<TextMesh>();
        // The price is appended to the label's existing text rather than replacing it.
        text.text += "\n" + carPrice + "?";

	}
	public override void PerformClickActionsPopup(GameObject button)
	{
		base.PerformClickActionsPopup(button);
		if (button.name == AllButtons.YesButton_ExitConfirmationPopup.ToString())
		{
			parent.GetComponent<UpgradesController>().ConfirmBuy();
			ClosePopup();
		}
		
		if (button.name == AllButtons.NoButton_ExitConfirmationPopup.ToString())
		{	
			ClosePopup();
		}
	}
}
