/*
 * Handles shop clicks: closing returns to the interface stored in interfacetoLoad, and two
 * fixed-name buttons call ShopController's social actions.
 */
using UnityEngine;

public class ShopView : GenericInterfaceView
{


    ShopController shopController;
    #region UNITY METHODS

    public override void Start()
    {
        base.Start();
        shopController = gameObject.GetComponent<ShopController>();
    }

    #endregion

    #region UI BUTTONS RELATED

    public override void PerformClickActions(GameObject button)
    {
        base.PerformClickActions(button);
        if (button.name == AllButtons.CloseBG.ToString())
        {
            // interfacetoLoad is set elsewhere, for example by NotEnoughMoneyPopup, to the
            // interface that opened the shop.
            correspondingController.LoadNewInterface(Singleton<GameManager>.Instance.GetGameStatus().interfacetoLoad, gameObject, true, LoadingDirection.None_UseInterfaceAnimation, LoadingGraphics.LoadingPrefab.ToString());
        }
        // These buttons are matched by literal names, not by AllButtons values.
        if (button.name == "LikeButton")
        {
            shopController.FbLike();
        }
        if (button.name == "TweetButton")
        {
            shopController.ShareOnFacebook();
        }
       
    }


    

    #endregion
}
