/*
 * Holds the live direction state for the player. Start attaches a PlayerInputView and hands it
 * this controller, so on-screen buttons and arrow keys arrive here as press and release events.
 * Those events set or clear flags in one UserInput.
 */
using UnityEngine;

public class PlayerInputController : MonoBehaviour, IPlayerInput
{

	private void Start(){

		//controlll scripts on screen
		PlayerInputView inputView = gameObject.AddComponent<PlayerInputView>();
		inputView.InitiatePlayerInput(this);
	}
	/// <summary>
	/// OnEnable runs before Start, so the handlers are already attached when the view begins
	/// raising events.
	/// </summary>
	private void OnEnable()
	{
		onScreenControllPressed+=ButtonPressedActions;
		onScreenControllReleased+=ButtonReleasedActions;
	}
	
	private void OnDisable()
	{
		onScreenControllPressed-=ButtonPressedActions;
		onScreenControllReleased-=ButtonReleasedActions;	
	}

	public event ScreenControllPressed onScreenControllReleased;
	public event ScreenControllPressed onScreenControllPressed;

	public void TriggerScreenControllReleasedEvent(Keys key){
		if(onScreenControllReleased!=null){
			onScreenControllReleased(key);
		}
	}

	public void TriggerScreenControllPressedEvent(Keys key){
		if(onScreenControllPressed != null){
			onScreenControllPressed(key);
		}
	}

	private UserInput input = new UserInput();

	/// <summary>
	/// Keys.none changes nothing.
	/// </summary>
	private void ButtonReleasedActions(Keys key)
	{
		switch (key)
		{
		case Keys.up:
			input.up = false;
			break;
		case Keys.down:
			input.down = false;
			break;
		case Keys.left:
			input.left = false;
			break;
		case Keys.right:
			input.right = false;
			break;
		case Keys.none:
			break;
		}
		
	}

	private void ButtonPressedActions(Keys key)
	{
		switch (key)
		{
		case Keys.up:
			input.up = true;
			break;
		case Keys.down:
			input.down = true;
			break;
		case Keys.left:
			input.left = true;
			break;
		case Keys.right:
			input.right = true;
			break;
		case Keys.none:
			break;
		}
	}

	/// <summary>
	/// Returns the same instance each time, so callers see flag changes without calling again.
	/// </summary>
	public UserInput GetInput(){
		return input;
	}
}
