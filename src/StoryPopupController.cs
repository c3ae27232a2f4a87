/*
 * Attaches the StoryPopupView component before the base controller starts.
 */
using UnityEngine;

public class StoryPopupController : GenericInterfaceController {
	
	public override void Start () {
		
		gameObject.AddComponent<StoryPopupView> ();
		
		base.Start ();
	}
}
