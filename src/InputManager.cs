/*
 * Turns key, mouse and touch input into button and screen events each frame. A ray from the active
 * camera against the Buttons layer finds the button under each pointer. Buttons held last frame
 * but not reported this frame are released with a ButtonUp event.
 */
using UnityEngine;
using System.Collections.Generic;

public class InputManager : MonoBehaviour, IInput
{
	private RaycastHit hit;
	private Ray ray;
	private Touch touch;

	public event BackButtonPressed onBackButtonPressed;
	public event ButtonDown onButtonDown;
	public event ButtonUp onButtonUp;
	public event ButtonHover onButtonHover;
	public event ScreenTouch onScreenTouch;
	public event ButtonPressed onButtonPressed;

	public Camera activeCamera;
	/// <summary>
	/// activeButtons keeps the held button objects across frames. currentButtons is rebuilt each
	/// frame with the names of buttons pressed in it, and the two lists are compared at the end of
	/// Update.
	/// </summary>
	List<GameObject> activeButtons = new List<GameObject>();
	List<string> currentButtons = new List<string>();

	#region Event triggers
	//---- Event triggers ----

	public void TriggerBackButtonPressedEvent()
	{
		
		if(onBackButtonPressed != null)
		{
			onBackButtonPressed();
		}
	}
	
	public void TriggerButtonPressedEvent(GameObject button)
	{
		
		if(onButtonPressed != null)
		{
			onButtonPressed(button);
		}
	}

	public void TriggerButtonDownEvent(GameObject button)
	{		
		if(onButtonDown != null)
		{
			onButtonDown(button);
		}
	}

	public void TriggerButtonUpEvent(GameObject button)
	{				
		if(onButtonUp != null)
		{
			onButtonUp(button);
		}
	}

	public void TriggerButtonHoverEvent(GameObject button)
	{
		
		if(onButtonHover != null)
		{
			onButtonHover(button);
		}
	}

	public void TriggerScreenTouchEvent(Vector2 position)
	{
		
		if(onScreenTouch != null)
		{
			onScreenTouch(position);
		}
	}
	#endregion

	#region Public Methods
	public void SetInputCamera(Camera currentCamera)
	{
		activeCamera = currentCamera;
	}
	#endregion
	
	// Update is called once per frame
	void Update ()
	{	//call back button even if esc is pressed on mobiles
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			TriggerBackButtonPressedEvent();
		}

		// With no camera set through SetInputCamera, no raycast runs and currentButtons is not
		// cleared, so the release pass compares against the previous names.
		if(activeCamera)
		{
			currentButtons = new List<string>();

			if(GeneralFunctions.IsMobile())
			{
				if(Input.touchCount > 0)
				{
					for(int i = 0; i < Input.touchCount; i++)
					{
						touch = Input.GetTouch(i);

						if(touch.phase == TouchPhase.Began)
						{
							TriggerScreenTouchEvent(touch.position);
						}

						ray = activeCamera.ScreenPointToRay (Input.GetTouch(i).position);
						
						// The mask shifts 1 by the layer index, so a Buttons layer at index 8
						// gives mask 256 and only that layer is hit.
						if (Physics.Raycast (ray, out hit, Mathf.Infinity, (1 << LayerMask.NameToLayer ("Buttons")))) 
						{
							//On began touch
							if(touch.phase == TouchPhase.Began)
							{
								TriggerButtonDownEvent(hit.collider.gameObject);
							}

							//On end touch
							if(touch.phase == TouchPhase.Ended)
							{
								TriggerButtonUpEvent(hit.collider.gameObject);
								RemoveFromList(hit.collider.gameObject);
							}

							//On begin stationary or stationary touch

							if(touch.phase != TouchPhase.Began && touch.phase != TouchPhase.Ended)
							{
								TriggerButtonPressedEvent(hit.collider.gameObject);
								AddToList(hit.collider.gameObject);
							}

							TriggerButtonHoverEvent(hit.collider.gameObject);
						}
					}
				}
			}else{

				ray = activeCamera.ScreenPointToRay (Input.mousePosition);
				
				if (Physics.Raycast (ray, out hit, Mathf.Infinity, (1 << LayerMask.NameToLayer ("Buttons")))) 
				{
					// GetButton is also true on the press frame, so a click raises ButtonPressed
					// before ButtonDown in that frame.
					if(Input.GetButton("Fire1"))
					{
						TriggerButtonPressedEvent(hit.collider.gameObject);
						AddToList(hit.collider.gameObject);
					}
					
					if(Input.GetButtonDown("Fire1"))
					{
						TriggerButtonDownEvent(hit.collider.gameObject);
					}
					
					if(Input.GetButtonUp("Fire1"))
					{
						TriggerButtonUpEvent(hit.collider.gameObject);
						RemoveFromList(hit.collider.gameObject);
					}
					
					TriggerButtonHoverEvent(hit.collider.gameObject);
				}
			}
		}		

		// Walks backward so that RemoveAt skips no entry. For example, if button A was held last
		// frame and the pointer slides off it, "A" is missing from currentButtons, so ButtonUp
		// fires for A and A leaves activeButtons.
		for(int i = activeButtons.Count -1; i >= 0; i--)
		{			
			bool trigger = false;
			
			for(int j = 0; j < currentButtons.Count ; j++)
			{
				// Matching is by name, so two held buttons with the same name keep each other
				// active.
				if(activeButtons[i].name == currentButtons[j])
				{
					trigger = true;
					break;
				}
			}
			
			if(!trigger)
			{
				TriggerButtonUpEvent(activeButtons[i]);
				activeButtons.RemoveAt(i);
			}
		}	
	}

	void AddToList(GameObject buttonToAdd)
	{
		// The name is recorded on every call, but the object joins activeButtons only once.
		currentButtons.Add(buttonToAdd.name);
		
		for(int i = 0; i < activeButtons.Count; i++)
		{
			if(activeButtons[i] == buttonToAdd)
			{
				return;
			}
		}	
		
		activeButtons.Add(buttonToAdd);
	}

	void RemoveFromList(GameObject buttonToRemove)
	{
		activeButtons.Remove(buttonToRemove);
	}
}
