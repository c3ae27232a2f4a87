using UnityEngine;

/// <summary>
/// Base of every popup: listens to the buttons released on it through the popup camera, and on
/// close hands input back to the interface that opened it.
/// </summary>
public abstract class GenericPopup : MonoBehaviour
{
	protected ILoader loader;
	protected IInput inputManager;
	protected ISound soundManager;
	protected GameObject parent;

	public void SetParent(GameObject _parent)
	{
		parent = _parent;
	}

	public virtual void Start()
	{
		// The popup is only loaded once the game manager holds every service, so they are taken at
		// once; subclasses use them right after base.Start().
		inputManager = Singleton<GameManager>.Instance.GetInputManager();
		loader = Singleton<GameManager>.Instance.GetAssetLoader();
		soundManager = Singleton<GameManager>.Instance.GetSoundManager();

		inputManager.SetInputCamera(CameraManager.popupCamera);
		inputManager.onButtonUp += ButtonReleased;
	}

	void ButtonReleased(GameObject button)
	{
		if (button.transform.IsChildOf(transform))
			PerformClickActionsPopup(button);
	}

	public virtual void PerformClickActionsPopup(GameObject button)
	{
		soundManager.AddFxSound("Button", false);
		Debug.Log(button.name);
	}

	/// <summary>
	/// The parent's controller re-enables its view on the closed event, which points input back at
	/// the GUI camera.
	/// </summary>
	public virtual void ClosePopup()
	{
		StopListening();
		loader.TriggerPopupWasClosedEvent(parent);
		Destroy(gameObject);
	}

	// A popup destroyed by a scene change stops listening too.
	void OnDestroy()
	{
		StopListening();
	}

	void StopListening()
	{
		if (inputManager != null)
			inputManager.onButtonUp -= ButtonReleased;
	}
}
