/*
 * Shows a popup when the player cannot afford something and offers to open the shop. It also
 * records the calling interface so the shop can return to it.
 */
using UnityEngine;

public class NotEnoughMoneyPopup : GenericPopup
{
    public override void Start()
    {
        base.Start();
        // The star message appears only when the popup was opened from LevelSelect.
        if (parent.name == GUIInterfaceNames.LevelSelect.ToString())
        {
            GameObject.Find("ExitText").GetComponent<TextMesh>().text=" You only have <color=green>"+Singleton<GameManager>.Instance.GetGameStatus().GetTotalStars()+"</color> stars,\n world unlocks at <color=green>"+parent.GetComponent<LevelSelectController>().GetNextWorldStars()+"</color>";
        }
        // ShopView's CloseBG reads this value to go back to the interface that opened the popup.
        Singleton<GameManager>.Instance.GetGameStatus().interfacetoLoad = parent.name;
    }
    public override void PerformClickActionsPopup(GameObject button)
    {
        base.PerformClickActionsPopup(button);


        if (button.name == AllButtons.YesButton_ExitConfirmationPopup.ToString())
        {
                ClosePopup();
                // The popup is closed before the Shop replaces the parent interface.
                loader.Load(GUIInterfaceNames.Shop.ToString(), parent, true, LoadingDirection.None_UseInterfaceAnimation, LoadingGraphics.LoadingPrefab.ToString());
        }
        if (button.name == AllButtons.NoButton_ExitConfirmationPopup.ToString())
        {
            ClosePopup();
        }

    }
}
