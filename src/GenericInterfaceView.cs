/*
 * Sets up a screen view that waits for the game manager to provide input, asset loader and sound
 * services, in that order, each polled once per frame. It then finds the controller on the same
 * object and points input at the GUI camera. The controller enables and disables the view, which
 * adds or removes its click and back-button handlers on the input manager.
 */
using UnityEngine;
using System.Collections;

using System;

public abstract class GenericInterfaceView : MonoBehaviour
{
    private             ILoader                         assetsLoader;
    protected           IInput                          inputManager;
    protected           GenericInterfaceController      correspondingController;
    /// <summary>
    /// Set nowhere in this class.
    /// </summary>
    private             bool                            allWasLoaded = false;
    private             bool                            backButtonPressed = false;
    protected           ISound                          soundManager;


    public virtual void Start ()
    {
        StartCoroutine(InitializeGenericInterfaceView());

    }

    private IEnumerator InitializeGenericInterfaceView()
    {
        inputManager = Singleton<GameManager>.Instance.GetInputManager();
        while (inputManager == null)
        {
            inputManager = Singleton<GameManager>.Instance.GetInputManager();
            yield return null;
        }

        assetsLoader = Singleton<GameManager>.Instance.GetAssetLoader();
        while (assetsLoader == null)
        {
            assetsLoader = Singleton<GameManager>.Instance.GetAssetLoader();
            yield return null;
        }

        correspondingController = gameObject.GetComponent<GenericInterfaceController>();

		if (correspondingController == null)
		{
			Debug.LogError(this+"Make sure a GenericInterfaceController component is added on this Game Object");
			Debug.Break();
		}

        soundManager = Singleton<GameManager>.Instance.GetSoundManager();
        while (soundManager == null)
        {
            soundManager = Singleton<GameManager>.Instance.GetSoundManager();
            yield return null;
        }
        inputManager.SetInputCamera(CameraManager.guiCamera);

    }

    public virtual void EnableViewInterface()
    {
        DebugMessages.Write("Enable view interface " + gameObject.name);
        // Re-arms the back button so one press is handled again after each enable.
        backButtonPressed = false;
        inputManager.SetInputCamera(CameraManager.guiCamera);
        // Each call adds the handlers again, so two enables without a disable deliver every click
        // twice.
        inputManager.onButtonUp += PerformClickActions;
        inputManager.onBackButtonPressed += PerformBackButtonAction;


    }

    public virtual void DisableInterface()
    {
        DebugMessages.Write("Disable View Interface " + gameObject.name);
        // Removing a handler that was never added does nothing, but a null inputManager throws,
        // and the empty catch absorbs that.
        try{
            inputManager.onButtonUp -= PerformClickActions;
            inputManager.onBackButtonPressed -= PerformBackButtonAction;
        }
        catch(Exception e)
        {
        }
        
    }

    private void OnDestroy()
    {
        // Removes the handlers so the input manager keeps no references to a destroyed view.
        DisableInterface();

    }


    public virtual void PerformClickActions(GameObject button)
    {
        soundManager.AddFxSound("Button", false);
        Debug.Log(button.name);
    }

    private void PerformBackButtonAction()
    {
        // Only the first back press after an enable reaches BackButtonPresssed; later ones are
        // ignored until EnableViewInterface clears the flag.
        if (!backButtonPressed)
        BackButtonPresssed();
        backButtonPressed = true;

    }

    public virtual void BackButtonPresssed()
    {
            Debug.Log("back");
    }


}
