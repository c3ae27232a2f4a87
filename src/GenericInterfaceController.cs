/*
 * Sets up a screen controller that waits for the game manager to provide an asset loader, then
 * pairs with the view on the same object and listens to two loader events. The interface-loaded
 * event enables the view once. Popup-closed events re-enable it only when the popup's parent is
 * this object. Opening a popup disables the view first, so input stays off while the popup is
 * shown. Subclasses add their setup in Done and issue the load requests. Those requests need the
 * loader, so they can only be made after initialization ends.
 */
using UnityEngine;
using System.Collections;

using System;

public abstract class GenericInterfaceController : MonoBehaviour
{
    protected   ILoader                 loader;
                /// <summary>
                /// Found by GetComponent during initialization and stays null until then.
                /// </summary>
                GenericInterfaceView    correspondingView;

    public virtual void Start ()
    {
        StartCoroutine(InitializeGenericInterfaceController());
    }

    /// <summary>
    /// The world y values 90 and 100 are fixed; nothing else in these files reads them.
    /// </summary>
    public void SetInitialPosition()
    {
        gameObject.transform.position = new Vector3(0, 90, 0);
    }

    public void SetFinalPosition()
    {
        gameObject.transform.position = new Vector3(0 ,100, 0);
    }


    private IEnumerator InitializeGenericInterfaceController()
    {
        loader = Singleton<GameManager>.Instance.GetAssetLoader();
        // Polls once per frame until the game manager returns a loader, so the subscriptions below
        // wait for it.
        while (loader == null)
        {
            loader = Singleton<GameManager>.Instance.GetAssetLoader();
            yield return null;
        }

        correspondingView = gameObject.GetComponent<GenericInterfaceView>();
		
		if (correspondingView == null)
		{
			Debug.LogError(this+"Make sure a GenericInterfaceView component is added on this Game Object");
			// Debug.Break only pauses the editor, so the coroutine still goes on to subscribe the
			// handlers.
			Debug.Break();
		}

        loader.onPopupWasClosed                 += EnableControllerInterface;
        loader.onInterfaceWasLoaded                 += AllWasLoaded;
        DebugMessages.Write("acult event de all was loaded");

        // Runs only after the loader is set and the handlers are subscribed, so an override can
        // use loader at once.
        Done();
    }

    public virtual void Done ()
    {
        
    }

    private void AllWasLoaded(string currentInterface)
    {   
        DebugMessages.Write("AllWasLoaded " + currentInterface);
        // Unsubscribes on the first call, so only the first interface-loaded event enables the
        // view.
        loader.onInterfaceWasLoaded                 -= AllWasLoaded;
        correspondingView.EnableViewInterface();
    }

    public virtual void EnableControllerInterface(GameObject parent)
    {
        // The loader raises this for any closed popup, so it compares the popup's parent with this
        // object.
        if (parent == gameObject)
        {
            DebugMessages.Write("Enable View: popup closed" + correspondingView);
            correspondingView.EnableViewInterface();
        }
    }

    public virtual void DisableInterface()
    {
        print("Disable View ->" + correspondingView);
        correspondingView.DisableInterface();
    }

    private void OnDestroy()
    {
        // The object can be destroyed before the coroutine assigns loader, in which case nothing
        // was subscribed.
        if (loader == null)
            return;
        loader.onPopupWasClosed -= EnableControllerInterface;
        loader.onInterfaceWasLoaded -= AllWasLoaded;

    }

    /// <summary>
    /// The default graphics name is the string "LoadingPrefab", from nameof on that enum member.
    /// </summary>
    public virtual void LoadNewInterface(string GUIInterfaceNames, GameObject interfaceToDestroy, bool autotransition, LoadingDirection direction, string LoadingGraphicsEnum = nameof(LoadingGraphics.LoadingPrefab))
    {
        loader.Load(GUIInterfaceNames, interfaceToDestroy, autotransition, direction, LoadingGraphicsEnum);
    }
   
    public virtual void LoadNewScene(string SceneNames, bool autotransition, LoadingDirection direction, string LoadingGraphicsEnum)
    {
        loader.Load(SceneNames, autotransition, direction, LoadingGraphicsEnum);
    }

    public virtual void LoadInterfaceInNewScene(string SceneNames, string GUIInterfaceNames, bool autotransition, LoadingDirection direction, string LoadingGraphicsEnum)
    {
        loader.LoadInterfaceInNewScene(SceneNames, GUIInterfaceNames, autotransition, direction, LoadingGraphicsEnum);
    }


    public virtual void LoadPopup(string PopupNames, GameObject parent)
    {
        // The view's input handlers are removed before the popup loads, and
        // EnableControllerInterface restores them when that popup closes.
        correspondingView.DisableInterface();
        loader.Load(PopupNames, parent);
    }   

}
