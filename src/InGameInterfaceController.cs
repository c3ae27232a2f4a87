/*
 * Gameplay HUD controller: it adds its view, updates the parking counter, tip and cash labels, and
 * pauses the level and plays the reverse animation when a popup opens. InGameMenuPopup resumes the
 * level and restarts the animation when it closes.
 */
using UnityEngine;
using System.Collections;

public class InGameInterfaceController : GenericInterfaceController {

	private TextMesh parkingNumberText;
    private TextMesh tipText;
    private TextMesh cashText;

	public override void Start () {

		gameObject.AddComponent<InGameInterfaceView> ();

		base.Start ();
	}

	public override void Done(){

        base.Done();
		Debug.Log ("continue transition");
		// After the base handling, control goes back to the loader so the level transition
		// continues.
		loader.ContinueLevelTransition ();
	}

	public void UpdateParkingNumber (int currentParking, int totalParkings)
	{
		StartCoroutine (UpdateParking (currentParking, totalParkings));
	}

	/// <summary>
	/// The label may not exist yet when the first update arrives. The coroutine polls each frame
	/// until "CurrentParkingText" appears, caches it, and then shows text such as "2/5".
	/// </summary>
	IEnumerator UpdateParking (int currentParking, int totalParkings)
	{
		if (parkingNumberText == null)
		{
			GameObject temp = GameObject.Find("CurrentParkingText");
			while (temp == null)
			{
				temp = GameObject.Find("CurrentParkingText");
				yield return null;
			}
			parkingNumberText = temp.GetComponent<TextMesh>();
		}

		parkingNumberText.text = currentParking + "/" + totalParkings;
	}

    public void UpdateTip (int tip)
    {
        StartCoroutine(UpdateTipText(tip));
    }

    IEnumerator UpdateTipText(int tip)
    {
        if (tipText == null)
        {
            GameObject temp = GameObject.Find("TipText");
            while (temp == null)
            {
                temp = GameObject.Find("TipText");
                yield return null;
            }
            tipText = temp.GetComponent<TextMesh>();
        }
        // This uses the same wait-and-cache pattern as the parking counter; a tip of 15 shows
        // "15$".
        tipText.text = tip + "$";
    }

    public void UpdateCash(int cash)
    {
        if (cashText == null)
        {
            // Unlike the other labels, this lookup does not wait, so CashText must already be in
            // the scene.
            cashText = GameObject.Find("CashText").GetComponent<TextMesh>();
        }
        cashText.text = cash.ToString();
    }

    public override void LoadPopup(string PopupNames, GameObject parent)
    {
        base.LoadPopup(PopupNames, parent);
        Singleton<LevelManager>.Instance.PauseGame();
        ReverseInterfaceAnimation();
    }


	public void ReverseInterfaceAnimation()
	{
		gameObject.GetComponent<Animator>().SetTrigger("ReverseAnimation");
	}

	public void StartInterfaceAnimation()
	{
		gameObject.GetComponent<Animator>().SetTrigger("StartAnimation");
	}
}
