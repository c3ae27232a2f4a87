/// <summary>
/// Routes clicks on the upgrades screen. Start caches the UpgradesController, which the car buttons
/// use. Next goes to LevelSelect, while back and the device back button return to TitleScreen. Each
/// arrow plays the vehicle change sound, calls CarSelected with -1 or +1 and then disables this
/// interface, and the car button calls BuyCar.
/// </summary>
public class UpgradesView : GenericInterfaceView
{
	UpgradesController upgradesController;

	#region UNITY METHODS
	
	public override void Start()
	{
		base.Start();
		upgradesController =gameObject.GetComponent<UpgradesController>();
	}

	#endregion
	
	#region UI BUTTONS RELATED
	
	public override void PerformClickActions(UnityEngine.GameObject button)
	{
		base.PerformClickActions(button);
		if(button.name==AllButtons.NextButton_Upgrades.ToString())
        {
            

             correspondingController.LoadNewInterface(GUIInterfaceNames.LevelSelect.ToString(), gameObject,true,LoadingDirection.None_UseInterfaceAnimation, LoadingGraphics.LoadingPrefab.ToString());

		}
		if(button.name==AllButtons.BackButton_Upgrades.ToString())
		{
			correspondingController.LoadNewInterface(GUIInterfaceNames.TitleScreen.ToString(), gameObject,true,LoadingDirection.None_UseInterfaceAnimation, LoadingGraphics.LoadingPrefab.ToString());
		}
		
		
		if(button.name==AllButtons.ArrowRightButton_Upgrades.ToString())
		{
            soundManager.AddFxSound("VehicleChange",false);
            upgradesController.CarSelected(1);
			DisableInterface();
		}
		if(button.name==AllButtons.ArrowLeftButton_Upgrades.ToString())
		{
            soundManager.AddFxSound("VehicleChange", false);
            upgradesController.CarSelected(-1);
			DisableInterface();
		}
		if(button.name==AllButtons.Car0Button_Upgrades.ToString())
		{
			upgradesController.BuyCar();

		}
	}
    public override void BackButtonPresssed()
    {
        base.BackButtonPresssed();
        correspondingController.LoadNewInterface(GUIInterfaceNames.TitleScreen.ToString(), gameObject, true, LoadingDirection.None_UseInterfaceAnimation, LoadingGraphics.LoadingPrefab.ToString());
        
      }
	
	#endregion
}
