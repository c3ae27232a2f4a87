/*
 * Direction input raised as key press and release events, then read back as one UserInput.
 */
using UnityEngine;

public interface IPlayerInput
{

	event ScreenControllPressed onScreenControllPressed;

	event ScreenControllPressed onScreenControllReleased;


	void TriggerScreenControllPressedEvent(Keys key);
	void TriggerScreenControllReleasedEvent(Keys key);

	UserInput GetInput();
}
