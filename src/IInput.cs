/*
 * Central button input. It raises down, up, hover, pressed, screen-touch and back-button events
 * and takes the active camera through SetInputCamera. PlayerInputView listens only to pressed and
 * up.
 */
using UnityEngine;

public interface IInput
{
	event ButtonDown onButtonDown;

	event ButtonUp onButtonUp;

	event ButtonHover onButtonHover;

	event ButtonPressed onButtonPressed;

	event ScreenTouch onScreenTouch;

	event BackButtonPressed onBackButtonPressed;



	void TriggerButtonDownEvent(GameObject button);

	void TriggerButtonUpEvent(GameObject button);

	void TriggerButtonHoverEvent(GameObject button);

	void TriggerButtonPressedEvent(GameObject button);            

	void TriggerScreenTouchEvent(Vector2 position);

	void TriggerBackButtonPressedEvent();


	void SetInputCamera(Camera currentCamera);

}
