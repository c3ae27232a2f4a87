/*
 * Bridges the shared input manager to the player controller. It stays inactive until the loader
 * reports an interface has loaded. It then listens for the four in-game buttons and polls the
 * arrow keys each frame. Both sources end up as key press and release calls on the controller.
 * Disabling the component detaches the button listeners.
 */
using UnityEngine;

public class PlayerInputView : MonoBehaviour {

	private IInput inputManager;
	private IPlayerInput playerInputController;
	private ILoader assetsLoader;

	private bool playerInputViewIsActive = false;



	/// <summary>
	/// Must be called before any loader event, since enabling waits on onInterfaceWasLoaded.
	/// </summary>
	public void InitiatePlayerInput(IPlayerInput inputController){
		playerInputController = inputController;
		inputManager = Singleton<GameManager>.Instance.GetInputManager ();
		assetsLoader = Singleton<GameManager>.Instance.GetAssetLoader ();
		assetsLoader.onInterfaceWasLoaded += AllWasLoaded;
	}


	private void AllWasLoaded(string currentInterface){
		// Unsubscribing first makes this a one-shot, so later interface loads do not attach the
		// button handlers again.
		assetsLoader.onInterfaceWasLoaded -= AllWasLoaded;
		EnableInterface ();
	}
	

	private void EnableInterface(){
		playerInputViewIsActive = true;
		inputManager.onButtonPressed += PerformButtonPressedActions;
		inputManager.onButtonUp += PerformButtonUpActions;
	}
	/// <summary>
	/// Removing a handler that was never added is a no-op for C# events, so this is harmless if
	/// loading never finished.
	/// </summary>
	private void DisableInterface(){
		playerInputViewIsActive = false;
		inputManager.onButtonPressed -= PerformButtonPressedActions;
		inputManager.onButtonUp -= PerformButtonUpActions;
	}




	private void OnDisable(){
		DisableInterface ();
	}


	private void PerformButtonPressedActions(GameObject button){
	// Matching is by GameObject name against the AllButtons member names; an unmatched button does
	// nothing.
	if(button.name == AllButtons.UpButton_InGameInterface.ToString()){
			playerInputController.TriggerScreenControllPressedEvent(Keys.up);
		}
		if(button.name == AllButtons.DownButton_InGameInterface.ToString()){
			playerInputController.TriggerScreenControllPressedEvent(Keys.down);
		}
		if(button.name == AllButtons.LeftButton_InGameInterface.ToString()){
			playerInputController.TriggerScreenControllPressedEvent(Keys.left);
		}
		if(button.name == AllButtons.RightButton_InGameInterface.ToString()){
			playerInputController.TriggerScreenControllPressedEvent(Keys.right);
		}
		
	}

	private void PerformButtonUpActions(GameObject button){
		if(button.name == AllButtons.UpButton_InGameInterface.ToString()){
			playerInputController.TriggerScreenControllReleasedEvent(Keys.up);
		}
		if(button.name == AllButtons.DownButton_InGameInterface.ToString()){
			playerInputController.TriggerScreenControllReleasedEvent(Keys.down);
		}
		if(button.name == AllButtons.LeftButton_InGameInterface.ToString()){
			playerInputController.TriggerScreenControllReleasedEvent(Keys.left);
		}
		if(button.name == AllButtons.RightButton_InGameInterface.ToString()){
			playerInputController.TriggerScreenControllReleasedEvent(Keys.right);
		}
	}


	/// <summary>
	/// GetKey is true on every frame a key is held, so press events repeat each frame. Setting a
	/// flag to true again changes nothing, and GetKeyUp fires once on release.
	/// </summary>
	void Update(){
		//PC input
		if(playerInputViewIsActive){
			if (Input.GetKey(KeyCode.UpArrow)){
				playerInputController.TriggerScreenControllPressedEvent(Keys.up);
			}
			if(Input.GetKey(KeyCode.DownArrow)){
				playerInputController.TriggerScreenControllPressedEvent(Keys.down);
			}
			if(Input.GetKey(KeyCode.LeftArrow)){ 
				playerInputController.TriggerScreenControllPressedEvent(Keys.left);
			}
			if(Input.GetKey(KeyCode.RightArrow)){
				playerInputController.TriggerScreenControllPressedEvent(Keys.right);
			}
			
			if (Input.GetKeyUp(KeyCode.UpArrow)){
				playerInputController.TriggerScreenControllReleasedEvent(Keys.up);
			}
			if(Input.GetKeyUp(KeyCode.DownArrow)){
				playerInputController.TriggerScreenControllReleasedEvent(Keys.down);
			}
			if(Input.GetKeyUp(KeyCode.LeftArrow)){ 
				playerInputController.TriggerScreenControllReleasedEvent(Keys.left);
			}
			if(Input.GetKeyUp(KeyCode.RightArrow)){
				playerInputController.TriggerScreenControllReleasedEvent(Keys.right);
			}
		}
	}
}
